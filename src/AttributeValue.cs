/*
 * Shows a PlayerPrefs integer, read by the key in `attribute`, as three digit sprites and a fill
 * bar, and redraws them every frame. Start saves where the tens and units images sit so that the
 * "Bonus" layout can move them and later put them back. `sprite` is indexed by digit value, so it
 * needs entries 0 to 9, and the value is expected to stay below 1000.
 */
using UnityEngine;
using UnityEngine.UI;

public class AttributeValue : MonoBehaviour {
    public string attribute;
    public float maxValue;
    public Image slider;
    public Image[] image;
    public Sprite[] sprite;
    private Vector3[] pos;
	void Start () {
        // Both positions are saved before the first ShowAttributes call because the Bonus branch
        // for 100 and above reads pos to undo the shift made for smaller values.
        pos = new Vector3[] { image[1].transform.localPosition, image[2].transform.localPosition };
        ShowAttributes();
	}
	
	void Update () {
        ShowAttributes();
	}

    void ShowAttributes() {
        if (attribute == "Bonus") {
            // Bonus values below 100 hide the hundreds digit and shift the other two digits left;
            // from 100 they are shown again at their own places.
            if (PlayerPrefs.GetInt(attribute) >= 100) {
                image[0].gameObject.SetActive(true);
                image[1].transform.localPosition = pos[0];
                image[2].transform.localPosition = pos[1];
                image[0].sprite = sprite[PlayerPrefs.GetInt(attribute) / 100];
                image[1].sprite = sprite[PlayerPrefs.GetInt(attribute) % 100 / 10];
                image[2].sprite = sprite[PlayerPrefs.GetInt(attribute) % 10];
                // maxValue is a float, so this is real division: 150 against a maxValue of 300
                // gives 0.5. Unity keeps fillAmount within 0 to 1.
                slider.fillAmount = PlayerPrefs.GetInt(attribute) / maxValue;
            } else {
                image[0].gameObject.SetActive(false);
                // The x positions 120 and 138 are fixed, and the current y is kept. A value of 42
                // shows only "4" and "2", moved left.
                image[1].transform.localPosition = new Vector3(120f, image[1].transform.localPosition.y, 0);
                image[2].transform.localPosition = new Vector3(138f, image[2].transform.localPosition.y, 0);
                image[1].sprite = sprite[PlayerPrefs.GetInt(attribute) % 100 / 10];
                image[2].sprite = sprite[PlayerPrefs.GetInt(attribute) % 10];
                slider.fillAmount = PlayerPrefs.GetInt(attribute) / maxValue;
            }
        } else {
            // Every other attribute always shows three digits with leading zeros, so 47 is drawn
            // as 0, 4, 7.
            image[0].sprite = sprite[PlayerPrefs.GetInt(attribute) / 100];
            image[1].sprite = sprite[PlayerPrefs.GetInt(attribute) % 100 / 10];
            image[2].sprite = sprite[PlayerPrefs.GetInt(attribute) % 10];
            slider.fillAmount = PlayerPrefs.GetInt(attribute) / maxValue;
        }
        
    }
}
