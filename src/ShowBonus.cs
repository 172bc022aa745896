/*
 * Each frame shows every bonus object while SystemNotify reports a video ready, and hides them
 * otherwise.
 */
using UnityEngine;

public class ShowBonus : MonoBehaviour {

	public GameObject[] bonus;

	// Update is called once per frame
	void Update () {

		if (SystemNotify.isVideoReady ) {
			for (int i = 0; i < bonus.Length; i++) {
				bonus [i].SetActive (true);
			}
		} else {
			for (int i = 0; i < bonus.Length; i++) {
				bonus [i].SetActive (false);
			}
		}


	}
}
