/*
 * Swaps a normal shooter for a bomb launcher and back. Enabling it shows the bomb, reveals
 * bombShooter after 0.3s and moves 2 units along -Z. Shooter fires the bomb. When the bomb
 * arrives, BombRecover spawns the explosion, resets the bomb and moves back to the position stored
 * in Awake. ShowShooter then hides this object and restores shooter and bombLight.
 */
using UnityEngine;
using DG.Tweening;
public class BombShooter : MonoBehaviour
{
    public GameObject bomb;
    public GameObject bombShooter;
    public GameObject explosion;
    public GameObject shooter;
    public GameObject bombLight;
    private Vector3 originalPos;
    private void Awake()
    {
        originalPos = transform.position;
    }
    private void OnEnable()
    {
        bomb.SetActive(true);
        Invoke("ShowBombShooter", 0.3f);
        transform.DOMove(transform.position + new Vector3(0f, 0f, -2f), 0.5f).SetUpdate(false);
    }
    public void Shooter()
    {
        bomb.transform.DOLocalMove(new Vector3(0, 0.015f, 0.095f), 0.5f).OnComplete(BombRecover);
        transform.DOPunchPosition(new Vector3(0f,0f,0.1f), 0.3f,10);
        bombLight.SetActive(false);
    }
    private void ShowBombShooter()
    {
        bombShooter.SetActive(true);
    }
    private void BombRecover()
    {
        bombShooter.SetActive(false);
        bomb.SetActive(false);
        Instantiate(explosion, bomb.transform.position, Quaternion.Euler(90f, 0f, 0f));
        // Returns the bomb to its starting local position, ready for the next enable.
        bomb.transform.localPosition = new Vector3(0f, 0.0077f, 0.017f);
        transform.DOMove(originalPos, 0.5f).OnComplete(ShowShooter);
    }
    private void ShowShooter()
    {
        gameObject.SetActive(false);
        shooter.SetActive(true);
        bombLight.SetActive(true);
    }
}
