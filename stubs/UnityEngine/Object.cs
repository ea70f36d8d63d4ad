// Stand-in for Unity (not Unity itself): Object, GameObject, Component, Transform, Behaviour and
// MonoBehaviour as plain objects that Engine keeps, wakes and destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int _lastId;
        internal readonly int id = ++_lastId;
        internal bool destroyed;
        string _name;

        public virtual string name { get { return _name; } set { _name = value; } }

        public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b) { return !a ? !b : (object)a == (object)b; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Engine.Clone(original, null, Quaternion.identity);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Engine.Clone(original, position, rotation);
        }

        public static void Destroy(Object o) { Engine.DestroyAtEndOfFrame(o); }

        public static void DontDestroyOnLoad(Object o)
        {
            // A component or child object keeps its whole root tree here, while Unity keeps only
            // root objects and warns otherwise.
            GameObject go = o as GameObject ?? ((Component)o).gameObject;
            Engine.kept.Add(go.transform.root.gameObject);
        }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool _activeSelf = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("GameObject") { }

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Engine.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return _activeSelf; } }
        public bool activeInHierarchy
        {
            get { return _activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value)
                return;
            List<GameObject> tree = transform.Tree().Select(t => t.gameObject).ToList();
            List<bool> before = tree.Select(g => g.activeInHierarchy).ToList();
            _activeSelf = value;
            for (int i = 0; i < tree.Count; i++)
                if (before[i] != tree[i].activeInHierarchy)
                    Engine.ActiveChanged(tree[i]);
        }

        public T AddComponent<T>() where T : Component
        {
            T c = (T)Attach(Engine.Create(typeof(T)));
            if (activeInHierarchy)
                Engine.Wake(c);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }


        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return transform.Tree().Where(t => includeInactive || t.gameObject.activeInHierarchy)
                .SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();
        }

        public static GameObject Find(string name)
        {
            // Only an exact whole-name match is tried here, while Unity also reads a name with
            // slashes as a path through the hierarchy.
            return Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        }

        public static GameObject FindWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        }

        /// <summary>Calls the named method, whatever its access, on every script of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(b, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
    }

    /// <summary>
    /// A 2D side view: world position is the parent's plus the local one; rotation is kept as state.
    /// </summary>
    public class Transform : Component
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            // Parent rotation and scale play no part in world position here, unlike Unity.
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value - _parent.position; }
        }

        /// <summary>
        /// World rotation is just the local one here, while Unity composes it with every parent's
        /// rotation.
        /// </summary>
        public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }

        public Vector3 lossyScale
        {
            get { return _parent == null ? localScale : Vector3.Scale(localScale, _parent.lossyScale); }
        }

        public Transform root { get { return _parent == null ? this : _parent.root; } }

        /// <summary>Setting the parent keeps the world position.</summary>
        public Transform parent
        {
            get { return _parent; }
            set
            {
                Vector3 world = position;
                if (_parent != null)
                    _parent.children.Remove(this);
                _parent = value;
                if (value != null)
                    value.children.Add(this);
                position = world;
            }
        }

        internal IEnumerable<Transform> Tree()
        {
            yield return this;
            foreach (Transform child in children.ToList())
                foreach (Transform t in child.Tree())
                    yield return t;
        }

        /// <summary>
        /// The move is along world axes here, whereas Unity's default first turns it by the
        /// transform's own rotation.
        /// </summary>
        public void Translate(Vector3 translation) { position += translation; }

        /// <summary>Turns about the z axis, the only turn a 2D side view has.</summary>
        public void Rotate(Vector3 eulers)
        {
            float half = eulers.z * Mathf.Deg2Rad / 2f;
            localRotation = new Quaternion(0, 0, (float)Math.Sin(half), (float)Math.Cos(half)) * localRotation;
        }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        internal bool awoken, started, live;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                if (gameObject.activeInHierarchy && awoken)
                    Engine.SetLive(this, value);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

        public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Invocation(this, methodName, Time.time + time, -1f)); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Invocation(this, methodName, Time.time + time, repeatRate));
        }

        public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.owner == (object)this && i.method == methodName); }
    }
}
