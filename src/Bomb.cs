/*
 * Logs a fixed debug number whenever a collider tagged Monster enters its trigger.
 */
using UnityEngine;
public class Bomb : MonoBehaviour
{
    private void OnTriggerEnter(Collider col)
    {
        if (col.transform.CompareTag("Monster"))
        {
            Debug.Log(1111);
        }
    }
}
