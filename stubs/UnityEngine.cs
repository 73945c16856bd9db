// Stand-in for the game engine, a host that is not rebuilt: only what src/, the start and the tests
// call. Engine.Frame runs one frame of the live objects' scripts as the engine does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        // The copy is live, with copies of the original's components, whose Start runs in a later frame.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The copy keeps the original's name in this stub. Unity appends "(Clone)" to it.
            var copy = new GameObject(original.name);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var c in original.components)
            {
                var component = (Component)c.MemberwiseClone();
                component.gameObject = copy;
                component.started = false;
                copy.components.Add(component);
            }
            return copy;
        }
        /// <summary>
        /// Removal happens at once here. Unity delays destruction until after the current Update
        /// loop.
        /// </summary>
        public static void Destroy(GameObject obj) { GameObject.all.Remove(obj); }
        public static void DontDestroyOnLoad(GameObject obj) { obj.kept = true; }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool kept;
        public string name;
        public bool activeSelf = true;
        public Transform transform = new Transform();
        public GameObject(string name) { this.name = name; all.Add(this); }
        /// <summary>
        /// Only the flag changes in this stub. Unity also calls OnEnable or OnDisable on the
        /// object's scripts.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public static GameObject Find(string name) { return all.FirstOrDefault(o => o.activeSelf && o.name == name); }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public bool enabled = true;
        internal bool started;
        public Transform transform => gameObject.transform;
        internal bool Live() => enabled && gameObject.activeSelf && GameObject.all.Contains(gameObject);
        internal void Call(string method)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }
    }

    public class MonoBehaviour : Component { }
    /// <summary>
    /// Play does nothing in this stub. Unity plays the assigned clip.
    /// </summary>
    public class AudioSource : Component { public void Play() { } }
    public class Transform { public Vector3 position; public Quaternion rotation; }
    /// <summary>
    /// Has no fields, so rotations carry nothing in this stub. Unity's Quaternion holds x, y, z and
    /// w.
    /// </summary>
    public struct Quaternion { }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static float Distance(Vector3 a, Vector3 b)
        {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        }
        public static Vector3 MoveTowards(Vector3 from, Vector3 to, float maxDistance)
        {
            float d = Distance(from, to);
            if (d <= maxDistance) return to;
            float f = maxDistance / d;
            return new Vector3(from.x + (to.x - from.x) * f, from.y + (to.y - from.y) * f, from.z + (to.z - from.z) * f);
        }
    }

    public static class Engine
    {
        // A pending scene load, then Start once on each live script, then Update on each.
        public static void Frame(float seconds)
        {
            SceneManager.Apply();
            Time.deltaTime = seconds * Time.timeScale;
            var scripts = GameObject.all.SelectMany(o => o.components).ToList();
            foreach (var c in scripts) if (!c.started && c.Live()) { c.started = true; c.Call("Start"); }
            foreach (var c in scripts) if (c.started && c.Live()) c.Call("Update");
            Input.pressed = null;
        }
    }

    public static class Time { public static float deltaTime, timeScale = 1; }
    public enum KeyCode { Escape }
    public static class Input
    {
        public static KeyCode? pressed;
        public static bool GetKeyDown(KeyCode key) { return pressed == key; }
    }
    public static class Mathf { public static float Floor(float f) { return (float)Math.Floor(f); } }
    public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }
    public static class Application { public static float GetStreamProgressForLevel(int level) { return 1; } }

    // Saved to a file in the working folder, read back on the next run.
    public static class PlayerPrefs
    {
        const string FileName = "playerprefs.txt";
        static Dictionary<string, float> values = File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(l => l.Split(' ')).ToDictionary(p => p[0], p => float.Parse(p[1], CultureInfo.InvariantCulture))
            : new Dictionary<string, float>();
        public static int GetInt(string key) { return (int)GetFloat(key); }
        public static float GetFloat(string key) { return values.GetValueOrDefault(key); }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void Save()
        {
            File.WriteAllLines(FileName, values.Select(p => p.Key + " " + p.Value.ToString(CultureInfo.InvariantCulture)));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }
    public static class SceneManager
    {
        public static string pending;
        /// <summary>
        /// This is a single delegate that takes only the Scene. Unity's sceneLoaded is an event
        /// subscribed with += whose handlers also receive a LoadSceneMode.
        /// </summary>
        public static Action<Scene> sceneLoaded;
        static Scene active;
        public static Scene GetActiveScene() { return active; }
        public static void LoadScene(string name) { pending = name; }
        internal static void Apply()
        {
            if (pending == null) return;
            active.name = pending;
            pending = null;
            GameObject.all.RemoveAll(o => !o.kept);
            sceneLoaded(active);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}
