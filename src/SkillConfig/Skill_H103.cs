/*
 * Defines a passive skill that, once all guards pass, sends {power, value} with offset 0 and the
 * add mode to DataSetDef.SetList2Val for CalcH103. Units that are dead, or whose division is
 * missing or disabled, get nothing.
 */
using System.Collections.Generic;

namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup()]
    public class Skill_H103 : SkillBase
    {
        public override void setInfo()
        {
            id = "H103";
            type = SkillType.Passive2;
            mode = SkillMode.Skill;
            name = "毒化攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "攻撃した敵にスキル性能値の数だけ毒性値を与える。累計毒性値の最大は５０まで。継続効果時に現在ＨＰが毒性値％減少する。「死・毒・超」の種族を持つものには効かない。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            // Short-circuit order lets the null checks on divFrom and unitFrom come before ENABLE,
            // index and DEATH are read. An index equal to NONINDEX fails the strict greater-than
            // test.
            if ((execActive) && (divFrom != null) && (divFrom.ENABLE) &&
                 (unitFrom != null) && (unitFrom.index > DataSetDef.NONINDEX) && (!unitFrom.DEATH))
            {
                DataSetDef.SetList2Val(unitFrom.work.CalcH103, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }
}
