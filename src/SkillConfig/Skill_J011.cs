/*
 * Declares skill J011, a Passive1 skill with 計算 timing. execCalac first logs power. When the skill
 * is active and unitFrom is set, it logs the first CalcJ011 entry, then passes power and value in
 * the 加算 mode to DataSetDef.SetList2Val for CalcJ011_, then logs CalcJ011 again.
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
    public class Skill_J011 : SkillBase
    {
        public override void setInfo()
        {
            id = "J011";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "パリング";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "クリティカル以外の被弾ダメージを、スキル性能値の確率で無効化する。";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            // This is logged under CDEnum.SKILL before the execActive check, so the line appears
            // even for an inactive skill.
            CDebug.Logx(CDEnum.SKILL, "スキル実行部　J011パリング  power = " + Convert.ToString(power));


            if (execActive == true)
            {
                CDebug.Logx(CDEnum.SKILL, "スキルはアクティブなので実行");
                if (unitFrom == null) return null;

                // Reading CalcJ011[0] requires that list to have at least one element.
                CDebug.Logx(CDEnum.SKILL, unitFrom.unique + " ： CalcJ011[0] = " + unitFrom.work.CalcJ011[0]);

                DataSetDef.SetList2Val(unitFrom.work.CalcJ011_, 2, 0,
                    DataSetDef.ENUM_SETPOWVAL.加算, power, value);

                // This line reports CalcJ011 after the call, but the list handed to SetList2Val
                // was CalcJ011_, a member with a different name.
                CDebug.Logx(CDEnum.SKILL, "スキル実行直後  " + unitFrom.unique + " ： CalcJ011[0] = " + unitFrom.work.CalcJ011[0]);
                CDebug.Logx(CDEnum.SKILL, unitFrom.unique + " ： CalcJ011[0] = " + unitFrom.work.CalcJ011[0]);
            }

            return null;
        }
    }
}
