/*
 * Declares skill I027, a Passive1 skill with 計算 timing. setInfo fills its metadata, and execCalac
 * leaves all state untouched.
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
    public class Skill_I027 : SkillBase
    {
        /// <summary>
        /// Each call resets these fields, including setting power back to 0.
        /// </summary>
        public override void setInfo()
        {
            id = "I027";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "集約攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "敵のブロックを無効化する。範囲攻撃と一緒に所持すると、範囲効果が消える代わりに、ターゲットに対するダメージが倍化する（貫通で２倍、扇形・十字・全域・軍団３倍）。該当する範囲攻撃が無効化されていても効果は発揮する。";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            // The active branch is empty, so active and inactive calls behave the same and both
            // return null.
            if (execActive == true)
            {
            }

            return null;
        }
    }
}
