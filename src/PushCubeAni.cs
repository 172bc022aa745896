using UnityEngine;
using DG.Tweening;

/// <summary>
/// The pusher moves between its resting place and endPos without end. All() shows the All tool's
/// effect and makes one sweep out to allPos and back, then the usual motion goes on.
/// </summary>
public class PushCubeAni : MonoBehaviour {

	public Vector3 endPos;
	public Vector3 allPos;
	public float time;
	public GameObject allEffect;
	private Vector3 originalPos;
	private Tweener ani;
	private Sequence s;

	void Awake () {
		originalPos = transform.localPosition;
	}

	void Start () {
		Forward ();
	}

	void Forward () {
		ani = transform.DOLocalMove (endPos, time).SetEase (Ease.Linear).OnComplete (Back).SetUpdate (false);
	}

	void Back () {
		ani = transform.DOLocalMove (originalPos, time).SetEase (Ease.Linear).OnComplete (Forward).SetUpdate (false);
	}

	public void All () {
		ani.Kill ();
		s.Kill ();
		allEffect.SetActive (true);
		s = DOTween.Sequence ();
		s.Append (transform.DOLocalMove (allPos, time).SetEase (Ease.Linear));
		s.Append (transform.DOLocalMove (originalPos, time).SetEase (Ease.Linear));
		s.SetUpdate (false).OnComplete (Forward);
	}
}
