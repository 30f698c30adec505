// A plain stand-in for the Unity engine, not the engine: just the objects, components, frame loop and
// coroutines that the scripts call, so that they build and run here.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Copies a GameObject with copies of its components, placed at position.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject;
            var copy = new GameObject(source.name + "(Clone)");
            copy.transform.position = position;
            foreach (var component in source.components.Skip(1))
                copy.Attach((Component)component.MemberwiseClone());
            return copy as T;
        }

        /// <summary>
        /// The GameObject is taken out of the scene at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj) { Engine.destroyed.Add((GameObject)obj); }

        public static T[] FindObjectsOfType<T>() where T : Object { return Engine.Active<T>().ToArray(); }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.scene.Add(this);
            Attach(new Transform());
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            Attach(component);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            // The transform stands first; a RectTransform takes its place, as in Unity.
            if (component is Transform && components.Count > 0)
                components[0] = component;
            else
                components.Add(component);
            Engine.Call(component, "Awake");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { routine = routine };
            if (Engine.Resume(coroutine))
                Engine.coroutines.Add(coroutine);
            return coroutine;
        }
    }

    public sealed class Coroutine
    {
        internal IEnumerator routine;
        internal float wait;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        readonly List<Transform> children = new List<Transform>();

        public void SetParent(Transform parent) { parent.children.Add(this); }

        /// <summary>
        /// Finds a child by its name, or a deeper one by a path such as "a/b".
        /// </summary>
        public Transform Find(string path)
        {
            var found = this;
            foreach (var name in path.Split('/'))
                found = found?.children.Find(child => child.gameObject.name == name);
            return found;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    /// <summary>
    /// No gravity and no collisions: the frame loop only moves the body by its velocity.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        // Pushes a mass of 1 for one fixed step of 0.02 s.
        public void AddForce(Vector2 force) { velocity += force * 0.02f; }
    }

    /// <summary>
    /// No controller asset exists here: a trigger switches to the state of the same name, and the
    /// clips animate nothing.
    /// </summary>
    public class Animator : Behaviour
    {
        public float speed = 1;
        string state = "";

        public void Play(string stateName) { state = stateName; }
        public void SetTrigger(string name) { state = name; }

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            return new[] { new AnimatorClipInfo { clip = new AnimationClip { name = state } } };
        }
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip;
    }

    public class AnimationClip : Object
    {
    }

    /// <summary>
    /// The host's frame loop, the one part here that is not Unity's.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        /// <summary>
        /// Runs one frame: Start once on each new behaviour, Update on the behaviours of active
        /// objects, then coroutines and rigidbodies; destroyed objects are taken out.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            TakeOutDestroyed();
            // Coroutines started in this frame's Updates wait from the next frame on.
            var waiting = coroutines.ToList();
            var behaviours = Active<MonoBehaviour>();
            foreach (var behaviour in behaviours)
                if (started.Add(behaviour))
                    Call(behaviour, "Start");
            foreach (var behaviour in behaviours)
                Call(behaviour, "Update");
            foreach (var coroutine in waiting)
                if ((coroutine.wait -= deltaTime) <= 0 && !Resume(coroutine))
                    coroutines.Remove(coroutine);
            foreach (var body in Active<Rigidbody2D>())
                body.transform.position += (Vector3)(body.velocity * deltaTime);
            TakeOutDestroyed();
        }

        internal static List<T> Active<T>()
        {
            return scene.Where(o => o.activeSelf).SelectMany(o => o.components.Prepend<Object>(o)).OfType<T>().ToList();
        }

        internal static void Call(Component component, string method)
        {
            component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
        }

        /// <summary>
        /// Runs the coroutine to its next yield; false once it has ended.
        /// </summary>
        internal static bool Resume(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
                return false;
            coroutine.wait = (coroutine.routine.Current as WaitForSeconds)?.seconds ?? 0;
            return true;
        }

        static void TakeOutDestroyed()
        {
            scene.RemoveAll(destroyed.Contains);
            destroyed.Clear();
        }
    }
}
