/*
 * Drives a seven-day reward row from PlayerPrefs: the "Daily" key selects today's slot, and keys
 * "Daily1" to "Daily7" record whether each slot is claimed (1) or not (0). Every frame, Update
 * repaints claimed slots. For today's unclaimed slot, it attaches a ButtonScaleAni and a Button
 * whose click calls Reward. Reward grants gold once, writes the claimed flag, shows the mark and
 * spawns a dailyGoldGet prefab, then asks dailyPanel to MoveOut, either at once or after a
 * one-second delay. The mark's active state doubles as the in-memory claimed flag that Reward
 * checks.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;
public class DailyAni : MonoBehaviour
{
	/// <summary>
	/// Slot objects for days one to seven; index i is the slot for key "Daily{i+1}", and each needs
	/// an Image component.
	/// </summary>
	public GameObject[] day;
	/// <summary>
	/// Per-day marks, indexed like day.
	/// </summary>
	public GameObject[] mark;
	public GameObject button;
	/// <summary>
	/// Sprites for today's unclaimed slot; spriteNormal holds the sprites for claimed slots, both
	/// indexed like day.
	/// </summary>
	public Sprite[] spriteHighLight;
	public Sprite[] spriteNormal;
	public DailyPanelAni dailyPanel;
	/// <summary>
	/// Prefabs spawned by Reward at the claimed slot's position, one per day index.
	/// </summary>
	public GameObject[] dailyGoldGet;
	/// <summary>
	/// Spawned dailyGoldGet copies are parented here.
	/// </summary>
	public Transform parent;

	/// <summary>
	/// MarkShow runs first each frame and repaints every claimed slot; DailyScale then touches only
	/// today's slot, and only while it is unclaimed.
	/// </summary>
	void Update ()
	{
		MarkShow ();
		DailyScale ();
	}

	/// <summary>
	/// Only today's slot is set up. A "Daily" value of 0 (the GetInt default when the key is
	/// missing) or anything outside 1 to 7 matches no case and leaves every slot unchanged.
	/// </summary>
	void DailyScale ()
	{
		switch (PlayerPrefs.GetInt ("Daily")) {

		case 1:
			// Skipped once the day is claimed, so a claimed slot is never highlighted again.
			if (PlayerPrefs.GetInt ("Daily1") == 0) {
				// Because this runs every frame, the missing ButtonScaleAni is the guard that
				// keeps the components and the click listener from being added a second time.
				if (day [0].GetComponent<ButtonScaleAni> () == null) {
					day [0].GetComponent<Image> ().sprite = spriteHighLight [0];
					// AddComponent returns the new ButtonScaleAni, so time is set on it directly;
					// the later GetComponent calls find that same instance.
					day [0].AddComponent<ButtonScaleAni> ().time = 0.7f;
					day [0].GetComponent<ButtonScaleAni> ().maxScale = 1.05f;
					day [0].GetComponent<ButtonScaleAni> ().minScale = 1.00f;
					day [0].AddComponent<Button> ();
					// The listener ignores which slot was clicked; Reward reads "Daily" again to
					// decide what to grant.
					day [0].GetComponent<Button> ().onClick.AddListener (() => {
						Reward ();
					});
				}
			}
			break;
		// Cases 2 to 7 repeat case 1 for slot indexes 1 to 6 and keys "Daily2" to "Daily7".
		case 2:
			if (PlayerPrefs.GetInt ("Daily2") == 0) {
				if (day [1].GetComponent<ButtonScaleAni> () == null) {
					day [1].GetComponent<Image> ().sprite = spriteHighLight [1];
					day [1].AddComponent<ButtonScaleAni> ().time = 0.7f;
					day [1].GetComponent<ButtonScaleAni> ().maxScale = 1.05f;
					day [1].GetComponent<ButtonScaleAni> ().minScale = 1.00f;
					day [1].AddComponent<Button> ();
					day [1].GetComponent<Button> ().onClick.AddListener (() => {
						Reward ();
					});
				}
			}
			break;
		case 3:
			if (PlayerPrefs.GetInt ("Daily3") == 0) {
				if (day [2].GetComponent<ButtonScaleAni> () == null) {
					day [2].GetComponent<Image> ().sprite = spriteHighLight [2];
					day [2].AddComponent<ButtonScaleAni> ().time = 0.7f;
					day [2].GetComponent<ButtonScaleAni> ().maxScale = 1.05f;
					day [2].GetComponent<ButtonScaleAni> ().minScale = 1.00f;
					day [2].AddComponent<Button> ();
					day [2].GetComponent<Button> ().onClick.AddListener (() => {
						Reward ();
					});
				}
			}
			break;
		case 4:
			if (PlayerPrefs.GetInt ("Daily4") == 0) {
				if (day [3].GetComponent<ButtonScaleAni> () == null) {
					day [3].GetComponent<Image> ().sprite = spriteHighLight [3];
					day [3].AddComponent<ButtonScaleAni> ().time = 0.7f;
					day [3].GetComponent<ButtonScaleAni> ().maxScale = 1.05f;
					day [3].GetComponent<ButtonScaleAni> ().minScale = 1.00f;
					day [3].AddComponent<Button> ();
					day [3].GetComponent<Button> ().onClick.AddListener (() => {
						Reward ();
					});
				}
			}
			break;
		case 5:
			if (PlayerPrefs.GetInt ("Daily5") == 0) {
				if (day [4].GetComponent<ButtonScaleAni> () == null) {
					day [4].GetComponent<Image> ().sprite = spriteHighLight [4];
					day [4].AddComponent<ButtonScaleAni> ().time = 0.7f;
					day [4].GetComponent<ButtonScaleAni> ().maxScale = 1.05f;
					day [4].GetComponent<ButtonScaleAni> ().minScale = 1.00f;
					day [4].AddComponent<Button> ();
					day [4].GetComponent<Button> ().onClick.AddListener (() => {
						Reward ();
					});
				}
			}
			break;
		case 6:
			if (PlayerPrefs.GetInt ("Daily6") == 0) {
				if (day [5].GetComponent<ButtonScaleAni> () == null) {
					day [5].GetComponent<Image> ().sprite = spriteHighLight [5];
					day [5].AddComponent<ButtonScaleAni> ().time = 0.7f;
					day [5].GetComponent<ButtonScaleAni> ().maxScale = 1.05f;
					day [5].GetComponent<ButtonScaleAni> ().minScale = 1.00f;
					day [5].AddComponent<Button> ();
					day [5].GetComponent<Button> ().onClick.AddListener (() => {
						Reward ();
					});
				}
			}
			break;
		case 7:
			if (PlayerPrefs.GetInt ("Daily7") == 0) {
				if (day [6].GetComponent<ButtonScaleAni> () == null) {
					day [6].GetComponent<Image> ().sprite = spriteHighLight [6];
					day [6].AddComponent<ButtonScaleAni> ().time = 0.7f;
					day [6].GetComponent<ButtonScaleAni> ().maxScale = 1.05f;
					day [6].GetComponent<ButtonScaleAni> ().minScale = 1.00f;
					day [6].AddComponent<Button> ();
					day [6].GetComponent<Button> ().onClick.AddListener (() => {
						Reward ();
					});
				}
			}
			break;
		}
	}

	/// <summary>
	/// Runs every frame for all seven slots, so each claimed slot has its scale and mark tweens
	/// started again on every frame while its flag stays 1.
	/// </summary>
	void MarkShow ()
	{
		// A claimed slot goes back to the normal sprite and loses its ButtonScaleAni (Destroy
		// takes effect at the end of the frame). Its scale is then eased back to one.
		if (PlayerPrefs.GetInt ("Daily1") == 1) {
			day [0].GetComponent<Image> ().sprite = spriteNormal [0];
			Destroy (day [0].GetComponent<ButtonScaleAni> ());
			day [0].transform.DOScale (Vector3.one, 0.5f);
			mark [0].SetActive (true);
			mark [0].transform.DOScale (Vector3.one, 2f);
		} else {
			// Unclaimed slots keep their mark hidden, which is what lets Reward treat an inactive
			// mark as not yet claimed.
			mark [0].SetActive (false);
		}
		// The remaining six blocks repeat this for slots 1 to 6 with keys "Daily2" to "Daily7".
		if (PlayerPrefs.GetInt ("Daily2") == 1) {
			day [1].GetComponent<Image> ().sprite = spriteNormal [1];
			Destroy (day [1].GetComponent<ButtonScaleAni> ());
			day [1].transform.DOScale (Vector3.one, 0.5f);
			mark [1].SetActive (true);
			mark [1].transform.DOScale (Vector3.one, 2f);
		} else {
			mark [1].SetActive (false);	
		}
		if (PlayerPrefs.GetInt ("Daily3") == 1) {
			day [2].GetComponent<Image> ().sprite = spriteNormal [2];
			Destroy (day [2].GetComponent<ButtonScaleAni> ());
			day [2].transform.DOScale (Vector3.one, 0.5f);
			mark [2].SetActive (true);
			mark [2].transform.DOScale (Vector3.one, 2f);
		} else {
			mark [2].SetActive (false);	
		}
		if (PlayerPrefs.GetInt ("Daily4") == 1) {
			day [3].GetComponent<Image> ().sprite = spriteNormal [3];
			Destroy (day [3].GetComponent<ButtonScaleAni> ());
			day [3].transform.DOScale (Vector3.one, 0.5f);
			mark [3].SetActive (true);
			mark [3].transform.DOScale (Vector3.one, 2f);
		} else {
			mark [3].SetActive (false);	
		}
		if (PlayerPrefs.GetInt ("Daily5") == 1) {
			day [4].GetComponent<Image> ().sprite = spriteNormal [4];
			Destroy (day [4].GetComponent<ButtonScaleAni> ());
			day [4].transform.DOScale (Vector3.one, 0.5f);
			mark [4].SetActive (true);
			mark [4].transform.DOScale (Vector3.one, 2f);
		} else {
			mark [4].SetActive (false);		
		}
		if (PlayerPrefs.GetInt ("Daily6") == 1) {
			day [5].GetComponent<Image> ().sprite = spriteNormal [5];
			Destroy (day [5].GetComponent<ButtonScaleAni> ());
			day [5].transform.DOScale (Vector3.one, 0.5f);
			mark [5].SetActive (true);
			mark [5].transform.DOScale (Vector3.one, 2f);
		} else {
			mark [5].SetActive (false);	
		}
		if (PlayerPrefs.GetInt ("Daily7") == 1) {
			day [6].GetComponent<Image> ().sprite = spriteNormal [6];
			Destroy (day [6].GetComponent<ButtonScaleAni> ());
			day [6].transform.DOScale (Vector3.one, 0.5f);
			mark [6].SetActive (true);
			mark [6].transform.DOScale (Vector3.one, 2f);
		} else {
			mark [6].SetActive (false);	
		}
	}

	/// <summary>
	/// The granted slot comes from "Daily", not from the clicked button. A "Daily" value outside 1
	/// to 7 does nothing, not even closing the panel.
	/// </summary>
	public void Reward ()
	{
		switch (PlayerPrefs.GetInt ("Daily")) {

		case 1:
			// An inactive mark means the day is not yet claimed. A click after claiming skips the
			// grant and only closes the panel.
			if (!mark [0].activeSelf) {
				// Placed at the slot's world position; SetParent keeps that world position by
				// default, and the 1.2 scale is then applied relative to parent.
				GameObject temp = Instantiate (dailyGoldGet [0], day [0].transform.position, Quaternion.identity);
				temp.transform.SetParent (parent);
				temp.transform.localScale = Vector3.one * 1.2f;
				// The mark starts at three times its size and shrinks to one over half a second.
				mark [0].transform.localScale = Vector3.one * 3f;
				mark [0].SetActive (true);
				mark [0].transform.DOScale (Vector3.one, 0.5f);
				// Amounts rise with the day: 100, 200, 500, 1000, 5000, 10000 and 20000 for days
				// one to seven.
				PublicData.AddGold (100);
				// Written straight after the grant, so the next frame's MarkShow and DailyScale
				// treat the slot as claimed.
				PlayerPrefs.SetInt ("Daily1", 1);
				// An empty sequence with a one-second interval delays DailyExit, so the spawned
				// prefab and the mark animation play before the panel slides out.
				Sequence s = DOTween.Sequence ();
				s.AppendInterval (1f).OnComplete (DailyExit);
			} else {
				DailyExit ();
			}
			break;
		// Cases 2 to 7 repeat case 1 with the matching slot, prefab and gold amount.
		case 2:
			if (!mark [1].activeSelf) {
				GameObject temp = Instantiate (dailyGoldGet [1], day [1].transform.position, Quaternion.identity);
				temp.transform.SetParent (parent);
				temp.transform.localScale = Vector3.one * 1.2f;
				mark [1].transform.localScale = Vector3.one * 3f;
				mark [1].SetActive (true);
				mark [1].transform.DOScale (Vector3.one, 0.5f);
				PublicData.AddGold (200);
				PlayerPrefs.SetInt ("Daily2", 1);
				Sequence s = DOTween.Sequence ();
				s.AppendInterval (1f).OnComplete (DailyExit);
			} else {
				DailyExit ();
			}
			break;
		case 3:
			if (!mark [2].activeSelf) {
				GameObject temp = Instantiate (dailyGoldGet [2], day [2].transform.position, Quaternion.identity);
				temp.transform.SetParent (parent);
				temp.transform.localScale = Vector3.one * 1.2f;
				mark [2].transform.localScale = Vector3.one * 3f;
				mark [2].SetActive (true);
				mark [2].transform.DOScale (Vector3.one, 0.5f);
				PublicData.AddGold (500);
				PlayerPrefs.SetInt ("Daily3", 1);
				Sequence s = DOTween.Sequence ();
				s.AppendInterval (1f).OnComplete (DailyExit);
			} else {
				DailyExit ();
			}
			break;
		case 4:
			if (!mark [3].activeSelf) {
				GameObject temp = Instantiate (dailyGoldGet [3], day [3].transform.position, Quaternion.identity);
				temp.transform.SetParent (parent);
				temp.transform.localScale = Vector3.one * 1.2f;
				mark [3].transform.localScale = Vector3.one * 3f;
				mark [3].SetActive (true);
				mark [3].transform.DOScale (Vector3.one, 0.5f);
				PublicData.AddGold (1000);
				PlayerPrefs.SetInt ("Daily4", 1);
				Sequence s = DOTween.Sequence ();
				s.AppendInterval (1f).OnComplete (DailyExit);
			} else {
				DailyExit ();
			}
			break;
		case 5:
			if (!mark [4].activeSelf) {
				GameObject temp = Instantiate (dailyGoldGet [4], day [4].transform.position, Quaternion.identity);
				temp.transform.SetParent (parent);
				temp.transform.localScale = Vector3.one * 1.2f;
				mark [4].transform.localScale = Vector3.one * 3f;
				mark [4].SetActive (true);
				mark [4].transform.DOScale (Vector3.one, 0.5f);
				PublicData.AddGold (5000);
				PlayerPrefs.SetInt ("Daily5", 1);
				Sequence s = DOTween.Sequence ();
				s.AppendInterval (1f).OnComplete (DailyExit);
			} else {
				DailyExit ();
			}
			break;
		case 6:
			if (!mark [5].activeSelf) {
				GameObject temp = Instantiate (dailyGoldGet [5], day [5].transform.position, Quaternion.identity);
				temp.transform.SetParent (parent);
				temp.transform.localScale = Vector3.one * 1.2f;
				mark [5].transform.localScale = Vector3.one * 3f;
				mark [5].SetActive (true);
				mark [5].transform.DOScale (Vector3.one, 0.5f);
				PublicData.AddGold (10000);
				PlayerPrefs.SetInt ("Daily6", 1);
				Sequence s = DOTween.Sequence ();
				s.AppendInterval (1f).OnComplete (DailyExit);
			} else {
				DailyExit ();
			}
			break;
		case 7:
			if (!mark [6].activeSelf) {
				GameObject temp = Instantiate (dailyGoldGet [6], day [6].transform.position, Quaternion.identity);
				temp.transform.SetParent (parent);
				temp.transform.localScale = Vector3.one * 1.2f;
				mark [6].transform.localScale = Vector3.one * 3f;
				mark [6].SetActive (true);
				mark [6].transform.DOScale (Vector3.one, 0.5f);
				PublicData.AddGold (20000);
				PlayerPrefs.SetInt ("Daily7", 1);
				Sequence s = DOTween.Sequence ();
				s.AppendInterval (1f).OnComplete (DailyExit);
			} else {
				DailyExit ();
			}
			break;

		}
	}

	/// <summary>
	/// Hands closing to dailyPanel, which deactivates the panel object when its tween ends.
	/// </summary>
	void DailyExit ()
	{
		dailyPanel.MoveOut ();
	}
}
