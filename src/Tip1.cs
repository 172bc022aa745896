/*
 * Enabling freezes the game by setting the pause flag and zeroing timeScale; Show hides tipsPanel
 * and activates arritubePanel and tip2.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Tip1 : MonoBehaviour {
    public GameObject arritubePanel;
    public GameObject tipsPanel;
    public GameObject tip2;
    public void Show()
    {
        arritubePanel.SetActive(true);
        tipsPanel.SetActive(false);
        tip2.SetActive(true);
    }
    private void OnEnable()
    {
        PublicData.pause = true;
        Time.timeScale = 0;
    }
}
