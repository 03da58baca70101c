// Stand-in for the Unity engine: a plain replacement that lets the game's scripts run outside the
// engine. Only the members the scripts call, plus the few the start and the tests use to look at
// the screen. Every object is a root object of the one loaded scene; no scene file is read, so
// GameObject.Find makes the objects the scripts look up, and time passes only through Time.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
    }

    public static class Screen
    {
        public static bool autorotateToPortrait = true;
    }

    public static class Time
    {
        public static float time { get; private set; }

        /// <summary>
        /// Stand-in only: runs one frame of the given length, resuming the coroutines, then the
        /// tweens.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            time += deltaTime;
            MonoBehaviour.ResumeCoroutines();
            DG.Tweening.Tween.UpdateAll(deltaTime);
        }
    }

    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        /// <summary>A destroyed object compares equal to null, as in the engine.</summary>
        static bool IsNull(Object o) => (object)o == null || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => this == other as Object;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Keeps the whole GameObject of the target through scene loads.</summary>
        public static void DontDestroyOnLoad(Object target) =>
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            SceneManager.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) => activeSelf = value;

        /// <summary>The active object of that name, made in the current scene where none is.</summary>
        public static GameObject Find(string name) =>
            SceneManager.objects.Find(o => o.activeSelf && o.name == name) ?? new GameObject(name);

        public T GetComponent<T>() where T : Component => TryGetComponent(out T found) ? found : (T)AddComponent(typeof(T));

        public bool TryGetComponent<T>(out T component) where T : Component
        {
            component = (T)components.Find(c => c is T);
            return component != null;
        }

        internal Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        internal void Destroy()
        {
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
            SceneManager.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class Transform : Component
    {
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 localEulerAngles;
        public Vector3 position;

        public int GetSiblingIndex() => SceneManager.objects.IndexOf(gameObject);

        public void SetSiblingIndex(int index)
        {
            SceneManager.objects.Remove(gameObject);
            SceneManager.objects.Insert(index, gameObject);
        }
    }

    public class MonoBehaviour : Component
    {
        static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();

        /// <summary>Runs the routine to its first yield now, then one step a frame.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add((this, routine));
        }

        internal static void ResumeCoroutines()
        {
            foreach (var running in coroutines.ToArray())
                if (running.owner == null || !running.routine.MoveNext())
                    coroutines.Remove(running);
        }
    }

    public class Canvas : Component { }

    public class Camera : Component
    {
        public static Camera main => GameObject.Find("Main Camera").GetComponent<Camera>();
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            GameObject shot = new GameObject("One shot audio");
            shot.transform.position = position;
            AudioSource source = shot.GetComponent<AudioSource>();
            source.clip = clip;
            source.volume = volume;
            source.Play();
        }
    }

    /// <summary>Reads the placeholder files under Resources beside the game's build.</summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            Object loaded = File.Exists(file + ".png") ? new Sprite() : File.Exists(file + ".wav") ? new AudioClip() : null;
            if (loaded != null)
                loaded.name = Path.GetFileName(path);
            return loaded;
        }

        public static Object Load(string path, Type type)
        {
            Object loaded = Load(path);
            return type.IsInstanceOfType(loaded) ? loaded : null;
        }

        public static T Load<T>(string path) where T : Object => Load(path) as T;
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Button : Component
    {
        public UnityEvent onClick = new UnityEvent();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke() => listeners.ForEach(call => call());
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }

        public GameObject[] GetRootGameObjects() => SceneManager.objects.ToArray();
    }

    public static class SceneManager
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static string active;

        public static Scene GetActiveScene() => new Scene { name = active };

        /// <summary>
        /// Destroys the scene's objects but those kept on load, then makes the new scene's scripted
        /// object, carrying the game's script named like the scene, and starts it.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            objects.FindAll(o => !o.kept).ForEach(o => o.Destroy());
            active = sceneName;
            Type script = Type.GetType(sceneName.Replace(" ", "") + ", Assembly-CSharp", true);
            Component component = new GameObject(sceneName).AddComponent(script);
            script.GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
