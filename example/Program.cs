// The start: does the host's part for the game's scripts, as Unity would. It builds the menu (scene 0) and the levels
// (every scene from 1 up) from blank objects, wires them as the inspector would, runs frames, and turns the commands
// typed on standard input into the button presses, collisions, swipes and drags that the engine would deliver.
// After each command it prints what changed. No game rule is computed here.
using System;
using System.Collections.Generic;
using System.Linq;
using Dreamteck.Splines;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Builds and reports scene 0 before any input is read; the loop then hands each line to Run until
// standard input ends and ReadLine gives null.
Host.Open();
for (string line; (line = Console.ReadLine()) != null;)
    Host.Run(line);

/// <summary>
/// All state is static and carries over from one command to the next; Build resets the contacts and
/// the baseline snapshot whenever a scene loads.
/// </summary>
public static class Host
{
    /// <summary>Each array just long enough for the highest index that the scripts read.</summary>
    static readonly Dictionary<string, int> lengths = new()
    {
        ["Dresses"] = 37, ["otherPlayers"] = 9, ["CareerMoney"] = 61, ["bag"] = 2, ["Astronault"] = 5, ["CEO"] = 4,
        ["FootballP"] = 4, ["Judge"] = 5, ["NBA"] = 4, ["President"] = 4, ["Rapper"] = 5, ["Swat"] = 5, ["Thief"] = 4,
    };
    /// <summary>
    /// Objects now in contact with the player, in order of contact: every frame sends each one
    /// OnTriggerStay, and leave takes the latest one with a given tag.
    /// </summary>
    static readonly List<GameObject> touching = new();
    static Dictionary<string, string> shown = new();
    /// <summary>
    /// Set only by BuildLevel, and scene 0 builds neither, so hit, leave and drag expect a level to
    /// be open.
    /// </summary>
    static GameObject player, draggable;

    public static void Open()
    {
        // Time is static and outlives an earlier run in the same process, such as a previous test,
        // so a pause left at 0 would otherwise carry over.
        Time.timeScale = 1;
        // Must be set before LoadScene, which hands the index to this hook; every later LoadScene
        // from a script also rebuilds through Build.
        SceneManager.load = Build;
        SceneManager.LoadScene(0);
        // This first frame gives the menu's scripts Awake, Start and Update, and Report prints
        // what they changed against the snapshot Build took before them.
        Frame();
        Report();
    }

