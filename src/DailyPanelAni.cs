/*
 * Slides the panel in to endPos with a trailing punch whenever it is enabled. MoveOut slides it
 * back to originalPos, then deactivates dailyPanel and sets Time.timeScale to 1.
 */
using UnityEngine;
using DG.Tweening;
public class DailyPanelAni : MonoBehaviour
{
	public Vector3 endPos;
	public Vector3 punchPos;
	public Vector3 originalPos;
	public GameObject dailyPanel;
	public float time;

	void OnEnable ()
	{
		MoveIn ();
	}

	void MoveIn ()
	{
		Sequence s = DOTween.Sequence ();
		Tweener tweenMove = transform.DOLocalMove (endPos, time).SetEase (Ease.InCubic);
		// Appended after the move, so this half-length punch plays only once the panel has
		// arrived.
		Tweener tweenPunch = transform.DOPunchPosition (punchPos, time / 2).SetEase (Ease.InCubic);
		s.Append (tweenMove);
		s.Append (tweenPunch);
	}

	public void MoveOut ()
	{
		transform.DOLocalMove (originalPos, time).SetEase (Ease.InCubic).OnComplete (HideDailyPanel);
	}

	void HideDailyPanel ()
	{
		dailyPanel.SetActive (false);
		Time.timeScale = 1;
	}
}
