/*
 * Deactivates its object after more than ten seconds of being active, then resets the timer for
 * the next activation.
 */
using UnityEngine;
using DG.Tweening;

public class HideEffect : MonoBehaviour {

    float time;
	void Update () {

        time = time + Time.deltaTime;
        if (time > 10)
        {
            gameObject.SetActive(false);
            time = 0;
        }
	}
}
