// Stand-in for the engine's object model (not the engine): objects, game objects, components,
// transforms and the script base class. The frame loop that drives them is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal int id = ++lastId;
        internal bool destroyed;
        string _name;
        public virtual string name { get => _name; set => _name = value; }

        /// <summary>A destroyed object compares equal to null.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => id;
        /// <summary>
        /// This gives just the name, unlike the engine, which adds the type in brackets, such as
        /// "Cube (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() => name;
        internal Object Copy() { var o = (Object)MemberwiseClone(); o.id = ++lastId; return o; }

        /// <summary>Takes effect at the end of the frame, or t seconds of game time later.</summary>
        public static void Destroy(Object obj, float t = 0) => Engine.Destroy(obj, t);
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => Engine.Clone(original, position, rotation);

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => (T[])FindObjectsOfType(typeof(T));
        /// <summary>Components of active scene objects; the array is made as type[], so it casts to it.</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            // Only components are searched, so asking for GameObject yields an empty array here,
            // unlike the engine, which returns the active game objects.
            var found = Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components)
                .Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray();
            var result = (Object[])Array.CreateInstance(type, found.Length);
            Array.Copy(found, result, found.Length);
            return result;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool active = true, inScene;
        internal List<Component> components = new List<Component>();
        public Transform transform { get; internal set; }

        /// <summary>A RectTransform among the types makes a UI object.</summary>
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.Register(this);
            foreach (var t in types.Where(t => t != typeof(RectTransform))) AddComponent(t);
        }
        internal GameObject() { }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (value) Engine.Awaken(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            Serialized(c);
            components.Add(c);
            Engine.Register(c);
            if (activeInHierarchy) Engine.Awaken(this);
            return c;
        }
        /// <summary>A script's serialized fields start as the engine makes them: arrays empty, events and strings set.</summary>
        static void Serialized(Component c)
        {
            for (var t = c.GetType(); c is MonoBehaviour && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((!f.IsPublic && !f.IsDefined(typeof(SerializeField))) || f.GetValue(c) != null) continue;
                    if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                    else if (f.FieldType == typeof(UnityEvent)) f.SetValue(c, new UnityEvent());
                    else if (f.FieldType == typeof(string)) f.SetValue(c, "");
                }
        }
        public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => activeInHierarchy
            ? GetComponents<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray()
            : new T[0];

        /// <summary>By name, or by a path such as "All MENU/QEST_TEXT" whose end names the object; active objects only.</summary>
        public static GameObject Find(string path)
        {
            string[] parts = path.Split('/');
            return Engine.objects.FirstOrDefault(g => g.activeInHierarchy && Matches(g.transform, parts, parts.Length - 1));
        }
        static bool Matches(Transform t, string[] parts, int i) =>
            t != null && t.gameObject.name == parts[i] && (i == 0 || Matches(t.parent, parts, i - 1));
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        /// <summary>
        /// A tag that is not defined gives an empty array here, and null from
        /// FindGameObjectWithTag, unlike the engine, which throws for an undefined tag.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal bool awoken, started;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();

        /// <summary>Engine-side work when the object first wakes (play on awake and such).</summary>
        internal virtual void OnAwake() { }
        /// <summary>Copies what a shallow copy would share with the original.</summary>
        internal virtual void OnCloned() { }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        /// <summary>Enabled, not destroyed, and on an active object of the scene.</summary>
        internal bool Live => enabled && !destroyed && gameObject.inScene && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Engine.After(this, time, () => Engine.Send(this, methodName), methodName);
        public void CancelInvoke(string methodName) => Engine.Cancel(this, methodName);
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StopCoroutine(IEnumerator routine) => Engine.routines.RemoveAll(r => r.it == routine);
        public void StopAllCoroutines() => Engine.routines.RemoveAll(r => r.owner == this);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator it;
        internal float until;
        internal int frame;
    }
    public sealed class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>World pose follows the parent; scale is kept but not carried to children.</summary>
    public class Transform : Component
    {
        Vector3 _localPosition;
        Quaternion _localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        Transform _parent;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get => _localPosition; set => _localPosition = value; }
        /// <summary>
        /// This is read-only here, unlike the engine, where scripts can also set it; the rotation
        /// setter and localEulerAngles are the ways to change it in this stub.
        /// </summary>
        public Quaternion localRotation => _localRotation;
        public Vector3 localEulerAngles { get => _localRotation.eulerAngles; set => _localRotation = Quaternion.Euler(value); }
        public Vector3 position
        {
            get => _parent == null ? _localPosition : _parent.position + _parent.rotation * _localPosition;
            set => _localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
        }
        public Quaternion rotation
        {
            get => _parent == null ? _localRotation : _parent.rotation * _localRotation;
            set => _localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }
        public Vector3 eulerAngles => rotation.eulerAngles;
        /// <summary>Setting it keeps the world pose, as the engine does.</summary>
        public Transform parent
        {
            get => _parent;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                _parent?.children.Remove(this);
                _parent = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * Vector3.up;
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 translation) => position += rotation * translation;
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d.magnitude < 1e-6f) return;
            float yaw = MathF.Atan2(d.x, d.z) * Mathf.Rad2Deg, pitch = -MathF.Asin(d.y / d.magnitude) * Mathf.Rad2Deg;
            rotation = Quaternion.Euler(pitch, yaw, 0);
        }
        internal void SetParentRaw(Transform p) { _parent = p; p?.children.Add(this); }
        internal override void OnCloned() { children = new List<Transform>(); _parent = null; }
    }

    public class RectTransform : Transform { }

    [AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class SpaceAttribute : Attribute { public SpaceAttribute(float height = 8) { } }
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
