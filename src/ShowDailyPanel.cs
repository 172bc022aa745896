/*
 * Staggers start-up: the daily panel check runs at 0.1 s, the shooter appears at 0.5 s and the
 * gold trigger at 1 s, ordered by the Invoke delays rather than by the order of the calls.
 */
using UnityEngine;

public class ShowDailyPanel : MonoBehaviour {

    public GameObject dailyPanel;
    public GameObject shooter;
    public GameObject goldGetTrigger;
    void Start () {
        Invoke("ShowShooter", 0.5f);
        Invoke("ShowDaily", 0.1f);
        Invoke("ShowTrigger",1f);
    }

    /// <summary>
    /// Daily holds the current day from 1 to 7, and the panel appears when that day's DailyN key
    /// reads 0, which is also what GetInt returns for a key never saved. For example, Daily 3 with
    /// Daily3 unset shows the panel. Any other Daily value, including 0, shows nothing.
    /// </summary>
    void ShowDaily()
    {
        switch (PlayerPrefs.GetInt("Daily"))
        {
            case 1:
                if (PlayerPrefs.GetInt("Daily1") == 0)
                {
                    dailyPanel.SetActive(true);
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt("Daily2") == 0)
                {
                    dailyPanel.SetActive(true);
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt("Daily3") == 0)
                {
                    dailyPanel.SetActive(true);
                }
                break;
            case 4:
                if (PlayerPrefs.GetInt("Daily4") == 0)
                {
                    dailyPanel.SetActive(true);
                }
                break;
            case 5:
                if (PlayerPrefs.GetInt("Daily5") == 0)
                {
                    dailyPanel.SetActive(true);
                }
                break;
            case 6:
                if (PlayerPrefs.GetInt("Daily6") == 0)
                {
                    dailyPanel.SetActive(true);
                }
                break;
            case 7:
                if (PlayerPrefs.GetInt("Daily7") == 0)
                {
                    dailyPanel.SetActive(true);
                }
                break;

        }
    }

    void ShowShooter()
    {
        shooter.SetActive(true);
    }

    void ShowTrigger()
    {
        goldGetTrigger.SetActive(true);
    }
}
