// Stand-in for a saved Unity scene: builds the named scene from the Player's table (one game object per root
// class) and fills the serialized fields as the scene file would. All objects are built inactive and filled
// first, then activated, so that every Awake sees its fields set, as in Unity.
//  - a field marked with an attribute named SetComponentAttribute (its public `path`, and `args` whose first
//    element is a count when the path holds "{0}" and the field is an array) gets a child object at that path
//    (intermediate objects made as needed; "this" is the owner, "./Name" a root object of the scene) holding a
//    component of the field's (element) type;
//  - another serialized field of a component type gets the scene's component of that type, made on a new root
//    object when the scene has none; a GameObject or Transform field gets a child object named after the field;
//  - a field of a UI element or renderer type (Image, Text, Button, SpriteRenderer, ...) gets its own child object
//    named after the field; the scene table's Holds / Many entries add what else the saved scene holds (components
//    at paths, the elements of list fields, prefabs kept under an inactive "prefabs" child);
//  - art (Sprite, Texture, AudioClip, Material, ...) stays blank (a list of art given a count holds blank placeholders); strings, arrays, lists, UnityEvents and
//    [Serializable] classes that are null get an empty value, as Unity's serializer gives them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Player
{
    public static class SceneBuilder
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static readonly List<GameObject> built = new List<GameObject>();
        static readonly Queue<Component> toFill = new Queue<Component>();
        static readonly Dictionary<(GameObject, string), Program.Many> counts = new Dictionary<(GameObject, string), Program.Many>();
        static readonly Dictionary<(GameObject, string), GameObject> prefabs = new Dictionary<(GameObject, string), GameObject>();
        static readonly Dictionary<(GameObject, string), GameObject> refers = new Dictionary<(GameObject, string), GameObject>();
        static readonly Dictionary<(GameObject, string), object> sets = new Dictionary<(GameObject, string), object>();
        static readonly Dictionary<Type, ScriptableObject> assets = new Dictionary<Type, ScriptableObject>();

        /// <summary>"Root/Child.field" or "Root/Child.Class.field" → the object's path, and "field" or "Class.field".</summary>
        static (string path, string field) SplitField(string spec)
        {
            int dot = spec.IndexOf('.', spec.LastIndexOf('/') + 1);
            return (spec.Substring(0, dot), spec.Substring(dot + 1));
        }

        /// <summary>Builds the scene's objects; false when the table has no such scene.</summary>
        public static bool Build(string scene)
        {
            if (!Program.Scenes.TryGetValue(scene, out object[] roots)) return false;
            if (Program.Parts.TryGetValue(scene, out object[] parts)) roots = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Concat(roots, parts));
            roots = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.SelectMany(roots, r => r as object[] ?? new[] { r })); // a run of entries (object[]) in the table
            built.Clear();
            counts.Clear();
            prefabs.Clear();
            refers.Clear();
            assets.Clear();
            sets.Clear();
            foreach (object root in roots)
            {
                if (root is Program.Holds || root is Program.Many || root is Program.Prefab || root is Program.Calls || root is Program.Refers || root is Program.Asset || root is Program.Sets) continue;
                var on = root as Program.On;
                GameObject go = NewInactive(on != null ? on.name : ((Type)root).Name, null);
                foreach (Type type in on != null ? on.types : new[] { (Type)root })
                {
                    try { toFill.Enqueue(go.AddComponent(type)); }
                    catch (Exception e) { Debug.LogException(e.InnerException ?? e); }
                }
            }
            foreach (object root in roots)
            {
                if (root is Program.Holds holds)
                    for (int n = 0; n < Math.Max(1, holds.each); n++)
                    {
                        GameObject go = Child(null, "./" + string.Format(holds.path, n));
                        foreach (Type type in holds.types) toFill.Enqueue(go.AddComponent(type));
                        if (holds.prefab) go.SetActive(false);
                    }
                else if (root is Program.Prefab prefab)
                {
                    var (path, field) = SplitField(prefab.field);
                    GameObject owner = Child(null, "./" + path);
                    Child(owner, "prefabs").SetActive(false);
                    GameObject go = Child(owner, "prefabs/" + prefab.name);
                    foreach (Type type in prefab.types) toFill.Enqueue(go.AddComponent(type));
                    prefabs[(owner, field)] = go;
                }
                else if (root is Program.Asset asset)
                {
                    ScriptableObject so;
                    if (!assets.TryGetValue(asset.type, out so)) assets[asset.type] = so = ScriptableObject.CreateInstance(asset.type);
                    FieldInfo af = asset.type.GetField(asset.field);
                    af.SetValue(so, Array.CreateInstance(af.FieldType.GetElementType(), asset.count));
                }
                else if (root is Program.Sets set)
                {
                    var (path, field) = SplitField(set.field);
                    sets[(Child(null, "./" + path), field)] = set.value;
                }
                else if (root is Program.Refers refer)
                {
                    var (path, field) = SplitField(refer.field);
                    refers[(Child(null, "./" + path), field)] = Child(null, "./" + refer.path);
                }
                else if (root is Program.Many many)
                    for (int n = 0; n < Math.Max(1, many.each); n++)
                    {
                        string field = string.Format(many.field, n);
                        int dot = field.LastIndexOf('.');
                        counts[(Child(null, "./" + field.Substring(0, dot)), field.Substring(dot + 1))] = many;
                    }
            }
            while (toFill.Count > 0)
            {
                Component c = toFill.Dequeue();
                try { Fill(c); }
                catch (Exception e) { Debug.LogException(e.InnerException ?? e, c); }
            }
            foreach (object root in roots)
                if (root is Program.Refers refer) ReferEngine(refer);
                else if (root is Program.Sets set) SetEngine(set);
            foreach (object root in roots)
                if (root is Program.Calls calls)
                {
                    if (calls.target != null)
                    {
                        try { Wire(calls); }
                        catch (Exception e) { Debug.LogException(e); }
                        continue;
                    }
                    GameObject go = Child(null, "./" + calls.path);
                    var button = go.GetComponent<UnityEngine.UI.Button>() ?? go.AddComponent<UnityEngine.UI.Button>();
                    Component target = SceneComponent(calls.type);
                    if (calls.arg != null) { Persist(button.onClick, target, calls); continue; }
                    MethodInfo method = calls.type.GetMethod(calls.method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                    if (method != null) { button.onClick.AddListener(() => method.Invoke(target, null)); continue; }
                    method = calls.type.GetMethod(calls.method, new[] { typeof(CoreSystem.Expander.ButtonEventData) });
                    var expander = go.GetComponent<CoreSystem.Expander.ButtonExpander>() ?? go.AddComponent<CoreSystem.Expander.ButtonExpander>();
                    expander.onClick.AddListener(data => method.Invoke(target, new object[] { data }));
                }
            foreach (GameObject go in built) if (go.transform.parent == null) go.SetActive(true);
            return true;
        }

        static GameObject NewInactive(string name, Transform parent)
        {
            var go = new GameObject(name);
            go.SetActive(false);
            if (parent != null) { go.transform.SetParent(parent, false); go.SetActive(true); }
            built.Add(go);
            return go;
        }

        /// <summary>The object at a path below the owner ("this": the owner itself; "./Name/...": from the scene's
        /// root object Name), made with the objects between when missing.</summary>
        static GameObject Child(GameObject owner, string path)
        {
            if (path == "this") return owner;
            if (path.StartsWith("./"))
            {
                string[] parts = path.Substring(2).Split(new[] { '/' }, 2);
                GameObject root = built.Find(g => g.transform.parent == null && g.name == parts[0]) ?? NewInactive(parts[0], null);
                return parts.Length == 1 ? root : Child(root, parts[1]);
            }
            Transform t = owner.transform;
            foreach (string part in path.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = t.Find(part);
                t = next != null ? next : NewInactive(part, t).transform;
            }
            return t.gameObject;
        }

        static Component ComponentAt(GameObject owner, string path, Type type)
        {
            GameObject go = Child(owner, path);
            if (type == typeof(GameObject)) return go.transform;
            Component c = go.GetComponent(type);
            if (c == null)
            {
                if (type.IsAbstract || type.IsInterface) return null;
                c = go.AddComponent(type);
                toFill.Enqueue(c);
            }
            return c;
        }

        static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
        }

        /// <summary>A UI element (image, text, button, ...): the scene gives each field its own child object.</summary>
        static bool IsUi(Type t)
        {
            return t.Namespace == "UnityEngine.UI" || t.Namespace == "TMPro" || typeof(Renderer).IsAssignableFrom(t);
        }

        static bool IsArt(Type t)
        {
            return typeof(Sprite).IsAssignableFrom(t) || typeof(Texture).IsAssignableFrom(t) || typeof(AudioClip).IsAssignableFrom(t)
                || typeof(Material).IsAssignableFrom(t) || typeof(Shader).IsAssignableFrom(t) || typeof(TextAsset).IsAssignableFrom(t)
                || typeof(ScriptableObject).IsAssignableFrom(t);
        }

        static void Fill(Component c)
        {
            for (Type t = c.GetType(); t != null && t.Assembly != typeof(Component).Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    if (sets.TryGetValue((c.gameObject, f.Name), out object value) || sets.TryGetValue((c.gameObject, t.Name + "." + f.Name), out value))
                    {
                        f.SetValue(c, f.FieldType.IsEnum ? Enum.ToObject(f.FieldType, value) : value);
                        continue;
                    }
                    if (refers.TryGetValue((c.gameObject, f.Name), out GameObject at) || refers.TryGetValue((c.gameObject, t.Name + "." + f.Name), out at))
                    {
                        f.SetValue(c, f.FieldType == typeof(GameObject) ? (object)at : ComponentAt(at, "this", f.FieldType));
                        continue;
                    }
                    Attribute set = SetComponentOf(f);
                    if (set != null) { FillSetComponent(c, f, set); continue; }
                    if (counts.TryGetValue((c.gameObject, f.Name), out Program.Many many)) { FillMany(c, f, many); continue; }
                    if (prefabs.TryGetValue((c.gameObject, f.Name), out GameObject prefab) || prefabs.TryGetValue((c.gameObject, t.Name + "." + f.Name), out prefab))
                    {
                        f.SetValue(c, prefab);
                        continue;
                    }
                    if (IsSerialized(f) && assets.TryGetValue(f.FieldType, out ScriptableObject so)) { f.SetValue(c, so); continue; }
                    if (!IsSerialized(f) || f.GetValue(c) != null) continue;
                    Type ft = f.FieldType;
                    if (ft == typeof(GameObject)) f.SetValue(c, Child(c.gameObject, f.Name));
                    else if (typeof(Transform).IsAssignableFrom(ft)) f.SetValue(c, Child(c.gameObject, f.Name).transform);
                    else if (IsUi(ft)) f.SetValue(c, ComponentAt(c.gameObject, f.Name, ft));
                    else if (typeof(Component).IsAssignableFrom(ft)) f.SetValue(c, SceneComponent(ft));
                    else if (!IsArt(ft)) f.SetValue(c, Empty(ft, 0));
                }
        }

        /// <summary>A call the scene file saves on an event: the event field of a component of the object, to a
        /// method of a component of the target object.</summary>
        static void Wire(Program.Calls calls)
        {
            var (path, field) = SplitField(calls.path);
            string[] parts = field.Split('.');
            GameObject go = Child(null, "./" + path);
            Component target = Child(null, "./" + calls.target).GetComponent(calls.type);
            if (target == null) throw new ArgumentException("no " + calls.type.Name + " at " + calls.target);
            if (Enum.TryParse(field, out UnityEngine.EventSystems.EventTriggerType id))
            {
                var trigger = go.GetComponent<UnityEngine.EventSystems.EventTrigger>() ?? go.AddComponent<UnityEngine.EventSystems.EventTrigger>();
                var entry = trigger.triggers.Find(e => e.eventID == id);
                if (entry == null) trigger.triggers.Add(entry = new UnityEngine.EventSystems.EventTrigger.Entry { eventID = id });
                Persist(entry.callback, target, calls);
                return;
            }
            foreach (Component c in go.GetComponents<Component>())
                for (Type t = c.GetType(); t != null && t.Assembly != typeof(Component).Assembly; t = t.BaseType)
                {
                    if (parts.Length == 2 && t.Name != parts[0]) continue;
                    FieldInfo f = t.GetField(parts[parts.Length - 1], Fields);
                    if (f == null || !typeof(UnityEngine.Events.UnityEventBase).IsAssignableFrom(f.FieldType)) continue;
                    var ev = (UnityEngine.Events.UnityEventBase)f.GetValue(c);
                    if (ev == null) f.SetValue(c, ev = (UnityEngine.Events.UnityEventBase)Activator.CreateInstance(f.FieldType, true));
                    Persist(ev, target, calls);
                    return;
                }
            foreach (Component c in go.GetComponents<Component>())
            {
                PropertyInfo p = c.GetType().GetProperty(parts[parts.Length - 1], BindingFlags.Instance | BindingFlags.Public);
                if (p == null || !typeof(UnityEngine.Events.UnityEventBase).IsAssignableFrom(p.PropertyType) || parts.Length == 2 && c.GetType().Name != parts[0]) continue;
                Persist((UnityEngine.Events.UnityEventBase)p.GetValue(c), target, calls);
                return;
            }
            throw new ArgumentException("no event " + calls.path);
        }

        static void Persist(UnityEngine.Events.UnityEventBase ev, Component target, Program.Calls calls)
        {
            if (calls.arg != null) ev.AddPersistentListener(target, calls.method, calls.arg);
            else ev.AddPersistentListener(target, calls.method);
        }

        /// <summary>A reference the scene file saves on an engine component (e.g. a Button's targetGraphic): its
        /// property of that name refers to the object at the path, or to its component of the property's type.</summary>
        static void ReferEngine(Program.Refers refer)
        {
            var (path, field) = SplitField(refer.field);
            GameObject at = Child(null, "./" + refer.path);
            foreach (Component c in Child(null, "./" + path).GetComponents<Component>())
            {
                if (c.GetType().Assembly != typeof(Component).Assembly) continue;
                PropertyInfo p = c.GetType().GetProperty(field, BindingFlags.Instance | BindingFlags.Public);
                if (p != null && p.CanWrite) p.SetValue(c, p.PropertyType == typeof(GameObject) ? (object)at : at.GetComponent(p.PropertyType));
            }
        }

        /// <summary>A value the scene file saves on an engine component (a Behaviour's enabled, a Terrain's layers): its
        /// property of that name ("Class.name": on the component of that class only; "a.b": property b of its property a).</summary>
        static void SetEngine(Program.Sets set)
        {
            var (path, field) = SplitField(set.field);
            foreach (Component c in Child(null, "./" + path).GetComponents<Component>())
            {
                if (c.GetType().Assembly != typeof(Component).Assembly) continue;
                string[] parts = field.Split('.');
                object o = c;
                for (int i = parts[0] == c.GetType().Name ? 1 : 0; o != null && i < parts.Length - 1; i++) o = o.GetType().GetProperty(parts[i])?.GetValue(o);
                PropertyInfo p = o?.GetType().GetProperty(parts[parts.Length - 1]);
                if (p == null || !p.CanWrite || set.value == null) continue;
                if (p.PropertyType.IsInstanceOfType(set.value)) p.SetValue(o, set.value);
                else if (p.PropertyType.IsPrimitive && set.value is IConvertible) p.SetValue(o, Convert.ChangeType(set.value, p.PropertyType));
            }
        }

        /// <summary>A list or array of objects or components given a count by the scene's entry: children "field[i]".</summary>
        static void FillMany(Component c, FieldInfo f, Program.Many many)
        {
            int count = many.count;
            Type ft = f.FieldType;
            Type et = ft.IsArray ? ft.GetElementType() : ft.GetGenericArguments()[0];
            IList list = ft.IsArray ? Array.CreateInstance(et, count) : (IList)Activator.CreateInstance(ft);
            for (int i = 0; i < count; i++)
            {
                if (many.blank || et != typeof(GameObject) && !typeof(Component).IsAssignableFrom(et))
                {
                    // a list of art the scene fills: each element a blank placeholder of its type, named after its slot
                    object blank = et.IsValueType ? Activator.CreateInstance(et) : !many.blank && IsArt(et) ? Resources.Load(f.Name + "[" + i + "]", et) : null;
                    if (ft.IsArray) list[i] = blank; else list.Add(blank);
                    continue;
                }
                GameObject go = Child(c.gameObject, many.at != null ? string.Format(many.at, i) : (many.prefab ? "prefabs/" : "") + f.Name + "[" + i + "]");
                if (many.prefab) go.transform.parent.gameObject.SetActive(false);
                foreach (Type type in many.types) if (go.GetComponent(type) == null) toFill.Enqueue(go.AddComponent(type));
                object element = et == typeof(GameObject) ? go : (object)ComponentAt(go, "this", et);
                if (ft.IsArray) list[i] = element; else list.Add(element);
            }
            f.SetValue(c, list);
        }

        static Attribute SetComponentOf(FieldInfo f)
        {
            foreach (Attribute a in f.GetCustomAttributes(true))
                if (a.GetType().Name == "SetComponentAttribute") return a;
            return null;
        }

        static object Member(object o, string name)
        {
            Type t = o.GetType();
            FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public);
            if (f != null) return f.GetValue(o);
            PropertyInfo p = t.GetProperty(name, BindingFlags.Instance | BindingFlags.Public);
            return p?.GetValue(o);
        }

        static void FillSetComponent(Component c, FieldInfo f, Attribute set)
        {
            string path = Member(set, "path") as string ?? "";
            object[] args = Member(set, "args") as object[];
            Type ft = f.FieldType;
            if (ft.IsArray && path.Contains("{0}") && args != null && args.Length > 0 && args[0] is int count)
            {
                Type et = ft.GetElementType();
                if (!typeof(Component).IsAssignableFrom(et) && et != typeof(GameObject)) return;
                Array arr = Array.CreateInstance(et, count);
                for (int i = 0; i < count; i++)
                {
                    Component found = ComponentAt(c.gameObject, string.Format(path, i), et);
                    arr.SetValue(et == typeof(GameObject) ? found?.gameObject : found, i);
                }
                f.SetValue(c, arr);
                return;
            }
            if (typeof(Component).IsAssignableFrom(ft) || ft == typeof(GameObject))
            {
                Component found = ComponentAt(c.gameObject, path, ft);
                f.SetValue(c, ft == typeof(GameObject) ? (object)found?.gameObject : found);
            }
        }

        /// <summary>The scene's component of that type; a new root object holding one when there is none.</summary>
        static Component SceneComponent(Type type)
        {
            foreach (GameObject go in built)
            {
                Component found = go.GetComponent(type);
                if (found != null) return found;
            }
            if (type.IsAbstract || type.IsInterface) return null;
            GameObject holder = built.Find(g => g.transform.parent == null && g.name == type.Name) ?? NewInactive(type.Name, null);
            Component c = holder.AddComponent(type);
            toFill.Enqueue(c);
            return c;
        }

        /// <summary>The value Unity's serializer gives a null field: "", an empty array or list, a new event or class.</summary>
        static object Empty(Type t, int depth)
        {
            if (t == typeof(string)) return "";
            if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
            if (t.IsValueType || t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t) || typeof(UnityEngine.Object).IsAssignableFrom(t)) return null;
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
            if (typeof(UnityEngine.Events.UnityEventBase).IsAssignableFrom(t)) return Activator.CreateInstance(t, true);
            if (t.IsGenericType || t.Assembly == typeof(object).Assembly) return null;
            if (!t.IsDefined(typeof(SerializableAttribute), false) || depth >= 7 || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
            object o = Activator.CreateInstance(t, true);
            for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                foreach (FieldInfo f in bt.GetFields(Fields))
                    if (IsSerialized(f) && f.GetValue(o) == null && !IsArt(f.FieldType)) f.SetValue(o, Empty(f.FieldType, depth + 1));
            return o;
        }
    }
}
