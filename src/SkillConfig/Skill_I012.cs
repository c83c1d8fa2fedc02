/*
 * Declares skill I012, a Passive1 skill that uses the 計算 timing rather than ラウンド. setInfo sets its
 * identity, description and counters.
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
    public class Skill_I012 : SkillBase
    {
        public override void setInfo()
        {
            id = "I012";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "遠隔反撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "遠隔攻撃と同様の効果を持ち、かつ遠隔攻撃に対して反撃もできるようになる。また、この反撃は遠隔属性を持つので、イベイドで回避される。";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        /// <summary>
        /// Nothing runs inside the execActive check, so this method leaves every unit untouched and
        /// returns null whether or not the skill is active.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
            }

            return null;
        }
    }
}
