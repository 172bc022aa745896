/*
 * Show opens the tip panel only when the saved Level is exactly 1.
 */
using UnityEngine;

public class ShowTip : MonoBehaviour {

    public GameObject panel;

    public void Show()
    {
        if (PlayerPrefs.GetInt("Level") == 1)
        {
            panel.SetActive(true);
        }
    }
}
