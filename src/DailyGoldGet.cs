/*
 * Flies each gold object along a Catmull-Rom curve through six marker positions, each later one
 * slower, and destroys each at its path's end and the whole object after two seconds.
 */
using UnityEngine;
using DG.Tweening;
public class DailyGoldGet : MonoBehaviour
{
	public float time;
	public GameObject[] gold;
	GameObject pos;
	int x;
	Vector3[] tempPos;

	public Transform pos0;
	public Transform pos1;
	public Transform pos2;
	public Transform pos3;
	public Transform pos4;
	public Transform pos5;

	void Awake ()
	{
		pos = GameObject.Find ("DailyGoldPos");
		tempPos = new Vector3[6]{ pos0.localPosition, pos1.localPosition, pos2.localPosition, pos3.localPosition, pos4.localPosition, pos5.localPosition };
	}

	void OnEnable ()
	{
		for (int i = 0; i < gold.Length; i++) {
			// Duration grows by a third of time per index: with time 0.9, objects take 0.9, 1.2,
			// 1.5 seconds and so on.
			gold [i].transform.DOLocalPath (tempPos, time + time / 3 * i, PathType.CatmullRom).SetEase (Ease.Linear);
		}
		for (int i = 0; i < gold.Length; i++) {
			Destroy (gold [i], time + time / 3 * i);
		}
		Destroy (gameObject, 2f);
	}
}
