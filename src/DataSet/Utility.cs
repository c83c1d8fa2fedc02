namespace DataSet
{
    /// <summary>
    /// Utility.CDebug.Logx(Utility.CDEnum.SKILL, ...) の書式：ログは global::CDebug と同じ
    /// （Utility.CDebug と Utility.CDEnum は継承元から受け継ぐ）。
    /// </summary>
    public class Utility : global::CDebug
    {
        protected Utility() { }
    }
}
