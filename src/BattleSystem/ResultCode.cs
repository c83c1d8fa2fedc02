/*
 * Carries a battle's outcome, rewards, dropped items and MVP unit as a "result" tag. Encode writes
 * all sixteen fields in a fixed order after the tag name and passes them to Save. Decode loads the
 * tag and matches each key=value entry by name, so the order of entries does not matter. It skips
 * keys it does not know, and missing keys keep whatever the object already held.
 */
using System.Collections.Generic;
using static BattleSystem.TagFormat;

namespace BattleSystem;

/// <summary>
/// 戦闘結果タグ "result"：戦果・報酬・MVPユニット
/// </summary>
public class ResultCode : OptionDecoder
{
    /// <summary>戦闘結果(gameData.battleData.result の値、DataSetDef.ENUM_RESULT と同じ並び)</summary>
    public enum Result
    {
        Win1 = -3,      // スキップ勝利
        Victory = -2,   // 勝利<優勢>
        Win2 = -1,      // 完勝<全滅>
        Draw = 0,
        Fail2 = 1,      // 完敗<全滅>
        Fail1 = 2,      // 惜敗<劣勢>
        Escape = 3,     // 撤退
    }

    /// <summary>戦果(敵軍に与えたダメージの累計)</summary>
    public int result;
    /// <summary>被害(自軍が受けたダメージの累計)</summary>
    public int damage;
    public int exp;
    public int score;
    public int gold;
    /// <summary>報酬[食料, 魔力, 資材, 資金, メダル]</summary>
    public List<int> reward = new List<int> { 0, 0, 0, 0, 0 };
    /// <summary>結果マーク画像番号(0:勝利 1:敗北 2:撤退)</summary>
    public int image;
    /// <summary>結果名(勝利/敗北...)</summary>
    public string text = "";
    public int trehun;
    /// <summary>入手装備のID</summary>
    public List<string> equips = new List<string>();
    /// <summary>入手素材のID</summary>
    public List<string> materials = new List<string>();
    /// <summary>MVPユニットの画像</summary>
    public string unit = "";
    /// <summary>0:自軍 1:敵軍</summary>
    public int side;
    public string title = "";
    public string unique = "";
    /// <summary>コメント(';' で改行)</summary>
    public string comment = "";

    public string Encode()
    {
        _options.Clear();
        _options.Add("result");
        _options.Add($"result={result}");
        _options.Add($"damage={damage}");
        _options.Add($"exp={exp}");
        _options.Add($"score={score}");
        _options.Add($"gold={gold}");
        // Five reward values become "reward=a/b/c/d/e". Decoding returns as many values as the tag
        // holds, so a tag with fewer parts yields a shorter list.
        _options.Add($"reward={Ints(reward)}");
        _options.Add($"image={image}");
        _options.Add($"text={Esc(text)}");
        _options.Add($"trehun={trehun}");
        // Each ID is escaped before joining with '/'. For example, {"a b","c/d"} becomes
        // "equips=a%20b/c%2Fd", so the IDs are split back apart correctly on decode.
        _options.Add($"equips={Strs(equips)}");
        _options.Add($"materials={Strs(materials)}");
        _options.Add($"unit={Esc(unit)}");
        _options.Add($"side={side}");
        _options.Add($"title={Esc(title)}");
        _options.Add($"unique={Esc(unique)}");
        // The ';' used as a line break inside the comment is escaped to %3B here and restored by
        // Unesc, so it reaches the reader unchanged.
        _options.Add($"comment={Esc(comment)}");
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
                // int.Parse throws on an empty or non-numeric value. An entry such as "result="
                // therefore stops the whole decode at that point, with the keys before it already
                // assigned.
                case "result": result = int.Parse(array[1]); break;
                case "damage": damage = int.Parse(array[1]); break;
                case "exp": exp = int.Parse(array[1]); break;
                case "score": score = int.Parse(array[1]); break;
                case "gold": gold = int.Parse(array[1]); break;
                case "reward": reward = Ints(array[1]); break;
                case "image": image = int.Parse(array[1]); break;
                case "text": text = Unesc(array[1]); break;
                case "trehun": trehun = int.Parse(array[1]); break;
                case "equips": equips = Strs(array[1]); break;
                case "materials": materials = Strs(array[1]); break;
                case "unit": unit = Unesc(array[1]); break;
                case "side": side = int.Parse(array[1]); break;
                case "title": title = Unesc(array[1]); break;
                case "unique": unique = Unesc(array[1]); break;
                case "comment": comment = Unesc(array[1]); break;
            }
        }
    }
}
