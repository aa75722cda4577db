// The example: plays Unity's part. It builds the game's two scenes in code, as they would stand in
// the editor, runs frames and reads typed commands, one a line (README.md lists them).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
            Command(line);
    }

    public static void Start()
    {
        // Scenes are registered as builders, not built now: Engine runs a builder on every load of
        // its scene, after clearing all objects, so each load starts fresh.
        Engine.scenes["MainMenu"] = MainMenuScene;
        Engine.scenes["GamePlay"] = GamePlayScene;
        SceneManager.LoadScene("MainMenu");
        // Engine.Frame carries out a pending load before anything else, so this first frame builds
        // the main menu and sends its Awake and Start before any command is read.
        Engine.Frame();
    }

    public static void Command(string line)
    {
        // Splitting at the first space only keeps spaces inside the argument; "wait 2.1" gives
        // "wait" and "2.1", and a bare "look" gets an empty argument.
        var words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "click":
                // A button counts only if its object is active and has no active child carrying an
                // Image. That is how a lock laid over a level button blocks it, so "click Level4"
                // fails while Lock4 shows. Of the two buttons named Menu, one under a hidden panel
                // is never matched.
                var button = Engine.objects.FirstOrDefault(o => o.name == argument && o.activeInHierarchy
                    && !Engine.objects.Any(c => c.parent == o && c.activeSelf && c.GetComponent<Image>() != null))?.GetComponent<Button>();
                if (button == null)
                    Console.WriteLine("no button " + argument + " to press");
                else
                    button.onClick();
                // The frame runs even when nothing was pressed, so every command but look and
                // unknown ones moves time on by one frame.
                Engine.Frame();
                break;
            case "key" when argument == "escape":
                // Engine.Frame clears this at its end, so the key counts as pressed for exactly
                // one frame.
                Input.pressed = KeyCode.Escape;
                Engine.Frame();
                break;
            case "drive":
                // The player is put on the named object, and the physics step of the frame below
                // sees the overlap; Find throws when no object has the name.
                Find("Player").GetComponent<Rigidbody>().MovePosition(Find(argument).transform.position);
                Engine.Frame();
                break;
            case "wait":
                // Seconds become whole 0.02 s frames, rounded, so "wait 2.1" runs 105 frames; an
                // argument that is not a number throws out of Command.
                Engine.Run(float.Parse(argument));
                break;
            case "look":
                Console.WriteLine($"scene {Engine.scene}, time scale {Time.timeScale}, audio paused: {AudioListener.pause}");
                Look(null, "");
                break;
            default:
                Console.WriteLine("commands: click NAME, key escape, drive NAME, wait SECONDS, look");
                break;
        }
    }

    static GameObject Find(string name) => Engine.objects.First(o => o.name == name);

    /// <summary>Prints each object that shows under parent, with what a player sees of it.</summary>
    static void Look(GameObject parent, string indent)
    {
        // Recursion goes only into listed objects, so nothing under a hidden parent is printed.
        foreach (var o in Engine.objects.Where(o => o.parent == parent && o.activeSelf))
        {
            string seen = indent + o.name;
            if (o.GetComponent<Text>() is Text text)
                seen += $" \"{text.text}\"";
            if (o.GetComponent<Image>()?.sprite is Sprite sprite)
                seen += " sprite " + sprite.name;
            seen += string.Concat(o.GetComponent<Animator>()?.flags.Select(f => $" {f.Key}={f.Value}") ?? new string[0]);
            seen += string.Concat(o.components.OfType<Behaviour>().Where(b => !b.enabled).Select(b => $" {b.GetType().Name} disabled"));
            if (!o.transform.position.Equals(default(Vector3)))
                seen += " at " + o.transform.position;
            if (!o.transform.eulerAngles.Equals(default(Vector3)))
                seen += " turned " + o.transform.eulerAngles;
            Console.WriteLine(seen);
            Look(o, indent + "  ");
        }
    }

    static GameObject Add(string name, GameObject parent = null, bool active = true, string tag = "Untagged",
        Vector3 at = default, float radius = 0, bool trigger = true)
    {
        var o = new GameObject(name, parent) { tag = tag };
        o.SetActive(active);
        o.transform.position = at;
        // Colliders exist only with a positive radius and default to triggers; only Player and
        // Water are solid, so the player meeting Water is a collision and every other overlap is a
        // trigger.
        if (radius > 0)
        {
            var collider = o.AddComponent<Collider>();
            collider.radius = radius;
            collider.isTrigger = trigger;
        }
        return o;
    }

    static Button AddButton(string name, GameObject parent, Action onClick)
    {
        var button = Add(name, parent).AddComponent<Button>();
        button.onClick = onClick;
        return button;
    }

    /// <summary>Sets each GameObject field of the script to the object of that name, as in the Inspector.</summary>
    static void Wire(MonoBehaviour script)
    {
        // Only GameObject fields declared on the script's own type are set. Find throws for a
        // field with no object of its name, so Wire must come after the whole scene is built.
        foreach (var field in script.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject) && f.DeclaringType == script.GetType()))
            field.SetValue(script, Find(field.Name));
    }

    static void MainMenuScene()
    {
        var canvas = Add("MainMenu");
        var menu = canvas.AddComponent<MainMenu>();
        var panel = Add("MainMenuPanel", canvas);
        AddButton("Play", panel, menu.OnPlay);
        AddButton("RateUs", panel, menu.OnRateUs);
        AddButton("MoreGames", panel, menu.MoreGames);
        AddButton("Exit", panel, menu.OnExit);
        var sound = Add("SoundManager").AddComponent<SoundManager>();
        sound.Sound = AddButton("Sound", panel, sound.musicOnff);
        sound.SoundOn = new Sprite { name = "SoundOn" };
        sound.SoundOff = new Sprite { name = "SoundOff" };
        sound.Sound.gameObject.AddComponent<Image>().sprite = sound.SoundOn;
        sound.audio = new AudioMixer { name = "Mixer" };
        var levels = Add("LevelSelectionPanel", canvas, false);
        // Each level gets its own n, so button LevelN calls onLevelClick(N - 1): indices start at
        // 0, names at 1. Each Lock is a child of its button, which the click command checks.
        levels.AddComponent<LevelsHandlerLock>().LockImages = Enumerable.Range(0, 30).Select(n =>
        {
            var lockImage = Add("Lock" + (n + 1), AddButton("Level" + (n + 1), levels, () => menu.onLevelClick(n)).gameObject);
            lockImage.AddComponent<Image>();
            return lockImage;
        }).ToArray();
        AddButton("Back", levels, menu.BackFromLevels);
        Add("LoadingPanel", canvas, false);
        var quit = Add("QuitPanel", canvas, false);
        AddButton("Yes", quit, menu.OnYes);
        AddButton("No", quit, menu.OnNo);
        Add("Garage").AddComponent<GarageRotate>();
        Wire(menu);
    }

    static void GamePlayScene()
    {
        // With radius 1 here and 2 on the pickup and drop points, the spheres touch while their
        // centres are under 3 apart, so driving onto a point always counts.
        var player = Add("Player", radius: 1, trigger: false);
        var game = player.AddComponent<GamePlay>();
        player.AddComponent<Rigidbody>();
        game.Player = new[] { "FireTruck", "Ambulance", "PoliceVan" }.Select(n => Add(n, player, false)).ToArray();
        var play = Add("PlayPanel");
        game.TimeText = Add("TimeText", play).AddComponent<Text>();
        Add("TimeImage", play).AddComponent<Image>();
        AddButton("Menu", Add("LevelCompletePanel", active: false), game.BackToMenu);
        AddButton("Menu", Add("LevelFailPanel", active: false), game.BackToMenu);
        foreach (var name in "Instruction_Panel_1 Instruction_Panel_2 Instruction_Panel_3 Good_job_Panel Fire_Camera Fire WaterFall Victums Roits".Split(' '))
            Add(name, active: false);
        var pickup = new Vector3(0, 0, 20);
        for (int n = 1; n <= 30; n++)
            Add("Pick_level_" + n, tag: "PickPassenger", at: pickup, radius: 2);
        Add("Drop_Point_1", active: false, tag: "DropPassenger", at: new Vector3(40, 0, 0), radius: 2);
        Add("Drop_Point_2", active: false, tag: "DropPassenger", at: new Vector3(-40, 0, 0), radius: 2);
        Add("Drop_Point_12", active: false, tag: "DropPassenger", at: new Vector3(0, 0, 60), radius: 2);
        Add("Drop_Point_20", active: false, tag: "DropPassenger", at: new Vector3(40, 0, 40), radius: 2);
        // The staff start 4 from the pickup, so their sphere meets StaffTarget's, both 0.5, only
        // once they are within 1 of it.
        var staff = Add("Ambulance_Staff", active: false, at: new Vector3(4, 0, 20), radius: 0.5f);
        staff.AddComponent<MaleMoveAndSit>();
        staff.AddComponent<Animator>();
        Add("StaffTarget", tag: "StaffTarget", at: pickup, radius: 0.5f);
        // With no collider, the cannon takes no part in physics; its script starts disabled, and
        // Engine sends Start and Update only to enabled scripts.
        Add("WaterCanon", tag: "WaterCanon", at: new Vector3(44, 0, 40)).AddComponent<CanonRotate>().enabled = false;
        Add("Water", tag: "Water", at: new Vector3(0, 0, -40), radius: 5, trigger: false);
        Wire(game);
    }
}
