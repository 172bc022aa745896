/*
 * Drives the main menu and in-game buttons of a Unity scene, keeping progress in PlayerPrefs and
 * in the static PublicData and reacting to each press. On Awake it counts the game entry, decides
 * whether to offer the offline bonus and records the time for the next check. Play slides the menu
 * out and shows the play panel a second later; Escape then pauses instead of opening the exit
 * dialog. The tool, shop, spin, attribute and level-bonus handlers spend stored counts of gold,
 * diamonds or tools, and open the shop or an ad panel when a count is too low.
 */
using System;
using DG.Tweening.Plugins.Options;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ButtonManager : MonoBehaviour
{
    //**************************************************************
    public GameObject clickSound;
    /// <summary>
    /// Shown by Awake when the offline bonus conditions below are met.
    /// </summary>
    public GameObject offLineBonus;
    /// <summary>
    /// Faded to zero alpha on Awake, so these images start invisible.
    /// </summary>
    public Image[] playPanelImage;
    /// <summary>
    /// Enabled only on screens at least 720 pixels tall.
    /// </summary>
    public GameObject light;
    public GameObject title;
    public GameObject play;
    public GameObject more;
    public GameObject like;
    public GameObject share;
    public GameObject music;
    public GameObject musicOn;
    public GameObject musicOff;
    public GameObject sound;
    public GameObject soundOn;
    public GameObject soundOff;
    //**************************************************************
    public GameObject playPanel;
    public GameObject iconPanel;
    public GameObject goldPanel;
    public GameObject diamondPanel;
    public GameObject panelButton;
    public GameObject toolButton;

    public PushCubeAni pushCube;
    public MonsterRotate monsterRotate;
    /// <summary>
    /// Only elements 0 and 1 are used; ToolBarrier enables both together.
    /// </summary>
    public GameObject[] barrier;
    public GameObject meteorEffect;
    public Shooter shooter;
    public ShowTool showTool;
    public GameObject timeToolEffect;
    public Image[] image;
    public GameObject dailyPanel;
    public DailyPanelAni dailyPanelAni;

    /// <summary>
    /// Shop entries that Buy checks in index order; the first one that is on decides the purchase,
    /// so index 4 is the gold-for-diamond entry that ShowShopDaimond selects.
    /// </summary>
    public Toggle[] toggle;
    /// <summary>
    /// Indexed like toggle: Buy shows sprite[i] for the item bought with toggle[i].
    /// </summary>
    public Sprite[] sprite;
    public Image toolGetImage;
    public GameObject shopPanel;
    public GameObject toolGet;
    /// <summary>
    /// add1 and add10 are badges, and Buy turns on exactly one of them: add10 only for the diamond
    /// pack, add1 for every other item.
    /// </summary>
    public GameObject add1;
    public GameObject add10;

    public GameObject lackOfMoneyPanel;
    public PanelAni shopBg;
    public PanelAni2 lackOfMoneyPanelBg;

    public GameObject spinPanel;
    public PanelAni spinBg;
    public SpinRotate spinRotate;

    public GameObject attributesPanel;
    public GameObject attributesShopPanel;
    public PanelAni attributesBg;
    public PanelAni2 attributesShopBg;

    /// <summary>
    /// Indices 0, 1 and 2 select attack, bonus and lucky upgrades in AttributesBuy, with matching
    /// images in attributeSprite.
    /// </summary>
    public Toggle[] AttributesToggle;
    public Image attributeGetImage;
    public Sprite[] attributeSprite;
    public GameObject attributeGet;
    public GameObject attributeAdd1;
    public GameObject attributeAdd2;
    public GameObject tip2;
    public GameObject tip3;

    public GameObject levelBonusPanel;
    public PanelAni levelBonusPanelAni;
    public GameObject tip1;
    public GameObject adPanel;
    public PanelAni adPanelAni;

    public GameObject pausePanel;
    public GameObject pausePanelBg;
    //**************************************************************
    void Awake()
    {

        // PublicData.canSetEnterCount is static and is cleared right after use, so reloading this
        // scene in the same run does not count the entry again.
        if (PublicData.canSetEnterCount)
        {
            PlayerPrefs.SetInt("EnterGame", PlayerPrefs.GetInt("EnterGame") + 1);
            PublicData.canSetEnterCount = false;
        }
        if (Screen.height >= 720)
        {
            light.SetActive(true);
        }
        // DOFade with a duration of 0 sets the alpha at once rather than animating it.
        for (int i = 0; i < playPanelImage.Length; i++)
        {
            playPanelImage[i].DOFade(0, 0);
        }

        // The offline bonus is offered only to players with under 100 gold. The stored day or hour
        // must be earlier than now. The day is counted from the start of the calendar, so a new
        // month or year still counts as a later day.
        if (PlayerPrefs.GetInt("Gold") < 100)
        {
            if (PlayerPrefs.GetInt("BonusDay") < (DateTime.Now - DateTime.MinValue).Days)
            {
                offLineBonus.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("BonusHour") < DateTime.Now.Hour)
            {
                offLineBonus.SetActive(true);
            }
        }
        // Stores the current time whether or not the bonus was shown, so the next launch compares
        // against this one.
        PlayerPrefs.SetInt("BonusHour", DateTime.Now.Hour);
        PlayerPrefs.SetInt("BonusDay", (DateTime.Now - DateTime.MinValue).Days);

        // Caps rendering at 30 frames per second for the whole application.
        Application.targetFrameRate = 30;
    }

    void Update()
    {
        // GetKeyDown is true only on the frame the key goes down, so a held key acts once.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // During play Escape pauses; anywhere else it saves the bonus time and asks to quit,
            // so the offline check on the next start measures from this exit.
            if (playPanel.activeSelf)
            {
                Pause();
            }
            else
            {
                PlayerPrefs.SetInt("BonusHour", DateTime.Now.Hour);
                PlayerPrefs.SetInt("BonusDay", (DateTime.Now - DateTime.MinValue).Days);
                SystemPorting.openExitDialog();
            }
        }
    }

    //**************************************************************
    //开始游戏
    public void Play()
    {
        clickSound.SetActive(true);
        play.GetComponent<UIMove>().MoveOut();
        more.GetComponent<UIMove>().MoveOut();
        like.GetComponent<UIMove>().MoveOut();
        share.GetComponent<UIMove>().MoveOut();
        music.GetComponent<UIMove>().MoveOut();
        sound.GetComponent<UIMove>().MoveOut();
        title.GetComponent<UIMove>().MoveOut();
        // Invoke runs on scaled time, so a timeScale of 0 left by a pause would stop ShowPlayUI
        // from ever firing; it is set to 1 first.
        Time.timeScale = 1f;
        // The one-second delay lets the UIMove slide-outs above play before the play panel
        // appears.
        Invoke("ShowPlayUI", 1f);

        SystemPorting.openFullScreenAd();
    }

    //**************************************************************
    public void Pause()
    {
        pausePanel.SetActive(true);
    }

    //**************************************************************
    //更多
    public void MainMore()
    {
        clickSound.SetActive(true);
        // RedManager reads PublicData.more every frame, so clearing it here hides its red marker.
        PublicData.more = false;
        SystemPorting.openMore();
    }

    //给好评
    public void Like()
    {
        clickSound.SetActive(true);
        SystemPorting.openGood();
    }

    //**************************************************************
    //分享
    public void Share()
    {
        clickSound.SetActive(true);
        SystemPorting.openShare();
    }

    //**************************************************************
    //声音键
    public void MusicOn()
    {
        clickSound.SetActive(true);
        // A stored 0 means music is on and 1 means off; SoundOn and SoundOff use the same
        // convention for "Sound".
        PlayerPrefs.SetInt("Music", 0);
    }

    public void MusicOff()
    {
        clickSound.SetActive(true);
        PlayerPrefs.SetInt("Music", 1);
    }

    public void SoundOn()
    {
        clickSound.SetActive(true);
        PlayerPrefs.SetInt("Sound", 0);
    }

    public void SoundOff()
    {
        clickSound.SetActive(true);
        PlayerPrefs.SetInt("Sound", 1);
    }

    //**************************************************************
    //开始游戏
    void ShowPlayUI()
    {
        playPanel.SetActive(true);
    }

    //**************************************************************
    //下注加
    public void BetAdd()
    {
        clickSound.SetActive(true);
        // Keeps ShowBet.betValue within 0 to 3; presses beyond either end only play the click.
        if (ShowBet.betValue < 3)
        {
            ShowBet.betValue += 1;
        }
    }
    //下注减
    public void BetReduce()
    {
        clickSound.SetActive(true);
        if (ShowBet.betValue > 0)
        {
            ShowBet.betValue -= 1;
        }
    }

    public void ShowShop()
    {
        clickSound.SetActive(true);
        shopPanel.SetActive(true);
    }

    public void ShowShopDaimond()
    {
        clickSound.SetActive(true);
        shopPanel.SetActive(true);
        // Selecting toggle 4 makes Buy treat the next purchase as the gold-for-diamond pack.
        toggle[4].isOn = true;
    }

    public void ShowSpin()
    {
        clickSound.SetActive(true);
        spinPanel.SetActive(true);
    }

    public void ShowDaily()
    {
        clickSound.SetActive(true);
        dailyPanel.SetActive(true);
    }

    public void ShowBonus()
    {
        clickSound.SetActive(true);
        // Without a ready video the button only plays the click, because the ad panel offers a
        // video.
        if (SystemNotify.isVideoReady)
        {
            adPanel.SetActive(true);
        }
    }
    //属性升级
    public void ShowAttributesPanel()
    {
        clickSound.SetActive(true);
        attributesPanel.SetActive(true);
    }

    /// <summary>
    /// The four Tool methods share one pattern: act only while the tool's PublicData cooldown flag
    /// is true, spend one stored tool, apply its effect, clear the flag and refresh the count
    /// through showTool. With none left they open the shop instead.
    /// </summary>
    public void ToolAll()
    {
        clickSound.SetActive(true);
        // While AllCD is false, presses are ignored and nothing is spent.
        if (PublicData.AllCD)
        {
            if (PlayerPrefs.GetInt("ToolAll") > 0)
            {
                PlayerPrefs.SetInt("ToolAll", PlayerPrefs.GetInt("ToolAll") - 1);
                pushCube.All();
                PublicData.AllCD = false;
                showTool.ShowToolAll();
            }
            else
            {
                ShowShop();
            }
        }
    }

    public void ToolBarrier()
    {
        clickSound.SetActive(true);
        if (PublicData.BarrierCD)
        {
            if (PlayerPrefs.GetInt("ToolBarrier") > 0)
            {
                PlayerPrefs.SetInt("ToolBarrier", PlayerPrefs.GetInt("ToolBarrier") - 1);
                barrier[0].SetActive(true);
                barrier[1].SetActive(true);

                PublicData.BarrierCD = false;
                showTool.ShowToolBarrier();
            }
            else
            {
                ShowShop();
            }

        }
    }

    public void ToolTime()
    {
        clickSound.SetActive(true);
        if (PublicData.TimeCD)
        {
            if (PlayerPrefs.GetInt("ToolTime") > 0)
            {
                PlayerPrefs.SetInt("ToolTime", PlayerPrefs.GetInt("ToolTime") - 1);
                // Sets monsterRotate.speed to -0.1 while the time effect shows.
                monsterRotate.speed = -0.1f;

                PublicData.TimeCD = false;
                showTool.ShowToolTime();
                timeToolEffect.SetActive(true);
            }
            else
            {
                ShowShop();
            }

        }
    }

    public void ToolMeteor()
    {
        clickSound.SetActive(true);
        if (PublicData.MeteorCD)
        {
            if (PlayerPrefs.GetInt("ToolMeteor") > 0)
            {
                PlayerPrefs.SetInt("ToolMeteor", PlayerPrefs.GetInt("ToolMeteor") - 1);
                meteorEffect.SetActive(true);

                PublicData.MeteorCD = false;
                showTool.ShowToolMeteor();
            }
            else
            {
                ShowShop();
            }
        }
    }

    public void DailyExit()
    {
        clickSound.SetActive(true);
        dailyPanelAni.MoveOut();
    }

    public void Buy()
    {
        // Unlike the other handlers, Buy spawns a new copy of the click sound object at a fixed
        // position instead of enabling the shared one.
        Instantiate(clickSound, new Vector3(0, 1, 5.7f), Quaternion.identity);
        // Prices in gold: toggles 0 and 1 cost 20, 2 costs 30, 3 and 6 cost 50, 4 and 5 cost 100.
        // Toggle 4 gives 5 diamonds and toggles 5 and 6 set the PublicData.boss and canBomb flags;
        // the rest give one tool.
        if (toggle[0].isOn)
        {
            if (PlayerPrefs.GetInt("Gold") >= 20)
            {
                PublicData.AddGold(-20);
                PublicData.AddToolBarrier(1);
                showTool.ShowToolBarrier();
                toolGetImage.sprite = sprite[0];
                add1.SetActive(true);
                add10.SetActive(false);
                toolGet.SetActive(true);
            }
            else
            {
                // Short of gold, the lack-of-money panel opens only when a video ad is ready;
                // otherwise the press does nothing more.
                if (SystemNotify.isVideoReady)
                {
                    lackOfMoneyPanel.SetActive(true);
                }
            }
        }
        else if (toggle[1].isOn)
        {
            if (PlayerPrefs.GetInt("Gold") >= 20)
            {
                PublicData.AddGold(-20);
                PublicData.AddToolTime(1);
                showTool.ShowToolTime();
                toolGetImage.sprite = sprite[1];
                add1.SetActive(true);
                add10.SetActive(false);
                toolGet.SetActive(true);
            }
            else
            {
                if (SystemNotify.isVideoReady)
                {
                    lackOfMoneyPanel.SetActive(true);
                }
            }
        }
        else if (toggle[2].isOn)
        {
            if (PlayerPrefs.GetInt("Gold") >= 30)
            {
                PublicData.AddGold(-30);
                PublicData.AddToolMeteor(1);
                showTool.ShowToolMeteor();
                toolGetImage.sprite = sprite[2];
                add1.SetActive(true);
                add10.SetActive(false);
                toolGet.SetActive(true);
            }
            else
            {
                if (SystemNotify.isVideoReady)
                {
                    lackOfMoneyPanel.SetActive(true);
                }
            }
        }
        else if (toggle[3].isOn)
        {
            if (PlayerPrefs.GetInt("Gold") >= 50)
            {
                PublicData.AddGold(-50);
                PublicData.AddToolAll(1);
                showTool.ShowToolAll();
                toolGetImage.sprite = sprite[3];
                add1.SetActive(true);
                add10.SetActive(false);
                toolGet.SetActive(true);
            }
            else
            {
                if (SystemNotify.isVideoReady)
                {
                    lackOfMoneyPanel.SetActive(true);
                }
            }
        }
        else if (toggle[4].isOn)
        {
            if (PlayerPrefs.GetInt("Gold") >= 100)
            {
                PublicData.AddGold(-100);
                PublicData.AddDiamond(5);
                toolGetImage.sprite = sprite[4];
                add10.SetActive(true);
                add1.SetActive(false);
                toolGet.SetActive(true);
            }
            else
            {
                if (SystemNotify.isVideoReady)
                {
                    lackOfMoneyPanel.SetActive(true);
                }
            }
        }
        else if (toggle[5].isOn)
        {
            if (PlayerPrefs.GetInt("Gold") >= 100)
            {
                PublicData.AddGold(-100);
                PublicData.boss = true;
                toolGetImage.sprite = sprite[5];
                add1.SetActive(true);
                add10.SetActive(false);
                toolGet.SetActive(true);
            }
            else
            {
                if (SystemNotify.isVideoReady)
                {
                    lackOfMoneyPanel.SetActive(true);
                }
            }
        }
        else if (toggle[6].isOn)
        {
            if (PlayerPrefs.GetInt("Gold") >= 50)
            {
                PublicData.AddGold(-50);
                PublicData.canBomb = true;
                toolGetImage.sprite = sprite[6];
                add1.SetActive(true);
                add10.SetActive(false);
                toolGet.SetActive(true);
            }
            else
            {
                if (SystemNotify.isVideoReady)
                {
                    lackOfMoneyPanel.SetActive(true);
                }
            }
        }
    }

    public void ShopExit()
    {
        clickSound.SetActive(true);
        shopBg.MoveOut();
    }

    public void ShopTryNow()
    {
        clickSound.SetActive(true);
        ShopADExit();
        SystemPorting.openVideoAd();
    }

    public void ShopADExit()
    {
        clickSound.SetActive(true);
        lackOfMoneyPanelBg.MoveOut();
    }

    public void SpinExit()
    {
        clickSound.SetActive(true);
        spinBg.MoveOut();
    }

    //旋转开始
    public void SpinStart()
    {
        clickSound.SetActive(true);
        if (PlayerPrefs.GetInt("SpinChance") > 0)
        {
            PlayerPrefs.SetInt("SpinChance", PlayerPrefs.GetInt("SpinChance") - 1);
            // The int overload of Random.Range excludes its upper bound, so the start speed is one
            // of 30 to 34.
            spinRotate.speed = UnityEngine.Random.Range(30, 35);
            spinRotate.isStart = true;
        }
    }

    public void UpGrade()
    {
        clickSound.SetActive(true);
        attributesShopPanel.SetActive(true);
        // Level 1 runs a tutorial: if the second tip is up, opening the upgrade shop replaces it
        // with the third.
        if (PlayerPrefs.GetInt("Level") == 1)
        {
            if (tip2.activeSelf)
            {
                tip2.SetActive(false);
                tip3.SetActive(true);
            }
        }
    }

    public void AttributesExit()
    {
        clickSound.SetActive(true);
        attributesBg.MoveOut();
    }

    public void AttributesShopExit()
    {
        clickSound.SetActive(true);
        attributesShopBg.MoveOut();
    }

    public void AttributesBuy()
    {
        // On level 1 any buy press closes the third tutorial tip, even if nothing is bought.
        if (PlayerPrefs.GetInt("Level") == 1)
        {
            tip3.SetActive(false);
        }
        clickSound.SetActive(true);
        if (AttributesToggle[0].isOn)
        {
            // Attack costs 20 diamonds and can be bought at most 20 times; short of diamonds or at
            // the limit, the shop opens.
            if (PlayerPrefs.GetInt("Diamond") >= 20 && PlayerPrefs.GetInt("AttackBuy") < 20)
            {
                attributeGetImage.sprite = attributeSprite[0];
                attributeGet.SetActive(true);
                PublicData.AddDiamond(-20);
                PlayerPrefs.SetInt("Attack", PlayerPrefs.GetInt("Attack") + 1);
                PlayerPrefs.SetInt("AttackBuy", PlayerPrefs.GetInt("AttackBuy") + 1);
                attributeAdd1.SetActive(true);
                attributeAdd2.SetActive(false);
            }
            else
            {
                ShowShop();
            }

        }
        else if (AttributesToggle[1].isOn && PlayerPrefs.GetInt("BonusBuy") < 20)
        {
            if (PlayerPrefs.GetInt("Diamond") >= 20)
            {
                attributeGetImage.sprite = attributeSprite[1];
                attributeGet.SetActive(true);
                PublicData.AddDiamond(-20);
                // Each bonus purchase adds 5; a lucky purchase below also adds 5 but costs 40
                // diamonds.
                PlayerPrefs.SetInt("Bonus", PlayerPrefs.GetInt("Bonus") + 5);
                PlayerPrefs.SetInt("BonusBuy", PlayerPrefs.GetInt("BonusBuy") + 1);

                attributeAdd1.SetActive(false);
                attributeAdd2.SetActive(true);
            }
            else
            {
                ShowShop();
            }

        }
        else if (AttributesToggle[2].isOn)
        {
            if (PlayerPrefs.GetInt("Diamond") >= 40 && PlayerPrefs.GetInt("LuckyBuy") < 20)
            {

                attributeGetImage.sprite = attributeSprite[2];
                attributeGet.SetActive(true);
                PublicData.AddDiamond(-40);
                PlayerPrefs.SetInt("Lucky", PlayerPrefs.GetInt("Lucky") + 5);
                PlayerPrefs.SetInt("LuckyBuy", PlayerPrefs.GetInt("LuckyBuy") + 1);
                attributeAdd1.SetActive(false);
                attributeAdd2.SetActive(true);
            }
            else
            {
                ShowShop();
            }

        }
    }

    public void Collect()
    {
        // Tools are granted by Index band, for example 5 gives All and Time, 8 adds Meteor, and 11
        // or more gives All and Barrier.
        int index = PlayerPrefs.GetInt("Index");
        if (index <= 3)
        {
            PublicData.AddToolAll(1);
        }
        else if (index > 3 && index <= 6)
        {
            PublicData.AddToolAll(1);
            PublicData.AddToolTime(1);
        }
        else if (index > 6 && index <= 10)
        {
            PublicData.AddToolAll(1);
            PublicData.AddToolTime(1);
            PublicData.AddToolMeteor(1);
        }
        else if (index > 10)
        {
            PublicData.AddToolAll(1);
            PublicData.AddToolBarrier(1);
        }
        // Gold grows with level; for example Level 3 gives 30 gold and Level 0 gives none.
        PublicData.AddGold(PlayerPrefs.GetInt("Level") * 10);
        PlayerPrefs.SetInt("Attack", PlayerPrefs.GetInt("Attack") + 1);
        PlayerPrefs.SetInt("Bonus", PlayerPrefs.GetInt("Bonus") + 5);
        PlayerPrefs.SetInt("Lucky", PlayerPrefs.GetInt("Lucky") + 1);
        clickSound.SetActive(true);
        levelBonusPanelAni.MoveOut();
        if (PlayerPrefs.GetInt("Level") == 1)
        {
            // The short delay runs on scaled time like Play's Invoke, so it fires only while
            // timeScale is above 0.
            Invoke("ShowTips", 0.1f);
        }
    }

    void ShowTips()
    {
        tip1.SetActive(true);
    }

    public void ADTryNow()
    {
        clickSound.SetActive(true);
        ADExit();
        SystemPorting.openVideoAd();
    }

    public void ADExit()
    {
        clickSound.SetActive(true);
        adPanelAni.MoveOut();
    }

    public void PauseExit() {
        pausePanelBg.GetComponent<PanelAni>().MoveOut();
    }

    public void Menu() {
        // timeScale persists across scene loads, so it is reset to 1 before loading build index 1
        // to keep a paused game from staying frozen.
        Time.timeScale = 1f;
        Application.LoadLevel(1);
    }

}
