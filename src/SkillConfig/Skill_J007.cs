/*
 * Declares skill J007, a Passive0 skill with 計算 timing. Its setInfo records the identity,
 * description and counters.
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
    public class Skill_J007 : SkillBase
    {
        public override void setInfo()
        {
            id = "J007";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "範囲無効";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "所持ユニットが生存中は、すべての範囲攻撃を無効化し通常攻撃とする。";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        /// <summary>
        /// The active branch is empty, so this method changes nothing, reads no unit and returns
        /// null whether execActive is true or false.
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
