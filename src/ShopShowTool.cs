/*
 * Reveals shop tool entries as the saved Index grows and hides the matching "more" placeholders.
 * The thresholds add up, so for Index 7 the first two blocks run, showing tools 1 and 2 and hiding
 * placeholders 0 and 1.
 */
using UnityEngine;

public class ShopShowTool : MonoBehaviour {

    public GameObject[] showTool;
    public GameObject[] more;

    void OnEnable()
    {
        if (PlayerPrefs.GetInt("Index") >= 3)
        {
            showTool[1].SetActive(true);
            more[0].SetActive(false);
        }

        if (PlayerPrefs.GetInt("Index") >= 6)
        {
            showTool[1].SetActive(true);
            more[0].SetActive(false);
            showTool[2].SetActive(true);
            more[1].SetActive(false);
        }

        if (PlayerPrefs.GetInt("Index") >= 10)
        {
            showTool[1].SetActive(true);
            more[0].SetActive(false);
            showTool[2].SetActive(true);
            more[1].SetActive(false);
            showTool[3].SetActive(true);
            more[2].SetActive(false);
        }

        // Below 3, only tool 0 is shown, together with all three placeholders; nothing here
        // deactivates a tool entry once it is enabled.
        if (PlayerPrefs.GetInt("Index") < 3)
        {
            showTool[0].SetActive(true);
            more[0].SetActive(true);
            more[1].SetActive(true);
            more[2].SetActive(true);
        }
    }
}
