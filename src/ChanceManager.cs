/*
 * Each frame, shows the stored SpinChance count from 0 to 3 by choosing the sprite with that
 * index. Any other value leaves the current sprite as it is.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChanceManager : MonoBehaviour {
    public Image image;
    public Sprite[] sprite;
	void Update () {
        if (PlayerPrefs.GetInt("SpinChance") == 3) {
            image.sprite = sprite[3];
        } else if (PlayerPrefs.GetInt("SpinChance") == 2) {
            image.sprite = sprite[2];
        } else if (PlayerPrefs.GetInt("SpinChance") == 1) {
            image.sprite = sprite[1];
        } else if (PlayerPrefs.GetInt("SpinChance") == 0) {
            image.sprite = sprite[0];
        }
	}
}
