/*
 * Grows to full scale over 1s, holds for 2s, shrinks over 0.3s, then destroys itself. Holding the
 * left mouse button cuts this short: it collapses the scale, kills the sequence and destroys the
 * object at once.
 */
using UnityEngine;
using DG.Tweening;
public class BoxGoldGet : MonoBehaviour
{
    Tweener ani1;
    Tweener ani2;
    Sequence s;
    private void OnEnable()
    {
        s = DOTween.Sequence();
        ani1 = transform.DOScale(Vector3.one, 1).SetEase(Ease.Linear).SetUpdate(false);
        ani2 = transform.DOScale(Vector3.zero, 0.3f).SetUpdate(false);
        s.Append(ani1);
        s.AppendInterval(2).SetUpdate(false);
        s.Append(ani2).OnComplete(Des);
    }
    private void Des()
    {
        Destroy(gameObject);
    }
    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            transform.localScale = Vector3.zero;
            s.Kill();
            Des();
        }
    }
}
