/*
 * Slides in to local (0, 227, 0) on each activation and deactivates itself after four seconds.
 */
using UnityEngine;
using DG.Tweening;

public class KOAni : MonoBehaviour {

    float time;
    void OnEnable () {

        transform.DOLocalMove(new Vector3(0, 227, 0), 0.5f);
	}
	
	void Update () {

        time = time + Time.deltaTime;
        if (time > 4f)
        {
            gameObject.SetActive(false);
        }
	}

    /// <summary>
    /// Resetting the position and the timer here lets the next activation slide in again and stay
    /// for a full four seconds.
    /// </summary>
    void OnDisable() {

        transform.localPosition = new Vector3(1000, 227, 0);
        time = 0;
    }
}
