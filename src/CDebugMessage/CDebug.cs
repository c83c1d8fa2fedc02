namespace CDebugMessage
{
    /// <summary>
    /// using static CDebugMessage.CDebug; の書式（logx）。出力は global::CDebug と同じ。
    /// </summary>
    public class CDebug : global::CDebug
    {
        public static void logx(global::CDEnum type, string message, params object[] args) { Logx(type, message, args); }
    }

    /// <summary>
    /// CDebug.CDebug.Logx(...) の書式：global::CDebug がこの型を継承し、入れ子の CDebug を受け継ぐ。
    /// </summary>
    public class CDebugForms
    {
        protected CDebugForms() { }

        public class CDebug : global::CDebug { }
    }
}
