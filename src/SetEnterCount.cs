/*
 * Adds one to the stored EnterGame count each time Start runs, starting from 0.
 */
using UnityEngine;

public class SetEnterCount : MonoBehaviour {
    private void Start() {
        PlayerPrefs.SetInt("EnterGame", PlayerPrefs.GetInt("EnterGame") + 1);
    }
}
