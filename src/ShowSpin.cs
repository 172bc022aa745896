/*
 * Polls SpinChance every frame and shows the spin object only while the value is above zero.
 */
using UnityEngine;

public class ShowSpin : MonoBehaviour {

    public GameObject spin;
    void Update () {
        if (PlayerPrefs.GetInt("SpinChance") > 0)
        {
            spin.SetActive(true);
        }
        else
        {
            spin.SetActive(false);
        }
    }
}
