/*
 * Flies the meteor to (0,0,3) over two seconds and spawns an explosion there, then after one more
 * second resets and hides it. Coins or gifts it touches are knocked away with a force built from
 * their own x position.
 */
using UnityEngine;
using DG.Tweening;

public class Meteor : MonoBehaviour {

	public Vector3 originalPos;
	public GameObject explosion;
	private Tweener ani;
	private Sequence s;

	void OnTriggerEnter(Collider col){

		if (col.transform.CompareTag ("Gold") || col.transform.CompareTag ("Gift")) {
			col.gameObject.GetComponent<Rigidbody> ().AddForce (new Vector3 (col.transform.position.x, 15, 10)*8*0.6f);
		}
	}

	void OnEnable(){
		s = DOTween.Sequence ();
		ani = transform.DOMove (new Vector3 (0, 0, 3), 2).SetEase (Ease.InBack).OnComplete (Explosion);
		s.Append (ani);
		s.AppendInterval (1).OnComplete (Hide);
	}

	void Hide(){
		transform.position = originalPos;
		gameObject.SetActive (false);
	}

	void Explosion(){
		Instantiate (explosion, new Vector3 (0, 0, 3), Quaternion.identity);
	}
		
}
