/*
 * Displays the next stage number (the saved Index plus one) as up to three digit sprites, blinks
 * them, and reports the stage entry through SystemPorting. ShowLevel runs on every activation and
 * can also be called directly.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine.SocialPlatforms;

public class ShowLevelCount : MonoBehaviour {

    public Image[] image;
    public Sprite[] sprite;
    public DoFade dofade;
    
    void OnEnable()
    {
        ShowLevel();
    }

    public void ShowLevel()
    {
        int index = PlayerPrefs.GetInt("Index") + 1;
        image[0].gameObject.SetActive(false);
        image[1].gameObject.SetActive(false);
        image[2].gameObject.SetActive(false);

        // Example: an index of 123 takes the last branch and shows sprites 1, 2 and 3; image slots
        // not used stay hidden from the reset above.
        if (index < 10)
        {
            image[0].gameObject.SetActive(true);
            image[0].sprite = sprite[index];
        }
        else if (index >= 10 && index < 100)
        {
            image[0].gameObject.SetActive(true);
            image[1].gameObject.SetActive(true);
            image[0].sprite = sprite[index / 10];
            image[1].sprite = sprite[index % 10];
        }
        else
        {
            image[0].gameObject.SetActive(true);
            image[1].gameObject.SetActive(true);
            image[2].gameObject.SetActive(true);
            image[0].sprite = sprite[index / 100];
            image[1].sprite = sprite[(index % 100) / 10];
            image[2].sprite = sprite[index % 10];
        }
       
        // Each blink takes 0.8 s, so these three calls, spaced 0.8 s apart, run back to back.
        Invoke("Ani", 0.5f);
        Invoke("Ani", 1.3f);
        Invoke("Ani", 2.1f);

		if (PlayerPrefs.GetInt ("EnterGame") == 3 && PublicData.enterCount)
        {
			// Clearing the flag limits the rate dialog to one opening while the flag stays false.
			PublicData.enterCount = false;
            SystemPorting.openRateDialog();
        }

		SystemPorting.enterStage(PlayerPrefs.GetInt("Index") + 1);
    }

    public void Ani()
    {

        for (int i = 0; i < image.Length; i++)
        {

            Sequence s = DOTween.Sequence();
            Tweener ani1 = image[i].DOFade(0, 0.4f);
            Tweener ani2 = image[i].DOFade(1, 0.4f);
            // SetUpdate(true) applies to the whole sequence and lets the blink run regardless of
            // the time scale.
            s.Append(ani1).SetUpdate(true);
            s.Append(ani2).SetUpdate(true);

        }
    }
}
