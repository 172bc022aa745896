/*
 * Each frame mirrors the saved Music setting onto the two icons; values other than 0 or 1 change
 * neither.
 */
using UnityEngine;

public class MusicButtonManager : MonoBehaviour {

	public GameObject musicOn;
	public GameObject musicOff;


	// Update is called once per frame
	void Update () {

		if (PlayerPrefs.GetInt ("Music") == 0) {
			musicOff.SetActive (true);
			musicOn.SetActive (false);
		} 
		if (PlayerPrefs.GetInt ("Music") == 1) {
			musicOff.SetActive (false);
			musicOn.SetActive (true);
		}
	}
}
