/*
 * Each frame, fills image with stored Exp over the level's target. It shows the level-up objects
 * once each time the AddLevel flag is raised, and holding A or D adds experience or energy.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class ShowExp : MonoBehaviour
{
    public Image image;
    float maxExp;
    float Exp;
    public GameObject levelBonusPanel;
    public GameObject levelUp;
    public GameObject levelUpEffect;

    void Update()
    {
        Exp = PlayerPrefs.GetInt("Exp");
        // The target is 300 per level plus 100, so level 2 needs 700.
        maxExp = 300 * PlayerPrefs.GetInt("Level")+100 ;
        image.fillAmount = Exp / maxExp;
        if (PlayerPrefs.GetInt("AddLevel") == 1)
        {
            levelUp.SetActive(true);
            levelUpEffect.SetActive(true);
            PlayerPrefs.SetInt("AddLevel", 0);
        }
        if (Input.GetKey(KeyCode.A))
        {
            PublicData.AddExp(20);
        }
        if (Input.GetKey(KeyCode.D))
        {
            PublicData.AddEnergy(20);
        }



    }
}
