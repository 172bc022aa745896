/*
 * Every 20th frame, shows a stored PlayerPrefs value as two digit sprites: 37 shows 3 and 7.
 * Values are expected below 100.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowAttributeSBuy : MonoBehaviour {
    public string attribute;
    public Image[] image;
    public Sprite[] sprite;
	void Update () {
        if (Time.frameCount % 20 == 0) {
            image[0].sprite = sprite[PlayerPrefs.GetInt(attribute) / 10];
            image[1].sprite = sprite[PlayerPrefs.GetInt(attribute) % 10];
        }
    }
}
