/*
 * Builds the game's scenes in code. Register gives Engine one builder per index, and a builder
 * creates its objects when that scene loads. BuildMain fills digits, calls MakePrefabs, and then
 * builds the board, title menu, play screen, launcher and panels, wiring each script's fields to
 * objects made earlier in the same method. The helpers set name, parent, tag, active state,
 * position, scale and sprite in one call and return the object for chaining. Many panels start
 * inactive, and ButtonManager receives its remaining references at the end, once every object
 * exists.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The game's two scenes, built in code: 0 the loader, 1 the main scene (title, play screen, panels, board).
/// </summary>
public static partial class Scenes
{
    /// <summary>
    /// Sprites "0" to "9", shared by every number display and by the prefabs. Each BuildMain run
    /// replaces the array.
    /// </summary>
    static Sprite[] digits;

    /// <summary>
    /// Only records the builders; neither one runs until Engine loads its index.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene(0, BuildLoader);
        Engine.RegisterScene(1, BuildMain);
    }

    // ---------------------------------------------------------------- helpers

    static Vector3 V(float x, float y, float z = 0) => new Vector3(x, y, z);

    /// <summary>
    /// SetParent with false keeps the local values, so a later At call positions the object
    /// relative to its parent. The tag is set before the object is deactivated.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        if (tag != null) go.tag = tag;
        if (!active) go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Sets the local position and returns the same object, so calls chain, as in Obj("LoadingNum",
    /// go).At(0, -60).
    /// </summary>
    static GameObject At(this GameObject go, float x, float y, float z = 0)
    {
        go.transform.localPosition = V(x, y, z);
        return go;
    }

    static GameObject Scaled(this GameObject go, float s)
    {
        go.transform.localScale = Vector3.one * s;
        return go;
    }

    /// <summary>
    /// The sprite name defaults to the object name: Img("Title", ui) uses sprite "Title", while
    /// Img("GiftTens", g, "0") uses "0".
    /// </summary>
    static Image Img(string name, GameObject parent, string sprite = null, bool active = true)
    {
        var image = Obj(name, parent, active).AddComponent<Image>();
        image.sprite = new Sprite(sprite ?? name);
        return image;
    }

    /// <summary>
    /// Sets the fill to 0 so the bar starts empty; Commands' show prints it as fill=0.00.
    /// </summary>
    static Image Bar(string name, GameObject parent)
    {
        var image = Img(name, parent);
        image.fillAmount = 0;
        return image;
    }

    static Sprite[] Sp(params string[] names) => names.Select(n => new Sprite(n)).ToArray();
    /// <summary>
    /// Makes n sprites named "0" to "n-1"; Num(10) is the digit set and Num(11) the loader's set.
    /// </summary>
    static Sprite[] Num(int n) => Enumerable.Range(0, n).Select(i => new Sprite(i.ToString())).ToArray();

    /// <summary>
    /// Creates n images that each start on sprite "0", spaced 18 units apart along x. Digits(p,
    /// "Gold3_", 3) gives Gold3_0 at 0, Gold3_1 at 18 and Gold3_2 at 36.
    /// </summary>
    static Image[] Digits(GameObject parent, string prefix, int n) =>
        Enumerable.Range(0, n).Select(i => { var d = Img(prefix + i, parent, "0"); d.gameObject.At(i * 18, 0); return d; }).ToArray();

    /// <summary>
    /// Listeners are added in the order given, so the Time tool button calls bm.ToolTime before
    /// spawn.ToolTime.
    /// </summary>
    static GameObject Btn(string name, GameObject parent, params UnityAction[] calls)
    {
        var go = Img(name, parent).gameObject;
        var button = go.AddComponent<Button>();
        foreach (var call in calls) button.onClick.AddListener(call);
        return go;
    }

    static Toggle Tog(string name, GameObject parent, ToggleGroup group, bool active = true)
    {
        var go = Img(name, parent, null, active).gameObject;
        var toggle = go.AddComponent<Toggle>();
        toggle.group = group;
        return toggle;
    }

    /// <summary>
    /// The clip, the AudioSource and a SoundController all go on the same object; Coin reads that
    /// controller back with GetComponent.
    /// </summary>
    static AudioSource Audio(GameObject go, string clip, bool enabled = true)
    {
        var source = go.AddComponent<AudioSource>();
        source.clip = new AudioClip(clip);
        source.enabled = enabled;
        go.AddComponent<SoundController>();
        return source;
    }

    /// <summary>
    /// The argument order is end then from. The object is placed at from, so Play starts at (-800,
    /// 0) with endPos (0, 0), and each move lasts 0.5.
    /// </summary>
    static UIMove Move(GameObject go, Vector3 end, Vector3 from)
    {
        var move = go.AddComponent<UIMove>();
        move.endPos = end;
        move.originalPos = from;
        move.time = 0.5f;
        go.transform.localPosition = from;
        return move;
    }

    /// <summary>
    /// The panel root starts inactive. Its background is named by replacing every "Panel" in the
    /// name with "Bg", so "ShopPanel" gives "ShopBg". The PanelAni goes on the background and
    /// scales toward 1.1 over 0.3; the root is returned through out.
    /// </summary>
    static PanelAni PanelA(string name, GameObject parent, out GameObject panel)
    {
        panel = Obj(name, parent, false);
        var ani = Img(name.Replace("Panel", "Bg"), panel).gameObject.AddComponent<PanelAni>();
        ani.endPos = Vector3.one * 1.1f;
        ani.time = 0.3f;
        ani.panel = panel;
        return ani;
    }

    /// <summary>
    /// Works like PanelA but adds a PanelAni2, which also stores originalPos as scale one.
    /// </summary>
    static PanelAni2 PanelB(string name, GameObject parent, out GameObject panel)
    {
        panel = Obj(name, parent, false);
        var ani = Img(name.Replace("Panel", "Bg"), panel).gameObject.AddComponent<PanelAni2>();
        ani.endPos = Vector3.one * 1.1f;
        ani.originalPos = Vector3.one;
        ani.time = 0.3f;
        ani.panel = panel;
        return ani;
    }

    /// <summary>
    /// Starts inactive at scale 0, with a ToolGet whose scale target is 1 and whose time is 0.3.
    /// </summary>
    static ToolGet PopIn(string name, GameObject parent)
    {
        var go = Obj(name, parent, false).Scaled(0);
        var get = go.AddComponent<ToolGet>();
        get.time = 0.3f;
        get.scale = 1f;
        return get;
    }

    // The images under root that are active when root is shown: the ones DoFade collects.
    static Image[] ShownImages(GameObject root)
    {
        // The root's own images are always included, even when the root itself is inactive, as
        // PlayPanel is here. A child with activeSelf false is skipped along with everything under
        // it. Each object adds all of its Image components, in GetComponents order.
        var list = new List<Image>();
        void Walk(Transform t)
        {
            list.AddRange(t.gameObject.GetComponents<Image>());
            for (int i = 0; i < t.childCount; i++)
                if (t.GetChild(i).gameObject.activeSelf) Walk(t.GetChild(i));
        }
        Walk(root.transform);
        return list.ToArray();
    }

    // ---------------------------------------------------------------- scene 0

    static void BuildLoader()
    {
        // The loader has a camera and a canvas holding Loading. Loading gets an empty bar and two
        // progress digits under LoadingNum at (0, -60), with a percent image 40 units to their
        // right.
        Obj("Main Camera", tag: "MainCamera").AddComponent<Camera>();
        var ui = Obj("UI", tag: "UI");
        ui.AddComponent<Canvas>();
        var go = Obj("Loading", ui);
        var loading = go.AddComponent<Loading>();
        loading.image = Bar("LoadingBar", go);
        var num = Obj("LoadingNum", go).At(0, -60);
        loading.progressNum = Digits(num, "Progress", 2);
        Img("Percent", num).gameObject.At(40, 0);
        loading.sprite = Num(11);
    }

    // ---------------------------------------------------------------- scene 1

    static void BuildMain()
    {
        // Must run before MakePrefabs, because GoldGet, GiftGet and DiamondGet copy this array.
        digits = Num(10);
        Obj("DaliyLogIn").AddComponent<DaliyLogIn>();
        Obj("Main Camera", tag: "MainCamera").At(0, 3, 7).AddComponent<Camera>();

        var music = Obj("BGM");
        var bgm = music.AddComponent<BGM>();
        bgm.ad = music.AddComponent<AudioSource>();
        bgm.ad.clip = new AudioClip("BGM");
        music.AddComponent<MusicController>();

        var bm = Obj("ButtonManager").AddComponent<ButtonManager>();
        var click = Obj("ClickSound", bm.gameObject, false);
        click.AddComponent<HideSound>();
        Audio(click, "Click");
        bm.clickSound = click;

        // Builds the prefabs once; every reference to k below uses these templates.
        var k = MakePrefabs();
        var ui = Obj("UI", tag: "UI");
        ui.AddComponent<Canvas>();

        // ---- board
        var board = Obj("Board");
        var pool = Obj("Pool", board, tag: "Pool").AddComponent<Pool>();
        pool.hitEffectPrefab = k.hitEffect;
        pool.hitFloorPrefab = k.hitFloor;

        var floor = Obj("Floor", board, tag: "Floor").At(0, 0, 3.5f);
        floor.AddComponent<Collider>();
        floor.AddComponent<Renderer>().material = new Material("Board");

        var shooterGo = Obj("Shooter", board, false).At(0, 0.2f, 4.66f);
        var shooter = shooterGo.AddComponent<Shooter>();
        shooterGo.AddComponent<Renderer>().material = new Material("Shooter");
        shooter.gold = k.coin;
        shooter.time = 0.2f;
        shooter.bombGet = k.bombGet;

        var bombGo = Obj("BombShooter", board, false).At(0, 0.2f, 6.66f);
        var bombShooter = bombGo.AddComponent<BombShooter>();
        bombGo.AddComponent<Renderer>().material = new Material("BombShooter");
        // The bomb is a trigger collider placed as a child of BombShooter.
        var bomb = Obj("Bomb", bombGo).At(0, 0.0077f, 0.017f);
        bomb.AddComponent<Bomb>();
        bomb.AddComponent<Collider>().isTrigger = true;
        bomb.AddComponent<Renderer>().material = new Material("Bomb");
        bombShooter.bomb = bomb;
        // The lambda captures bombShooter. The BombShoot button is created active and then hidden
        // straight away.
        bombShooter.bombShooter = Btn("BombShoot", bombGo, () => bombShooter.Shooter());
        bombShooter.bombShooter.SetActive(false);
        var bombLight = Img("BombLight", bombGo).gameObject;
        var bl = bombLight.AddComponent<ShooterLight>();
        bl.endPos = 1.2f; bl.time = 0.5f; bl.endValue = 0.3f;
        bombShooter.bombLight = bombLight;
        bombShooter.explosion = k.explosion;
        bombShooter.shooter = shooterGo;
        shooter.bomb = bombGo;

        // The collector starts inactive and is tagged GoldGetTrigger, which is the tag Commands'
        // fall looks up.
        var collector = Obj("GoldGetTrigger", board, false, "GoldGetTrigger").At(0, -0.2f, 5.5f);
        collector.AddComponent<Collider>().isTrigger = true;
        var ggt = collector.AddComponent<GoldGetTrigger>();
        ggt.goldGet = k.goldGet;
        // giftGet and eggGet both receive the same GiftGet template.
        ggt.giftGet = k.giftGet;
        ggt.goldGetEffect = k.goldGetEffect;
        ggt.diamondGet5 = k.diamondGet5;
        ggt.diamondGet10 = k.diamondGet10;
        ggt.eggGet = k.giftGet;
        ggt.UI = ui.transform;
        ggt.shooter = shooter;

        // The drain is active from the start; Commands' drain finds it by its DesTrigger component
        // rather than by tag.
        var drain = Obj("DesTrigger", board).At(2f, -0.5f, 4f);
        drain.AddComponent<Collider>().isTrigger = true;
        drain.AddComponent<DesTrigger>().shooter = shooter;

        var allEffect = Obj("AllEffect", board, false).At(0, 0.3f, 3f);
        allEffect.AddComponent<HideAllTool>();
        allEffect.AddComponent<Renderer>().material = new Material("AllEffect");
        var pushGo = Obj("PushCube", board).At(0, 0.1f, 1.8f);
        pushGo.AddComponent<Renderer>().material = new Material("PushCube");
        var push = pushGo.AddComponent<PushCubeAni>();
        push.time = 1.5f;
        push.endPos = V(0, 0.1f, 2.2f);
        push.allPos = V(0, 0.1f, 3.2f);
        push.allEffect = allEffect;

        var barriers = new GameObject[2];
        // Builds two inactive barriers at x = -1.3 and 1.3. Each moves between y -0.4 and 0.2 over
        // 0.5, always at z 3.5.
        for (int i = 0; i < 2; i++)
        {
            float x = i == 0 ? -1.3f : 1.3f;
            barriers[i] = Obj("Barrier" + i, board, false).At(x, -0.4f, 3.5f);
            barriers[i].AddComponent<Renderer>().material = new Material("Barrier");
            var bh = barriers[i].AddComponent<BarrierHide>();
            bh.originalPos = V(x, -0.4f, 3.5f);
            bh.endPos = V(x, 0.2f, 3.5f);
            bh.time = 0.5f;
        }

        var meteorGo = Obj("Meteor", board, false).At(0, 6, -2);
        meteorGo.AddComponent<Collider>().isTrigger = true;
        meteorGo.AddComponent<Renderer>().material = new Material("Meteor");
        var meteor = meteorGo.AddComponent<Meteor>();
        meteor.originalPos = V(0, 6, -2);
        meteor.explosion = k.explosion;

        var timeEffect = Obj("TimeEffect", board, false).At(0, 0.5f, 2f);
        timeEffect.AddComponent<HideEffect>();
        timeEffect.AddComponent<Renderer>().material = new Material("TimeEffect");

        var ring = Obj("MonsterRing", board).At(0, 0, 1);
        var rotate = ring.AddComponent<MonsterRotate>();
        rotate.speed = 0.3f;
        var slots = new GameObject[8];
        // Places eight slots on a circle of radius 1.5 around the ring, at angle i·π/4. Slot 0 is
        // at (0, 0, 1.5), slot 2 at about (1.5, 0, 0) and slot 4 at about (0, 0, -1.5). Commands'
        // hit indexes into these slots through monsterPos.
        for (int i = 0; i < 8; i++)
        {
            float a = i * System.MathF.PI / 4;
            slots[i] = Obj("Slot" + i, ring).At(1.5f * System.MathF.Sin(a), 0, 1.5f * System.MathF.Cos(a));
        }
        var spawn = Obj("MonsterSpawn", board).AddComponent<MonsterSpawn>();
        spawn.monsterPos = slots;
        spawn.monster = k.monsters;
        spawn.pCube = push;
        spawn.monsterRotate = rotate;
        spawn.goldFall = k.goldFall;
        spawn.timeToolEffect = k.timeEffect;

        var notify = Obj("SystemNotify").AddComponent<SystemNotify>();

        // ---- title menu
        var title = Img("Title", ui).gameObject;
        // The title and each menu button start at an offset and carry their end position in a
        // UIMove.
        Move(title, V(0, 380), V(0, 1000));
        var offLine = Img("OffLineBonus", title, null, false).gameObject.At(0, -250);
        var lightPos = Obj("LightPos", title).At(0, -60);
        var light = Img("TitleLight", title, null, false).gameObject;
        light.AddComponent<LightRotate>().speed = 1f;
        light.AddComponent<SetLightPos>().pos = lightPos.transform;

        var play = Btn("Play", ui, () => bm.Play());
        Move(play, V(0, 0), V(-800, 0));
        var more = Btn("MainMore", ui, () => bm.MainMore());
        Move(more, V(-200, -200), V(-800, -200));
        more.AddComponent<RedManager>().red = Img("Red", more).gameObject.At(40, 40);
        var like = Btn("Like", ui, () => bm.Like());
        Move(like, V(0, -200), V(800, -200));
        var share = Btn("Share", ui, () => bm.Share());
        Move(share, V(200, -200), V(800, -200));
        var musicHolder = Obj("Music", ui);
        Move(musicHolder, V(-100, -400), V(-800, -400));
        var mbm = musicHolder.AddComponent<MusicButtonManager>();
        mbm.musicOn = Btn("MusicOn", musicHolder, () => bm.MusicOn());
        mbm.musicOff = Btn("MusicOff", musicHolder, () => bm.MusicOff());
        // musicOn and soundOn start hidden, so only the Off buttons show at first.
        mbm.musicOn.SetActive(false);
        var soundHolder = Obj("Sound", ui);
        Move(soundHolder, V(100, -400), V(800, -400));
        var sbm = soundHolder.AddComponent<SoundButtonManager>();
        sbm.soundOn = Btn("SoundOn", soundHolder, () => bm.SoundOn());
        sbm.soundOff = Btn("SoundOff", soundHolder, () => bm.SoundOff());
        sbm.soundOn.SetActive(false);

        // ---- play screen
        var playPanel = Obj("PlayPanel", ui, false);
        // DoFade sits on the play panel; its image list, bm.playPanelImage, is gathered at the
        // very end.
        var doFade = playPanel.AddComponent<DoFade>();
        var shoot = Obj("Shoot", playPanel);
        // Shoot is a plain object with a Button and no Image, so it adds nothing to ShownImages.
        shoot.AddComponent<Button>().onClick.AddListener(() => shooter.GoldLaunch());

        var goldPanel = Img("GoldPanel", playPanel).gameObject.At(-250, 580);
        var showGold = goldPanel.AddComponent<ShowGold>();
        showGold.sprite = digits;
        showGold.value = new GameObject[6];
        var groups = new Image[6][];
        // Builds six number groups, all at (30, 0). Group n has n digits, a UIDepth of order 10
        // that starts disabled, and is stored at showGold.value[n-1]. For example, groups[2] holds
        // Gold3_0 to Gold3_2 and becomes image100.
        for (int n = 1; n <= 6; n++)
        {
            var group = showGold.value[n - 1] = Obj("GoldValue" + n, goldPanel).At(30, 0);
            var depth = group.AddComponent<UIDepth>();
            depth.order = 10;
            depth.enabled = false;
            groups[n - 1] = Digits(group, "Gold" + n + "_", n);
        }
        showGold.image1 = groups[0]; showGold.image10 = groups[1]; showGold.image100 = groups[2];
        showGold.image1000 = groups[3]; showGold.image10000 = groups[4]; showGold.image100000 = groups[5];
        var goldAddLight = Img("GoldAddLight", goldPanel, null, false).gameObject;
        goldAddLight.AddComponent<GoldLight>();
        var goldAdd = Img("GoldAdd", goldPanel, null, false).gameObject.At(-40, 0);
        goldAdd.AddComponent<GoldAdd>().light = goldAddLight;
        goldAdd.AddComponent<GoldLight>();
        // Set here rather than with the other collector fields, because goldAdd only exists from
        // this point.
        ggt.goldAdd = goldAdd;

        var diamondPanel = Img("DiamondPanel", playPanel).gameObject.At(0, 580);
        var showDiamond = diamondPanel.AddComponent<ShowDiamond>();
        showDiamond.image = Digits(diamondPanel, "Diamond", 3);
        showDiamond.sprite = digits;
        Btn("ShowShopDaimond", diamondPanel, () => bm.ShowShopDaimond()).At(80, 0);

        var levelPanel = Img("LevelPanel", playPanel).gameObject.At(250, 580);
        var showLevel = levelPanel.AddComponent<ShowLevel>();
        showLevel.image = Digits(levelPanel, "Level", 3);
        showLevel.sprite = digits;

        var expPanel = Img("ExpPanel", playPanel).gameObject.At(250, 540);
        var showExp = expPanel.AddComponent<ShowExp>();
        showExp.image = Bar("ExpBar", expPanel);
        var energyPanel = Img("EnergyPanel", playPanel).gameObject.At(-250, 540);
        var energyBar = Bar("EnergyBar", energyPanel);
        energyPanel.AddComponent<ShowEnergy>().image = energyBar;
        var icons = Obj("IconPanel", playPanel);
        icons.AddComponent<IconManager>().slider = energyBar;

        var stageCount = Img("StageCount", playPanel).gameObject.At(0, 200);
        var levelCount = stageCount.AddComponent<ShowLevelCount>();
        levelCount.image = Digits(stageCount, "StageCount", 3);
        levelCount.sprite = digits;
        levelCount.dofade = doFade;

        var toolPanel = Obj("ToolButtons", playPanel).At(-300, -300);
        var showTool = toolPanel.AddComponent<ShowTool>();
        showTool.sprite = digits;
        // Each tool button sits at y = i·110 and gets a CD image with zero fill plus two count
        // digits, which are written straight into the ShowTool field passed as out. Only the tool
        // at index 0 (All) stays active.
        GameObject Tool(string tool, int i, UnityAction call, UnityAction call2, out Image[] count)
        {
            var button = call2 == null ? Btn("Tool" + tool, toolPanel, call) : Btn("Tool" + tool, toolPanel, call, call2);
            button.At(0, i * 110);
            var cd = button.AddComponent<CDmanager>();
            cd.tool = tool;
            cd.image = Img(tool + "CD", button, "CD");
            cd.image.fillAmount = 0;
            count = Digits(button, tool + "Count", 2);
            if (i > 0) button.SetActive(false);
            return button;
        }
        // The order All, Time, Meteor, Barrier matters: bm.image and the level-bonus tool images
        // follow it.
        showTool.showTool = new[]
        {
            Tool("All", 0, () => bm.ToolAll(), null, out showTool.toolAll),
            Tool("Time", 1, () => bm.ToolTime(), () => spawn.ToolTime(), out showTool.toolTime),
            Tool("Meteor", 2, () => bm.ToolMeteor(), null, out showTool.toolMeteor),
            Tool("Barrier", 3, () => bm.ToolBarrier(), null, out showTool.toolBarrier),
        };

        var betPanel = Obj("BetPanel", playPanel).At(0, -560);
        var showBet = betPanel.AddComponent<ShowBet>();
        var betAni = betPanel.AddComponent<BetChangeAni>();
        var betValue = Img("BetValue", betPanel, "Bet1");
        // ShowBet and BetChangeAni share one image and one four-sprite array.
        showBet.image = betAni.valueImage = betValue;
        showBet.sprite = betAni.valueSprite = Sp("Bet1", "Bet2", "Bet5", "Bet10");
        showBet.shooter = shooter;
        Btn("BetAdd", betPanel, () => betAni.ChangeValueAdd()).At(120, 0);
        Btn("BetReduce", betPanel, () => betAni.ChangeValueReduce()).At(-120, 0);
        betAni.add = Img("BetMaxMark", betPanel, null, false).gameObject.At(120, 0);
        betAni.reudce = Img("BetMinMark", betPanel, null, false).gameObject.At(-120, 0);

        var panelButtons = Obj("PanelButtons", playPanel).At(300, 300);
        Btn("ShowShop", panelButtons, () => bm.ShowShop()).At(0, 0);
        Btn("ShowDaily", panelButtons, () => bm.ShowDaily()).At(0, -110);
        var showAttributes = Btn("ShowAttributesPanel", panelButtons, () => bm.ShowAttributesPanel()).At(0, -220);
        var spinHolder = Obj("Spin", panelButtons).At(0, -330);
        var spinButton = Btn("ShowSpin", spinHolder, () => bm.ShowSpin());
        spinButton.AddComponent<SpinScale>();
        spinHolder.AddComponent<ShowSpin>().spin = spinButton;
        var chance = spinHolder.AddComponent<ChanceManager>();
        // Uses four sprites, "0" to "3"; the count starts on "0".
        chance.image = Img("SpinCount", spinHolder, "0");
        chance.sprite = Num(4);
        var bonusButtons = Obj("BonusButtons", panelButtons).At(0, -440);
        var bonusButton = Btn("ShowBonus", bonusButtons, () => bm.ShowBonus());
        bonusButton.SetActive(false);
        // The bonus array holds the ShowBonus button at index 0 and VideoReady at index 1, and
        // both start hidden.
        bonusButtons.AddComponent<ShowBonus>().bonus = new[] { bonusButton, Img("VideoReady", bonusButtons, null, false).gameObject.At(40, 40) };

        var recoverGo = Img("GoldRecover", playPanel).gameObject.At(-250, 440);
        var recover = recoverGo.AddComponent<GoldRecover>();
        // GoldRecover's goldRecover field points to the component itself.
        recover.goldRecover = recover;
        // The recover timer has four digits and the recovered gold has three, placed under
        // RecoverGoldPos.
        recover.time = Digits(Obj("RecoverTime", recoverGo).At(0, -30), "RecoverTime", 4);
        recover.pos = Obj("RecoverGoldPos", recoverGo).At(0, 0);
        recover.gold = Digits(recover.pos, "RecoverGold", 3);
        recover.timeSprite = digits;
        recover.goldSprite = digits;
        recover.bonus = Img("RecoverBonus", recoverGo, null, false).gameObject.At(0, 40);
        var bonusEffect = Obj("RecoverBonusEffect", recover.bonus);
        bonusEffect.AddComponent<BonusPosSet>().bonus = recover.bonus.transform;
        bonusEffect.AddComponent<Renderer>().material = new Material("BonusEffect");
        recover.tip = Img("RecoverTip", recoverGo, null, false).gameObject.At(0, 80);
        recover.tip.AddComponent<GoldRecoverTipAni>();

        // ---- launcher (UI side)
        var shooterPos = Obj("ShooterPos", ui, false).At(0, -420);
        var launcher = Img("Launcher", shooterPos).gameObject.At(0, -63.5f);
        var barrel = Img("Barrel", launcher).gameObject;
        barrel.AddComponent<ShooterRotate>().time = 1f;
        // Adds an inactive image under the barrel at a given local position. Shooter2 and
        // Shooter10_2 share (3.8, 60).
        GameObject Extra(string name, Vector3 p)
        {
            var go = Img(name, barrel, null, false).gameObject;
            go.transform.localPosition = p;
            return go;
        }
        betAni.shooter2 = Extra("Shooter2", V(3.8f, 60));
        betAni.shooter5 = Extra("Shooter5", V(3.3f, 29));
        betAni.shooter10 = Extra("Shooter10", V(0, 18));
        betAni.shooter10_2 = Extra("Shooter10_2", V(3.8f, 60));
        betAni.shooter = launcher;
        var shooterLight = Img("ShooterLight", launcher).gameObject.AddComponent<ShooterLight>();
        shooterLight.endPos = 1.2f; shooterLight.time = 0.5f; shooterLight.endValue = 0.3f;
        shooter.shooter = barrel;
        shooter.shooterPos = shooterPos;
        spawn.shooterPos = shooterPos;

        // ---- shop
        var shopBg = PanelA("ShopPanel", ui, out var shopPanel);
        var shopGroup = Obj("ShopToggles", shopBg.gameObject).AddComponent<ToggleGroup>();
        // Creates seven shop toggles. Only ShopAll and the toggles at index 4 and above (Diamond,
        // Boss, Bomb) start active. The grid uses x = i%4·150-225, giving -225, -75, 75, 225, and
        // rows at y 0 and -200. Index order matches bm.sprite below.
        bm.toggle = new[] { "ShopBarrier", "ShopTime", "ShopMeteor", "ShopAll", "ShopDiamond", "ShopBoss", "ShopBomb" }
            .Select((n, i) => { var t = Tog(n, shopGroup.gameObject, shopGroup, n == "ShopAll" || i >= 4); t.gameObject.At(i % 4 * 150 - 225, i / 4 * -200); return t; }).ToArray();
        var shopShow = shopBg.gameObject.AddComponent<ShopShowTool>();
        // Lists the toggles in tool order All, Time, Meteor, Barrier, which means toggle indexes
        // 3, 1, 2, 0. Each of the three lock images uses sprite "Lock".
        shopShow.showTool = new[] { bm.toggle[3].gameObject, bm.toggle[1].gameObject, bm.toggle[2].gameObject, bm.toggle[0].gameObject };
        shopShow.more = new[] { "ShopTimeLock", "ShopMeteorLock", "ShopBarrierLock" }.Select(n => Img(n, shopBg.gameObject, "Lock").gameObject).ToArray();
        Btn("Buy", shopBg.gameObject, () => bm.Buy()).At(0, -400);
        Btn("ShopExit", shopBg.gameObject, () => bm.ShopExit()).At(280, 450);
        var toolGet = PopIn("ToolGet", shopBg.gameObject);
        bm.toolGetImage = Img("ToolGetIcon", toolGet.gameObject, "ToolBarrier");
        bm.add1 = Img("Add1", toolGet.gameObject, null, false).gameObject;
        bm.add10 = Img("Add10", toolGet.gameObject, null, false).gameObject;
        bm.toolGet = toolGet.gameObject;
        // Follows the same index order as bm.toggle: 0 Barrier through 6 Bomb.
        bm.sprite = Sp("ToolBarrier", "ToolTime", "ToolMeteor", "ToolAll", "Diamond5", "Boss", "ToolBomb");
        bm.shopPanel = shopPanel;
        bm.shopBg = shopBg;

        var lackBg = PanelB("LackOfMoneyPanel", ui, out var lackPanel);
        Btn("ShopTryNow", lackBg.gameObject, () => bm.ShopTryNow());
        Btn("ShopADExit", lackBg.gameObject, () => bm.ShopADExit()).At(250, 200);
        bm.lackOfMoneyPanel = lackPanel;
        bm.lackOfMoneyPanelBg = lackBg;

        // ---- spin
        var spinBg = PanelA("SpinPanel", ui, out var spinPanel);
        var wheel = Img("Wheel", spinBg.gameObject).gameObject;
        var spin = wheel.AddComponent<SpinRotate>();
        spin.adSource = Audio(wheel, "Spin", false);
        spin.panel = Img("SpinBlock", spinBg.gameObject, null, false).gameObject;
        spin.bonusGet = Img("SpinBonusGet", spinBg.gameObject, null, false).gameObject.Scaled(0);
        spin.bonusGet.AddComponent<HideSelf>().time = 0.3f;
        spin.image = Img("SpinPrize", spin.bonusGet, "SilverBox");
        spin.sprite = Sp("SilverBox", "Diamond", "Gold200", "Egg", "WoodBox", "Diamond20", "Gold50");
        // Creates six value images, all hidden and all placed at (0, -60) under SpinBonusGet.
        spin.value = new[] { "x1", "x2", "x1", "x20", "x50", "x200" }
            .Select((s, i) => Img("SpinValue" + i, spin.bonusGet, s, false).gameObject.At(0, -60)).ToArray();
        // Takes gifts by index, so Gift6, Gift5, Gift4 and Gift7 serve as the silver box, wood
        // box, egg and diamond.
        spin.boxSliver = k.gifts[5];
        spin.boxWood = k.gifts[4];
        spin.egg = k.gifts[3];
        spin.diamond = k.gifts[6];
        Btn("SpinStart", spinBg.gameObject, () => bm.SpinStart()).At(0, -350);
        Btn("SpinExit", spinBg.gameObject, () => bm.SpinExit()).At(280, 450);
        bm.spinPanel = spinPanel;
        bm.spinBg = spinBg;
        bm.spinRotate = spin;

        // ---- attributes
        var attrBg = PanelA("AttributesPanel", ui, out var attrPanel);
        string[] attrs = { "Attack", "Bonus", "Lucky" };
        float[] maxValue = { 50, 250, 150 };
        // Builds one row per attribute, at y 200, 50 and -100, with max values 50, 250 and 150.
        // The value has three digits. The buy count has two digits and reads the key of the
        // attribute name plus "Buy", such as "AttackBuy".
        for (int i = 0; i < 3; i++)
        {
            var row = Obj(attrs[i] + "Row", attrBg.gameObject).At(0, 200 - i * 150);
            var value = Obj(attrs[i] + "Value", row).At(100, 0).AddComponent<AttributeValue>();
            value.attribute = attrs[i];
            value.maxValue = maxValue[i];
            value.slider = Bar(attrs[i] + "Slider", row);
            value.image = Digits(value.gameObject, attrs[i] + "Digit", 3);
            value.sprite = digits;
            var buy = Obj(attrs[i] + "BuyCount", row).At(-150, 0).AddComponent<ShowAttributeSBuy>();
            buy.attribute = attrs[i] + "Buy";
            buy.image = Digits(buy.gameObject, attrs[i] + "Buy", 2);
            buy.sprite = digits;
        }
        Btn("UpGrade", attrBg.gameObject, () => bm.UpGrade()).At(0, -300);
        Btn("AttributesExit", attrBg.gameObject, () => bm.AttributesExit()).At(280, 450);
        // Tip2 starts inactive and is shared by Tip1, ShowTip, ShowTip2 and ButtonManager below.
        var tip2 = Img("Tip2", attrBg.gameObject, null, false).gameObject.At(0, -220);
        bm.attributesPanel = attrPanel;
        bm.attributesBg = attrBg;

        var attrShopBg = PanelB("AttributesShopPanel", ui, out var attrShopPanel);
        var attrGroup = Obj("AttributeToggles", attrShopBg.gameObject).AddComponent<ToggleGroup>();
        // The three toggles sit at x -200, 0 and 200, all active and all in one group.
        bm.AttributesToggle = attrs.Select((n, i) => { var t = Tog(n, attrGroup.gameObject, attrGroup); t.gameObject.At(i * 200 - 200, 0); return t; }).ToArray();
        Btn("AttributesBuy", attrShopBg.gameObject, () => bm.AttributesBuy()).At(0, -250);
        Btn("AttributesShopExit", attrShopBg.gameObject, () => bm.AttributesShopExit()).At(280, 350);
        var attrGet = PopIn("AttributeGet", attrShopBg.gameObject);
        bm.attributeGet = attrGet.gameObject;
        bm.attributeGetImage = Img("AttributeGetIcon", attrGet.gameObject, "Attack");
        bm.attributeAdd1 = Img("AttributeAdd1", attrGet.gameObject, null, false).gameObject;
        bm.attributeAdd2 = Img("AttributeAdd2", attrGet.gameObject, null, false).gameObject;
        bm.attributeSprite = Sp("Attack", "Bonus", "Lucky");
        var tip3 = Img("Tip3", attrShopBg.gameObject, null, false).gameObject.At(0, -180);
        bm.attributesShopPanel = attrShopPanel;
        bm.attributesShopBg = attrShopBg;

        // ---- daily
        var dailyPanel = Obj("DailyPanel", ui, false);
        var dailyBg = Img("DailyBg", dailyPanel).gameObject;
        var dailyAni = dailyBg.AddComponent<DailyPanelAni>();
        dailyAni.originalPos = V(0, 1500);
        dailyAni.endPos = V(0, 0);
        dailyAni.punchPos = V(0, 30);
        dailyAni.time = 0.5f;
        dailyAni.dailyPanel = dailyPanel;
        // The background starts at originalPos (0, 1500) while the panel is inactive.
        dailyBg.transform.localPosition = dailyAni.originalPos;
        var daily = dailyBg.AddComponent<DailyAni>();
        // Days 1 to 7 sit four per row: day 5 is at (-225, -200). Each day gets an inactive Mark
        // child.
        daily.day = Enumerable.Range(1, 7).Select(d => Img("Day" + d, dailyBg).gameObject.At((d - 1) % 4 * 150 - 225, (d - 1) / 4 * -200)).ToArray();
        daily.mark = daily.day.Select((d, i) => Img("Mark" + (i + 1), d, "Mark", false).gameObject).ToArray();
        daily.spriteNormal = Sp(Enumerable.Range(1, 7).Select(d => "Day" + d).ToArray());
        daily.spriteHighLight = Sp(Enumerable.Range(1, 7).Select(d => "Day" + d + "Light").ToArray());
        daily.dailyPanel = dailyAni;
        daily.dailyGoldGet = k.dailyGold;
        daily.parent = ui.transform;
        daily.button = Btn("DailyExit", dailyBg, () => bm.DailyExit()).At(280, 450);
        bm.dailyPanel = dailyPanel;
        bm.dailyPanelAni = dailyAni;
        // Uses the same local coordinates as GoldPanel, but under the canvas rather than
        // PlayPanel, which is not moved here.
        Obj("DailyGoldPos", ui).At(-250, 580);

        // ---- level up and level bonus
        var levelBonusBg = PanelA("LevelBonusPanel", ui, out var levelBonusPanel);
        var bonusGold = levelBonusBg.gameObject.AddComponent<LevelBonusGoldValue>();
        bonusGold.image = Digits(Obj("LevelBonusGold", levelBonusBg.gameObject).At(0, 50), "LevelBonusGold", 4);
        bonusGold.sprite = digits;
        bonusGold.showTool = showTool;
        // The four bonus tool images are hidden and stacked at (0, -80), in the same tool order as
        // showTool.
        levelBonusBg.gameObject.AddComponent<ShowToolBonus>().tool = new[] { "BonusToolAll", "BonusToolTime", "BonusToolMeteor", "BonusToolBarrier" }
            .Select(n => Img(n, levelBonusBg.gameObject, null, false).gameObject.At(0, -80)).ToArray();
        bm.levelBonusPanel = levelBonusPanel;
        bm.levelBonusPanelAni = levelBonusBg;

        // LevelUp and LevelUpEffect both start hidden at (0, 200); ShowExp receives the same
        // objects that ShowLevelBonus uses.
        var levelUp = Img("LevelUp", ui, null, false).gameObject.At(0, 200);
        var showLevelBonus = levelUp.AddComponent<ShowLevelBonus>();
        showLevelBonus.bonus = levelBonusPanel;
        showLevelBonus.levelUpEffect = Img("LevelUpEffect", ui, null, false).gameObject.At(0, 200);
        showLevelBonus.time = 0.3f;
        showLevelBonus.image = Digits(levelUp, "LevelUpDigit", 3);
        showLevelBonus.sprite = digits;
        showExp.levelBonusPanel = levelBonusPanel;
        showExp.levelUp = levelUp;
        showExp.levelUpEffect = showLevelBonus.levelUpEffect;

        // ---- ad, pause, pass, KO
        var adBg = PanelA("ADPanel", ui, out var adPanel);
        Btn("ADTryNow", adBg.gameObject, () => bm.ADTryNow());
        Btn("ADExit", adBg.gameObject, () => bm.ADExit()).At(250, 200);
        bm.adPanel = adPanel;
        bm.adPanelAni = adBg;
        shooter.adPanel = adPanel;

        var pauseBg = PanelA("PausePanel", ui, out var pausePanel);
        Btn("PauseExit", pauseBg.gameObject, () => bm.PauseExit()).At(0, 60);
        Btn("Menu", pauseBg.gameObject, () => bm.Menu()).At(0, -60);
        bm.pausePanel = pausePanel;
        bm.pausePanelBg = pauseBg.gameObject;

        var passBg = PanelA("PassPanel", ui, out var passPanel);
        // NextLevel calls MonsterSpawn directly rather than going through ButtonManager.
        Btn("NextLevel", passBg.gameObject, () => spawn.NextLevel()).At(0, -200);
        var stagePanel = Img("StagePanel", passBg.gameObject).gameObject.At(0, 100);
        var showStage = stagePanel.AddComponent<ShowStage>();
        showStage.image = Digits(stagePanel, "Stage", 3);
        showStage.sprite = digits;
        spawn.passPanel = passPanel;
        spawn.passPanelBg = passBg.gameObject;

        // KO starts hidden at (1000, 227). KOBonus starts at scale 0, and its KODEs gets its own
        // image plus the gold icon.
        var ko = Img("KO", ui, null, false).gameObject.At(1000, 227);
        ko.AddComponent<KOAni>();
        var koBonus = Img("KOBonus", ui, null, false).gameObject.Scaled(0);
        koBonus.AddComponent<KODEs>().image = new[] { koBonus.GetComponent<Image>(), Img("KOBonusGold", koBonus, "GoldIcon") };
        var passEffect = Obj("PassEffect", ui, false);
        passEffect.AddComponent<ShowPassEffect>().effect = koBonus;
        // HideAllTool is also on AllEffect, so two objects carry it.
        passEffect.AddComponent<HideAllTool>();
        spawn.UIKO = ko;
        spawn.KOBonus = koBonus;
        spawn.passEffect = passEffect;
        spawn.showTool = showTool;
        spawn.levelCount = levelCount;

        // ---- tips and messages
        var tips = Img("Tips", ui, null, false).gameObject;
        var tip1 = tips.AddComponent<Tip1>();
        tip1.arritubePanel = attrPanel;
        tip1.tipsPanel = tips;
        tip1.tip2 = tip2;
        Btn("Tip1", tips, () => tip1.Show()).At(0, -200);
        var showTip = showAttributes.AddComponent<ShowTip>();
        showTip.panel = tip2;
        // This is a second listener, so showTip.Show runs after bm.ShowAttributesPanel on each
        // click.
        showAttributes.GetComponent<Button>().onClick.AddListener(showTip.Show);
        // The Collect button goes on the level bonus background here, after the tips.
        Btn("Collect", levelBonusBg.gameObject, () => bm.Collect()).At(0, -250);
        bm.tip1 = tips;
        bm.tip2 = tip2;
        bm.tip3 = tip3;

        // The gold notice starts at scale 0 with a HideSelf time of 0.5.
        var notifyGold = Img("SystemGoldGet", ui, null, false).gameObject.Scaled(0);
        notifyGold.AddComponent<HideSelf>().time = 0.5f;
        notify.goldGet = notifyGold;

        // ---- the play screen's own scripts
        var dailyShow = playPanel.AddComponent<ShowDailyPanel>();
        dailyShow.dailyPanel = dailyPanel;
        dailyShow.shooter = shooterGo;
        dailyShow.goldGetTrigger = collector;
        playPanel.AddComponent<ShowTip2>().tip = tip2;

        // ---- ButtonManager's remaining references
        bm.offLineBonus = offLine;
        bm.light = light;
        bm.title = title;
        bm.play = play;
        bm.more = more;
        bm.like = like;
        bm.share = share;
        bm.music = musicHolder;
        bm.musicOn = mbm.musicOn;
        bm.musicOff = mbm.musicOff;
        bm.sound = soundHolder;
        bm.soundOn = sbm.soundOn;
        bm.soundOff = sbm.soundOff;
        bm.playPanel = playPanel;
        bm.iconPanel = icons;
        bm.goldPanel = goldPanel;
        bm.diamondPanel = diamondPanel;
        bm.panelButton = panelButtons;
        bm.toolButton = toolPanel;
        bm.pushCube = push;
        bm.monsterRotate = rotate;
        bm.barrier = barriers;
        bm.meteorEffect = meteorGo;
        bm.shooter = shooter;
        bm.showTool = showTool;
        bm.timeToolEffect = timeEffect;
        // Takes the images of the four tool buttons in showTool order.
        bm.image = showTool.showTool.Select(t => t.GetComponent<Image>()).ToArray();
        // Must stay the last step so every play-screen child exists. Objects that are inactive at
        // this moment are left out.
        bm.playPanelImage = ShownImages(playPanel);
    }
}
