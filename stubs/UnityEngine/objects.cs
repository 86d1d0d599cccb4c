// Stand-in of the Unity engine: objects, components and transforms. A destroyed object compares
// equal to null, as in Unity.
using System.Collections;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool a_gone = a is null || a.destroyed, b_gone = b is null || b.destroyed;
            return a_gone || b_gone ? a_gone && b_gone : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);

        // Copies the object with its children and its components' public fields, and names it "NAME(Clone)".
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var copy = clone(original, map);
            foreach (var (from, to) in map)
                if (to is Component c && c is not Transform)
                    for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                        foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                        {
                            var v = f.GetValue(from);
                            // Only public fields are copied, walking up to Component; private
                            // fields, even ones Unity would serialize, start at their defaults in
                            // the copy.
                            f.SetValue(to, v is UnityEvent e ? e.copy(map) : v != null && map.TryGetValue(v, out var mapped) ? mapped : v);
                        }
            copy.name = original.name + "(Clone)";
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            return copy;
        }

        static GameObject clone(GameObject original, Dictionary<object, object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer, activeSelf = original.activeSelf };
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (var c in original.components.Where(c => c is not Transform))
                map[c] = copy.add((Component)Activator.CreateInstance(c.GetType()));
            foreach (var child in original.transform.children)
                clone(child.gameObject, map).transform.parent = copy.transform;
            return copy;
        }

        public static void Destroy(Object o)
        {
            if (o != null) engine.to_destroy.Add(o);
        }

        public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).keep = true;
    }
#pragma warning restore CS0660, CS0661

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf = true;
        public readonly Transform transform;
        internal bool keep;
        internal readonly List<Component> components = new List<Component>();

        public GameObject() : this("GameObject") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)add(new Transform());
            engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        public T AddComponent<T>() where T : Component, new() => (T)add(new T());
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        internal Component add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        // Calls the method of that name, private ones too, on every script of the object.
        public void SendMessage(string method)
        {
            foreach (var m in components.OfType<MonoBehaviour>().ToArray()) engine.call(m, method);
        }

        /// <summary>
        /// The name must match whole here, while Unity reads a name containing '/' as a path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        /// <summary>
        /// A tag that is not defined gives null in this stub, while Unity throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string method, float time) => InvokeRepeating(method, time, 0);
        public void InvokeRepeating(string method, float time, float repeatRate) =>
            engine.invokes.Add(new engine.invoke(this, method, Time.time + time, repeatRate));

        // Runs the coroutine up to its first yield, as Unity does.
        public void StartCoroutine(IEnumerator routine) => engine.resume(new engine.routine(this, routine));
        public void StartCoroutine(string method) => StartCoroutine((IEnumerator)engine.find(GetType(), method).Invoke(this, null));
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        Transform parent_transform;
        internal readonly List<Transform> children = new List<Transform>();

        // Keeps the world position and rotation, as Unity's parent setter does.
        public Transform parent
        {
            get => parent_transform;
            set
            {
                // Only position and rotation are kept. Unity also keeps world scale, but here
                // localScale stays as it was, so world scale changes under a scaled parent.
                var (p, r) = (position, rotation);
                parent_transform?.children.Remove(this);
                parent_transform = value;
                value?.children.Add(this);
                (position, rotation) = (p, r);
            }
        }

        public Vector3 position
        {
            get => parent is null ? localPosition : parent.TransformPoint(localPosition);
            set => localPosition = parent is null ? value : parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parent is null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent is null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 lossyScale => parent is null ? localScale : Vector3.Scale(parent.lossyScale, localScale);
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * Vector3.up;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        public Vector3 TransformPoint(float x, float y, float z) => TransformPoint(new Vector3(x, y, z));
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
            return new Vector3(local.x / s.x, local.y / s.y, local.z / s.z);
        }

        public void Translate(Vector3 translation, Space relativeTo = Space.Self) =>
            position += relativeTo == Space.Self ? rotation * translation : translation;
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
    }
}
