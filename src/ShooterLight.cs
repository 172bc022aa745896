/*
 * Pulses a UI image while enabled: scale and alpha move linearly toward endPos and endValue, then
 * back to one, chaining through the fade's OnComplete until OnDisable kills both tweens.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ShooterLight : MonoBehaviour
{
    Image image;
    public float endPos;
    public float time;
    public float endValue;
    void Awake()
    {
        image = GetComponent<Image>();
    }
    private void OnEnable()
    {
        In();
    }
    private void OnDisable()
    {
        transform.DOKill();
        image.DOKill();
    }
    void In()
    {
        // endPos multiplies a unit vector, so 1.5 gives a uniform 1.5 scale.
        transform.DOScale(endPos * Vector3.one, time).SetEase(Ease.Linear);
        image.DOFade(endValue, time).SetEase(Ease.Linear).OnComplete(Out);
    }
    void Out()
    {
        transform.DOScale(Vector3.one, time).SetEase(Ease.Linear);
        image.DOFade(1, time).SetEase(Ease.Linear).OnComplete(In);
    }

}
