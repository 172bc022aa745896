/*
 * On each enable, scales the object up to full size over time, holds two seconds, shrinks it to
 * zero in half that time, then deactivates it.
 */
using UnityEngine;
using DG.Tweening;

public class HideSelf : MonoBehaviour
{
    public float time;
    Sequence s;
    void OnEnable()
    {
        s = DOTween.Sequence();
        Tweener tween1 = transform.DOScale(Vector3.one, time).SetEase(Ease.Linear);
        Tweener tween2 = transform.DOScale(Vector3.zero, time / 2).SetEase(Ease.Linear).OnComplete(Hide);
        s.Append(tween1);
        s.AppendInterval(2);
        s.Append(tween2);
    }

    void Hide()
    {
        gameObject.SetActive(false);
    }

}
