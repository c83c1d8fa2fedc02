// Stand-in for UnityEngine.Debug and its ILogger: the console log of the Unity engine, written to standard output
// (errors and exceptions to standard error); unityLogger.logEnabled switches it off as in Unity.
using System;

namespace UnityEngine
{
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public interface ILogger
    {
        bool logEnabled { get; set; }
    }

    sealed class ConsoleLogger : ILogger
    {
        public bool logEnabled { get; set; } = true;
    }

    public static class Debug
    {
        public static ILogger unityLogger { get; } = new ConsoleLogger();
        public static bool isDebugBuild { get { return true; } }

        static void Out(string text) { if (unityLogger.logEnabled) Console.WriteLine(text); }
        static void Err(string text) { if (unityLogger.logEnabled) Console.Error.WriteLine(text); }

        public static void Log(object message) { Out(Convert.ToString(message)); }
        public static void Log(object message, Object context) { Out(Convert.ToString(message)); }
        public static void LogFormat(string format, params object[] args) { Out(string.Format(format, args)); }
        public static void LogFormat(Object context, string format, params object[] args) { Out(string.Format(format, args)); }
        public static void LogWarning(object message) { Out("[Warning] " + message); }
        public static void LogWarning(object message, Object context) { Out("[Warning] " + message); }
        public static void LogWarningFormat(string format, params object[] args) { Out("[Warning] " + string.Format(format, args)); }
        public static void LogError(object message) { Err("[Error] " + message); }
        public static void LogError(object message, Object context) { Err("[Error] " + message); }
        public static void LogErrorFormat(string format, params object[] args) { Err("[Error] " + string.Format(format, args)); }
        public static void LogException(Exception exception) { Err("[Exception] " + exception); }
        public static void LogException(Exception exception, Object context) { Err("[Exception] " + (context != null ? context.name + ": " : "") + exception); }
        public static void LogAssertion(object message) { Err("[Assert] " + message); }
        public static void Assert(bool condition) { if (!condition) Err("[Assert] Assertion failed"); }
        public static void Assert(bool condition, object message) { if (!condition) Err("[Assert] " + message); }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
        public static void Break() { }
    }
}
