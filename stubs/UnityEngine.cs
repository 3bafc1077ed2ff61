// Stand-in for the Unity engine (UnityEngine), not the engine itself: the objects, the lifecycle,
// coroutines, time, a least 2D physics and PlayerPrefs that the game's scripts call, with no
// renderer. Engine plays the host's part: it loads a scene, runs its frames and quits.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        // The object goes at the end of the frame, with its children.
        public static void Destroy(Object obj)
        {
            // Only a GameObject is queued here, so a component passed in stays in place, unlike
            // Unity, which removes that component.
            if (obj is GameObject go) Engine.Pending.Add(go);
        }

        // Copies the object, its children and its components' public fields under the parent.
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            Engine.Loading++;
            var copy = Engine.Clone(original as GameObject, parent);
            Engine.Loading--;
            if (copy.activeInHierarchy) Engine.Activate(copy);
            return copy as T;
        }

        // The components of type T on objects active in the hierarchy.
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.Components.OfType<T>()).ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> Components = new List<Component>();
        internal bool Destroyed;

        public GameObject(string name)
        {
            this.name = name;
            Components.Add(new Transform { gameObject = this });
            Engine.Objects.Add(this);
        }

        public Transform transform { get { return (Transform)Components[0]; } }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy
        {
            get { return activeSelf && !Destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component
        {
            var component = Activator.CreateInstance<T>();
            component.gameObject = this;
            Components.Add(component);
            if (Engine.Loading == 0 && activeInHierarchy) Engine.Wake(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return Components.OfType<T>().FirstOrDefault();
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (Engine.Loading > 0) return;
            if (!was && activeInHierarchy) Engine.Activate(this);
            if (was && !activeInHierarchy) Engine.Deactivate(this);
        }

        public static GameObject Find(string name)
        {
            // Matches the object's own name only, while Unity also accepts a path with '/' and
            // walks the hierarchy by it.
            return Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // An undefined tag gives an empty array here, unlike Unity, which throws.
            return Engine.Objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
    }

    // Rotation and scale don't compose: a position is the parent's position plus the local one.
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;
        Transform _parent;
        readonly List<Transform> children = new List<Transform>();

        // Setting the parent keeps the local position.
        public Transform parent
        {
            get { return _parent; }
            // Unity's parent setter keeps the world position and changes the local one to match.
            set { _parent?.children.Remove(this); _parent = value; value?.children.Add(this); }
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public void Translate(Vector3 translation) { localPosition += translation; }
        /// <summary>
        /// Angles are summed raw here, so they can leave 0 to 360, while Unity reads eulerAngles
        /// back within that range.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) { eulerAngles += new Vector3(xAngle, yAngle, zAngle); }
        public void Rotate(Vector3 axis, float angle) { eulerAngles += axis * angle; }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                if (this is MonoBehaviour behaviour && Engine.Loading == 0 && gameObject.activeInHierarchy)
                {
                    if (value) Engine.Wake(behaviour); else Engine.Disable(behaviour);
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool Awoken, Live, Started;

        // Runs to the first yield at once; the engine resumes it after the frame's Updates.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { Owner = this, Routine = routine };
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because " + name + " is inactive");
                return coroutine;
            }
            Engine.Coroutines.Add(coroutine);
            Engine.Resume(coroutine);
            return coroutine;
        }

        public void StopAllCoroutines()
        {
            foreach (var coroutine in Engine.Coroutines.Where(c => c.Owner == this)) coroutine.Done = true;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour Owner;
        internal IEnumerator Routine;
        internal bool Done;
        internal int Frame;
        internal float GameTime = -1, RealTime = -1;
    }

    public class WaitForSeconds
    {
        internal readonly float Seconds;
        public WaitForSeconds(float seconds) { Seconds = seconds; }
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float Seconds;
        public WaitForSecondsRealtime(float time) { Seconds = time; }
    }

    // The host: loads a scene, runs frames of a fixed step and quits.
    public static class Engine
    {
        public const float Step = 1f / 30f;
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        internal static readonly List<GameObject> Pending = new List<GameObject>();
        static readonly HashSet<(Collider2D, Collider2D)> Touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> Methods = new Dictionary<(Type, string), MethodInfo>();
        internal static int Loading;
        static int frame;

        // Builds the scene with no callbacks, then wakes what is active and runs the first frame.
        public static void Load(Action buildScene)
        {
            Loading++;
            buildScene();
            Loading--;
            foreach (var root in Objects.Where(o => o.transform.parent == null).ToList())
            {
                if (root.activeInHierarchy) Activate(root);
            }
            Frame();
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Step); i++) Frame();
        }

        public static void Frame()
        {
            frame++;
            Time.deltaTime = Step * Time.timeScale;
            Time.unscaledDeltaTime = Step;
            Time.time += Time.deltaTime;
            // The real clock advances by the fixed step, not by wall time as in Unity, so realtime
            // waits follow the frame count.
            Time.realtimeSinceStartup += Step;
            foreach (var behaviour in LiveBehaviours().Where(b => !b.Started))
            {
                if (!behaviour.Live) continue;
                behaviour.Started = true;
                Call(behaviour, "Start");
            }
            Physics();
            foreach (var behaviour in LiveBehaviours().Where(b => b.Started))
            {
                if (behaviour.Live && !behaviour.gameObject.Destroyed) Call(behaviour, "Update");
            }
            foreach (var coroutine in Coroutines.ToList())
            {
                if (!coroutine.Done && coroutine.Frame < frame && Time.time >= coroutine.GameTime
                    && Time.realtimeSinceStartup >= coroutine.RealTime) Resume(coroutine);
            }
            Coroutines.RemoveAll(c => c.Done);
            foreach (var go in Pending.ToList()) Remove(go);
            Pending.Clear();
        }

        // OnApplicationQuit on every running behaviour.
        public static void Quit()
        {
            foreach (var behaviour in LiveBehaviours()) Call(behaviour, "OnApplicationQuit");
        }

        // Clears the world, the clock and the physics, and reads PlayerPrefs again: a fresh start.
        public static void Reset()
        {
            Objects.Clear();
            Coroutines.Clear();
            Pending.Clear();
            Touching.Clear();
            Time.timeScale = 1;
            Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0;
            Physics2D.gravity = new Vector2(0, -9.81f);
            PlayerPrefs.Reload();
        }

        static List<MonoBehaviour> LiveBehaviours()
        {
            return Objects.SelectMany(o => o.Components).OfType<MonoBehaviour>().Where(b => b.Live).ToList();
        }

        static IEnumerable<GameObject> Subtree(GameObject root)
        {
            yield return root;
            for (int i = 0; i < root.transform.childCount; i++)
            {
                foreach (var go in Subtree(root.transform.GetChild(i).gameObject)) yield return go;
            }
        }

        // Awake once, then OnEnable, parent first.
        internal static void Activate(GameObject root)
        {
            foreach (var go in Subtree(root).ToList())
            {
                foreach (var component in go.Components.ToList())
                {
                    if (component is MonoBehaviour behaviour && go.activeInHierarchy) Wake(behaviour);
                }
            }
        }

        internal static void Wake(Component component)
        {
            if (!(component is MonoBehaviour behaviour)) return;
            if (!behaviour.Awoken)
            {
                behaviour.Awoken = true;
                Call(behaviour, "Awake");
            }
            if (behaviour.enabled && !behaviour.Live && behaviour.gameObject.activeInHierarchy)
            {
                behaviour.Live = true;
                Call(behaviour, "OnEnable");
            }
        }

        internal static void Disable(MonoBehaviour behaviour)
        {
            if (!behaviour.Live) return;
            behaviour.Live = false;
            Call(behaviour, "OnDisable");
        }

        // Switching an object off stops its coroutines.
        internal static void Deactivate(GameObject root)
        {
            foreach (var behaviour in Subtree(root).ToList().SelectMany(o => o.Components).OfType<MonoBehaviour>())
            {
                behaviour.StopAllCoroutines();
                Disable(behaviour);
            }
        }

        static void Remove(GameObject go)
        {
            if (go.Destroyed) return;
            if (go.activeInHierarchy) Deactivate(go);
            foreach (var part in Subtree(go).ToList())
            {
                part.Destroyed = true;
                Objects.Remove(part);
            }
            go.transform.parent = null;
        }

        internal static GameObject Clone(GameObject original, Transform parent)
        {
            var copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.SetActive(original.activeSelf);
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.eulerAngles = original.transform.eulerAngles;
            foreach (var component in original.Components.Skip(1))
            {
                var added = (Component)Activator.CreateInstance(component.GetType());
                added.gameObject = copy;
                foreach (var field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    // Values are copied as they are, so a public field that points into the
                    // original's hierarchy still points there, while Unity's Instantiate redirects
                    // such references to the copy and also copies private serialized fields.
                    field.SetValue(added, field.GetValue(component));
                }
                if (component is Behaviour behaviour) ((Behaviour)added).enabled = behaviour.enabled;
                copy.Components.Add(added);
            }
            for (int i = 0; i < original.transform.childCount; i++)
            {
                Clone(original.transform.GetChild(i).gameObject, copy.transform);
            }
            return copy;
        }

        internal static void Resume(Coroutine coroutine)
        {
            coroutine.Frame = frame;
            coroutine.GameTime = coroutine.RealTime = -1;
            bool more;
            try
            {
                more = coroutine.Routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e.ToString());
                more = false;
            }
            // Any other yielded value, whether null, a nested IEnumerator or a Coroutine, waits
            // one frame here, while Unity runs a yielded IEnumerator as a nested coroutine and
            // waits for it to end.
            if (!more) coroutine.Done = true;
            else if (coroutine.Routine.Current is WaitForSeconds wait) coroutine.GameTime = Time.time + wait.Seconds;
            else if (coroutine.Routine.Current is WaitForSecondsRealtime real) coroutine.RealTime = Time.realtimeSinceStartup + real.Seconds;
        }

        // Bodies fall by gravity; a body's circle entering or leaving a trigger's circle tells both.
        static void Physics()
        {
            var bodies = Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null).ToList();
            foreach (var body in bodies)
            {
                // Bodies move once per frame by the scaled frame step here, while Unity steps 2D
                // physics on its own fixed timestep and also resolves solid collisions, which this
                // stub never does.
                body.velocity += Physics2D.gravity * body.gravityScale * Time.deltaTime;
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            }
            // Disabled colliders are kept, both as bodies and as triggers, so they still raise
            // trigger messages here, while in Unity a disabled collider takes no part in contacts.
            var triggers = Object.FindObjectsOfType<Collider2D>().Where(c => c.isTrigger).ToList();
            foreach (var body in bodies.Select(b => b.GetComponent<Collider2D>()).Where(c => c != null))
            {
                foreach (var trigger in triggers.Where(t => t.gameObject != body.gameObject))
                {
                    if (Overlap(body, trigger) && Touching.Add((body, trigger))) Tell("OnTriggerEnter2D", body, trigger);
                }
            }
            foreach (var pair in Touching.ToList())
            {
                var (body, trigger) = pair;
                bool active = body.gameObject.activeInHierarchy && trigger.gameObject.activeInHierarchy;
                if (!active || !Overlap(body, trigger))
                {
                    Touching.Remove(pair);
                    Tell("OnTriggerExit2D", body, trigger);
                }
            }
        }

        static bool Overlap(Collider2D body, Collider2D trigger)
        {
            var distance = body.transform.position - trigger.transform.position;
            return Math.Sqrt(distance.x * distance.x + distance.y * distance.y) < body.radius + trigger.radius;
        }

        static void Tell(string message, Collider2D body, Collider2D trigger)
        {
            foreach (var (to, other) in new[] { (body, trigger), (trigger, body) })
            {
                if (!to.gameObject.activeInHierarchy) continue;
                foreach (var behaviour in to.gameObject.Components.OfType<MonoBehaviour>().ToList()) Call(behaviour, message, other);
            }
        }

        // Calls the script's own method of that name, private or public; an exception is logged.
        static void Call(MonoBehaviour behaviour, string message, params object[] args)
        {
            var key = (behaviour.GetType(), message);
            if (!Methods.TryGetValue(key, out var method))
            {
                method = Methods[key] = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            if (method == null) return;
            try
            {
                // A Start written as IEnumerator is called here, but its enumerator is dropped, so
                // its body never runs, while Unity starts such a Start as a coroutine.
                method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(behaviour.GetType().Name + "." + message + ": " + e.InnerException);
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
        public static float unscaledDeltaTime;
        public static float time;
        public static float realtimeSinceStartup;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 right { get { return new Vector2(1, 0); } }
        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public override string ToString() { return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ")"; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 down { get { return new Vector3(0, -1, 0); } }
        public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
        public override string ToString() { return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + z.ToString("F2") + ")"; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(float r, float g, float b) : this(r, g, b, 1f) { }
        public static Color Lerp(Color x, Color y, float t)
        {
            t = Mathf.Clamp01(t);
            return new Color(Mathf.Lerp(x.r, y.r, t), Mathf.Lerp(x.g, y.g, t), Mathf.Lerp(x.b, y.b, t), Mathf.Lerp(x.a, y.a, t));
        }
        public override string ToString() { return "RGBA(" + r.ToString("F2") + ", " + g.ToString("F2") + ", " + b.ToString("F2") + ", " + a.ToString("F2") + ")"; }
    }

    public static class Mathf
    {
        public static float Floor(float f) { return (float)Math.Floor(f); }
        /// <summary>
        /// NaN gives 0 here, while Unity's Clamp01 passes NaN through.
        /// </summary>
        public static float Clamp01(float value) { return value < 0f || float.IsNaN(value) ? 0f : value > 1f ? 1f : value; }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
    }

    public static class Random
    {
        /// <summary>
        /// System.Random stands in for Unity's generator, so a seed gives other numbers than in
        /// Unity, and the float Range never returns its upper bound, which Unity's can.
        /// </summary>
        static System.Random generator = new System.Random(0);
        public static void InitState(int seed) { generator = new System.Random(seed); }
        // The top is left out.
        public static int Range(int minInclusive, int maxExclusive) { return maxExclusive > minInclusive ? generator.Next(minInclusive, maxExclusive) : minInclusive; }
        // The bounds may come in either order.
        public static float Range(float a, float b) { return a + (b - a) * (float)generator.NextDouble(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    // Kept in one file, named by the PLAYERPREFS_FILE environment variable (PlayerPrefs.json here).
    public static class PlayerPrefs
    {
        static Dictionary<string, string> keys;
        static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.json"; } }
        static Dictionary<string, string> Keys
        {
            get
            {
                return keys ??= File.Exists(FilePath)
                    ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                    : new Dictionary<string, string>();
            }
        }

        public static string GetString(string key) { return Keys.TryGetValue(key, out var value) ? value : ""; }
        public static void SetString(string key, string value) { Keys[key] = value; }
        /// <summary>
        /// Prefs reach the file only here, and Engine.Quit writes nothing, while Unity saves
        /// PlayerPrefs to disk on quit by itself.
        /// </summary>
        public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Keys)); }
        internal static void Reload() { keys = null; }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public PhysicsMaterial2D sharedMaterial;
    }

    // A circle.
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public float radius = 0.5f;
    }

    public class PhysicsMaterial2D : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool mute;
        public void PlayOneShot(AudioClip clip) { if (!mute) Console.WriteLine("Sound: " + clip.name); }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public static Camera main
        {
            // Disabled cameras count here, while Unity's Camera.main gives the first enabled
            // camera tagged MainCamera.
            get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera")); }
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed, writable values here, while in Unity these are read-only and give the size of the
        /// actual screen or window.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public struct Bounds
    {
        public Vector3 size;
        /// <summary>
        /// The center is dropped here, while Unity's Bounds keeps it.
        /// </summary>
        public Bounds(Vector3 center, Vector3 size) { this.size = size; }
    }

    public class Sprite : Object
    {
        public Bounds bounds;
    }

    // The renderer's plain stand-in: it says its object's name and place, and its turn where it has one.
    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;

        public override string ToString()
        {
            float turn = (transform.eulerAngles.z % 360 + 360) % 360;
            return "Sprite " + name + ": " + new Vector2(transform.position.x, transform.position.y) + (turn == 0 ? "" : " turned " + turn.ToString("0"));
        }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    // Straight lines between the keys, held flat beyond them.
    public class AnimationCurve
    {
        public Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
        /// <summary>
        /// Unity's Keyframe(time, value) has flat tangents, so its curve eases into and out of each
        /// key instead of running straight.
        /// </summary>
        public float Evaluate(float time)
        {
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
            {
                if (time <= keys[i].time)
                {
                    return Mathf.Lerp(keys[i - 1].value, keys[i].value, (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time));
                }
            }
            return keys[keys.Length - 1].value;
        }
    }

    public enum RuntimePlatform { OSXPlayer, IPhonePlayer, LinuxPlayer }

    public static class Application
    {
        /// <summary>
        /// Always LinuxPlayer here, whatever the machine, while Unity reports the platform actually
        /// running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        /// <summary>
        /// Only prints the URL here, while Unity opens it with the system's handler.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("Open URL: " + url); }
    }

    public class WWW
    {
        public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    // The engine's local platform: one local user and the scores reported to each board.
    public static class Social
    {
        internal static readonly LocalUser User = new LocalUser();
        static readonly Dictionary<string, List<long>> Boards = new Dictionary<string, List<long>>();

        public static ILocalUser localUser { get { return User; } }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (User.authenticated)
            {
                if (!Boards.ContainsKey(board)) Boards[board] = new List<long>();
                Boards[board].Add(score);
            }
            callback(User.authenticated);
        }

        public static void ShowLeaderboardUI()
        {
            foreach (var board in Boards) Console.WriteLine("Leaderboard " + board.Key + ": " + string.Join(", ", board.Value));
        }
    }

    class LocalUser : ILocalUser
    {
        public bool authenticated { get; internal set; }
        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            Console.WriteLine("Signed in");
            callback(true);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }
}
