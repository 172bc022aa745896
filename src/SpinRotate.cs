/*
 * Runs a prize wheel. While isStart is set, each frame lowers speed by 0.5 and turns the wheel by
 * that many degrees, with sound on and a blocking panel shown. When speed reaches zero, the final
 * z angle is stored and ShowBonus runs half a second later to pick the prize sector.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class SpinRotate : MonoBehaviour {

    
    public float speed;
    public bool isStart;
    public GameObject panel;
    public GameObject bonusGet;
    public Image image;
    public Sprite[] sprite;
    public GameObject boxSliver;
    public GameObject boxWood;
    public GameObject egg;
    public GameObject diamond;
    public GameObject[] value;
    float angle;

    public AudioSource adSource;
    void Update ()
    {
        if (isStart)
        {
            adSource.enabled = true;
            panel.SetActive(true);
            speed = speed - 0.5f;
            // The axis is normalized, so this is a turn of speed degrees about the negative z
            // axis. The slowdown is counted per frame, so a start speed of 20 stops after 40
            // frames.
            transform.Rotate(new Vector3(0, 0, -9999), speed);
           if (speed <= 0)
           {
            
                adSource.enabled = false;
                panel.SetActive(false);
                isStart = false;
                // eulerAngles.z lies in [0, 360), and ShowBonus splits that range into sectors.
                angle = transform.eulerAngles.z;
               Sequence s = DOTween.Sequence();
                s.AppendInterval(0.5f).OnComplete(ShowBonus);
           }
        }
    }

    /// <summary>
    /// Each sector sets the result sprite, shows bonusGet, grants its prize and leaves one value
    /// label active. Example: an angle of 100 falls in [90, 136), adds 200 gold and shows value 5.
    /// An angle from 315.5 up to 360 matches the last branch, which does nothing, so bonusGet stays
    /// hidden.
    /// </summary>
    void ShowBonus()
    {
        if (angle >=0 && angle < 45)
        {
            image.sprite = sprite[0];
            bonusGet.SetActive(true);

			Instantiate (boxSliver, new Vector3 (0, 0.8f, 2.7f), Quaternion.Euler (0, 90, 0));
			Instantiate (boxSliver, new Vector3 (0, 0.8f, 3f), Quaternion.Euler (0, 90, 0));

			// Clearing every label first leaves only the label chosen for this sector visible.
			for (int i = 0; i < value.Length; i++) {

				value [i].SetActive (false);
			}
			value [1].SetActive (true);
			
		} 
        else if (angle >= 45 && angle < 90)
        {
            image.sprite = sprite[1];
            bonusGet.SetActive(true);

			Instantiate (diamond, new Vector3 (0, 0.8f, 3f), Quaternion.Euler (0, 90, 0));

			for (int i = 0; i < value.Length; i++) {

				value [i].SetActive (false);
			}
			value [2].SetActive (true);
		} 
        else if (angle >= 90 && angle < 136)
        {
            image.sprite = sprite[2];
            bonusGet.SetActive(true);

			// Gold and diamond prizes go straight into PublicData instead of spawning an object.
			PublicData.AddGold (200);

			for (int i = 0; i < value.Length; i++) {

				value [i].SetActive (false);
			}
			value [5].SetActive (true);
		} 
        else if (angle >= 136 && angle < 181.2f)
        {
            image.sprite = sprite[3];
            bonusGet.SetActive(true);

			Instantiate (egg, new Vector3 (0, 0.8f, 3f), Quaternion.Euler (0, 90, 0));

			for (int i = 0; i < value.Length; i++) {

				value [i].SetActive (false);
			}
			value [0].SetActive (true);
		} 
        else if(angle >= 181.2f && angle < 226.5f)
        {
            image.sprite = sprite[4];
            bonusGet.SetActive(true);

			Instantiate (boxWood, new Vector3 (0, 0.8f, 2.7f), Quaternion.Euler (0, 90, 0));
			Instantiate (boxWood, new Vector3 (0, 0.8f, 3f), Quaternion.Euler (0, 90, 0));

			for (int i = 0; i < value.Length; i++) {

				value [i].SetActive (false);
			}
			value [1].SetActive (true);
			
		} 
        else if(angle >= 226.5f && angle < 270.8f)
        {
            image.sprite = sprite[5];
            bonusGet.SetActive(true);

			PublicData.AddDiamond (20);

			for (int i = 0; i < value.Length; i++) {

				value [i].SetActive (false);
			}
			value [3].SetActive (true);
			
		} 
        else if(angle >= 270.8f && angle < 315.5f)
        {
            image.sprite = sprite[6];
            bonusGet.SetActive(true);

			PublicData.AddGold (50);

			for (int i = 0; i < value.Length; i++) {

				value [i].SetActive (false);
			}
			value [4].SetActive (true);
			
		} 
        else if(angle >= 315.5f && angle < 360)
        {
		}
	}


 
    
}
