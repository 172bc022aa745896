/*
 * Deactivates its GameObject 0.3 seconds after each enabling, through a delayed Invoke of Hide.
 */
using UnityEngine;

public class HideSound : MonoBehaviour
{
    void OnEnable()
    {
        Invoke("Hide", 0.3f);
    }

    void Hide()
    {
        gameObject.SetActive(false);
    }
}
