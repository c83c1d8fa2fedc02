/*
 * Declares skill I015, a Passive1 skill with 計算 timing. When the skill is active, execCalac feeds
 * power and value into the source unit's CalcI015 list. It calls DataSetDef.SetList2Val with the
 * 加算 mode and the fixed arguments 2 and 0.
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
    public class Skill_I015 : SkillBase
    {
        public override void setInfo()
        {
            id = "I015";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "反撃倍加";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "スキル値ｘ100％の反撃ダメージを与える。反撃時のみ効果適用。※反撃倍加１＝ダメージ値＋１００％=2倍 / 反撃倍加３＝ダメージ値＋３００％=４倍";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                // unitFrom is checked before the work list is read, so a missing unit makes the
                // call a silent no-op.
                if (unitFrom == null) return null;

                DataSetDef.SetList2Val(unitFrom.work.CalcI015, 2, 0,
                    DataSetDef.ENUM_SETPOWVAL.加算, power, value);
            }

            return null;
        }
    }
}
