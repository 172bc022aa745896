/*
 * Holds the static bet index that Monster and Shooter read. Start resets it to 0 and shows its
 * sprite 0.6 s later.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowBet : MonoBehaviour {
    public static int betValue = 0;
    public Image image;
    public Sprite[] sprite;
    public Shooter shooter;
    private void Start() {
        betValue = 0;
        Invoke("ShowBetValue", 0.6f);
    }

    /// <summary>
    /// Public, so after betValue changes this can be called again to show the matching sprite.
    /// </summary>
    public void ShowBetValue() {
        image.sprite = sprite[betValue];
    }
}
