/*
 * Defines a passive skill that, when its guards pass, sends {power, value} with the add mode to
 * DataSetDef.SetList2Val for CalcH10Status at offset 2.
 */
using System.Collections.Generic;

namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup()]
    public class Skill_H110 : SkillBase
    {
        public override void setInfo()
        {
            id = "H110";
            type = SkillType.Passive2;
            mode = SkillMode.Skill;
            name = "防御削減";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "対象の防御（DEF）を性能値の数だけ減少させる。能力値の最低は１。種族「超」は効かない。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            // The null tests on divFrom and unitFrom run first, so the reads of ENABLE, index and
            // DEATH are reached only on non-null references. Dead units and units with an index
            // not above NONINDEX are skipped.
            if ((execActive) && (divFrom != null) && (divFrom.ENABLE) &&
                 (unitFrom != null) && (unitFrom.index > DataSetDef.NONINDEX) && (!unitFrom.DEATH))
            {
                DataSetDef.SetList2Val(unitFrom.work.CalcH10Status, 2, 2, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }
}
