// Stand-in of the Unity engine: time, input, scene loading, saved values, assets, physics queries
// and web requests.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime, time, timeScale = 1;
    }

    public static class QualitySettings
    {
        public static int vSyncCount;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920 here, where Unity reports the real screen.
        /// </summary>
        public static int width = 1080, height = 1920;
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        [Obsolete("Use SceneManager.GetActiveScene")]
        public static string loadedLevelName = "";

        // The load happens at the end of the frame.
        [Obsolete("Use SceneManager.LoadScene")]
        public static void LoadLevel(int index) => engine.pending_scene = index;
        [Obsolete("Use SceneManager.LoadScene")]
        public static void LoadLevel(string name) => engine.pending_scene = name;

        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) => Console.Error.WriteLine($"ray {start} {dir}");
        public static void LogException(Exception e)
        {
            engine.errors++;
            Console.Error.WriteLine(e);
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    // The host sets the key and the touches for the frame.
    public static class Input
    {
        public static string key;
        public static readonly List<Touch> touches = new List<Touch>();
        /// <summary>
        /// Unity throws for a key name it doesn't know; here any string is just compared with the
        /// frame's key.
        /// </summary>
        public static bool GetKeyDown(string name) => key == name;
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
    }

    // Kept in memory; the host loads them from a file and Save writes them back there.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        static string file;

        public static int GetInt(string key) => values.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
        public static void Save()
        {
            if (file != null) File.WriteAllLines(file, values.Select(v => v.Key + "=" + v.Value));
        }

        public static void load(string path)
        {
            file = path;
            if (File.Exists(path))
                foreach (var line in File.ReadAllLines(path)) values[line.Split('=')[0]] = int.Parse(line.Split('=')[1]);
        }
    }

    // The host's prefabs and assets by path; anything else loads as a blank placeholder: missing art is blank.
    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static void add(string path, GameObject prefab) => assets[path] = engine.prefab(prefab);

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (assets.TryGetValue(path, out var asset)) return asset;
            // Unity returns null for a path it can't find; here a fresh object of the asked type
            // comes back instead.
            var blank = (Object)Activator.CreateInstance(systemTypeInstance);
            blank.name = path.Split('/')[^1];
            if (blank is GameObject g) engine.prefab(g);
            return blank;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        /// <summary>
        /// Passes mask -1, so every layer is hit; Unity's overload without a mask leaves out the
        /// Ignore Raycast layer.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) =>
            Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, -1);

        // The nearest enabled collider on the mask's layers that the ray meets, leaving out those it starts inside.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            direction = direction.normalized;
            foreach (var c in engine.colliders().Where(c => (layerMask & 1 << c.gameObject.layer) != 0))
            {
                var (center, axes, half) = engine.box(c);
                float near = 0, far = float.PositiveInfinity;
                bool inside = true;
                for (int i = 0; i < 3; i++)
                {
                    float o = Vector3.Dot(origin - center, axes[i]), d = Vector3.Dot(direction, axes[i]);
                    inside &= MathF.Abs(o) <= half[i];
                    if (MathF.Abs(d) < 1e-7f)
                    {
                        if (MathF.Abs(o) > half[i]) far = -1;
                        continue;
                    }
                    float t1 = (-half[i] - o) / d, t2 = (half[i] - o) / d;
                    near = MathF.Max(near, MathF.Min(t1, t2));
                    far = MathF.Min(far, MathF.Max(t1, t2));
                }
                if (!inside && near <= far && near <= maxDistance && (hitInfo.collider is null || near < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = c, distance = near };
            }
            return hitInfo.collider is not null;
        }
    }

    public class WaitForSeconds(float seconds)
    {
        public float seconds = seconds;
    }

    // Fetches the address with HttpClient, so the standard HTTP_PROXY setting can point it at this machine.
    public class WWW(string url)
    {
        static readonly HttpClient client = new HttpClient();
        readonly Task<string> request = client.GetStringAsync(url);

        public bool isDone => request.IsCompleted;
        public string text => request.IsCompletedSuccessfully ? request.Result : "";
    }
}
