// The host's part of the Unity engine for this game: it builds the scene that is loaded from the
// project's own scripts, runs the frames through the stand-in (stubs/UnityEngine) and passes on
// the player's keys, clicks and button presses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// Every key, click and press runs one frame of this length. Wait cuts its time into frames of
    /// this length: wait 1 gives 50 frames, and wait 0.01 gives exactly 0.5, which Math.Round
    /// rounds to the even 0, so no frame runs.
    /// </summary>
    public const float FrameSeconds = 0.02f;
    // The UI buttons of the scene by name, each with what its click calls.
    static readonly Dictionary<string, (GameObject button, Action click)> buttons = new Dictionary<string, (GameObject, Action)>();

    /// <summary>
    /// Reset clears the last run's objects, time and random seed before the menu is requested. A
    /// load takes effect at the end of a frame, so Frame(0) completes it and builds the menu with
    /// no time passing and, since deltaTime is 0, no physics step.
    /// </summary>
    public static void Start()
    {
        Host.Reset();
        SceneManager.LoadScene("Menu");
        Frame(0);
    }

    public static string Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Every word after the first is read as an invariant-culture float, and anything else
        // becomes NaN. So the guards below count words, not valid numbers: click 3 x passes, with
        // z as NaN.
        float[] numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray();
        // A blank or all-space line has no words and falls to the empty case, so nothing is
        // printed.
        switch (words.Length > 0 ? words[0] : "")
        {
            case "wait" when numbers.Length == 1:
                Wait(numbers[0]);
                // Only wait answers with the state; the other commands return an empty string,
                // which the caller does not print.
                return State();
            case "key" when words.Length == 2:
                Key(words[1]);
                return "";
            case "click" when numbers.Length == 2:
                Click(numbers[0], numbers[1]);
                return "";
            case "press" when words.Length == 2:
                Press(words[1]);
                return "";
            case "shoot" when numbers.Length == 5:
                Shoot(numbers[0], numbers[1], numbers[2], numbers[3], numbers[4]);
                return "";
            case "":
                return "";
        }
        // Reached by unknown words, and by known ones with the wrong count, such as wait with two
        // numbers.
        return "unknown command: " + line + " (wait S, key NAME, click X Z, press NAME, shoot X Z VX VZ LIFE)";
    }

    static void Frame(float seconds)
    {
        // Build runs after the host has dropped the old scene's objects, so only the new scene is
        // left; its scripts get Start in the next frame.
        if (Host.Frame(seconds))
        {
            Build(SceneManager.GetActiveScene().name);
        }
    }

    public static void Wait(float seconds)
    {
        // Stops early once any frame has asked to quit, so the remaining frames are skipped.
        for (int i = 0; i < Math.Round(seconds / FrameSeconds) && !Application.quitRequested; ++i)
        {
            Frame(FrameSeconds);
        }
    }

    public static void Key(string name)
    {
        // The key counts for this one frame only, because Host.Frame clears Input.keyDown after
        // Update.
        Input.keyDown = name;
        Frame(FrameSeconds);
    }

    public static void Click(float x, float z)
    {
        Input.mouseButtonDown = true;
        // Screen x and y carry world x and z, because the stub camera maps them back one to one.
        Input.mousePosition = new Vector3(x, z, 0);
        Frame(FrameSeconds);
    }

    // A press reaches a button only while it is shown and interactable.
    public static void Press(string name)
    {
        // An unknown name, a hidden button or a non-interactable one skips the click but still
        // runs the frame. A click that does run its action runs it before the frame, outside any
        // Update.
        if (buttons.TryGetValue(name, out var entry) && entry.button.activeInHierarchy && entry.button.GetComponent<Button>().interactable)
        {
            entry.click();
        }
        Frame(FrameSeconds);
    }

    public static void Shoot(float x, float z, float vx, float vz, float life)
    {
        // With no live bullet manager, nothing spawns. Shoot runs no frame, so the bullet first
        // moves in the next one.
        if (ShmupBulletManager.Instance)
        {
            ShmupBulletManager.Instance.Spawn(null, new Vector3(x, 0.5f, z), new Vector3(vx, 0, vz), life);
        }
    }

    // Builds the scene of that name; any other name is an empty scene.
    public static void Build(string scene)
    {
        // Names from the last scene are dropped, so press cannot reach a button that no longer
        // exists.
        buttons.Clear();
        if (scene == "Menu")
        {
            MainButtons menu = new GameObject("Menu").AddComponent<MainButtons>();
            menu.Level1 = "Level1";
            menu.CreditsLevel = "Credits";
            menu.Howtoplay = "HowToPlay";
            AddButton("play", menu.Play, null);
            AddButton("credits", menu.Credits, null);
            AddButton("howto", menu.HowToPlay, null);
        }
        else if (scene == "Credits" || scene == "HowToPlay")
        {
            AddButton("back", new GameObject("Back").AddComponent<Back>().ToMenu, null);
        }
        else if (scene == "Level1")
        {
            BuildLevel();
        }
    }

    /// <summary>
    /// Global is made before the tool, restart, next and menu buttons, because their clicks are
    /// bound to its methods when they are created.
    /// </summary>
    static void BuildLevel()
    {
        GameObject anode = Thing("Anode", -2, 0.5f, 0);
        anode.AddComponent<Collider>().isTrigger = true;
        anode.AddComponent<Anode>();
        GameObject cathode = Thing("Cathode", 2, 0.5f, 0);
        cathode.AddComponent<Collider>().isTrigger = true;
        cathode.AddComponent<Cathode>();

        GameObject ground = Thing("Ground", 0, -0.5f, 0);
        ground.transform.localScale = new Vector3(20, 1, 20);
        ground.AddComponent<Collider>();
        ClickRayCast clicks = ground.AddComponent<ClickRayCast>();
        clicks.BlockingObjs = new[] { anode, cathode };
        clicks.MinSpawnDist = 2;
        SoundManager sounds = ground.AddComponent<SoundManager>();
        sounds.continues = true;
        sounds.SoundSheeps = new[] { new AudioClip { name = "baa1" }, new AudioClip { name = "baa2" } };
        ground.AddComponent<AudioSource>();
        // The stub camera starts click rays at its own height and sends them straight down, so a
        // click at x,z meets the ground at world x,z.
        Thing("Camera", 0, 20, 0).AddComponent<Camera>();

        Global global = new GameObject("Global").AddComponent<Global>();
        global.thisLvl = "Level1";
        global.nextLvl = "Level2";
        global.MenuLvl = "Menu";
        global.presentationTimer = 2;
        // Prefabs stay out of Host.objects, so they get no Start or Update and are not found by
        // tag. Copies made from them keep the Hazard tag and appear in State's hazard lines.
        global.FoodPrefab = Prefab("Food", "Hazard");
        global.FoodPrefab.AddComponent<Collider>();
        global.FoodPrefab.AddComponent<FoodScript>();
        global.FirePrefab = Prefab("Fire", "Hazard");
        global.FirePrefab.AddComponent<Collider>();
        global.BoxPrefab = Prefab("Box", "Hazard");
        global.BoxPrefab.AddComponent<Collider>();
        global.presPannel = new GameObject("PresentationPanel");

        ButtonScript tools = new GameObject("Tools").AddComponent<ButtonScript>();
        // Each tool's click passes its own index in this array, 0 to 2, to Deactivate.
        tools.Buttons = new[]
        {
            AddButton("food", () => { global.SelectFood(); tools.Deactivate(0); }, null),
            AddButton("fire", () => { global.SelectFire(); tools.Deactivate(1); }, null),
            AddButton("box", () => { global.SelectBox(); tools.Deactivate(2); }, null),
        };
        tools.Cooldowns = new float[] { 3, 3, 3 };
        tools.RButton = AddButton("restart", global.Restart, null);
        tools.VictoryPannel = new GameObject("VictoryPanel");
        // Next and menu are children of the victory panel, so they are shown, and can be pressed,
        // only while the panel is active.
        AddButton("next", global.ToNext, tools.VictoryPannel.transform);
        AddButton("menu", global.ToMenu, tools.VictoryPannel.transform);

        GameObject arc = new GameObject("ElectricArc");
        arc.AddComponent<MeshRenderer>();
        arc.AddComponent<ElectricArc>();

        Sheep(-5, 3);
        Sheep(5, 3);
        GameObject wolf = Thing("Wolf", 0, 0.5f, -8);
        wolf.AddComponent<Rigidbody>();
        wolf.AddComponent<Collider>();
        wolf.AddComponent<wolfAI>();
        wolf.AddComponent<wolfBite>();

        ShmupBulletManager bullets = new GameObject("Bullets").AddComponent<ShmupBulletManager>();
        // Bullets are tagged Untagged, so State lists them as bullets, not as hazards.
        bullets.BulletPrefab = Prefab("Bullet", "Untagged");
        ((GameObject)bullets.BulletPrefab).AddComponent<ShmupBullet>();
    }

    static void Sheep(float x, float z)
    {
        GameObject sheep = Thing("Sheep", x, 0.5f, z);
        sheep.tag = "Sheep";
        sheep.AddComponent<Rigidbody>();
        sheep.AddComponent<Collider>();
        sheep.AddComponent<enemy1AI>();
        sheep.AddComponent<WolfFear>().DyingTime = 1;
        sheep.AddComponent<Light>();
        sheep.AddComponent<Glow>().glowing = false;
        // The area is a child of the sheep, so it goes with the sheep when the sheep is destroyed
        // or made inactive, and State finds its Conductivity through GetComponentInChildren.
        GameObject area = Thing("ConectivityArea", x, 0.5f, z);
        area.transform.localScale = new Vector3(3, 1, 3);
        // Setting the parent keeps the world position, so the area stays centred on the sheep at
        // x, 0.5, z.
        area.transform.parent = sheep.transform;
        area.AddComponent<Collider>().isTrigger = true;
        area.AddComponent<Conductivity>();
        area.AddComponent<MeshRenderer>();
    }

    static GameObject Thing(string name, float x, float y, float z)
    {
        GameObject thing = new GameObject(name);
        thing.transform.position = new Vector3(x, y, z);
        return thing;
    }

    // A prefab is kept out of the scene; its copies are in it.
    static GameObject Prefab(string name, string tag)
    {
        GameObject prefab = new GameObject(name) { tag = tag };
        // The GameObject constructor registers every new object in Host.objects, so removing it
        // here leaves the prefab outside the scene.
        Host.objects.Remove(prefab);
        return prefab;
    }

    static GameObject AddButton(string name, Action click, Transform parent)
    {
        GameObject button = new GameObject(name);
        button.AddComponent<Button>();
        button.transform.parent = parent;
        // The Text child is where State reads the button's text from.
        new GameObject("Text").AddComponent<Text>().transform.parent = button.transform;
        // A second button with the same name replaces the first in the lookup.
        buttons[name] = (button, click);
        return button;
    }

    // The scene, the time, then a line for each thing that play changes.
    public static string State()
    {
        // For example: scene Level1 time 1.00 timeScale 1.
        List<string> lines = new List<string> { $"scene {SceneManager.GetActiveScene().name} time {Time.time:F2} timeScale {Time.timeScale}" };
        foreach (Global global in All<Global>())
        {
            lines.Add($"intro panel {Shown(global.presPannel)}, tool {Global.Selected}");
        }
        foreach (ButtonScript tools in All<ButtonScript>())
        {
            foreach (GameObject button in tools.Buttons.Append(tools.RButton))
            {
                string pressable = button.GetComponent<Button>().interactable ? "interactable" : "not interactable";
                lines.Add($"button {button.name} {Shown(button)}, {pressable}, text \"{button.GetComponentInChildren<Text>().text}\"");
            }
            lines.Add($"victory panel {Shown(tools.VictoryPannel)}");
        }
        foreach (ElectricArc arc in All<ElectricArc>())
        {
            lines.Add($"arc {(arc.GetComponent<MeshRenderer>().enabled ? "shown" : "hidden")}");
        }
        foreach (enemy1AI sheep in All<enemy1AI>())
        {
            string glow = sheep.GetComponent<Glow>().glowing ? "glowing" : "not glowing";
            string connected = sheep.gameObject.GetComponentInChildren<Conductivity>().Connected ? "connected" : "not connected";
            lines.Add($"sheep {Place(sheep.gameObject)} {glow}, {connected}");
        }
        foreach (wolfAI wolf in All<wolfAI>())
        {
            lines.Add($"wolf {Place(wolf.gameObject)}");
        }
        foreach (GameObject hazard in GameObject.FindGameObjectsWithTag("Hazard"))
        {
            FoodScript food = hazard.GetComponent<FoodScript>();
            // Only hazards that carry FoodScript add an HP value.
            lines.Add($"hazard {hazard.name} {Place(hazard)}" + (food ? $" HP {food.HP}" : ""));
        }
        foreach (ShmupBullet bullet in All<ShmupBullet>())
        {
            lines.Add($"bullet {Place(bullet.gameObject)}");
        }
        // Sources that never played are skipped, and for the rest only the latest clip is shown.
        foreach (AudioSource audio in All<AudioSource>().Where(a => a.played.Count > 0))
        {
            lines.Add($"last clip played {audio.played.Last().name}");
        }
        return string.Join(Environment.NewLine, lines);
    }

    // The components of that type on the scene's active objects.
    public static IEnumerable<T> All<T>() where T : Component
    {
        // The list is a snapshot taken now. Where(c => c) uses the engine's bool test, so objects
        // without the component and destroyed components are dropped.
        return Host.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).Where(c => c).ToList();
    }

    static string Shown(GameObject o)
    {
        return o.activeInHierarchy ? "shown" : "hidden";
    }

    static string Place(GameObject o)
    {
        return $"at x {o.transform.position.x:F2} y {o.transform.position.y:F2} z {o.transform.position.z:F2}";
    }
}
