// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform. Messages, frames and scene loads are run by Engine (Engine.cs).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string m_Name;
        internal bool m_Destroyed;

        public virtual string name { get { return m_Name; } set { m_Name = value; } }

        // False for null and for a destroyed object.
        public static implicit operator bool(Object o) { return o != null && !o.m_Destroyed; }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject can be cloned here: a component passed in fails the cast with
            // InvalidCastException, whereas Unity clones the component's whole GameObject and
            // returns the copied component.
            return (T)(Object)Engine.Clone((GameObject)(Object)original);
        }

        /// <summary>
        /// Likewise GameObjects only: a component here throws InvalidCastException, whereas Unity's
        /// Destroy removes just that component.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f) { Engine.Destroy((GameObject)obj, t); }

        /// <summary>
        /// Gives the bare name, while Unity adds the type in parentheses after it.
        /// </summary>
        public override string ToString() { return name; }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform;
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_Active = true;
        internal bool m_Asset;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform();
            transform.m_GameObject = this;
            m_Components.Add(transform);
            Engine.m_Objects.Add(this);
        }

        public bool activeSelf { get { return m_Active; } }

        // Active in the scene: itself and every parent active, and not an asset.
        public bool activeInHierarchy
        {
            get
            {
                if (!m_Active || m_Destroyed) return false;
                Transform p = transform.parent;
                return p == null ? !m_Asset : p.gameObject.activeInHierarchy;
            }
        }

        internal bool IsAsset { get { return transform.parent == null ? m_Asset : transform.parent.gameObject.IsAsset; } }

        public void SetActive(bool value)
        {
            if (m_Active == value) return;
            List<GameObject> tree = transform.Tree();
            List<bool> before = tree.ConvertAll(g => g.activeInHierarchy);
            m_Active = value;
            for (int i = 0; i < tree.Count; i++)
            {
                if (before[i] == tree[i].activeInHierarchy) continue;
                if (before[i]) Engine.Sleep(tree[i]);
                else Engine.Wake(tree[i]);
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
                if (c is T t) return t;
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.m_GameObject = this;
            m_Components.Add(c);
            if (activeInHierarchy) Engine.Wake(this);
            return c;
        }

        // Calls the method on each component that has it, any visibility.
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in m_Components.ToArray())
                if (c is MonoBehaviour mb) Engine.Send(mb, methodName, value);
        }

        // Active scene objects only; "A/B" looks for B among A's children.
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            foreach (GameObject go in Engine.Objects())
            {
                if (go.name != path[0] || !go.activeInHierarchy) continue;
                Transform t = go.transform;
                for (int i = 1; t != null && i < path.Length; i++) t = t.Find(path[i]);
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.transform; } }
        public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }
        public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }

        public T GetComponentInParent<T>()
        {
            // Inactive parents are searched here too, while Unity's GetComponentInParent by
            // default returns only components on active objects.
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            // Inactive objects below are searched here too, while Unity by default returns only
            // components on active objects.
            foreach (GameObject go in transform.Tree())
            {
                T c = go.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field, so changing it calls no OnEnable or OnDisable, unlike Unity's enabled
        /// property.
        /// </summary>
        public bool enabled = true;
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal double m_Due;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken, m_Live, m_Started;

        // Runs the routine to its first yield at once, then on later frames.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { m_Owner = this, m_Routine = routine };
            Engine.m_Routines.Add(c);
            Engine.Step(c);
            return c;
        }

        // Stops only coroutines started by that name; none is started by name here, so none stops.
        public void StopCoroutine(string methodName) { }

        public void StopCoroutine(IEnumerator routine)
        {
            Engine.m_Routines.RemoveAll(c => c.m_Owner == this && c.m_Routine == routine);
        }

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, 0); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.AddInvoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke(string methodName)
        {
            Engine.m_Invokes.RemoveAll(i => i.m_Owner == this && i.m_Method == methodName);
        }

        public static void print(object message) { Console.WriteLine(message); }
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        Vector3 m_LocalPosition;
        Quaternion m_LocalRotation = Quaternion.identity;
        Vector3 m_LocalScale = Vector3.one;
        Transform m_Parent;
        readonly List<Transform> m_Children = new List<Transform>();

        public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
        public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value.Norm(); } }
        public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }

        Vector3 lossyScale { get { return m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); } }

        public Vector3 position
        {
            get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
            set { m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
            set { m_LocalRotation = (m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value).Norm(); }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

        Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale;
            Vector3 v = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
        }

        // Setting the parent keeps the world pose.
        public Transform parent
        {
            get { return m_Parent; }
            set
            {
                Vector3 pos = position;
                Quaternion rot = rotation;
                Vector3 scale = lossyScale;
                Link(value);
                position = pos;
                rotation = rot;
                Vector3 ps = m_Parent == null ? Vector3.one : m_Parent.lossyScale;
                m_LocalScale = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
            }
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (worldPositionStays) parent = p;
            else Link(p);
        }

        // Links without moving: the local pose stays as it is.
        internal void Link(Transform p)
        {
            if (m_Parent != null) m_Parent.m_Children.Remove(this);
            m_Parent = p;
            if (p != null) p.m_Children.Add(this);
        }

        public void Translate(Vector3 translation, Space relativeTo = Space.Self)
        {
            position += relativeTo == Space.World ? translation : rotation * translation;
        }

        public void Rotate(Vector3 axis, float angle) { localRotation = m_LocalRotation * Quaternion.AngleAxis(angle, axis); }

        public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }

        public int childCount { get { return m_Children.Count; } }
        public int GetChildCount() { return m_Children.Count; }

        public Transform GetChild(int index)
        {
            // Throws ArgumentOutOfRangeException, where Unity throws a UnityException with this
            // message.
            if (index < 0 || index >= m_Children.Count) throw new ArgumentOutOfRangeException(nameof(index), "Transform child out of bounds");
            return m_Children[index];
        }

        // A direct child by name, active or not.
        public Transform Find(string n) { return m_Children.Find(c => c.name == n); }
        /// <summary>
        /// Like Find, this matches a direct child's name only, while Unity's Transform.Find also
        /// follows a path such as "A/B" down the children.
        /// </summary>
        public Transform FindChild(string n) { return Find(n); }

        // This object and all below it, parents first.
        internal List<GameObject> Tree()
        {
            List<GameObject> list = new List<GameObject> { gameObject };
            foreach (Transform c in m_Children) list.AddRange(c.Tree());
            return list;
        }
    }
}
