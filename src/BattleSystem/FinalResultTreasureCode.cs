/*
 * Writes one obtained item as a "finalTreasure" tag and reads it back, using the same
 * Encode/Decode pattern over _options. id and name pass through Esc and Unesc, so a name such as
 * "Iron Sword" travels as "Iron%20Sword" and its space cannot split the space-separated tag.
 */
using static BattleSystem.TagFormat;

namespace BattleSystem;

/// <summary>
/// 最終結果タグ "finalTreasure"：入手したアイテム
/// </summary>
public class FinalResultTreasureCode : OptionDecoder
{
    public string id = "";
    public int count;
    public string name = "";

    public string Encode()
    {
        _options.Clear();
        _options.Add("finalTreasure");
        _options.Add($"id={Esc(id)}");
        _options.Add($"count={count}");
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
                case "id": id = Unesc(array[1]); break;
                case "count": count = int.Parse(array[1]); break;
                case "name": name = Unesc(array[1]); break;
            }
        }
    }
}
