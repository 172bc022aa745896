/*
 * Each enabling deactivates the object after 0.3 seconds, and disabling pushes it back onto the
 * Pool's hitFloor store.
 */
using UnityEngine;

public class SoundRecover : MonoBehaviour
{
    Pool pool;

    void Awake()
    {
        pool = GameObject.FindGameObjectWithTag("Pool").GetComponent<Pool>();
    }

    void OnEnable()
    {
        Invoke("Hide", 0.3f);
    }

    void Hide()
    {
        gameObject.SetActive(false);
    }

    void OnDisable()
    {
        // Runs on every deactivation, not only the one Hide triggers.
        pool.hitFloor.Push(gameObject);
    }
}
