/*
 * Defines a passive skill that, when active, adds its power to slot 0 of CalcH015. Its count is
 * taken from DataSetDef.COUNT_BATTLESKILLWORK_H015 instead of MAXCOUNT.
 */
using System.Collections.Generic;

namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup()]
    public class Skill_H015 : SkillBase
    {
        public override void setInfo()
        {
            id = "H015";
            type = SkillType.Passive2;
            mode = SkillMode.Skill;
            name = "停止攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "攻撃した際にスキル値％の確率で、停止を付与する。停止状態のユニットは２ラウンドの間85％の確率で行動不能となる。";
            count = DataSetDef.COUNT_BATTLESKILLWORK_H015;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                // Each call adds to the running total: power 20 on a slot at 0 gives 20, and a
                // second call gives 40. unitFrom must be set whenever execActive is true.
                unitFrom.work.CalcH015[0] += power;
            }
            return null;
        }
    }
}
