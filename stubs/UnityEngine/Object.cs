// Stand-in for the Unity engine (UnityEngine.dll): the object model of scenes, game objects and
// components, only as far as the game's scripts use it. A destroyed object equals null, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool isDestroyed;

        public virtual string name { get; set; }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.isDestroyed;
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a), bNull = IsNull(b);
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && IsNull(this);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Unity destroys at the end of the current frame; this stub destroys at once, so the
        /// object reads as null and leaves the scene lists immediately.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (!IsNull(obj))
                obj.DestroyNow();
        }

        internal virtual void DestroyNow()
        {
            isDestroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go == null)
                return;
            Transform root = go.transform;
            while (root.parent != null)
                root = root.parent;
            root.gameObject.keep = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] found = FindObjectsOfType<T>();
            return found.Length > 0 ? found[0] : null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            // Only components are searched, so FindObjectsOfType<GameObject>() gives an empty
            // array here, while Unity returns the active game objects.
            return Host.objects.Where(o => !o.isDestroyed && o.activeInHierarchy)
                .SelectMany(o => o.components).OfType<T>().Where(c => !c.isDestroyed).ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        internal bool wasActive = true;
        bool active = true;

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.Attach(this);
            components.Add(transform);
            Host.objects.Add(this);
        }

        public Transform transform { get; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value)
                return;
            active = value;
            Host.Refresh(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(need.type) == null)
                    AddComponent(need.type);
            }
            Component c = (Component)Activator.CreateInstance(type);
            c.Attach(this);
            components.Add(c);
            if (c is MonoBehaviour mb)
                Host.pending.Add(mb);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(c => !c.isDestroyed && type.IsInstanceOfType(c));
        }

        public void SendMessage(string methodName)
        {
            if (!Host.Send(this, methodName))
                Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Host.objects.Where(o => !o.isDestroyed && o.activeInHierarchy && o.tag == tag).ToArray();
        }

        internal override void DestroyNow()
        {
            base.DestroyNow();
            foreach (Component c in components)
                c.isDestroyed = true;
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.DestroyNow();
            transform.parent = null;
            Host.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; private set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        internal void Attach(GameObject owner)
        {
            gameObject = owner;
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal override void DestroyNow()
        {
            base.DestroyNow();
            gameObject.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                    return;
                isEnabled = value;
                if (this is MonoBehaviour mb && mb.awake && gameObject.activeInHierarchy)
                    Host.Call(mb, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake;
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Host.timers.Add(new Host.Timer { owner = this, method = methodName, due = Host.time + time });
        }

        public bool IsInvoking(string methodName)
        {
            return Host.timers.Any(t => t.owner == this && t.method == methodName);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            IEnumerator routine = (IEnumerator)Host.Find(GetType(), methodName, 1).Invoke(this, new[] { value });
            Host.Step(new Host.Timer { owner = this, routine = routine });
            return new Coroutine();
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public sealed class Coroutine
    {
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 eulerAngles;

        /// <summary>Setting the parent keeps the local position, scale and angles.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            // Unity's parent setter keeps the world position instead. Here localPosition is left
            // alone, so the world position shifts with the new parent.
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                Host.Refresh(gameObject);
            }
        }

        public Vector3 position
        {
            // Unlike Unity, this adds up the parents' positions and ignores their rotation and
            // scale. (1, 0, 0) under a parent at (5, 0, 0) scaled by 2 gives (6, 0, 0) here, not
            // (7, 0, 0).
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }
}
