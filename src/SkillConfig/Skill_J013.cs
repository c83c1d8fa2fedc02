/*
 * Declares skill J013, a Passive1 skill with 計算 timing. When the skill is active and attached to a
 * source unit, execCalac forwards power and value to DataSetDef.SetList2Val for
 * unitFrom.work.CalcJ013_, using the 加算 mode and the fixed arguments 2 and 0.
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
    public class Skill_J013 : SkillBase
    {
        public override void setInfo()
        {
            id = "J013";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "イベイド";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "遠隔攻撃をスキル性能値の確率で回避し、無効化する。（状態以上が付随する攻撃を回避した場合、状態異常も無効化する）敵が側面攻撃を持つ場合、側面攻撃のスキル値分、回避する確率が減少する。（最低値は1）";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                // The null check comes before every access to unitFrom.work, so an active skill
                // with no source unit does nothing.
                if (unitFrom == null) return null;

                DataSetDef.SetList2Val(unitFrom.work.CalcJ013_, 2, 0,
                   DataSetDef.ENUM_SETPOWVAL.加算, power, value);
            }

            return null;
        }
    }
}
