// 呼び出し側は StringExtensions / MyStringExtensions / 拡張メソッドを using なしで使う
global using _ExtensionMethods;

using System.Collections.Generic;

namespace _ExtensionMethods
{
    /// <summary>
    /// 文字列の拡張：書式・空判定・ログ用の装飾
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>string.Format の書式</summary>
        public static string Params(this string format, params object[] args)
        {
            // Placeholders are numbered from zero into args; a placeholder past the end, as in
            // "{1}".Params(5), makes string.Format throw a FormatException.
            return string.Format(format, args);
        }

        /// <summary>null または空文字</summary>
        public static bool IsEmpty(this string str)
        {
            return string.IsNullOrEmpty(str);
        }

        /// <summary>「名前 = 値」の表示</summary>
        public static string Field(this string name, object value)
        {
            // A null value concatenates as empty text, so "hp".Field(null) gives "hp = ".
            return name + " = " + value;
        }

        /// <summary>監視値の表示</summary>
        public static string Monitor(string format, params object[] args)
        {
            // This is not an extension method (it has no this), so it is called as
            // StringExtensions.Monitor(...); it formats exactly as Params does, and so does Tests
            // below.
            return string.Format(format, args);
        }

        /// <summary>テスト値の表示</summary>
        public static string Tests(string format, params object[] args)
        {
            return string.Format(format, args);
        }

        public static string Red(this string str) { return Color(str, "red"); }
        public static string Yellow(this string str) { return Color(str, "yellow"); }
        public static string Magenta(this string str) { return Color(str, "magenta"); }

        private static string Color(string str, string color)
        {
            // Builds a rich-text color tag, so "HP".Red() gives "<color=red>HP</color>".
            return "<color=" + color + ">" + str + "</color>";
        }
    }

    /// <summary>
    /// List の生成・複製
    /// </summary>
    public static class ListExtension
    {
        /// <summary>count 個の 0 で埋めた int のリスト（例：6.SetInitialize() は6項目のステータス合計の初期値）</summary>
        public static List<int> SetInitialize(this int count)
        {
            return DataSetDef.SetInitialize(count, 0);
        }

        /// <summary>要素を写した新しいリスト（配列の要素は配列ごと複製する）</summary>
        public static List<T> Copy<T>(this List<T> list)
        {
            // A null list gives null, not an empty list.
            if (list == null) return null;
            // Array elements are cloned shallowly: an int[] element gets its own copy, but other
            // reference elements stay shared by both lists.
            return list.ConvertAll(a => a is System.Array arr ? (T)arr.Clone() : a);
        }
    }
}
