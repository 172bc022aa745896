/*
 * Sets the static video-ready flag, or credits 300 gold and shows goldGet; the string parameters
 * are ignored.
 */
using UnityEngine;

public class SystemNotify : MonoBehaviour {

	public static bool isVideoReady = false;

	public void notifyVideoReady(string param) {
		isVideoReady = true;
	}

	public GameObject goldGet;

	void Update(){

		if (Input.GetKey (KeyCode.S)) {
			isVideoReady = true;
		}


	}

	public void addGold(string param){
		PublicData.AddGold (300);
		goldGet.SetActive (true);
	}
}
