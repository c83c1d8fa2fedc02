/*
 * Declares skill J012, a Passive1 skill with 計算 timing. setInfo fills its metadata. When
 * execActive is true and a source unit exists, execCalac passes power and value in the 加算 mode to
 * DataSetDef.SetList2Val for the list named CalcJ012_.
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
    public class Skill_J012 : SkillBase
    {
        public override void setInfo()
        {
            id = "J012";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "ブロック";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "スキル値％の確率で、被ダメージ・継続開幕ダメージ・戦術ダメージを1/4に軽減する。スキルが発動した場合、状態異常を無効化する。";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                // Returns null before touching unitFrom.work when no source unit is attached.
                if (unitFrom == null) return null;

                DataSetDef.SetList2Val(unitFrom.work.CalcJ012_, 2, 0,
                    DataSetDef.ENUM_SETPOWVAL.加算, power, value);
            }

            // Every path, including the guard, ends with a null result.
            return null;
        }
    }
}
