/*
 * Defines a passive skill that, when its guards pass, writes DataSetDef.RATE_BATTLESKILLWORK_H114
 * into slot 0 of CalcH114_ and caps its own count at 2. Both effects repeat harmlessly on later
 * calls.
 */
using System.Collections.Generic;

namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup()]
    public class Skill_H114 : SkillBase
    {
        public override void setInfo()
        {
            id = "H114";
            type = SkillType.Passive2;
            mode = SkillMode.Skill;
            name = "凍結攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "攻撃した際にスキル値％の確率で、凍結を付与する。「氷・超」の種族を持つものには効かない。凍結されたユニットは２ラウンドの間45％の確率で行動不能。継続効果時に効果が残っていた場合、現在HPの10％を継続ダメージとして与える。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            if ((execActive) && (divFrom != null) && (divFrom.ENABLE) &&
                 (unitFrom != null) && (unitFrom.index > DataSetDef.NONINDEX) && (!unitFrom.DEATH))
            {
                // This is an assignment, not an addition, so the slot always holds the constant
                // rate after a passing call, and power is not used.
                unitFrom.work.CalcH114_[0] = DataSetDef.RATE_BATTLESKILLWORK_H114;
                // The cap only lowers count: if MAXCOUNT exceeds 2, it drops to 2, while a count
                // of 1 or 2 is left unchanged.
                if (count > 2) count = 2;
            }
            return null;
        }
    }
}
