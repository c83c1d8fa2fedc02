/*
 * Defines a passive skill that, when every guard holds, overwrites the unit's CalcH105 pair with
 * two fixed limits taken from DataSetDef. Nothing is accumulated, so repeated calls leave the same
 * two entries.
 */
using System.Collections.Generic;

namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup()]
    public class Skill_H105 : SkillBase
    {
        public override void setInfo()
        {
            id = "H105";
            type = SkillType.Passive2;
            mode = SkillMode.Skill;
            name = "呪の一撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.オール;
            comment = "攻撃した対象に呪いの効果を与える。「神・超」の種族を持つものには効かない。呪いを受けたユニットは、全パラメータが10％低下し、一切のＨＰ回復効果が機能しなくなる。リカバリも不能";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            // The checks short-circuit from left to right, so divFrom and unitFrom are tested for
            // null before ENABLE, index and DEATH are read. A unit whose index is not above
            // NONINDEX, or that is dead, is skipped.
            if ((execActive) && (divFrom != null) && (divFrom.ENABLE) &&
                 (unitFrom != null) && (unitFrom.index > DataSetDef.NONINDEX) && (!unitFrom.DEATH))
            {
                // Slot 0 takes the MAX constant and slot 1 the MIN constant, both by assignment.
                unitFrom.work.CalcH105[0] = DataSetDef.MAX_BATTLESKILLWORK_H005;
                unitFrom.work.CalcH105[1] = DataSetDef.MIN_BATTLESKILLWORK_H005;
            }
            return null;
        }
    }
}
