// Stand-in for the Unity engine (UnityEngine): the members the game's scripts call, doing their
// work in plain C#, and the few a host (example/, tests/) uses to build a scene, give input and run
// frames (Engine.Frame). Nothing is rendered, bodies do not move and the engine's pick and physics
// are not rebuilt: the host delivers taps, triggers and collisions with SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        internal static readonly List<Object> doomed = new List<Object>();

        // Deferred: the object or component goes at the end of the frame.
        public static void Destroy(Object obj) { doomed.Add(obj); }

        // Clones a GameObject and its components (fields copied, not started yet); the clone is active.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject;
            // The clone is always active, unlike Unity, where it keeps the original's active
            // state; fields are shallow copies, so references are not remapped to the clone as
            // Unity remaps those inside the copied object.
            var clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
            clone.components.Clear();
            foreach (var component in source.components)
            {
                var copy = (Component)component.MemberwiseClone();
                copy.gameObject = clone;
                if (copy is MonoBehaviour behaviour)
                    behaviour.started = false;
                clone.components.Add(copy);
            }
            clone.transform = clone.GetComponent<Transform>();
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone as T;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        static readonly List<(MonoBehaviour owner, IEnumerator routine, float until)> routines =
            new List<(MonoBehaviour, IEnumerator, float)>();

        // Runs the routine to its first yield at once; a WaitForSeconds resumes it after that much frame time.
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((this, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
        }

        internal static void Resume()
        {
            foreach (var waiting in routines.ToArray())
            {
                if (!GameObject.live.Contains(waiting.owner.gameObject))
                    routines.Remove(waiting);
                else if (waiting.owner.gameObject.active && Time.time >= waiting.until)
                {
                    routines.Remove(waiting);
                    waiting.owner.StartCoroutine(waiting.routine);
                }
            }
        }

        public static void print(object message) { Console.WriteLine(message); }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> live = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();

        public string tag = "Untagged";

        public bool active = true;

        public Transform transform { get; internal set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            live.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        // Calls the method of that name, public or private, on each script of the object.
        public void SendMessage(string methodName, object value)
        {
            // A method name that nothing answers is silently ignored here, while Unity's
            // SendMessage by default logs an error when no receiver is found.
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
                Engine.Send(behaviour, methodName, value);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return live.FirstOrDefault(o => o.active && o.tag == tag);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;

        public Quaternion rotation = Quaternion.identity;

        public Vector3 forward
        {
            get { return Turn(new N.Vector3(0, 0, 1)); }
            set
            {
                var d = N.Vector3.Normalize(value.n);
                rotation = Quaternion.Euler(-MathF.Asin(Math.Clamp(d.Y, -1f, 1f)) / Quaternion.radian, MathF.Atan2(d.X, d.Z) / Quaternion.radian, 0);
            }
        }

        public Vector3 right { get { return Turn(new N.Vector3(1, 0, 0)); } }

        public void Rotate(Vector3 eulers)
        {
            rotation.q *= Quaternion.Euler(eulers.x, eulers.y, eulers.z).q;
        }

        Vector3 Turn(N.Vector3 axis) { return Vector3.From(N.Vector3.Transform(axis, rotation.q)); }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        // One physics step (0.02 s) of the force on a mass of 1.
        public void AddForce(Vector3 force) { velocity = Vector3.From(velocity.n + force.n * 0.02f); }
    }

    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Animation : Component
    {
        public void Play(string animation) { Console.WriteLine("Animation.Play " + animation); }
    }

    public class Camera : Component
    {
        public static Camera main
        {
            get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); }
        }
    }

    public class Collision
    {
    }

    public struct RaycastHit
    {
        public Collider collider;

        public Vector3 point, normal;
    }

    public static class Physics
    {
        // The nearest face, ahead of the origin and within maxDistance, of a collider's box around its transform.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
            // Every collider is treated as an axis-aligned box of its size around its position,
            // ignoring rotation and scale, unlike Unity, which tests each collider's real shape.
            foreach (var collider in GameObject.live.Where(g => g.active).Select(g => g.GetComponent<Collider>()).Where(c => c != null))
            {
                var centre = collider.transform.position;
                float[] c = { centre.x, centre.y, centre.z }, half = { collider.size.x / 2, collider.size.y / 2, collider.size.z / 2 };
                float enter = 0, exit = maxDistance;
                int face = -1;
                for (int i = 0; i < 3 && enter <= exit; i++)
                {
                    if (d[i] == 0)
                    {
                        if (Math.Abs(o[i] - c[i]) > half[i])
                            exit = -1;
                        continue;
                    }
                    float t1 = (c[i] - half[i] - o[i]) / d[i], t2 = (c[i] + half[i] - o[i]) / d[i];
                    if (Math.Min(t1, t2) > enter)
                    {
                        enter = Math.Min(t1, t2);
                        face = i;
                    }
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (face < 0 || enter > exit)
                    continue;
                float[] normal = new float[3];
                normal[face] = -Math.Sign(d[face]);
                hitInfo.collider = collider;
                hitInfo.point = Vector3.From(origin.n + direction.n * enter);
                hitInfo.normal = new Vector3(normal[0], normal[1], normal[2]);
                maxDistance = enter;
            }
            return hitInfo.collider != null;
        }
    }

    public class Texture : Object
    {
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class GUISkin
    {
    }

    public class GUIStyle
    {
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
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

        public static Vector3 left { get { return new Vector3(-1, 0, 0); } }

        public static Vector3 back { get { return new Vector3(0, 0, -1); } }

        public static Vector3 up { get { return new Vector3(0, 1, 0); } }

        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public static Vector3 operator *(Vector3 a, float d) { return From(a.n * d); }

        internal N.Vector3 n { get { return new N.Vector3(x, y, z); } }

        internal static Vector3 From(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
    }

    public struct Quaternion
    {
        internal const float radian = MathF.PI / 180;

        internal N.Quaternion q;

        public static Quaternion identity { get { return new Quaternion { q = N.Quaternion.Identity }; } }

        // Unity's order: z, then x, then y.
        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(y * radian, x * radian, z * radian) };
        }
    }

    public struct Matrix4x4
    {
        internal Vector3 translation, scale;

        public static Matrix4x4 identity { get { return new Matrix4x4 { scale = new Vector3(1, 1, 1) }; } }

        public void SetTRS(Vector3 pos, Quaternion q, Vector3 s)
        {
            translation = pos;
            scale = s;
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class GUI
    {
        public static GUISkin skin;

        public static Matrix4x4 matrix = Matrix4x4.identity;

        // What Box and Button showed this frame, for the host to read.
        public static readonly List<string> texts = new List<string>();

        public static void Box(Rect position, string text) { texts.Add(text); }

        public static bool Button(Rect position, string text)
        {
            texts.Add(text);
            // True on the frame of the press, while Unity's GUI.Button reports a click when the
            // mouse is released over it.
            return Input.down && Hit(position);
        }

        public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, text); }

        public static bool RepeatButton(Rect position, string text, GUIStyle style) { return Input.held && Hit(position); }

        public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue)
        {
            // Only clamps the value it is given and no drag ever changes it, unlike Unity, where
            // the user moves the thumb.
            return Math.Clamp(value, Math.Min(topValue, bottomValue), Math.Max(topValue, bottomValue));
        }

        static bool Hit(Rect r)
        {
            // Only the matrix's scale and translation place the rectangle; SetTRS drops the
            // rotation.
            float x = r.x * matrix.scale.x + matrix.translation.x, y = r.y * matrix.scale.y + matrix.translation.y;
            return Input.point.x >= x && Input.point.x < x + r.width * matrix.scale.x
                && Input.point.y >= y && Input.point.y < y + r.height * matrix.scale.y;
        }
    }

    public static class Screen
    {
        public static int width = 1280, height = 800;
    }

    public static class Input
    {
        internal static bool down, held;

        internal static Vector2 point;

        public static KeyCode heldKey;

        // A press at a screen point (pixels from the top left), held until Release.
        public static void Press(float x, float y)
        {
            point = new Vector2(x, y);
            down = held = true;
        }

        public static void Release() { held = false; }

        /// <summary>
        /// The button number is ignored, so any press counts.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return down; }

        public static bool GetKey(KeyCode key) { return key == heldKey; }
    }

    public static class Time
    {
        public static float time, deltaTime = 0.02f;
    }

    public static class Random
    {
        /// <summary>
        /// Fixed seed 1, so every run draws the same numbers, unlike Unity's generator, which is
        /// seeded differently on each run.
        /// </summary>
        static readonly System.Random generator = new System.Random(1);

        public static int Range(int min, int max) { return generator.Next(min, max); }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory and are lost when the process exits, unlike Unity, which
        /// saves them to disk.
        /// </summary>
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) { return values.GetValueOrDefault(key); }

        public static void SetInt(string key, int value) { values[key] = value; }

        public static void DeleteAll() { values.Clear(); }
    }

    public static class Application
    {
        // The host's builder of each level.
        public static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();

        public static void LoadLevel(int index)
        {
            Console.WriteLine("LoadLevel " + index);
            // The old scene is dropped at once, with no OnDestroy or OnDisable calls, which Unity
            // makes for a scene's objects on a load.
            GameObject.live.Clear();
            levels[index]();
        }

        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }

        public static void Quit() { Console.WriteLine("Quit"); }
    }

    public static class Engine
    {
        // One frame: Start where due, FixedUpdate, Update, coroutines, OnGUI, then the deferred
        // destroys; the frame's press is cleared and time moves on.
        public static void Frame()
        {
            foreach (var behaviour in Behaviours(false))
            {
                behaviour.started = true;
                Send(behaviour, "Start", null);
            }
            foreach (var behaviour in Behaviours(true))
                Send(behaviour, "FixedUpdate", null);
            foreach (var behaviour in Behaviours(true))
                Send(behaviour, "Update", null);
            MonoBehaviour.Resume();
            GUI.texts.Clear();
            foreach (var behaviour in Behaviours(true))
                Send(behaviour, "OnGUI", null);
            foreach (var obj in Object.doomed)
            {
                if (obj is Component component)
                    component.gameObject.components.Remove(component);
                else
                    GameObject.live.Remove((GameObject)obj);
            }
            Object.doomed.Clear();
            Input.down = false;
            Time.time += Time.deltaTime;
        }

        // Enabled scripts of active live objects, checked as each is reached; objects made on the way are included.
        static IEnumerable<MonoBehaviour> Behaviours(bool started)
        {
            for (int i = 0; i < GameObject.live.Count; i++)
            {
                var owner = GameObject.live[i];
                foreach (var behaviour in owner.components.OfType<MonoBehaviour>().ToArray())
                    if (owner.active && behaviour.enabled && behaviour.started == started && GameObject.live.Contains(owner))
                        yield return behaviour;
            }
        }

        internal static void Send(MonoBehaviour behaviour, string message, object value)
        {
            var method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}
