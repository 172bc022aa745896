/*
 * Steps the shared bet index ShowBet.betValue up or down from buttons and animates each change on
 * a set of shooter objects. The highest index allowed depends on the stored Level: 1 below level
 * 5, 2 for levels 5 to 9, and 3 from level 10. Every step plays the same sequence. The main
 * shooter drops, ShowValue swaps in the extra shooters for the new index at the bottom of the
 * drop, and the shooter rises again. Update keeps add and reudce in step with whether the index
 * sits at its cap or at 0.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class BetChangeAni : MonoBehaviour
{
    public Image valueImage;
    public Sprite[] valueSprite;
    public GameObject shooter2;
    public GameObject shooter5;
    public GameObject shooter10;
    public GameObject shooter10_2;
    public GameObject shooter;
    public GameObject reudce;
    public GameObject add;
    /// <summary>
    /// Drop-and-rise sequence rebuilt on every step; ani1 and ani2 are its two halves.
    /// </summary>
    Sequence s;
    Tweener ani1;
    Tweener ani2;

    private void Awake()
    {
        // Starts each scene at index 0, because a static field keeps its value across scene loads.
        ShowBet.betValue = 0;
    }
    void Update()
    {
        //按钮三中管理
        if (PlayerPrefs.GetInt("Level") >= 5 && PlayerPrefs.GetInt("Level") < 10)
        {
            // add is active exactly when the index has reached the cap for this level band, here
            // 2.
            if (ShowBet.betValue == 2)
            {
                add.SetActive(true);
            }
            else
            {
                add.SetActive(false);
            }
        }
        else if (PlayerPrefs.GetInt("Level") >= 10)
        {
            if (ShowBet.betValue == 3)
            {
                add.SetActive(true);
            }
            else
            {
                add.SetActive(false);
            }
        }
        else
        {
            if (ShowBet.betValue == 1)
            {
                add.SetActive(true);
            }
            else
            {
                add.SetActive(false);
            }
        }
        // reudce is active only at index 0, the floor ChangeValueReduce will not go below.
        if (ShowBet.betValue == 0)
        {
            reudce.SetActive(true);
        }
        else
        {
            reudce.SetActive(false);
        }

    }


    public void ChangeValueAdd()
    {
        //>=5小于10级问题
        if (PlayerPrefs.GetInt("Level") >= 5 && PlayerPrefs.GetInt("Level") < 10)
        {
            // For levels 5 to 9 the cap is 2. For example, index 1 becomes 2, and the else branch
            // below then finds 2 not under 1 and does nothing.
            if (ShowBet.betValue < 2)
            {
                ShowBet.betValue++;
                s = DOTween.Sequence();
                // valueSprite is indexed by the new bet index, so it needs an entry for every
                // index up to the cap, 0 to 3.
                valueImage.sprite = valueSprite[ShowBet.betValue];
                // Drops the shooter to local Y -145 in 0.25s. ShowValue fires at the bottom,
                // before ani2 lifts it back to -63.5.
                ani1 = shooter.transform.DOLocalMoveY(-145f, 0.25f).OnComplete(ShowValue);
                ani2 = shooter.transform.DOLocalMoveY(-63.5f, 0.25f);
                s.Append(ani1);
                s.Append(ani2);
                // Hides the extra shooters and puts each back at its start position, so
                // ShowValue's 0.5s tweens begin from there on every step.
                shooter2.SetActive(false);
                shooter2.transform.localPosition = new Vector3(3.8f, 60f, 0);
                shooter5.SetActive(false);
                shooter5.transform.localPosition = new Vector3(3.3f, 29f, 0f);
                shooter10.SetActive(false);
                shooter10.transform.localPosition = new Vector3(0f, 18f, 0f);
                shooter10_2.SetActive(false);
                shooter10_2.transform.localPosition = new Vector3(3.8f, 60f, 0f);
            }
        }
        //大于等于10级问题
        if (PlayerPrefs.GetInt("Level") >= 10)
        {
            // From level 10 the cap is 3.
            if (ShowBet.betValue < 3)
            {
                ShowBet.betValue++;
                s = DOTween.Sequence();
                valueImage.sprite = valueSprite[ShowBet.betValue];
                ani1 = shooter.transform.DOLocalMoveY(-145f, 0.25f).OnComplete(ShowValue);
                ani2 = shooter.transform.DOLocalMoveY(-63.5f, 0.25f);
                s.Append(ani1);
                s.Append(ani2);
                shooter2.SetActive(false);
                shooter2.transform.localPosition = new Vector3(3.8f, 60f, 0);
                shooter5.SetActive(false);
                shooter5.transform.localPosition = new Vector3(3.3f, 29f, 0f);
                shooter10.SetActive(false);
                shooter10.transform.localPosition = new Vector3(0f, 18f, 0f);
                shooter10_2.SetActive(false);
                shooter10_2.transform.localPosition = new Vector3(3.8f, 60f, 0f);
            }
        }
        else
        {
            // Below level 5 the cap is 1, so the index only moves between 0 and 1.
            if (ShowBet.betValue < 1)
            {
                ShowBet.betValue++;
                s = DOTween.Sequence();
                valueImage.sprite = valueSprite[ShowBet.betValue];
                ani1 = shooter.transform.DOLocalMoveY(-145f, 0.25f).OnComplete(ShowValue);
                ani2 = shooter.transform.DOLocalMoveY(-63.5f, 0.25f);
                s.Append(ani1);
                s.Append(ani2);
                shooter2.SetActive(false);
                shooter2.transform.localPosition = new Vector3(3.8f, 60f, 0);
                shooter5.SetActive(false);
                shooter5.transform.localPosition = new Vector3(3.3f, 29f, 0f);
                shooter10.SetActive(false);
                shooter10.transform.localPosition = new Vector3(0f, 18f, 0f);
                shooter10_2.SetActive(false);
                shooter10_2.transform.localPosition = new Vector3(3.8f, 60f, 0f);
            }
        }    
    }
    public void ChangeValueReduce()
    {
        // Stops at 0; the animation and the shooter reset match the add path.
        if (ShowBet.betValue > 0)
        {
            ShowBet.betValue--;
            s = DOTween.Sequence();
            valueImage.sprite = valueSprite[ShowBet.betValue];
            ani1 = shooter.transform.DOLocalMoveY(-145f, 0.25f).OnComplete(ShowValue);
            ani2 = shooter.transform.DOLocalMoveY(-63.5f, 0.25f);
            s.Append(ani1);
            s.Append(ani2);
            shooter2.SetActive(false);
            shooter2.transform.localPosition = new Vector3(3.8f, 60f, 0);
            shooter5.SetActive(false);
            shooter5.transform.localPosition = new Vector3(3.3f, 29f, 0f);
            shooter10.SetActive(false);
            shooter10.transform.localPosition = new Vector3(0f, 18f, 0f);
            shooter10_2.SetActive(false);
            shooter10_2.transform.localPosition = new Vector3(3.8f, 60f, 0f);
        }
    }
    /// <summary>
    /// Raises the extra shooters for the current index. It shows none for 0, shooter2 for 1,
    /// shooter2 and shooter5 for 2, and shooter5 with both shooter10 objects for 3.
    /// </summary>
    private void ShowValue()
    {
        switch (ShowBet.betValue)
        {
            case 0:
                break;
            case 1:
                shooter2.SetActive(true);
                shooter2.transform.DOLocalMove(new Vector3(3.8f, 83f, 0), 0.5f);
                break;
            case 2:
                shooter2.SetActive(true);
                shooter2.transform.DOLocalMove(new Vector3(3.8f, 83f, 0), 0.5f);
                shooter5.SetActive(true);
                shooter5.transform.DOLocalMove(new Vector3(3.3f, 100f, 0), 0.5f);
                break;
            case 3:
                shooter5.SetActive(true);
                shooter5.transform.DOLocalMove(new Vector3(3.3f, 100f, 0), 0.5f);
                shooter10.SetActive(true);
                shooter10.transform.DOLocalMove(new Vector3(0f, 83f, 0), 0.5f);
                shooter10_2.SetActive(true);
                shooter10_2.transform.DOLocalMove(new Vector3(3.8f, 83f, 0), 0.5f);
                break;
        }
    }
}
