/*
 * Collects coins and gifts that enter this trigger. It credits gold or diamonds through
 * PublicData, shows a popup under UI and returns coins to the shooter's pool. Coin popups come
 * from a stack of five instances filled in Start. While an object tagged GoldGet exists, later
 * coins add to its value instead of showing another popup. Gift popups are new instances each
 * time, and the gift object is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GoldGetTrigger : MonoBehaviour {

	public GameObject goldGet;
	public GameObject giftGet;
	public GameObject goldGetEffect;

	public GameObject diamondGet5;
	public GameObject diamondGet10;
	public GameObject eggGet;

	public Transform UI;

	public Shooter shooter;
	public GameObject goldAdd;


	/// <summary>
	/// Popped instances are never pushed back into this stack, so at most five coin popups are ever
	/// taken from it.
	/// </summary>
	public Stack<GameObject> goldGetPool = new Stack<GameObject> ();

	// Use this for initialization
	void Start () {
		GoldGetPoolInitialize ();
	}

	private void GoldGetPoolInitialize(){
		
		for (int i = 0; i < 5; i++) {
			goldGetPool.Push (GameObject.Instantiate (goldGet));
		}

	}
		

	void OnTriggerEnter(Collider col){

		if (col.transform.CompareTag ("Gold")) {

			int y = col.GetComponent<Gold> ().goldValue;
			PublicData.AddGold (y);


			// The tag search acts as the single-popup check: a new popup appears only when none is
			// found. If the stack is empty, the popup is skipped but the gold has already been
			// credited.
			if (GameObject.FindGameObjectWithTag ("GoldGet") == null) {
				if (goldGetPool.Count > 0) {
					GameObject choose = goldGetPool.Pop ();
					choose.transform.SetParent (UI);
					choose.transform.localScale = Vector3.one * 0.9f;
					choose.GetComponent<GoldGet>().goldGetValue = y;
					choose.transform.localPosition = new Vector3 (-284, -350, 0);
					choose.SetActive (true);
				}
			} else {
				// Coins arriving in a row accumulate in the visible popup; for example, values 2
				// then 5 leave it showing 7.
				GameObject.FindGameObjectWithTag ("GoldGet").GetComponent <GoldGet>().goldGetValue += y;
				GameObject.FindGameObjectWithTag ("GoldGet").GetComponent <GoldGet> ().ShowValue ();
			}

			GameObject.Instantiate (goldGetEffect, col.transform.position + new Vector3 (0, -0.3f, 0), Quaternion.identity);
			ShowGoldAdd ();
			// speed is reset before the coin goes back to the pool, because Gold.OnEnable uses it
			// for the launch force on reuse.
			col.GetComponent<Gold> ().speed = 180;	
			col.gameObject.SetActive (false);
			shooter.goldPool.Push (col.gameObject);

		} else if (col.transform.CompareTag ("Gift")) {

			goldAdd.SetActive (true);
			int y = col.GetComponent<Gift> ().giftValue;

			// Gift values 1 to 6 pay 5 gold per point, so value 4 pays 20. Values 7 and 8 pay 5
			// and 10 diamonds with their own popup prefabs, which must carry GiftGet. Any other
			// value credits nothing and leaves the gift in place, though goldAdd is still shown.
			if (y == 1) {
				PublicData.AddGold (y * 5);
				GameObject choose = GameObject.Instantiate (giftGet);
				choose.transform.SetParent (UI);
				choose.transform.localScale = Vector3.one;
				choose.transform.localPosition = new Vector3 (-400, 80, 0);
				choose.GetComponent<GiftGet> ().giftGetValue = y;
				choose.SetActive (true);
				GameObject.Destroy (col.gameObject);
			} else if (y == 2) {
				PublicData.AddGold (y * 5);
				GameObject choose = GameObject.Instantiate (giftGet);
				choose.transform.SetParent (UI);
				choose.transform.localScale = Vector3.one;
				choose.transform.localPosition = new Vector3 (-400, 80, 0);
				choose.GetComponent<GiftGet> ().giftGetValue = y;
				choose.SetActive (true);
				GameObject.Destroy (col.gameObject);
			} else if (y == 3) {
				PublicData.AddGold (y * 5);
				GameObject choose = GameObject.Instantiate (giftGet);
				choose.transform.SetParent (UI);
				choose.transform.localScale = Vector3.one;
				choose.transform.localPosition = new Vector3 (-400, 80, 0);
				choose.GetComponent<GiftGet> ().giftGetValue = y;
				choose.SetActive (true);
				GameObject.Destroy (col.gameObject);
			} else if (y == 4) {
				PublicData.AddGold (y * 5);
				GameObject choose = GameObject.Instantiate (giftGet);
				choose.transform.SetParent (UI);
				choose.transform.localScale = Vector3.one;
				choose.transform.localPosition = new Vector3 (-400, 80, 0);
				choose.GetComponent<GiftGet> ().giftGetValue = y;
				choose.SetActive (true);
				GameObject.Destroy (col.gameObject);
			} else if (y == 5) {
				PublicData.AddGold (y * 5);
				GameObject choose = GameObject.Instantiate (giftGet);
				choose.transform.SetParent (UI);
				choose.transform.localScale = Vector3.one;
				choose.transform.localPosition = new Vector3 (-400, 80, 0);
				choose.GetComponent<GiftGet> ().giftGetValue = y;
				choose.SetActive (true);
				GameObject.Destroy (col.gameObject);
			} else if (y == 6) {
				PublicData.AddGold (y * 5);
				GameObject choose = GameObject.Instantiate (giftGet);
				choose.transform.SetParent (UI);
				choose.transform.localScale = Vector3.one;
				choose.transform.localPosition = new Vector3 (-400, 80, 0);
				choose.GetComponent<GiftGet> ().giftGetValue = y;
				choose.SetActive (true);
				GameObject.Destroy (col.gameObject);
			} else if (y == 7) {
				GameObject choose = GameObject.Instantiate (diamondGet5);
				choose.transform.SetParent (UI);
				choose.transform.localScale = Vector3.one;
				choose.transform.localPosition = new Vector3 (-400, 80, 0);
				choose.GetComponent<GiftGet> ().giftGetValue = y;
				choose.SetActive (true);
				GameObject.Destroy (col.gameObject);
				PublicData.AddDiamond (5);
			} else if (y == 8) {
				GameObject choose = GameObject.Instantiate (diamondGet10);
				choose.transform.SetParent (UI);
				choose.transform.localScale = Vector3.one;
				choose.transform.localPosition = new Vector3 (-400, 80, 0);
				choose.GetComponent<GiftGet> ().giftGetValue = y;
				choose.SetActive (true);
				GameObject.Destroy (col.gameObject);
				PublicData.AddDiamond (10);
			} 
		}
	}

	private void ShowGoldAdd(){
		goldAdd.SetActive (true);
	}

}
