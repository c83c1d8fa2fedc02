/*
 * Converts one side's assist cut-in data to and from a tag using OptionDecoder's helpers. Encode
 * writes the tag name and then one key=value entry per field; Decode reads each entry and sets the
 * matching field. The lists run in parallel, with index i belonging to the same unit in each.
 */
using System.Collections.Generic;
using BattleSystem;
using static BattleSystem.TagFormat;

namespace CoreSystem.SoundManager;

/// <summary>
/// アシストカットインタグ "assist2"：一陣営のアシストスキル発動ユニット(師団ごとに一人)
/// </summary>
public class AssistCutinCode : OptionDecoder
{
    /// <summary>0:自軍 1:敵軍</summary>
    public int side;
    /// <summary>師団内のユニット位置</summary>
    public List<int> unit = new List<int>();
    /// <summary>ユニットID(カットイン位置の補正に使う)</summary>
    public List<string> id = new List<string>();
    /// <summary>
    /// Parallel to unit and id: entry i belongs to the same unit.
    /// </summary>
    public List<string> image = new List<string>();
    public List<string> voice = new List<string>();
    /// <summary>アシストスキル名</summary>
    public List<string> text = new List<string>();

    public string Encode()
    {
        // _options is inherited state, cleared so that repeated Encode calls do not pile up
        // entries.
        _options.Clear();
        // Written first as the tag's name; Decode's switch has no case for it.
        _options.Add("assist2");
        _options.Add($"side={side}");
        _options.Add($"unit={Ints(unit)}");
        _options.Add($"id={Strs(id)}");
        _options.Add($"image={Strs(image)}");
        _options.Add($"voice={Strs(voice)}");
        _options.Add($"text={Strs(text)}");
        return Save(_options.ToArray());
    }

    public void Decode(string[] _tag)
    {
        // After the loop, voice and text are padded with "" up to the length of id; for example,
        // three ids with voice read as empty give voice ["", "", ""].
        Load(_tag);
        foreach (string item in _options)
        {
            string[] array = Pair(item);
            // Unknown keys are ignored, and fields are not reset first, so decoding into a reused
            // object keeps old values for keys that are absent.
            switch (array[0])
            {
                // int.Parse throws if the side value is not a number.
                case "side": side = int.Parse(array[1]); break;
                case "unit": unit = Ints(array[1]); break;
                case "id": id = Strs(array[1]); break;
                case "image": image = Strs(array[1]); break;
                case "voice": voice = Strs(array[1]); break;
                case "text": text = Strs(array[1]); break;
            }
        }
        // 空の文字列ひとつだけの並びは空として書かれるので、ユニットの数にそろえる
        while (voice.Count < id.Count) voice.Add("");
        while (text.Count < id.Count) text.Add("");
    }
}
