/*
 * Once at start, moves itself to the world point under bonus's screen position.
 */
using UnityEngine;

public class BonusPosSet : MonoBehaviour
{
    public Transform bonus;
    void Start()
    {
        transform.position = Camera.main.ScreenToWorldPoint(bonus.position);
    }
    void Update()
    {

    }
}
