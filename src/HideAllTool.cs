/*
 * Deactivates its GameObject eight seconds after each enabling, through a delayed Invoke of Hide.
 */
using UnityEngine;

public class HideAllTool : MonoBehaviour
{
    void OnEnable()
    {
        Invoke("Hide", 8f);
    }

    void Hide()
    {
        gameObject.SetActive(false);
    }
}
