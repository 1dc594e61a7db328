// Stand-in for the Unity engine: resources, sound, animation, rendering, saved settings, the log
// and the application. What a player would hear or what leaves the game goes into SceneHost.Events.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text;
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public static class Resources
    {
        static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

        // Host side: a prefab that the game can load by name. It leaves the scene.
        public static void Register(string path, GameObject prefab)
        {
            SceneHost.TakeOut(prefab);
            prefabs[path] = prefab;
        }

        public static Object Load(string path) => Load(path, typeof(Object));

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        // Registered prefabs first, then files under Resources/ beside the program: .json as a
        // TextAsset and .png as a Sprite named after its file. Null where nothing is found.
        public static Object Load(string path, Type type)
        {
            if (prefabs.TryGetValue(path, out var prefab) && type.IsInstanceOfType(prefab)) return prefab;
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (type.IsAssignableFrom(typeof(TextAsset)) && File.Exists(file + ".json"))
                return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file + ".json") };
            if (type.IsAssignableFrom(typeof(Sprite)) && File.Exists(file + ".png"))
                return new Sprite { name = Path.GetFileName(path) };
            return null;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;

        public void Play()
        {
            if (volume > 0f) SceneHost.Events.Add("sound: " + clip?.name + (loop ? " (looping)" : ""));
        }
    }

    public class Animator : Behaviour
    {
        // The last trigger set: the state the animation shows.
        public string trigger;

        public void SetTrigger(string name) { trigger = name; }
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
    }

    public class LineRenderer : Behaviour
    {
        public Vector3 start, end;
        public float widthMultiplier;
        public Color startColor, endColor;

        public void SetPosition(int index, Vector3 position)
        {
            if (index == 0) start = position; else end = position;
        }
    }

    // In memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetString(string key, string value) { values[key] = value; }
        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { SceneHost.Events.Add("log: " + message); }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string identifier = "com.example.wordtrace";

        // The scene ends after this frame.
        public static void LoadLevel(int index) { SceneHost.pendingLoad = index; }

        public static void OpenURL(string url) { SceneHost.Events.Add("url: " + url); }
    }
}
