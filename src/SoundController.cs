/*
 * Sets the attached AudioSource to full volume when Sound is 0 and mutes it when Sound is 1. It
 * checks at start and again every frame, so a changed setting applies at once.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	private AudioSource audioSource;

	// Use this for initialization
	void Start () {
		audioSource = GetComponent<AudioSource>();
		if(PlayerPrefs.GetInt("Sound") == 0){

			audioSource.volume = 1;  
		}else if(PlayerPrefs.GetInt("Sound") == 1) {

			audioSource.volume = 0;  
		}
	}

	// Update is called once per frame
	void Update () {
		if(PlayerPrefs.GetInt("Sound") == 0){

			audioSource.volume = 1;  
		}else if(PlayerPrefs.GetInt("Sound") == 1) {

			audioSource.volume = 0;  
		}
	}
}
