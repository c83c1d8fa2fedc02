/*
 * Heals the skill's own holder at continuous timing. When execActive is set, it obtains the battle
 * calculator, logs the holder as both owner and target, and passes power to SkillHeeling with
 * unitFrom on both sides. It returns null whether or not anything ran.
 */
using DataSet;
using System;
using System.Collections.Generic;
using static GlobalDefineCombat;
using static GlobalMethodGame;
using static SkillConfig.SkillBase;
using static SkillDefinition;

namespace SkillConfig
{
    [Serializable]
    [SkillClassSetup()]
    public class Skill_F001 : SkillBase
    {

        // スキルデータ再設定
        public override void setInfo()
        {
            // 基本情報
            id = "F001";
            type = SkillType.Passive2;
            mode = SkillMode.Skill;
            name = "自己治癒";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.継続;
            comment = "自分を回復。ただし、呪いの状態異常を受けた者には効かない";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        override public List<string> execCalac()
        {
            if (execActive)
            {
                // Comes ahead of every btlCalc use in this method.
                GetBattleCalcObj();

                CDebug.Logx(CDEnum.SKILL, id + " " + name + "[" + power + "] 所持：" + unitFrom.unique + " 目標：" + unitFrom.unique);
                // Source and target are the same unit, so only the holder is healed, by the amount
                // derived from power.
                btlCalc.SkillHeeling(unitFrom, unitFrom, power, name);
            }
            return null;
        }

    }

}
