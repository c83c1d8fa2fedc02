/*
 * Records one battle's final result and converts it to a tag string and back. The record holds the
 * battle number, the player's side, the field and invader names, the result code and per-division
 * records for both sides. Each side's divisions are written as '/'-joined records of
 * name;damage;hp;percent;icons, with the icons joined by ','.
 */
using System.Collections.Generic;
using System.Globalization;
using static BattleSystem.TagFormat;

namespace BattleSystem;

/// <summary>
/// 最終結果タグ "finalBattle"：一戦闘分の記録
/// </summary>
public class FinalResultBattleCode : OptionDecoder
{
    /// <summary>一師団分の記録</summary>
    public class Divisions
    {
        public string name = "";
        public int damage;
        public int hp;
        /// <summary>残りHPの割合</summary>
        public float percent;
        /// <summary>隊員6人分のアイコン(末尾 '*' は戦死)</summary>
        public List<string> icon = new List<string> { "", "", "", "", "", "" };
    }

    /// <summary>何戦目か</summary>
    public int index;
    /// <summary>0:自軍が攻撃側 1:自軍が防衛側</summary>
    public int side;
    /// <summary>戦場名</summary>
    public string field = "";
    /// <summary>侵略軍名</summary>
    public string invader = "";
    /// <summary>戦闘結果</summary>
    public int result;
    public List<Divisions> enemys = new List<Divisions>();
    public List<Divisions> players = new List<Divisions>();

    private static string Divs(List<Divisions> v)
    {
        // Only the name is escaped. Percent uses "R" with the invariant culture, so it reads back
        // exactly and with '.' on any locale; for example, 0.75 stays 0.75.
        return string.Join("/", v.ConvertAll((Divisions a) => Esc(a.name) + ";" + a.damage + ";" + a.hp + ";" + a.percent.ToString("R", CultureInfo.InvariantCulture) + ";" + Strs(a.icon, ',')).ToArray());
    }

    private static List<Divisions> Divs(string s)
    {
        List<Divisions> list = new List<Divisions>();
        // Null or empty input gives an empty list, so a side with no divisions round-trips.
        // Splitting an empty string would give one empty record that int.Parse rejects.
        if (string.IsNullOrEmpty(s)) return list;
        foreach (string d in s.Split('/'))
        {
            string[] v = d.Split(';');
            // Each record needs five ';' parts, or indexing v throws. The icon list takes whatever
            // count Strs returns, so it is not held to six entries.
            list.Add(new Divisions { name = Unesc(v[0]), damage = int.Parse(v[1]), hp = int.Parse(v[2]), percent = float.Parse(v[3], CultureInfo.InvariantCulture), icon = Strs(v[4], ',') });
        }
        return list;
    }

    public string Encode()
    {
        _options.Clear();
        _options.Add("finalBattle");
        _options.Add($"index={index}");
        _options.Add($"side={side}");
        _options.Add($"field={Esc(field)}");
        _options.Add($"invader={Esc(invader)}");
        _options.Add($"result={result}");
        _options.Add($"enemys={Divs(enemys)}");
        _options.Add($"players={Divs(players)}");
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
                case "index": index = int.Parse(array[1]); break;
                case "side": side = int.Parse(array[1]); break;
                case "field": field = Unesc(array[1]); break;
                case "invader": invader = Unesc(array[1]); break;
                case "result": result = int.Parse(array[1]); break;
                case "enemys": enemys = Divs(array[1]); break;
                case "players": players = Divs(array[1]); break;
            }
        }
    }
}
