// Stand-in for the Unity engine: its static services, and the frame loop that the host drives.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float timeScale { get; set; } = 1f;
    }

    public static class Input
    {
        /// <summary>
        /// True only in the first frame that the key is held.
        /// </summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.HeldKeys.Contains(key) && !Engine.keysHeldLastFrame.Contains(key);
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>
        /// Sets the flag that the host reads.
        /// </summary>
        public static void Quit()
        {
            Engine.QuitRequested = true;
        }

        /// <summary>
        /// The level is loaded at the end of the frame.
        /// </summary>
        public static void LoadLevel(int index)
        {
            Engine.pendingLevel = index;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    /// <summary>
    /// Kept in PlayerPrefs.txt in the working folder, a key=value line each, written on each change.
    /// </summary>
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.txt";
        private static Dictionary<string, int> values;

        private static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    foreach (string line in File.Exists(FileName) ? File.ReadAllLines(FileName) : new string[0])
                    {
                        int split = line.LastIndexOf('=');
                        values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key)
        {
            return Values.GetValueOrDefault(key);
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        private static void Save()
        {
            File.WriteAllLines(FileName, Values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    /// <summary>
    /// What the host drives: the levels, the frames, the held keys and the quit flag.
    /// </summary>
    public static class Engine
    {
        /// <summary>
        /// The host's hook that builds a level's objects.
        /// </summary>
        public static Action<int> SceneBuilder;

        public static readonly HashSet<KeyCode> HeldKeys = new HashSet<KeyCode>();

        public static bool QuitRequested;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour behaviour, string method, double due)> invokes =
            new List<(MonoBehaviour behaviour, string method, double due)>();
        internal static readonly HashSet<KeyCode> keysHeldLastFrame = new HashSet<KeyCode>();
        internal static double time;
        internal static int? pendingLevel;

        /// <summary>
        /// Destroys every object and has the host build the level.
        /// </summary>
        public static void LoadLevel(int level)
        {
            foreach (GameObject gameObject in objects)
            {
                gameObject.destroyed = true;
                gameObject.components.ForEach(component => component.destroyed = true);
            }
            objects.Clear();
            invokes.Clear();
            pendingLevel = null;
            Application.loadedLevel = level;
            SceneBuilder(level);
        }

        /// <summary>
        /// Runs one frame of that many unscaled seconds: Awake and Start for new behaviours on
        /// active objects, Update and FixedUpdate, due Invokes, then a level load asked for.
        /// </summary>
        public static void RunFrame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            List<MonoBehaviour> behaviours = objects.SelectMany(gameObject => gameObject.GetComponents<MonoBehaviour>()).ToList();
            List<MonoBehaviour> woken = behaviours.Where(behaviour => !behaviour.awoken && behaviour.gameObject.activeInHierarchy).ToList();
            foreach (MonoBehaviour behaviour in woken)
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            woken.ForEach(behaviour => Call(behaviour, "Start"));
            foreach (string method in new[] { "Update", "FixedUpdate" })
            {
                foreach (MonoBehaviour behaviour in behaviours)
                {
                    if (behaviour.awoken && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                    {
                        Call(behaviour, method);
                    }
                }
            }
            foreach (var invoke in invokes.Where(invoke => invoke.due <= time + 0.0001).ToList())
            {
                invokes.Remove(invoke);
                Call(invoke.behaviour, invoke.method);
            }
            keysHeldLastFrame.Clear();
            keysHeldLastFrame.UnionWith(HeldKeys);
            if (pendingLevel.HasValue)
            {
                LoadLevel(pendingLevel.Value);
            }
        }

        /// <summary>
        /// Calls the behaviour's method of that name, private or not, if it has one; an exception
        /// is logged, as Unity's console would, and the frame goes on.
        /// </summary>
        internal static void Call(MonoBehaviour behaviour, string method)
        {
            MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                info?.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
    }
}
