/*
 * Registers a passive skill whose calculation step, when execActive is set, passes the pair
 * {power, value} with offset 0 and the add mode to DataSetDef.SetList2Val for the unit's CalcH013
 * work list. setInfo must run first so that id, timing and count are in place before execCalac is
 * called.
 */
using System.Collections.Generic;

namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup()]
    public class Skill_H013 : SkillBase
    {
        public override void setInfo()
        {
            id = "H013";
            type = SkillType.Passive2;
            mode = SkillMode.Skill;
            name = "吸血攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "対象にダメージを与えた際に、自身の現在HP値のスキル％分を回復とするHP吸収を行う。複数異常を所持していれば、範囲攻撃対象人数から吸収可能。反撃異常を所持していれば、反撃時にも吸収を行える。対象が「死・器」種族の場合は吸収不可。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                // setInfo resets power to 0, so calling setInfo after power has been assigned
                // would send 0 here. unitFrom is read without a null check, so it must be set
                // whenever execActive is true.
                DataSetDef.SetList2Val(unitFrom.work.CalcH013, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }
}
