/*
 * Describes one unit to be created on the battle screen as a "make" tag: its portrait, status
 * panel values and flags. Encode writes every field after the tag name, using Esc for strings,
 * Ints for number lists, Strs for ailments and Flag for booleans. Decode reverses each by key,
 * skipping unknown keys and leaving absent ones untouched.
 */
using System.Collections.Generic;
using static BattleSystem.TagFormat;

namespace BattleSystem;

/// <summary>
/// ユニット作成タグ "make"：立ち絵とユニットステータスパネル
/// </summary>
public class UnitSpriteCode : OptionDecoder
{
    /// <summary>絶対番号(師団*6+位置、敵軍は18から)</summary>
    public int num;
    /// <summary>0:自軍 1:敵軍</summary>
    public int dominion;
    /// <summary>ユニットデータの番号(unitData.player / enemy)</summary>
    public int index;
    /// <summary>陣営のレギオン数(配置の型)</summary>
    public int legion;
    public string name = "";
    public string image = "";
    public string icon = "";
    public string scenery = "";
    public int job;
    public List<int> divine = new List<int>();
    /// <summary>[現在HP, 最大HP]</summary>
    public List<int> hp = new List<int>();
    /// <summary>[攻撃, 防御, 速度, 知力]</summary>
    public List<int> status = new List<int>();
    public List<string> ailment = new List<string>();
    public bool leader;
    public bool enable;
    public bool remake;

    /// <summary>
    /// Number lists are joined with '/', so hp {120,300} becomes "hp=120/300" and status
    /// {10,20,30,40} becomes "status=10/20/30/40". An empty divine list becomes "divine=" and comes
    /// back as an empty list.
    /// </summary>
    public string Encode()
    {
        _options.Clear();
        _options.Add("make");
        _options.Add($"num={num}");
        _options.Add($"dominion={dominion}");
        _options.Add($"index={index}");
        _options.Add($"legion={legion}");
        _options.Add($"name={Esc(name)}");
        _options.Add($"image={Esc(image)}");
        _options.Add($"icon={Esc(icon)}");
        _options.Add($"scenery={Esc(scenery)}");
        _options.Add($"job={job}");
        _options.Add($"divine={Ints(divine)}");
        _options.Add($"hp={Ints(hp)}");
        _options.Add($"status={Ints(status)}");
        // Each ailment name is escaped, so a name containing '/' or a space stays one element.
        _options.Add($"ailment={Strs(ailment)}");
        _options.Add($"leader={Flag(leader)}");
        _options.Add($"enable={Flag(enable)}");
        _options.Add($"remake={Flag(remake)}");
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
                case "num": num = int.Parse(array[1]); break;
                case "dominion": dominion = int.Parse(array[1]); break;
                case "index": index = int.Parse(array[1]); break;
                case "legion": legion = int.Parse(array[1]); break;
                case "name": name = Unesc(array[1]); break;
                case "image": image = Unesc(array[1]); break;
                case "icon": icon = Unesc(array[1]); break;
                case "scenery": scenery = Unesc(array[1]); break;
                case "job": job = int.Parse(array[1]); break;
                // Decoded lists are new List objects that replace the fields, so a list reference
                // taken from this object before Decode is not updated.
                case "divine": divine = Ints(array[1]); break;
                case "hp": hp = Ints(array[1]); break;
                case "status": status = Ints(array[1]); break;
                case "ailment": ailment = Strs(array[1]); break;
                case "leader": leader = Flag(array[1]); break;
                case "enable": enable = Flag(array[1]); break;
                case "remake": remake = Flag(array[1]); break;
            }
        }
    }
}
