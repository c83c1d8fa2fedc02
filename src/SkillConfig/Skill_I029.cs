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
    public class Skill_I029 : SkillBase
    {
        public override void setInfo()
        {
            id = "I029";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "暴走攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            // Worked numbers from this text: value 60 gives a 40% chance to attack allies, and
            // above 100 that roll is skipped. Enemy parry, evade and block drop by the value.
            comment = "スキル値分敵のパリング・イベイド・ブロック値を低減する。(100-スキル値)％の確率で味方を攻撃する(魅了のFFと同じ)。スキル値が100を超えた場合は味方攻撃判定を行わない。";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                // Returns null when unitFrom is missing, so CalcI029_ is never reached through a
                // null unit.
                if (unitFrom == null) return null;

                DataSetDef.SetList2Val(unitFrom.work.CalcI029_, 2, 0,
                    DataSetDef.ENUM_SETPOWVAL.加算, power, value);
            }

            return null;
        }
    }
}
