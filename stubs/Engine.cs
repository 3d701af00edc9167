// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): only what the scripts
// in src/ and the example host call. It draws and plays nothing; what a player would see or hear
// is printed. Engine is the host's side: it keeps the loaded scene and steps its frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using StbImageSharp;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        // As in Unity, a destroyed object tests false.
        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        /// <summary>Deferred: the object goes at the end of the frame once t seconds have passed.</summary>
        public static void Destroy(Object obj, float t = 0f) => Engine.destroys.Add((obj, Engine.now + t));

        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = Engine.Copy(original);
            copy.name = original.name + "(Clone)";
            Engine.Wake(copy);
            return copy;
        }

        public static Object FindObjectOfType(Type type) => Engine.Scene().SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform;
        public bool activeSelf { get; internal set; } = true;

        /// <summary>A new object stands at the scene's root. UI objects all get a RectTransform.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<RectTransform>();
            Engine.roots.Add(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            if (!value) Engine.Disable(this);
            activeSelf = value;
            if (value && Engine.Live(this)) Engine.Wake(this);
        }

        /// <summary>An active object of the scene by name.</summary>
        public static GameObject Find(string name) => Engine.Scene().FirstOrDefault(g => g.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Detach();
                parentTransform = value;
                if (value == null) Engine.roots.Add(gameObject);
                else value.children.Add(this);
            }
        }

        internal void Detach()
        {
            if (parentTransform == null) Engine.roots.Remove(gameObject);
            else parentTransform.children.Remove(this);
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class RectTransform : Transform
    {
        public Vector2 offsetMin, offsetMax;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, live, started;

        /// <summary>Runs to the first yield at once, and on at the end of each frame.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) Engine.routines.Add(routine);
        }

        public static void print(object message) => Console.WriteLine(message);
    }

    public class WaitForEndOfFrame { }

    public class HideInInspector : Attribute { }

    public record struct Vector2(float x, float y);

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 one => new Vector3(1, 1, 1);
    }

    public record struct Rect(float x, float y, float width, float height);

    public record struct Color(float r, float g, float b, float a = 1f);

    public record struct Color32(byte r, byte g, byte b, byte a)
    {
        public static implicit operator Color32(Color c) => new Color32(Byte(c.r), Byte(c.g), Byte(c.b), Byte(c.a));
        static byte Byte(float f) => (byte)Math.Round(Math.Clamp(f, 0f, 1f) * 255f);
    }

    public enum TextureFormat { RGB24 }

    public enum FilterMode { Trilinear }

    public class Texture2D : Object
    {
        public int width, height;
        public FilterMode filterMode;

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>Decodes the PNG, and the texture takes its width and height.</summary>
        public bool LoadImage(byte[] data)
        {
            ImageResult image = ImageResult.FromMemory(data);
            width = image.Width;
            height = image.Height;
            return true;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => new Sprite { texture = texture, rect = rect };
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) => Console.WriteLine("Sound: " + clip?.name + " at volume " + volume);
    }

    public static class Time
    {
        public static float unscaledDeltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Application
    {
        /// <summary>Set by the host: the folder of the saved preferences and drawings.</summary>
        public static string persistentDataPath;
        public static string loadedLevelName;

        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
        public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);
    }

    /// <summary>Kept as key=value lines in a file under persistentDataPath, so values last from one run to the next.</summary>
    public static class PlayerPrefs
    {
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, string> Load() => File.Exists(FilePath)
            ? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        static string Get(string key) => Load().TryGetValue(key, out string value) ? value : null;

        static void Set(string key, string value)
        {
            Dictionary<string, string> prefs = Load();
            prefs[key] = value;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, prefs.Select(p => p.Key + "=" + p.Value));
        }

        public static float GetFloat(string key, float defaultValue) => Get(key) is string v ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static int GetInt(string key, int defaultValue) => Get(key) is string v ? int.Parse(v) : defaultValue;
        public static void SetFloat(string key, float value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetInt(string key, int value) => Set(key, value.ToString());
    }

    /// <summary>
    /// The host's side of the engine: the loaded scene's root objects, the frame loop, deferred
    /// destroys and coroutines. Messages (Awake, OnEnable, Start, Update, OnDisable) are called by
    /// name, private ones too; an exception in one is printed and the frame goes on, as in Unity.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
        internal static List<IEnumerator> routines = new List<IEnumerator>();
        internal static float now;

        /// <summary>Takes a host-built object out of the scene: a prefab is an asset.</summary>
        public static GameObject Asset(GameObject prefab)
        {
            roots.Remove(prefab);
            return prefab;
        }

        /// <summary>One frame: Start before a script's first Update, Update, coroutines, then due destroys.</summary>
        public static void Step(float deltaTime)
        {
            Time.unscaledDeltaTime = deltaTime;
            now += deltaTime;
            List<MonoBehaviour> scripts = Scene().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => m.live).ToList();
            foreach (MonoBehaviour script in scripts.Where(m => !m.started))
            {
                script.started = true;
                Send(script, "Start");
            }
            foreach (MonoBehaviour script in scripts.Where(m => m.live)) Send(script, "Update");
            List<IEnumerator> waiting = routines;
            routines = new List<IEnumerator>();
            foreach (IEnumerator routine in waiting)
                if (routine.MoveNext()) routines.Add(routine);
            foreach (var destroy in destroys.Where(d => d.due <= now).ToList())
            {
                destroys.Remove(destroy);
                if (destroy.obj is GameObject g && !g.destroyed) Remove(g);
                destroy.obj.destroyed = true;
            }
        }

        /// <summary>Unloads every object of the scene; their scripts get OnDisable.</summary>
        public static void Unload()
        {
            roots.ToList().ForEach(Remove);
            destroys.Clear();
            routines.Clear();
        }

        /// <summary>The scene's active objects, parents before their children.</summary>
        internal static IEnumerable<GameObject> Scene() => roots.ToList().SelectMany(Tree);

        static IEnumerable<GameObject> Tree(GameObject g) => g.activeSelf
            ? g.transform.Cast<Transform>().SelectMany(t => Tree(t.gameObject)).Prepend(g)
            : Enumerable.Empty<GameObject>();

        internal static bool Live(GameObject g) => g.activeSelf && (g.transform.parent == null ? roots.Contains(g) : Live(g.transform.parent.gameObject));

        internal static GameObject Copy(GameObject original)
        {
            GameObject copy = new GameObject(original.name) { activeSelf = original.activeSelf };
            foreach (Component component in original.components.Skip(1))
            {
                Component clone = component.Copy();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (Transform child in original.transform) Copy(child.gameObject).transform.parent = copy.transform;
            return copy;
        }

        /// <summary>Awake then OnEnable on each script of an active object and its active children.</summary>
        internal static void Wake(GameObject g)
        {
            if (!g.activeSelf) return;
            foreach (MonoBehaviour script in g.components.OfType<MonoBehaviour>().ToList())
            {
                if (!script.awake)
                {
                    script.awake = true;
                    Send(script, "Awake");
                }
                if (!script.live)
                {
                    script.live = true;
                    Send(script, "OnEnable");
                }
            }
            foreach (Transform child in g.transform) Wake(child.gameObject);
        }

        internal static void Disable(GameObject g)
        {
            foreach (MonoBehaviour script in g.components.OfType<MonoBehaviour>().Where(m => m.live).ToList())
            {
                script.live = false;
                Send(script, "OnDisable");
            }
            foreach (Transform child in g.transform) Disable(child.gameObject);
        }

        /// <summary>Its scripts get OnDisable; it and its children test false and leave the scene.</summary>
        static void Remove(GameObject g)
        {
            Disable(g);
            MarkDestroyed(g);
            g.transform.Detach();
        }

        static void MarkDestroyed(GameObject g)
        {
            g.destroyed = true;
            g.components.ForEach(c => c.destroyed = true);
            foreach (Transform child in g.transform) MarkDestroyed(child.gameObject);
        }

        static void Send(MonoBehaviour script, string message)
        {
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null); }
            catch (Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message); }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Set by the host: builds the named scene's objects, which are woken afterwards.</summary>
        public static Action<string> sceneBuilder;

        public static void LoadScene(string sceneName)
        {
            Engine.Unload();
            Application.loadedLevelName = sceneName;
            sceneBuilder(sceneName);
            foreach (GameObject root in Engine.roots.ToList()) Engine.Wake(root);
        }
    }
}
