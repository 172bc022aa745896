/*
 * Holds only an Image reference named slider and has no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class IconManager : MonoBehaviour {
    public Image slider;
}
