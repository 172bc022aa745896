/*
 * Every fifth frame, fills image with stored Energy over 200; for example, 50 gives 0.25.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShowEnergy : MonoBehaviour
{
    public Image image;
    void Update()
    {
        if (Time.frameCount % 5 == 0)
        {
            image.fillAmount = PlayerPrefs.GetInt("Energy") / 200f;
        }
    }
}
