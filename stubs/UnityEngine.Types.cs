// Stand-in for the rest of the Unity engine that the game's scripts use: values, time, saved
// settings, scenes, input, audio, art and collisions. Audio plays nowhere: a one-shot sound is a
// console line. See README.md.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 down { get { return new Vector3(0, -1, 0); } }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

        /// <summary>Moves current towards target by at most maxDistanceDelta, without overshooting.</summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            if (distance <= maxDistanceDelta || distance == 0) return target;
            return current + (target - current) / distance * maxDistanceDelta;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color red { get { return new Color(1, 0, 0, 1); } }
    }

    public static class Time
    {
        public static float timeScale = 1;

        /// <summary>The last frame's seconds, times timeScale.</summary>
        public static float deltaTime { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Kept in memory for the run; an unset key reads 0.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) { int value; return ints.TryGetValue(key, out value) ? value : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Application
    {
        public static int loadedLevel { get; private set; }

        /// <summary>Makes the scene current and unloads the objects of the one before; the host builds the new one.</summary>
        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            Engine.Unload();
        }
    }

    public static class Debug
    {
        /// <summary>Goes to the developer's log, not to the player's screen.</summary>
        public static void Log(object message) { System.Diagnostics.Debug.WriteLine(message); }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Input
    {
        /// <summary>True during the frame after Engine.ReleaseKey named the key.</summary>
        public static bool GetKeyUp(string name) { return Engine.keysUp.Contains(name); }
    }

    public static class Resources
    {
        /// <summary>The game's art is not shipped: every load is a blank placeholder named by its path.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            Object placeholder = (Object)Activator.CreateInstance(systemTypeInstance);
            placeholder.name = path;
            return placeholder;
        }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class AudioListener : Behaviour { }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }

        public void PlayOneShot(AudioClip clip) { Console.WriteLine("[sound] " + clip.name); }
    }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 velocity;
        public bool isKinematic;

        Vector3 force;

        /// <summary>Forces add up until the next physics step; a kinematic body takes none.</summary>
        public void AddForce(Vector3 force)
        {
            if (!isKinematic) this.force = this.force + force;
        }

        /// <summary>The forces added since the last step change the velocity by their sum / mass over the step.</summary>
        internal void Simulate(float step)
        {
            velocity = velocity + force / mass * step;
            force = Vector3.zero;
        }
    }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
    }

    public class Collider : Component { }

    /// <summary>An axis-aligned box of size around the object's position plus center.</summary>
    public class BoxCollider : Collider
    {
        public bool isTrigger;
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    /// <summary>Made by the host when it delivers OnCollisionEnter or OnCollisionExit.</summary>
    public class Collision
    {
        public Collision(GameObject gameObject) { this.gameObject = gameObject; }

        public GameObject gameObject { get; private set; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest active box that the ray enters within maxDistance; a box that holds the origin
        /// is not hit, as in Unity.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            Vector3 dir = direction / direction.magnitude;
            foreach (BoxCollider box in Engine.ActiveComponents().OfType<BoxCollider>())
            {
                Vector3 low = box.transform.position + box.center - box.size / 2, high = low + box.size;
                float enter = Entry(origin.x, dir.x, low.x, high.x, Entry(origin.y, dir.y, low.y, high.y, Entry(origin.z, dir.z, low.z, high.z, 0)));
                float leave = Exit(origin.x, dir.x, low.x, high.x, Exit(origin.y, dir.y, low.y, high.y, Exit(origin.z, dir.z, low.z, high.z, maxDistance)));
                if (enter > 0 && enter <= leave && enter < hitInfo.distance)
                    hitInfo = new RaycastHit { collider = box, distance = enter };
            }
            return hitInfo.collider != null;
        }

        static float Entry(float o, float d, float low, float high, float enter)
        {
            if (d == 0) return o >= low && o <= high ? enter : float.MaxValue;
            return Math.Max(enter, Math.Min((low - o) / d, (high - o) / d));
        }

        static float Exit(float o, float d, float low, float high, float leave)
        {
            if (d == 0) return leave;
            return Math.Min(leave, Math.Max((low - o) / d, (high - o) / d));
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute
    {
        public readonly float height;

        public SpaceAttribute(float height) { this.height = height; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}
