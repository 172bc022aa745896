using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GoldRecoverTipAni : MonoBehaviour
{
    Image image;
    void Awake()
    {
        image = GetComponent<Image>();
    }

    private void OnEnable()
    {
        // In and Out chain through OnComplete, looping a one-second fade cycle until OnDisable
        // kills it.
        Out();
    }

    private void OnDisable()
    {
        image.DOKill();
    }

    void In()
    {
        image.DOFade(0, 0.5f).SetEase(Ease.Linear).OnComplete(Out);
    }

    void Out()
    {
        image.DOFade(1, 0.5f).SetEase(Ease.Linear).OnComplete(In);
    }
}
