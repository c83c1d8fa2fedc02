/*
 * Declares a Passive0 skill with round timing whose execCalac leaves all state untouched. Its
 * behaviour comes solely from the fields set in setInfo.
 */
using System.Collections.Generic;

namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup()]
    public class Skill_I004 : SkillBase
    {
        public override void setInfo()
        {
            id = "I004";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "全域攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド;
            comment = "敵軍６体に攻撃する。ターゲットからのみ反撃を受ける。ターゲット以外へのダメージは半減。フォース上昇は１体分のみ。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
            }
            // A fresh empty list is returned whether or not execActive is set, matching Skill_I003
            // rather than the null-returning skills.
            return new List<string>();
        }
    }
}
