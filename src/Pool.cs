using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reused hit and floor effects. Each stack is filled at the start with inactive copies of its
/// prefab; Gold pops them and HitEffectRecover and SoundRecover push them back.
/// </summary>
public class Pool : MonoBehaviour {

	public GameObject hitEffectPrefab;
	public GameObject hitFloorPrefab;

	public Stack<GameObject> hitEffect = new Stack<GameObject> ();
	public Stack<GameObject> hitFloor = new Stack<GameObject> ();

	void Start () {
		for (int i = 0; i < 10; i++) {
			hitEffect.Push (Instantiate (hitEffectPrefab));
			hitFloor.Push (Instantiate (hitFloorPrefab));
		}
	}
}
