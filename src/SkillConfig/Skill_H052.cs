/*
 * Defines a Passive0 skill with calculation timing. When active, it sends {power, value} with
 * offset 0 and the add mode to DataSetDef.SetList2Val for the unit's CalcH052_ list.
 */
using System.Collections.Generic;

namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup()]
    public class Skill_H052 : SkillBase
    {
        public override void setInfo()
        {
            id = "H052";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "強制異常";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "攻撃時、相手の異常耐性や各種治療の効果を確率で無視する。魅了封印吸血には効果が無い。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                // The only side effect is this call. unitFrom must be set whenever execActive is
                // true, because it is read unguarded.
                DataSetDef.SetList2Val(unitFrom.work.CalcH052_, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }
}
