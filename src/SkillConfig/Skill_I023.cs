/*
 * Declares skill I023, a Passive1 skill with 計算 timing. When execActive is true and a source unit
 * is present, execCalac sends power and value to DataSetDef.SetList2Val for the CalcI023 list in
 * the 加算 mode.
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
    public class Skill_I023 : SkillBase
    {
        public override void setInfo()
        {
            id = "I023";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "心核穿ち";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "与ダメージが性能値％アップ。無形体躯によるダメージ低下と必殺耐性効果を無視する。反撃可。";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                // An active skill with no source unit exits here with null before any work list is
                // read.
                if (unitFrom == null) return null;

                DataSetDef.SetList2Val(unitFrom.work.CalcI023, 2, 0,
                    DataSetDef.ENUM_SETPOWVAL.加算, power, value);
            }

            return null;
        }
    }
}
