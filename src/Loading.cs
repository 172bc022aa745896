/*
 * Starts loading scene index 1 asynchronously and, each frame, shows its progress as a fill bar
 * and two digit sprites.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Loading : MonoBehaviour {

	public Image image;
	private AsyncOperation async = null;  
	private int progress;
    public Image[] progressNum;
    public Sprite[] sprite;
	void Start () {
		StartCoroutine (LoadToPlay ());  
	}

    IEnumerator LoadToPlay()  
	{ 
		async = Application.LoadLevelAsync(1);  
		yield return async;  
	}

	void Update () {  
        // Example: a progress of 0.45 gives 45 + 10 = 55, so the fill is 0.55 and the digit
        // sprites are 5 and 5.
        progress = (int)(async.progress * 100) + 10;  
        image.fillAmount = progress / 100.0f;
        progressNum[0].sprite = sprite[progress / 10];
        progressNum[1].sprite = sprite[progress % 10];
	}
}
