using System;
using System.IO;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the start program does, with a save file of its own and the game's static
/// flags as a fresh start has them, and plays it through the same command reader.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly string save = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".prefs");
    readonly Commands commands = new Commands();
    protected readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(output);
        Restart();
    }

    /// <summary>A new run of the program: no objects, tweens or timers, and the static flags as a fresh process has them.</summary>
    protected static void Restart()
    {
        DOTween.KillAll();
        Engine.Reset();
        PublicData.pause = false;
        PublicData.more = true;
        PublicData.AllCD = PublicData.BarrierCD = PublicData.MeteorCD = PublicData.TimeCD = true;
        PublicData.canBomb = false;
        PublicData.enterCount = true;
        PublicData.boss = false;
        PublicData.isPass = false;
        PublicData.canSetEnterCount = true;
        ShowBet.betValue = 0;
        SystemNotify.isVideoReady = false;
    }

    /// <summary>Writes a save as an earlier run would have left it: today's login done and claimed, unless overridden.</summary>
    protected void Saved(params (string key, int value)[] values)
    {
        var now = DateTime.Now;
        var all = new (string, int)[] { ("Year", now.Year), ("Day", now.DayOfYear), ("Daily", 1), ("Daily1", 1), ("BonusDay", (now - DateTime.MinValue).Days), ("BonusHour", now.Hour),
            ("Gold", 100), ("Diamond", 20), ("Exp", 50), ("Energy", 50), ("Attack", 1), ("Bonus", 50),
            ("ToolAll", 1), ("ToolBarrier", 1), ("ToolTime", 1), ("ToolMeteor", 1), ("EnterGame", 1) }
            .Where(d => !values.Any(v => v.key == d.Item1)).Concat(values);
        File.WriteAllLines(save, all.Select(v => v.Item1 + "=" + v.Item2));
    }

    /// <summary>Starts the program: the loader, then the main scene's title.</summary>
    protected void Start()
    {
        Commands.StartGame(save);
        Run("wait 1");
    }

    /// <summary>Starts and taps Play; the play screen is up once this returns.</summary>
    protected void StartPlaying()
    {
        Start();
        Run("click Play", "wait 2");
    }

    protected void Run(params string[] lines)
    {
        foreach (var line in lines) commands.Execute(line);
    }

    protected static int Pref(string key) => PlayerPrefs.GetInt(key);
    protected static bool Shown(string name) => GameObject.Find(name) != null;
    protected static T Component<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
    protected static string Sprite(string name) => Component<UnityEngine.UI.Image>(name).sprite.name;
    /// <summary>The HP label, "HP/Max", of the monster in a ring slot.</summary>
    protected static string Label(int slot) => GameObject.Find("Slot" + slot).transform.GetChild(0).GetComponentsInChildren<TextMesh>()[0].text;
    protected string Requests => string.Join(" ", output.ToString().Split('\n').Where(l => l.StartsWith("android: saveParam ")).Select(l => l.Substring(19).Trim()));

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(save);
        Assert.Empty(Engine.errors);
    }
}
