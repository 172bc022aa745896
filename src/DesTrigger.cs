/*
 * Catches gifts and gold coins entering this trigger: gifts are destroyed, while coins are
 * deactivated, given speed 180 again and pushed back onto the shooter's pool for reuse.
 */
using UnityEngine;


public class DesTrigger : MonoBehaviour
{
    public Shooter shooter;

    void OnTriggerEnter(Collider col)
    {
        if (col.transform.CompareTag("Gift"))
        {
            Destroy(col.gameObject);
        }
        if (col.transform.CompareTag("Gold"))
        {
            col.gameObject.SetActive(false);
            col.GetComponent<Gold>().speed = 180;
            shooter.goldPool.Push(col.gameObject);
        }
    }
}
