// Stand-in for the Unity player (the host program): loads one scene of the game by name, builds its root
// objects from the game's classes listed in the scene table, and runs frames at a fixed step. Typed commands on
// standard input stand in for the mouse and the screen. No game behaviour lives here.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace Player
{
    public static class Program
    {
        /// <summary>The scene the game opens with when no scene is named.</summary>
        public const string FirstScene = "TitleScene";

        /// <summary>Scene name → the scene's root objects (filled as scenes come into the build): each a game class
        /// (one object named after the class) or an <see cref="On"/> (several classes on one named object); an entry
        /// may also say what the saved scene holds beyond that: <see cref="Holds"/>, <see cref="Many"/>, <see cref="Prefab"/>,
        /// <see cref="Refers"/>, <see cref="Sets"/>, <see cref="Asset"/> and <see cref="Calls"/>.</summary>
        public static readonly Dictionary<string, object[]> Scenes = new Dictionary<string, object[]>
        {
            { "TitleScene", new object[] { typeof(TitleScene.TitleView), typeof(TitleScene.TitleControl), new Holds("TitleView/TitleCanvas/Title_Panel/Panel", typeof(CanvasGroup)) } },
            { "AdvScene", new[] { typeof(CoreSystem.AdvSystem.AdvPlayer) } },
            { "MapScene", MapScenes.Map },
            { "Maps_999", new[] { typeof(MapDayniteHandler) } },
            { "EmployScene", BaseScenes.EmployScene },
            { "EquipScene", BaseScenes.EquipScene },
            { "MissionScene", BaseScenes.MissionScene },
            { "OperationScene", BaseScenes.OperationScene },
            { "BattleScene", BattleScenes.Battle },
            { "BattleSelecter", BattleScenes.Selecter },
            { "FinalResultView", FinalScenes.FinalResult },
            { "MissionClearScene", FinalScenes.MissionClear },
        };

        /// <summary>Scene name → more content of a scene from another area than the entry's (added to the entry when built).</summary>
        public static readonly Dictionary<string, object[]> Parts = new Dictionary<string, object[]>
        {
            { "MapScene", EffectScenes.MapLines },
            { "BattleScene", EffectScenes.Battle },
            { "Maps_999", EffectScenes.Daynite },
        };

        /// <summary>A root object of a scene holding several of the game's classes, found by the game under its name.</summary>
        public sealed class On
        {
            public readonly string name;
            public readonly Type[] types;
            public On(string name, params Type[] types) { this.name = name; this.types = types; }
        }

        /// <summary>The object at a path from a root object ("Root/Child/...") holds these components (made with the
        /// objects between when missing; children keep the order they are named in).</summary>
        public sealed class Holds
        {
            public readonly string path;
            public readonly Type[] types;
            /// <summary>When set, the path holds "{0}" and the entry stands for paths 0 .. each-1.</summary>
            public int each;
            /// <summary>A prefab, or an object the scene saved inactive: the object stays inactive (out of play, as an asset, until the game shows it).</summary>
            public bool prefab;
            public Holds(string path, params Type[] types) { this.path = path; this.types = types; }
        }

        /// <summary>A click handler the scene wires in the inspector: the object at the path holds a Button whose
        /// click calls the method (no arguments) of the scene's component of that type; a method taking the
        /// button's event data is wired to a ButtonExpander on the object instead.</summary>
        public sealed class Calls
        {
            public readonly string path;
            public readonly Type type;
            public readonly string method;
            public Calls(string path, Type type, string method) { this.path = path; this.type = type; this.method = method; }

            /// <summary>The object whose component's method a UnityEvent field calls (with the form below).</summary>
            public readonly string target;

            /// <summary>A UnityEvent field or property (a Button's onClick) ("Root/Child.field" or "Root/Child.Class.field"; an EventTrigger's
            /// entry: "Root/Child.PointerEnter") calls, as the scene file wires it, a public method of the component of that type on the object at the target path (with the event's
            /// arguments, or none). Calls saved on a prefab are kept by its copies.</summary>
            public Calls(string field, string target, Type type, string method) { this.path = field; this.target = target; this.type = type; this.method = method; }

            /// <summary>The argument the scene file saves with the call (Unity's int / float / string / bool argument):
            /// the method takes it instead of the event's arguments.</summary>
            public object arg;
        }

        /// <summary>A list or array field ("Root/Child.field") of objects or components holds this many elements, each
        /// a child object "field[i]" of the field's owner holding the given components (art and values: blank
        /// elements). A prefab list's objects sit under an inactive child "prefabs" of the owner: out of play, as assets.</summary>
        public sealed class Many
        {
            public readonly string field;
            public readonly int count;
            public readonly Type[] types;
            public bool prefab;
            /// <summary>The elements are empty slots (null), filled by the game as it runs.</summary>
            public bool blank;
            /// <summary>Where the elements are, when another field holds the same ones ("./Root/Name{0}": element i).</summary>
            public string at;
            /// <summary>When set, the field's path holds "{0}" and the entry stands for paths 0 .. each-1.</summary>
            public int each;
            public Many(string field, int count, params Type[] types) { this.field = field; this.count = count; this.types = types; }
        }

        /// <summary>A GameObject field ("Root/Child.field", or "Root/Child.Class.field" when two classes on the object
        /// have a field of that name) holds a prefab: the object "prefabs/name" of the field's owner, under an inactive
        /// "prefabs" (out of play, as an asset), holding these components.</summary>
        public sealed class Prefab
        {
            public readonly string field;
            public readonly string name;
            public readonly Type[] types;
            public Prefab(string field, string name, params Type[] types) { this.field = field; this.name = name; this.types = types; }
        }

        /// <summary>A component or GameObject field ("Root/Child.field" or "Root/Child.Class.field") refers, as the scene
        /// file saved it, to the object at another path ("Root/Child"), or to its component of the field's type; on an
        /// engine component ("Root/Child.targetGraphic" of a Button), its property of that name.</summary>
        public sealed class Refers
        {
            public readonly string field;
            public readonly string path;
            public Refers(string field, string path) { this.field = field; this.path = path; }
        }

        /// <summary>A value field ("Root/Child.field" or "Root/Child.Class.field") holds the value the scene file saved;
        /// null: a reference field the scene file saved empty (None), which the builder would otherwise fill. On an engine
        /// component ("Root/Child.Class.enabled", "Root/Child.maxValue" of a Slider, "Root/Child.localPosition" of its Transform, "Root/Child.terrainData.splatPrototypes"), its property of that name
        /// (a dotted name: the property of a property).</summary>
        public sealed class Sets
        {
            public readonly string field;
            public readonly object value;
            public Sets(string field, object value) { this.field = field; this.value = value; }
        }

        /// <summary>The scene's asset (a ScriptableObject of the project) of this type, that every serialized field of the
        /// type refers to: its array field holds count blank (art) elements.</summary>
        public sealed class Asset
        {
            public readonly Type type;
            public readonly string field;
            public readonly int count;
            public Asset(Type type, string field, int count) { this.type = type; this.field = field; this.count = count; }
        }

        /// <summary>Length of one frame (Unity's default target of 60 frames a second).</summary>
        public const float FrameStep = 1f / 60f;

        public static int Main(string[] args)
        {
            string scene = FirstScene;
            int frames = -1;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--frames" && i + 1 < args.Length) frames = int.Parse(args[++i]);
                else if (args[i] == "--log") CoreSystem.GameDatas.debugLevel = 1; // a development build: the game's debug log is written
                else scene = args[i];
            }
            PlayerLoop.step = FrameStep;
            SceneManager.sceneBuilder = SceneBuilder.Build;

            object[] roots;
            if (!Scenes.TryGetValue(scene, out roots)) roots = Type.EmptyTypes;
            Console.WriteLine("scene " + scene + ": " + Array.FindAll(roots, r => r is Type || r is On).Length + " root object(s)");
            SceneManager.Load(scene, LoadSceneMode.Single);

            int count = 0;
            if (frames >= 0)
            {
                count += Run(frames);
                if (!Console.IsInputRedirected) { Console.WriteLine(count + " frame(s) run"); return 0; }
            }
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0) continue;
                if (line == "quit") break;
                count += Command(line);
            }
            Console.WriteLine(count + " frame(s) run");
            return 0;
        }

        static int Run(int frames)
        {
            int n = 0;
            for (; n < frames; n++) PlayerLoop.Frame();
            return n;
        }

        /// <summary>One typed command (the tests type theirs here too); returns the frames it ran.</summary>
        public static int Command(string line)
        {
            int space = line.IndexOf(' ');
            string verb = space < 0 ? line : line.Substring(0, space);
            string arg = space < 0 ? "" : line.Substring(space + 1).Trim();
            switch (verb)
            {
                case "frames":
                    int n;
                    if (!int.TryParse(arg, out n) || n < 0) { Console.WriteLine("usage: frames N"); return 0; }
                    return Run(n);
                case "scene":
                    if (arg.Length == 0) { Console.WriteLine("usage: scene NAME"); return 0; }
                    SceneManager.Load(arg, LoadSceneMode.Single);
                    return 0;
                case "tree":
                    Tree();
                    return 0;
                case "click":
                    Click(arg);
                    return 0;
                case "hover":
                    Hover(arg);
                    return 0;
                case "drag":
                    string[] paths = arg.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (paths.Length < 2) { Console.WriteLine("usage: drag FROM [OVER ...] TO"); return 0; }
                    Drag(paths);
                    return 0;
                case "set":
                    int sp = arg.LastIndexOf(' ');
                    if (sp < 0) { Console.WriteLine("usage: set PATH VALUE"); return 0; }
                    Set(arg.Substring(0, sp), arg.Substring(sp + 1));
                    return 0;
                case "key":
                    KeyCode key;
                    if (!Enum.TryParse(arg, true, out key)) { Console.WriteLine("key: no key " + arg); return 0; }
                    Input.SetKey(key, true);
                    int ran = Run(1);
                    Input.SetKey(key, false);
                    return ran;
                default:
                    Console.WriteLine("commands: click PATH | hover PATH | drag FROM [OVER ...] TO | set PATH VALUE | key NAME (held for one frame) | frames N | scene NAME | tree | quit");
                    return 0;
            }
        }

        /// <summary>The object at "Root/Child/..." from the roots of the loaded scenes.</summary>
        static GameObject FindPath(string path)
        {
            string[] parts = path.Trim('/').Split(new[] { '/' }, 2);
            foreach (GameObject root in Roots())
            {
                if (root.name != parts[0]) continue;
                if (parts.Length == 1) return root;
                Transform t = root.transform.Find(parts[1]);
                if (t != null) return t.gameObject;
            }
            return null;
        }

        static IEnumerable<GameObject> Roots()
        {
            for (int i = 0; i < SceneManager.sceneCount; i++)
                foreach (GameObject g in SceneManager.GetSceneAt(i).GetRootGameObjects()) yield return g;
            foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
                if (t.parent == null && t.gameObject.scene.name == "DontDestroyOnLoad") yield return t.gameObject;
        }

        /// <summary>A user's click: pointer down, up and click to the object (or the first parent that handles each).</summary>
        static void Click(string path)
        {
            GameObject target = FindPath(path);
            if (target == null) { Console.WriteLine("click: no object at " + path); return; }
            if (!target.activeInHierarchy) { Console.WriteLine("click: " + path + " is not active"); return; }
            var data = new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left, clickCount = 1, eligibleForClick = true };
            data.pointerPress = ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerDownHandler);
            ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerUpHandler);
            GameObject handler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(target);
            if (handler == null) { Console.WriteLine("click: nothing at " + path + " takes a click"); return; }
            data.pointerClick = handler;
            ExecuteEvents.Execute(handler, data, ExecuteEvents.pointerClickHandler);
        }

        static GameObject hovered;

        /// <summary>The pointer moves onto the object: pointer exit to the objects it leaves (the one hovered before and
        /// its parents up to the common parent), then pointer enter to the ones it enters, as Unity's input module sends them
        /// (with the drag's event data while dragging).</summary>
        static void Hover(string path, PointerEventData data = null)
        {
            GameObject target = FindPath(path);
            if (target == null) { Console.WriteLine("hover: no object at " + path); return; }
            data = data ?? new PointerEventData(EventSystem.current);
            var entered = new List<Transform>();
            for (Transform t = target.transform; t != null; t = t.parent) entered.Add(t);
            for (Transform t = hovered != null ? hovered.transform : null; t != null && !entered.Contains(t); t = t.parent)
                ExecuteEvents.Execute(t.gameObject, data, ExecuteEvents.pointerExitHandler);
            var left = new List<Transform>();
            for (Transform t = hovered != null ? hovered.transform : null; t != null; t = t.parent) left.Add(t);
            foreach (Transform t in entered)
                if (!left.Contains(t)) ExecuteEvents.Execute(t.gameObject, data, ExecuteEvents.pointerEnterHandler);
            hovered = target;
        }

        /// <summary>A user's drag: the pointer goes down on the first object, the drag begins (its drag handler), moves over
        /// each object in turn (pointer exit / enter, drag) and is let go on the last: pointer up, drop there (a click when
        /// it is let go where it was pressed), end of the drag, as Unity's input module sends them.</summary>
        static void Drag(string[] paths)
        {
            GameObject from = FindPath(paths[0]);
            if (from == null || !from.activeInHierarchy) { Console.WriteLine("drag: no active object at " + paths[0]); return; }
            Hover(paths[0]);
            var data = new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left, clickCount = 1, eligibleForClick = true };
            data.pointerPress = ExecuteEvents.ExecuteHierarchy(from, data, ExecuteEvents.pointerDownHandler) ?? ExecuteEvents.GetEventHandler<IPointerClickHandler>(from);
            data.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(from);
            if (data.pointerDrag == null) { Console.WriteLine("drag: nothing at " + paths[0] + " takes a drag"); }
            else
            {
                ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.beginDragHandler);
                data.dragging = true;
                if (data.pointerPress != data.pointerDrag)
                {
                    ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerUpHandler);
                    data.eligibleForClick = false;
                    data.pointerPress = null;
                }
                ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.dragHandler);
            }
            GameObject over = from;
            for (int i = 1; i < paths.Length; i++)
            {
                over = FindPath(paths[i]);
                if (over == null) { Console.WriteLine("drag: no object at " + paths[i]); over = hovered; break; }
                Hover(paths[i], data);
                if (data.dragging) ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.dragHandler);
            }
            ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerUpHandler);
            GameObject clicked = ExecuteEvents.GetEventHandler<IPointerClickHandler>(over);
            if (data.pointerPress != null && data.pointerPress == clicked && data.eligibleForClick) ExecuteEvents.Execute(clicked, data, ExecuteEvents.pointerClickHandler);
            else if (data.dragging && ExecuteEvents.ExecuteHierarchy(over, data, ExecuteEvents.dropHandler) == null) Console.WriteLine("drag: nothing at " + paths[paths.Length - 1] + " takes a drop");
            if (data.dragging) ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.endDragHandler);
            data.dragging = false;
            data.pointerDrag = null;
        }

        /// <summary>A user's input into a control at the path: a Slider's value, a Toggle's state (on / off), a Dropdown's
        /// option (its index) or an InputField's text (then its end of editing); each raises its events as in Unity.</summary>
        static void Set(string path, string value)
        {
            GameObject target = FindPath(path);
            if (target == null) { Console.WriteLine("set: no object at " + path); return; }
            if (!target.activeInHierarchy) { Console.WriteLine("set: " + path + " is not active"); return; }
            var slider = target.GetComponent<UnityEngine.UI.Slider>();
            var toggle = target.GetComponent<UnityEngine.UI.Toggle>();
            var dropdown = target.GetComponent<UnityEngine.UI.Dropdown>();
            var input = target.GetComponent<UnityEngine.UI.InputField>();
            var control = target.GetComponent<UnityEngine.UI.Selectable>();
            if (control != null && !control.IsInteractable()) { Console.WriteLine("set: " + path + " is not interactable"); return; }
            if (slider != null && float.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float f)) slider.value = f;
            else if (toggle != null && (value == "on" || value == "off")) toggle.isOn = value == "on";
            else if (dropdown != null && int.TryParse(value, out int i))
            {
                if (i < 0 || i >= dropdown.options.Count) Console.WriteLine("set: " + path + " has no option " + i + " (" + dropdown.options.Count + " options)");
                else dropdown.value = i;
            }
            else if (input != null) { input.text = value; input.onEndEdit.Invoke(input.text); }
            else Console.WriteLine("set: nothing at " + path + " takes " + value + " (a Slider takes a number, a Toggle on / off, a Dropdown an index, an InputField text)");
        }

        /// <summary>Prints the hierarchy of the loaded scenes: each object, whether it is active, and its texts.</summary>
        static void Tree()
        {
            foreach (GameObject root in Roots()) Print(root.transform, 0);
        }

        static void Print(Transform t, int depth)
        {
            GameObject g = t.gameObject;
            string line = new string(' ', depth * 2) + g.name + (g.activeSelf ? "" : " (inactive)");
            foreach (UnityEngine.UI.Text text in g.GetComponents<UnityEngine.UI.Text>()) line += " [Text \"" + text.text + "\"" + (text.enabled ? "" : " disabled") + "]";
            foreach (TMPro.TMP_Text text in g.GetComponents<TMPro.TMP_Text>()) line += " [TMP \"" + text.text + "\"" + (text.enabled ? "" : " disabled") + "]";
            Console.WriteLine(line);
            foreach (Transform child in t) Print(child, depth + 1);
        }
    }
}
