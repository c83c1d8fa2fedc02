// Stand-in for UnityEngine.SceneManagement: scenes by name, LoadScene/LoadSceneAsync (done at the start of the next
// frame, as Unity does), Single mode destroying the objects of the loaded scenes except DontDestroyOnLoad ones,
// Additive mode, GetSceneByName/GetActiveScene/SetActiveScene, Scene.isLoaded/GetRootGameObjects. The objects of a scene are built by the host
// through SceneManager.sceneBuilder (set by stubs/Player from its scene table).
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        readonly int m_Handle;
        internal Scene(int handle) { this.m_Handle = handle; }
        public int handle { get { return this.m_Handle; } }
        public string name { get { return SceneManager.NameOf(this.handle); } }
        public bool isLoaded { get { return SceneManager.IsLoaded(this.handle); } }
        public GameObject[] GetRootGameObjects()
        {
            var roots = new List<GameObject>();
            foreach (GameObject g in GameObject.all)
                if (g.sceneHandle == this.handle && g.transform.parent == null) roots.Add(g);
            return roots.ToArray();
        }
        public static bool operator ==(Scene a, Scene b) { return a.handle == b.handle; }
        public static bool operator !=(Scene a, Scene b) { return a.handle != b.handle; }
        public override bool Equals(object other) { return other is Scene s && s.handle == this.handle; }
        public override int GetHashCode() { return this.handle; }
    }

    public static class SceneManager
    {
        internal const int DontDestroyHandle = -1;
        static int nextHandle = 1;
        static readonly Dictionary<int, string> names = new Dictionary<int, string> { { 1, "" }, { DontDestroyHandle, "DontDestroyOnLoad" } };
        internal static readonly List<int> loaded = new List<int> { 1 };
        static readonly List<AsyncOperation> pending = new List<AsyncOperation>();
        internal static int ActiveHandle = 1;

        /// <summary>Host side: builds the objects of the named scene (returns false when there is no such scene).</summary>
        public static Func<string, bool> sceneBuilder;

        internal static string NameOf(int handle) { return names.TryGetValue(handle, out string n) ? n : null; }
        internal static bool IsLoaded(int handle) { return loaded.Contains(handle); }

        public static int sceneCount { get { return loaded.Count; } }
        public static Scene GetActiveScene() { return new Scene(ActiveHandle); }
        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded) return false;
            ActiveHandle = scene.handle;
            return true;
        }
        public static Scene GetSceneByName(string name)
        {
            foreach (int h in loaded) if (names[h] == name) return new Scene(h);
            return new Scene(0);
        }
        public static Scene GetSceneAt(int index) { return new Scene(loaded[index]); }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { LoadSceneAsync(sceneName, mode); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            op.onActivate = () => Load(sceneName, mode);
            pending.Add(op);
            return op;
        }

        /// <summary>Called at the start of each frame: finishes the loads asked for before it.</summary>
        internal static void RunPending()
        {
            foreach (AsyncOperation op in pending.ToArray())
                if (op.TryFinish()) pending.Remove(op);
        }

        /// <summary>Host side: loads a scene now (the host's first scene, and the loads the frames run).</summary>
        public static void Load(string sceneName, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (int h in loaded.ToArray()) Unload(h);
            }
            int handle = ++nextHandle;
            names[handle] = sceneName;
            loaded.Add(handle);
            int previous = ActiveHandle;
            ActiveHandle = handle;
            bool known = false;
            try { known = sceneBuilder != null && sceneBuilder(sceneName); }
            catch (Exception e) { Debug.LogException(e); known = true; }
            if (!known) Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
            if (mode == LoadSceneMode.Additive && previous != 0 && loaded.Contains(previous)) ActiveHandle = previous;
            else PlayerLoop.levelLoadTime = Time.time;
        }

        /// <summary>PlayerLoop.Reset: no load pending, only the first (empty) scene loaded and active.</summary>
        internal static void Reset()
        {
            pending.Clear();
            loaded.Clear();
            loaded.Add(1);
            names.Clear();
            names[1] = "";
            names[DontDestroyHandle] = "DontDestroyOnLoad";
            nextHandle = 1;
            ActiveHandle = 1;
        }

        static void Unload(int handle)
        {
            foreach (GameObject g in GameObject.all.ToArray())
                if (g.sceneHandle == handle && g.transform.parent == null) Object.DestroyNow(g);
            loaded.Remove(handle);
            if (ActiveHandle == handle) ActiveHandle = loaded.Count > 0 ? loaded[0] : 0;
        }
    }
}
