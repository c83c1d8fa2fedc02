/*
 * Declares skill I020, a Passive1 skill with ラウンド timing. setInfo fills the fixed descriptive
 * fields. Once execActive is true, execCalac passes the skill's power and value in the 加算 mode
 * through DataSetDef.SetList2Val into the source unit's CalcI020 list.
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
    public class Skill_I020 : SkillBase
    {
        public override void setInfo()
        {
            id = "I020";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "全力攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.ラウンド;
            comment = "攻撃時にスキル値％分のダメージを上乗せするかわりに、反撃ダメージがスキル値％分増加される。また、攻撃時のフォース増加量を(１＋スキル値×0.005)倍にする。上限3倍。";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                // unitFrom is read here without a null check, so it must already be assigned for
                // an active skill.
                DataSetDef.SetList2Val(unitFrom.work.CalcI020, 2, 0,
                DataSetDef.ENUM_SETPOWVAL.加算, power, value);
            }

            return null;
        }
    }
}
