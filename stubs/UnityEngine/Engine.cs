// Plain stand-in for the Unity engine, written for this project: only the members the operator
// scripts call. The frame loop, renderer and input are in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Quaternion { public static Quaternion identity => default; }

    public class Object
    {
        // Copies the object with its children and components; references into the copied
        // hierarchy point at the copies. Position and rotation are not used (no layout here).
        public static T Instantiate<T>(T original, Vector2 position, Quaternion rotation, Transform parent) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            var src = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copy = Copy(src, map);
            foreach (var p in map)
                if (p.Key is Component c) CopyFields(c, (Component)p.Value, map);
            copy.name = src.name + "(Clone)";
            copy.transform.parent = parent;
            Host.Wake(copy);
            return (T)map[original];
        }

        static GameObject Copy(GameObject g, Dictionary<Object, Object> map)
        {
            var n = new GameObject(g.name) { activeSelf = g.activeSelf };
            map[g] = n;
            foreach (var c in g.comps) map[c] = n.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            foreach (var k in g.kids) Copy(k, map).transform.parent = n.transform;
            return n;
        }

        // Serialized fields only (public or [SerializeField]), as Unity copies them.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (var t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsNotSerialized) continue;
                    var v = f.GetValue(from);
                    // Fields that hold arrays, lists or other non-Object references keep their
                    // constructor values in this stub, whereas Unity also copies serializable
                    // arrays, lists and classes.
                    if (v is Object o) f.SetValue(to, map.TryGetValue(o, out var m) ? m : o);
                    else if (v == null || v is string || v.GetType().IsValueType) f.SetValue(to, v);
                }
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj) => Host.doomed.Add(obj);
    }

    public sealed class GameObject : Object
    {
        public string name;
        internal readonly List<Component> comps = new List<Component>();
        internal readonly List<GameObject> kids = new List<GameObject>();
        internal GameObject parent;
        internal bool dead;

        public GameObject(string name)
        {
            this.name = name;
            comps.Add(transform = new Transform { gameObject = this });
            Host.roots.Add(this);
        }

        public Transform transform { get; private set; }
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && !dead && (parent == null || parent.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) Host.Wake(this);
        }

        public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = (T)Attach(new T());
            Host.Wake(this);
            return c;
        }

        // A Transform (e.g. a RectTransform) replaces the object's transform.
        internal Component Attach(Component c)
        {
            c.gameObject = this;
            if (c is Transform t) comps[0] = transform = t; else comps.Add(c);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;
    }

    public class Transform : Component, IEnumerable
    {
        public Transform parent
        {
            get => gameObject.parent?.transform;
            set
            {
                var g = gameObject;
                (g.parent?.kids ?? Host.roots).Remove(g);
                g.parent = value?.gameObject;
                (g.parent?.kids ?? Host.roots).Add(g);
            }
        }

        public int childCount => gameObject.kids.Count;
        public Transform GetChild(int index) => gameObject.kids[index].transform;
        /// <summary>
        /// Matches only a direct child by its exact name here; Unity's Transform.Find also accepts
        /// a slash-separated path to deeper children.
        /// </summary>
        public Transform Find(string name) => gameObject.kids.FirstOrDefault(k => k.name == name)?.transform;
        public IEnumerator GetEnumerator() => gameObject.kids.Select(k => k.transform).ToList().GetEnumerator();
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class AudioSource : Component
    {
        /// <summary>
        /// Writes a console line instead of playing the source's clip as Unity does; the operator
        /// tests count these lines as rings.
        /// </summary>
        public void Play() => Console.WriteLine("(sound) " + gameObject.name + " plays");
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        /// <summary>
        /// Only stores the two numbers and ignores fullscreen in this stub, while Unity also
        /// changes the player window and its fullscreen mode.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
    }

    // Kept in a file, a "key=value" line each (both URL-escaped): the path in the environment
    // variable UNITY_PLAYERPREFS if set (tests use it), else ~/.config/unity3d/operator/prefs.
    public static class PlayerPrefs
    {
        static string file;
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs
        {
            get
            {
                var f = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "unity3d", "operator", "prefs");
                if (f != file)
                {
                    file = f;
                    prefs = !File.Exists(f) ? new Dictionary<string, string>() : File.ReadAllLines(f).Select(l => l.Split('='))
                        .Where(p => p.Length == 2).ToDictionary(p => Uri.UnescapeDataString(p[0]), p => Uri.UnescapeDataString(p[1]));
                }
                return prefs;
            }
        }

        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static string GetString(string key) => Prefs.TryGetValue(key, out var v) ? v : "";

        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // Rewrites the whole file on every call in this stub; Unity keeps changes in memory
            // until PlayerPrefs.Save or quit.
            File.WriteAllLines(file, prefs.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value)));
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text = ""; }

    public class Toggle : Component { public bool isOn; }

    public class Button : Component
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> calls = new List<Action>();
            public void AddListener(Action call) => calls.Add(call);
            public void Invoke() { foreach (var c in calls.ToList()) c(); }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Has no members in this stub; Unity's SceneManager loads, unloads and queries scenes.
    /// </summary>
    public static class SceneManager { }
}
