/*
 * Copies the target's world position once at start; it does not follow later moves.
 */
using UnityEngine;

public class SetLightPos : MonoBehaviour {

    public Transform pos;
    void Start () {
        transform.position = pos.position;
	}
	
	void Update () {
	
	}
}
