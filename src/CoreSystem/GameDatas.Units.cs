/*
 * Saves and loads the current user data as one indented JSON file per slot under the persistent
 * data path. A save wraps UserDataSet.Save with the slot number, thumbnail and local time. A load
 * replaces UserDataSet.Save with the file's data and then rebuilds skills. Both use the same
 * settings, whose converters write DOUBLE and FLOAT values as plain numbers and Vector3 as x, y
 * and z only. isLoaded is raised by a load and lowered by the next save.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using UnityEngine;
using DataSet;

namespace CoreSystem
{
    /// <summary>
    /// ユーザーデータ（UserDataSet.Save）のスロットへの保存と読込
    /// </summary>
    public partial class GameDatas
    {
        /// <summary>
        /// 保存データを読み込んで進行中か（オートセーブ・章送りを重ねて行わない）。読込で立ち、保存で降りる。
        /// </summary>
        public static bool isLoaded { get; set; }

        /// <summary>
        /// Replace makes loaded values overwrite objects that constructors or field initializers
        /// already created, instead of adding to them. Include writes null fields so they load back
        /// as null.
        /// </summary>
        private static readonly JsonSerializerSettings saveSettings = new JsonSerializerSettings
        {
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            NullValueHandling = NullValueHandling.Include,
            Converters = { new NumberConverter(), new Vector3Converter() },
        };

        /// <summary>
        /// スロットのファイル名
        /// </summary>
        public static string GetSaveFilePath(int slot)
        {
            // Slot numbers are padded to three digits: slot 7 gives userdata_007.json, and slot
            // 1234 gives userdata_1234.json.
            return Path.Combine(Application.persistentDataPath, string.Format("userdata_{0:000}.json", slot));
        }

        /// <summary>
        /// ユーザーデータをスロットに保存する
        /// </summary>
        /// <param name="slot">スロット番号（100+章：オートセーブ、109：イベント、110：SLG）</param>
        /// <param name="thumbnail">サムネイル画像</param>
        public void SaveUserDatasCall(int slot, string thumbnail)
        {
            UserDatasSlot dat = new UserDatasSlot
            {
                slot = slot,
                thumbnail = thumbnail,
                date = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"),
                save = UserDataSet.Save,
            };
            string path = GetSaveFilePath(slot);
            // Creates the folder when it is missing; an existing file for the slot is overwritten.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonConvert.SerializeObject(dat, Formatting.Indented, saveSettings));
            // Lowered only after the file is written, so a failed write leaves it unchanged.
            isLoaded = false;
            CDebug.Logx(CDEnum.GAME, "SaveUserDatas(" + slot + ") " + path);
        }

        /// <summary>
        /// スロットからユーザーデータを読み込む
        /// </summary>
        /// <returns>読み込めたか</returns>
        public static bool LoadUserDatas(int slot)
        {
            string path = GetSaveFilePath(slot);
            if (!File.Exists(path))
            {
                // A missing file leaves UserDataSet.Save untouched and reports false.
                return false;
            }
            UserDatasSlot dat = JsonConvert.DeserializeObject<UserDatasSlot>(File.ReadAllText(path), saveSettings);
            // Replaced before RestoreSkills, which then works on the loaded data.
            UserDataSet.Save = dat.save;
            // スキルは種類名と保存文字列だけが保存されるので、クラスを作り直して持ち主のユニットに結び直す
            UserDataSet.Save.unitData.RestoreSkills();
            isLoaded = true;
            CDebug.Logx(CDEnum.GAME, "LoadUserDatas(" + slot + ") " + path);
            return true;
        }

        /// <summary>
        /// DOUBLE / FLOAT は数値として書き、数値から読む
        /// </summary>
        private class NumberConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType)
            {
                return objectType == typeof(DOUBLE) || objectType == typeof(FLOAT);
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                // Anything that is not DOUBLE is treated as FLOAT, which CanConvert limits it to.
                if (value is DOUBLE d) writer.WriteValue((double)d);
                else writer.WriteValue((float)(FLOAT)value);
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                // Integer JSON tokens also pass through double, so a stored 3 reads back as 3.0.
                double v = Convert.ToDouble(reader.Value);
                if (objectType == typeof(DOUBLE)) return (DOUBLE)v;
                return (FLOAT)(float)v;
            }
        }

        /// <summary>
        /// Vector3 は x / y / z だけを書き、読む（normalized などの算出値は書かない）
        /// </summary>
        private class Vector3Converter : JsonConverter
        {
            public override bool CanConvert(Type objectType)
            {
                return objectType == typeof(Vector3);
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                Vector3 v = (Vector3)value;
                writer.WriteStartObject();
                writer.WritePropertyName("x"); writer.WriteValue(v.x);
                writer.WritePropertyName("y"); writer.WriteValue(v.y);
                writer.WritePropertyName("z"); writer.WriteValue(v.z);
                writer.WriteEndObject();
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                // Reads the whole object first so property order does not matter; only x, y and z
                // are used.
                Newtonsoft.Json.Linq.JObject o = Newtonsoft.Json.Linq.JObject.Load(reader);
                return new Vector3((float)o["x"], (float)o["y"], (float)o["z"]);
            }
        }

        /// <summary>
        /// １スロット分の保存内容
        /// </summary>
        [DataContract]
        private class UserDatasSlot
        {
            /// <summary>
            /// With DataContract, Json.NET writes only the DataMember fields, so this envelope
            /// holds exactly these four.
            /// </summary>
            [DataMember] public int slot;
            [DataMember] public string thumbnail;
            [DataMember] public string date;
            [DataMember] public UserDataSet save;
        }
    }
}
