// Stand-in of the Unity engine: UI, events, video, scene management and the ad service.
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => calls.Add(call);

        // A listener's exception is logged, as Unity's event system does.
        public void Invoke()
        {
            foreach (var call in calls.ToArray())
                try { call(); }
                catch (Exception e) { Debug.LogException(e); }
        }

        // A copied prefab's listeners call the copies of the components they called.
        internal UnityEvent copy(Dictionary<object, object> map)
        {
            var e = new UnityEvent();
            foreach (var call in calls)
                e.calls.Add(call.Target != null && map.TryGetValue(call.Target, out var target)
                    ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, call.Method) : call);
            return e;
        }
    }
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
        public Color color = Color.white;
    }

    public class RawImage : Behaviour
    {
        public Texture texture;
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    // Moves its content up and down with a vertical drag of one finger.
    public class ScrollRect : MonoBehaviour
    {
        public Transform content;
        Vector2 last;

        void Update()
        {
            if (Input.touchCount != 1) return;
            var touch = Input.GetTouch(0);
            if (touch.phase != TouchPhase.Began) content.position += new Vector3(0, touch.position.y - last.y, 0);
            last = touch.position;
        }
    }
}

namespace UnityEngine.Video
{
    // Preparing a clip takes prepare_seconds of game time, longer for a large clip or slow storage;
    // the texture comes with it.
    public class VideoPlayer : Behaviour
    {
        public static float prepare_seconds;
        public bool isPlaying;
        float prepared_at = float.PositiveInfinity;
        readonly Texture frame = new Texture { name = "video" };

        public bool isPrepared => Time.time >= prepared_at;
        public Texture texture => isPrepared ? frame : null;
        public void Prepare() => prepared_at = Time.time + prepare_seconds;
        public void Play() => isPlaying = true;
    }
}

namespace UnityEngine.SceneManagement
{
    // The scripts only name this namespace; scenes load through Application.LoadLevel.
    public static class SceneManager { }
}

namespace UnityEngine.Advertisements
{
    // Stand-in of the ad service: it only records that it was called.
    public static class Advertisement
    {
        public static string game_id;
        public static int shown;
        public static void Initialize(string gameId) => game_id = gameId;
        public static void Show() => shown++;
    }
}
