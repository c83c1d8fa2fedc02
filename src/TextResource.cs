/*
 * Looks up display text for each screen from CSV sheets. Each sheet is loaded on its first request
 * and cached for the rest of the process.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 画面ごとの表示文言 (Resources の "text/{シート名}" : 1行 = "キー,文言"、"#" 行はコメント)
/// </summary>
public static class TextResource
{
    /// <summary>読み込み済みシート</summary>
    private static readonly Dictionary<string, Dictionary<string, string>> _sheets = new Dictionary<string, Dictionary<string, string>>();

    /// <summary>
    /// 文言を返す。無いキーはキーそのものを返す (warn なら警告を出す)
    /// 文言中の "\n" は改行にする
    /// </summary>
    public static string Get(string sheet, string key, bool warn = true)
    {
        Dictionary<string, string> texts;
        if (!_sheets.TryGetValue(sheet, out texts))
        {
            texts = new Dictionary<string, string>();
            CoreSystem.BinaryLoad.LoadCsv("text/" + sheet, (string[] d) =>
            {
                // Everything after the first comma is joined back, so "title,Hello, world" maps
                // title to "Hello, world". A literal backslash-n becomes a line break, and a later
                // duplicate key overwrites an earlier one.
                texts[d[0]] = d.Length > 1 ? string.Join(",", d, 1, d.Length - 1).Replace("\\n", "\n") : "";
            });
            // A sheet that yields no lines is still cached as empty and is not read again.
            _sheets[sheet] = texts;
        }
        string text;
        if (key != null && texts.TryGetValue(key, out text))
        {
            return text;
        }
        if (warn)
        {
            Debug.LogWarning("TextResource : " + sheet + " に " + key + " がありません");
        }
        // Falls back to the key itself, or null for a null key.
        return key;
    }
}
