/*
 * Turns the light object on when this component is enabled and off when it is disabled.
 */
using UnityEngine;
using UnityEngine.UI;
public class GoldAdd : MonoBehaviour
{
	public GameObject light;

	void OnEnable ()
	{
		light.SetActive (true);
	}

	void OnDisable ()
	{
		light.SetActive (false);
	}
}
