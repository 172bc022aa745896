/*
 * Caches the active Images in this object and its children, then tweens their alpha to 1 over one
 * second on each enable and once more one second after Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DoFade : MonoBehaviour
{
	Image[] image;

	void Awake(){
		image = GetComponentsInChildren<Image>();
		Invoke("Fade",1f);
	}

	void OnEnable(){
		for (int i = 0; i < image.Length; i++) {
			image [i].DOFade(1f, 1f).SetEase (Ease.Linear);
		}
	}

	void Fade(){
		for (int i = 0; i < image.Length; i++) {
			image[i].DOFade(1f,1f).SetEase(Ease.Linear);
		}
	}
}
