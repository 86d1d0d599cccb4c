// Stand-in of the Unity engine: the part a host drives. It holds the scene list and the scene's
// objects, and runs a frame in Unity's order: Start, physics, Update, due Invoke calls and
// coroutines, LateUpdate, then destroys and a pending scene load.
using System.Collections;
using System.Reflection;
#pragma warning disable CS0618 // the engine itself sets loadedLevelName

namespace UnityEngine
{
    public static class engine
    {
        internal class invoke(MonoBehaviour owner, string method, float time, float rate)
        {
            public MonoBehaviour owner = owner;
            public string method = method;
            public float time = time, rate = rate;
        }

        internal class routine(MonoBehaviour owner, IEnumerator body)
        {
            public MonoBehaviour owner = owner;
            public IEnumerator body = body;
            public float until;
        }

        // The scenes in build order, as the host builds them.
        public static (string name, Action build)[] scenes = [];
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static float frame_time = 1 / 60f;
        public static int errors, loads;
        public static readonly List<string> sounds = new List<string>();
        internal static readonly List<Object> to_destroy = new List<Object>();
        internal static readonly List<invoke> invokes = new List<invoke>();
        static readonly List<routine> routines = new List<routine>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        internal static object pending_scene;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void step()
        {
            // Time.deltaTime here is always frame_time times timeScale, unlike Unity, where it
            // follows the real time the last frame took.
            Time.deltaTime = frame_time * Time.timeScale;
            Time.time += Time.deltaTime;
            for (bool more = true; more;)
            {
                more = false;
                foreach (var m in behaviours().Where(m => !m.started && m.enabled))
                {
                    m.started = more = true;
                    call(m, "Start");
                }
            }
            // Trigger checks run once per frame here, just before Update, unlike Unity, which runs
            // them in its fixed-rate physics steps.
            physics();
            foreach (var m in behaviours().Where(m => m.started && m.enabled)) call(m, "Update");
            foreach (var i in invokes.ToArray())
            {
                if (i.owner.destroyed) invokes.Remove(i);
                else if (Time.time >= i.time - 1e-4f)
                {
                    call(i.owner, i.method);
                    if (i.rate > 0) i.time += i.rate;
                    else invokes.Remove(i);
                }
            }
            foreach (var r in routines.ToArray())
            {
                routines.Remove(r);
                if (!r.owner.destroyed) resume(r);
            }
            foreach (var m in behaviours().Where(m => m.started && m.enabled)) call(m, "LateUpdate");
            foreach (var o in to_destroy.ToArray()) kill(o);
            to_destroy.Clear();
            if (pending_scene != null) load(pending_scene);
        }

        // Unloads every object not kept by DontDestroyOnLoad and builds the scene, by build index or name.
        public static void load(object scene)
        {
            pending_scene = null;
            int index = scene is int i ? i : Array.FindIndex(scenes, s => s.name == (string)scene);
            if (index < 0 || index >= scenes.Length)
            {
                Debug.LogException(new ArgumentException("scene not in the build: " + scene));
                return;
            }
            foreach (var o in objects.Where(o => o.transform.parent is null && !o.keep).ToArray()) kill(o);
            loads++;
            Application.loadedLevelName = scenes[index].name;
            scenes[index].build();
        }

        // Takes an object and its children out of the scene, as a prefab that Resources or a script holds.
        public static GameObject prefab(GameObject o)
        {
            objects.Remove(o);
            foreach (var child in o.transform.children) prefab(child.gameObject);
            return o;
        }

        // Empties the scene and the engine's clocks, input and saved values, for a fresh start.
        public static void reset()
        {
            foreach (var o in objects.ToArray()) kill(o);
            to_destroy.Clear();
            invokes.Clear();
            routines.Clear();
            touching.Clear();
            sounds.Clear();
            pending_scene = null;
            errors = 0;
            Time.time = 0;
            Time.timeScale = 1;
            Input.key = null;
            Input.touches.Clear();
            PlayerPrefs.DeleteAll();
            Advertisements.Advertisement.shown = 0;
            Video.VideoPlayer.prepare_seconds = 0;
        }

        static MonoBehaviour[] behaviours() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();

        internal static Collider[] colliders() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToArray();

        static void kill(Object o)
        {
            if (o is Component c) c.gameObject.components.Remove(c);
            if (o is GameObject g)
            {
                foreach (var child in g.transform.children.ToArray()) kill(child.gameObject);
                g.transform.parent?.children.Remove(g.transform);
                objects.Remove(g);
                foreach (var part in g.components) part.destroyed = true;
            }
            o.destroyed = true;
        }

        internal static MethodInfo find(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out var m))
                methods[(type, name)] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m;
        }

        // Calls a script's method by name; an exception is logged and the frame goes on, as in Unity.
        internal static void call(MonoBehaviour m, string name, params object[] args)
        {
            try { find(m.GetType(), name)?.Invoke(m, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static void resume(routine r)
        {
            var wait = r.body.Current;
            if (wait is WaitForSeconds && Time.time < r.until || wait is WWW w && !w.isDone)
            {
                routines.Add(r);
                return;
            }
            try
            {
                if (!r.body.MoveNext()) return;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return;
            }
            if (r.body.Current is WaitForSeconds s) r.until = Time.time + s.seconds;
            routines.Add(r);
        }

        // OnTriggerEnter when two enabled colliders begin to overlap, OnTriggerStay while they still do.
        static void physics()
        {
            // Any two enabled colliders on different objects raise trigger messages here, unlike
            // Unity, which needs at least one trigger collider and a Rigidbody on one side; nor is
            // OnTriggerExit ever sent when they part, unlike Unity.
            var all = colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    var (a, b) = (all[i], all[j]);
                    if (a.gameObject == b.gameObject || !overlap(a, b)) continue;
                    now.Add((a, b));
                    string message = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
                    foreach (var m in a.gameObject.components.OfType<MonoBehaviour>().ToArray()) call(m, message, b);
                    foreach (var m in b.gameObject.components.OfType<MonoBehaviour>().ToArray()) call(m, message, a);
                }
            touching = now;
        }

        // Two boxes overlap unless one of the 15 axes of the separating axis test parts them.
        static bool overlap(Collider a, Collider b)
        {
            var (ca, xa, ha) = box(a);
            var (cb, xb, hb) = box(b);
            var axes = xa.Concat(xb).Concat(xa.SelectMany(u => xb.Select(v => Vector3.Cross(u, v))));
            var d = cb - ca;
            foreach (var l in axes)
            {
                if (Vector3.Dot(l, l) < 1e-8f) continue;
                float ra = 0, rb = 0;
                for (int i = 0; i < 3; i++)
                {
                    ra += MathF.Abs(Vector3.Dot(xa[i], l)) * ha[i];
                    rb += MathF.Abs(Vector3.Dot(xb[i], l)) * hb[i];
                }
                if (MathF.Abs(Vector3.Dot(d, l)) > ra + rb) return false;
            }
            return true;
        }

        internal static (Vector3 center, Vector3[] axes, float[] half) box(Collider c)
        {
            var t = c.transform;
            var (r, s) = (t.rotation, t.lossyScale);
            return (t.TransformPoint(c.center), [r * Vector3.right, r * Vector3.up, r * Vector3.forward],
                [MathF.Abs(c.size.x * s.x) / 2, MathF.Abs(c.size.y * s.y) / 2, MathF.Abs(c.size.z * s.z) / 2]);
        }
    }
}
