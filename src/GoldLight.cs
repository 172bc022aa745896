/*
 * Fades the Image out over half a second when enabled, then deactivates its object.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GoldLight : MonoBehaviour
{
    Image image;
    void OnEnable()
    {
        image = GetComponent<Image>();
        image.DOFade(0, 0.5f).SetEase(Ease.Linear).OnComplete(Hide);
    }
    void OnDisable()
    {
        // Tweens alpha back to full so the next enable starts its fade from opaque.
        image.DOFade(1, 0);
    }
    void Hide()
    {
        this.gameObject.SetActive(false);
    }
}
