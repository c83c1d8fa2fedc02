/*
 * Converts one cutin tag to a string and back using the OptionDecoder and TagFormat helpers.
 * Encode clears the shared _options list, puts the tag name first, then writes all seven fields as
 * key=value pairs, passing the four string fields through Esc. Decode calls Load, then reads each
 * entry through Pair.
 */
using static BattleSystem.TagFormat;

namespace BattleSystem;

/// <summary>
/// カットインタグ "cutin"：type=0 ユニットカットイン、type=1 一枚絵のカットイン
/// </summary>
public class CutinCode : OptionDecoder
{
    /// <summary>師団番号(0-2:自軍 3-5:敵軍)</summary>
    public int divi;
    /// <summary>師団内のユニット位置</summary>
    public int unit;
    /// <summary>ユニットID(カットイン位置の補正に使う)</summary>
    public string id = "";
    public int type;
    public string image = "";
    public string voice = "";
    public string text = "";

    public string Encode()
    {
        _options.Clear();
        _options.Add("cutin");
        _options.Add($"divi={divi}");
        _options.Add($"unit={unit}");
        _options.Add($"id={Esc(id)}");
        _options.Add($"type={type}");
        _options.Add($"image={Esc(image)}");
        _options.Add($"voice={Esc(voice)}");
        _options.Add($"text={Esc(text)}");
        return Save(_options.ToArray());
    }

    public void Decode(string[] _tag)
    {
        Load(_tag);
        // Keys are matched in any order. Unknown keys are skipped, and a missing key leaves that
        // field's current value, so decoding into a reused instance can keep old values. A
        // non-numeric divi, unit or type makes int.Parse throw.
        foreach (string item in _options)
        {
            string[] array = Pair(item);
            switch (array[0])
            {
                case "divi": divi = int.Parse(array[1]); break;
                case "unit": unit = int.Parse(array[1]); break;
                case "id": id = Unesc(array[1]); break;
                case "type": type = int.Parse(array[1]); break;
                case "image": image = Unesc(array[1]); break;
                case "voice": voice = Unesc(array[1]); break;
                case "text": text = Unesc(array[1]); break;
            }
        }
    }
}
