/*
 * Activates the tip once at start, and only when the saved Level is exactly 1.
 */
using UnityEngine;

public class ShowTip2 : MonoBehaviour {

    public GameObject tip;
    void Start () {
    
        if (PlayerPrefs.GetInt("Level") == 1)
        {
            tip.SetActive(true);
        }
    }
    
    void Update () {
	
	}
}
