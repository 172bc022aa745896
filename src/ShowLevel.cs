/*
 * Every 20th frame, redraws the stored Level with digit sprites: slot 0 alone for one digit, or
 * slots 1 and 2 for two.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowLevel : MonoBehaviour
{
    public Image[] image;
    public Sprite[] sprite;

    void Update()
    {
        if (Time.frameCount % 20 == 0)
        {
            ShowLevelValue();
        }
    }
    public void ShowLevelValue()
    {
        // Slot 0 is a separate single-digit image, so each branch hides the slots of the other.
        if (PlayerPrefs.GetInt("Level") <= 9)
        {
            image[0].gameObject.SetActive(true);
            image[1].gameObject.SetActive(false);
            image[2].gameObject.SetActive(false);
            image[0].sprite = sprite[PlayerPrefs.GetInt("Level")];
        }
        else
        {
            image[0].gameObject.SetActive(false);
            image[1].gameObject.SetActive(true);
            image[2].gameObject.SetActive(true);
            // Tens then ones; for example, level 23 gives sprite[2] and sprite[3].
            image[1].sprite = sprite[PlayerPrefs.GetInt("Level") / 10];
            image[2].sprite = sprite[PlayerPrefs.GetInt("Level") % 10];
        }
    }
}
