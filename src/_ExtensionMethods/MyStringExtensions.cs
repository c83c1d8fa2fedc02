/*
 * Extension methods that check a string made of defined words run together against a list of those
 * words. NTCompareStr and NTCountStr test for and count plain substrings, and NTGetStrListIndex
 * counts each list word in the list's order. The private Words splitter, used by NTCheckStr and
 * NTCheckStrErrDisp, takes the longest list word at each position, or one character where none
 * fits. NTCheckStr keeps only the pieces found in the list, and NTCheckStrErrDisp rebuilds the
 * whole string with rejected pieces passed through Red.
 */
using System.Collections.Generic;
using System.Linq;

namespace _ExtensionMethods
{
    /// <summary>
    /// 定義文字列リスト（DataSetDef.STR_*）と照合する文字列の拡張
    /// 種族・特性などは定義語を並べた文字列（例："魔死"）で持つ。
    /// </summary>
    public static class MyStringExtensions
    {
        /// <summary>str が keys のどれかを含む</summary>
        public static bool NTCompareStr(this string str, params string[] keys)
        {
            // Empty keys are skipped because Contains would find an empty string in any string.
            if (string.IsNullOrEmpty(str) || keys == null) return false;
            return keys.Any(k => !string.IsNullOrEmpty(k) && str.Contains(k));
        }

        /// <summary>str に key が現れる回数</summary>
        public static int NTCountStr(this string str, string key)
        {
            if (string.IsNullOrEmpty(str) || string.IsNullOrEmpty(key)) return 0;
            int count = 0;
            // The search resumes after each match, so overlaps count once: "aaa" with key "aa"
            // gives 1.
            for (int i = str.IndexOf(key); i >= 0; i = str.IndexOf(key, i + key.Length)) count++;
            return count;
        }

        /// <summary>定義リストの各語が str に現れる回数（リストと同じ並び）</summary>
        public static List<int> NTGetStrListIndex(this string str, List<string> list)
        {
            // A word inside a longer list word is counted too: with list {"魔","魔死"} and str "魔死",
            // both counts are 1.
            return list.ConvertAll(a => str.NTCountStr(a));
        }

        /// <summary>
        /// str を定義語に切り分ける（最長一致、定義外は1文字ずつ）
        /// </summary>
        private static List<string> Words(string str, List<string> list)
        {
            var words = new List<string>();
            for (int i = 0; i < str.Length;)
            {
                // CompareOrdinal stops at the end of str, so a word running past the end never
                // matches. The longest match wins, and a null result falls back to one character.
                string w = list.Where(a => !string.IsNullOrEmpty(a) && string.CompareOrdinal(str, i, a, 0, a.Length) == 0)
                               .OrderByDescending(a => a.Length).FirstOrDefault() ?? str.Substring(i, 1);
                words.Add(w);
                // Each piece is at least one character long because empty list words are filtered
                // out, so the loop always advances.
                i += w.Length;
            }
            return words;
        }

        /// <summary>
        /// str のうち定義リストにある語だけを残す（unique：同じ語は一度だけ）
        /// </summary>
        public static string NTCheckStr(this string str, List<string> list, bool unique = false)
        {
            if (string.IsNullOrEmpty(str) || list == null) return "";
            var words = Words(str, list).Where(a => list.Contains(a));
            // Distinct keeps the first occurrence of each word, in order. With list {"魔","死"},
            // "魔x死魔" gives "魔死魔", or "魔死" with unique.
            return string.Concat(unique ? words.Distinct() : words);
        }

        /// <summary>
        /// 定義リストとの照合結果の表示用文字列。問題がなければ str をそのまま返し、
        /// 定義外の語・上限 max を超えた語・重複(unique時)は赤で囲む（元より長くなる）。
        /// multi=false のときは str 全体が一つの定義語であること。
        /// </summary>
        public static string NTCheckStrErrDisp(this string str, List<string> list, bool multi = false, int max = 1, bool unique = false)
        {
            if (string.IsNullOrEmpty(str) || list == null) return str ?? "";
            var words = multi ? Words(str, list) : new List<string> { str };
            var ret = "";
            var seen = new List<string>();
            for (int i = 0; i < words.Count; i++)
            {
                // The index counts every piece, including rejected ones. With list {"魔","死"},
                // "魔魔死", multi, max 2 and unique, the second "魔" is a repeat and "死" sits at index
                // 2, so both are marked.
                bool err = !list.Contains(words[i]) || i >= max || (unique && seen.Contains(words[i]));
                seen.Add(words[i]);
                ret += err ? words[i].Red() : words[i];
            }
            return ret;
        }

        /// <summary>
        /// separator 区切りの文字列で、change 番目の項目（先頭から数える。start 番目より前は置き換えない）を str に置き換える。
        /// </summary>
        public static string NTInsertCountIndexOf(string source, char separator, int start, int change, string str)
        {
            if (source == null) return source;
            var fields = source.Split(separator);
            // Split keeps empty fields, so "a,,c" with change 1 replaces the empty middle field.
            if (change < start || change < 0 || change >= fields.Length) return source;
            fields[change] = str;
            return string.Join(separator.ToString(), fields);
        }
    }
}
