/*
 * On enable, shows the stage number, the stored Index plus one, as two or three digit images, so a
 * stored 0 reads as stage 01.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowStage : MonoBehaviour
{
    public Image[] image;
    public Sprite[] sprite;
    private void OnEnable()
    {
        ShowLevel();
    }
    public void ShowLevel()
    {
        int index = PlayerPrefs.GetInt("Index") + 1;
        // Hides all three slots first, so a shorter number never leaves a stale third digit.
        image[0].gameObject.SetActive(false);
        image[1].gameObject.SetActive(false);
        image[2].gameObject.SetActive(false);
        // Below 10, slot 0 shows a leading 0 and slot 1 holds the digit.
        if(index < 10)
        {
            image[0].gameObject.SetActive(true);
            image[1].gameObject.SetActive(true);
            image[0].sprite = sprite[0];
            image[1].sprite = sprite[index];
        }else if(index>=10 && index < 100)
        {
            // From 10 to 99, the same two slots hold tens and ones; for example, a stored 41 shows
            // 42.
            image[0].gameObject.SetActive(true);
            image[1].gameObject.SetActive(true);
            image[0].sprite = sprite[index /10];
            image[1].sprite = sprite[index % 10];
        }
        else
        {
            // From 100, slot 2 joins in for hundreds, tens and ones.
            image[0].gameObject.SetActive(true);
            image[1].gameObject.SetActive(true);
            image[2].gameObject.SetActive(true);
            image[0].sprite = sprite[index / 100];
            image[1].sprite = sprite[(index % 100) / 10];
            image[2].sprite = sprite[index % 10];
        }
    }

}
