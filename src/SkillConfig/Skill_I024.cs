/*
 * Declares skill I024, a Passive1 skill with 計算 timing. setInfo sets its identity and counters.
 * execCalac is guarded by execActive and by a null check on unitFrom; past both, it passes power
 * and value to DataSetDef.SetList2Val for unitFrom.work.CalcI024.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.CodeDom.Compiler;
namespace SkillConfig
{
/// <summary>
/// スキルパス
/// Assets/Scripts/02SkillConfig<br />
/// このクラスは自動生成されたものです。<br />
/// 直接、編集しないようにお願いいたします。<br />
/// </summary>

    [System.Serializable, SkillClassSetup]
    public class Skill_I024 : SkillBase
    {
        public override void setInfo()
        {
            id = "I024";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "不殺の誓";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "攻撃で敵を倒さない。攻撃により必ず敵のHPを1残す。反撃可。";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                if (unitFrom == null) return null;

                DataSetDef.SetList2Val(unitFrom.work.CalcI024, 2, 0,
                    DataSetDef.ENUM_SETPOWVAL.加算, power, value);
            }

            // The method ends with a null return in all three cases: the skill is inactive, there
            // is no source unit, or the list was updated.
            return null;
        }
    }
}
