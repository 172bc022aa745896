/*
 * Builds the prefab templates that the main scene hands to its scripts (effects, coins, gift
 * boxes, pop-ups, daily rewards and monsters) and returns them together in a Kit. Root templates
 * go through Engine.MakePrefab. Later templates hold references to earlier ones, so the build
 * order matters: hitEffect comes before any coin, boxGet before the gifts, and gifts, coin,
 * hpReduce, bossDied and the diamond marks before the monsters. GoldGet, GiftGet and DiamondGet
 * copy the static digits array, which BuildMain fills before calling MakePrefabs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    class Kit
    {
        public GameObject coin, hitEffect, hitFloor, explosion, bossDied, hpReduce, diamondMark, diamond10Mark,
            goldGet, giftGet, diamondGet5, diamondGet10, goldGetEffect, goldFall, bombGet, timeEffect;
        public GameObject[] gifts, boxGet, monsters, dailyGold;
    }

    /// <summary>
    /// Makes a parentless object with an optional tag and returns whatever Engine.MakePrefab gives
    /// back. A requested inactive state is applied to that returned object.
    /// </summary>
    static GameObject Prefab(string name, string tag = null, bool active = true)
    {
        var go = Engine.MakePrefab(Obj(name, null, tag: tag));
        if (!active) go.SetActive(false);
        return go;
    }

    static Kit MakePrefabs()
    {
        var k = new Kit();

        k.hitEffect = Prefab("HitEffect", active: false);
        k.hitEffect.AddComponent<HitEffectRecover>();
        k.hitEffect.AddComponent<Renderer>().material = new Material("HitEffect");

        k.hitFloor = Prefab("HitFloor", active: false);
        k.hitFloor.AddComponent<SoundRecover>();
        Audio(k.hitFloor, "CoinFloor");

        k.explosion = Prefab("Explosion", "Bomb");
        k.explosion.AddComponent<Collider>();
        k.explosion.AddComponent<Renderer>().material = new Material("Explosion");
        k.explosion.AddComponent<DesSelf>().time = 2f;

        k.bossDied = Prefab("BossDiedEffect");
        k.bossDied.AddComponent<DesSelf>().time = 2f;
        k.bossDied.AddComponent<Renderer>().material = new Material("BossDiedEffect");

        k.goldGetEffect = Prefab("GoldGetEffect");
        k.goldGetEffect.AddComponent<DesSelf>().time = 1f;
        k.goldGetEffect.AddComponent<Renderer>().material = new Material("GoldGetEffect");

        k.timeEffect = Prefab("TimeToolEffect");
        k.timeEffect.AddComponent<DesSelf>().time = 1.5f;
        k.timeEffect.AddComponent<Renderer>().material = new Material("TimeToolEffect");

        k.hpReduce = Prefab("HPReduce", active: false);
        k.hpReduce.AddComponent<ShowHPReduce>().text = k.hpReduce.AddComponent<TextMesh>();

        k.diamondMark = Prefab("DiamondMark");
        k.diamondMark.AddComponent<Renderer>().material = new Material("Diamond");
        k.diamond10Mark = Prefab("Diamond10Mark");
        k.diamond10Mark.AddComponent<Renderer>().material = new Material("Diamond10");

        // k.coin keeps the object that Coin built. The SetActive(false) applies only to the object
        // MakePrefab returns.
        k.coin = Coin("Gold", null, k, false);
        Engine.MakePrefab(k.coin).SetActive(false);

        k.goldFall = Prefab("GoldFall");
        k.goldFall.AddComponent<GoldFall>();
        // Places six falling coins under GoldFall on a grid. x = i%3*0.4-0.4 gives -0.4, 0, 0.4; y
        // = i/3*0.3 uses integer division, giving 0 for the first three coins and 0.3 for the last
        // three; z alternates 0 and 0.3. For i = 4 the coin sits at (0, 0.3, 0).
        for (int i = 0; i < 6; i++) Coin("FallCoin" + i, k.goldFall, k, true).At(i % 3 * 0.4f - 0.4f, i / 3 * 0.3f, i % 2 * 0.3f);

        // The four pop-ups are made in this order, and every gift gets this same array as its
        // BoxGet.
        k.boxGet = new[] { "BoxGet5", "BoxGet6", "BoxGet7", "BoxGet8" }.Select(n => PopUp(n)).ToArray();
        k.bombGet = PopUp("BombGet");

        k.gifts = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            // k.gifts[i] has giftValue i+1, so k.gifts[3], used as eggGet and spin.egg, has value
            // 4.
            var g = k.gifts[i] = Prefab("Gift" + (i + 1), "Gift");
            var gift = g.AddComponent<Gift>();
            gift.giftValue = i + 1;
            gift.BoxGet = k.boxGet;
            g.AddComponent<Rigidbody>();
            g.AddComponent<Collider>();
            g.AddComponent<Renderer>().material = new Material("Gift" + (i + 1));
        }

        // The GoldGet template is inactive and tagged GoldGet. It holds three number groups with
        // one, two and three digits, each digit spaced 18 units apart.
        k.goldGet = Prefab("GoldGet", "GoldGet", false);
        var gg = k.goldGet.AddComponent<GoldGet>();
        Img("GoldGetIcon", k.goldGet).gameObject.At(-60, 0);
        gg.num1 = Obj("Num1", k.goldGet);
        gg.num2 = Obj("Num2", k.goldGet);
        gg.num3 = Obj("Num3", k.goldGet);
        // The six digit images are concatenated in group order: index 0 is Num1's digit, 1–2 are
        // Num2's and 3–5 are Num3's.
        gg.image = Digits(gg.num1, "Num1_", 1).Concat(Digits(gg.num2, "Num2_", 2)).Concat(Digits(gg.num3, "Num3_", 3)).ToArray();
        gg.sprite = digits;
        gg.effect = k.goldGetEffect;

        k.giftGet = Prefab("GiftGet", active: false);
        var gift1 = k.giftGet.AddComponent<GiftGet>();
        // Five images in this order: tens, gift icon, plus, gold icon, ones. Both number images
        // start on sprite "0".
        gift1.image = new[] { Img("GiftTens", k.giftGet, "0"), Img("GiftIcon", k.giftGet, "Gift1"), Img("GiftPlus", k.giftGet, "Plus"),
            Img("GiftGoldIcon", k.giftGet, "GoldIcon"), Img("GiftOnes", k.giftGet, "0") };
        gift1.number = digits;
        gift1.gift = Sp("Gift1", "Gift2", "Gift3", "Gift4", "Gift5", "Gift6");
        k.diamondGet5 = DiamondGet("DiamondGet5", "5");
        k.diamondGet10 = DiamondGet("DiamondGet10", "10");

        k.dailyGold = new GameObject[7];
        // Builds seven daily templates. Day d (counting from 0) gets 3 + d/2 coin images, so days
        // one to seven get 3, 3, 4, 4, 5, 5 and 6. Marker pos i sits at (-40i, 60i + 20·(i%2)):
        // pos0 at (0, 0), pos1 at (-40, 80), pos3 at (-120, 200).
        for (int d = 0; d < 7; d++)
        {
            var p = k.dailyGold[d] = Prefab("DailyGoldGet" + (d + 1));
            var dg = p.AddComponent<DailyGoldGet>();
            dg.time = 0.6f;
            var pos = new Transform[6];
            for (int i = 0; i < 6; i++) pos[i] = Obj("pos" + i, p).At(-40 * i, 60 * i + 20 * (i % 2)).transform;
            dg.pos0 = pos[0]; dg.pos1 = pos[1]; dg.pos2 = pos[2]; dg.pos3 = pos[3]; dg.pos4 = pos[4]; dg.pos5 = pos[5];
            dg.gold = Enumerable.Range(0, 3 + d / 2).Select(i => Img("DailyCoin" + i, p, "Coin").gameObject).ToArray();
        }

        k.monsters = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            var go = k.monsters[i] = Prefab("Monster" + i, "Monster");
            var m = go.AddComponent<Monster>();
            go.AddComponent<Collider>();
            go.AddComponent<Renderer>().material = new Material("Monster" + i);
            var ani = m.ani = go.AddComponent<Animator>();
            // Each event is a (state, time, method) tuple on the Died state, with ItemDrop listed
            // at 0.5 and Des at 0.6.
            ani.events.Add(("Died", 0.5f, "ItemDrop"));
            ani.events.Add(("Died", 0.6f, "Des"));
            // The hit sound's AudioSource starts disabled. Audio also adds a SoundController to
            // the monster.
            m.audioSource = Audio(go, "MonsterHit", false);
            m.died = new AudioClip("MonsterDied");
            m.text = Obj("HPLabel", go).At(0, 1.1f).AddComponent<TextMesh>();
            m.sliderHP = Obj("HPBar", go).At(0, 1f);
            m.sliderHP.AddComponent<Renderer>().material = new Material("HPBar");
            m.bossEffect = Obj("BossEffect", go, active: false);
            m.bossEffect.AddComponent<Renderer>().material = new Material("BossEffect");
            m.gift = k.gifts;
            m.gold = k.coin;
            m.HPEffect = k.hpReduce;
            m.bossDiedEffect = k.bossDied;
            // bossDiedEffect and diedEffecf both point to the same bossDied template.
            m.diedEffecf = k.bossDied;
            m.eggGet = k.gifts[3];
            m.diamondGet = k.diamondGet5;
            m.diamond = k.diamondMark;
            m.diamond10 = k.diamond10Mark;
        }
        return k;
    }

    /// <summary>
    /// Shared by the k.coin template and the six FallCoin children. fall sets isFall, which
    /// Commands.InFlight uses to exclude falling coins. Materials and textures follow the order
    /// Gold1, Gold2, Gold5, Gold10, and material 0 is the renderer's starting material. Only
    /// falling coins get freezeRotation.
    /// </summary>
    static GameObject Coin(string name, GameObject parent, Kit k, bool fall)
    {
        var go = Obj(name, parent, tag: "Gold");
        var g = go.AddComponent<Gold>();
        g.material = new[] { "Gold1", "Gold2", "Gold5", "Gold10" }.Select(n => new Material(n)).ToArray();
        g.goldTexture = new[] { "Gold1", "Gold2", "Gold5", "Gold10" }.Select(n => new Texture(n)).ToArray();
        g.hitEffect = k.hitEffect;
        g.speed = 180;
        g.isFall = fall;
        go.AddComponent<Rigidbody>().freezeRotation = fall;
        go.AddComponent<Renderer>().material = g.material[0];
        go.AddComponent<Collider>();
        g.adSource = Audio(go, "CoinShoot", false);
        // Reads back the SoundController that Audio just added, then disables it; the AudioSource
        // itself was also created disabled.
        g.sdContorller = go.GetComponent<SoundController>();
        g.sdContorller.enabled = false;
        return go;
    }

    /// <summary>
    /// Builds an active root template whose Image sprite is named after the template, plus a
    /// BoxGoldGet.
    /// </summary>
    static GameObject PopUp(string name)
    {
        var go = Prefab(name);
        go.AddComponent<Image>().sprite = new Sprite(name);
        go.AddComponent<BoxGoldGet>();
        return go;
    }

    /// <summary>
    /// Builds an inactive GiftGet template with only two images: a "Diamond" icon and the count
    /// sprite ("5" or "10").
    /// </summary>
    static GameObject DiamondGet(string name, string count)
    {
        var go = Prefab(name, active: false);
        var g = go.AddComponent<GiftGet>();
        g.image = new[] { Img(name + "Icon", go, "Diamond"), Img(name + "Count", go, count) };
        g.number = digits;
        g.gift = Sp("Gift1", "Gift2", "Gift3", "Gift4", "Gift5", "Gift6");
        return go;
    }
}
