// Stand-in for the part of the Unity player that runs a game: it wakes components, sends the
// script messages frame by frame, passes on mouse presses and keys, and loads scenes from a build
// list, each scene's objects made by a builder that a test or the example registers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal sealed class Timer
        {
            public MonoBehaviour owner;
            public double due;
            public string method;
            public IEnumerator routine;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> pending = new List<MonoBehaviour>();
        internal static readonly List<Timer> timers = new List<Timer>();
        static List<Action> posted = new List<Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static double time;
        internal static object pendingLoad;
        internal static KeyCode keyThisFrame;
        internal static bool pressThisFrame;
        static KeyCode keyNext;
        static bool pressNext, releaseNext;
        static GameObject mouseTarget;

        /// <summary>Every line written by Debug.Log, print, the analytics and ad stand-ins and scene loads.</summary>
        public static readonly List<string> Log = new List<string>();
        /// <summary>The texts drawn by GUI.Label in the last frame.</summary>
        public static readonly List<string> Labels = new List<string>();
        /// <summary>The build list: scene names by build index.</summary>
        public static readonly List<string> Scenes = new List<string>();
        /// <summary>Makes the objects of a scene, by scene name, when that scene loads.</summary>
        public static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();
        /// <summary>Whether log lines are also written to the console.</summary>
        public static bool Echo = true;

        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
                go.DestroyNow();
            objects.Clear();
            pending.Clear();
            timers.Clear();
            posted.Clear();
            Log.Clear();
            Labels.Clear();
            Scenes.Clear();
            Builders.Clear();
            PlayerPrefs.ints.Clear();
            GoogleMobileAds.Api.RewardBasedVideoAd.instance = null;
            time = 0;
            pendingLoad = null;
            keyThisFrame = keyNext = KeyCode.None;
            pressThisFrame = pressNext = releaseNext = false;
            mouseTarget = null;
            Input.mousePosition = Vector3.zero;
            Application.loadedLevel = 0;
            Application.loadedLevelName = string.Empty;
        }

        public static void Frame(float dt = 1f / 60f)
        {
            // Time here moves by a fixed step each frame, 1/60 second unless another is given, not
            // by the real clock as in Unity.
            Time.deltaTime = dt;
            time += dt;
            keyThisFrame = keyNext;
            keyNext = KeyCode.None;
            pressThisFrame = pressNext;
            pressNext = false;
            List<Action> due = posted;
            posted = new List<Action>();

            WakePending();
            foreach (MonoBehaviour mb in Live())
            {
                if (!mb.started && !mb.isDestroyed && mb.enabled && mb.gameObject.activeInHierarchy)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            }

            if (pressThisFrame)
            {
                mouseTarget = HitTest();
                if (mouseTarget != null)
                    Send(mouseTarget, "OnMouseDown");
            }
            else if (mouseTarget != null && !releaseNext)
            {
                Send(mouseTarget, "OnMouseDrag");
            }
            if (releaseNext)
            {
                releaseNext = false;
                if (mouseTarget != null)
                    Send(mouseTarget, "OnMouseUp");
                mouseTarget = null;
            }

            SendToRunning("Update");

            foreach (Action action in due)
                action();
            foreach (Timer t in timers.Where(t => t.due <= time + 1e-6).ToArray())
            {
                timers.Remove(t);
                if (t.owner.isDestroyed)
                    continue;
                if (t.routine != null)
                {
                    if (t.owner.gameObject.activeInHierarchy)
                        Step(t);
                }
                else
                {
                    Call(t.owner, t.method);
                }
            }

            Labels.Clear();
            SendToRunning("OnGUI");
            pressThisFrame = false;

            if (pendingLoad != null)
                LoadPending();
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds * 60f);
            for (int i = 0; i < frames; i++)
                Frame();
        }

        /// <summary>Sets the mouse position, presses the button and runs a frame.</summary>
        public static void Press(Vector3 screenPoint)
        {
            Input.mousePosition = screenPoint;
            pressNext = true;
            Frame();
        }

        /// <summary>Moves the held mouse and runs a frame.</summary>
        public static void Drag(Vector3 screenPoint)
        {
            Input.mousePosition = screenPoint;
            Frame();
        }

        /// <summary>Lets go of the button and runs a frame.</summary>
        public static void Release()
        {
            releaseNext = true;
            Frame();
        }

        /// <summary>Makes Input.GetKeyDown(key) true in the next frame.</summary>
        public static void Key(KeyCode key)
        {
            keyNext = key;
        }

        internal static void Post(Action action)
        {
            posted.Add(action);
        }

        static List<MonoBehaviour> Live()
        {
            return objects.ToArray().SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        }

        /// <summary>Sends a message to every started, enabled script on an active object.</summary>
        static void SendToRunning(string message)
        {
            foreach (MonoBehaviour mb in Live())
            {
                if (mb.started && !mb.isDestroyed && mb.enabled && mb.gameObject.activeInHierarchy)
                    Call(mb, message);
            }
        }

        static void WakePending()
        {
            MonoBehaviour next;
            while ((next = pending.FirstOrDefault(mb => mb.isDestroyed || mb.gameObject.activeInHierarchy)) != null)
                Wake(next);
        }

        static void Wake(MonoBehaviour mb)
        {
            pending.Remove(mb);
            if (mb.isDestroyed)
                return;
            mb.awake = true;
            Call(mb, "Awake");
            if (!mb.isDestroyed && mb.enabled && mb.gameObject.activeInHierarchy)
                Call(mb, "OnEnable");
        }

        /// <summary>Sends OnEnable or OnDisable where an object's activity in the hierarchy changed.</summary>
        internal static void Refresh(GameObject go)
        {
            if (go.isDestroyed)
                return;
            bool now = go.activeInHierarchy;
            if (now != go.wasActive)
            {
                go.wasActive = now;
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (mb.isDestroyed)
                        continue;
                    if (now && !mb.awake)
                        Wake(mb);
                    else if (mb.awake && mb.enabled)
                        Call(mb, now ? "OnEnable" : "OnDisable");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
                Refresh(child.gameObject);
        }

        /// <summary>Calls the message on each script of the object; false when none has it.</summary>
        internal static bool Send(GameObject go, string message)
        {
            bool received = false;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!mb.isDestroyed)
                    received |= Call(mb, message);
            }
            return received;
        }

        /// <summary>The nearest active object whose enabled box collider holds the mouse point.</summary>
        static GameObject HitTest()
        {
            Camera cam = Camera.main;
            if (cam == null)
                return null;
            Vector3 p = cam.ScreenToWorldPoint(Input.mousePosition);
            GameObject best = null;
            float bestZ = float.MaxValue;
            foreach (GameObject go in objects)
            {
                BoxCollider box = go.GetComponent<BoxCollider>();
                if (box == null || !box.enabled || !go.activeInHierarchy)
                    continue;
                Bounds b = box.bounds;
                // Only x and y are tested and the box with the lowest centre z wins. Unity's mouse
                // events instead use a ray cast from the camera, so here a box's z extent and the
                // camera's direction play no part.
                if (p.x >= b.min.x && p.x <= b.max.x && p.y >= b.min.y && p.y <= b.max.y && b.center.z < bestZ)
                {
                    best = go;
                    bestZ = b.center.z;
                }
            }
            return best;
        }

        internal static MethodInfo Find(Type type, string name, int args)
        {
            if (!methods.TryGetValue((type, name, args), out MethodInfo found))
            {
                for (Type t = type; t != null && found == null; t = t.BaseType)
                {
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
                }
                methods[(type, name, args)] = found;
            }
            return found;
        }

        /// <summary>Calls a script message by name, as Unity does; false when the script has none.</summary>
        internal static bool Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = Find(mb.GetType(), name, 0);
            if (m == null)
                return false;
            try
            {
                m.Invoke(mb, null);
            }
            catch (TargetInvocationException e)
            {
                // An exception from a script message stops the whole run here, whereas Unity logs
                // it and goes on with the frame.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }

        /// <summary>Runs a coroutine to its next yield and schedules the rest.</summary>
        internal static void Step(Timer t)
        {
            if (!t.routine.MoveNext())
                return;
            // Any yield other than WaitForSeconds resumes a frame later here. Unity instead waits
            // for a yielded coroutine to finish, and times WaitForEndOfFrame and
            // WaitForFixedUpdate by their own points in the frame.
            float wait = t.routine.Current is WaitForSeconds w ? w.seconds : 0f;
            t.due = time + wait;
            if (wait <= 0f)
                t.due += 1e-3;
            timers.Add(t);
        }

        static void LoadPending()
        {
            object target = pendingLoad;
            pendingLoad = null;
            // A name missing from the build list still clears the scene here and sets loadedLevel
            // to -1, whereas Unity logs an error and leaves the current scene loaded.
            int index = target is int i ? i : Scenes.IndexOf((string)target);
            string name = target as string ?? (index >= 0 && index < Scenes.Count ? Scenes[index] : string.Empty);
            foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.keep).ToArray())
                go.DestroyNow();
            pending.RemoveAll(mb => mb.isDestroyed);
            timers.RemoveAll(t => t.owner.isDestroyed);
            Application.loadedLevel = index;
            Application.loadedLevelName = name;
            Debug.Log("[scene] loaded " + index + " " + name);
            if (Builders.TryGetValue(name, out Action build))
                build();
        }
    }
}
