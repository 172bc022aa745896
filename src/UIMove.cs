/*
 * Slides the object with a cubic ease-out to endPos when it is enabled or MoveIn is called;
 * MoveOut slides it back to originalPos and then deactivates it.
 */
using UnityEngine;
using DG.Tweening;

public class UIMove : MonoBehaviour
{
    public Vector3 endPos;
    public Vector3 originalPos;
    public float time;


    void OnEnable()
    {
        transform.DOLocalMove(endPos,time).SetEase(Ease.OutCubic);
    }

    public void MoveIn()
    {
        transform.DOLocalMove(endPos,time).SetEase(Ease.OutCubic);
    }

    public void MoveOut()
    {
        transform.DOLocalMove(originalPos,time).SetEase(Ease.OutCubic).OnComplete(Hide);
    }
    void Hide()
    {
        gameObject.SetActive(false);
    }
}
