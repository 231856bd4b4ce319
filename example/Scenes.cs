// The engine's part, played on the stand-in in stubs/: the build list, each scene built from the real
// scripts (objects named after the fields they fill, wired as the inspector would, plain boxes for art),
// swipes made as mouse drags, button presses and a status line.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public const float Frame = 1 / 60f;
    static readonly string[] panels = { "MenuPanel", "RateUs", "GameOverPanel", "AdsPanel", "Continue", "NextLevelPanel" };
    static Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();
    static List<MonoBehaviour> scripts = new List<MonoBehaviour>();

    public static void Setup()
    {
        Engine.buildScenes = new[] { "Start", "Tutorial", "Level1", "Level2", "Endless Mode" };
        Engine.buildScene = Build;
    }

    static void Build(string scene)
    {
        made = new Dictionary<string, GameObject>();
        scripts = new List<MonoBehaviour>();
        GameObject camera = Make("Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        foreach (string panel in panels) Make(panel).SetActive(false);
        if (scene != "Start") Add<swipe>(Make("swipe"));
        Add<GameManager>(Make("GameManager"));
        if (scene == "Start")
        {
            Make("Highscore_Score").AddComponent<Text>();
            Add<PopoutRate>(Make("PopoutRate"));
            Add<InterstialAdMob>(Make("InterstialAdMob"));
        }
        else
        {
            Make("Explosion", prefab: true).AddComponent<Destry>();
            Add<BonusAds>(made["AdsPanel"]);
            GameObject player = Make("Player", "Player");
            player.AddComponent<CharacterController>();
            player.AddComponent<MeshRenderer>();
            if (scene == "Endless Mode") Endless(player);
            else Level(player);
        }
        if (scene == "Level2") Add<FinalLevelColor>(camera).ObstacleCol = new Material();
        else Add<ChangeColor>(camera);
        foreach (MonoBehaviour script in scripts) Wire(script);
    }

    /// <summary>Falling straight crashes on the Enemy at y -300; an early swipe to the left misses it and reaches End.</summary>
    static void Level(GameObject player)
    {
        Add<PlayerMovment>(player);
        Add<PlayerCollision>(player);
        Make("TimeShow").AddComponent<Text>();
        Make("WinExplosion", prefab: true).AddComponent<Destry>();
        Add<ItemtoSave>(Make("ItemtoSave"));
        for (int i = 0; i < 9; i++)
        {
            Make("PlayerCharacter" + (i == 0 ? "" : i)).SetActive(false);
            Make("Camera" + (i == 0 ? "" : i)).SetActive(false);
        }
        Box("Enemy", new Vector3(0, -300, 0), new Vector3(10, 10, 10));
        Levizje levizje = Add<Levizje>(Box("Enemy", new Vector3(10, -250, 0), new Vector3(4, 4, 4)));
        levizje.gameObject.AddComponent<Rigidbody>();
        levizje.speed = 5;
        levizje.target = new[] { Make("Target1", at: new Vector3(10, -250, 0)).transform, Make("Target2", at: new Vector3(20, -250, 0)).transform };
        Box("Level5", new Vector3(0, -100, 0), new Vector3(100, 4, 100)).GetComponent<BoxCollider>().isTrigger = true;
        Box("End", new Vector3(0, -400, 0), new Vector3(200, 10, 200));
    }

    /// <summary>Every tile blocks a straight run at its start; a swipe up climbs over them. One obstacle moves beside the track.</summary>
    static void Endless(GameObject player)
    {
        Add<PlayerMovmentEndlessMode>(player);
        Add<EndlessModeCollision>(player);
        Add<StartSpawner>(Make("StartSpawner")).tilePrefabs = new[]
        {
            Box("EndlessEnemy", Vector3.zero, new Vector3(10, 20, 10), "Tile0"),
            Box("EndlessEnemy", Vector3.zero, new Vector3(30, 20, 10), "Tile1"),
        };
        LevizjeEndless levizje = Add<LevizjeEndless>(Box("EndlessEnemy", new Vector3(20, 0, 300), new Vector3(4, 4, 4)));
        levizje.gameObject.AddComponent<Rigidbody>();
        levizje.speed = 10;
        levizje.target = new[] { Make("Target1", at: new Vector3(20, 0, 300)).transform, Make("Target2", at: new Vector3(40, 0, 300)).transform };
    }

    static GameObject Make(string name, string tag = "Untagged", Vector3 at = default, bool prefab = false)
    {
        GameObject made = prefab ? GameObject.Prefab(name) : new GameObject(name);
        made.tag = tag;
        made.transform.position = at;
        return Scenes.made[name] = made;
    }

    /// <summary>A box collider tagged with its name; with a prefab name it is a prefab of that name.</summary>
    static GameObject Box(string tag, Vector3 at, Vector3 size, string prefab = null)
    {
        GameObject box = Make(prefab ?? tag, tag, at, prefab != null);
        box.AddComponent<BoxCollider>().size = size;
        return box;
    }

    static T Add<T>(GameObject owner) where T : MonoBehaviour, new()
    {
        T script = owner.AddComponent<T>();
        scripts.Add(script);
        return script;
    }

    /// <summary>
    /// As the inspector would: each public object field gets the object (or its component)
    /// named like the field, else the script's own component of that type; each colour a distinct value.
    /// </summary>
    static void Wire(MonoBehaviour script)
    {
        int colours = 0;
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            made.TryGetValue(field.Name, out GameObject named);
            if (field.FieldType == typeof(Color)) field.SetValue(script, new Color(colours++ / 20f, 0.5f, 0.5f));
            else if (field.FieldType == typeof(GameObject)) field.SetValue(script, named);
            else if (typeof(Component).IsAssignableFrom(field.FieldType)) field.SetValue(script, (named ?? script.gameObject).GetComponent(field.FieldType));
        }
    }

    public static void Swipe(float dx, float dy)
    {
        Input.mousePosition = new Vector3(500, 500, 0);
        Input.mouseHeld = true;
        Engine.Step(Frame);
        Input.mousePosition += new Vector3(dx, dy, 0);
        Engine.Step(Frame);
        Input.mouseHeld = false;
        Engine.Step(Frame);
    }

    public static void Wait(float seconds)
    {
        for (int frames = (int)Math.Round(seconds / Frame); frames > 0; frames--) Engine.Step(Frame);
    }

    /// <summary>A UI button's click: the public method of that name on the first active script that has one, then a frame.</summary>
    public static bool Press(string button)
    {
        (MonoBehaviour script, MethodInfo method) click = scripts.Where(s => s.gameObject.activeSelf)
            .Select(s => (s, s.GetType().GetMethod(button, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes)))
            .FirstOrDefault(c => c.Item2 != null);
        if (click.method == null) return false;
        click.method.Invoke(click.script, null);
        Engine.Step(Frame);
        return true;
    }

    public static GameObject Find(string name) => made.TryGetValue(name, out GameObject found) ? found : null;

    public static string Status()
    {
        Scene scene = SceneManager.GetActiveScene();
        IEnumerable<string> shown = made.Values.Where(o => o.activeSelf)
            .Select(o => o.GetComponent<Text>() is Text text ? (text.text == "" ? null : o.name + "=" + text.text) : panels.Contains(o.name) ? o.name : null)
            .Where(s => s != null);
        return $"[{scene.name} #{scene.buildIndex}] timeScale {Time.timeScale} player {Find("Player")?.transform.position} | {string.Join(" ", shown)}";
    }
}
