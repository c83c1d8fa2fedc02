/*
 * Carries one division's status update and converts it to a tag string and back. The update holds
 * HP for each slot, recoveries, stat totals, life states, the attacker and the defenders. Scalar
 * fields are written as plain key=value pairs and lists go through the TagFormat helpers. HP lists
 * use a nested format: slots joined by '/', each written as loc;now;max. Decode replaces each list
 * it finds outright rather than merging it.
 */
using System.Collections.Generic;
using static BattleSystem.TagFormat;

namespace BattleSystem;

/// <summary>
/// 師団ステータス更新タグ "diviUpdate"
/// </summary>
public class DiviUpdateCode : OptionDecoder
{
    /// <summary>師団内の一人分のHP</summary>
    public class HP
    {
        /// <summary>師団内の位置(-1:ユニットなし)</summary>
        public int loc = -1;
        public int now;
        public int max;

        /// <summary>
        /// A zero max gives 0 instead of NaN or infinity from float division. For example, now 30
        /// and max 120 give 0.25.
        /// </summary>
        public float GetHpPer => max == 0 ? 0f : (float)now / (float)max;

        public override string ToString()
        {
            return now + "/" + max;
        }
    }

    public int division;
    /// <summary>行動した(攻撃・被弾した)師団内の位置</summary>
    public List<int> locate = new List<int>();
    /// <summary>師団内の位置ごとのHP(6人分)</summary>
    public List<HP> hp = new List<HP>();
    /// <summary>再生したユニットの再生後HP</summary>
    public List<HP> recovery = new List<HP>();
    /// <summary>師団の[攻撃, 防御, 速度, 知力]合計</summary>
    public List<int> status = new List<int> { 0, 0, 0, 0 };
    /// <summary>位置ごとの生死(Death など、6人分)</summary>
    public List<string> life = new List<string> { "", "", "", "", "", "" };
    /// <summary>攻撃ユニットの位置(-1:なし)</summary>
    public int att = -1;
    /// <summary>防御ユニットの位置</summary>
    public List<int> def = new List<int>();
    public bool cutin;

    public DiviUpdateCode()
    {
        // Starts hp with six empty slots (loc -1), so a fresh instance has one entry per position
        // before any decode.
        for (int i = 0; i < 6; i++)
        {
            hp.Add(new HP());
        }
    }

    private static string Hps(List<HP> v)
    {
        // A null slot is written as "-1;0;0", so it decodes back as an HP with loc -1, not as
        // null. An empty list gives an empty string.
        return string.Join("/", v.ConvertAll((HP a) => a == null ? "-1;0;0" : a.loc + ";" + a.now + ";" + a.max).ToArray());
    }

    private static List<HP> Hps(string s)
    {
        List<HP> list = new List<HP>();
        // Empty input gives an empty list, because splitting an empty string would yield one empty
        // item. Decoding "hp=" therefore leaves zero entries, not six.
        if (string.IsNullOrEmpty(s)) return list;
        foreach (string item in s.Split('/'))
        {
            // Each item must give at least three ints, in the order loc, now, max, or the list
            // indexer throws.
            List<int> v = Ints(item, ';');
            list.Add(new HP { loc = v[0], now = v[1], max = v[2] });
        }
        return list;
    }

    public string Encode()
    {
        _options.Clear();
        _options.Add("diviUpdate");
        _options.Add($"division={division}");
        _options.Add($"locate={Ints(locate)}");
        _options.Add($"hp={Hps(hp)}");
        _options.Add($"recovery={Hps(recovery)}");
        _options.Add($"status={Ints(status)}");
        _options.Add($"life={Strs(life)}");
        _options.Add($"att={att}");
        _options.Add($"def={Ints(def)}");
        _options.Add($"cutin={Flag(cutin)}");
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
                case "division": division = int.Parse(array[1]); break;
                case "locate": locate = Ints(array[1]); break;
                case "hp": hp = Hps(array[1]); break;
                case "recovery": recovery = Hps(array[1]); break;
                case "status": status = Ints(array[1]); break;
                case "life": life = Strs(array[1]); break;
                case "att": att = int.Parse(array[1]); break;
                case "def": def = Ints(array[1]); break;
                case "cutin": cutin = Flag(array[1]); break;
            }
        }
    }
}
