/*
 * Encodes the attacker-versus-defender panel as a "vsPanel" tag and decodes it back into
 * VsUnitInfo objects. Each unit's job, HP, stats and unique text are packed into a nested string
 * inside a single units option.
 */
using System.Collections.Generic;
using static BattleSystem.TagFormat;

namespace BattleSystem;

/// <summary>
/// 対戦パネルタグ "vsPanel"：攻撃側と防御側のユニット情報
/// </summary>
public class VersusPanelCode : OptionDecoder
{
    /// <summary>パネルに出す一人分</summary>
    public class VsUnitInfo
    {
        public int job;
        /// <summary>[現在HP, 最大HP]</summary>
        public List<int> hp = new List<int>();
        /// <summary>[攻撃, 防御, 速度, 知力]</summary>
        public List<int> status = new List<int>();
        public string unique = "";
    }

    /// <summary>攻撃側の勢力(0:自軍 1:敵軍)</summary>
    public int side;
    public bool cutin;
    /// <summary>パネルを消す</summary>
    public bool delete;
    /// <summary>[攻撃側, 防御側]</summary>
    public List<VsUnitInfo> units = new List<VsUnitInfo>();

    public string Encode()
    {
        _options.Clear();
        _options.Add("vsPanel");
        _options.Add($"side={side}");
        _options.Add($"cutin={Flag(cutin)}");
        _options.Add($"delete={Flag(delete)}");
        // Each unit becomes "job;hp;status;unique", with ',' inside the lists, and units are
        // joined by '/'. For example, job 3, hp {80,100}, status {10,20,30,40} and unique "x" give
        // "3;80,100;10,20,30,40;x".
        _options.Add($"units={string.Join("/", units.ConvertAll((VsUnitInfo a) => a.job + ";" + Ints(a.hp, ',') + ";" + Ints(a.status, ',') + ";" + Esc(a.unique)).ToArray())}");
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
                case "side": side = int.Parse(array[1]); break;
                case "cutin": cutin = Flag(array[1]); break;
                case "delete": delete = Flag(array[1]); break;
                case "units":
                    // units is cleared before filling, so Decode replaces the list rather than
                    // appending to it.
                    units.Clear();
                    if (array[1].Length == 0) break;
                    foreach (string u in array[1].Split('/'))
                    {
                        // Each '/' piece must hold four ';' fields, since v[0] to v[3] are all
                        // read. An empty value leaves the cleared list empty.
                        string[] v = u.Split(';');
                        units.Add(new VsUnitInfo { job = int.Parse(v[0]), hp = Ints(v[1], ','), status = Ints(v[2], ','), unique = Unesc(v[3]) });
                    }
                    break;
            }
        }
    }
}
