// Stand-in for Unity's player loop, scene loading, time, input and physics: the host registers
// its scene builders, sends frames, keys, pause and quit here. EngineLoop is not a Unity API;
// the rest keeps Unity's names and does only what this game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class EngineLoop
    {
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static string scene;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<(Object obj, double at)> destroys = new List<(Object, double)>();
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static HashSet<(BoxCollider, BoxCollider)> contacts = new HashSet<(BoxCollider, BoxCollider)>();
        internal static string sceneToLoad;
        internal static bool loading;
        internal static double now, levelLoaded;

        public static GameObject[] Active() { return objects.Where(o => o.activeInHierarchy).ToArray(); }

        internal static T[] Components<T>() { return Active().SelectMany(o => o.components).OfType<T>().ToArray(); }

        static MonoBehaviour[] Behaviours() { return Components<MonoBehaviour>(); }

        public static void PressKey(KeyCode key) { keys.Add(key); }

        public static void Pause(bool pause) { Send("OnApplicationPause", false, pause); }

        public static void Quit() { Send("OnApplicationQuit", false); }

        /// <summary>
        /// Each frame runs exactly one FixedUpdate and one Update, 0.02 s apart, unlike Unity,
        /// where FixedUpdate may run zero or several times per rendered frame.
        /// </summary>
        public static void Frame()
        {
            now += Time.fixedDeltaTime;
            foreach (MonoBehaviour b in Behaviours())
                if (b && b.enabled && !b.started)
                {
                    b.started = true;
                    b.Call("Start");
                }
            Send("FixedUpdate", true);
            Physics.Step();
            Send("Update", true);
            coroutines.RemoveAll(c => !c.owner);
            foreach (Coroutine c in coroutines.ToArray())
                if (coroutines.Contains(c) && now + 1e-6 >= c.resumeAt)
                    c.Step();
            keys.Clear();
            foreach (var d in destroys.ToArray())
                if (d.at <= now + 1e-6)
                {
                    destroys.Remove(d);
                    Remove(d.obj);
                }
            if (sceneToLoad != null)
                Load();
        }

        static void Send(string message, bool startedOnly, params object[] args)
        {
            foreach (MonoBehaviour b in Behaviours())
                if (b && b.enabled && (b.started || !startedOnly))
                    b.Call(message, args);
        }

        // Awake the first time an object is active, OnEnable each time it becomes active.
        internal static void Activate(GameObject go)
        {
            if (loading || !go.activeInHierarchy)
                return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
                Wake(b);
            foreach (Transform child in go.transform.children.ToArray())
                Activate(child.gameObject);
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awake)
            {
                b.awake = true;
                b.Call("Awake");
            }
            if (b.enabled)
                b.Call("OnEnable");
        }

        static void Remove(Object o)
        {
            if (!o)
                return;
            o.destroyed = true;
            if (o is Component c)
                c.gameObject.components.Remove(c);
            if (o is GameObject go)
            {
                foreach (Component k in go.components)
                    k.destroyed = true;
                objects.Remove(go);
                go.transform.parent?.children.Remove(go.transform);
                foreach (Transform child in go.transform.children.ToArray())
                    Remove(child.gameObject);
            }
        }

        static void Load()
        {
            scene = sceneToLoad;
            sceneToLoad = null;
            foreach (GameObject go in objects.ToArray())
                Remove(go);
            coroutines.Clear();
            destroys.Clear();
            contacts.Clear();
            loading = true;
            Scenes[scene]();
            loading = false;
            levelLoaded = now;
            foreach (GameObject go in objects.Where(o => !o.transform.parent).ToArray())
                Activate(go);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed and read-only here, unlike Unity, where fixedDeltaTime can be set.
        /// </summary>
        public static float fixedDeltaTime { get { return 0.02f; } }
        /// <summary>
        /// Fixed at 0.02 here, unlike Unity, where deltaTime is the measured length of the last
        /// frame.
        /// </summary>
        public static float deltaTime { get { return fixedDeltaTime; } }
        public static float timeSinceLevelLoad { get { return (float)(EngineLoop.now - EngineLoop.levelLoaded); } }
    }

    /// <summary>
    /// Only F exists here, while Unity's KeyCode has a member for every key.
    /// </summary>
    public enum KeyCode { F }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return EngineLoop.keys.Contains(key); }
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Collider : Component
    {
    }

    // An axis-aligned box around the object's position.
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        /// <summary>
        /// The box ignores rotation and scale, unlike Unity's BoxCollider, which turns and scales
        /// with its transform.
        /// </summary>
        internal Vector3 min { get { return transform.position + center - size * 0.5f; } }
        internal Vector3 max { get { return transform.position + center + size * 0.5f; } }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { distance = float.PositiveInfinity };
            foreach (BoxCollider box in Boxes())
                if (Cast(ray.origin, ray.direction, box.min, box.max, out float enter, out _) && enter >= 0 && enter <= maxDistance && enter < hitInfo.distance)
                    hitInfo = new RaycastHit { collider = box, distance = enter };
            return hitInfo.collider;
        }

        static BoxCollider[] Boxes() { return EngineLoop.Components<BoxCollider>(); }

        // Where a line from origin along dir enters and leaves the box, in multiples of dir.
        static bool Cast(Vector3 origin, Vector3 dir, Vector3 min, Vector3 max, out float enter, out float exit)
        {
            enter = float.NegativeInfinity;
            exit = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(dir[i]) < 1e-9f)
                {
                    if (origin[i] < min[i] || origin[i] > max[i])
                        return false;
                    continue;
                }
                float t1 = (min[i] - origin[i]) / dir[i], t2 = (max[i] - origin[i]) / dir[i];
                enter = Math.Max(enter, Math.Min(t1, t2));
                exit = Math.Min(exit, Math.Max(t1, t2));
            }
            return enter <= exit;
        }

        // Whether a, swept over its last step, touches b.
        static bool Touches(BoxCollider a, BoxCollider b)
        {
            Rigidbody body = a.GetComponent<Rigidbody>();
            Vector3 step = body ? body.velocity * Time.fixedDeltaTime : Vector3.zero;
            Vector3 half = a.size * 0.5f;
            return Cast(a.transform.position + a.center - step, step, b.min - half, b.max + half, out float enter, out float exit) && enter <= 1 && exit >= 0;
        }

        // Moves each rigidbody by its velocity, then sends OnCollisionEnter once per new contact to both sides.
        internal static void Step()
        {
            // Bodies move by velocity alone, with no gravity, unlike Unity, where a Rigidbody
            // falls under gravity unless useGravity is off.
            foreach (Rigidbody body in EngineLoop.Components<Rigidbody>())
                body.transform.position += body.velocity * Time.fixedDeltaTime;
            BoxCollider[] boxes = Boxes();
            var touching = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Length; i++)
                for (int j = i + 1; j < boxes.Length; j++)
                {
                    BoxCollider a = boxes[i], b = boxes[j];
                    if ((!a.GetComponent<Rigidbody>() && !b.GetComponent<Rigidbody>()) || !(Touches(a, b) || Touches(b, a)))
                        continue;
                    touching.Add((a, b));
                    if (EngineLoop.contacts.Contains((a, b)))
                        continue;
                    foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().ToArray())
                        m.Call("OnCollisionEnter", new Collision { gameObject = b.gameObject });
                    foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>().ToArray())
                        m.Call("OnCollisionEnter", new Collision { gameObject = a.gameObject });
                }
            // Only OnCollisionEnter is sent, while Unity also sends OnCollisionStay and
            // OnCollisionExit.
            EngineLoop.contacts = touching;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { EngineLoop.sceneToLoad = sceneName; }
    }
}
