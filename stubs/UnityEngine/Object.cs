// Stand-in for the Unity engine (not the engine itself): game objects, components and scripts,
// called by the frame loop in Engine.cs the way Unity calls them. No renderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // True while the object exists and is not destroyed, as in Unity.
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        /// <summary>
        /// A Component original throws InvalidCastException here, because only a GameObject passes
        /// the cast. Unity's Instantiate also accepts a component and returns the matching
        /// component on a copy of its object.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)(Object)((GameObject)(Object)original).Clone(null, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)(Object)((GameObject)(Object)original).Clone(position, rotation);
        }

        // Destroyed at the end of the frame.
        public static void Destroy(Object obj) { Engine.destroys.Add(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            ((target as GameObject) ?? ((Component)target).gameObject).keep = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep, prefab;
        bool active_ = true;
        public Transform transform;

        public GameObject(string name) : this(name, false) { }

        GameObject(string name, bool prefab)
        {
            this.name = name;
            this.prefab = prefab;
            transform = new Transform { gameObject = this, name = name };
            components.Add(transform);
            if (!prefab) Engine.scene.Add(this);
        }

        // An object kept out of the scene, as a prefab asset is: only its copies play.
        public static GameObject Prefab(string name) { return new GameObject(name, true); }

        public static GameObject Find(string name)
        {
            return Engine.scene.Find(g => g.name == name && g.activeInHierarchy);
        }

        public bool activeSelf { get { return active_; } }
        public bool activeInHierarchy { get { return active_ && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public bool active { set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (value == active_) return;
            bool was = activeInHierarchy;
            active_ = value;
            if (was != activeInHierarchy) Engine.Activate(this, value);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type t in need.types)
                    if (GetComponent(t) == null) AddComponent(t);
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            c.name = name;
            // Unity serializes a public array that the scene leaves unset as an empty one.
            foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
                if (f.FieldType.IsArray && f.GetValue(c) == null) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
            components.Add(c);
            if (Engine.loaded && !prefab && activeInHierarchy) Engine.Wake(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type) { return components.Find(c => type.IsInstanceOfType(c) && !c.destroyed); }

        public void SendMessage(string methodName)
        {
            foreach (Component c in components.ToArray()) Engine.Send(c, methodName);
        }

        /// <summary>
        /// Only the components on this object are copied, and the copy gets no children. Unity
        /// copies the whole hierarchy under the original.
        /// </summary>
        internal GameObject Clone(Vector3? position, Quaternion? rotation)
        {
            GameObject g = new GameObject(name + "(Clone)");
            g.active_ = active_;
            g.transform.localPosition = position ?? transform.position;
            g.transform.rotation = rotation ?? transform.rotation;
            foreach (Component c in components)
                if (!(c is Transform)) g.components.Add(c.Copy(g));
            if (g.activeInHierarchy) foreach (Component c in g.components.ToArray()) Engine.Wake(c);
            return g;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken, started, live;

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal Component Copy(GameObject owner)
        {
            Component c = (Component)MemberwiseClone();
            c.gameObject = owner;
            c.awoken = c.started = c.live = false;
            return c;
        }
    }

    public class Transform : Component
    {
        Transform parent_;
        readonly List<Transform> children = new List<Transform>();
        Vector3 euler;
        public Vector3 localPosition;

        public Transform parent
        {
            get { return parent_; }
            set { if (parent_ != null) parent_.children.Remove(this); parent_ = value; if (value != null) value.children.Add(this); }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        /// <summary>
        /// World position here is the parent's position plus localPosition, and the parent's
        /// rotation is ignored. In Unity the parent's rotation and scale also apply. Likewise,
        /// rotation below stays local to this transform, while Unity's rotation is in world space.
        /// </summary>
        public Vector3 position
        {
            get { return parent_ == null ? localPosition : parent_.position + localPosition; }
            set { localPosition = parent_ == null ? value : value - parent_.position; }
        }

        // Each angle is kept in [0, 360).
        public Vector3 eulerAngles
        {
            get { return euler; }
            set { euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        }

        public Quaternion rotation
        {
            get { return new Quaternion { eulerAngles = euler }; }
            set { eulerAngles = value.eulerAngles; }
        }

        public void Rotate(Vector3 eulers) { eulerAngles = euler + eulers; }

        public Vector3 TransformPoint(Vector3 point) { return position + rotation * point; }

        static float Wrap(float angle)
        {
            angle %= 360;
            return angle < 0 ? angle + 360 : angle;
        }
    }

    public class RectTransform : Transform { }

    public class Behaviour : Component
    {
        bool enabled_ = true;

        public bool enabled
        {
            get { return enabled_; }
            set
            {
                if (value == enabled_) return;
                enabled_ = value;
                if (awoken && gameObject.activeInHierarchy)
                {
                    if (value) Engine.Wake(this); else Engine.Sleep(this);
                }
            }
        }

        public bool isActiveAndEnabled { get { return enabled_ && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.Run(this, routine, null); }

        public Coroutine StartCoroutine(string methodName)
        {
            return Engine.Run(this, (IEnumerator)Engine.Send(this, methodName), methodName);
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in Engine.routines)
                if (c.owner == this && c.name == methodName) c.done = true;
        }

        public void Invoke(string methodName, float time)
        {
            Engine.Later(() => { if (this) Engine.Send(this, methodName); }, time);
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string name;
        internal Coroutine waitFor;
        internal int resume;
        internal bool done;
    }
}
