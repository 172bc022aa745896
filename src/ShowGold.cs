/*
 * Draws the stored Gold amount from digit sprites, once in Awake and again every frame. Each of
 * the six objects in value holds the images for one digit count, from one digit up to six. Only
 * the group that matches the amount is active. Two seconds after Awake, AddUIDepth enables the
 * UIDepth component on every group, so each entry in value needs one.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShowGold : MonoBehaviour
{
    public GameObject[] value;
    public Sprite[] sprite;
    public Image[] image1;
    public Image[] image10;
    public Image[] image100;
    public Image[] image1000;
    public Image[] image10000;
    public Image[] image100000;
    /// <summary>
    /// Gold as read for the current redraw.
    /// </summary>
    int gold;
    private void Awake()
    {
        ShowGoldValue();
        Invoke("AddUIDepth", 2f);
    }
    void Update()
    {
        ShowGoldValue();
    }



    public void ShowGoldValue()
    {
        // Read straight from PlayerPrefs each frame, so a change made elsewhere shows on the next
        // frame.
        gold = PlayerPrefs.GetInt("Gold");
        // Each branch activates one group and fills its images left to right with digits taken as
        // (gold % 10^(k+1)) / 10^k. Amounts of 1,000,000 or more match no branch, so the last
        // drawn group stays on screen.
        if (gold < 10)
        {
            value[0].SetActive(true);
            value[1].SetActive(false);
            value[2].SetActive(false);
            value[3].SetActive(false);
            value[4].SetActive(false);
            value[5].SetActive(false);
            image1[0].sprite = sprite[gold];
        }
        else if(gold < 100 && gold > 9)
        {
            value[0].SetActive(false);
            value[1].SetActive(true);
            value[2].SetActive(false);
            value[3].SetActive(false);
            value[4].SetActive(false);
            value[5].SetActive(false);
            image10[0].sprite = sprite[gold / 10];
            image10[1].sprite = sprite[gold % 10];
        }        
        else if(gold< 1000 && gold > 99)
        {
            value[0].SetActive(false);
            value[1].SetActive(false);
            value[2].SetActive(true);
            value[3].SetActive(false);
            value[4].SetActive(false);
            value[5].SetActive(false);
            image100[0].sprite = sprite[gold / 100];
            image100[1].sprite = sprite[(gold%100) / 10];
            image100[2].sprite = sprite[gold % 10];
        }
        else if(gold < 10000 && gold > 999)
        {
            // For example, 4073 activates value[3] and sets image1000 to sprites 4, 0, 7 and 3.
            value[0].SetActive(false);
            value[1].SetActive(false);
            value[2].SetActive(false);
            value[3].SetActive(true);
            value[4].SetActive(false);
            value[5].SetActive(false);
            image1000[0].sprite = sprite[gold / 1000];
            image1000[1].sprite = sprite[(gold % 1000)/100];
            image1000[2].sprite = sprite[(gold % 100) / 10];
            image1000[3].sprite = sprite[gold % 10];
        }        
        else if(gold < 100000 && gold > 9999)
        {
            value[0].SetActive(false);
            value[1].SetActive(false);
            value[2].SetActive(false);
            value[3].SetActive(false);
            value[4].SetActive(true);
            value[5].SetActive(false);
            image10000[0].sprite = sprite[gold / 10000];
            image10000[1].sprite = sprite[(gold % 10000) / 1000];
            image10000[2].sprite = sprite[(gold % 1000) / 100];
            image10000[3].sprite = sprite[(gold % 100) / 10];
            image10000[4].sprite = sprite[gold % 10];
        }        
        else if(gold < 1000000 && gold > 99999)
        {
            value[0].SetActive(false);
            value[1].SetActive(false);
            value[2].SetActive(false);
            value[3].SetActive(false);
            value[4].SetActive(false);
            value[5].SetActive(true);
            // A six-digit amount such as 250000 splits into 2, 5, 0, 0, 0 and 0.
            image100000[0].sprite = sprite[gold / 100000];
            image100000[1].sprite = sprite[(gold % 100000) / 10000];
            image100000[2].sprite = sprite[(gold % 10000) / 1000];
            image100000[3].sprite = sprite[(gold % 1000) / 100];
            image100000[4].sprite = sprite[(gold % 100) / 10];
            image100000[5].sprite = sprite[gold % 10];
        }
    }

    private void AddUIDepth()
    {
        for(int i=0;i<value.Length;i++)
        {
            value[i].GetComponent<UIDepth>().enabled = true;
        }
    }


}
