using UnityEngine;

public class GoldFall : MonoBehaviour
{
    private Rigidbody[] rig;
    /// <summary>
    /// Turns rotation back on for each rigidbody of the shower's coins.
    /// </summary>
    void Awake()
    {
        rig = GetComponentsInChildren<Rigidbody>();
        for (int i = 0; i < rig.Length; i++)
            rig[i].freezeRotation = false;
    }
    void OnCollisionEnter(Collision col)
    {
        if (!col.transform.CompareTag("Gold"))
        {
        }
    }
}
