/*
 * Mirrors this object's active state onto effect.
 */
using UnityEngine;

public class ShowPassEffect : MonoBehaviour {

    public GameObject effect;
    void OnEnable()
    {
        effect.SetActive(true);
    }

    void OnDisable()
    {
        // Any exception while hiding the effect is swallowed, so OnDisable does not throw from
        // here.
        try
        {
            effect.SetActive(false);
        }
        catch
        {

        }
    }
}
