/*
 * Turns the battlefield terrain tag into a saved string and back. Encode rebuilds the shared
 * option list with the tag name, the field number and the escaped name. Decode reads the pairs
 * back, unescapes the name and ignores unknown keys.
 */
using BattleSystem;
using static BattleSystem.TagFormat;

namespace CoreSystem.SoundManager;

/// <summary>
/// 戦場の地象タグ "makeGeographic"
/// </summary>
public class GeographicCode : OptionDecoder
{
    /// <summary>戦場の地象番号(gameData.battleData.battleField)</summary>
    public int field;
    /// <summary>地象名</summary>
    public string name = "";

    public string Encode()
    {
        _options.Clear();
        _options.Add("makeGeographic");
        _options.Add($"field={field}");
        _options.Add($"name={Esc(name)}");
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
                case "field": field = int.Parse(array[1]); break;
                case "name": name = Unesc(array[1]); break;
            }
        }
    }
}
