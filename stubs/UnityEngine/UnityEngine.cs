// Stand-in for the Unity engine (UnityEngine): not Unity, only the members the game's scripts
// call, kept plain so that the scripts run outside the editor. Engine.cs runs the frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// The object goes at once here, unlike Unity, which takes any Object and destroys it at
        /// the end of the current frame.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            obj.destroyed = true;
            Engine.objects.Remove(obj);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        /// <summary>Set by the scene: a hidden parent hides this object too.</summary>
        public GameObject parent;
        public readonly Transform transform;
        public readonly List<Component> components = new List<Component>();
        bool active = true;
        internal bool destroyed;

        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            this.parent = parent;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (parent == null || parent.activeInHierarchy);
        public void SetActive(bool value) => active = value;
        public bool CompareTag(string tag) => this.tag == tag;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) => Debug.Log(message);
        /// <summary>
        /// The routine runs to its first yield at once, as in Unity, but no Coroutine is returned.
        /// </summary>
        public void StartCoroutine(System.Collections.IEnumerator routine) => Engine.Resume(routine);
        public void StartCoroutine(string methodName) =>
            StartCoroutine((System.Collections.IEnumerator)GetType().GetMethod(methodName, Engine.Members).Invoke(this, null));
    }

    public class Transform : Component
    {
        public Vector3 position, eulerAngles;

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            // Rodrigues' formula; with Unity's left-handed axes it turns +z towards +x about up.
            float a = angle * MathF.PI / 180, cos = MathF.Cos(a), sin = MathF.Sin(a);
            Vector3 k = axis / axis.magnitude, v = position - point;
            var cross = new Vector3(k.y * v.z - k.z * v.y, k.z * v.x - k.x * v.z, k.x * v.y - k.y * v.x);
            position = point + v * cos + cross * sin + k * ((k.x * v.x + k.y * v.y + k.z * v.z) * (1 - cos));
            eulerAngles = Wrap(eulerAngles + k * angle);
        }

        public void LookAt(Transform target)
        {
            var d = target.position - position;
            float flat = MathF.Sqrt(d.x * d.x + d.z * d.z);
            if (d.magnitude > 0)
                eulerAngles = Wrap(new Vector3(-MathF.Atan2(d.y, flat), MathF.Atan2(d.x, d.z), 0) * (180 / MathF.PI));
        }

        static Vector3 Wrap(Vector3 v) => new Vector3((v.x % 360 + 360) % 360, (v.y % 360 + 360) % 360, (v.z % 360 + 360) % 360);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 down => new Vector3(0, -1, 0);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
        }

        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    /// <summary>
    /// deltaTime is a fixed 0.02 s times the scale, not a measured frame time as in Unity.
    /// </summary>
    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>Frames last 0.02 s.</summary>
        public static float deltaTime => 0.02f * timeScale;
    }

    /// <summary>
    /// Values held in memory and kept in a plain text file, one key=value a line, so they survive a
    /// restart. The file is read once, when it is chosen.
    /// </summary>
    public static class PlayerPrefs
    {
        static string path = "PlayerPrefs.txt";
        static Dictionary<string, string> values = Read();

        public static string file
        {
            get => path;
            set { path = value; values = Read(); }
        }

        static Dictionary<string, string> Read() => File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static int GetInt(string key, int defaultValue = 0) =>
            values.TryGetValue(key, out var value) ? int.Parse(value) : defaultValue;

        /// <summary>
        /// Every SetInt rewrites the whole file at once, where Unity keeps changes in memory until
        /// PlayerPrefs.Save or quitting.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            values[key] = value.ToString();
            File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        /// <summary>The key pressed in this frame, set by whoever drives the engine.</summary>
        public static KeyCode pressed;
        public static bool GetKeyDown(KeyCode key) => pressed == key;
    }

    public static class Application
    {
        public static bool quitRequested;

        /// <summary>
        /// Nothing shuts down here: the flag only ends the example's input loop, where Unity would
        /// quit the running player.
        /// </summary>
        public static void Quit()
        {
            quitRequested = true;
            Debug.Log("Application.Quit");
        }

        /// <summary>
        /// The address is only logged, not opened.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>A sphere at its object's position.</summary>
    public class Collider : Component
    {
        public float radius = 1;
        public bool isTrigger;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public enum RigidbodyConstraints { None = 0, FreezePosition = 14 }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;

        public void MovePosition(Vector3 position)
        {
            if (constraints != RigidbodyConstraints.FreezePosition)
                transform.position = position;
        }
    }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, bool> flags = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => flags[name] = value;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Sprite : Object { }
}
