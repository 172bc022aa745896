/*
 * Each frame, shows the red object exactly while PublicData.more is true.
 */
using UnityEngine;

public class RedManager : MonoBehaviour
{
    public GameObject red;
    void Update()
    {
        if (PublicData.more)
        {
            red.SetActive(true);
        }
        else
        {
            red.SetActive(false);
        }
    }
}
