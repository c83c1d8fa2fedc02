/*
 * Reads text data: JSON through Newtonsoft with collections replaced rather than appended, and CSV
 * files split into lines and columns for a callback.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

namespace CoreSystem
{
    /// <summary>
    /// テキストデータ (JSON / CSV) の読み込み
    /// </summary>
    public static class BinaryLoad
    {
        /// <summary>JSON 読み込みの設定 (コンストラクタで確保したリストは読み込んだ値で置き換える)</summary>
        private static readonly JsonSerializerSettings _settings = new JsonSerializerSettings
        {
            ObjectCreationHandling = ObjectCreationHandling.Replace,
        };

        /// <summary>JSON 文字列をオブジェクトにする ([DataContract]/[DataMember] に従う)</summary>
        public static T JsonToObject<T>(string json)
        {
            // With Replace, a list created in a constructor is swapped for the JSON value instead
            // of having the JSON items added to it.
            return JsonConvert.DeserializeObject<T>(json, _settings);
        }

        /// <summary>
        /// Resources の CSV ("name") を1行ずつ列に分けて渡す ("#" で始まる行と空行は飛ばす)
        /// </summary>
        public static void LoadCsv(string name, Action<string[]> onLine)
        {
            TextAsset text = AssetLoad.Resource<TextAsset>(name);
            // A missing file produces no callbacks; Resource has already logged the error.
            if (text == null)
            {
                return;
            }
            // CRLF is normalized first so a '\r' does not stay on the last column.
            foreach (string line in text.text.Replace("\r\n", "\n").Split('\n'))
            {
                // Only lines whose first character is '#' are skipped; an indented '#' line is
                // passed on.
                if (line.Trim().Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                onLine(line.Split(DataSet.CsvDecoder.SPLITER));
            }
        }
    }
}
