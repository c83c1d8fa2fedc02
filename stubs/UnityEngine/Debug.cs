// Stand-in for UnityEngine.Debug and its ILogger: the console log of the Unity engine, written to standard output
// (errors and exceptions to standard error); unityLogger.logEnabled switches it off as in Unity.
using System;

namespace UnityEngine
{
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

        static void Out(string text) { if (unityLogger.logEnabled) Console.WriteLine(text); }
        static void Err(string text) { if (unityLogger.logEnabled) Console.Error.WriteLine(text); }

        public static void Log(object message) { Out(Convert.ToString(message)); }
        public static void Log(object message, Object context) { Out(Convert.ToString(message)); }
        public static void LogFormat(string format, params object[] args) { Out(string.Format(format, args)); }
        public static void LogWarning(object message) { Out("[Warning] " + message); }
        public static void LogError(object message) { Err("[Error] " + message); }
        public static void LogException(Exception exception) { Err("[Exception] " + exception); }
        public static void LogException(Exception exception, Object context) { Err("[Exception] " + (context != null ? context.name + ": " : "") + exception); }
    }
}
