/*
 * Each time the object is enabled, shows Level × 10 as digit sprites, then calls
 * showTool.ShowToolLeft.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelBonusGoldValue : MonoBehaviour {
    private int goldValue;
    public Image[] image;
    public Sprite[] sprite;
    public ShowTool showTool;
    private void OnEnable() {
        goldValue = PlayerPrefs.GetInt("Level") * 10 ;
        // Level 7 gives 70, shown as 0, 7, 0. Level 123 gives 1230, which turns on the fourth
        // image and shows 1, 2, 3, 0.
        if (goldValue < 1000) {
            image[3].gameObject.SetActive(false);
            image[0].sprite = sprite[goldValue / 100];
            image[1].sprite = sprite[goldValue % 100 / 10];
            image[2].sprite = sprite[goldValue % 10];
        } else {
            image[3].gameObject.SetActive(true);
            image[0].sprite = sprite[goldValue / 1000];
            image[1].sprite = sprite[goldValue % 1000 / 100];
            image[2].sprite = sprite[goldValue % 100 / 10];
            image[3].sprite = sprite[goldValue % 10];
        }
        showTool.ShowToolLeft();
    }
}
