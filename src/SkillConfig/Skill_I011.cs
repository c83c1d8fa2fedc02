/*
 * Declares skill I011, a Passive1 skill with ラウンド timing. Its setInfo fills the id, name,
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
    public class Skill_I011 : SkillBase
    {
        public override void setInfo()
        {
            id = "I011";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "遠隔攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.ラウンド;
            comment = "防御布陣を無視して後列攻撃できる（この効果は、夜戦時の【夜戦適応】や【種族属性：夜】を所持していない限り無効となる）。昼夜問わず反撃は受けない。【遠隔反撃】所持者を攻撃した場合、反撃を受ける。";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        /// <summary>
        /// The execActive branch is empty, so execCalac changes no state in either case and always
        /// returns null.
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
