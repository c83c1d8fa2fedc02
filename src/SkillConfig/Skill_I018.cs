/*
 * Declares skill I018, a Passive1 skill with ラウンド timing. setInfo fills its metadata. When
 * execActive is true, execCalac passes power and value to DataSetDef.SetList2Val for the source
 * unit's CalcI018 list in the 加算 mode.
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
    public class Skill_I018 : SkillBase
    {
        public override void setInfo()
        {
            id = "I018";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "カブト割";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.ラウンド;
            comment = "攻撃時に性能値％、敵の防御値を無視する";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                // No null check comes before this call, so unitFrom must be set whenever
                // execActive is true.
                DataSetDef.SetList2Val(unitFrom.work.CalcI018, 2, 0,
                    DataSetDef.ENUM_SETPOWVAL.加算, power, value);
            }

            return null;
        }
    }
}
