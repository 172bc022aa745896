/*
 * On start, clears PublicData.pause and toggles ad off then on.
 */
using UnityEngine;
public class BGM : MonoBehaviour
{
    public AudioSource ad;
    void Start()
    {
        PublicData.pause = false;
        ad.enabled = false;
        ad.enabled = true;
    }
}
