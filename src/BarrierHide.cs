/*
 * On each enable, slides linearly to endPos, then after ten seconds back to originalPos, and
 * deactivates itself.
 */
using DG.Tweening;
using UnityEngine;

public class BarrierHide : MonoBehaviour
{
    public Vector3 endPos, originalPos;
    public float time;

    private void OnEnable()
    {
        transform.DOLocalMove(endPos, time).SetEase(Ease.Linear);
        // The ten-second delay counts from enabling, not from the end of the first move.
        transform.DOLocalMove(originalPos, time).SetEase(Ease.Linear).OnComplete(Hide).SetDelay(10);
    }

    private void Hide()
    {
        gameObject.SetActive(false);
    }
}
