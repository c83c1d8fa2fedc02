/*
 * Declares skill I025, a Passive1 skill with 計算 timing. execCalac runs only when the skill is
 * active and unitFrom is set. It passes power and value in the 加算 mode to DataSetDef.SetList2Val
 * for the list named CalcI025_, written with a trailing underscore.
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
    public class Skill_I025 : SkillBase
    {
        public override void setInfo()
        {
            id = "I025";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "無効喰い";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "与ダメージがスキル値％増加する。範囲無効等、範囲攻撃を無効化する効果をスキル値％の確率で無視する。";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                // Stops before unitFrom.work is dereferenced when no source unit is attached.
                if (unitFrom == null) return null;

                // power and value are passed as they stand when the call is made.
                DataSetDef.SetList2Val(unitFrom.work.CalcI025_, 2, 0,
                    DataSetDef.ENUM_SETPOWVAL.加算, power, value);
            }

            return null;
        }
    }
}
