/*
 * Spins around z by speed degrees every frame, so the rate depends on frame rate.
 */
using UnityEngine;

public class LightRotate : MonoBehaviour {
    public float speed;
	void Update () {
        transform.Rotate(new Vector3(0, 0, speed));

    }
}
