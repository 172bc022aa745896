/*
 * Each frame, mutes or unmutes the attached audio source based on the pause flag and the saved
 * music setting.
 */
using UnityEngine;

public class MusicController : MonoBehaviour
{
	AudioSource audioSource;

	void Start()
	{
		audioSource = GetComponent<AudioSource>();
	}

	void Update()
	{
		if (!PublicData.pause)
		{
			// A setting of 0 plays, 1 mutes, and any other value keeps the current volume.
			if (PlayerPrefs.GetInt("Music") == 0)
			{
				audioSource.volume = 1f;
			}
			else if (PlayerPrefs.GetInt("Music") == 1)
			{
				audioSource.volume = 0f;
			}
		}
		else
		{
			audioSource.volume = 0f;
		}
	}
}
