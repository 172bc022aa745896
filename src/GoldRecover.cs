/*
 * Counts down from 4:59 in one-second DOTween steps while enabled. Each frame it draws the
 * remaining time, and a gold amount derived from the saved Bonus value, as digit sprites. At 0:00
 * it shows the tip and bonus objects and disables goldRecover.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GoldRecover : MonoBehaviour {

	private int second = 59;
	private int minute = 4;

	public Image[] time;
	public Image[] gold;

	public Sprite[] timeSprite;
	public Sprite[] goldSprite;

	private Sequence s;

	public GameObject pos;
	public GoldRecover goldRecover;

	public GameObject bonus;
	public GameObject tip;

	public int count;



	// Use this for initialization
	void Awake () {
		count = 1;
	}

	void OnEnable(){
		// Killing the old sequence first keeps a countdown left over from an earlier enable from
		// running alongside the new one.
		s.Kill (false);
		second = 59;
		minute = 4;
		tip.SetActive (false);
		bonus.SetActive (false);

		s = DOTween.Sequence ();
		s.AppendInterval (1).OnComplete (Timer);

	}

	// Update is called once per frame
	void Update () {


		// The amount is Bonus / 2 * count with integer division. For example, Bonus 250 and count
		// 1 give 125, drawn as 1, 2, 5. Below 100, only two digits are shown and the row is
		// shifted right.
		if (PlayerPrefs.GetInt ("Bonus") / 2 * count >= 100) {

			gold [0].sprite = goldSprite [PlayerPrefs.GetInt ("Bonus") / 2 * count / 100];
			gold [1].sprite = goldSprite [PlayerPrefs.GetInt ("Bonus") / 2 * count % 100 / 10];
			gold [2].sprite = goldSprite [PlayerPrefs.GetInt ("Bonus") /2  * count % 10];
			gold [2].gameObject.SetActive (true);

			pos.transform.localPosition = new Vector3 (0, 0, 0);

		} else {

			pos.transform.localPosition = new Vector3 (7.3f, 0, 0);
			gold [0].sprite = goldSprite [PlayerPrefs.GetInt ("Bonus") / 2 * count / 10];
			gold [1].sprite = goldSprite [PlayerPrefs.GetInt ("Bonus") / 2 * count % 10];
			gold [2].gameObject.SetActive (false);

		}


		// Only the minute's last digit is drawn, which is enough for minutes 0 to 4.
		time [1].sprite = timeSprite [minute % 10];
		time [2].sprite = timeSprite [second / 10];
		time [3].sprite = timeSprite [second % 10];

	}

	/// <summary>
	/// Runs once a second from a chained one-second interval; each call before 0:00 schedules the
	/// next.
	/// </summary>
	void Timer(){

		if (second > 0) {
			second--;
		} else if (minute > 0) {
			second = 59;
			minute--;
		} else {
			tip.SetActive (true);
			bonus.SetActive (true);
			minute = 0;
			second = 0;
			s.Kill (false);
			goldRecover.enabled = false;
			return;
		}

		s = DOTween.Sequence ();
		s.AppendInterval (1).OnComplete (Timer);
	}
}
