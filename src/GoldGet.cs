/*
 * Shows goldGetValue as digit sprites. On enable it becomes opaque, rises 200 units, and fades out
 * after 1.5 seconds; it then deactivates and pushes itself onto goldGetTrigger.goldGetPool.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class GoldGet : MonoBehaviour
{
	public int goldGetValue;
	public Image[] image;
	public Sprite[] sprite;
	GoldGetTrigger goldGetTrigger;
	public GameObject effect;
	public GameObject num1;
	public GameObject num2;
	public GameObject num3;
	Tweener[] ani;
	GameObject go;

	void Awake ()
	{
		goldGetTrigger = GameObject.FindGameObjectWithTag ("GoldGetTrigger").GetComponent<GoldGetTrigger> ();
	}

	void OnEnable ()
	{
		for (int i = 0; i < image.Length; i++) {
			image [i].DOFade (1, 0f);
		}

		ShowValue ();

		// The rise is relative to wherever the object sits when enabled, since nothing here resets
		// its position.
		transform.DOLocalMove (transform.localPosition + new Vector3 (0, 200f, 0), 1f).SetEase (Ease.OutCubic);
		Invoke ("HideFade", 1.5f);
	}

	void HideFade ()
	{
		for (int i = 0; i < image.Length; i++) {
			// Only the last image's fade calls Hide, so the object is pushed to the pool once
			// rather than once per image.
			if (i == image.Length - 1) {
				image [i].DOFade (0f, 0.3f).SetEase (Ease.Linear).OnComplete (Hide);
			} else {
				image [i].DOFade (0f, 0.3f).SetEase (Ease.Linear);
			}
		}
	}

	public void ShowValue ()
	{
		// Picks one, two or three digit groups. For example, 7 uses image 0; 42 uses images 1 and
		// 2 with sprites 4 and 2; 275 uses images 3 to 5 with sprites 2, 7 and 5.
		if (goldGetValue < 10) {
			num1.SetActive (true);
			num2.SetActive (false);
			num3.SetActive (false);
			image [0].sprite = sprite [goldGetValue];
		} else if (goldGetValue > 9 && goldGetValue < 100) {
			num1.SetActive (false);
			num2.SetActive (true);
			num3.SetActive (false);
			image [1].sprite = sprite [goldGetValue / 10];
			image [2].sprite = sprite [goldGetValue % 10];
		} else {
			num1.SetActive (false);
			num2.SetActive (false);
			num3.SetActive (true);
			image [3].sprite = sprite [goldGetValue / 100];
			image [4].sprite = sprite [(goldGetValue % 100) / 10];
			image [5].sprite = sprite [goldGetValue % 10];
		}
	}

	void ShowLight ()
	{
		// transform.position is passed to ScreenToWorldPoint as a screen point.
		Instantiate (effect, Camera.main.ScreenToWorldPoint (transform.position) + new Vector3 (0f, 0f, 0), Quaternion.identity);
	}

	void Hide ()
	{
		gameObject.SetActive (false);
		goldGetTrigger.goldGetPool.Push (gameObject);
	}
}
