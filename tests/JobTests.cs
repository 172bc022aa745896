/*
 * Plays each job of the game end to end through the shared command reader. Each test writes a save
 * or leaves none, starts the game, and drives it with click, wait, press, hit and similar
 * commands. It then reads the outcome back from saved preferences, shown object names, image
 * sprites and fills, and the app requests echoed to the console. The small helpers turn the scene
 * into strings and numbers that compare easily, so a row of digit images becomes one string of
 * sprite names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each job of /work/shared/jobs.md, played through the start program's commands.</summary>
public class JobTests : GameTest
{
    /// <summary>
    /// Joins the sprite names of prefix+from through prefix+to in order, so Digits("Stage", 0, 1)
    /// gives "02" when Stage0 shows 0 and Stage1 shows 2.
    /// </summary>
    static string Digits(string prefix, int from, int to) => string.Concat(Enumerable.Range(from, to - from + 1).Select(i => Sprite(prefix + i)));
    static float Alpha(string name) => Component<Image>(name).color.a;
    static float Fill(string name) => Component<Image>(name).fillAmount;
    static Transform Of(string name) => GameObject.Find(name).transform;
    /// <summary>
    /// Counts every object with this exact name under all roots, where Shown only tells whether one
    /// exists.
    /// </summary>
    static int Count(string name) => Engine.Roots.Sum(r => r.GetComponentsInChildren<Transform>().Count(t => t.name == name));
    /// <summary>
    /// A slot's first child is its monster; an empty slot gives null instead of throwing.
    /// </summary>
    static GameObject MonsterIn(int slot) => Of("Slot" + slot).childCount > 0 ? Of("Slot" + slot).GetChild(0).gameObject : null;
    /// <summary>
    /// Keeps only Gold-tagged objects whose Gold component has isShot set.
    /// </summary>
    static List<Gold> Coins() => GameObject.FindGameObjectsWithTag("Gold").Select(g => g.GetComponent<Gold>()).Where(c => c.isShot).ToList();

    [Fact]
    public void Job01_Start_LoadingBarClimbsThenTitleOpens()
    {
        // Starts with a save path of its own, without Start, whose one-second wait would let the
        // loader's early frames pass unseen.
        Commands.StartGame(Path.Combine(Path.GetTempPath(), "job01-" + Guid.NewGuid().ToString("N") + ".prefs"));
        Engine.Frame();
        // The loader's images, kept to read what its last frame drew after the main scene replaced it.
        var (bar, tens, ones) = (Component<Image>("LoadingBar"), Component<Image>("Progress0"), Component<Image>("Progress1"));
        var fills = new List<float> { bar.fillAmount };
        // Steps one frame at a time, recording the bar each time; the 30-frame limit makes a
        // loader that never reaches the title fail instead of looping.
        while (!Shown("Play") && fills.Count < 30)
        {
            Engine.Frame();
            fills.Add(bar.fillAmount);
        }
        // The bar starts at 0.10, ends at 1.00 and must rise on every frame; on failure the
        // message lists all recorded fills.
        Assert.Equal(0.10f, fills[0], 3);
        Assert.Equal(1.00f, fills[^1], 3);
        Assert.True(fills.Zip(fills.Skip(1)).All(p => p.Second > p.First), string.Join(" ", fills));
        // On the loader's last frame the two digit images read together as 100.
        Assert.Equal("100", tens.sprite.name + ones.sprite.name);
        // A tenth of a second later the title and Play are up, with the music on at full volume.
        Run("wait 0.1");
        Assert.True(Shown("Title") && Shown("Play"));
        Assert.True(Component<AudioSource>("BGM").enabled);
        Assert.Equal(1f, Component<AudioSource>("BGM").volume);
    }

    [Fact]
    public void Job02_NewSaveAndDailyLogin_FirstStartWritesTheSaveAndANewDayMovesTheStreak()
    {
        // No save exists yet, so this first start writes every key with its starting value (Level,
        // Index and Lucky 0, SpinChance 3) and shows the offline bonus.
        Start();
        foreach (var (key, value) in new[] { ("Gold", 100), ("Diamond", 20), ("Level", 0), ("Index", 0), ("Exp", 50), ("Energy", 50), ("Attack", 1),
            ("Bonus", 50), ("Lucky", 0), ("ToolAll", 1), ("ToolBarrier", 1), ("ToolTime", 1), ("ToolMeteor", 1), ("Daily", 1), ("SpinChance", 3), ("EnterGame", 1) })
            Assert.Equal((key, value), (key, Pref(key)));
        Assert.True(Shown("OffLineBonus"));

        // Restart clears the engine and flags but keeps the save path, which Saved then fills as a
        // run from yesterday with days 1 and 2 claimed.
        Restart();
        Saved(("Day", DateTime.Now.DayOfYear - 1), ("Daily", 2), ("Daily2", 1));
        Start();
        // Starting on the next day moves the streak from 2 to 3, refills the spins to 3, counts a
        // second entry, keeps earlier claims and stores today's day of the year.
        Assert.Equal((3, 3, 2), (Pref("Daily"), Pref("SpinChance"), Pref("EnterGame")));
        Assert.Equal((1, 1, DateTime.Now.DayOfYear), (Pref("Daily1"), Pref("Daily2"), Pref("Day")));
        // A start from an existing save shows no offline bonus.
        Assert.False(Shown("OffLineBonus"));
    }

    [Fact]
    public void Job03_TitleMenu_ButtonsAskTheAppAndPlayOpensThePlayScreen()
    {
        Start();
        // Remembers the title light's angle to show that it keeps turning while the menu is used.
        var light = Of("TitleLight").eulerAngles.z;
        Assert.True(Shown("Red"));
        Run("click MainMore", "click Like", "click Share", "key Escape", "key Escape", "key Escape");
        Assert.False(Shown("Red"));
        Assert.NotEqual(light, Of("TitleLight").eulerAngles.z);
        // Requests gathers, in order, the codes echoed as "android: saveParam" lines; these six
        // actions sent four codes and cleared the red mark.
        Assert.Equal("7 0 1 2", Requests);
        // Play sends code 3, and for the first half second neither the title nor the play screen
        // is shown.
        Run("click Play", "wait 0.5");
        Assert.Equal("7 0 1 2 3", Requests);
        Assert.False(Shown("PlayPanel") || Shown("Play") || Shown("Title"));
        // By 1.1 seconds the play screen is up with its gold panel still fading in; a second later
        // the panel is opaque and time runs at normal speed.
        Run("wait 0.6");
        Assert.True(Shown("PlayPanel"));
        Assert.True(Alpha("GoldPanel") < 0.5f);
        Run("wait 1");
        Assert.Equal(1f, Alpha("GoldPanel"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void Job04_MusicAndSound_SwitchesStoreTheChoiceSwapIconsAndSetVolumes()
    {
        Start();
        // Tapping the Off icon stores 1 for muted music, swaps in the On icon, plays a click and
        // drops the music to volume 0.
        Run("click MusicOff");
        Assert.Equal(1, Pref("Music"));
        Assert.True(Shown("MusicOn") && !Shown("MusicOff") && Shown("ClickSound"));
        Assert.Equal(0f, Component<AudioSource>("BGM").volume);
        // The sound switch works the same way; the click object lasts half a second and is then
        // gone.
        Run("wait 0.5", "click SoundOff");
        Assert.Equal(1, Pref("Sound"));
        Assert.True(Shown("SoundOn") && !Shown("SoundOff") && Shown("ClickSound"));
        Assert.Equal(0f, Component<AudioSource>("ClickSound").volume);
        Run("wait 0.5");
        Assert.False(Shown("ClickSound"));
        // Turning both back on stores 0, restores both Off icons and sets both volumes back to 1.
        Run("click MusicOn", "click SoundOn");
        Assert.Equal((0, 0), (Pref("Music"), Pref("Sound")));
        Assert.True(Shown("MusicOff") && Shown("SoundOff") && !Shown("MusicOn") && !Shown("SoundOn"));
        Assert.Equal((1f, 1f), (Component<AudioSource>("BGM").volume, Component<AudioSource>("ClickSound").volume));
    }

    [Fact]
    public void Job05_Bet_MovesBetweenZeroAndTheLevelCapWithSpriteDipAndBarrels()
    {
        // Level 10 lets the bet reach its top value of 10.
        Saved(("Level", 10));
        StartPlaying();
        Assert.True(Shown("BetMinMark") && !Shown("BetMaxMark"));
        // While the bet changes, the launcher dips below -70, then settles at -63.5 once the
        // 0.8-second move ends.
        Run("click BetAdd", "wait 0.1");
        Assert.True(Of("Launcher").localPosition.y < -70f);
        Run("wait 0.8");
        Assert.Equal("Bet2", Sprite("BetValue"));
        Assert.True(Shown("Shooter2") && !Shown("BetMinMark"));
        Assert.Equal(-63.5f, Of("Launcher").localPosition.y, 1);
        // Bets step through 1, 2, 5 and 10, so three more taps from 2 reach 10; the max mark and
        // that bet's barrels appear and the bet-2 barrel goes.
        Run("click BetAdd", "click BetAdd", "click BetAdd", "wait 0.8");
        Assert.Equal("Bet10", Sprite("BetValue"));
        Assert.True(Shown("BetMaxMark") && Shown("Shooter5") && Shown("Shooter10") && Shown("Shooter10_2") && !Shown("Shooter2"));
        // Four reductions from 10 pass 5 and 2 and stop at 1, hiding the extra barrels and showing
        // the min mark.
        Run("click BetReduce", "click BetReduce", "click BetReduce", "click BetReduce", "wait 0.8");
        Assert.Equal("Bet1", Sprite("BetValue"));
        Assert.True(Shown("BetMinMark") && !Shown("BetMaxMark") && !Shown("Shooter5") && !Shown("Shooter10"));
    }

    [Fact]
    public void Job06_Shooting_HoldingFiresPaidCoinsUntilReleaseOrGoldRunsOut()
    {
        // With 9 gold and a bet of 2, each coin costs 2.
        Saved(("Gold", 9));
        StartPlaying();
        var barrel = Of("Barrel").eulerAngles.z;
        // Holding for 0.3 seconds fires two coins worth 2 each and turns the barrel: 9 - 2 × 2 = 5
        // gold left.
        Run("click BetAdd", "press Shoot", "wait 0.3", "release");
        Assert.NotEqual(barrel, Of("Barrel").eulerAngles.z);
        Assert.Equal(2, Coins().Count);
        Assert.All(Coins(), c => Assert.Equal(2, c.goldValue));
        Assert.Equal(5, Pref("Gold"));
        // After release no more coins go out.
        Run("wait 1");
        Assert.Equal((2, 5), (Coins().Count, Pref("Gold")));
        // Another second of holding fires two more (5 - 4 = 1), then stops because 1 gold cannot
        // pay a bet of 2; no ad panel opens.
        Run("press Shoot", "wait 1");
        Assert.Equal((4, 1), (Coins().Count, Pref("Gold")));
        Assert.False(Shown("ADPanel"));
        // land sends a coin to the floor; key S then brings up the ad panel within 0.3 seconds.
        Run("land");
        Assert.True(Shown("HitFloor(Clone)"));
        Run("key S", "wait 0.3");
        Assert.True(Shown("ADPanel"));
        Run("release");
        // Releasing afterwards fires nothing, and four of the shooter's ten pooled coins are out.
        Assert.Equal((4, 1), (Coins().Count, Pref("Gold")));
        Assert.Equal(10 - 4, Component<Shooter>("Shooter").goldPool.Count);
    }

    [Fact]
    public void Job07_HittingMonsters_CoinsTakeAttackTimesBetAndAKillDropsThenRemoves()
    {
        // Attack 2 times bet 2 makes 4 damage per coin.
        Saved(("Attack", 2));
        StartPlaying();
        Assert.Equal(("20/20", "5/5"), (Label(0), Label(1)));
        // The hit on slot 1 takes its 5 HP down to 1: label 1/5, bar scaled to 0.2, a -4 popup, a
        // hit effect and the monster's sound.
        Run("click BetAdd", "press Shoot", "wait 0.1", "release", "hit 1");
        Assert.Equal("1/5", Label(1));
        Assert.Equal(0.2f, MonsterIn(1).GetComponent<Monster>().sliderHP.transform.localScale.x, 3);
        Assert.Equal("-4", Component<TextMesh>("HPReduce(Clone)").text);
        Assert.True(Shown("HitEffect(Clone)") && MonsterIn(1).GetComponent<AudioSource>().enabled);
        // The second 4-point hit stops the label at 0/5 rather than going negative, and the death
        // clip plays.
        Run("press Shoot", "wait 0.1", "release", "hit 1");
        Assert.Equal("0/5", Label(1));
        Assert.True(MonsterIn(1).GetComponent<AudioSource>() is { enabled: true, clip.name: "MonsterDied" });
        // About 0.55 seconds after the kill, energy and exp each rise from 50 to 60. By 0.65
        // seconds the monster is hidden, and 7 seconds later a fresh Monster0 fills the slot at
        // full HP.
        Run("wait 0.55");
        Assert.Equal((60, 60), (Pref("Energy"), Pref("Exp")));
        Run("wait 0.1");
        Assert.False(MonsterIn(1).activeInHierarchy);
        Run("wait 7");
        Assert.Equal(("Monster0(Clone)", "5/5"), (MonsterIn(1).name, Label(1)));
    }

    [Fact]
    public void Job08_LevelUp_ExpRaisesTheLevelAndCollectGrantsTheBonusThenTipsLeadToTheShop()
    {
        // Saved with no overrides gives level 0 and 50 exp.
        Saved();
        StartPlaying();
        // Each key A adds 20 exp: 50 + 40 = 90, still short of the 100 that level 0 needs.
        Run("key A", "key A");
        Assert.Equal((0, 90), (Pref("Level"), Pref("Exp")));
        // The third press makes 110, which raises the level to 1, sets exp back to 0 and grants
        // one spin.
        Run("key A", "wait 0.1");
        Assert.Equal((1, 0, 1), (Pref("Level"), Pref("Exp"), Pref("SpinChance")));
        Assert.True(Shown("LevelUp"));
        Assert.Equal("1", Sprite("LevelUpDigit2"));
        // Two seconds later the level-up banner gives way to the bonus panel, which offers 10 gold
        // and a ToolAll charge.
        Run("wait 2");
        Assert.True(Shown("LevelBonusPanel") && Shown("BonusToolAll") && !Shown("LevelUp"));
        Assert.Equal("010", Digits("LevelBonusGold", 0, 2));
        // Collect pays 100 + 10 gold, one ToolAll, Attack 1 to 2, Bonus 50 to 55 and Lucky 0 to 1;
        // the tips then lead to the attributes panel and on to its shop.
        Run("click Collect", "wait 2");
        Assert.Equal((110, 2, 2, 55, 1), (Pref("Gold"), Pref("ToolAll"), Pref("Attack"), Pref("Bonus"), Pref("Lucky")));
        Assert.False(Shown("LevelBonusPanel"));
        Assert.True(Shown("Tips"));
        Run("click Tip1");
        Assert.True(Shown("AttributesPanel") && Shown("Tip2") && !Shown("Tips"));
        Run("click UpGrade");
        Assert.True(Shown("AttributesShopPanel") && Shown("Tip3") && !Shown("Tip2"));
    }

    [Fact]
    public void Job09_StageClear_BossKillShowsKOThenPassPanelAndNextLevelStartsTheNextStage()
    {
        // Index 1 puts Monster1 in slot 0, and Attack 100 kills it with one coin.
        Saved(("Index", 1), ("Attack", 100), ("EnterGame", 2));
        StartPlaying();
        Assert.Equal("Monster1(Clone)", MonsterIn(0).name);
        // Killing the slot-0 monster shows KO, then a Gift8 at 0.6 seconds.
        Run("press Shoot", "wait 0.1", "release", "hit 0");
        Assert.True(Shown("KO"));
        Run("wait 0.6");
        Assert.True(Shown("Gift8(Clone)"));
        // By 4.1 seconds all eight slots are empty and the pass effects run, but the pass panel
        // comes only some 6 seconds later.
        Run("wait 3.5");
        Assert.All(Enumerable.Range(0, 8), i => Assert.Null(MonsterIn(i)));
        Assert.True(Shown("PassEffect") && Shown("KOBonus") && Shown("AllEffect") && !Shown("PassPanel"));
        Run("wait 6");
        Assert.True(Shown("PassPanel"));
        // The panel shows stage 02, and the requests since Play read 3 6 20002 6 30002.
        Assert.Equal("02", Digits("Stage", 0, 1));
        Assert.Equal("3 6 20002 6 30002", Requests);
        // Next Level moves Index to 2 and puts Monster2 in slot 0 with the other seven slots
        // filled. It drops a gold shower, fades in stage count 3 and sends 20003.
        Run("click NextLevel", "wait 1");
        Assert.Equal(2, Pref("Index"));
        Assert.Equal("Monster2(Clone)", MonsterIn(0).name);
        Assert.All(Enumerable.Range(1, 7), i => Assert.NotNull(MonsterIn(i)));
        Assert.True(Shown("GoldFall(Clone)") && !Shown("PassPanel"));
        Assert.Equal("3", Sprite("StageCount0"));
        Assert.True(Alpha("StageCount0") < 1f);
        Assert.Equal("3 6 20002 6 30002 20003", Requests);
        // A second kill brings the pass panel back within 14 seconds, now at stage 03.
        Run("press Shoot", "wait 0.1", "release", "hit 0", "wait 14");
        Assert.True(Shown("PassPanel"));
        Assert.Equal("03", Digits("Stage", 0, 1));
    }

    [Fact]
    public void Job10_Collecting_CoinsAndGiftsInTheCollectorPayAndTheDrainLosesThem()
    {
        Saved(("Gold", 20), ("Attack", 100));
        StartPlaying();
        // Seed 2: the killed monster's gift roll lands on gift 5.
        UnityEngine.Random.InitState(2);
        // Attack 100 kills slot 1 in one hit; a second later the gift and its box effect are up.
        Run("press Shoot", "wait 0.1", "release", "hit 1", "wait 1");
        Assert.True(Shown("Gift5(Clone)") && Shown("BoxGet5(Clone)"));
        // Half a second at bet 1 fires four coins: 20 - 4 = 16.
        Run("press Shoot", "wait 0.5", "release");
        Assert.Equal((4, 16), (Coins().Count, Pref("Gold")));
        // fall drops everything into the collector, giving 16 + 4 + 25 = 45. The four coins pay
        // back 4 and gift 5 pays 25. One GoldGet effect reads 4, and the gift is removed.
        Run("fall");
        Assert.Equal(16 + 4 + 25, Pref("Gold"));
        Assert.Equal(1, Count("GoldGet(Clone)"));
        Assert.Equal("4", Sprite("Num1_0"));
        Assert.True(Shown("GiftGet(Clone)") && Shown("GoldAdd"));
        Assert.Empty(Coins());
        Assert.False(Shown("Gift5(Clone)"));
        // A coin lost down the drain pays nothing, so gold ends at 45 - 1 = 44.
        Run("press Shoot", "wait 0.1", "release", "drain");
        Assert.Empty(Coins());
        Assert.Equal(44, Pref("Gold"));
    }

    [Fact]
    public void Job11_Tools_EachSpendsAChargeRunsItsEffectAndCoolsDown()
    {
        // Index 10 unlocks all four tools, and the saved 12 ToolAll charges show as two digits.
        Saved(("Index", 10), ("ToolAll", 12));
        StartPlaying();
        Assert.True(Shown("ToolAll") && Shown("ToolTime") && Shown("ToolMeteor") && Shown("ToolBarrier"));
        Assert.Equal("12", Digits("AllCount", 0, 1));
        // Each tap spends one charge (ToolAll 12 to 11, the others 1 to 0), and the time tool
        // places eight TimeToolEffect clones.
        Run("click ToolAll", "click ToolBarrier", "click ToolTime", "click ToolMeteor");
        var ring = Of("MonsterRing").eulerAngles.y;
        Assert.Equal((11, 0, 0, 0), (Pref("ToolAll"), Pref("ToolBarrier"), Pref("ToolTime"), Pref("ToolMeteor")));
        Assert.Equal("11", Digits("AllCount", 0, 1));
        Assert.Equal(8, Count("TimeToolEffect(Clone)"));
        // At 2.5 seconds the ring's y angle has dropped and all four effects run. The ToolAll and
        // meteor bars sit near 0.75, a quarter of a 10-second cooldown gone.
        Run("wait 2.5");
        Assert.True(Of("MonsterRing").eulerAngles.y < ring);
        Assert.True(Shown("AllEffect") && Shown("Barrier0") && Shown("Barrier1") && Shown("TimeEffect") && Shown("Explosion(Clone)"));
        Assert.InRange(Fill("AllCD"), 0.7f, 0.76f);
        Assert.InRange(Fill("MeteorCD"), 0.7f, 0.76f);
        // The meteor is gone by 3.5 seconds and the other effects by 11.5.
        Run("wait 1");
        Assert.False(Shown("Meteor"));
        Run("wait 8");
        Assert.False(Shown("AllEffect") || Shown("Barrier0") || Shown("TimeEffect"));
        Assert.False(Shown("ShopPanel"));
        // With no barrier charge left, tapping the tool opens the shop.
        Run("click ToolBarrier");
        Assert.True(Shown("ShopPanel"));
    }

    [Fact]
    public void Job12_Bomb_FullEnergyGivesABombWhoseExplosionHurtsMonsters()
    {
        // Energy 190 plus the 20 from key D reaches 200, so energy drops to 0 and the bomb shooter
        // replaces the shooter.
        Saved(("Energy", 190));
        StartPlaying();
        var light = Of("ShooterLight");
        Run("key D", "wait 0.1");
        var scale = light.localScale;
        Assert.Equal(0, Pref("Energy"));
        Assert.True(Shown("BombGet(Clone)") && Shown("BombShooter") && !Shown("Shooter") && !Shown("ShooterPos"));
        // While the bomb is held the energy bar is empty and the shooter light's scale stays put.
        Run("wait 0.5");
        Assert.Equal(0f, Fill("EnergyBar"));
        Assert.Equal(scale, light.localScale);
        // Each bomb hit takes 3 of slot 1's 5 HP, so the second hit kills it.
        Run("click BombShoot", "wait 0.5");
        Assert.True(Shown("Explosion(Clone)"));
        Run("bomb 1");
        Assert.Equal("2/5", Label(1));
        Run("bomb 1");
        Assert.True(MonsterIn(1).GetComponent<AudioSource>() is { enabled: true, clip.name: "MonsterDied" });
        // 0.6 seconds later the normal shooter is back and the light scales again.
        Run("wait 0.6");
        Assert.True(Shown("Shooter") && Shown("ShooterPos") && !Shown("BombShooter"));
        scale = light.localScale;
        Run("wait 0.2");
        Assert.NotEqual(scale, light.localScale);
    }

    [Fact]
    public void Job13_Shop_BuySpendsGoldAndTooLittleGoldOpensTheLackOfMoneyPanelOnlyWithAVideo()
    {
        // With 45 gold and Index 6, Time and Meteor are for sale and Barrier is still locked; the
        // open shop stops time.
        Saved(("Gold", 45), ("Index", 6));
        StartPlaying();
        Run("click ShowShop");
        Assert.True(Shown("ShopTime") && Shown("ShopMeteor") && !Shown("ShopTimeLock") && !Shown("ShopBarrier") && Shown("ShopBarrierLock"));
        Assert.Equal(0f, Time.timeScale);
        // Time costs 20 (45 - 20 = 25) and adds a second ToolTime, with a +1 popup showing its
        // icon.
        Run("toggle ShopTime", "click Buy");
        Assert.Equal((25, 2), (Pref("Gold"), Pref("ToolTime")));
        Assert.True(Shown("ToolGet") && Shown("Add1"));
        Assert.Equal("ToolTime", Sprite("ToolGetIcon"));
        // Meteor costs more than the 25 left, so nothing changes and no panel opens.
        Run("toggle ShopMeteor", "click Buy");
        Assert.Equal((25, 1), (Pref("Gold"), Pref("ToolMeteor")));
        Assert.False(Shown("LackOfMoneyPanel") || Shown("ToolGet"));
        // After key S the same failed buy opens the lack-of-money panel; Try Now closes it and
        // sends 20007 then 8, after Play's 3.
        Run("key S", "click Buy");
        Assert.True(Shown("LackOfMoneyPanel"));
        Run("click ShopTryNow", "wait 0.5");
        Assert.False(Shown("LackOfMoneyPanel"));
        Assert.Equal("3 20007 8", Requests);
        // Leaving the shop restores normal time, and the diamond shortcut reopens it on the
        // diamond tab.
        Run("click ShopExit", "wait 0.5");
        Assert.False(Shown("ShopPanel"));
        Assert.Equal(1f, Time.timeScale);
        Run("click ShowShopDaimond");
        Assert.True(Shown("ShopPanel") && Component<Toggle>("ShopDiamond").isOn);
    }

    [Fact]
    public void Job14_Attributes_DiamondsBuyAttackBonusAndLuckyUpToTwentyTimes()
    {
        // Attack 1 shows as 001 and bonus 95 as two digits with the hundreds hidden; the attack
        // bar fills 0.02.
        Saved(("Diamond", 100), ("AttackBuy", 19), ("Bonus", 95));
        StartPlaying();
        Run("click ShowAttributesPanel");
        Assert.Equal(("001", "95", false), (Digits("AttackDigit", 0, 2), Digits("BonusDigit", 1, 2), Shown("BonusDigit0")));
        Assert.Equal(0.02f, Fill("AttackSlider"), 3);
        // An attack buy costs 20 diamonds, raises Attack to 2 and is the twentieth buy; the next
        // one changes nothing and opens the shop instead.
        Run("click UpGrade", "toggle Attack", "click AttributesBuy");
        Assert.Equal((80, 2, 20), (Pref("Diamond"), Pref("Attack"), Pref("AttackBuy")));
        Assert.True(Shown("AttributeGet") && Shown("AttributeAdd1"));
        Assert.Equal("Attack", Sprite("AttributeGetIcon"));
        Run("click AttributesBuy");
        Assert.Equal((80, 2), (Pref("Diamond"), Pref("Attack")));
        Assert.True(Shown("ShopPanel"));
        // Bonus costs 20 for +5 (95 to 100) and Lucky 40 for +5, leaving 80 - 20 - 40 = 20
        // diamonds.
        Run("click ShopExit", "wait 0.5", "toggle Bonus", "click AttributesBuy", "toggle Lucky", "click AttributesBuy");
        Assert.Equal((20, 100, 5), (Pref("Diamond"), Pref("Bonus"), Pref("Lucky")));
        Assert.False(Shown("ShopPanel"));
        // The 20 left cannot pay for Lucky, so the shop opens.
        Run("click AttributesBuy");
        Assert.Equal((20, 5), (Pref("Diamond"), Pref("Lucky")));
        Assert.True(Shown("ShopPanel"));
        // A second later the panel reads attack 002, bonus 100, lucky 005 and 20 buys; the
        // three-digit rows line up and the bonus bar fills 0.4.
        Run("wait 1");
        Assert.Equal(("002", "100", "005", "20"), (Digits("AttackDigit", 0, 2), Digits("BonusDigit", 0, 2), Digits("LuckyDigit", 0, 2), Digits("AttackBuy", 0, 1)));
        Assert.Equal(Of("AttackDigit2").localPosition, Of("BonusDigit2").localPosition);
        Assert.Equal(0.4f, Fill("BonusSlider"), 3);
    }

    [Fact]
    public void Job15_LuckySpin_StartSpendsASpinAndTheStoppingSectorGivesItsPrize()
    {
        Saved(("SpinChance", 3));
        StartPlaying();
        Assert.Equal("3", Sprite("SpinCount"));
        var pulse = Of("ShowSpin").localScale.x;
        Run("wait 0.3");
        Assert.NotEqual(pulse, Of("ShowSpin").localScale.x);
        Run("click ShowSpin");
        // Seed 1: the wheel starts at speed 31 and stops in the 200-gold sector.
        UnityEngine.Random.InitState(1);
        // Starting spends one spin, and a block covers the wheel while it turns; it is gone by 3.5
        // seconds.
        Run("click SpinStart", "wait 0.5");
        Assert.Equal(2, Pref("SpinChance"));
        Assert.True(Shown("SpinBlock"));
        Run("wait 3");
        Assert.False(Shown("SpinBlock"));
        Assert.Equal("Gold200", Sprite("SpinPrize"));
        Assert.True(Shown("SpinValue5"));
        // The 200-gold prize makes 100 + 200 = 300.
        Assert.Equal(300, Pref("Gold"));
        // Leaving closes the panel, and the count now shows 2.
        Run("click SpinExit", "wait 0.5");
        Assert.False(Shown("SpinPanel"));
        Assert.Equal("2", Sprite("SpinCount"));
    }

    [Fact]
    public void Job16_DailyReward_TodaysDayPaysStampsAndClosesThePanel()
    {
        // Streak day 3 with only day 1 claimed: the panel opens with day 3 lit and enlarged and
        // only mark 1 stamped.
        Saved(("Daily", 3));
        StartPlaying();
        Assert.True(Shown("DailyPanel"));
        Assert.Equal("Day3Light", Sprite("Day3"));
        Assert.True(Of("Day3").localScale.x > 1f);
        Assert.True(Shown("Mark1") && !Shown("Mark2") && !Shown("Mark3"));
        // Claiming day 3 pays 500 (100 to 600), stores Daily3 and stamps mark 3; the panel stays
        // half a second and is gone by 1.7.
        Run("click Day3");
        Assert.Equal((600, 1), (Pref("Gold"), Pref("Daily3")));
        Assert.True(Shown("Mark3") && Shown("DailyGoldGet3(Clone)"));
        Run("wait 0.5");
        Assert.True(Shown("DailyPanel"));
        Run("wait 1.2");
        Assert.False(Shown("DailyPanel"));
        // Reopened, day 3 shows its plain sprite as claimed, and Exit closes the panel within 0.7
        // seconds.
        Run("click ShowDaily", "wait 1");
        Assert.True(Shown("DailyPanel") && Shown("Mark1") && Shown("Mark3") && !Shown("Mark2"));
        Assert.Equal("Day3", Sprite("Day3"));
        Run("click DailyExit", "wait 0.7");
        Assert.False(Shown("DailyPanel"));
    }

    [Fact]
    public void Job17_GoldBonusTimer_CountsDownFiveMinutesThenShowsTheBonus()
    {
        // A bonus of 250 shows 125 gold to recover.
        Saved(("Bonus", 250));
        StartPlaying();
        // Minutes come from RecoverTime1 and seconds from RecoverTime2 and RecoverTime3; for
        // example 4, 5, 9 gives 299.
        int Clock() => int.Parse(Sprite("RecoverTime1")) * 60 + int.Parse(Digits("RecoverTime", 2, 3));
        Assert.Equal("125", Digits("RecoverGold", 0, 2));
        var clock = Clock();
        // The five-minute clock has already run during StartPlaying's waits, so it reads 296 to
        // 299.
        Assert.InRange(clock, 296, 299);
        Run("wait 1");
        Assert.Equal(clock - 1, Clock());
        Assert.False(Shown("RecoverBonus") || Shown("RecoverTip"));
        // 300 seconds after the first reading it is at 0, the bonus and its tip are up, and the
        // tip blinks.
        Run("wait 299");
        Assert.Equal(0, Clock());
        Assert.True(Shown("RecoverBonus") && Shown("RecoverTip"));
        var tip = Alpha("RecoverTip");
        Run("wait 0.2");
        Assert.NotEqual(tip, Alpha("RecoverTip"));
    }

    [Fact]
    public void Job18_VideoReward_ReadyVideoShowsTheButtonsAndAddGoldGrants300()
    {
        Saved();
        StartPlaying();
        // With no ready video there is no bonus button.
        Assert.False(Shown("ShowBonus") || Shown("VideoReady"));
        // The video-ready message shows both; the ad panel's Try Now closes it and sends 20001
        // then 8, after Play's 3.
        Run("send SystemNotify notifyVideoReady");
        Assert.True(Shown("ShowBonus") && Shown("VideoReady"));
        Run("click ShowBonus");
        Assert.True(Shown("ADPanel"));
        Run("click ADTryNow", "wait 0.5");
        Assert.False(Shown("ADPanel"));
        Assert.Equal("3 20001 8", Requests);
        // addGold pays 300 (100 to 400) with a gold popup that is gone within 2.8 seconds.
        Run("send SystemNotify addGold", "wait 0.3");
        Assert.Equal(400, Pref("Gold"));
        Assert.True(Shown("SystemGoldGet"));
        Run("wait 2.5");
        Assert.False(Shown("SystemGoldGet"));
    }

    [Fact]
    public void Job19_PauseAndMenu_EscapePausesResumeRunsAndMenuReturnsToTheTitle()
    {
        Saved();
        StartPlaying();
        // Escape opens the pause panel and stops the pusher.
        Run("key Escape", "wait 0.5");
        Assert.True(Shown("PausePanel"));
        var pusher = Of("PushCube").localPosition;
        Run("wait 0.5");
        Assert.Equal(pusher, Of("PushCube").localPosition);
        // Resume closes the panel, restores normal time and lets the pusher move again.
        Run("click PauseExit", "wait 0.5");
        Assert.False(Shown("PausePanel"));
        Assert.Equal(1f, Time.timeScale);
        Assert.NotEqual(pusher, Of("PushCube").localPosition);
        // Menu returns to the title at normal speed; EnterGame has gone from the saved 1 to 2.
        Run("key Escape", "click Menu", "wait 1");
        Assert.True(Shown("Title") && Shown("Play") && !Shown("PlayPanel") && !Shown("PausePanel"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(2, Pref("EnterGame"));
    }

    [Fact]
    public void Job20_Screen_ShowsTheSavedValues()
    {
        // Level 12 needs 300 × 12 + 100 = 3700 exp, so 1850 fills the exp bar to 0.5, and 150 of
        // 200 energy fills 0.75.
        Saved(("Gold", 100000), ("Diamond", 345), ("Level", 12), ("Exp", 1850), ("Energy", 150), ("ToolAll", 7), ("Index", 41));
        StartPlaying();
        Run("wait 1.1");
        // Six-digit gold uses the GoldValue6 group, drawn on top with sorting order 10.
        Assert.Equal("100000", Digits("Gold6_", 0, 5));
        Assert.True(Component<Canvas>("GoldValue6").overrideSorting);
        Assert.Equal(10, Component<Canvas>("GoldValue6").sortingOrder);
        // Level 12 uses Level1 and Level2 with Level0 hidden, and seven ToolAll charges show as
        // 07.
        Assert.Equal(("345", "12", "07", "Bet1"), (Digits("Diamond", 0, 2), Digits("Level", 1, 2), Digits("AllCount", 0, 1), Sprite("BetValue")));
        Assert.False(Shown("Level0"));
        Assert.Equal((0.5f, 0.75f), (Fill("ExpBar"), Fill("EnergyBar")));
        // One bet-1 shot leaves 99999, shown in the five-digit group with the six-digit one
        // hidden.
        Run("press Shoot", "wait 0.1", "release");
        Assert.Equal("99999", Digits("Gold5_", 0, 4));
        Assert.False(Shown("GoldValue6"));
    }
}
