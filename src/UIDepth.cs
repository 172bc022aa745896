using UnityEngine;

/// <summary>
/// Lifts this group's drawing order above the scene through a Canvas on its object.
/// </summary>
public class UIDepth : MonoBehaviour {
    public int order;
    void OnEnable() {
        Canvas canvas = GetComponent<Canvas>();
        if (canvas == null) {
            canvas = gameObject.AddComponent<Canvas>();
        }
        canvas.overrideSorting = true;
        canvas.sortingOrder = order;
    }
}
