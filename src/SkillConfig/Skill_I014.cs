/*
 * Declares skill I014, a Passive1 skill with 計算 timing. setInfo records its identity and counters.
 * execCalac runs only when execActive is true and a source unit exists; it then passes power and
 * value to DataSetDef.SetList2Val in the 加算 mode for unitFrom.work.CalcI014_.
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
    public class Skill_I014 : SkillBase
    {
        public override void setInfo()
        {
            id = "I014";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "必殺増加";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "クリティカル率がスキル性能値の分だけ増加される。反撃可。必殺増加なしでのクリティカル上限率は５０％、必殺増加ありのクリティカル率上限は７５％）";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                // Without a source unit there is no work data to update, so the method stops here
                // and returns null.
                if (unitFrom == null) return null;

                DataSetDef.SetList2Val(unitFrom.work.CalcI014_, 2, 0,
                    DataSetDef.ENUM_SETPOWVAL.加算, power, value);
            }

            return null;
        }
    }
}
