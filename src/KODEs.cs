/*
 * On each activation, scales up to 1.5 over 0.5 s, holds for 6.5 s, shrinks to zero over 0.2 s,
 * then deactivates, so one cycle lasts 7.2 s.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class KODEs : MonoBehaviour {

    public Image[] image;
    void OnEnable()
    {
        Sequence s = DOTween.Sequence();
        Tweener ani1 = transform.DOScale(Vector3.one * 1.5f, 0.5f);
        Tweener ani2 = transform.DOScale(Vector3.zero, 0.2f).OnComplete(Des);
        s.Append(ani1);
        s.AppendInterval(6.5f);
        s.Append(ani2);
    }

    void Des()
    {
        gameObject.SetActive(false);
    }
}
