/*
 * Converts a division plate tag, holding the division number, side, name, tactic name and level,
 * to a string and back. It follows the same pattern as the other tag codes: Encode clears and
 * rebuilds _options with the tag name first and every field in a fixed order, and Decode fills
 * _options through Load and sets fields by key. Only name and tactical go through Esc and Unesc.
 */
using static BattleSystem.TagFormat;

namespace BattleSystem;

/// <summary>
/// 師団プレートタグ "diviPlate"：師団名と戦術名
/// </summary>
public class DiviPlateCode : OptionDecoder
{
    /// <summary>戦闘師団番号(0-2:自軍 3-5:敵軍)</summary>
    public int legion;
    /// <summary>0:自軍 1:敵軍</summary>
    public int dominion;
    public string name = "";
    /// <summary>戦術名(なければ空)</summary>
    public string tactical = "";
    /// <summary>戦術レベル</summary>
    public int level;

    public string Encode()
    {
        _options.Clear();
        _options.Add("diviPlate");
        _options.Add($"legion={legion}");
        _options.Add($"dominion={dominion}");
        _options.Add($"name={Esc(name)}");
        _options.Add($"tactical={Esc(tactical)}");
        _options.Add($"level={level}");
        return Save(_options.ToArray());
    }

    public void Decode(string[] _tag)
    {
        // Nothing here checks that dominion agrees with legion. For example, legion 4 with
        // dominion 0 decodes unchanged, and a missing key keeps the old value.
        Load(_tag);
        foreach (string item in _options)
        {
            string[] array = Pair(item);
            switch (array[0])
            {
                case "legion": legion = int.Parse(array[1]); break;
                case "dominion": dominion = int.Parse(array[1]); break;
                case "name": name = Unesc(array[1]); break;
                case "tactical": tactical = Unesc(array[1]); break;
                case "level": level = int.Parse(array[1]); break;
            }
        }
    }
}
