/*
 * Defines skill I005 for the SkillBase framework. setInfo fills its fixed metadata: a Passive0
 * skill with ラウンド timing and the SkillBase.MAXCOUNT count. When execActive is true, execCalac
 * passes power and value in the 加算 mode into the source unit's CalcI005 work list through
 * DataSetDef.SetList2Val.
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
    public class Skill_I005 : SkillBase
    {

        public override void setInfo()
        {
            id = "I005";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "軍団攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.ラウンド;
            comment = "レギオンに対し全域攻撃を行う。全域無効では無効化できない。スキル値にて攻撃対象となる師団数が変化する。最大３。ダメージ量はターゲット半減・巻込1/4に軽減される。ターゲットからのみ反撃を受ける。フォース上昇は１体分のみ。";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                // unitFrom.work is read here with no null check, so unitFrom must be set whenever
                // execActive is true.
                DataSetDef.SetList2Val(unitFrom.work.CalcI005, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
            }

            return null;
        }
    }
}
