/*
 * Defines a passive skill that, under the shared guard, passes {power, value} with the add mode to
 * DataSetDef.SetList2Val for CalcH10Status at offset 4.
 */
using System.Collections.Generic;

namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup()]
    public class Skill_H111 : SkillBase
    {
        public override void setInfo()
        {
            id = "H111";
            type = SkillType.Passive2;
            mode = SkillMode.Skill;
            name = "速度削減";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "対象の速度（SPD）を性能値の数だけ減少させる。能力値の最低は１。種族「超」は効かない。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            // Because && short-circuits, null references are caught before member access. The
            // strict comparison excludes an index equal to NONINDEX, and a unit flagged DEATH is
            // skipped.
            if ((execActive) && (divFrom != null) && (divFrom.ENABLE) &&
                 (unitFrom != null) && (unitFrom.index > DataSetDef.NONINDEX) && (!unitFrom.DEATH))
            {
                DataSetDef.SetList2Val(unitFrom.work.CalcH10Status, 2, 4, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }
}
