/*
 * Every 20th frame, redraws the stored Diamond count as up to three digit images, each sprite
 * picked by digit value.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowDiamond : MonoBehaviour
{
    public Image[] image;
    public Sprite[] sprite;

    void Update()
    {
        if (Time.frameCount % 20 == 0)
        {
            ShowDiamondValue();
        }
    }
    public void ShowDiamondValue()
    {
        // Under 10, only the middle slot shows; for example, 7 uses sprite[7].
        if (PlayerPrefs.GetInt("Diamond") < 10)
        {
            for(int i = 0; i < image.Length; i++)
            {
                image[i].gameObject.SetActive(false);
            }
            image[1].gameObject.SetActive(true);
            image[1].sprite = sprite[PlayerPrefs.GetInt("Diamond")];
        }else if(PlayerPrefs.GetInt("Diamond") < 100)
        {
            // From 10 to 99, slots 1 and 2 show tens and ones; for example, 47 gives sprite[4] and
            // sprite[7].
            for (int i = 0; i < image.Length; i++)
            {
                image[i].gameObject.SetActive(false);
            }
            image[1].gameObject.SetActive(true);
            image[2].gameObject.SetActive(true);
            image[1].sprite = sprite[PlayerPrefs.GetInt("Diamond") / 10];
            image[2].sprite = sprite[PlayerPrefs.GetInt("Diamond") % 10];
        }
        else
        {
            // From 100, all slots show hundreds, tens and ones; for example, 305 gives 3, 0 and 5.
            for (int i = 0; i < image.Length; i++)
            {
                image[i].gameObject.SetActive(true);
            }
            image[0].sprite = sprite[PlayerPrefs.GetInt("Diamond") / 100];
            image[1].sprite = sprite[(PlayerPrefs.GetInt("Diamond") % 100) / 10];
            image[2].sprite = sprite[PlayerPrefs.GetInt("Diamond") % 10];
        }
    }
}
