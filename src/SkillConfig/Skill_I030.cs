/*
 * Declares skill I030, a Passive1 skill with 計算 timing. Its setInfo fills the usual metadata
 * fields.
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
    public class Skill_I030 : SkillBase
    {
        public override void setInfo()
        {
            id = "I030";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "乾坤一擲";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "スキル値％分ダメージ上昇。さらに、自身の確率追撃の追加攻撃効果を無効化する代わりに、確率追撃のスキル値％分をダメージの増加へと転用する。このため、確率追撃による追加攻撃効果は発生しなくなる";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        /// <summary>
        /// Unlike the other skills here, this execCalac never looks at execActive or unitFrom. It
        /// returns null at once, so running it changes no state.
        /// </summary>
        public override List<string> execCalac()
        {
            return null;
        }
    }
}
