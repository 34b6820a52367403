// Stand-in for the engine's API: Object, GameObject, Component, Behaviour and Transform (the scene tree).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        readonly int id = ++nextId;
        internal bool destroyed;
        string nameValue = "";
        public virtual string name { get { return nameValue; } set { nameValue = value; } }

        public int GetInstanceID() { return id; }

        // A destroyed object compares equal to null, as in the engine.
        static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (Dead(a) || Dead(b)) return Dead(a) && Dead(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static Object Instantiate(Object original)
        {
            return Host.Clone(original, null, null);
        }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Host.Clone(original, position, rotation);
        }
        public static void Destroy(Object obj)
        {
            if (Dead(obj)) return;
            if (obj is GameObject || obj is Component) Host.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time));
            else obj.destroyed = true;
        }
        public static void DestroyImmediate(Object obj)
        {
            if (Dead(obj)) return;
            if (obj is GameObject g) Host.DestroyNow(g);
            else if (obj is Component c) Host.RemoveComponent(c);
            else obj.destroyed = true;
        }
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject g in Host.objects.ToArray())
            {
                if (!g.InScene || !g.activeInHierarchy) continue;
                if (type.IsInstanceOfType(g)) return g;
                foreach (Component c in g.components) if (type.IsInstanceOfType(c)) return c;
            }
            return null;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isPrefab;
        internal bool activeSelfValue = true;
        /// <summary>
        /// Any string is accepted as a tag in this stub, unlike Unity, where setting a tag that is
        /// not defined in the project throws an exception.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Any int is stored as the layer in this stub, while Unity accepts only layers 0 to 31 and
        /// reports an error for other values.
        /// </summary>
        public int layer { get; set; }

        public GameObject(string name)
        {
            this.name = name;
            Host.objects.Add(this);
            Host.AttachComponent(this, new Transform());
        }
        internal GameObject(string name, bool noTransform) { this.name = name; }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        internal bool InScene { get { return !destroyed && !transform.root.gameObject.isPrefab; } }

        public bool activeSelf { get { return activeSelfValue; } }
        public bool activeInHierarchy
        {
            get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            activeSelfValue = value;
            Host.RefreshTree(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            // A new instance is always attached in this stub, even a second one of a type such as
            // Rigidbody. Unity refuses to add a second component of such a type and returns null.
            var c = (Component)Activator.CreateInstance(type, true);
            if (c is MonoBehaviour) Host.SerializedDefaults(c);
            Host.AttachComponent(this, c);
            if (c is MonoBehaviour mb) Host.Refresh(mb);
            return c;
        }
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        /// <summary>Calls the method on every script of this object (even inactive or disabled).</summary>
        public void SendMessage(string methodName) { SendMessage(methodName, null); }
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) Host.Call(mb, methodName, value, true);
        }
        /// <summary>Calls the method on every script of this object and its active descendants.</summary>
        public void BroadcastMessage(string methodName)
        {
            foreach (Transform t in transform.Tree().ToArray())
                if (t.gameObject == this || t.gameObject.activeInHierarchy) t.gameObject.SendMessage(methodName, null);
        }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

        public static GameObject Find(string name)
        {
            string[] parts = name.Split('/');
            IEnumerable<GameObject> candidates = Host.objects.Where(g => g.InScene && g.activeInHierarchy);
            int start = 0;
            if (name.StartsWith("/")) { candidates = candidates.Where(g => g.transform.parent == null); start = 1; }
            foreach (GameObject g in candidates.ToArray())
            {
                if (g.name != parts[start]) continue;
                Transform t = g.transform;
                for (int i = start + 1; i < parts.Length && t != null; i++)
                    t = t.children.FirstOrDefault(c => c.name == parts[i] && c.gameObject.activeInHierarchy);
                if (t != null) return t.gameObject;
            }
            return null;
        }
        public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined gives an empty array in this stub, unlike Unity, which
            // throws for an undefined tag.
            return Host.objects.Where(g => g.tag == tag && g.InScene && g.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public void SendMessage(string methodName) { go.SendMessage(methodName, null); }

        public Renderer renderer { get { return go.renderer; } }
        public Collider collider { get { return go.collider; } }
        public Rigidbody rigidbody { get { return go.rigidbody; } }
        public Animation animation { get { return go.animation; } }
        public ParticleSystem particleSystem { get { return go.particleSystem; } }

        /// <summary>Called on the copy made by Instantiate (fields already copied and remapped).</summary>
        internal virtual void OnCloned() { }
        internal Component ShallowCopy() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
        bool enabledValue = true;
        public bool enabled
        {
            get { return enabledValue; }
            set { if (enabledValue == value) return; enabledValue = value; if (this is MonoBehaviour mb) Host.Refresh(mb); }
        }
    }

    public class MissingReferenceException : Exception { public MissingReferenceException(string message) : base(message) { } }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 lp = Vector3.zero, ls = Vector3.one;
        Quaternion lr = Quaternion.identity;
        // World matrix cache, valid while no transform anywhere has changed since it was computed.
        static int version;
        int cacheVersion = -1;
        Affine cache;

        internal Transform() { }
        // As in the engine, a destroyed transform's place can no longer be read or set.
        void Alive() { if (destroyed) throw new MissingReferenceException("this Transform has been destroyed"); }
        internal static void Changed() { version++; }
        internal Affine World()
        {
            if (cacheVersion == version) return cache;
            Affine local = Affine.TRS(lp, lr, ls);
            cache = parentT == null ? local : parentT.World() * local;
            cacheVersion = version;
            return cache;
        }
        internal IEnumerable<Transform> Tree()
        {
            yield return this;
            foreach (Transform c in children.ToArray()) foreach (Transform t in c.Tree()) yield return t;
        }
        internal void CopyLocal(Transform src) { lp = src.lp; lr = src.lr; ls = src.ls; Changed(); }

        /// <summary>
        /// Only position checks for a destroyed transform in this stub. The local position,
        /// rotation, scale and world rotation can still be read and set after destruction, while
        /// Unity throws MissingReferenceException on any such access.
        /// </summary>
        public Vector3 localPosition { get { return lp; } set { lp = value; Changed(); } }
        public Quaternion localRotation
        {
            get { return lr; }
            set
            {
                float n = (float)Math.Sqrt(Quaternion.Dot(value, value));
                lr = n > 0 ? new Quaternion(value.x / n, value.y / n, value.z / n, value.w / n) : Quaternion.identity;
                Changed();
            }
        }
        public Vector3 localScale { get { return ls; } set { ls = value; Changed(); } }
        public Vector3 position
        {
            get { Alive(); return World().Point(Vector3.zero); }
            set { Alive(); localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return parentT == null ? lr : parentT.rotation * lr; }
            set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
        public Vector3 lossyScale { get { return parentT == null ? ls : Vector3.Scale(parentT.lossyScale, ls); } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Affine inv;
            return World().Invert(out inv) ? inv.Point(p) : Quaternion.Inverse(rotation) * (p - position);
        }

        public void Rotate(Vector3 eulers) { localRotation = lr * Quaternion.Euler(eulers); }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

        public Transform parent
        {
            get { return parentT; }
            set
            {
                Transform p = value;
                if (p == this || (p != null && p.IsChildOf(this))) return;
                Vector3 wp = position, wsc = lossyScale;
                Quaternion wr = rotation;
                if (parentT != null) parentT.children.Remove(this);
                parentT = p;
                if (p != null) p.children.Add(this);
                Changed();
                position = wp;
                rotation = wr;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                localScale = new Vector3(ps.x == 0 ? 0 : wsc.x / ps.x, ps.y == 0 ? 0 : wsc.y / ps.y, ps.z == 0 ? 0 : wsc.z / ps.z);
                Host.RefreshTree(gameObject);
            }
        }
        internal void AttachRaw(Transform p) { parentT = p; p.children.Add(this); Changed(); }

        public Transform root { get { return parentT == null ? this : parentT.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public bool IsChildOf(Transform p)
        {
            for (Transform t = this; t != null; t = t.parentT) if (t == p) return true;
            return false;
        }
        /// <summary>Finds a descendant by path "a/b" (inactive ones included).</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }
        public Transform FindChild(string path) { return Find(path); }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }
}
