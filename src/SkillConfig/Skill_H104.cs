/*
 * Defines a passive skill that, when its guards pass, sends {power, value} with offset 0 and the
 * add mode to DataSetDef.SetList2Val for CalcH104. It then logs slot 0 of that list under
 * CDEnum.SKILL.
 */
using System.Collections.Generic;

namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup()]
    public class Skill_H104 : SkillBase
    {
        public override void setInfo()
        {
            id = "H104";
            type = SkillType.Passive2;
            mode = SkillMode.Skill;
            name = "麻痺攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "攻撃した際、スキル性能値の数だけ、敵に麻痺値を与える。１回行動不能が完了した後に麻痺値は初期化される。麻痺値が２以上貯まった場合は、行動不能となり、攻撃反撃不可、設定戦術スキルの解除、庇う・前進防御・イベイドの各効果が無効化される。追加攻撃による複数回攻撃では、それぞれの効果に麻痺値がセットされる。「雷・超」の種族を持つものには効かない。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            // Every condition must hold. The null tests come first so that the later member reads
            // cannot run on a missing divFrom or unitFrom.
            if ((execActive) && (divFrom != null) && (divFrom.ENABLE) &&
                 (unitFrom != null) && (unitFrom.index > DataSetDef.NONINDEX) && (!unitFrom.DEATH))
            {
                DataSetDef.SetList2Val(unitFrom.work.CalcH104, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                // The log runs after SetList2Val, so it shows slot 0 as it stands once this call's
                // pair has been handed over.
                CDebug.Logx(CDEnum.SKILL, unitFrom.unique + ".CalcH104[0]=" + unitFrom.work.CalcH104[0]);
            }
            return null;
        }
    }
}
