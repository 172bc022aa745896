/*
 * On enable, makes all images opaque, sets a gift icon and a two-digit count, then fades them out
 * while moving to (-400, 180) over two seconds and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class GiftGet : MonoBehaviour
{
	public int giftGetValue;
	public Image[] image;
	public Sprite[] number;
	public Sprite[] gift;
	GoldGetTrigger goldGetTrigger;

	void Awake ()
	{
		goldGetTrigger = GameObject.FindGameObjectWithTag ("GoldGetTrigger").GetComponent<GoldGetTrigger> ();
	}

	void OnEnable ()
	{
		for (int i = 0; i < image.Length; i++) {
			image [i].DOFade (1, 0f);
		}

		if (giftGetValue <= 6) {
			// The count is five times giftGetValue, split into tens and ones: a value of 3 gives
			// 15, so digit sprites 1 and 5.
			image [0].sprite = number [giftGetValue * 5 / 10];
			image [4].sprite = number [giftGetValue * 5 % 10];
			image [1].sprite = gift [giftGetValue - 1];
		}
		for (int i = 0; i < image.Length; i++) {
			image [i].DOFade (0f, 2f).SetEase (Ease.InCubic);
		}
		transform.DOLocalMove (new Vector3 (-400f, 180f, 0), 2f).SetEase (Ease.OutCubic).OnComplete (Hide);
	}

	void Hide ()
	{
		Destroy (gameObject);
	}
}
