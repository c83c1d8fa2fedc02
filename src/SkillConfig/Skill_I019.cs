/*
 * Declares skill I019, the one Passive2 skill in this set, with 計算 timing. setInfo records its
 * metadata. execCalac runs only when the skill is active and unitFrom is not null; it then sends
 * power and value to DataSetDef.SetList2Val for unitFrom.work.CalcI019 with the 加算 mode.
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
    public class Skill_I019 : SkillBase
    {
        public override void setInfo()
        {
            id = "I019";
            type = SkillType.Passive2;
            mode = SkillMode.Skill;
            name = "自決自爆";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "攻撃または反撃をされて、ＨＰが０になった瞬間に自爆して、攻撃または反撃したユニットに対して自爆ダメージを与える。直前のＨＰのスキル値％でダメージを算出。遠隔攻撃または種族属性「炎・超」の場合、自爆ダメージは半減される。反撃可。（ターンエンドダメージでは条件を満たしても発動しない）";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                // Returning early here stops an active skill that has no source unit from
                // dereferencing unitFrom.work.
                if (unitFrom == null) return null;

                DataSetDef.SetList2Val(unitFrom.work.CalcI019, 2, 0, 
                    DataSetDef.ENUM_SETPOWVAL.加算, power, value);
            }

            return null;
        }
    }
}
