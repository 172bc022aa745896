/*
 * Fills each monsterPos slot with a monster that drops into place, and refills empty slots every
 * 100 frames. Once PublicData.isPass is set, it runs the clear flow: shooting is disabled,
 * remaining monsters are destroyed after 4 seconds, and the pass panel and native calls follow
 * after 10. canPuchAll stops that flow from restarting until MonsterInitialize resets it.
 * NextLevel advances Index and repopulates.
 */
using UnityEngine;
using DG.Tweening;

public class MonsterSpawn : MonoBehaviour {

	public GameObject[] monsterPos;
	public GameObject[] monster;

	public PushCubeAni pCube;
	public MonsterRotate monsterRotate;

	private int x;

	public GameObject passPanel;
	public GameObject passPanelBg;
	public GameObject goldFall;

	public GameObject passEffect;
	public GameObject shooterPos;

	public GameObject UIKO;
	public GameObject KOBonus;

	public bool canPuchAll = true;

	public ShowTool showTool;
	public ShowLevelCount levelCount;

	public GameObject timeToolEffect;

	// Use this for initialization
	void Start () {
		MonsterInitialize ();
	}

	private void MonsterInitialize(){

		for (int i = 0; i < monsterPos.Length; i++) {
			if (i == 0) {
				// Slot 0 holds the boss, chosen from the saved level; for example, Index 7 gives
				// monster[2]. Other slots use their slot index mod 5, so monster needs at least
				// five entries.
				GameObject choose = GameObject.Instantiate (monster[PlayerPrefs.GetInt("Index") % 5]);
				choose.GetComponent<Monster> ().isBoss = true;
				choose.transform.SetParent (monsterPos[i].transform);
				choose.transform.localPosition = Vector3.zero + new Vector3 (0, 1, 0);
				choose.transform.DOLocalMoveY (0, 0.5f);
				choose.transform.localRotation = Quaternion.identity;

				// Type 4 is drawn at 0.8 scale in every spawn path.
				if (PlayerPrefs.GetInt ("Index") % 5 == 4) {
					choose.transform.localScale = Vector3.one * 0.8f;
				} else {
					choose.transform.localScale = Vector3.one;
				}

			} else {
				
			    GameObject choose = GameObject.Instantiate (monster[i%5]);
				choose.transform.SetParent (monsterPos[i].transform);
				choose.transform.localPosition = Vector3.zero + new Vector3 (0, 1, 0);
				choose.transform.DOLocalMoveY (0, 0.5f);
				choose.transform.localRotation = Quaternion.identity;

				if (i % 5 == 4) {
					choose.transform.localScale = Vector3.one * 0.8f;
				} else {
					choose.transform.localScale = Vector3.one;
				}
			}
		}
		PublicData.isPass = false;
		canPuchAll = true;
	}
		

	// Update is called once per frame
	void Update () {

		// The isPass check stops refilling during the clear sequence.
		if (Time.frameCount % 100 == 0 && !PublicData.isPass) {
			AddMonster ();
		}


		if (PublicData.isPass && canPuchAll) {
			shooterPos.SetActive (false);
			monsterRotate.enabled = false;
			canPuchAll = false;
			UIKO.SetActive (true);

			Invoke ("DesMonster", 4);
			Invoke ("ShowPass", 10);
		}

	}

	private void ShowPassPanel(){
		
		passPanel.SetActive (true);
		showTool.IsLock ();
	}

	public void AddMonster(){

		for (int i = 0; i < monsterPos.Length; i++) {
			// x cycles through 0 to 4 across calls, so refilled monsters rotate through the five
			// types regardless of slot.
			if (monsterPos [i].transform.childCount == 0) {
				
				GameObject choose = GameObject.Instantiate (monster[x]);
				choose.transform.SetParent (monsterPos[i].transform);
				choose.transform.localPosition = Vector3.zero + new Vector3 (0, 1, 0);
				choose.transform.DOLocalMoveY (0, 0.5f);
				choose.transform.localRotation = Quaternion.identity;

				if (x % 5 == 4) {
					choose.transform.localScale = Vector3.one * 0.8f;
				} else {
					choose.transform.localScale = Vector3.one;
				}

				if (x < 4) {
					x++;
				} else {
					x = 0;
				}
			}
		}
	}

	public void DesMonster(){

		for (int i = 0; i < monsterPos.Length; i++) {
			if (monsterPos [i].transform.childCount != 0) {
				monsterPos [i].transform.GetChild (0).GetComponent<Monster> ().Des ();
			}
		}

		pCube.All ();
		passEffect.SetActive (true);
	}
		

	private void ShowPass(){
		KOBonus.SetActive (false);
		shooterPos.SetActive (true);
		passPanel.SetActive (true);
		monsterRotate.enabled = true;

		// The rate dialog replaces the full-screen ad when the level just cleared is 2 or 9, that
		// is, Index 1 or 8.
		if (PlayerPrefs.GetInt ("Index") + 1 == 2 || PlayerPrefs.GetInt ("Index") + 1 == 9) {
			SystemPorting.openRateDialog ();
		} else {
			SystemPorting.openFullScreenAd ();
		}


		SystemPorting.winStage (PlayerPrefs.GetInt ("Index") + 1);

	}

	public void NextLevel(){

		//RefreshData
		PlayerPrefs.SetInt ("Index", PlayerPrefs.GetInt ("Index") + 1);
		// MonsterInitialize below reads the already incremented Index, so the boss matches the
		// next level.
		passPanelBg.GetComponent<PanelAni> ().MoveOut ();
		MonsterInitialize ();
		Instantiate (goldFall, new Vector3 (0, 5, 0), Quaternion.identity);
		levelCount.ShowLevel ();

	}


	public void ToolTime(){

		// Each monster tagged at the time of the call gets its own effect, which flies from a
		// fixed point to just above it over one second.
		GameObject[] mons = GameObject.FindGameObjectsWithTag ("Monster");
		for (int i = 0; i < mons.Length; i++) {
			GameObject choose = Instantiate (timeToolEffect);
			choose.transform.position = new Vector3 (-1.47f, 0.23f, 4.1f);
			choose.transform.DOMove (mons [i].transform.position + new Vector3 (0, 0.4f, 0), 1);
		}

	}
}
