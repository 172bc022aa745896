using UnityEngine;

public class MonsterRotate : MonoBehaviour {
    public float speed;
	void Update () {
        // Turns the ring about its vertical axis by speed degrees per frame; a negative speed turns it back.
        transform.Rotate(new Vector3(0, speed, 0));
	}
}
