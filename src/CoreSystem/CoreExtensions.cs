namespace CoreSystem
{
    /// <summary>
    /// CoreSystem の拡張
    /// </summary>
    public static class CoreExtensions
    {
        /// <summary>
        /// 参照が無い（UnityEngine.Object は破棄済みも無いとみなす）
        /// </summary>
        public static bool IsNull(this object obj)
        {
            if (obj is UnityEngine.Object uo) return uo == null;
            return obj == null;
        }
    }
}
