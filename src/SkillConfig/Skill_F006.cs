/*
 * Hands legion-wide healing to btlCalc.SkillHeelingF006, passing only the holder, power and name.
 * Target selection is therefore done inside that call rather than here. It logs the holder as both
 * owner and target before the call.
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
    public class Skill_F006 : SkillBase
    {

        // スキルデータ再設定
        public override void setInfo()
        {
            // 基本情報
            id = "F006";
            type = SkillType.Passive2;
            mode = SkillMode.Skill;
            name = "軍団治癒";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.継続;
            comment = "自軍レギオン全体を回復する。呪いの状態異常を受けた者には効かない。効果は平等治癒に準拠";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        override public List<string> execCalac()
        {
            if (execActive)
            {
                GetBattleCalcObj();

                // The log names unitFrom twice because no separate target list exists in this
                // method.
                CDebug.Logx(CDEnum.SKILL, id + " " + name + "[" + power + "] 所持：" + unitFrom.unique + " 目標：" + unitFrom.unique);
                // Unlike F001 and F004, no target unit is passed; the calculator receives only the
                // source unit.
                btlCalc.SkillHeelingF006(unitFrom, power, name);
            }
            return null;
        }

    }

}
