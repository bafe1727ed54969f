/*
 * Stand-in for the game engine: what the mod calls, destroyed objects equal null, a frame loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { DontSave }

    public struct Vector3 { public float x, y, z; }

    public class Object
    {
        internal static readonly List<Object> live = new List<Object>();
        bool destroyed;
        public string name;
        public HideFlags hideFlags;

        public Object() { live.Add(this); }

        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);

        internal virtual void Kill() { destroyed = true; live.Remove(this); }
        internal virtual void Copied(Transform parent) { }

        /// <summary>
        /// The object is marked destroyed at once and tests false right after the call. Unity
        /// instead defers destruction to the end of the current frame.
        /// </summary>
        public static void Destroy(Object o) => o.Kill();
        public static void DontDestroyOnLoad(Object o) { }
        public static T FindObjectOfType<T>() where T : Object => live.OfType<T>().FirstOrDefault();

        public static T Instantiate<T>(T original, Transform parent = null) where T : Object
        {
            // The copy keeps the original's name unchanged, whereas Unity's Instantiate appends
            // "(Clone)".
            var copy = (T)((Object)original).MemberwiseClone();
            live.Add(copy);
            copy.Copied(parent);
            return copy;
        }
    }

    public class GameObject : Object
    {
        List<Component> components = new List<Component>();
        public Transform transform;
        bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
        }

        internal bool Runs => this && activeSelf && (transform.parent == null || transform.parent.gameObject.Runs);

        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            (c as MonoBehaviour)?.Call("Awake");
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// Components on inactive objects are searched too, unlike Unity, which skips inactive
        /// GameObjects by default.
        /// </summary>
        public T GetComponentInChildren<T>() =>
            live.OfType<Component>().Where(c => c.transform.IsChildOf(transform)).OfType<T>().FirstOrDefault();

        internal override void Kill() { components.ForEach(c => c.Kill()); base.Kill(); }

        internal override void Copied(Transform parent)
        {
            transform = new Transform { gameObject = this, parent = parent };
            components = components.Select(c => Instantiate(c)).ToList();
            components.ForEach(c => c.gameObject = this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Transform parent;
        public Transform root => parent == null ? this : parent.root;
        internal bool IsChildOf(Transform t) => this == t || parent != null && parent.IsChildOf(t);
    }

    public class Rigidbody : Component { public Vector3 position; }

    public class Sprite : Object { }

    public class MonoBehaviour : Component
    {
        bool started;
        List<IEnumerator> routines = new List<IEnumerator>();

        public void StartCoroutine(IEnumerator routine) { if (routine.MoveNext()) routines.Add(routine); }

        internal void Call(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null);

        internal override void Copied(Transform parent) { started = false; routines = new List<IEnumerator>(); }

        // One frame of each behaviour on an active GameObject: Start once, Update, its coroutines.
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (var b in live.OfType<MonoBehaviour>().ToList())
            {
                if (!b || !b.gameObject.Runs) continue;
                if (!b.started) b.Call("Start");
                b.started = true;
                b.Call("Update");
                b.routines.RemoveAll(r => !(r.Current is CustomYieldInstruction w && w.keepWaiting()) && !r.MoveNext());
            }
        }
    }

    public class CustomYieldInstruction { internal Func<bool> keepWaiting; }

    public class WaitUntil : CustomYieldInstruction
    {
        public WaitUntil(Func<bool> predicate) { keepWaiting = () => !predicate(); }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        public WaitForSecondsRealtime(float seconds)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            keepWaiting = () => DateTime.Now < end;
        }
    }

    public static class Time { public static float deltaTime; }

    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

    public static class Resources
    {
        public static T[] FindObjectsOfTypeAll<T>() where T : Object => Object.live.OfType<T>().ToArray();
    }
}
