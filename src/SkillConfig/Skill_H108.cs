/*
 * Defines a passive skill that, under the shared guard, assigns DataSetDef's MAX and MIN constants
 * to slots 0 and 1 of CalcH108. Nothing accumulates across calls.
 */
using System.Collections.Generic;

namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup()]
    public class Skill_H108 : SkillBase
    {
        public override void setInfo()
        {
            id = "H108";
            type = SkillType.Passive2;
            mode = SkillMode.Skill;
            name = "解除攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "攻撃した対象に、解除の効果を与える。解除を受けたユニットは、全ての強化効果（活性/指揮/布陣/特殊）による強化補正が無効化される。削減治療および絶対治療で無効化可能。「超」の属性を持つものには効かない。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            // The null checks on divFrom and unitFrom precede the reads of ENABLE, index and
            // DEATH, because && stops at the first false condition.
            if ((execActive) && (divFrom != null) && (divFrom.ENABLE) &&
                 (unitFrom != null) && (unitFrom.index > DataSetDef.NONINDEX) && (!unitFrom.DEATH))
            {
                // Both slots are overwritten, so the pair ends as upper limit and lower limit
                // however many times this runs.
                unitFrom.work.CalcH108[0] = DataSetDef.MAX_BATTLESKILLWORK_H008;
                unitFrom.work.CalcH108[1] = DataSetDef.MIN_BATTLESKILLWORK_H008;
            }
            return null;
        }
    }
}
