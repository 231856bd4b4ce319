// Stand-in for the Unity engine (UnityEngine, SceneManagement, UI): not the engine, only a plain host
// written from what src/ calls, so the game's scripts can run here. No rendering, no real physics.
// The host (the example or a test) sets the build list, builds each scene when it loads and calls
// Engine.Step once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        // Equal when closer than 1e-5, so floating-point remainders don't keep objects apart.
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object other) => other is Vector3 v && this == v;
        public override int GetHashCode() => (x, y, z).GetHashCode();
        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 toTarget = target - current;
            return toTarget.magnitude <= maxDistanceDelta ? target : current + toTarget / toTarget.magnitude * maxDistanceDelta;
        }
    }

    public struct Quaternion { }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public enum CameraClearFlags { Skybox, SolidColor }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static bool quitRequested;
        public static void Quit() => quitRequested = true;
        // No browser here: the address is printed.
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        // Scaled seconds since the host started, kept in double so that sums of frames stay exact enough.
        internal static double time;
    }

    /// <summary>Kept in memory; a missing key reads 0.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, float> values = new Dictionary<string, float>();
        public static int GetInt(string key) => (int)GetFloat(key);
        public static void SetInt(string key, int value) => values[key] = value;
        public static float GetFloat(string key) => values.TryGetValue(key, out float value) ? value : 0;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
        public static int Count => values.Count;
    }

    /// <summary>The mouse as the host sets it for the coming frame; the engine reports a touch the same way.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseHeld;
        internal static bool heldLastFrame;
        public static bool GetMouseButtonDown(int button) => mouseHeld && !heldLastFrame;
        public static bool GetMouseButtonUp(int button) => !mouseHeld && heldLastFrame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original) =>
            Instantiate(original, original.transform.position, original.transform.rotation);

        /// <summary>Copies the object with its components (scripts included, fields as they are) into the scene.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name, false) { tag = original.tag, active = original.active };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component component in original.components.Skip(1))
            {
                copy.Add((Component)component.MemberwiseClone(), false);
            }
            copy.Enter();
            return copy;
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(GameObject obj) => Engine.doomed.Add(obj);

        public static T FindObjectOfType<T>() where T : Component => Engine.Live<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, inScene;
        public string tag = "Untagged";
        public readonly Transform transform;

        /// <summary>Made by the host, the object is in the scene.</summary>
        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool enter)
        {
            this.name = name;
            transform = Add(new Transform(), false);
            if (enter) Enter();
        }

        /// <summary>A prefab stays out of the scene, so its scripts never run; its copies do.</summary>
        public static GameObject Prefab(string name) => new GameObject(name, false);

        public bool activeSelf => active;

        public void SetActive(bool value)
        {
            active = value;
            if (value && inScene) Wake();
        }

        public T AddComponent<T>() where T : Component, new() => Add(new T(), inScene && active);

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.active && o.tag == tag).ToArray();

        internal T Add<T>(T component, bool wake) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour script) script.awake = script.started = false;
            if (wake) Wake();
            return component;
        }

        internal void Enter()
        {
            inScene = true;
            Engine.objects.Add(this);
            if (active) Wake();
        }

        void Wake()
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().Where(s => !s.awake).ToList())
            {
                script.awake = true;
                script.Call("Awake");
            }
        }

        /// <summary>Takes the object out of the scene; its woken scripts get OnDestroy.</summary>
        internal void Leave()
        {
            inScene = false;
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().Where(s => s.awake)) script.Call("OnDestroy");
        }

        /// <summary>Calls the message on every script of the object that has it.</summary>
        internal void Send(string message, object argument)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList()) script.Call(message, argument);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent { get; private set; }
        public void SetParent(Transform newParent) => parent = newParent;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        /// <summary>Runs the routine up to its first yield now; Engine.Step resumes it.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Routine { owner = this, steps = routine });

        internal void Call(string method, params object[] arguments) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
    }

    public class Camera : Behaviour
    {
        public CameraClearFlags clearFlags;
        public Color backgroundColor;
    }

    public class MeshRenderer : Behaviour { }

    public class AudioSource : Behaviour
    {
        public int plays;
        public void Play() => plays++;
    }

    public class Material
    {
        public Color color;
    }

    public class Rigidbody : Component
    {
        public void MovePosition(Vector3 position) => transform.position = position;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal bool Contains(Vector3 point)
        {
            Vector3 offset = point - (transform.position + center);
            return Math.Abs(offset.x) <= size.x / 2 && Math.Abs(offset.y) <= size.y / 2 && Math.Abs(offset.z) <= size.z / 2;
        }
    }

    public class ControllerColliderHit
    {
        public Collider collider;
    }

    public class CharacterController : Collider
    {
        /// <summary>
        /// Moves without being blocked. Entering another active box sends OnControllerColliderHit to the
        /// mover's scripts, or OnTriggerEnter when the box is a trigger.
        /// </summary>
        public void Move(Vector3 motion)
        {
            Vector3 from = transform.position;
            transform.position += motion;
            foreach (BoxCollider box in Engine.Live<BoxCollider>().ToList())
            {
                if (box.gameObject == gameObject || box.Contains(from) || !box.Contains(transform.position)) continue;
                if (box.isTrigger) gameObject.Send("OnTriggerEnter", box);
                else gameObject.Send("OnControllerColliderHit", new ControllerColliderHit { collider = box });
            }
        }
    }

    /// <summary>The host's side of the stand-in: the build list, the scene builder and the frame step.</summary>
    public static class Engine
    {
        public static string[] buildScenes = new string[0];
        public static Action<string> buildScene;
        public static int frame;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static int? pendingScene;
        internal static SceneManagement.Scene activeScene;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double until;
            public int frame;
        }

        internal static IEnumerable<T> Live<T>() => objects.Where(o => o.active && o.inScene).SelectMany(o => o.components.OfType<T>());

        internal static void Resume(Routine routine)
        {
            routines.Remove(routine);
            if (!routine.steps.MoveNext()) return;
            routine.until = Time.time + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
            routine.frame = frame;
            routines.Add(routine);
        }

        /// <summary>
        /// One frame: a requested scene load, Start then Update on enabled scripts of active objects,
        /// due coroutines, then the frame's Destroy calls.
        /// </summary>
        public static void Step(float seconds)
        {
            if (pendingScene is int index)
            {
                pendingScene = null;
                foreach (GameObject old in objects) old.Leave();
                objects.Clear();
                routines.Clear();
                activeScene = new SceneManagement.Scene { name = buildScenes[index], buildIndex = index };
                buildScene(activeScene.name);
            }
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> scripts = Live<MonoBehaviour>().Where(s => s.enabled).ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started))
            {
                script.started = true;
                script.Call("Start");
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (script.enabled && script.gameObject.active && script.gameObject.inScene) script.Call("Update");
            }
            // Coroutines stop with their object: destroyed or switched off.
            routines.RemoveAll(r => !r.owner.gameObject.active || !r.owner.gameObject.inScene);
            foreach (Routine routine in routines.Where(r => r.frame < frame && r.until <= Time.time).ToList())
            {
                if (routines.Contains(routine)) Resume(routine);
            }
            foreach (GameObject gone in doomed) gone.Leave();
            objects.RemoveAll(doomed.Contains);
            doomed.Clear();
            Input.heldLastFrame = Input.mouseHeld;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    /// <summary>A load takes place at the start of the next frame, as in the engine.</summary>
    public static class SceneManager
    {
        public static Scene GetActiveScene() => Engine.activeScene;

        public static void LoadScene(string sceneName) => LoadScene(Array.IndexOf(Engine.buildScenes, sceneName));

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= Engine.buildScenes.Length)
            {
                Debug.Log("Scene " + sceneBuildIndex + " couldn't be loaded: it is not in the build list");
                return;
            }
            Engine.pendingScene = sceneBuildIndex;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}
