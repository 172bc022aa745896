/*
 * After a 0.3-second delay, spawns one of four BoxGet prefabs chosen by giftValue under the object
 * tagged "UI". Values 5 to 8 map to indexes 0 to 3; other values spawn nothing.
 */
using UnityEngine;
using DG.Tweening;
public class Gift : MonoBehaviour
{
	public int giftValue;
	public GameObject[] BoxGet;

	void Start ()
	{
		if (giftValue == 5) {
			// Invoke finds methods by name, so renaming Gift5 to Gift8 stops the spawn without a
			// compile error.
			Invoke ("Gift5", 0.3f);
		}
		if (giftValue == 6) {
			Invoke ("Gift6", 0.3f);
		}
		if (giftValue == 7) {
			Invoke ("Gift7", 0.3f);
		}
		if (giftValue == 8) {
			Invoke ("Gift8", 0.3f);
		}
	}

	void Gift5 ()
	{
		GameObject g = Instantiate (BoxGet [0]);
		// Assigning parent keeps world position, so scale and local position are reset afterwards
		// to sit at the UI object's origin.
		g.transform.parent = GameObject.FindGameObjectWithTag ("UI").transform;
		g.transform.localScale = Vector3.one;
		g.transform.localPosition = new Vector3 (0, 0, 0);
	}

	void Gift6 ()
	{
		GameObject g = Instantiate (BoxGet [1]);
		g.transform.parent = GameObject.FindGameObjectWithTag ("UI").transform;
		g.transform.localScale = Vector3.one;
		g.transform.localPosition = new Vector3 (0, 0, 0);
	}

	void Gift7 ()
	{
		GameObject g = Instantiate (BoxGet [2]);
		g.transform.parent = GameObject.FindGameObjectWithTag ("UI").transform;
		g.transform.localScale = Vector3.one;
		g.transform.localPosition = new Vector3 (0, 0, 0);
	}

	void Gift8 ()
	{
		GameObject g = Instantiate (BoxGet [3]);
		g.transform.parent = GameObject.FindGameObjectWithTag ("UI").transform;
		g.transform.localScale = Vector3.one;
		g.transform.localPosition = new Vector3 (0, 0, 0);
	}
}
