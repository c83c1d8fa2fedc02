/*
 * Defines a Passive0 skill with calculation timing. When active, it passes {power, value} with
 * offset 0 and the add mode to DataSetDef.SetList2Val for CalcH051.
 */
using System.Collections.Generic;

namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup()]
    public class Skill_H051 : SkillBase
    {
        public override void setInfo()
        {
            id = "H051";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "反撃異常";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "反撃した際に、保持している状態異常攻撃が可能となる。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                // unitFrom is dereferenced without a check, so it must be non-null whenever
                // execActive is true. When execActive is false, nothing is written.
                DataSetDef.SetList2Val(unitFrom.work.CalcH051, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }
}
