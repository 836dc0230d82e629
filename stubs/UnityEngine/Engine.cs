// Stand-in for the Unity engine's runtime (namespace UnityEngine): the static services the scripts in
// src/ call, and Engine, which is not Unity's: it is this stand-in's own frame loop, which a start or a
// test calls to do the engine's part (register the scenes, load one, run frames, click an object).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Each scene's builder, by the name Application.LoadLevel takes.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string scene;

        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        internal static string sceneToLoad;
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static double nextFrame;

        /// <summary>
        /// Removes every object that DontDestroyOnLoad does not keep, builds the scene's objects, then
        /// wakes the active ones.
        /// </summary>
        public static void Load(string name)
        {
            foreach (GameObject root in objects.Where(o => o.transform.parent == null && !o.kept).ToList()) Remove(root);
            scene = name;
            Console.WriteLine("Scene loaded: " + name);
            scenes[name]();
            foreach (GameObject root in objects.Where(o => o.transform.parent == null).ToList()) Wake(root);
        }

        /// <summary>
        /// One frame: Start where a script has not started, OnMouseDown on the clicked object, Update,
        /// LateUpdate, then the coroutines; then the destroys and the scene load asked for. A press with
        /// no clicked object is a press on nothing. Paced to Application.targetFrameRate when it is set.
        /// </summary>
        public static void Frame(GameObject clicked = null, bool press = false)
        {
            Pace();
            Input.pressed = press || clicked != null;
            List<MonoBehaviour> scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started))
            {
                if (!script.gameObject.activeInHierarchy) continue;
                script.started = true;
                if (Call(script, "Start") is IEnumerator routine) script.StartCoroutine(routine);
            }
            if (clicked != null && clicked.activeInHierarchy)
                foreach (MonoBehaviour script in clicked.components.OfType<MonoBehaviour>().ToList()) Call(script, "OnMouseDown");
            foreach (MonoBehaviour script in scripts) if (script.started) Call(script, "Update");
            foreach (MonoBehaviour script in scripts) if (script.started) Call(script, "LateUpdate");
            foreach (var coroutine in coroutines.ToList())
            {
                if (!objects.Contains(coroutine.owner.gameObject)) coroutines.Remove(coroutine);
                else if (coroutine.routine.Current is WWW www && !www.isDone) continue;
                else if (!coroutine.routine.MoveNext()) coroutines.Remove(coroutine);
            }
            Input.pressed = false;
            foreach (GameObject o in destroyed) Remove(o);
            destroyed.Clear();
            if (sceneToLoad != null)
            {
                string name = sceneToLoad;
                sceneToLoad = null;
                Load(name);
            }
        }

        /// <summary>Calls Awake on the scripts of an active object and its active children that never woke.</summary>
        internal static void Wake(GameObject o)
        {
            foreach (MonoBehaviour script in o.GetComponentsInChildren<MonoBehaviour>().Where(s => !s.awake))
            {
                script.awake = true;
                Call(script, "Awake");
            }
        }

        static object Call(MonoBehaviour script, string method)
        {
            if (!script.gameObject.activeInHierarchy || !objects.Contains(script.gameObject)) return null;
            MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            return info?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        static void Remove(GameObject o)
        {
            foreach (Transform child in o.transform.children.ToList()) Remove(child.gameObject);
            o.transform.parent = null;
            objects.Remove(o);
        }

        static void Pace()
        {
            if (Application.targetFrameRate <= 0) return;
            double wait = nextFrame - clock.Elapsed.TotalMilliseconds;
            if (wait > 0) Thread.Sleep(TimeSpan.FromMilliseconds(wait));
            nextFrame = Math.Max(nextFrame, clock.Elapsed.TotalMilliseconds) + 1000.0 / Application.targetFrameRate;
        }
    }

    public static class Application
    {
        /// <summary>Frames a second that Engine paces to; 0 or less runs frames as fast as it can.</summary>
        public static int targetFrameRate = -1;

        /// <summary>Loads the scene at the end of this frame.</summary>
        public static void LoadLevel(string name) => Engine.sceneToLoad = name;

        /// <summary>There is no browser here: the address is printed.</summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
    }

    public static class Input
    {
        internal static bool pressed;

        public static bool GetMouseButtonDown(int button) => button == 0 && pressed;
    }

    /// <summary>A landscape phone screen.</summary>
    public static class Screen
    {
        public static int width => 1920;
        public static int height => 1080;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>Keeps whole numbers by key in a file of key=value lines, so they last between runs.</summary>
    public static class PlayerPrefs
    {
        public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), "UnityStandIn", "PlayerPrefs.txt");

        public static int GetInt(string key) => Read().TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> prefs = Read();
            prefs[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, prefs.Select(pref => pref.Key + "=" + pref.Value));
        }

        static Dictionary<string, int> Read() => File.Exists(path)
            ? File.ReadAllLines(path).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
            : new Dictionary<string, int>();
    }

    /// <summary>
    /// An HTTP GET, made at once through the proxy set when it is made (the http_proxy setting, unless
    /// HttpClient.DefaultProxy is set); a coroutine that yields it goes on when it is done.
    /// </summary>
    public class WWW
    {
        public string text;
        public string error;
        readonly Task request;

        public WWW(string url) => request = Get(url);

        public bool isDone => request.IsCompleted;

        async Task Get(string url)
        {
            try
            {
                using HttpClient client = new HttpClient(new HttpClientHandler { Proxy = HttpClient.DefaultProxy });
                text = await client.GetStringAsync(url);
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }
    }
}
