/*
 * Defines a passive skill that, when active, adds its power to CalcHStatus[0] on the unit's work
 * data. Skill_H010, Skill_H011 and Skill_H012 follow the same pattern at indices 2, 4 and 6.
 */
using System.Collections.Generic;

namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup()]
    public class Skill_H009 : SkillBase
    {
        public override void setInfo()
        {
            id = "H009";
            type = SkillType.Passive2;
            mode = SkillMode.Skill;
            name = "攻撃削減";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "対象の攻撃（POW）を性能値の数だけ減少させる。能力値の最低は１。種族「超」は効かない。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                // The slot accumulates, so several sources stack: power 3 and then power 4 raise
                // it by 7 in total.
                unitFrom.work.CalcHStatus[0] += power;
            }
            return null;
        }
    }
}
