/*
 * On activation, shows the saved Level as digit sprites and plays a grow, settle, hold and shrink
 * scale sequence. After 2 s it hands over to the bonus object, hiding itself and the level-up
 * effect.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShowLevelBonus : MonoBehaviour {

    public GameObject bonus;
    public GameObject levelUpEffect;
    public float time;
    public Image[] image;
    public Sprite[] sprite;
    int level;
    Sequence s;
    void OnEnable () {
        // Stops any sequence left from an earlier activation, since ShowBonus deactivates this
        // object at 2 s, before the 3 s hold and the shrink finish.
        s.Kill();
        level = PlayerPrefs.GetInt("Level");
        // Below 10, one centered digit is used; otherwise two are used, so Level 14 shows sprite 1
        // then sprite 4.
        if (level < 10)
        {
            image[0].gameObject.SetActive(false);
            image[1].gameObject.SetActive(false);
            image[2].gameObject.SetActive(true);
            image[2].sprite = sprite[level];
        }
        else
        {
            image[0].gameObject.SetActive(true);
            image[1].gameObject.SetActive(true);
            image[2].gameObject.SetActive(false);
            image[0].sprite = sprite[level / 10];
            image[1].sprite = sprite[level % 10];
        }
        s = DOTween.Sequence();
        Tweener ani1 = transform.DOScale(Vector3.one * 1.2f, time);
        Tweener ani2 = transform.DOScale(Vector3.one, time / 2);
        Tweener ani3 = transform.DOScale(Vector3.zero, 0.3f);
        s.Append(ani1);
        s.Append(ani2);
        s.AppendInterval(3f);
        s.Append(ani3);
        Invoke("ShowBonus", 2f);
    }

    void ShowBonus()
    {
        gameObject.SetActive(false);
        bonus.SetActive(true);
        levelUpEffect.SetActive(false);
    }
}
