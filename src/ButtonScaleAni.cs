/*
 * Pulses the scale between maxScale and minScale, each leg taking time seconds, and each tween's
 * completion starts the other. Disabling the object kills both tweens.
 */
using UnityEngine;
using DG.Tweening;
public class ButtonScaleAni : MonoBehaviour
{
    public float time;
    public float maxScale;
    public float minScale;
    Tweener ani1;
    Tweener ani2;


    void Start()
    {
        ScaleUp();
    }
    void ScaleUp()
    {
        ani1=transform.DOScale(Vector3.one * maxScale, time).SetEase(Ease.Linear).OnComplete(ScaleDown);
    }
    void ScaleDown()
    {
        ani2 = transform.DOScale(Vector3.one * minScale, time).SetEase(Ease.Linear).OnComplete(ScaleUp);
    }


    private void OnDisable()
    {
        ani1.Kill();
        ani2.Kill();
    }
}
