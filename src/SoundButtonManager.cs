/*
 * Each frame, shows the sound-off button when "Sound" is 0 and the sound-on button when it is 1.
 */
using UnityEngine;

public class SoundButtonManager : MonoBehaviour {
	public GameObject soundOn;
	public GameObject soundOff;

	void Update ()
	{	
		if ( PlayerPrefs.GetInt ( "Sound" ) == 0 )
		{
			soundOff.SetActive(true);
			soundOn.SetActive(false);
		}
		if (PlayerPrefs.GetInt( "Sound" ) == 1)
		{
			soundOff.SetActive(false);
			soundOn.SetActive(true);
		}
	}
}
