/*
 * Declares skill J006, a Passive0 skill with 計算 timing. setInfo sets its metadata, and execCalac
 * does no work.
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
    public class Skill_J006 : SkillBase
    {
        /// <summary>
        /// Each run assigns fixed values, including -1 for both dominion and index.
        /// </summary>
        public override void setInfo()
        {
            id = "J006";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "全域無効";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "所持ユニットが生存中は、全域攻撃を無効化し通常攻撃とする。※全域無効は全域攻撃のみを無効化できる。";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        /// <summary>
        /// execActive is tested, but its branch is empty, so the unit's work data is never read or
        /// written and null is returned.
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
