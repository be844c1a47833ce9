// A plain stand-in for the Unity engine, which can't be had here. It holds only the members that
// the game's scripts in src/ call, and the few that the host (example/ and tests/) needs to drive
// them: the host builds each scene, sets the frame's time and input, and calls Start, Update and
// FixedUpdate through SendMessage. Nothing is drawn and no sound is played.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>A clone of a GameObject: its name and position, in the active scene.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject objecto = original as GameObject;
            GameObject copia = new GameObject(objecto.name);
            copia.transform.position = objecto.transform.position;
            return copia as T;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) { Debug.Log(message); }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        public Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            SceneManager.GetActiveScene().objects.Add(this);
        }

        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        /// <summary>Its own components first, then its children's.</summary>
        public T GetComponentInChildren<T>()
        {
            T component = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (component == null) component = child.gameObject.GetComponentInChildren<T>();
            }
            return component;
        }

        /// <summary>Calls the method of that name on each of its components, private ones too.</summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToList())
            {
                component.GetType()
                    .GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(component, null);
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        public void SetParent(Transform p)
        {
            parent = p;
            p.children.Add(this);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Material
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }

        public Vector2 GetTextureOffset(string name) { return offsets.GetValueOrDefault(name); }
    }

    /// <summary>A blank placeholder: there are no sound files.</summary>
    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        /// <summary>The clip last played, for the host to show.</summary>
        public AudioClip lastPlayed;

        public void PlayOneShot(AudioClip clip) { lastPlayed = clip; }
    }

    public static class Debug
    {
        /// <summary>The log goes to standard error, apart from what the screen shows.</summary>
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>From min to max, max excluded.</summary>
        public static int Range(int min, int max) { return generator.Next(min, max); }
    }

    public static class Time
    {
        /// <summary>Set by the host each frame.</summary>
        public static float deltaTime;
    }

    public static class Input
    {
        /// <summary>The mouse button that went down this frame, set by the host; -1 for none.</summary>
        public static int mouseButtonDown = -1;

        public static bool GetMouseButtonDown(int button) { return button == mouseButtonDown; }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android
    }

    public static class Application
    {
        public static RuntimePlatform platform;
        /// <summary>The program's folder, where the build put StreamingAssets.</summary>
        public static string dataPath = AppContext.BaseDirectory.TrimEnd('/');
        public static string persistentDataPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config/unity3d/EAgora");
    }

    /// <summary>Reads the ENTRY of a jar:file://APK!/ENTRY URL from that zip file; no bytes when it isn't there.</summary>
    public class WWW
    {
        public bool isDone;
        public byte[] bytes = new byte[0];

        public WWW(string url)
        {
            string[] parts = url.Substring("jar:file://".Length).Split("!/");
            using (ZipArchive apk = ZipFile.OpenRead(parts[0]))
            {
                ZipArchiveEntry entry = apk.GetEntry(parts[1]);
                if (entry != null)
                {
                    using (Stream stream = entry.Open())
                    using (MemoryStream memory = new MemoryStream())
                    {
                        stream.CopyTo(memory);
                        bytes = memory.ToArray();
                    }
                }
            }
            isDone = true;
        }
    }

    /// <summary>Kept in persistentDataPath/PlayerPrefs.txt, one key=value a line, read and written on each call.</summary>
    public static class PlayerPrefs
    {
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, string> Read()
        {
            if (!File.Exists(FilePath)) return new Dictionary<string, string>();
            return File.ReadAllLines(FilePath).Select(line => line.Split('=', 2)).ToDictionary(p => p[0], p => p[1]);
        }

        public static int GetInt(string key)
        {
            return Read().TryGetValue(key, out string value) ? int.Parse(value) : 0;
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, string> prefs = Read();
            prefs[key] = value.ToString();
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public class Scene
    {
        public string name;
        internal readonly List<GameObject> objects = new List<GameObject>();

        public GameObject[] GetRootGameObjects()
        {
            return objects.Where(o => o.transform.parent == null).ToArray();
        }
    }

    public static class SceneManager
    {
        static Scene active = new Scene { name = "" };

        public static Scene GetActiveScene() { return active; }

        /// <summary>Makes a new, empty scene of that name the active one; building it is the host's part.</summary>
        public static void LoadScene(string sceneName) { active = new Scene { name = sceneName }; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class InputField : Component
    {
        public string text;
    }

    public class Dropdown : Component
    {
        public class OptionData
        {
            public string text;
        }

        public List<OptionData> options = new List<OptionData>();
        public Text captionText;
        int chosen;

        /// <summary>Shows the chosen option's text in captionText.</summary>
        public int value
        {
            get { return chosen; }
            set
            {
                chosen = value;
                captionText.text = options[value].text;
            }
        }
    }
}
