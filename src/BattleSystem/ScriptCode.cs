/*
 * Packs one speaker's line of battle dialogue into a "script" tag and unpacks it. Text fields go
 * through Esc/Unesc so that spaces and ';' line breaks in the dialogue survive the space-separated
 * tag. side stays a plain integer.
 */
using static BattleSystem.TagFormat;

namespace BattleSystem;

/// <summary>
/// 戦闘会話タグ "script"：一人分の台詞
/// </summary>
public class ScriptCode : OptionDecoder
{
    /// <summary>0:右(自軍) 1:左(敵軍) それ以外:中央(立ち絵なし)</summary>
    public int side;
    public string name = "";
    public string image = "";
    public string voice = "";
    /// <summary>台詞(';' で改行)</summary>
    public string lines = "";
    /// <summary>戦闘終了後の会話か</summary>
    public bool end;

    public string Encode()
    {
        _options.Clear();
        _options.Add("script");
        _options.Add($"side={side}");
        _options.Add($"name={Esc(name)}");
        _options.Add($"image={Esc(image)}");
        _options.Add($"voice={Esc(voice)}");
        _options.Add($"lines={Esc(lines)}");
        _options.Add($"end={Flag(end)}");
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
                case "name": name = Unesc(array[1]); break;
                case "image": image = Unesc(array[1]); break;
                case "voice": voice = Unesc(array[1]); break;
                case "lines": lines = Unesc(array[1]); break;
                // Only the exact text "1" reads as true, so "end=" or any other value clears the
                // flag. A tag without an end entry leaves the flag as it was.
                case "end": end = Flag(array[1]); break;
            }
        }
    }
}
