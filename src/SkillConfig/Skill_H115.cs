/*
 * Defines a passive skill that, under the shared guard, sets slot 0 of CalcH115_ to
 * DataSetDef.RATE_BATTLESKILLWORK_H115 and limits its count to at most 2.
 */
using System.Collections.Generic;

namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup()]
    public class Skill_H115 : SkillBase
    {
        public override void setInfo()
        {
            id = "H115";
            type = SkillType.Passive2;
            mode = SkillMode.Skill;
            name = "停止攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "攻撃した際にスキル値％の確率で、停止を付与する。停止状態のユニットは２ラウンドの間85％の確率で行動不能となる。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            if ((execActive) && (divFrom != null) && (divFrom.ENABLE) &&
                 (unitFrom != null) && (unitFrom.index > DataSetDef.NONINDEX) && (!unitFrom.DEATH))
            {
                // The rate constant replaces whatever the slot held, so repeated calls do not
                // stack.
                unitFrom.work.CalcH115_[0] = DataSetDef.RATE_BATTLESKILLWORK_H115;
                // This lowers count only when it is above 2, so a count set to MAXCOUNT by setInfo
                // becomes 2 here if MAXCOUNT is larger.
                if (count > 2) count = 2;
            }
            return null;
        }
    }
}
