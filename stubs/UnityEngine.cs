// Stands in for the Unity engine and its UI, scene and TextMesh Pro types: no physics and no renderer.
global using Vector2 = System.Numerics.Vector2;
global using Vector3 = System.Numerics.Vector3;
global using Rect = System.Drawing.RectangleF;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using StbImageWriteSharp;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        /// <summary>
        /// Does nothing in this stub, unlike Unity, where the object is destroyed at the end of the
        /// current frame.
        /// </summary>
        public static void Destroy(Object obj) { }
    }

    public class GameObject : Object
    {
        public static List<GameObject> all = new();
        public string tag;
        public bool activeSelf = true;
        public Transform transform = new();
        List<Component> components = new();

        public GameObject(string name, string tag = "Untagged") { this.name = name; this.tag = tag; all.Add(this); }
        public T AddComponent<T>() where T : Component, new() { var component = new T { gameObject = this }; components.Add(component); return component; }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public IEnumerable<T> GetComponents<T>() => components.OfType<T>();
        public void SetActive(bool value) => activeSelf = value;
        public void SendMessage(string methodName, object value = null) { foreach (var script in GetComponents<MonoBehaviour>()) script.Send(methodName, value); }
        public static GameObject FindGameObjectWithTag(string tag) => all.Find(obj => obj.activeSelf && obj.tag == tag);
    }

    public class Transform
    {
        public Vector3 position;
        public void Translate(Vector3 translation) => position += translation;
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour
    {
        static List<IEnumerator> endOfFrame = new();
        bool awoken;

        public void StartCoroutine(IEnumerator routine) { if (routine.MoveNext()) endOfFrame.Add(routine); }

        internal void Send(string methodName, object value = null)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }

        // One frame, as Unity's player runs it
        internal static void RunFrame()
        {
            var scripts = GameObject.all.Where(obj => obj.activeSelf).SelectMany(obj => obj.GetComponents<MonoBehaviour>()).ToList();
            var fresh = scripts.Where(script => !script.awoken).ToList();
            fresh.ForEach(script => { script.awoken = true; script.Send("Awake"); });
            fresh.ForEach(script => script.Send("Start"));
            scripts.Where(script => script.enabled && script.gameObject.activeSelf).ToList().ForEach(script => script.Send("Update"));
            endOfFrame.RemoveAll(routine => !routine.MoveNext());
            Input.pressed.Clear();
        }
    }

    public class WaitForEndOfFrame { }

    /// <summary>
    /// Only prints the force in this stub; Unity applies it to the body's motion.
    /// </summary>
    public class Rigidbody2D : Component { public void AddForce(Vector2 force) => Console.WriteLine("force " + force); }

    public class Collider2D : Component { }

    public class Collision2D { }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public void Play() { if (!AudioListener.pause) Console.WriteLine("sound " + clip.name); }
    }

    public static class AudioListener { public static bool pause; }

    public enum KeyCode { Space }

    public static class Input
    {
        public static HashSet<object> pressed = new();
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        public static bool GetMouseButtonDown(int button) => pressed.Contains(button);
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// A fixed 1/60 second scaled by timeScale in this stub, unlike Unity, where it is the
        /// measured time of the last frame.
        /// </summary>
        public static float deltaTime => timeScale / 60;
    }

    public static class Random { public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min); }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new();
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Application
    {
        public static string temporaryCachePath => Path.GetTempPath();
        public static void Quit() => Environment.Exit(0);
    }

    public static class Screen { public const int width = 480, height = 800; }

    public enum TextureFormat { RGB24 }

    public class Texture2D : Object
    {
        int width, height;
        byte[] pixels;

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) { this.width = width; this.height = height; pixels = new byte[width * height * 3]; }
        public void ReadPixels(Rect source, int destX, int destY) { } // the screen is blank
        public void Apply() { }
        public byte[] EncodeToPNG() { var png = new MemoryStream(); new ImageWriter().WritePng(pixels, width, height, ColorComponents.RedGreenBlue, png); return png.ToArray(); }
    }

    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
}

namespace UnityEngine.UI
{
    public class Image { public Sprite sprite; }

    public class Button : Component { public Image image = new(); }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Action<int> build;
        /// <summary>
        /// Clears and rebuilds the scene at once in this stub, unlike Unity, where loading
        /// completes in the next frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) { GameObject.all.Clear(); build(sceneBuildIndex); }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour { public string text; }
}
