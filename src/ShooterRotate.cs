/*
 * Swings the object back and forth between z rotations of 22 and -22, each leg taking time
 * seconds; each tween's completion starts the opposite leg.
 */
using UnityEngine;
using DG.Tweening;

public class ShooterRotate : MonoBehaviour {

    public float time;

    private Tweener ani1;
    private Tweener ani2;

    void Start()
    {

        ToLeft();
    }

    void ToLeft()
    {

        // SetUpdate(false) keeps the swing on scaled time, so it halts while the time scale is 0.
        ani1 = transform.DORotate(new Vector3(0, 0, 22), time).SetEase(Ease.Linear).OnComplete(ToRight).SetUpdate(false);
    
    }

    void ToRight()
    {

        ani2 = transform.DORotate(new Vector3(0, 0, -22), time).SetEase(Ease.Linear).OnComplete(ToLeft).SetUpdate(false);
    
    }
}
