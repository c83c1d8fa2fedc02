/*
 * Declares a Passive0 skill with round timing whose execCalac has an empty execActive branch and
 * writes nothing. Only setInfo's fields describe it.
 */
using System.Collections.Generic;

namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup()]
    public class Skill_I003 : SkillBase
    {
        public override void setInfo()
        {
            id = "I003";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "十字攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド;
            comment = "同列前後４体に攻撃。ターゲットからのみ反撃を受ける。ターゲット以外へのダメージは半減。フォース上昇は１体分のみ。追加対象の範囲は、貫通無効や扇形無効それぞれの効果で無効化される。※貫通無効と扇形無効を両方持てば、十字攻撃を無効化できる。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
            }
            // Unlike Skill_I001 and Skill_I002, which return null, this returns a new empty list
            // on every call, so callers never receive null here.
            return new List<string>();
        }
    }
}
