/*
 * Checks the game's numeric rules through the same save, start and command flow as the job tests.
 * It covers level thresholds and the level-20 cap, the bomb's energy mark, and tool stock limits.
 * It also covers monster HP and damage by level band and bet, coin and shower values, and the
 * daily streak. The rest are prices and attribute caps, level-up rewards by stage, wheel sectors,
 * bet caps, gold digit groups and tool cooldowns.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules and branches the jobs rest on, one group of related cases a test.</summary>
public class RuleTests : GameTest
{
    static int Gifts(string name) => GameObject.FindGameObjectsWithTag("Gift").Count(g => g.name == name + "(Clone)");

    // One coin: the launcher's timer is past its interval, so a press fires exactly one.
    void Shot() => Run("wait 0.3", "press Shoot", "release");

    [Fact]
    public void LevelUpNeeds300TimesLevelPlus100AndStopsAtLevel20()
    {
        // Level 18 needs 300 × 18 + 100 = 5500 exp: 5460 + 20 = 5480 stays, and the next press
        // reaches 5500 for level 19, exp 0 and a third spin.
        Saved(("Level", 18), ("Exp", 5460), ("SpinChance", 2));
        StartPlaying();
        Run("key A");
        Assert.Equal((18, 5480), (Pref("Level"), Pref("Exp")));
        Run("key A");
        Assert.Equal((19, 0, 3), (Pref("Level"), Pref("Exp"), Pref("SpinChance")));
        // Level 19 needs 5800, exactly 290 presses of 20; reaching level 20 gives no spin.
        for (int i = 0; i < 290; i++) Run("key A");
        Assert.Equal((20, 0, 3), (Pref("Level"), Pref("Exp"), Pref("SpinChance")));
        // At level 20 exp still grows (304 × 20 = 6080) but stops at 6100, which is 300 × 20 +
        // 100, and the level stays 20.
        for (int i = 0; i < 304; i++) Run("key A");
        Assert.Equal((20, 6080), (Pref("Level"), Pref("Exp")));
        Run("key A", "key A");
        Assert.Equal((20, 6100), (Pref("Level"), Pref("Exp")));
    }

    [Fact]
    public void EnergyAt200GivesTheBomb()
    {
        // 160 + 20 = 180 falls short of 200; the second press reaches it, empties energy and hands
        // over the bomb.
        Saved(("Energy", 160));
        StartPlaying();
        Run("key D", "wait 0.1");
        Assert.Equal(180, Pref("Energy"));
        Assert.False(Shown("BombShooter") || Shown("BombGet(Clone)"));
        Run("key D", "wait 0.1");
        Assert.Equal(0, Pref("Energy"));
        Assert.True(Shown("BombShooter") && Shown("BombGet(Clone)"));
    }

    [Fact]
    public void ToolStockStaysWithin0To9()
    {
        // Nine ToolAll charges is the top: buying another still takes the 50 gold (100 to 50) but
        // leaves the count at 9.
        Saved(("Index", 3), ("ToolAll", 9), ("ToolTime", 0));
        StartPlaying();
        Run("click ShowShop", "toggle ShopAll", "click Buy");
        Assert.Equal((9, 50), (Pref("ToolAll"), Pref("Gold")));
        Assert.Equal("09", Sprite("AllCount0") + Sprite("AllCount1"));
        Run("click ShopExit", "wait 0.5");
        Assert.False(Shown("ShopPanel"));
        // With no ToolTime charge, tapping the tool spends nothing and opens the shop.
        Run("click ToolTime");
        Assert.Equal(0, Pref("ToolTime"));
        Assert.True(Shown("ShopPanel"));
    }

    [Theory]
    [InlineData(4, 1, "35/35 140/140 33/35 29/35 17/35")]
    [InlineData(5, 2, "70/70 210/210 68/70 64/70 54/70 24/70")]
    [InlineData(10, 3, "105/105 280/280 103/105 99/105 89/105 69/105 9/105")]
    public void MonsterHpByLevelBandAndDamageByBetAndBomb(int level, int cap, string labels)
    {
        // Slot 1 holds 35, 70 or 105 HP by level band and slot 0 holds 140, 210 or 280. With
        // Attack 2, bets 1, 2, 5 and 10 take 2, 4, 10 and 20, so at level 10 the monster ends at
        // 105 - 36 = 69. The bomb then takes 12, 30 or 60.
        Saved(("Level", level), ("Index", 6), ("Attack", 2), ("Energy", 180));
        StartPlaying();
        var seen = new[] { Label(1), Label(0) }.ToList();
        // cap is the number of BetAdd taps the level allows; each pass fires one coin at the
        // current bet into slot 1.
        for (int bet = 0; bet <= cap; bet++)
        {
            if (bet > 0) Run("click BetAdd");
            Shot();
            Run("hit 1");
            seen.Add(Label(1));
        }
        Run("key D", "wait 0.5", "click BombShoot", "wait 0.6", "bomb 1");
        seen.Add(Label(1));
        Assert.Equal(labels, string.Join(" ", seen));
    }

    [Theory]
    [InlineData(4, 1)]
    [InlineData(5, 2)]
    [InlineData(10, 5)]
    [InlineData(15, 10)]
    public void CoinValueByBetAndShowerCoinsByStage(int index, int showerValue)
    {
        Saved(("Level", 10), ("Index", index), ("Attack", 1000), ("Gold", 1000));
        StartPlaying();
        // Each shot costs its bet, and the coin falling into the collector pays it back, returning
        // gold to 1000.
        foreach (var value in new[] { 1, 2, 5, 10 })
        {
            Shot();
            Assert.Equal(1000 - value, Pref("Gold"));
            Run("fall");
            Assert.Equal(1000, Pref("Gold"));
            Run("click BetAdd");
        }
        Shot();
        // The bet-10 shot kills the boss, and Next Level drops a shower whose coins pay 1, 2, 5 or
        // 10 each at indexes 4, 5, 10 and 15.
        Run("hit 0", "fall", "wait 11", "click NextLevel");
        // Counts the shower's coins before fall collects them.
        int coins = GameObject.FindGameObjectsWithTag("Gold").Length;
        Run("fall");
        Assert.True(coins > 0);
        Assert.Equal(index + 1, Pref("Index"));
        Assert.Equal(1000 + coins * showerValue, Pref("Gold"));
    }

    [Theory]
    [InlineData(-1, 0, 1, "0000000", 3)]
    [InlineData(1, 3, 4, "1110000", 3)]
    [InlineData(2, 3, 1, "0000000", 3)]
    [InlineData(1, 7, 7, "1111110", null)]
    public void DailyStreakByDaysSinceTheLastStart(int daysAgo, int daily, int streak, string claimed, int? spins)
    {
        var last = DateTime.Now.AddDays(-daysAgo);
        // With no save the first start gives streak 1, nothing claimed and 3 spins. Yesterday
        // extends the streak (3 to 4) and keeps claims, while two days away resets it to 1 and
        // clears them. After day 7 the streak holds at 7 with day 7 unclaimed again.
        if (daysAgo > 0) // else no save: the first start
            Saved(new[] { ("Year", last.Year), ("Day", last.DayOfYear), ("Daily", daily), ("SpinChance", 0) }
                .Concat(Enumerable.Range(1, 7).Select(d => ("Daily" + d, d <= daily ? 1 : 0))).ToArray());
        StartPlaying();
        Assert.Equal(streak, Pref("Daily"));
        Assert.Equal(claimed, string.Concat(Enumerable.Range(1, 7).Select(d => Pref("Daily" + d))));
        if (spins != null) Assert.Equal(spins.Value, Pref("SpinChance"));
        Assert.True(Shown("DailyPanel"));
        Assert.Equal("Day" + streak + "Light", Sprite("Day" + streak));
    }

    void BuyAttribute(string name, int diamonds, int value, bool shopOpens)
    {
        // Closing the shop after a refused buy puts the next buy back on the attributes panel.
        Run("toggle " + name, "click AttributesBuy");
        Assert.Equal((diamonds, value, shopOpens), (Pref("Diamond"), Pref(name), Shown("ShopPanel")));
        if (shopOpens) Run("click ShopExit", "wait 0.5");
    }

    [Fact]
    public void ShopPricesAndAttributeCaps()
    {
        // All three attributes start one buy short of the 20-buy cap.
        Saved(("Index", 10), ("Gold", 2000), ("Diamond", 30), ("AttackBuy", 19), ("BonusBuy", 19), ("LuckyBuy", 19));
        StartPlaying();
        Run("click ShowAttributesPanel", "click UpGrade");
        // Lucky costs 40, so 30 diamonds buy nothing and the shop opens.
        BuyAttribute("Lucky", 30, 0, true);
        Run("click ShowShop");
        // Each item's gold price and the icon its purchase shows; the seven buys spend 370 of
        // 2000, and the diamond pack adds 5 diamonds, making 35.
        foreach (var (item, price, icon) in new[] { ("ShopBarrier", 20, "ToolBarrier"), ("ShopTime", 20, "ToolTime"), ("ShopMeteor", 30, "ToolMeteor"),
            ("ShopAll", 50, "ToolAll"), ("ShopDiamond", 100, "Diamond5"), ("ShopBoss", 100, "Boss"), ("ShopBomb", 50, "ToolBomb") })
        {
            int gold = Pref("Gold");
            Run("toggle " + item, "click Buy");
            Assert.Equal((gold - price, icon), (Pref("Gold"), Sprite("ToolGetIcon")));
        }
        Assert.Equal((2, 2, 2, 2, 35), (Pref("ToolBarrier"), Pref("ToolTime"), Pref("ToolMeteor"), Pref("ToolAll"), Pref("Diamond")));
        Assert.True(Shown("BombShooter"));
        Run("toggle ShopDiamond");
        // Nine more packs at 100 gold each bring diamonds to 35 + 45 = 80.
        for (int i = 0; i < 9; i++) Run("click Buy");
        Run("click ShopExit", "wait 0.5");
        // Lucky takes 80 to 40 and rises 0 to 5 on its twentieth buy, then is refused with the
        // shop. Attack goes 40 to 20 and is then refused. Bonus goes 20 to 0 (50 to 55), and one
        // more buy changes nothing and opens no shop.
        BuyAttribute("Lucky", 40, 5, false);
        BuyAttribute("Lucky", 40, 5, true);
        BuyAttribute("Attack", 20, 2, false);
        BuyAttribute("Attack", 20, 2, true);
        BuyAttribute("Bonus", 0, 55, false);
        BuyAttribute("Bonus", 0, 55, false);
    }

    [Theory]
    [InlineData(3, 1, 0, 0, 0, "BonusToolAll")]
    [InlineData(6, 1, 1, 0, 0, "BonusToolTime")]
    [InlineData(10, 1, 1, 1, 0, "BonusToolMeteor")]
    [InlineData(11, 1, 0, 0, 1, "BonusToolBarrier")]
    public void CollectRewardsByStageBand(int index, int all, int time, int meteor, int barrier, string icon)
    {
        // Level 2 needs 700, so one key A (690 + 20) reaches level 3; the bonus panel offers 30
        // gold and a tool icon chosen by stage.
        Saved(("Index", index), ("Level", 2), ("Exp", 690), ("Lucky", 0));
        StartPlaying();
        Run("key A", "wait 2.5");
        Assert.True(Shown(icon));
        Assert.Equal("030", string.Concat(Enumerable.Range(0, 3).Select(i => Sprite("LevelBonusGold" + i))));
        Run("click Collect");
        // ToolAll gains one in each case; index 6 adds Time, 10 adds Time and Meteor, and 11 adds
        // Barrier. Gold 100 + 30 = 130, Attack +1, Bonus +5, Lucky +1.
        Assert.Equal((1 + all, 1 + time, 1 + meteor, 1 + barrier), (Pref("ToolAll"), Pref("ToolTime"), Pref("ToolMeteor"), Pref("ToolBarrier")));
        Assert.Equal((130, 2, 55, 1), (Pref("Gold"), Pref("Attack"), Pref("Bonus"), Pref("Lucky")));
    }

    [Fact]
    public void SpinPrizeByTheWheelsStoppingAngle()
    {
        Saved(("SpinChance", 20));
        StartPlaying();
        Run("click ShowSpin");
        var wheel = Component<SpinRotate>("Wheel");
        // Sectors by the wheel's z angle, each checked 0.3 degrees inside both ends.
        foreach (var (from, to, prize) in new (float, float, string)[] { (0, 45, "SilverBox"), (45, 90, "Diamond"), (90, 136, "Gold200"),
            (136, 181.2f, "Egg"), (181.2f, 226.5f, "WoodBox"), (226.5f, 270.8f, "Diamond20"), (270.8f, 315.5f, "Gold50"), (315.5f, 360, "none") })
            foreach (var angle in new[] { from + 0.3f, to - 0.3f })
            {
                int gold = Pref("Gold"), diamond = Pref("Diamond");
                Run("click SpinStart");
                while (wheel.speed > 0.5f) Run("wait 0");
                wheel.transform.rotation = Quaternion.Euler(0, 0, angle);
                Run("wait 0.6");
                Assert.Equal(prize, Shown("SpinBonusGet") ? Sprite("SpinPrize") : "none");
                Assert.Equal((prize == "Gold200" ? 200 : prize == "Gold50" ? 50 : 0, prize == "Diamond20" ? 20 : 0), (Pref("Gold") - gold, Pref("Diamond") - diamond));
                // Box prizes drop gifts: silver box two Gift6, diamond one Gift7, egg one Gift4,
                // wood box two Gift5.
                Assert.Equal((prize == "SilverBox" ? 2 : 0, prize == "Diamond" ? 1 : 0, prize == "Egg" ? 1 : 0, prize == "WoodBox" ? 2 : 0),
                    (Gifts("Gift6"), Gifts("Gift7"), Gifts("Gift4"), Gifts("Gift5")));
                // drain removes the gifts so the next round counts only its own.
                Run("drain", "wait 2");
            }
    }

    [Theory]
    [InlineData(4, 1)]
    [InlineData(5, 2)]
    [InlineData(10, 3)]
    public void BetCapByLevel(int level, int cap)
    {
        // Levels 4, 5 and 10 cap the bet at entry 1, 2 or 3 of 1, 2, 5, 10; four taps always reach
        // the cap.
        Saved(("Level", level));
        StartPlaying();
        Assert.Equal((true, false), (Shown("BetMinMark"), Shown("BetMaxMark")));
        for (int i = 0; i < 4; i++) Run("click BetAdd");
        Assert.Equal(new[] { "Bet1", "Bet2", "Bet5", "Bet10" }[cap], Sprite("BetValue"));
        Assert.Equal((false, true), (Shown("BetMinMark"), Shown("BetMaxMark")));
        Run("click BetReduce");
        // One step below the cap shows the min mark only when the cap is bet 2.
        Assert.Equal((cap == 1, false), (Shown("BetMinMark"), Shown("BetMaxMark")));
        for (int i = 0; i < 4; i++) Run("click BetReduce");
        Assert.Equal("Bet1", Sprite("BetValue"));
        Assert.Equal((true, false), (Shown("BetMinMark"), Shown("BetMaxMark")));
    }

    [Theory]
    [InlineData(7)]
    [InlineData(42)]
    [InlineData(482)]
    [InlineData(4051)]
    [InlineData(40516)]
    [InlineData(405162)]
    public void GoldShowsInTheGroupOfItsDigitCount(int gold)
    {
        Saved(("Gold", gold));
        StartPlaying();
        var digits = gold.ToString();
        // Only GoldValueN for N digits is shown; for example, 4051 uses GoldValue4 with sprites
        // Gold4_0 to Gold4_3.
        for (int n = 1; n <= 6; n++) Assert.Equal(n == digits.Length, Shown("GoldValue" + n));
        Assert.Equal(digits, string.Concat(Enumerable.Range(0, digits.Length).Select(i => Sprite("Gold" + digits.Length + "_" + i))));
    }

    [Fact]
    public void ToolCoolDownLasts10Seconds()
    {
        Saved(("ToolAll", 3));
        StartPlaying();
        Run("click ToolAll", "wait 5");
        Assert.Equal(2, Pref("ToolAll"));
        // Five of the ten seconds gone leaves the bar about half full.
        Assert.InRange(Component<Image>("AllCD").fillAmount, 0.48f, 0.51f);
        // The taps at 5 and 9.7 seconds both fall inside the cooldown, so no charge is spent and
        // the shop stays closed.
        Run("click ToolAll", "wait 4.7", "click ToolAll");
        Assert.Equal(2, Pref("ToolAll"));
        Assert.False(Shown("ShopPanel"));
        Assert.InRange(Component<Image>("AllCD").fillAmount, 0f, 0.02f);
        // Once 10 seconds have passed, a tap spends a charge again.
        Run("wait 0.3", "click ToolAll");
        Assert.Equal(1, Pref("ToolAll"));
    }
}
