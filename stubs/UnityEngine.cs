// Stand-in for the Unity engine's objects, components and frame loop: only the members that the
// game's scripts use, plus the host's calls in Engine (step a frame, release a key). It draws
// nothing and simulates no physics; see README.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }

        /// <summary>The active components of that type; the array's element type is the type asked for.</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            Component[] found = Engine.ActiveComponents().Where(type.IsInstanceOfType).ToArray();
            Object[] result = (Object[])Array.CreateInstance(type, found.Length);
            Array.Copy(found, result, found.Length);
            return result;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool unloaded;
        bool active = true;

        public string tag = "Untagged";
        public Transform transform { get; private set; }

        /// <summary>Joins the scene, with a Transform.</summary>
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject gameObject { get { return this; } }

        public void SetActive(bool value) { active = value; }

        public bool CompareTag(string tag) { return this.tag == tag; }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        /// <summary>A RectTransform takes the place of the object's Transform, as on a UI object.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            if (component is Transform)
            {
                components.Remove(transform);
                transform = component as Transform;
            }
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        }

        /// <summary>Calls the method of that name on every script of this object, private ones included.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(script, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Runs the routine up to its first yield now; Engine.Step resumes it.</summary>
        public void StartCoroutine(IEnumerator routine) { Engine.Resume(this, routine); }

        /// <summary>Calls the method after that many seconds of scaled time.</summary>
        public void Invoke(string methodName, float time) { Engine.Wait(this, time, null, methodName); }
    }

    /// <summary>
    /// Position is the parent's position plus localPosition; rotation and scale of parents are not applied.
    /// </summary>
    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 eulerAngles;
        public Transform parent { get; private set; }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        /// <summary>The local z axis after the x and y angles, as Unity turns it.</summary>
        public Vector3 forward
        {
            get
            {
                double x = eulerAngles.x * Math.PI / 180, y = eulerAngles.y * Math.PI / 180;
                return new Vector3((float)(Math.Sin(y) * Math.Cos(x)), (float)-Math.Sin(x), (float)(Math.Cos(y) * Math.Cos(x)));
            }
        }

        public void SetParent(Transform parent)
        {
            if (this.parent != null) this.parent.children.Remove(this);
            this.parent = parent;
            if (parent != null) parent.children.Add(this);
        }

        public Transform GetChild(int index) { return children[index]; }

        /// <summary>Adds the angles, each kept within 0 to 360.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            Vector3 turned = eulerAngles + new Vector3(xAngle, yAngle, zAngle);
            eulerAngles = new Vector3(Wrap(turned.x), Wrap(turned.y), Wrap(turned.z));
        }

        static float Wrap(float angle) { return ((angle % 360f) + 360f) % 360f; }
    }

    public class RectTransform : Transform { }

    /// <summary>
    /// The host's part: the scene's objects and one frame loop on scaled time.
    /// </summary>
    public static class Engine
    {
        class Waiting
        {
            public MonoBehaviour owner;
            public double due;
            public IEnumerator routine;
            public string methodName;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Waiting> waiting = new List<Waiting>();
        static readonly HashSet<string> releasing = new HashSet<string>();
        internal static readonly HashSet<string> keysUp = new HashSet<string>();
        static double clock, physicsClock;
        const double FixedStep = 0.02;

        /// <summary>The key counts as released during the next frame.</summary>
        public static void ReleaseKey(string name) { releasing.Add(name); }

        /// <summary>
        /// One frame of dt seconds: Awake and Start once for each new active script, a physics step
        /// (FixedUpdate, then the bodies' forces) for each 0.02 s of scaled time that has passed,
        /// Update for every active one, then the coroutines and Invokes that are due on scaled time.
        /// </summary>
        public static void Step(float dt)
        {
            Time.deltaTime = dt * Time.timeScale;
            clock += Time.deltaTime;
            keysUp.UnionWith(releasing);
            releasing.Clear();

            List<MonoBehaviour> fresh = Scripts().Where(s => !s.started).ToList();
            fresh.ForEach(s => s.started = true);
            foreach (MonoBehaviour script in fresh) Call(script, "Awake", null);
            foreach (MonoBehaviour script in fresh) Call(script, "Start", null);
            for (; physicsClock + FixedStep <= clock + 1e-5; physicsClock += FixedStep)
            {
                CallStarted("FixedUpdate");
                foreach (Rigidbody body in ActiveComponents().OfType<Rigidbody>().ToList()) body.Simulate((float)FixedStep);
            }
            CallStarted("Update");

            foreach (Waiting due in waiting.Where(w => w.due <= clock + 1e-5).ToList())
            {
                if (due.owner.gameObject.unloaded || !waiting.Remove(due)) continue;
                if (due.routine == null) Call(due.owner, due.methodName, null);
                else Resume(due.owner, due.routine);
            }
            keysUp.Clear();
        }

        /// <summary>Steps frames of dt seconds until that many seconds have passed.</summary>
        public static void Run(float seconds, float dt = 0.1f)
        {
            for (int i = 0; i < Math.Round(seconds / dt); i++) Step(dt);
        }

        internal static IEnumerable<Component> ActiveComponents()
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components)
                .Where(c => !(c is Behaviour) || ((Behaviour)c).enabled);
        }

        static IEnumerable<MonoBehaviour> Scripts() { return ActiveComponents().OfType<MonoBehaviour>(); }

        static void CallStarted(string methodName)
        {
            foreach (MonoBehaviour script in Scripts().Where(s => s.started).ToList())
                if (!script.gameObject.unloaded) Call(script, methodName, null);
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            WaitForSeconds delay = routine.Current as WaitForSeconds;
            Wait(owner, delay == null ? 0 : delay.seconds, routine, null);
        }

        internal static void Wait(MonoBehaviour owner, float seconds, IEnumerator routine, string methodName)
        {
            waiting.Add(new Waiting { owner = owner, due = clock + seconds, routine = routine, methodName = methodName });
        }

        internal static void Call(MonoBehaviour script, string methodName, object value)
        {
            for (Type type = script.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
                if (method == null) continue;
                try
                {
                    method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
                }
                catch (TargetInvocationException e)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                return;
            }
        }

        /// <summary>Drops every object of the scene with its coroutines and Invokes.</summary>
        internal static void Unload()
        {
            objects.ForEach(g => g.unloaded = true);
            objects.Clear();
            waiting.Clear();
        }
    }
}
