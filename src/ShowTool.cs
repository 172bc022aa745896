/*
 * Shows how many of each of four tools the player holds and which tool slots progress has
 * unlocked. Enabling it hides all four showTool entries, unhides them by the stored Index through
 * IsLock, and schedules the four counts to be drawn 0.5s later. Update keeps calling IsLock every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShowTool : MonoBehaviour
{
    public Image[] toolAll;
    public Image[] toolBarrier;
    public Image[] toolTime;
    public Image[] toolMeteor;
    public Sprite[] sprite;
    public GameObject[] showTool;
    private void OnEnable()
    {
        ShowToolLeft();
        showTool[0].SetActive(false);
        showTool[1].SetActive(false);
        showTool[2].SetActive(false);
        showTool[3].SetActive(false);
        IsLock();
    }
    void Update()
    {
        IsLock();
    }


    /// <summary>
    /// Only ever activates entries: entry 0 always, entries 0 and 1 from Index 3, entries 0 to 2
    /// from 6, and all four from 10. Within this class, only OnEnable hides an entry again.
    /// </summary>
    public void IsLock()
    {
        if(PlayerPrefs.GetInt("Index")>= 3)
        {
            showTool[0].SetActive(true);
            showTool[1].SetActive(true);
        }
        if(PlayerPrefs.GetInt("Index")>= 6)
        {
            showTool[0].SetActive(true);
            showTool[1].SetActive(true);
            showTool[2].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Index") >= 10)
        {
            showTool[0].SetActive(true);
            showTool[1].SetActive(true);
            showTool[2].SetActive(true);
            showTool[3].SetActive(true);
        }
        else
        {
            showTool[0].SetActive(true);
        }
    }
    /// <summary>
    /// Each count is read once per call, 0.5s later, by name through Invoke.
    /// </summary>
    public void ShowToolLeft()
    {
        Invoke("ShowToolAll", 0.5f);
        Invoke("ShowToolBarrier", 0.5f);
        Invoke("ShowToolTime", 0.5f);
        Invoke("ShowToolMeteor", 0.5f);

    }
    /// <summary>
    /// Two digits, tens then ones, so a count of 7 shows as 0 and 7.
    /// </summary>
    public void ShowToolAll()
    {
        toolAll[0].sprite = sprite[PlayerPrefs.GetInt("ToolAll") / 10];
        toolAll[1].sprite = sprite[PlayerPrefs.GetInt("ToolAll") % 10];
    }
    public void ShowToolBarrier()
    {
        toolBarrier[0].sprite = sprite[PlayerPrefs.GetInt("ToolBarrier") / 10];
        toolBarrier[1].sprite = sprite[PlayerPrefs.GetInt("ToolBarrier") % 10];
    }
    public void ShowToolTime()
    {
        toolTime[0].sprite = sprite[PlayerPrefs.GetInt("ToolTime") / 10];
        toolTime[1].sprite = sprite[PlayerPrefs.GetInt("ToolTime") % 10];
    }
    public void ShowToolMeteor()
    {
        toolMeteor[0].sprite = sprite[PlayerPrefs.GetInt("ToolMeteor") / 10];
        toolMeteor[1].sprite = sprite[PlayerPrefs.GetInt("ToolMeteor") % 10];
    }
}
