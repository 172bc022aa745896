/*
 * Turns text commands into game input. Execute splits a line into words and dispatches on the
 * first one. Each handler finds objects in the loaded scenes, sets Engine input flags or records a
 * contact with Engine.Contact, and then advances the engine with Engine.Frame. StartGame must run
 * before any command, because it registers the scene builders, loads the saved values and builds
 * scene 0. The only state kept between commands is the touched set, which Hit and ContactAll fill
 * and ContactAll prunes. All feedback goes to the console through Say.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns typed commands into what the engine would report: taps, keys, frames, physics contacts
/// and the Android app's messages. Every command but wait, show and prefs runs one frame.
/// </summary>
public class Commands
{
    /// <summary>
    /// Holds every object already sent into a contact by hit, bomb, land, fall or drain. InFlight
    /// skips these, so a coin that has struck a monster is not offered again to hit or land.
    /// Entries are removed only by the pruning at the end of ContactAll, once an object is
    /// destroyed or no longer active in the hierarchy.
    /// </summary>
    readonly HashSet<GameObject> touched = new HashSet<GameObject>();

    /// <summary>Starts the game as the program does: the scenes, the saved values, then scene 0.</summary>
    public static void StartGame(string savePath)
    {
        // Register must come before LoadScene so that index 0 already has a builder. The path is
        // set before Load so that the values are read from savePath.
        Scenes.Register();
        PlayerPrefs.path = savePath;
        PlayerPrefs.Load();
        Engine.LoadScene(0);
    }

    /// <summary>Runs one command line; false when it says quit.</summary>
    public bool Execute(string line)
    {
        // Repeated spaces collapse because empty entries are dropped, so "  click   Play " gives
        // ["click", "Play"]. Only the space character separates words: a tab inside the line stays
        // part of a word.
        var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A blank line or a line starting with # does nothing and keeps the input loop going.
        if (words.Length == 0 || words[0].StartsWith("#")) return true;
        // For one-word commands arg is null, and each handler reports that case through its own
        // lookup (Active prints "name the object").
        string arg = words.Length > 1 ? words[1] : null;
        switch (words[0])
        {
            case "quit": return false;
            case "click": Click(arg, false); break;
            case "press": Click(arg, true); break;
            // Ends a press. The held flag drops and mouseUp is set for the frame that follows.
            case "release": Engine.mouseHeld = false; Engine.mouseUp = true; Engine.Frame(); break;
            case "toggle": Toggle(arg); break;
            case "key": Key(arg); break;
            case "wait":
                // The value is parsed with the invariant culture, so "0.5" works under any locale.
                // A negative or unparsable value only prints the usage message.
                if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var s) && s >= 0) Engine.Run(s);
                else Say("wait takes a number of seconds");
                break;
            // hit uses the first coin InFlight yields. bomb uses the first object tagged Bomb.
            case "hit": Hit(arg, InFlight().FirstOrDefault(), "no coin in flight"); break;
            case "bomb": Hit(arg, GameObject.FindGameObjectWithTag("Bomb"), "no explosion"); break;
            // land sends every coin still in flight to the floor. fall and drain send every Gold
            // and Gift object, whether or not it was shot, to the collector or to the DesTrigger
            // object.
            case "land": ContactAll(InFlight(), GameObject.FindGameObjectWithTag("Floor"), "the floor"); break;
            case "fall": ContactAll(OnBoard(), GameObject.FindGameObjectWithTag("GoldGetTrigger"), "the front collector"); break;
            case "drain": ContactAll(OnBoard(), Find<DesTrigger>()?.gameObject, "the side drain"); break;
            case "send": Send(words); break;
            case "show": Show(arg); break;
            case "prefs": foreach (var p in PlayerPrefs.All) Say(p.Key + "=" + p.Value); break;
            default: Say("unknown command: " + words[0] + " (click, press, release, toggle, key, wait, hit, bomb, land, fall, drain, send, show, prefs, quit)"); break;
        }
        return true;
    }

    static void Say(string text) => Console.WriteLine(text);

    /// <summary>
    /// Looks up an object by name. A null name skips the lookup and prints "name the object"; a
    /// name that finds nothing prints "no active object NAME". Both cases return null.
    /// </summary>
    static GameObject Active(string name)
    {
        var go = name == null ? null : GameObject.Find(name);
        if (go == null) Say(name == null ? "name the object" : "no active object " + name);
        return go;
    }

    // The control on the active object NAME; says so when there is none.
    static T Control<T>(string name, string kind) where T : Component
    {
        // Each failure prints exactly one message. Active reports a missing object, and the kind
        // message appears only when the object exists but lacks T.
        var go = Active(name);
        var control = go?.GetComponent<T>();
        if (go != null && control == null) Say(name + " is not a " + kind);
        return control;
    }

    /// <summary>
    /// A click holds the mouse for one frame, then releases it and fires onClick on a second frame.
    /// That second firing happens only if the button is still active in the hierarchy, so a button
    /// hidden by the first frame does not fire. A press fires onClick at once with the mouse still
    /// held, runs one frame and leaves the mouse held until release.
    /// </summary>
    void Click(string name, bool hold)
    {
        var button = Control<Button>(name, "button");
        if (button == null) return;
        Engine.mouseHeld = true;
        if (hold) { button.onClick.Invoke(); Engine.Frame(); return; }
        Engine.Frame();
        Engine.mouseHeld = false;
        Engine.mouseUp = true;
        if (button.gameObject.activeInHierarchy) button.onClick.Invoke();
        Engine.Frame();
    }

    static void Toggle(string name)
    {
        var toggle = Control<UnityEngine.UI.Toggle>(name, "toggle");
        if (toggle == null) return;
        // Only switches the toggle on. A toggle that is already on is set again, and a frame still
        // runs.
        toggle.isOn = true;
        Engine.Frame();
    }

    static void Key(string name)
    {
        // The match ignores case, so "space" and "Space" both parse. Enum.TryParse also accepts a
        // numeric string as the enum value.
        if (!Enum.TryParse<KeyCode>(name, true, out var key)) { Say("no key " + name); return; }
        Engine.keys.Add(key);
        Engine.Frame();
    }

    /// <summary>
    /// Searches the roots in Engine.Roots order and returns the first T found beneath them, or null
    /// when none exists.
    /// </summary>
    static T Find<T>() where T : Component =>
        Engine.Roots.SelectMany(r => r.GetComponentsInChildren<T>()).FirstOrDefault();

    static IEnumerable<GameObject> Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag);

    IEnumerable<GameObject> InFlight() =>
        Tagged("Gold").Where(g => g.GetComponent<Gold>() is Gold c && c.isShot && !c.isFall && !touched.Contains(g));

    /// <summary>
    /// Includes Gold and Gift objects in any state. ContactAll skips the ones that are null or
    /// inactive.
    /// </summary>
    static IEnumerable<GameObject> OnBoard() => Tagged("Gold").Concat(Tagged("Gift"));

    /// <summary>
    /// The slot is an index into MonsterSpawn.monsterPos, and the monster is that slot's first
    /// child: "hit 3" strikes child 0 of monsterPos[3]. The checks run in order (slot, monster,
    /// other), each with its own message. The contact is recorded only after all three pass.
    /// </summary>
    void Hit(string slot, GameObject other, string none)
    {
        var spawn = Find<MonsterSpawn>();
        if (spawn == null || !int.TryParse(slot, out var i) || i < 0 || i >= spawn.monsterPos.Length) { Say("no slot " + slot); return; }
        var slotTransform = spawn.monsterPos[i].transform;
        var monster = slotTransform.childCount > 0 ? slotTransform.GetChild(0).gameObject : null;
        if (monster == null || !monster.activeInHierarchy) { Say("no monster in slot " + slot); return; }
        if (other == null) { Say(none); return; }
        // The object is marked before the contact, so it stays out of later hit and land commands
        // even if it survives the frame.
        touched.Add(other);
        Engine.Contact(other, monster);
        Engine.Frame();
    }

    void ContactAll(IEnumerable<GameObject> objects, GameObject target, string where)
    {
        if (target == null) { Say(where + " is not there"); return; }
        // The list is taken once, so the empty message and the loop see the same objects. The
        // frame still runs when the list is empty.
        var list = objects.ToList();
        if (list.Count == 0) Say("nothing falls into " + where);
        foreach (var g in list)
        {
            if (g == null || !g.activeInHierarchy) continue;
            touched.Add(g);
            Engine.Contact(g, target);
        }
        // All contacts are queued before a single frame. The pruning after the frame therefore
        // sees whatever that frame destroyed or deactivated.
        Engine.Frame();
        // Only the collector and the drain put coins away; a coin fired again is in flight anew.
        touched.RemoveWhere(g => g == null || !g.activeInHierarchy);
    }

    /// <summary>
    /// words[1] names the object and words[2] the method. Any remaining words are rejoined with
    /// single spaces into one string argument, or "" when there are none. For example, "send X M a
    /// b" calls M on X with "a b".
    /// </summary>
    static void Send(string[] words)
    {
        if (words.Length < 3) { Say("send takes an object and a method"); return; }
        var go = Active(words[1]);
        if (go == null) return;
        go.SendMessage(words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : "");
        Engine.Frame();
    }

    static void Show(string name)
    {
        // With a name, prints the subtree of that active object. Without one, prints every active
        // root.
        if (name != null) { var go = Active(name); if (go != null) Show(go.transform, 0); return; }
        foreach (var root in Engine.Roots) if (root.activeInHierarchy) Show(root.transform, 0);
    }

    /// <summary>
    /// Rounds to two decimals. Adding 0f turns -0 into +0, so a rounded -0.001 prints "0.00"
    /// instead of "-0.00".
    /// </summary>
    static string Number(float value) => (MathF.Round(value, 2) + 0f).ToString("0.00", CultureInfo.InvariantCulture);

    /// <summary>
    /// Prints one line per transform, indented two spaces per level. Extra fields appear only when
    /// they differ from the default: fill and alpha when not 1, and scale when not one. A fill of
    /// 0.5 prints "fill=0.50". A child whose activeSelf is false is skipped along with its whole
    /// subtree.
    /// </summary>
    static void Show(Transform t, int depth)
    {
        var line = new string(' ', depth * 2) + t.name;
        var image = t.GetComponent<Image>();
        if (image != null)
        {
            if (image.sprite != null) line += " sprite=" + image.sprite.name;
            if (image.fillAmount != 1) line += " fill=" + Number(image.fillAmount);
            if (image.color.a != 1) line += " alpha=" + Number(image.color.a);
        }
        var text = t.GetComponent<TextMesh>();
        if (text != null) line += " text=\"" + text.text + "\"";
        var toggle = t.GetComponent<UnityEngine.UI.Toggle>();
        if (toggle != null && toggle.isOn) line += " on";
        if (t.localScale != Vector3.one) line += " scale=" + t.localScale;
        Say(line);
        for (int i = 0; i < t.childCount; i++)
            if (t.GetChild(i).gameObject.activeSelf) Show(t.GetChild(i), depth + 1);
    }
}
