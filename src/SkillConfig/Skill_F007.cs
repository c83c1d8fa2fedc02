/*
 * Heals the holder at continuous timing, but only while gameD.weekTime.Day is true. At night the
 * method returns before any heal.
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
    public class Skill_F007 : SkillBase
    {

        // スキルデータ再設定
        public override void setInfo()
        {
            // 基本情報
            id = "F007";
            type = SkillType.Passive2;
            mode = SkillMode.Skill;
            name = "日中再生";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.継続;
            comment = "昼に自分を回復。呪いの状態異常を受けた者には効かない";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        override public List<string> execCalac()
        {
            if (execActive)
            {
                // Runs before the day test, so the calculator is fetched even on nights when
                // nothing is healed.
                GetBattleCalcObj();

                //挿入スキル
                if (!gameD.weekTime.Day) return null;
                // Same self-heal as F001: unitFrom is both source and target.
                btlCalc.SkillHeeling(unitFrom, unitFrom, power, name);
            }
            return null;
        }
    }

}
