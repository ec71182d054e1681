// Engine stand-in (not the Unity engine): objects, components and transforms, plain versions of the
// engine parts that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        /// <summary>As in Unity, a script that reads a destroyed object's name gets an error.</summary>
        public virtual string name { get { Missing(); return objectName; } set { objectName = value; } }

        /// <summary>
        /// Throws InvalidOperationException, where Unity throws MissingReferenceException.
        /// </summary>
        internal void Missing() { if (destroyed) throw new InvalidOperationException("Missing reference: the " + GetType().Name + " has been destroyed."); }

        static bool Gone(Object o) { return o is null || o.destroyed; }

        /// <summary>As in Unity, a destroyed object compares equal to null.</summary>
        public static bool operator ==(Object a, Object b) { return Gone(a) ? Gone(b) : !Gone(b) && ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static GameObject Instantiate(GameObject original) { return Instantiate(original, original.transform.position, original.transform.rotation); }

        /// <summary>Copies the object with its children and components; references inside the copy point at the copy.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, null, map);
            copy.name = original.name + "(Clone)";
            // Unlike Unity, which copies only serialized fields, every field is carried over by
            // MemberwiseClone. References to Objects and arrays are then remapped into the copy,
            // but lists and other collections stay shared with the original.
            foreach (Object o in map.Values)
            {
                if (o is Transform) continue;
                for (Type t = o.GetType(); t != typeof(Component) && t != typeof(GameObject); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object v = f.GetValue(o);
                        if (v is Object r && map.TryGetValue(r, out Object n)) f.SetValue(o, n);
                        else if (v is Array a)
                        {
                            var b = (Array)a.Clone();
                            for (int i = 0; i < b.Length; i++)
                                if (b.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) b.SetValue(m, i);
                            f.SetValue(o, b);
                        }
                    }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (copy.activeSelf) Host.Activate(copy, false);
            return copy;
        }

        static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag, layer = src.layer, active = src.active };
            map[src] = go;
            go.components.Clear();
            foreach (Component c in src.components)
            {
                var k = (Component)c.MemberwiseClone();
                k.gameObject = go;
                map[c] = k;
                go.components.Add(k);
                if (k is MonoBehaviour mb) mb.awoken = mb.started = false;
                if (k is Transform t)
                {
                    go.transform = t;
                    t.children = new List<Transform>();
                    t.parentTransform = parent;
                    if (parent is not null) parent.children.Add(t);
                }
            }
            foreach (Transform child in src.transform.children) Copy(child.gameObject, go.transform, map);
            return go;
        }

        /// <summary>The object or component is gone at the end of the frame; null is ignored.</summary>
        public static void Destroy(Object o) { if (!Gone(o)) Host.doomed.Add(o); }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Host.Live().SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool active = true;
        internal List<Component> components = new List<Component>();
        public Transform transform { get; internal set; }

        /// <summary>A new object belongs to the loaded scene, at the top level.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy) Host.Activate(this, false);
        }

        public bool CompareTag(string t) { return tag == t; }

        /// <summary>Adding a RectTransform replaces the object's Transform, as in Unity.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            if (c is Transform t)
            {
                components[0] = t;
                transform = t;
            }
            else components.Add(c);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>()
        {
            var list = new List<T>();
            if (activeInHierarchy) list.AddRange(components.OfType<T>());
            foreach (Transform c in transform.children) list.AddRange(c.gameObject.GetComponentsInChildren<T>());
            return list.ToArray();
        }

        /// <summary>
        /// Matches the whole name only, while Unity also reads a name containing '/' as a path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) { return Host.Live().FirstOrDefault(g => g.name == name); }
        /// <summary>
        /// An undefined tag gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.Live().Where(g => g.tag == tag).ToArray(); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { Missing(); return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public bool CompareTag(string t) { return gameObject.tag == t; }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) { Host.StartCoroutine(this, routine); }
        public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Host.Call(this, methodName)); }
        /// <summary>Calls the named method after the given seconds of scaled time.</summary>
        public void Invoke(string methodName, float time) { StartCoroutine(Later(methodName, time)); }

        IEnumerator Later(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Host.Call(this, methodName);
        }
    }

    public sealed class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Children follow their parent's position and rotation; scale does not carry down.</summary>
    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return parentTransform; } }

        public Vector3 position
        {
            get { return parent is null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent is null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent is null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent is null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        /// <summary>Both work in the transform's own space, Unity's default.</summary>
        public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
        public void Translate(Vector3 translation) { position = position + rotation * translation; }

        public void LookAt(Vector3 target) { rotation = Quaternion.LookRotation(target - position); }
        public void LookAt(Transform target) { LookAt(target.position); }

        /// <summary>Keeps the world position and rotation, as Unity's SetParent does by default.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            if (parent is not null) parent.children.Remove(this);
            parentTransform = newParent;
            if (newParent is not null) newParent.children.Add(this);
            position = p;
            rotation = r;
        }

        /// <summary>
        /// A top-level transform always reports 0 here, and SetSiblingIndex ignores it, while Unity
        /// also orders the scene's root objects.
        /// </summary>
        public int GetSiblingIndex() { return parent is null ? 0 : parent.children.IndexOf(this); }

        public void SetSiblingIndex(int index)
        {
            if (parent is null) return;
            parent.children.Remove(this);
            parent.children.Insert(Mathf.Clamp(index, 0, parent.children.Count), this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }
}
