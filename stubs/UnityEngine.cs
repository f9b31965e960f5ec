// Stand-in for the Unity engine (UnityEngine and its UI, SceneManagement and Audio namespaces): only the members
// that the game's scripts use, plus Engine, through which a host runs frames and hands on events. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>A destroyed or unset object tests false.</summary>
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        /// <summary>Removes an object, its components and its children.</summary>
        public static void Destroy(Object o)
        {
            // Removal happens at once here, while Unity delays Destroy until after the current
            // Update loop.
            if (o is GameObject go)
            {
                foreach (var child in GameObject.all.Where(c => c.transform.parent == go.transform).ToList())
                    Destroy(child);
                GameObject.all.Remove(go);
                go.components.ForEach(c => c.destroyed = true);
            }
            o.destroyed = true;
        }
    }

    public class GameObject : Object
    {
        /// <summary>The open scene's objects.</summary>
        public static readonly List<GameObject> all = new();
        /// <summary>
        /// Any string is accepted here, while Unity throws when a tag is set that is not defined in
        /// the project.
        /// </summary>
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new();
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            transform = AddComponent<Transform>();
        }

        /// <summary>
        /// No OnEnable or OnDisable is called here, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string value) => tag == value;
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>Calls the method so named, with the value if it takes one, on each script of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(script, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        /// <summary>Searches this object first, then its children.</summary>
        public T GetComponentInChildren<T>() where T : Component =>
            GetComponent<T>() ?? GameObject.all.Where(o => o.transform.parent == transform)
                .Select(o => o.transform.GetComponentInChildren<T>()).FirstOrDefault(c => c is not null);
    }

    public class Transform : Component
    {
        /// <summary>
        /// Setting the parent here keeps localPosition, so the world position shifts; Unity's
        /// parent setter keeps the world position.
        /// </summary>
        public Transform parent;
        public Vector3 localPosition;

        public Vector3 position
        {
            get => parent ? parent.position + localPosition : localPosition;
            set => localPosition = parent ? value - parent.position : value;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Runs the routine to its first yield at once; Engine.Frame resumes it.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>
    /// Not a Unity type: the host's side of the player loop. Each frame lasts a 32nd of a second.
    /// </summary>
    public static class Engine
    {
        public const float frame = 1f / 32;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new();

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
        }

        internal static void Call(MonoBehaviour script, string methodName, object value = null)
        {
            var method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
        }

        static List<MonoBehaviour> Scripts() =>
            GameObject.all.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        /// <summary>Awake, then Start, for each script of an active object that has not had them, as a scene load does.</summary>
        public static void Begin()
        {
            foreach (var script in Scripts().Where(s => !s.awoken))
            {
                script.awoken = true;
                Call(script, "Awake");
            }
            // Start is called here even on disabled scripts, while Unity calls Start only on
            // enabled ones.
            foreach (var script in Scripts().Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
        }

        /// <summary>One frame: scaled time moves on, Update runs on enabled scripts, and due coroutines resume.</summary>
        public static void Frame()
        {
            Time.deltaTime = frame * Time.timeScale;
            Time.time += Time.deltaTime;
            Begin();
            foreach (var script in Scripts())
                if (script && script.enabled && script.gameObject.activeInHierarchy)
                    Call(script, "Update");
            foreach (var due in routines.Where(r => r.at <= Time.time).ToList())
            {
                routines.Remove(due);
                // Only a destroyed owner ends its routines here; Unity also stops coroutines when
                // the owner's GameObject is deactivated.
                if (due.owner)
                    Step(due.owner, due.routine);
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1, deltaTime, time;
    }

    public enum TouchPhase { Moved }

    public struct Touch
    {
        public TouchPhase phase;
    }

    /// <summary>The host sets the touches, axes and mouse position for a frame.</summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static readonly Dictionary<string, float> axes = new();
        public static Vector3 mousePosition;
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    }

    /// <summary>Ints kept in a small file, so that they outlive the program.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints;

        public static string file
        {
            get;
            set => (field, ints) = (value, null);
        } = "playerprefs.txt";

        static Dictionary<string, int> Ints => ints ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new();

        public static int GetInt(string key, int defaultValue = 0) => Ints.GetValueOrDefault(key, defaultValue);

        public static void SetInt(string key, int value)
        {
            if (Ints.TryGetValue(key, out var old) && old == value)
                return;
            Ints[key] = value;
            File.WriteAllLines(file, Ints.Select(p => p.Key + "=" + p.Value));
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red => new(1, 0, 0);
        public static Color cyan => new(0, 1, 1);
        public static Color black => new(0, 0, 0);
        public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)Math.PI * 2f / 360f;
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    }

    public static class Random
    {
        static readonly System.Random random = new();

        /// <summary>Leaves out max.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
        /// <summary>
        /// The result here never reaches max, while Unity's float Range includes max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
    }

    /// <summary>The device: a vibration is logged.</summary>
    public static class Handheld
    {
        public static void Vibrate() => Debug.Log("Handheld: vibrate");
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }
    public class Rigidbody : Component { }

    public class Material : Object
    {
        public Color color;
    }

    public class Renderer : Component
    {
        public Material material = new();
    }

    public class MeshRenderer : Renderer { }

    public class TextMesh : Component
    {
        public string text;
        public Color color;
    }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, bool> bools = new();
        public void SetBool(string name, bool value) => bools[name] = value;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    /// <summary>A screen pixel is a world unit, counted from the camera's position.</summary>
    public class Camera : Behaviour
    {
        public static Camera main => GameObject.all.FirstOrDefault(o => o.CompareTag("MainCamera"))?.GetComponent<Camera>();
        public Vector3 WorldToScreenPoint(Vector3 position) => position - transform.position;
        public Vector3 ScreenToWorldPoint(Vector3 position) => position + transform.position;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1, pitch = 1;
        public Audio.AudioMixerGroup outputAudioMixerGroup;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log($"AudioSource: {clip.name} at volume {volume} and pitch {pitch}");
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object { }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public float fillAmount;
        public Color color;
    }

    public class Slider : Component { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        static Scene active;

        /// <summary>Not a Unity member: the host destroys the open scene's objects and builds the scene so numbered.</summary>
        public static Action<int> load;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(int sceneBuildIndex)
        {
            active.buildIndex = sceneBuildIndex;
            // The load happens at once, inside the caller, while Unity's LoadScene completes on
            // the next frame.
            load?.Invoke(sceneBuildIndex);
        }
    }
}
