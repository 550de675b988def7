// Stand-in for the Unity engine, which cannot be had here. It is not the engine: it holds only the
// members that src/, the example and the tests call, and does for real the part of the engine's
// work that the letter screen rests on (scene objects and components, Start and Update, coroutines,
// Invoke, Destroy, scaled time, PlayerPrefs and input). A host runs it frame by frame through
// Engine.RunFrame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// The engine's frame loop and the loaded scene, for the host that runs the screen.
    /// </summary>
    public static class Engine
    {
        /// <summary>
        /// Every GameObject of the loaded scene: made with new or Instantiate, until destroyed.
        /// </summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Due> schedule = new List<Due>();
        /// <summary>
        /// Game time: the sum of each frame's length times Time.timeScale.
        /// </summary>
        static float now;

        /// <summary>
        /// A coroutine step, Invoke or Destroy waiting for its time. key is the coroutine's own
        /// enumerator, or null.
        /// </summary>
        sealed class Due
        {
            public float time;
            public object key;
            public Action action;
        }

        /// <summary>
        /// Empties the scene for a new one to be laid out: objects, behaviours, everything waiting,
        /// the scene asked for and the clock.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            behaviours.Clear();
            schedule.Clear();
            now = 0;
            SceneManager.loadedScene = null;
        }

        /// <summary>
        /// Runs one frame of the given length: Start once before the first Update of each behaviour
        /// on an active object, Update, then in time order the coroutine steps, Invokes and Destroys
        /// that are due. The input that the host set is cleared after the frame.
        /// </summary>
        public static void RunFrame(float seconds)
        {
            now += seconds * Time.timeScale;
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.gameObject.activeSelf)
                {
                    if (!behaviour.started)
                    {
                        behaviour.started = true;
                        Call(behaviour, "Start");
                    }
                    Call(behaviour, "Update");
                }
            }
            while (true)
            {
                Due next = null;
                foreach (Due due in schedule)
                {
                    if (due.time <= now && (next == null || due.time < next.time))
                    {
                        next = due;
                    }
                }
                if (next == null)
                {
                    break;
                }
                schedule.Remove(next);
                next.action();
            }
            Input.touches = new Touch[0];
            Input.keysHeld.Clear();
        }

        internal static void Schedule(float delay, object key, Action action)
        {
            schedule.Add(new Due { time = now + delay, key = key, action = action });
        }

        /// <summary>
        /// Runs a coroutine up to its next yield, and has it resume once its WaitForSeconds is over.
        /// </summary>
        internal static void Step(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                Schedule(((WaitForSeconds)routine.Current).seconds, routine, () => Step(routine));
            }
        }

        internal static void Stop(IEnumerator routine)
        {
            schedule.RemoveAll(due => due.key == routine);
        }

        /// <summary>
        /// Calls a method by name, private ones too, as the engine calls Start, Update and Invoke.
        /// </summary>
        internal static void Call(object target, string methodName)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// A copy of the object in the scene, named as the engine names clones.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            GameObject clone = new GameObject(original.name + "(Clone)");
            clone.SetActive(original.activeSelf);
            return clone;
        }

        /// <summary>
        /// Removes the object from the scene once t seconds of game time have passed. Null is
        /// ignored.
        /// </summary>
        public static void Destroy(GameObject obj, float t)
        {
            if (obj != null)
            {
                Engine.Schedule(t, null, () => Engine.objects.Remove(obj));
            }
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Engine.behaviours.Add(behaviour);
            }
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Runs the coroutine at once up to its first yield.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Step(routine);
        }

        /// <summary>
        /// Stops only the very enumerator handed in; a freshly made one matches nothing.
        /// </summary>
        public void StopCoroutine(IEnumerator routine)
        {
            Engine.Stop(routine);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.Schedule(time, null, () => Engine.Call(this, methodName));
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Scales game time: at 0 the waits, Invokes and Destroys stand still, while Update still
        /// runs.
        /// </summary>
        public static float timeScale { get; set; } = 1;
    }

    /// <summary>
    /// Kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return ints.GetValueOrDefault(key);
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }

    /// <summary>
    /// What the host sets for one frame; Engine.RunFrame clears it after the frame.
    /// </summary>
    public static class Input
    {
        public static Touch[] touches { get; set; } = new Touch[0];
        public static readonly List<KeyCode> keysHeld = new List<KeyCode>();

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static bool GetKey(KeyCode key)
        {
            return keysHeld.Contains(key);
        }
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public enum TouchPhase
    {
        Began,
        Ended
    }

    public enum KeyCode
    {
        Escape
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude
        {
            get { return MathF.Sqrt(x * x + y * y + z * z); }
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }

    public static class Mathf
    {
        /// <summary>
        /// 1 for zero and above, -1 below, as the engine's.
        /// </summary>
        public static float Sign(float f)
        {
            return f >= 0 ? 1 : -1;
        }
    }

    /// <summary>
    /// Blank placeholder: only its name.
    /// </summary>
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    /// <summary>
    /// Blank placeholder: only its name.
    /// </summary>
    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    /// <summary>
    /// Plays nothing: keeps whether its clip would be playing. A disabled source plays nothing.
    /// </summary>
    public class AudioSource : Behaviour
    {
        bool playing;
        bool paused;

        public AudioClip clip { get; set; }

        public bool isPlaying
        {
            get { return enabled && playing; }
        }

        public void Play()
        {
            playing = true;
            paused = false;
        }

        public void Pause()
        {
            if (playing)
            {
                playing = false;
                paused = true;
            }
        }

        public void UnPause()
        {
            if (paused)
            {
                playing = true;
                paused = false;
            }
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
    }

    /// <summary>
    /// Animates nothing: keeps the triggers set, in order, for the host to read and clear.
    /// </summary>
    public class Animator : Behaviour
    {
        public readonly List<string> triggers = new List<string>();

        public void SetTrigger(string name)
        {
            triggers.Add(name);
        }
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// Draws nothing; a click is the host calling the method that the scene wires to it.
    /// </summary>
    public class Button : Component
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene last asked for, null until one is; the host leaves the screen for it.
        /// </summary>
        public static string loadedScene { get; internal set; }

        public static void LoadScene(string sceneName)
        {
            loadedScene = sceneName;
        }
    }
}
