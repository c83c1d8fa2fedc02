/*
 * Declares skill I013, a Passive0 skill with ラウンド timing. setInfo records its metadata. When
 * active, execCalac passes power and value in the 加算 mode to DataSetDef.SetList2Val for the source
 * unit's list named CalcI013_, written with a trailing underscore.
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
    public class Skill_I013 : SkillBase
    {
        public override void setInfo()
        {
            id = "I013";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "確率追撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.ラウンド;
            comment = "(スキル値÷100)回の確率で、独立した複数回攻撃を行う。スキル値が250の場合、通常の攻撃＋2回の確定追加攻撃＋50％の確率で3回目の追加攻撃を行う";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                // unitFrom is dereferenced here with no null check, so a source unit must be
                // assigned before any active call.
                DataSetDef.SetList2Val(unitFrom.work.CalcI013_, 2, 0,
                    DataSetDef.ENUM_SETPOWVAL.加算, power, value);
            }

            return null;
        }
    }
}
