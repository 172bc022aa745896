/*
 * Pops a panel in with a scale overshoot while freezing game time, and pops it out before
 * unfreezing. MoveIn runs on every activation; MoveOut is called from outside, and only its
 * completion restores the time scale and PublicData.pause.
 */
using UnityEngine;
using DG.Tweening;

public class PanelAni : MonoBehaviour {

    public Vector3 endPos;
    public float time;
    public GameObject panel;
    void OnEnable ()
    {
        Time.timeScale = 0;
        PublicData.pause = true;
        MoveIn();
    }

    public void MoveIn()
    {
        
        Sequence s = DOTween.Sequence();
        // endPos is used as a scale target, not a position: the panel overshoots to it, then
        // settles back to one.
        Tweener ani1 = transform.DOScale(endPos, time).SetEase(Ease.Linear);
        Tweener ani2 = transform.DOScale(Vector3.one, time / 2).SetEase(Ease.Linear);
        s.Append(ani1);
        s.Append(ani2);
    }

    public void MoveOut()
    {
        Sequence s = DOTween.Sequence();
        Tweener ani1 = transform.DOScale(endPos, time / 2).SetEase(Ease.InCubic);
        Tweener ani2 = transform.DOScale(Vector3.zero, time / 2).SetEase(Ease.OutCubic).OnComplete(HidePanel);
        s.Append(ani1);
        s.Append(ani2);
    }

    void HidePanel()
    {
        panel.SetActive(false);
        Time.timeScale = 1;
        PublicData.pause = false;
    }

}
