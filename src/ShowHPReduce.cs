/*
 * Shows a floating damage number: it writes "-value", shrinks and drifts the text for half a
 * second, then destroys the object.
 */
using UnityEngine;
using DG.Tweening;

public class ShowHPReduce : MonoBehaviour {

    public int value;
    public TextMesh text;

    void OnEnable()
    {

        text.text = "-" + value;
        transform.DOScale(Vector3.one * 0.1f, 0.5f);
        // The random x offset in [-0.3, 0] makes successive numbers drift to slightly different
        // spots.
        transform.DOMove(transform.position + new Vector3(Random.Range(-0.3f, 0), 0.1f, 0.5f), 0.5f).SetEase(Ease.InCubic).OnComplete(Des);
    }

    void Des()
    {
        Destroy(gameObject);
    }
}
