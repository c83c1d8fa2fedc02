/*
 * Static helpers that the tag codecs use to turn values into option text and back. They cover
 * escaping of separator characters, 0/1 flags, separated integer and string lists, and splitting a
 * key=value option.
 */
using System.Collections.Generic;

namespace BattleSystem;

/// <summary>
/// タグコード(OptionDecoder)の値の書式。タグは空白で区切られ、各オプションは "key=value"、
/// リストは '/'、要素内の項目は ';'、その内側のリストは ',' で区切る。
/// 文字列の値はこれらの区切り文字を %xx で逃がす(デコードで元に戻る)。
/// </summary>
internal static class TagFormat
{
    public static string Esc(string s)
    {
        if (s == null) return "";
        // '%' is replaced first so that the '%' characters added by the later replacements are not
        // escaped again. For example, "50% a" becomes "50%25%20a".
        return s.Replace("%", "%25").Replace(" ", "%20").Replace("=", "%3D").Replace("/", "%2F").Replace(";", "%3B").Replace(",", "%2C");
    }

    public static string Unesc(string s)
    {
        // %25 is undone last, so an escaped literal such as "%2520" (from the text "%20") turns
        // back into "%20" instead of a space.
        return s.Replace("%2C", ",").Replace("%3B", ";").Replace("%2F", "/").Replace("%3D", "=").Replace("%20", " ").Replace("%25", "%");
    }

    public static string Flag(bool b)
    {
        return b ? "1" : "0";
    }

    public static bool Flag(string s)
    {
        return s == "1";
    }

    public static string Ints(List<int> v, char sep = '/')
    {
        return v == null ? "" : string.Join(sep.ToString(), v.ConvertAll((int a) => a.ToString()).ToArray());
    }

    public static List<int> Ints(string s, char sep = '/')
    {
        List<int> list = new List<int>();
        if (string.IsNullOrEmpty(s)) return list;
        foreach (string item in s.Split(sep))
        {
            // An empty piece fails here: "1//2" makes int.Parse throw. An empty string as a whole,
            // by contrast, gives an empty list.
            list.Add(int.Parse(item));
        }
        return list;
    }

    public static string Strs(List<string> v, char sep = '/')
    {
        return v == null ? "" : string.Join(sep.ToString(), v.ConvertAll(Esc).ToArray());
    }

    public static List<string> Strs(string s, char sep = '/')
    {
        List<string> list = new List<string>();
        // A list holding one empty string encodes to "" and so decodes to an empty list.
        if (string.IsNullOrEmpty(s)) return list;
        foreach (string item in s.Split(sep))
        {
            list.Add(Unesc(item));
        }
        return list;
    }

    /// <summary>オプション "key=value" を key と value に分ける(値のない項目は value が空)</summary>
    public static string[] Pair(string option)
    {
        // Splitting at the first '=' only keeps any further '=' inside the value. A bare tag name
        // such as "script" yields {"script",""} and matches no key.
        string[] array = option.Split('=', 2);
        return array.Length == 2 ? array : new string[] { array[0], "" };
    }
}