    public static void Run(string line)
    {
        // Empty entries are dropped, so repeated spaces are harmless, and a blank line has no
        // first word and returns without a frame or a report.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                return;
            case "click":
                // Form: click name method [value]. Every object of that name gets the message, and
                // with no fourth word the value is null. The list is copied first because a
                // handler may load a scene or create and destroy objects.
                foreach (var o in GameObject.all.Where(o => o.name == words[1]).ToList())
                    o.SendMessage(words[2], words.ElementAtOrDefault(3));
                Frame();
                break;
            case "hit":
                Hit(words);
                Frame();
                break;
            case "leave":
                // The latest touched object with that tag gets OnTriggerExit and then no more
                // OnTriggerStay; if there is none, only a frame runs.
                var left = touching.FindLast(o => o.CompareTag(words[1]));
                if (left != null)
                {
                    Contact(left, "OnTriggerExit");
                    touching.Remove(left);
                }
                Frame();
                break;
            case "swipe":
                // Input lasts exactly one frame and is then cleared, so swipe 10 lets Update read
                // Mouse X as 10 once and as 0 afterwards.
                Input.touches = new[] { new Touch { phase = TouchPhase.Moved } };
                Input.axes["Mouse X"] = float.Parse(words[1]);
                Frame();
                Input.touches = new Touch[0];
                Input.axes.Clear();
                break;
            case "drag":
                // Only x comes from the command, and the position stays set after the frame;
                // OnMouseDrag reaches the draggable object before the frame runs.
                Input.mousePosition = new Vector3(float.Parse(words[1]), 0, 0);
                draggable.SendMessage("OnMouseDrag");
                Frame();
                break;
            case "wait":
                // Frames are seconds times 32, rounded: wait 1 runs 32 frames, wait 0.1 runs 3
                // (3.2 rounded) and wait 0.01 runs none.
                for (var i = 0; i < Math.Round(float.Parse(words[1]) / Engine.frame); i++)
                    Frame();
                break;
            default:
                // An unknown command runs no frame and prints no report.
                Console.WriteLine("unknown command: " + line);
                return;
        }
        Report();
    }

    /// <summary>The player runs into a new object tagged as the first word says.</summary>
    static void Hit(string[] words)
    {
        // The object is named and tagged with the first word, so hit mud gives the scripts a
        // collider tagged mud.
        var thing = Make(words[1]);
        var touched = thing;
        switch (words[1])
        {
            case "opera":
                // Form: hit opera type number [type number]. A second pair makes a second gate,
                // and the two gates point at each other through other_collider; only the first one
                // is touched.
                var gate = Gate(thing, words[2], words[3]);
                if (words.Length > 5)
                    (gate.other_collider = Gate(Make("opera"), words[4], words[5])).other_collider = gate;
                break;
            case "shop":
                // Form: hit shop price. The two windows are the running player's own objects, not
                // new blanks.
                var shop = thing.AddComponent<ShopItem>();
                shop.price = Make("price", thing).AddComponent<TextMeshProUGUI>();
                shop.price.text = words[2];
                shop.priceTag = new[] { Make("priceTag0", thing), Make("priceTag1", thing) };
                foreach (var tag in shop.priceTag)
                    tag.AddComponent<MeshRenderer>();
                shop.color = new Color(0, 1, 0);
                shop.moneyless = MoneyHoneyPlayer.instance.MoneyLessWindow;
                shop.change = MoneyHoneyPlayer.instance.ChangeSucessWindow;
                thing.GetComponent<BoxCollider>().enabled = false;
                break;
            case "powerup":
                // The collision goes to a child named pickup, not to the powerup object itself.
                touched = Make("pickup", thing);
                touched.AddComponent<PowerUp>();
                break;
            case "Finish":
                thing.AddComponent<winloss>().winFX = Make("winFX", thing, false);
                break;
        }
        // The new scripts get Awake and Start first, as on a scene load, and Report prints the new
        // object on a line apart from what the collision changes.
        Engine.Begin();
        Report();
        Contact(touched, "OnTriggerEnter");
        // Added after the enter message, so OnTriggerStay starts with the next frame.
        touching.Add(touched);
    }

    static OperationType Gate(GameObject gate, string type, string number)
    {
        var operation = gate.AddComponent<OperationType>();
        // The type must spell a type_operation member exactly, and the number must be an integer.
        operation.type = Enum.Parse<type_operation>(type);
        operation.number = int.Parse(number);
        return operation;
    }

    /// <summary>Both sides of a collision get the message, each with the other's collider.</summary>
    static void Contact(GameObject thing, string message)
    {
        // The touched object hears first, then the player; each gets the other's first Collider,
        // which Make always adds.
        thing.SendMessage(message, player.GetComponent<Collider>());
        player.SendMessage(message, thing.GetComponent<Collider>());
    }

    static void Frame()
    {
        // Destroyed objects test false and are skipped, and the list is copied because a handler
        // may change it; the stay messages go out before the engine's frame.
        foreach (var thing in touching.Where(o => o).ToList())
            Contact(thing, "OnTriggerStay");
        Engine.Frame();
    }

    /// <summary>A blank object with a collider, tagged with its name.</summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var thing = new GameObject(name) { tag = name };
        thing.AddComponent<BoxCollider>();
        thing.transform.parent = parent?.transform;
        // An inactive object's scripts get no Awake, Start or Update until it is made active.
        thing.SetActive(active);
        return thing;
    }

    /// <summary>Fills each unset object and component field of the script with a blank one named after it.</summary>
    static T Wire<T>(T script) where T : Component
    {
        // Only public instance fields that are still null are filled, so anything the caller set
        // beforehand is kept; BuildLevel relies on this to share objects between scripts.
        foreach (var field in typeof(T).GetFields().Where(f => !f.IsStatic && f.GetValue(script) == null))
        {
            var type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
            Func<string, object> blank = type == typeof(GameObject) ? name => Make(name)
                : typeof(Component).IsAssignableFrom(type) ? name => Make(name).AddComponent(type) : null;
            // A field that is neither a GameObject nor a Component, nor an array of either, is
            // left alone.
            if (blank == null)
                continue;
            if (!field.FieldType.IsArray)
            {
                field.SetValue(script, blank(field.Name));
                continue;
            }
            // The array length comes from lengths by field name, and the elements are named field
            // plus index, for example CareerMoney0 to CareerMoney60.
            var array = Array.CreateInstance(type, lengths[field.Name]);
            for (var i = 0; i < array.Length; i++)
                array.SetValue(blank(field.Name + i), i);
            field.SetValue(script, array);
        }
        return script;
    }

    static void Build(int index)
    {
        // Prints the old scene's last changes before its objects are destroyed.
        Report();
        foreach (var thing in GameObject.all.ToList())
            UnityEngine.Object.Destroy(thing);
        touching.Clear();
        if (index == 0)
            Wire(Make("menu").AddComponent<SceneLoad>());
        else
            BuildLevel();
        Console.WriteLine("scene " + index);
        // The new scene becomes the baseline, so its objects are not printed as appearing; only
        // the scene line marks the load.
        shown = Snapshot();
    }

    static void BuildLevel()
    {
        // Every level index from 1 up gets the same objects.
        var ui = Wire(Make("ui").AddComponent<UiManager>());
        Wire(Make("levelnum").AddComponent<levelnum>());
        // Only LevelCom and LevelFail exist here; any other name reaches AudioManager's not-found
        // warning.
        Make("audio").AddComponent<AudioManager>().sounds = new[] { "LevelCom", "LevelFail" }
            .Select(name => new Sound { name = name, clip = new AudioClip { name = name } }).ToArray();
        var camera = Make("camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        draggable = Make("draggable");
        draggable.AddComponent<MouseDrag1>();

        player = Make("player");
        player.tag = "Player";
        var runner = player.AddComponent<MoneyHoneyPlayer>();
        runner.spline = player.AddComponent<SplineFollower>();
        runner.PlayerAnim = new[] { Make("playerAnim", player).AddComponent<Animator>() };
        runner.gaugeImg = Make("gaugeImg", Make("gauge")).AddComponent<Image>();
        // spline, PlayerAnim and gaugeImg are set before Wire, so they stay on the player, its
        // child and a gauge parent instead of becoming new blanks.
        Wire(runner);
        // Wire leaves these windows active, so they are hidden afterwards.
        foreach (var window in new[] { runner.HitWindow, runner.BadWindow, runner.MoneyLessWindow, runner.ChangeSucessWindow })
            window.SetActive(false);
        var goal = player.AddComponent<reached>();
        (goal.winpanel, goal.losspanel, goal.animator) = (ui.winpanel, ui.losspanel, runner.PlayerAnim[0]);
        Wire(goal);
    }

    /// <summary>What a player would see: the HUD, the level, time, the track, and each object and effect.</summary>
    static Dictionary<string, string> Snapshot()
    {
        // Keys are object names, so objects that share a name collapse into the last one listed,
        // and a TextMesh overwrites a Text's .text key on the same object.
        var state = new Dictionary<string, string>
        {
            ["scene"] = SceneManager.GetActiveScene().buildIndex.ToString(),
            ["saved level"] = PlayerPrefs.GetInt("level").ToString(),
            ["ChangeDress"] = PlayerPrefs.GetInt("ChangeDress").ToString(),
            ["timeScale"] = Time.timeScale.ToString(),
        };
        foreach (var o in GameObject.all)
        {
            state[o.name] = o.activeSelf ? "+" : "-";
            if (o.GetComponent<Text>() is { } text)
                state[o.name + ".text"] = text.text;
            if (o.GetComponent<TextMesh>() is { } mesh)
                state[o.name + ".text"] = mesh.text + " " + mesh.color;
            if (o.GetComponent<Image>() is { } image)
                state[o.name + ".fill"] = image.fillAmount + " " + image.color;
            if (o.GetComponent<MeshRenderer>() is { } renderer)
                state[o.name + ".colour"] = renderer.material.color.ToString();
            if (o.GetComponent<ParticleSystem>() is { } particles)
                state[o.name + ".playing"] = particles.isPlaying ? "+" : "-";
            foreach (var flag in o.GetComponent<Animator>()?.bools ?? new())
                state[o.name + "." + flag.Key] = flag.Value ? "+" : "-";
            if (o.GetComponent<SplineFollower>() is { } follower)
            {
                state[o.name + ".speed"] = follower.followSpeed.ToString();
                state[o.name + ".distance"] = o.transform.position.z.ToString();
                state[o.name + ".offset"] = follower.motion.offset.x.ToString();
            }
            if (o.GetComponent<MouseDrag1>())
                state[o.name + ".position"] = $"{o.transform.position.x} {o.transform.position.y} {o.transform.position.z}";
            if (o.GetComponent<ShopItem>())
                state[o.name + ".collider"] = o.GetComponent<BoxCollider>().enabled ? "+" : "-";
        }
        return state;
    }

    /// <summary>Prints what changed since the last report: +name or -name for what shows or hides, else name=value.</summary>
    static void Report()
    {
        var now = Snapshot();
        // A key counts as changed when it is new or its value differs; + and - values print as a
        // sign before the name, other values as name=value.
        var changes = now.Where(p => shown.GetValueOrDefault(p.Key) != p.Value)
            .Select(p => p.Value is "+" or "-" ? p.Value + p.Key : p.Key + "=" + p.Value)
            .Concat(shown.Where(p => p.Value == "+" && !now.ContainsKey(p.Key)).Select(p => "-" + p.Key));
        if (changes.Any())
            Console.WriteLine(string.Join("; ", changes));
        shown = now;
    }
}
