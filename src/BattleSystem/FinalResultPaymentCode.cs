/*
 * Serializes the final-result payment record into a "finalPayment" tag and reads it back. Encode
 * rebuilds _options with the tag name first and each field as key=value, then hands the list to
 * Save. Decode passes the tag to Load and assigns each key it recognises; it skips unknown keys
 * and leaves absent ones at their current values.
 */
using System.Collections.Generic;
using static BattleSystem.TagFormat;

namespace BattleSystem;

/// <summary>
/// 最終結果タグ "finalPayment"：支払い(報酬)と戦闘回数
/// </summary>
public class FinalResultPaymentCode : OptionDecoder
{
    /// <summary>DataSetDef.ENUM_FINALREWARDLIST の順(食料, 魔力, 資材, 資金, 戦果ダメージ累計, 被害ダメージ累計)</summary>
    public List<int> payment = new List<int> { 0, 0, 0, 0, 0, 0 };
    /// <summary>戦闘回数</summary>
    public int battles;
    /// <summary>クラッシュ(撃破)回数</summary>
    public int clash;

    public string Encode()
    {
        _options.Clear();
        _options.Add("finalPayment");
        // Six values such as {10,0,5,0,0,0} become "payment=10/0/5/0/0/0". An empty value decodes
        // to an empty list, not six zeros.
        _options.Add($"payment={Ints(payment)}");
        _options.Add($"battles={battles}");
        _options.Add($"clash={clash}");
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
                case "payment": payment = Ints(array[1]); break;
                case "battles": battles = int.Parse(array[1]); break;
                case "clash": clash = int.Parse(array[1]); break;
            }
        }
    }
}
