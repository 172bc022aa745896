using UnityEngine;

public class GoldFall : MonoBehaviour
{
    private Rigidbody[] rig;
    /// <summary>
    /// Turns rotation back on for each rigidbody in rig, which then needs to hold entries.
    /// </summary>
    void Awake()
    {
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
