/*
 * Declares a Passive0 skill with round timing whose execCalac writes no state. The empty
 * execActive branch leaves only the null return, so only the fields set in setInfo carry
 * information.
 */
using System.Collections.Generic;

namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup()]
    public class Skill_I002 : SkillBase
    {
        public override void setInfo()
        {
            id = "I002";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "扇形攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド;
            comment = "同列３体に攻撃を行う。ターゲットからのみ反撃を受ける。ターゲット以外へのダメージは半減。フォース上昇は１体分のみ。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
            }
            return null;
        }
    }
}
