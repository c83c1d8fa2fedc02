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
    public string script = "";

    public string Encode()
    {
        _options.Clear();
        _options.Add("encountScript");
        _options.Add($"num={num}");
        _options.Add($"script={Esc(script)}");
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
                case "script": script = Unesc(array[1]); break;
            }
        }
    }
}
