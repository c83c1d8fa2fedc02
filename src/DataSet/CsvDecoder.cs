/*
 * Turns CSV text into row objects of a given type and appends them to a list. The first non-blank
 * line is a header of member paths. Every later row may be transformed first by a pre-process
 * class as a string and afterwards by a post-process class as an object. Both classes are chosen
 * by dataset name from attribute-tagged types, which are found once by reflection and kept in
 * static maps. SetPath walks each dotted or indexed path with reflection, creating missing objects
 * and growing arrays and lists. ConvertValue then parses the cell into the member's type. A row
 * that fails is logged and skipped without stopping the rest.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

namespace DataSet
{
    /// <summary>
    /// マスターデータ (CSV テキスト) を LDxxx のリストへデコードする
    /// 書式:
    ///   1行目       : 見出し行。列0 は "#"、列1以降は各列を入れるメンバーのパス
    ///                 (例 "index", "divine[1]", "basic.pow", "skillBase[0].id")
    ///   "#" 行      : 列0 に "#" を含む行はコメント
    ///   データ行    : 列0 は目印 (空)、列1以降は見出しのメンバーへ入れる値。空欄は初期値のまま
    /// 各行は [CsvPreDecoderEvent(名前)] の前処理 → 行オブジェクト化 → [CsvPostDecoderEvent(名前)] の後処理 の順に通す。
    /// </summary>
    public static class CsvDecoder
    {
        /// <summary>列の区切り文字</summary>
        public const char SPLITER = ',';

        /// <summary>コメント行の目印</summary>
        public const string COMMENT = "#";

        /// <summary>
        /// Filled on the first Decode and keyed by the attribute's Name. Each holds one instance
        /// per class, reused by every later decode.
        /// </summary>
        private static Dictionary<string, CsvPrePostProcessBass> _pre;
        private static Dictionary<string, CsvPrePostProcessBass> _post;

        /// <summary>型が LDDataSetBase の派生なら行の型を返す (でなければ null)</summary>
        public static Type GetRowType(Type listType)
        {
            // Walks up the base types, so indirect subclasses are found too. For LDDataSetBase<A,
            // B> the result is B.
            for (var t = listType; t != null; t = t.BaseType)
            {
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(LDDataSetBase<,>))
                {
                    return t.GetGenericArguments()[1];
                }
            }
            return null;
        }

        /// <summary>
        /// テキストをデコードして list に行を追加する
        /// name はデータセット名 (前処理・後処理の選択に使う)
        /// </summary>
        public static void Decode(IList list, Type rowType, string name, string text)
        {
            SetupProcess();
            CsvPrePostProcessBass pre, post;
            // If no class is registered for the name, the variable stays null and that step is
            // skipped.
            _pre.TryGetValue(name, out pre);
            _post.TryGetValue(name, out post);

            // Turns CRLF and lone CR into LF before splitting, so every line ending is handled the
            // same way.
            string[] lines = text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
            string[] header = null;
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];
                if (string.IsNullOrEmpty(line.Trim()))
                {
                    continue;
                }
                // The header is whichever line is first non-blank, even one starting with "#". Its
                // cells are trimmed only when passed to SetPath.
                if (header == null)
                {
                    // 1行目は見出し
                    header = line.Split(SPLITER);
                    continue;
                }
                try
                {
                    if (pre != null)
                    {
                        // A pre-process result that is not a string becomes null through "as", and
                        // the next check then drops the row.
                        line = pre.OnProcess(line, SPLITER) as string;
                    }
                    if (string.IsNullOrEmpty(line))
                    {
                        continue;
                    }
                    string[] cols = line.Split(SPLITER);
                    // A "#" anywhere in column 0 makes the row a comment. This is checked after
                    // pre-processing.
                    if (cols[0].IndexOf(COMMENT) != -1)
                    {
                        continue;
                    }
                    object row = Activator.CreateInstance(rowType);
                    // Column 0 is never mapped, and cells beyond the header are ignored. Header
                    // "#,index,basic.pow" with row ",3,10" sets index to 3 and basic.pow to 10.
                    for (int c = 1; c < cols.Length && c < header.Length; c++)
                    {
                        if (!string.IsNullOrEmpty(header[c]) && cols[c].Length > 0)
                        {
                            // i + 1 is the 1-based line number in the text, with blank lines
                            // counted.
                            SetPath(row, header[c].Trim(), cols[c], name, i + 1);
                        }
                    }
                    if (post != null)
                    {
                        // The post-process step may replace the row, or drop it by returning null.
                        row = post.OnProcess(row, SPLITER);
                    }
                    if (row != null)
                    {
                        list.Add(row);
                    }
                }
                catch (Exception e)
                {
                    // Any failure in a row, such as a bad value, an unknown member or an exception
                    // in pre- or post-processing, skips only that row.
                    Debug.LogError(string.Format("{0} {1}行目 : 読み込めない行です ({2})", name, i + 1, e.Message));
                }
            }
        }

        /// <summary>前処理・後処理クラスを属性から集める</summary>
        private static void SetupProcess()
        {
            // The maps are built once. Every later call reuses the same instances.
            if (_pre != null)
            {
                return;
            }
            var pre = new Dictionary<string, CsvPrePostProcessBass>();
            var post = new Dictionary<string, CsvPrePostProcessBass>();
            foreach (Type t in typeof(CsvPrePostProcessBass).Assembly.GetTypes())
            {
                // Only the assembly that declares CsvPrePostProcessBass is scanned.
                if (t.IsAbstract || !typeof(CsvPrePostProcessBass).IsAssignableFrom(t))
                {
                    continue;
                }
                var a = t.GetCustomAttribute<CsvPreDecoderEventAttribute>(false);
                if (a != null)
                {
                    // If two classes share a name, the one seen last replaces the earlier one.
                    pre[a.Name] = (CsvPrePostProcessBass)Activator.CreateInstance(t);
                }
                var b = t.GetCustomAttribute<CsvPostDecoderEventAttribute>(false);
                if (b != null)
                {
                    // A class carrying both attributes gets a separate instance in each map.
                    post[b.Name] = (CsvPrePostProcessBass)Activator.CreateInstance(t);
                }
            }
            _pre = pre;
            _post = post;
        }

        /// <summary>"a.b[2].c" のパスが指すメンバーへ文字列値を入れる</summary>
        private static void SetPath(object root, string path, string value, string name, int lineNo)
        {
            // "skillBase[0].id" splits into "skillBase[0]" (member skillBase, index 0) and then
            // "id".
            string[] segs = path.Split('.');
            object cur = root;
            for (int s = 0; s < segs.Length; s++)
            {
                bool last = s == segs.Length - 1;
                string seg = segs[s];
                int index = -1;
                int br = seg.IndexOf('[');
                if (br != -1)
                {
                    index = int.Parse(seg.Substring(br + 1, seg.IndexOf(']') - br - 1), CultureInfo.InvariantCulture);
                    seg = seg.Substring(0, br);
                }
                MemberInfo m = FindMember(cur.GetType(), seg);
                if (m == null)
                {
                    // Thrown to Decode, which logs the line and skips the row.
                    throw new MissingMemberException(cur.GetType().Name, seg);
                }
                Type mt = MemberType(m);
                if (index == -1)
                {
                    if (last)
                    {
                        SetValue(m, cur, ConvertValue(value, mt, name, lineNo, path));
                        return;
                    }
                    object child = GetValue(m, cur);
                    if (child == null)
                    {
                        // Creates a missing intermediate object, so "basic.pow" works even when
                        // basic starts out null.
                        child = Activator.CreateInstance(mt);
                        SetValue(m, cur, child);
                    }
                    if (mt.IsValueType)
                    {
                        // 構造体はコピーなので、残りのパスを入れてから書き戻す
                        SetPath(child, string.Join(".", segs, s + 1, segs.Length - s - 1), value, name, lineNo);
                        SetValue(m, cur, child);
                        return;
                    }
                    cur = child;
                    continue;
                }
                // リスト・配列の要素
                IList items = GetValue(m, cur) as IList;
                // The element type is the array's element type, or the first generic argument for
                // a list.
                Type et = mt.IsArray ? mt.GetElementType() : mt.GetGenericArguments()[0];
                if (mt.IsArray && (items == null || items.Count <= index))
                {
                    // An array is replaced by a longer one. For example, an int[2] with index 4
                    // becomes an int[5] with the old values copied and slots 2 to 4 set to 0.
                    Array grown = Array.CreateInstance(et, index + 1);
                    if (items != null)
                    {
                        ((Array)items).CopyTo(grown, 0);
                    }
                    for (int k = items == null ? 0 : items.Count; k <= index; k++)
                    {
                        grown.SetValue(CreateElement(et), k);
                    }
                    items = grown;
                    SetValue(m, cur, items);
                }
                if (items == null)
                {
                    // A null list is created with the member type's parameterless constructor.
                    items = (IList)Activator.CreateInstance(mt);
                    SetValue(m, cur, items);
                }
                // Pads a list up to the index. An array already grown above skips this loop.
                while (items.Count <= index)
                {
                    items.Add(CreateElement(et));
                }
                if (last)
                {
                    items[index] = ConvertValue(value, et, name, lineNo, path);
                    return;
                }
                if (items[index] == null)
                {
                    // An empty slot in the middle of a path gets a new element so the walk can go
                    // on.
                    items[index] = Activator.CreateInstance(et);
                }
                cur = items[index];
            }
        }

        private static object CreateElement(Type t)
        {
            if (t == typeof(string))
            {
                // String padding uses "" so that padded entries are not null.
                return "";
            }
            // A reference type without a parameterless constructor is padded with null.
            return t.IsValueType || t.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(t) : null;
        }

        private static MemberInfo FindMember(Type t, string name)
        {
            // Because of DeclaredOnly combined with the BaseType loop, private members declared in
            // base classes are found as well.
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, flags);
                if (f != null)
                {
                    return f;
                }
                PropertyInfo p = t.GetProperty(name, flags);
                // A field is preferred. A property counts only if it has a setter; otherwise the
                // search moves on to the base type.
                if (p != null && p.CanWrite)
                {
                    return p;
                }
            }
            return null;
        }

        private static Type MemberType(MemberInfo m)
        {
            // FindMember only ever returns a field or a property, so the cast holds.
            return m is FieldInfo ? ((FieldInfo)m).FieldType : ((PropertyInfo)m).PropertyType;
        }

        private static object GetValue(MemberInfo m, object obj)
        {
            return m is FieldInfo ? ((FieldInfo)m).GetValue(obj) : ((PropertyInfo)m).GetValue(obj);
        }

        private static void SetValue(MemberInfo m, object obj, object value)
        {
            if (m is FieldInfo)
            {
                ((FieldInfo)m).SetValue(obj, value);
            }
            else
            {
                ((PropertyInfo)m).SetValue(obj, value);
            }
        }

        /// <summary>セルの文字列をメンバーの型へ変換する</summary>
        private static object ConvertValue(string value, Type t, string name, int lineNo, string path)
        {
            string v = value.Trim();
            try
            {
                if (t == typeof(string))
                {
                    // Strings keep the cell untrimmed. Every other type uses the trimmed v.
                    return value;
                }
                if (t == typeof(bool))
                {
                    // Only "1" or "true" (in any case) give true. "0", "yes" and every other value
                    // give false.
                    return v == "1" || v.Equals("true", StringComparison.OrdinalIgnoreCase);
                }
                if (t.IsEnum)
                {
                    // Enum.Parse accepts a member name or a number and is case-sensitive.
                    return Enum.Parse(t, v);
                }
                // Converts with the invariant culture, so decimals must use ".", as in "1.5".
                return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                // The message carries the path and the raw cell, so the log shows which column
                // failed.
                throw new FormatException(string.Format("{0} = \"{1}\" ({2})", path, value, e.Message));
            }
        }
    }
}
