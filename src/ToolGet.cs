/*
 * Each time the object is enabled, it grows to the set scale, holds, shrinks to zero and then
 * deactivates itself. Holding the left mouse button ends this at once.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ToolGet : MonoBehaviour
{
    Sequence s;
    Tweener ani1;
    Tweener ani2;
    Tweener ani3;

    public float time;
    public float scale;
    void OnEnable()
    {
        ani1=transform.DOScale(Vector3.one*scale,time).SetEase(Ease.Linear);
        // Ends at the scale ani1 already reached, so it only holds for three times the duration.
        ani2=transform.DOScale(Vector3.one*scale,time*3);
        ani3=transform.DOScale(Vector3.zero,time).SetEase(Ease.Linear).OnComplete(Hide);
        s=DOTween.Sequence();
        s.Append(ani1);//放大1t
        s.Append(ani2);//持续3t
        s.Append(ani3);//缩小1t
    }


    void OnDisable()
    {
        transform.localScale=Vector3.zero;//播放结束复位
    }

    void Update()
    {
        //点击时动画中断
        if(Input.GetMouseButton(0))
            {
                transform.localScale=Vector3.zero; //直接归零
                // Killing without completing skips the OnComplete Hide, so Hide is called
                // directly.
                s.Kill(false);
                Hide();
            }
    }

    void Hide()
    {
        gameObject.SetActive(false);
    }
}
