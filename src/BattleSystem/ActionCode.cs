/*
 * Holds one unit's part of a battle action and converts it to and from an action tag. Encode
 * clears the inherited option list, writes the name action and then every field as key=value in a
 * fixed order, and hands the array to Save. Decode passes the tag to Load and reads back each
 * option it finds. Strings go through Esc and Unesc, integer lists through Ints, string lists
 * through Strs and booleans through Flag. Keys missing from a decoded tag leave their fields
 * unchanged, and unknown keys are ignored.
 */
using System.Collections.Generic;
using static BattleSystem.TagFormat;

namespace BattleSystem;

/// <summary>
/// 行動タグ "action"：攻撃側(type=0)・防御側(type=1)ユニットの戦闘演出
/// </summary>
public class ActionCode : OptionDecoder
{
    /// <summary>行動タグの種類(攻撃・追加攻撃・師団攻撃・アシスト攻撃・アイテム攻撃)</summary>
    public static readonly ActionCode Attack = new ActionCode();
    public static readonly ActionCode AttackAdditional = new ActionCode();
    public static readonly ActionCode DivAttack = new ActionCode();
    public static readonly ActionCode DivAttackAdditional = new ActionCode();
    public static readonly ActionCode AssistAttack = new ActionCode();
    public static readonly ActionCode AssistAttackAdditional = new ActionCode();
    public static readonly ActionCode UseItemAtt = new ActionCode();

    /// <summary>スキルパネル(攻撃・防御・環境)</summary>
    public class Panels
    {
        public List<string> att = new List<string>();
        public List<string> def = new List<string>();
        public List<string> env = new List<string>();
    }

    /// <summary>0:攻撃側 1:防御側</summary>
    public int type;
    /// <summary>戦闘表示位置(勢力*6+位置)</summary>
    public int locate;
    /// <summary>絶対番号(師団*6+位置)</summary>
    public int num;
    /// <summary>
    /// Division index d as set by BattleExec; num repeats it as d * 6 + slot.
    /// </summary>
    public int division;
    public string image = "";
    /// <summary>Hit / Heal / Parry / Block / Evade / Zero / normal</summary>
    public string mode = "";
    /// <summary>表示値(末尾の &amp;!#$% は表示種別)</summary>
    public string value = "";
    public string particle = "";
    public string sound = "";
    /// <summary>Death / Resuscitation / Recovery / Revive</summary>
    public string life = "";
    /// <summary>
    /// In SkillExecAttack this lists the target slots and is filled on the attacker's tag.
    /// </summary>
    public List<int> target = new List<int>();
    /// <summary>[現在HP, 最大HP]</summary>
    public List<int> hp = new List<int>();
    /// <summary>
    /// SkillExecAttack fills it as [unit name, attack line, empty].
    /// </summary>
    public List<string> script = new List<string>();
    public List<string> ailment = new List<string>();
    /// <summary>
    /// Encoded as a single value, with the three groups separated by ';'.
    /// </summary>
    public Panels panels = new Panels();
    public bool range;
    public bool protect;
    public bool cutin;
    public bool friendlyFire;
    public bool dawn;
    public bool typeExplosion;
    public bool selfExp;
    /// <summary>演出開始の遅延(0.075秒単位)</summary>
    public int delay;

    public string Encode()
    {
        // Clearing first lets the same instance be encoded more than once without options piling
        // up.
        _options.Clear();
        // The tag name comes first, and the fields follow in this order.
        _options.Add("action");
        _options.Add($"type={type}");
        _options.Add($"locate={locate}");
        _options.Add($"num={num}");
        _options.Add($"division={division}");
        // Free-text fields are escaped; numbers are written directly and booleans through Flag.
        _options.Add($"image={Esc(image)}");
        _options.Add($"mode={Esc(mode)}");
        _options.Add($"value={Esc(value)}");
        _options.Add($"particle={Esc(particle)}");
        _options.Add($"sound={Esc(sound)}");
        _options.Add($"life={Esc(life)}");
        _options.Add($"target={Ints(target)}");
        _options.Add($"hp={Ints(hp)}");
        _options.Add($"script={Strs(script)}");
        _options.Add($"ailment={Strs(ailment)}");
        // Groups are joined by ';' and the entries inside each group by ','. Decode splits the
        // value the same way.
        _options.Add($"panels={Strs(panels.att, ',')};{Strs(panels.def, ',')};{Strs(panels.env, ',')}");
        _options.Add($"range={Flag(range)}");
        _options.Add($"protect={Flag(protect)}");
        _options.Add($"cutin={Flag(cutin)}");
        _options.Add($"friendlyFire={Flag(friendlyFire)}");
        _options.Add($"dawn={Flag(dawn)}");
        _options.Add($"typeExplosion={Flag(typeExplosion)}");
        _options.Add($"selfExp={Flag(selfExp)}");
        // delay counts 0.075-second units, so 4 means 0.3 seconds.
        _options.Add($"delay={delay}");
        return Save(_options.ToArray());
    }

    public void Decode(string[] _tag)
    {
        // Load fills _options from the tag. Fields whose key does not appear keep their current
        // values.
        Load(_tag);
        foreach (string item in _options)
        {
            // array[0] is the key and array[1] its value.
            string[] array = Pair(item);
            switch (array[0])
            {
                // int.Parse throws on a malformed numeric value.
                case "type": type = int.Parse(array[1]); break;
                case "locate": locate = int.Parse(array[1]); break;
                case "num": num = int.Parse(array[1]); break;
                case "division": division = int.Parse(array[1]); break;
                case "image": image = Unesc(array[1]); break;
                case "mode": mode = Unesc(array[1]); break;
                case "value": value = Unesc(array[1]); break;
                case "particle": particle = Unesc(array[1]); break;
                case "sound": sound = Unesc(array[1]); break;
                case "life": life = Unesc(array[1]); break;
                case "target": target = Ints(array[1]); break;
                case "hp": hp = Ints(array[1]); break;
                // script and ailment use the default separator of Strs, unlike the ','-separated
                // lists inside panels.
                case "script": script = Strs(array[1]); break;
                case "ailment": ailment = Strs(array[1]); break;
                case "panels":
                    // Needs three ';'-separated parts, which Encode always writes; with fewer
                    // parts the array2 indexing throws.
                    string[] array2 = array[1].Split(';');
                    panels.att = Strs(array2[0], ',');
                    panels.def = Strs(array2[1], ',');
                    panels.env = Strs(array2[2], ',');
                    break;
                case "range": range = Flag(array[1]); break;
                case "protect": protect = Flag(array[1]); break;
                case "cutin": cutin = Flag(array[1]); break;
                case "friendlyFire": friendlyFire = Flag(array[1]); break;
                case "dawn": dawn = Flag(array[1]); break;
                case "typeExplosion": typeExplosion = Flag(array[1]); break;
                case "selfExp": selfExp = Flag(array[1]); break;
                case "delay": delay = int.Parse(array[1]); break;
            }
        }
    }
}
