// Stand-in for Unity's platform services: Application (dataPath: the project's src folder, which stands for Unity's
// Assets folder; persistentDataPath under the working directory),
// Screen and Resolution (a fixed 1920x1080 window), SystemInfo, and Input with
// no device attached (no key, button or touch is down unless the host presses one for a frame).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>The game's data folder, as in the editor the project's Assets folder: here src, the folder that holds
        /// the Resources folder.</summary>
        public static string dataPath { get { return Path.GetDirectoryName(Resources.RootFolder.TrimEnd('/', '\\')); } }
        /// <summary>Saves go under ./saves of the working directory (created on first use).</summary>
        public static string persistentDataPath
        {
            get
            {
                string p = Path.Combine(Directory.GetCurrentDirectory(), "saves");
                Directory.CreateDirectory(p);
                return p;
            }
        }
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }
        public override string ToString() { return this.width + " x " + this.height + " @ " + this.refreshRate + "Hz"; }
    }

    public static class Screen
    {
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
        public static Resolution currentResolution { get { return new Resolution { width = width, height = height, refreshRate = 60 }; } }
    }

    public enum GraphicsDeviceType { Null = 4, Direct3D11 = 2, OpenGLCore = 17, Vulkan = 21 }

    public static class SystemInfo
    {
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        public static GraphicsDeviceType graphicsDeviceType { get { return GraphicsDeviceType.Null; } }
        public static string graphicsDeviceName { get { return "Null Device"; } }
        public static int graphicsMemorySize { get { return 0; } }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Insert = 277, Home = 278, End = 279,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325,
    }

    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        // keys/buttons the host holds down (Down/Up report the frame where the state changed)
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly Dictionary<KeyCode, int> downFrame = new Dictionary<KeyCode, int>();
        static readonly Dictionary<KeyCode, int> upFrame = new Dictionary<KeyCode, int>();

        /// <summary>Host side: presses (true) or releases (false) a key or mouse button (Mouse0..2) from the next frame on.</summary>
        public static void SetKey(KeyCode key, bool down)
        {
            if (down == held.Contains(key)) return;
            if (down) { held.Add(key); downFrame[key] = Time.frameCount + 1; }
            else { held.Remove(key); upFrame[key] = Time.frameCount + 1; }
        }

        /// <summary>PlayerLoop.Reset: no key held, no press or release pending.</summary>
        internal static void Reset() { held.Clear(); downFrame.Clear(); upFrame.Clear(); mousePosition = Vector3.zero; }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return downFrame.TryGetValue(key, out int f) && f == Time.frameCount; }
        public static bool GetKeyUp(KeyCode key) { return upFrame.TryGetValue(key, out int f) && f == Time.frameCount; }
        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
        public static bool anyKeyDown { get { foreach (int f in downFrame.Values) if (f == Time.frameCount) return true; return false; } }
        public static Vector3 mousePosition { get; set; }
        public static float GetAxis(string axisName) { return 0f; }
        public static int touchCount { get { return 0; } }
        public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }
    }
}
