/*
 * Carries the battlefield state for a round and converts it to a tag string and back. That state
 * covers round counters, week and time, the force ratio, barrier and wall values per side,
 * division icons and both sides' panel lists. Encode writes every field in a fixed order, and
 * Decode matches keys in any order and replaces each value it finds. Nested data has its own
 * separators: divisions are '/'-joined groups of six ';' parts, and each panel list is ','-joined,
 * with the two lists split by ';'.
 */
using System.Collections.Generic;
using System.Globalization;
using static BattleSystem.TagFormat;

namespace BattleSystem;

/// <summary>
/// 戦場情報タグ "field"：ラウンド・曜日・時刻・勢力比・障壁・城壁と師団アイコン
/// </summary>
public class FieldDatacode : OptionDecoder
{
    /// <summary>師団アイコン一つ分</summary>
    public class Division
    {
        /// <summary>戦闘師団番号</summary>
        public int num;
        /// <summary>リーダーの画像ID(空ならアイコンなし)</summary>
        public string icon = "";
        /// <summary>方針(-1:表示なし)</summary>
        public int alignment = -1;
        public int policy;
        /// <summary>フォース値(-1:表示なし)</summary>
        public int force = -1;
        public int correction;
    }

    /// <summary>[現在ラウンド, 最大ラウンド]</summary>
    public List<int> round = new List<int> { 0, 0 };
    public int week;
    public int time;
    /// <summary>自軍の勢力比(-1:不明)</summary>
    public float ratio = -1f;
    /// <summary>[自軍, 敵軍]</summary>
    public List<int> barrier = new List<int> { 0, 0 };
    /// <summary>[自軍, 敵軍]</summary>
    public List<int> wall = new List<int> { 0, 0 };
    /// <summary>戦闘師団ごとの障壁ダメージ</summary>
    public List<int> barrierDamage = new List<int>();
    public List<Division> division = new List<Division>();
    /// <summary>[自軍, 敵軍]の戦場パネル</summary>
    public List<string>[] panelLists = { new List<string>(), new List<string>() };
    public bool cutin;

    public string Encode()
    {
        _options.Clear();
        _options.Add("field");
        _options.Add($"round={Ints(round)}");
        _options.Add($"week={week}");
        _options.Add($"time={time}");
        // The "R" format with the invariant culture writes the float exactly and always uses '.'
        // as the decimal point. So 0.5 is written as 0.5 on any locale, and the invariant
        // float.Parse below reads it back.
        _options.Add($"ratio={ratio.ToString("R", CultureInfo.InvariantCulture)}");
        _options.Add($"barrier={Ints(barrier)}");
        _options.Add($"wall={Ints(wall)}");
        _options.Add($"barrierDamage={Ints(barrierDamage)}");
        // Each division becomes num;icon;alignment;policy;force;correction. Only icon goes through
        // Esc; the other parts are plain integers.
        _options.Add($"division={string.Join("/", division.ConvertAll((Division a) => a.num + ";" + Esc(a.icon) + ";" + a.alignment + ";" + a.policy + ";" + a.force + ";" + a.correction).ToArray())}");
        _options.Add($"panelLists={Strs(panelLists[0], ',')};{Strs(panelLists[1], ',')}");
        _options.Add($"cutin={Flag(cutin)}");
        return Save(_options.ToArray());
    }

    public void Decode(string[] _tag)
    {
        Load(_tag);
        foreach (string item in _options)
        {
            string[] array = Pair(item);
            switch (array[0])
            {
                case "round": round = Ints(array[1]); break;
                case "week": week = int.Parse(array[1]); break;
                case "time": time = int.Parse(array[1]); break;
                case "ratio": ratio = float.Parse(array[1], CultureInfo.InvariantCulture); break;
                case "barrier": barrier = Ints(array[1]); break;
                case "wall": wall = Ints(array[1]); break;
                case "barrierDamage": barrierDamage = Ints(array[1]); break;
                case "division":
                    // Clearing first means a decode replaces the list instead of adding to
                    // divisions left from an earlier decode.
                    division.Clear();
                    // An empty value means no divisions, because splitting an empty string would
                    // give one empty group that int.Parse rejects.
                    if (array[1].Length == 0) break;
                    foreach (string d in array[1].Split('/'))
                    {
                        string[] v = d.Split(';');
                        division.Add(new Division { num = int.Parse(v[0]), icon = Unesc(v[1]), alignment = int.Parse(v[2]), policy = int.Parse(v[3]), force = int.Parse(v[4]), correction = int.Parse(v[5]) });
                    }
                    break;
                case "panelLists":
                    // Expects at least one ';'. The two halves replace the lists inside the
                    // existing array.
                    string[] array2 = array[1].Split(';');
                    panelLists[0] = Strs(array2[0], ',');
                    panelLists[1] = Strs(array2[1], ',');
                    break;
                case "cutin": cutin = Flag(array[1]); break;
            }
        }
    }
}
