/*
 * Activates one tool reward based on the band of the saved Index: up to 3, 4 to 6, 7 to 10, or
 * above 10.
 */
using UnityEngine;

public class ShowToolBonus : MonoBehaviour {

    public GameObject[] tool;

    void OnEnable()
    {
        int index = PlayerPrefs.GetInt("Index");
        if (index <= 3)
        {
            tool[0].SetActive(true);
        }
        else if (index > 3 && index <= 6)
        {
            tool[1].SetActive(true);
        }
        else if (index > 6 && index <= 10)
        {
            tool[2].SetActive(true);
        }
        else if (index > 10)
        {
            tool[3].SetActive(true);
        }
    }

    /// <summary>
    /// Hiding every tool here means the next activation leaves only the newly chosen one visible.
    /// </summary>
    void OnDisable()
    {
        for (int i = 0; i < tool.Length; i++)
        {
            tool[i].SetActive(false);
        }
    }
}
