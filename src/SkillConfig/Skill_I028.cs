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
    public class Skill_I028 : SkillBase
    {
        public override void setInfo()
        {
            id = "I028";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "堅守体躯";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            // Per this text, damage rises by the skill value in percent. The enemy's 堅守体躯/巨神体躯
            // value also drops by a fixed 25, so 40 becomes 15.
            comment = "与ダメージがスキル性能値％上昇し、攻撃時に敵の堅守体躯/巨神体躯のスキル値を２５低減する。";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                // Returns null before unitFrom.work is reached when unitFrom is null.
                if (unitFrom == null) return null;

                DataSetDef.SetList2Val(unitFrom.work.CalcI028, 2, 0,
                    DataSetDef.ENUM_SETPOWVAL.加算, power, value);
            }

            return null;
        }
    }
}
