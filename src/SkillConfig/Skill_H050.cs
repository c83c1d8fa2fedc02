/*
 * Defines a Passive0 skill with round timing. When active, it passes {power, value} with offset 0
 * and the add mode to DataSetDef.SetList2Val for the unit's CalcH050 list.
 */
using System.Collections.Generic;

namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup()]
    public class Skill_H050 : SkillBase
    {
        public override void setInfo()
        {
            id = "H050";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "複数異常";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド;
            comment = "複数攻撃と状態異常を同時に持つ場合、追加対象にも異常効果が発揮される。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                // No null or death guard is applied here, so unitFrom must be set whenever
                // execActive is true. This call is the only effect, and null is returned.
                DataSetDef.SetList2Val(unitFrom.work.CalcH050, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }
}
