/*
 * Declares skill J010, a Passive1 skill with 計算 timing. When execActive is true and unitFrom is
 * set, execCalac first reads the first entry of CalcJ010. It then passes power and value to
 * DataSetDef.SetList2Val for that same list in the 加算 mode.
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
    public class Skill_J010 : SkillBase
    {
        public override void setInfo()
        {
            id = "J010";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "特攻防御";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "スキル性能値％分、敵からの種族特攻によるダメージボーナス効果を減少させる。";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                if (unitFrom == null) return null;

                // Reading element 0 needs CalcJ010 to hold at least one entry; otherwise an
                // exception is thrown before the update runs.
                var KeepTmp = unitFrom.work.CalcJ010[0];

                DataSetDef.SetList2Val(unitFrom.work.CalcJ010, 2, 0,
                    DataSetDef.ENUM_SETPOWVAL.加算, power, value);

            }

            return null;
        }
    }
}
