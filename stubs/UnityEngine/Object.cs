// Stand-in for the Unity engine (UnityEngine): objects, game objects, components and transforms.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }

        internal Object Copy() { return (Object)MemberwiseClone(); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject copy = Engine.Clone(original as GameObject);
            // The rotation argument is ignored; Unity applies it to the copy.
            copy.transform.position = position;
            return copy as T;
        }
        public static void Destroy(Object obj) { Engine.Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
        /// <summary>
        /// Marks child objects too, while Unity accepts only root objects for this.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { ((target as Component)?.gameObject ?? (GameObject)target).kept = true; }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool kept;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = Attach(new Transform());
            Engine.roots.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        /// <summary>
        /// Only sets the flag; Unity would also send OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T found) return found;
            return default(T);
        }
        public T AddComponent<T>() where T : Component { return Attach((T)Activator.CreateInstance(typeof(T))); }
        internal T Attach<T>(T c) where T : Component { c.gameObject = this; components.Add(c); return c; }

        public static GameObject Find(string name)
        {
            // A name containing slashes is compared whole, not read as a hierarchy path as Unity
            // does.
            foreach (GameObject go in Engine.Objects()) if (go.name == name) return go;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        internal virtual void Cloned() { }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal override void Cloned() { awoken = started = false; }

        public void Invoke(string methodName, float time)
        {
            Engine.After(time, this, () => Engine.Call(this, methodName));
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Transform parent { get; private set; }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }
        // A child's world position follows its parent's position and scale.
        public Vector3 position
        {
            // Rotation is not modelled; Unity also rotates a child's position by its parent's
            // rotation.
            get { return parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition); }
            set
            {
                if (parent == null) { localPosition = value; return; }
                Vector3 d = value - parent.position, s = parent.lossyScale;
                localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
            }
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            if (parent != null) parent.children.Remove(this); else Engine.roots.Remove(gameObject);
            parent = p;
            if (p != null) p.children.Add(this); else Engine.roots.Add(gameObject);
            // Only position is kept; Unity also keeps world rotation and scale.
            if (worldPositionStays) position = world;
        }
    }
}
