/*
 * Declares skill I026, a Passive1 skill with 計算 timing. Its setInfo assigns the id, name,
 * description, the MAXCOUNT count and the -1 dominion and index.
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
    public class Skill_I026 : SkillBase
    {
        public override void setInfo()
        {
            id = "I026";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "闇雲攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "指定ターゲットに関わらず、ランダムに目標を決定する。ターゲットを絞れない代わりに防御陣形・前進防御・標的後逸の効果を無効化する。";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        /// <summary>
        /// Nothing runs inside the execActive branch, so the method changes no unit data and
        /// returns null either way.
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
