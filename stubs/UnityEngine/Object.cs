// Stand-in for UnityEngine.Object, GameObject, Component, Behaviour and ScriptableObject: Unity's object model
// (names, destroyed objects comparing equal to null, Instantiate as a deep copy of a hierarchy with references
// inside it remapped, Destroy at the end of the frame, DontDestroyOnLoad, components on game objects, activation).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Models Unity's object model with plain objects. An Object counts as alive until it is
    /// flagged destroyed, and equality and bool conversion treat destroyed objects like null. A
    /// game object keeps its components in a list whose first entry is the transform, and it
    /// registers itself in a static list that Find and FindObjectsOfType search. Instantiate copies
    /// a hierarchy through CloneTree, which builds a map from each original to its copy;
    /// RemapFields then repoints component fields at the copies before the copy is registered and
    /// activated. Destroy queues objects in PlayerLoop.pendingDestroy, while DestroyNow deactivates
    /// a subtree, sends destroy callbacks children first and drops each game object from the
    /// registry. Behaviour tracks awoken and enabledCalled so that Awake runs once and OnEnable and
    /// OnDisable alternate.
    /// </summary>
    public class Object
    {
        static int nextId;
        readonly int instanceId = ++nextId;
        string objectName = "";
        internal bool destroyed;
        internal bool destroyPending;

        /// <summary>A component's name is its game object's name (as in Unity).</summary>
        public HideFlags hideFlags { get; set; }
        public string name
        {
            get { return this is Component c && c.go != null ? c.go.name : this.objectName; }
            set { if (this is Component c && c.go != null) c.go.name = value; else this.objectName = value ?? ""; }
        }
        public override string ToString() { return this.name + " (" + this.GetType().FullName + ")"; }
        public override int GetHashCode() { return this.instanceId; }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && !Alive(this); }

        internal static bool Alive(Object o) { return (object)o != null && !o.destroyed; }
        public static implicit operator bool(Object o) { return Alive(o); }
        public static bool operator ==(Object a, Object b)
        {
            bool la = Alive(a), lb = Alive(b);
            if (!la || !lb) return la == lb;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        // ---- Instantiate: copy the object (a game object with its whole hierarchy) ----
        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, false); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent, false); }
        public static T Instantiate<T>(T original, Transform parent, bool instantiateInWorldSpace) where T : Object { return (T)Clone(original, parent, instantiateInWorldSpace); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = (T)Clone(original, null, false);
            Transform t = TransformOf(copy);
            if (t != null) { t.position = position; t.rotation = rotation; }
            return copy;
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            T copy = (T)Clone(original, parent, true);
            Transform t = TransformOf(copy);
            if (t != null) { t.position = position; t.rotation = rotation; }
            return copy;
        }
        public static Object Instantiate(Object original) { return Clone(original, null, false); }
        public static Object Instantiate(Object original, Transform parent) { return Clone(original, parent, false); }
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return Clone(original, parent, instantiateInWorldSpace); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Instantiate<Object>(original, position, rotation); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Instantiate<Object>(original, position, rotation, parent); }

        static Transform TransformOf(Object o)
        {
            if (o is GameObject g) return g.transform;
            if (o is Component c) return c.transform;
            return null;
        }

        static Object Clone(Object original, Transform parent, bool worldStays)
        {
            if (!Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                // A plain object copied here keeps the original's instance id, so the copy and the
                // original share GetHashCode; Unity gives every instantiated copy a new instance
                // id.
                Object plain = original is Material m ? new Material(m) : (Object)original.MemberwiseClone();
                plain.name = original.name + "(Clone)";
                return plain;
            }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = source.CloneTree(map);
            copy.name = source.name + "(Clone)";
            foreach (Object o in new List<Object>(map.Values)) if (o is Component c && !(c is Transform)) RemapFields(c, map);
            if (parent != null) copy.transform.SetParent(parent, worldStays);
            copy.Register(parent != null ? parent.gameObject.sceneHandle : SceneManagement.SceneManager.ActiveHandle);
            copy.Activate();
            return original is GameObject ? copy : map[original];
        }

        static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>After the memberwise copy: the game's fields that Unity does not serialize get the values of a new
        /// instance (as Instantiate gives them); serialized values are copied deeply, references into the copied
        /// hierarchy point at the copies, and UnityEvents keep no run-time listeners.</summary>
        static void RemapFields(Component c, Dictionary<Object, Object> map)
        {
            object fresh = null;
            bool freshTried = false;
            for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly) continue;
                    if (!engine && !IsSerialized(f))
                    {
                        if (!freshTried)
                        {
                            freshTried = true;
                            try { fresh = Activator.CreateInstance(c.GetType(), true); } catch (Exception) { fresh = null; }
                        }
                        if (fresh != null) f.SetValue(c, f.GetValue(fresh));
                        continue;
                    }
                    f.SetValue(c, CopyValue(f.GetValue(c), map, 0));
                }
            }
        }

        internal static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
        }

        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out Object n) ? n : o;
                case Events.UnityEventBase ev: return ev.CopyPersistent(map);
                case Array a:
                    {
                        Array na = (Array)a.Clone();
                        if (!a.GetType().GetElementType().IsPrimitive)
                            for (int i = 0; i < na.Length; i++) na.SetValue(CopyValue(na.GetValue(i), map, depth + 1), i);
                        return na;
                    }
            }
            Type t = v.GetType();
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList nl = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v) nl.Add(CopyValue(e, map, depth + 1));
                return nl;
            }
            if (t.IsValueType || depth >= 7 || !t.IsDefined(typeof(SerializableAttribute), false) || t.IsGenericType || t.Assembly == typeof(object).Assembly || v is Delegate) return v;
            object copy = memberwiseClone.Invoke(v, null);
            for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                foreach (FieldInfo f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.FieldType.IsPrimitive) f.SetValue(copy, CopyValue(f.GetValue(copy), map, depth + 1));
            return copy;
        }

        // ---- Destroy ----
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (!Alive(obj) || obj.destroyPending) return;
            if (t > 0f) { PlayerLoop.After(t, () => Destroy(obj)); return; }
            obj.destroyPending = true;
            PlayerLoop.pendingDestroy.Add(obj);
        }
        public static void DestroyImmediate(Object obj) { DestroyNow(obj); }

        internal static void DestroyNow(Object obj)
        {
            if (!Alive(obj)) return;
            if (obj is GameObject g) g.DestroyTree();
            else if (obj is Transform tr) Debug.LogError("Destroying the transform component is not permitted.");
            else if (obj is Component c) c.gameObject.RemoveComponent(c);
            else obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target as GameObject ?? (target as Component)?.gameObject;
            if (g == null) return;
            // This stub moves the whole root hierarchy of any game object, even a child; Unity
            // accepts only root game objects or their components, and for anything else it logs a
            // warning and leaves the object in its scene.
            g.transform.root.gameObject.SetScene(SceneManagement.SceneManager.DontDestroyHandle);
        }

        // ---- Find ----
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static T[] FindObjectsOfType<T>() where T : Object { return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o); }
        public static Object FindObjectOfType(Type type)
        {
            Object[] all = FindObjectsOfType(type);
            return all.Length > 0 ? all[0] : null;
        }
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (GameObject g in GameObject.all)
            {
                if (!g.activeInHierarchy) continue;
                if (type.IsInstanceOfType(g)) found.Add(g);
                foreach (Component c in g.components)
                    if (type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)) found.Add(c);
            }
            return found.ToArray();
        }
    }

    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal int sceneHandle;
        bool active = true;
        bool registered;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, Type.EmptyTypes) { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            // Every game object here gets a RectTransform, so a test of whether its transform is a
            // RectTransform is true for all of them; in Unity a new game object gets a plain
            // Transform.
            var t = new RectTransform();
            t.go = this;
            this.components.Add(t);
            this.Register(SceneManagement.SceneManager.ActiveHandle);
            foreach (Type c in components) this.AddComponent(c);
        }
        GameObject(bool bare) { }

        internal void Register(int handle)
        {
            foreach (GameObject g in this.Tree())
            {
                g.sceneHandle = handle;
                if (!g.registered) { g.registered = true; all.Add(g); }
            }
        }
        internal void SetScene(int handle) { foreach (GameObject g in this.Tree()) g.sceneHandle = handle; }

        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (Transform child in this.transform.children.ToArray())
                foreach (GameObject g in child.gameObject.Tree()) yield return g;
        }

        public Transform transform { get { return (Transform)this.components[0]; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// This stub accepts any string as a tag; Unity throws when the tag is not defined.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public SceneManagement.Scene scene { get { return new SceneManagement.Scene(this.sceneHandle); } }
        public bool activeSelf { get { return this.active; } }
        public bool activeInHierarchy
        {
            get
            {
                if (this.destroyed || !this.active) return false;
                Transform p = this.transform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (this.destroyed || this.active == value) return;
            bool was = this.activeInHierarchy;
            this.active = value;
            if (value) this.Activate();
            else if (was) this.Deactivate();
        }

        /// <summary>Awake / OnEnable of every component in this subtree that is now active in the hierarchy.</summary>
        internal void Activate()
        {
            foreach (Component c in this.components.ToArray())
            {
                if (!this.activeInHierarchy) return; // an Awake/OnEnable may deactivate the object
                c.OnBecameActive();
            }
            foreach (Transform child in this.transform.children.ToArray()) child.gameObject.Activate();
        }

        /// <summary>OnDisable of every component in this subtree that was active in the hierarchy.</summary>
        internal void Deactivate()
        {
            foreach (Component c in this.components.ToArray()) c.OnBecameInactive();
            foreach (Transform child in this.transform.children.ToArray()) if (child.gameObject.active) child.gameObject.Deactivate();
        }

        // ---- components ----
        public T AddComponent<T>() where T : Component { return (T)this.AddComponent(typeof(T)); }
        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform) || componentType == typeof(RectTransform)) return this.transform;
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                if (req.m_Type0 != null && this.GetComponent(req.m_Type0) == null && !req.m_Type0.IsAbstract) this.AddComponent(req.m_Type0);
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.go = this;
            this.components.Add(c);
            if (this.activeInHierarchy) c.OnBecameActive();
            return c;
        }

        internal void RemoveComponent(Component c)
        {
            if (!this.components.Contains(c)) return;
            if (this.activeInHierarchy) c.OnBecameInactive();
            c.OnDestroyed();
            this.components.Remove(c);
            c.destroyed = true;
        }

        public T GetComponent<T>() { return (T)(object)this.GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in this.components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponents<T>() { return this.components.FindAll(c => c is T).ConvertAll(c => (T)(object)c).ToArray(); }
        public Component[] GetComponents(Type type) { return this.components.FindAll(c => type.IsInstanceOfType(c)).ToArray(); }

        public T GetComponentInChildren<T>() { return this.GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)this.GetComponentInChildren(typeof(T), includeInactive); }
        public Component GetComponentInChildren(Type type) { return this.GetComponentInChildren(type, false); }
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            foreach (Component c in this.Collect(type, includeInactive)) return c;
            return null;
        }
        public T[] GetComponentsInChildren<T>() { return this.GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            foreach (Component c in this.Collect(typeof(T), includeInactive)) list.Add((T)(object)c);
            return list.ToArray();
        }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) { results.Clear(); results.AddRange(this.GetComponentsInChildren<T>(includeInactive)); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return new List<Component>(this.Collect(type, includeInactive)).ToArray(); }

        IEnumerable<Component> Collect(Type type, bool includeInactive)
        {
            if (!includeInactive && !this.activeInHierarchy) yield break;
            foreach (GameObject g in this.Tree())
            {
                if (!includeInactive && !g.activeInHierarchy) continue;
                foreach (Component c in g.components.ToArray()) if (type.IsInstanceOfType(c)) yield return c;
            }
        }

        // ---- finding ----
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            bool rooted = name.StartsWith("/");
            string path = name.TrimStart('/');
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            foreach (GameObject g in all.ToArray())
            {
                if (!g.activeInHierarchy) continue;
                if (slash < 0) { if (g.name == path && (!rooted || g.transform.parent == null)) return g; continue; }
                if (g.name != first || (rooted && g.transform.parent != null)) continue;
                Transform t = g.transform.Find(path.Substring(slash + 1));
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        // ---- copy / destroy ----
        internal GameObject CloneTree(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(true);
            copy.name = this.name;
            copy.tag = this.tag;
            copy.active = this.active;
            map[this] = copy;
            foreach (Component c in this.components)
            {
                Component cc = c.CloneFor(copy);
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in this.transform.children)
            {
                GameObject cg = child.gameObject.CloneTree(map);
                cg.transform.parentTransform = copy.transform;
                copy.transform.children.Add(cg.transform);
            }
            return copy;
        }

        internal void DestroyTree()
        {
            if (this.destroyed) return;
            if (this.activeInHierarchy) this.Deactivate();
            this.DestroyedTree();
            this.transform.SetParentQuiet(null);
        }

        void DestroyedTree()
        {
            foreach (Transform child in this.transform.children.ToArray()) child.gameObject.DestroyedTree();
            foreach (Component c in this.components.ToArray()) { c.OnDestroyed(); c.destroyed = true; }
            this.destroyed = true;
            all.Remove(this);
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return this.go; } }
        public Transform transform { get { return this.go?.transform; } }
        public string tag { get { return this.go.tag; } set { this.go.tag = value; } }

        internal virtual Component CloneFor(GameObject owner)
        {
            // The memberwise copy keeps the original component's instance id, so the copy and the
            // original share GetHashCode; in Unity each copied component gets its own instance id.
            var c = (Component)this.MemberwiseClone();
            c.go = owner;
            c.ResetRuntimeState();
            return c;
        }
        internal virtual void ResetRuntimeState() { }
        internal virtual void OnBecameActive() { }
        internal virtual void OnBecameInactive() { }
        internal virtual void OnDestroyed() { }

        public T GetComponent<T>() { return this.go.GetComponent<T>(); }
        public Component GetComponent(Type type) { return this.go.GetComponent(type); }
        public T[] GetComponents<T>() { return this.go.GetComponents<T>(); }
        public Component[] GetComponents(Type type) { return this.go.GetComponents(type); }
        public T GetComponentInChildren<T>() { return this.go.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return this.go.GetComponentInChildren<T>(includeInactive); }
        public Component GetComponentInChildren(Type type) { return this.go.GetComponentInChildren(type); }
        public T[] GetComponentsInChildren<T>() { return this.go.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return this.go.GetComponentsInChildren<T>(includeInactive); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) { this.go.GetComponentsInChildren(includeInactive, results); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken;
        internal bool enabledCalled;

        public bool enabled
        {
            get { return this.isEnabled; }
            set
            {
                if (this.isEnabled == value) return;
                this.isEnabled = value;
                if (this.go == null || !this.go.activeInHierarchy) return;
                if (value) this.OnBecameActive(); else this.DisableNow();
            }
        }
        public bool isActiveAndEnabled { get { return this.isEnabled && this.go != null && this.go.activeInHierarchy; } }

        internal override void ResetRuntimeState() { this.awoken = false; this.enabledCalled = false; }

        internal override void OnBecameActive()
        {
            if (!this.awoken) { this.awoken = true; this.OnAwake(); }
            if (this.isEnabled && !this.enabledCalled && !this.destroyed && this.go.activeInHierarchy) { this.enabledCalled = true; this.OnEnabled(); }
        }
        internal override void OnBecameInactive() { this.DisableNow(); }
        void DisableNow()
        {
            if (!this.enabledCalled) return;
            this.enabledCalled = false;
            this.OnDisabled();
        }
        internal virtual void OnAwake() { }
        internal virtual void OnEnabled() { }
        internal virtual void OnDisabled() { }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
        public static ScriptableObject CreateInstance(Type type)
        {
            var o = (ScriptableObject)Activator.CreateInstance(type, true);
            o.name = "";
            MonoBehaviour.Message(o, "Awake");
            MonoBehaviour.Message(o, "OnEnable");
            return o;
        }
    }
}
