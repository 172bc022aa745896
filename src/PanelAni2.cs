/*
 * Applies the same pop-in and pop-out scaling, but settles on originalPos as the resting scale.
 * Activation sets the time scale to 0 and leaves PublicData.pause untouched.
 */
using UnityEngine;
using DG.Tweening;

public class PanelAni2 : MonoBehaviour {

    public Vector3 endPos;
    public Vector3 originalPos;
    public float time;
    public GameObject panel;
    void OnEnable ()
    {
        Time.timeScale = 0;
        MoveIn();
    }

    public void MoveIn()
    {

        Sequence s = DOTween.Sequence();
        Tweener ani1 = transform.DOScale(endPos, time).SetEase(Ease.Linear);
        Tweener ani2 = transform.DOScale(originalPos, time / 2).SetEase(Ease.Linear);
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

    /// <summary>
    /// Only deactivates the panel; unlike PanelAni.HidePanel, it leaves the time scale as it is.
    /// </summary>
    void HidePanel()
    {
        panel.SetActive(false);

    }
}
