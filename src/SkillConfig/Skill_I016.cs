/*
 * Declares skill I016, a Passive1 skill with 計算 timing. setInfo fixes its id, name, description,
 * the MAXCOUNT count and the -1 dominion and index. execCalac runs only when execActive is true
 * and unitFrom is present; it then sends power and value to DataSetDef.SetList2Val for
 * unitFrom.work.CalcI016 in the 加算 mode.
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
    public class Skill_I016 : SkillBase
    {
        public override void setInfo()
        {
            id = "I016";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "次元斬撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "遠隔攻撃およびスキル値分のパリングと同等の特性を持ち、敵のパリング・竜鱗守護による防御効果を無視してダメージを与える事が出来る。また、敵の防御力をスキル値％分減算してダメージ計算を行う。遠隔特性のため、イベイドを無効化することはできない。※次元斬撃の遠隔能力は遠隔無効で無効化できない(遠隔の夜間特性も無効)。また、カブト割の効果はカブト割(I012)とは別に計算を行う。";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                // The null check comes before unitFrom.work is touched, so an active skill with no
                // source unit returns null instead of throwing.
                if (unitFrom == null) return null;

                DataSetDef.SetList2Val(unitFrom.work.CalcI016, 2, 0,
                    DataSetDef.ENUM_SETPOWVAL.加算, power, value);
            }

            return null;
        }
    }
}
