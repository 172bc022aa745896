/*
 * Pulses the object's scale toward 1.1 in a yoyo loop while the saved SpinChance is exactly 3.
 */
using UnityEngine;
using DG.Tweening;

public class SpinScale : MonoBehaviour {

    private Tweener ani1;
    Sequence s;
    int x;
	void Start () {
	
	}

    void Update()
    {
        // x stops a new loop from being created every frame. Any other value kills the loop and
        // clears x, so reaching 3 again restarts it.
        if (PlayerPrefs.GetInt("SpinChance") == 3 && x==0)
        {
            x = 1;
            ani1 = transform.DOScale(Vector3.one * 1.1f, 1f).SetEase(Ease.Linear).SetLoops(10000, LoopType.Yoyo);

            
        }
        else if (PlayerPrefs.GetInt("SpinChance") != 3)
        {
            ani1.Kill(false);
            transform.DOScale(Vector3.one*1.1f, 0.5f);
            x = 0;
        }
    }

   
}
