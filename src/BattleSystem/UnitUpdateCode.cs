/*
 * Carries a status update for one battle unit as a "unitUpdate" tag: its HP, stats, regeneration
 * result, life state and cursor. It uses the same key=value Encode/Decode scheme as the other tag
 * codecs.
 */
using System.Collections.Generic;
using static BattleSystem.TagFormat;

namespace BattleSystem;

/// <summary>
/// ユニットステータス更新タグ "unitUpdate"
/// </summary>
public class UnitUpdateCode : OptionDecoder
{
    /// <summary>更新タグの種類(攻撃側・それ以外)</summary>
    public static readonly UnitUpdateCode Attacker = new UnitUpdateCode { cursor = 0 };
    /// <summary>
    /// Attacker and Others are single static instances preset with cursor 0 and 1. Setting fields
    /// on them, or calling Decode on them, changes the one shared object for every user.
    /// </summary>
    public static readonly UnitUpdateCode Others = new UnitUpdateCode { cursor = 1 };

    /// <summary>絶対番号(師団*6+位置)</summary>
    public int num;
    /// <summary>戦闘表示位置(勢力*6+位置)</summary>
    public int locate;
    public int division;
    /// <summary>[現在HP, 最大HP]</summary>
    public List<int> hp = new List<int>();
    /// <summary>[攻撃, 防御, 速度, 知力]</summary>
    public List<int> status = new List<int>();
    /// <summary>再生後の[現在HP, 最大HP](再生がなければ空)</summary>
    public List<int> recovery = new List<int>();
    /// <summary>Death など</summary>
    public string life = "";
    /// <summary>0:攻撃カーソル 1:目標カーソル それ以外:カーソルなし</summary>
    public int cursor = -1;
    public bool cutin;

    public string Encode()
    {
        _options.Clear();
        _options.Add("unitUpdate");
        _options.Add($"num={num}");
        _options.Add($"locate={locate}");
        _options.Add($"division={division}");
        _options.Add($"hp={Ints(hp)}");
        _options.Add($"status={Ints(status)}");
        // An empty recovery list is written as "recovery=" and decodes back to an empty list,
        // which the field's rule reads as no regeneration.
        _options.Add($"recovery={Ints(recovery)}");
        _options.Add($"life={Esc(life)}");
        _options.Add($"cursor={cursor}");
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
                case "num": num = int.Parse(array[1]); break;
                case "locate": locate = int.Parse(array[1]); break;
                case "division": division = int.Parse(array[1]); break;
                case "hp": hp = Ints(array[1]); break;
                case "status": status = Ints(array[1]); break;
                case "recovery": recovery = Ints(array[1]); break;
                case "life": life = Unesc(array[1]); break;
                // cursor is kept as a raw integer. Any value other than 0 and 1, including the
                // default -1, means no cursor.
                case "cursor": cursor = int.Parse(array[1]); break;
                case "cutin": cutin = Flag(array[1]); break;
            }
        }
    }
}
