/*
 * Declares skill I010, a Passive1 skill with ラウンド timing. setInfo assigns its identity, name,
 * description text and counters. Only when execActive is true, execCalac hands the skill's power
 * and value to DataSetDef.SetList2Val for the source unit's CalcI010 list in the 加算 mode.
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
    public class Skill_I010 : SkillBase
    {
        public override void setInfo()
        {
            id = "I010";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "側面攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.ラウンド;
            comment = "防御布陣を無視して後列の敵も攻撃できるが、反撃も受ける。また、同時に遠隔攻撃を所持していれば、スキル値％の敵イベイドの発生確率を抑えることができる。この攻撃による反撃には敵軍フォースゲージが加算されず、スキル値分のフォース値を削減する。";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
         public override List<string> execCalac()
        {
            if (execActive == true)
            {
                DataSetDef.SetList2Val(unitFrom.work.CalcI010, 2, 0,
                    DataSetDef.ENUM_SETPOWVAL.加算, power, value);
            }

            // Both branches return null, so the caller never receives any strings from this skill.
            return null;
        }
    }
}
