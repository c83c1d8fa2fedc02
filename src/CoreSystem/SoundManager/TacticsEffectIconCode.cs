/*
 * Carries the tactics effects shown for both sides, plus a cut-in flag, into and out of the tag
 * string. Encode packs all effects into one option, and Decode rebuilds the list from it.
 */
using System.Collections.Generic;
using BattleSystem;
using static BattleSystem.TagFormat;

namespace CoreSystem.SoundManager;

/// <summary>
/// 戦術効果アイコンタグ "tacticsIcons"：両陣営に掛かっている戦術効果
/// </summary>
public class TacticsEffectIconCode : OptionDecoder
{
    /// <summary>効果アイコン一つ分</summary>
    public class Effect
    {
        /// <summary>0:自軍 1:敵軍</summary>
        public int side;
        /// <summary>効果の名前(TacticsEffectControl の icons の一つ)</summary>
        public string icon = "";
        /// <summary>説明文</summary>
        public string text = "";
    }

    public List<Effect> eff = new List<Effect>();
    public bool cutin;

    public string Encode()
    {
        _options.Clear();
        _options.Add("tacticsIcons");
        // Each effect becomes side;icon;text, with icon and text passed through Esc, and the
        // effects are joined by '/', so two effects give eff=side;icon;text/side;icon;text.
        _options.Add($"eff={string.Join("/", eff.ConvertAll((Effect a) => a.side + ";" + Esc(a.icon) + ";" + Esc(a.text)).ToArray())}");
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
                case "eff":
                    eff.Clear();
                    // An empty list encodes as eff= with nothing after it; without this check
                    // Split would yield one empty entry and indexing or int.Parse on it would
                    // fail.
                    if (array[1].Length == 0) break;
                    foreach (string e in array[1].Split('/'))
                    {
                        string[] v = e.Split(';');
                        eff.Add(new Effect { side = int.Parse(v[0]), icon = Unesc(v[1]), text = Unesc(v[2]) });
                    }
                    break;
                case "cutin": cutin = Flag(array[1]); break;
            }
        }
    }
}
