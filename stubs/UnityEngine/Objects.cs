// Stand-in for Unity's engine, not Unity: the scene objects (Object, GameObject, Component,
// MonoBehaviour, Transform), written from what the scripts of src/, the stubs and the Player host call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Scene objects kept as plain lists. Each GameObject adds itself to Engine.objects when
    /// constructed and holds its components, starting with its own Transform. The Transform keeps
    /// local values and derives world position and rotation through its parent chain. Components
    /// reach their object through go, Instantiate copies a hierarchy and remaps references into it,
    /// and Destroy queues objects for Engine to remove.
    /// </summary>
    public class Object
    {
        public virtual string name { get; set; }

        public override string ToString() => name;

        /// <summary>
        /// Copies the whole hierarchy of a GameObject into the scene; references that the copied
        /// components hold into the original's parts point at the copy's parts.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            // The cast lets only a GameObject be copied here; Unity's Instantiate also accepts a
            // single component and copies its object.
            var copy = Copy((GameObject)original, null, map);
            copy.name += "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out var mine)) f.SetValue(c, mine);
            Engine.Wake(copy);
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(original.name) { tag = original.tag, active = original.active };
            map[original] = go;
            map[original.transform] = go.transform;
            go.transform.parent = parent;
            go.transform.localPosition = original.transform.localPosition;
            go.transform.localRotation = original.transform.localRotation;
            foreach (var c in original.components.Where(c => !(c is Transform)))
            {
                var mine = (Component)c.MemberwiseClone();
                mine.go = go;
                mine.awoken = mine.started = false;
                if (mine is Animator a) a.parameters = new Dictionary<string, object>(a.parameters);
                go.components.Add(mine);
                map[c] = mine;
            }
            foreach (var child in original.transform.children) Copy(child.gameObject, go.transform, map);
            return go;
        }

        /// <summary>Removes a GameObject and its children from the scene after t seconds of game time.</summary>
        public static void Destroy(Object obj, float t = 0f) => Engine.doomed.Add(((GameObject)obj, Time.time + t));
    }

    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken, started;
        public override string name { get => go.name; set => go.name = value; }
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public string tag { get => go.tag; set => go.tag = value; }
        public T GetComponent<T>() => go.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        /// <summary>Runs the named IEnumerator method of this script up to its first yield, then each frame.</summary>
        public void StartCoroutine(string methodName) => Engine.StartCoroutine(this, methodName);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, inScene = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { go = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && inScene && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            Engine.Wake(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        /// <summary>Adds the component, and first each component that its [RequireComponent] names.</summary>
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.type) == null) AddComponent(r.type);
            var c = (Component)Activator.CreateInstance(type);
            c.go = this;
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name) => Engine.Active().FirstOrDefault(g => g.name == name);
        /// <summary>
        /// A tag that is not defined gives null here, whereas Unity throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Active().FirstOrDefault(g => g.tag == tag);
    }

    /// <summary>Position and rotation, local to the parent; children move and turn with it.</summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
    }
}
