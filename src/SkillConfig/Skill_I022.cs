/*
 * Declares skill I022, a Passive1 skill with ラウンド timing. setInfo records the fixed metadata. When
 * active, execCalac forwards power and value to DataSetDef.SetList2Val for unitFrom.work.CalcI022,
 * using the 加算 mode and the arguments 2 and 0.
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
    public class Skill_I022 : SkillBase
    {
        public override void setInfo()
        {
            id = "I022";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "多段攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.ラウンド;
            comment = "攻撃時、一撃の威力を（１＋スキル値×0.35）倍にする。（性能値＋1）×５％のパリングとイベイドの確率を低下させる。";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                // This line needs unitFrom to be non-null, because no guard comes before the
                // dereference.
                DataSetDef.SetList2Val(unitFrom.work.CalcI022, 2, 0,
                    DataSetDef.ENUM_SETPOWVAL.加算, power, value);
            }

            return null;
        }
    }
}
