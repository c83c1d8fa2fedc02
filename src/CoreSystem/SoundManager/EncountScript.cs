/*
 * Turns the surprise-encounter dialogue tag into one saved string and back. Encode clears the
 * shared option list, adds the tag name, num and the joined script, then saves it. Decode loads a
 * tag, splits each option into key and value, and fills only the keys it knows, skipping any
 * others.
 */
using System.Collections.Generic;
using BattleSystem;
using static BattleSystem.TagFormat;

namespace CoreSystem.SoundManager;

/// <summary>
/// 奇襲(エンカウント戦闘)の台詞タグ "encountScript"
/// </summary>
public class EncountScript : OptionDecoder
{
    /// <summary>台詞を出す待機ユニットの絶対番号</summary>
    public int num;
    /// <summary>台詞の表示内容[ユニット名, 台詞, 補足](UnitMotionControl.StandbyScriptView)</summary>
    public List<string> script = new List<string>();

    public string Encode()
    {
        _options.Clear();
        _options.Add("encountScript");
        _options.Add($"num={num}");
        _options.Add($"script={Strs(script)}");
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
                case "script": script = Strs(array[1]); break;
            }
        }
    }
}
