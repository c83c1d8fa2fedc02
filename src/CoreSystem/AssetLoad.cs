/*
 * Resolves names of the form "bundle@asset:sprite" to Resources paths and loads them through a
 * per-bundle cache keyed by type, asset and sprite. Mounting only records bundle names in a set.
 * Unmounting removes the name and can drop that bundle's cache. Load checks the cache and
 * otherwise calls Resource, which uses Resources.Load, makes an empty hidden GameObject for a
 * missing prefab, and renames results after the sprite part. ReadDataSet decodes CSV when
 * CsvDecoder reports a row type, and JSON otherwise.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DataSet;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem
{
    /// <summary>
    /// アセットの読み込み
    /// アセット名は "bundle@asset:sprite" (バンドル@アセット:スプライト名) か Resources のパス ("dataset/LDUnitDataSet")。
    /// テキストアセットは Resources (同梱ファイル) から読む。画像・音声・プレハブの実体は同梱されないため、
    /// 名前付きの空のオブジェクトを返す。
    /// </summary>
    public static class AssetLoad
    {
        /// <summary>マウント中のバンドル名</summary>
        private static readonly HashSet<string> _mounts = new HashSet<string>();

        /// <summary>バンドルごとの読み込み済みアセット (アセット名 → オブジェクト)</summary>
        private static readonly Dictionary<string, Dictionary<string, UnityEngine.Object>> _loaded = new Dictionary<string, Dictionary<string, UnityEngine.Object>>();

        /// <summary>"bundle@asset:sprite" を分ける。'@' が無ければ名前全体がバンドル名</summary>
        private static void Split(string name, out string bundle, out string asset, out string sprite)
        {
            name = name ?? "";
            sprite = "";
            // The sprite part is cut off first: "ui@icons:sword" gives sprite "sword" and leaves
            // "ui@icons" for the '@' split.
            int colon = name.IndexOf(':');
            if (colon != -1)
            {
                sprite = name.Substring(colon + 1);
                name = name.Substring(0, colon);
            }
            int at = name.IndexOf('@');
            if (at != -1)
            {
                bundle = name.Substring(0, at);
                asset = name.Substring(at + 1);
            }
            else
            {
                bundle = name;
                // Without '@', "dataset/LDUnitDataSet" gives bundle "dataset/LDUnitDataSet" and
                // asset "LDUnitDataSet".
                asset = name.Substring(name.LastIndexOf('/') + 1);
            }
        }

        /// <summary>Resources 内のパス ("bundle@asset" は "bundle/asset")</summary>
        private static string ResourcePath(string name)
        {
            string bundle, asset, sprite;
            Split(name, out bundle, out asset, out sprite);
            // "ui@icons" becomes "ui/icons". A name without '@' returns the bundle alone, because
            // the bundle already ends with "/" plus the asset or equals it.
            return bundle == asset || bundle.EndsWith("/" + asset) ? bundle : bundle + "/" + asset;
        }

        /// <summary>バンドルをマウントする (コルーチンとして yield できる)</summary>
        public static IEnumerator AssetBundleMount(string name)
        {
            string bundle, asset, sprite;
            Split(name, out bundle, out asset, out sprite);
            // Only records the bundle name. The coroutine ends at once without waiting a frame.
            _mounts.Add(bundle);
            yield break;
        }

        /// <summary>バンドルをアンマウントする。unloadAll なら読み込み済みアセットも手放す</summary>
        public static void AssetBundleUnMount(string name, bool unloadAll = true)
        {
            string bundle, asset, sprite;
            Split(name, out bundle, out asset, out sprite);
            _mounts.Remove(bundle);
            if (unloadAll)
            {
                // Only this class's cache entries are removed; the objects themselves are not
                // destroyed by this call.
                _loaded.Remove(bundle);
            }
        }

        /// <summary>名前に part を含むバンドルを全てアンマウントする</summary>
        public static void AssetBundleUnMountContains(string part)
        {
            // Iterates over a copy because AssetBundleUnMount removes entries from _mounts.
            foreach (string bundle in new List<string>(_mounts))
            {
                if (bundle.Contains(part))
                {
                    AssetBundleUnMount(bundle);
                }
            }
        }

        /// <summary>アセットを読み込む (バンドルは未マウントならマウントする)</summary>
        public static T Load<T>(string name) where T : UnityEngine.Object
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            string bundle, asset, sprite;
            Split(name, out bundle, out asset, out sprite);
            _mounts.Add(bundle);
            Dictionary<string, UnityEngine.Object> objs;
            if (!_loaded.TryGetValue(bundle, out objs))
            {
                objs = new Dictionary<string, UnityEngine.Object>();
                _loaded[bundle] = objs;
            }
            // The type is part of the key, so one asset loaded as Sprite and as Texture2D is
            // cached twice. For example, Load<Sprite>("ui@icons:sword") uses "Sprite/icons:sword".
            string key = typeof(T).Name + "/" + asset + ":" + sprite;
            UnityEngine.Object obj;
            // A cached object that Unity has destroyed compares equal to null, so it is loaded
            // again.
            if (!objs.TryGetValue(key, out obj) || obj == null)
            {
                obj = Resource<T>(name);
                // Failed loads are not cached, so later calls try Resources again.
                if (obj != null)
                {
                    objs[key] = obj;
                }
            }
            return obj as T;
        }

        /// <summary>アセットを読み込んでバンドルをアンマウントする</summary>
        public static T LoadToUnMount<T>(string name) where T : UnityEngine.Object
        {
            T obj = Load<T>(name);
            // Passes false so the object just loaded stays cached while the bundle leaves the
            // mount set.
            AssetBundleUnMount(name, false);
            return obj;
        }

        /// <summary>
        /// Resources から読み込む。テキストは同梱ファイル、画像・音声は空のもの (名前はスプライト名かアセット名)、
        /// プレハブは空のゲームオブジェクト (シーンに属さない)
        /// </summary>
        public static T Resource<T>(string name) where T : UnityEngine.Object
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            string bundle, asset, sprite;
            Split(name, out bundle, out asset, out sprite);
            T obj = Resources.Load<T>(ResourcePath(name));
            if (obj == null && typeof(T) == typeof(GameObject))
            {
                // The placeholder is named after the asset part, hidden, and kept across scene
                // loads. Direct calls for a missing prefab make a new one each time, while Load
                // caches it.
                var go = new GameObject(asset);
                go.hideFlags = HideFlags.HideAndDontSave;
                UnityEngine.Object.DontDestroyOnLoad(go);
                obj = go as T;
            }
            if (obj == null)
            {
                Debug.LogError("AssetLoad : アセットがありません " + name);
                return null;
            }
            if (!string.IsNullOrEmpty(sprite))
            {
                // With no sprite part, the loaded object keeps its own name.
                obj.name = sprite;
            }
            return obj;
        }

        /// <summary>Image の画像を差し替える</summary>
        public static void UpdateImage(Image image, string name)
        {
            if (image != null)
            {
                image.sprite = Load<Sprite>(name);
            }
        }

        /// <summary>
        /// データセットを読み込む。LDxxx (LDDataSetBase の派生) は CSV を前処理・後処理を通してデコード、
        /// その他の型は JSON から読む。テキストが無ければ LDxxx は空のリスト、その他は null
        /// </summary>
        public static T ReadDataSet<T>(string name) where T : new()
        {
            TextAsset text = Resource<TextAsset>(name);
            // A non-null row type selects CSV decoding. The part of the name after the last '/' is
            // passed as the data set name.
            Type rowType = CsvDecoder.GetRowType(typeof(T));
            if (rowType != null)
            {
                T list = new T();
                if (text != null)
                {
                    CsvDecoder.Decode((IList)list, rowType, name.Substring(name.LastIndexOf('/') + 1), text.text);
                }
                return list;
            }
            // For non-CSV types a missing file gives default(T), which is null for reference
            // types.
            return text == null ? default(T) : BinaryLoad.JsonToObject<T>(text.text);
        }
    }
}
