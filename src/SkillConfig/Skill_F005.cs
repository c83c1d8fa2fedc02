/*
 * Heals only the alive units in the holder's division whose tribe NTCompareStr matches against the
 * pair "魔" and "死". Each match gets one SkillHeeling call with power, and the method returns null
 * either way.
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
    public class Skill_F005 : SkillBase
    {

        // スキルデータ再設定
        public override void setInfo()
        {
            // 基本情報
            id = "F005";
            type = SkillType.Passive2;
            mode = SkillMode.Skill;
            name = "魔族医療";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.継続;
            comment = "「魔」または「死」の種族属性を持った味方全体を回復する。呪いの状態異常を受けた者には効かない";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        override public List<string> execCalac()
        {
            if (execActive)
            {
                GetBattleCalcObj();

                // Candidates come only from the holder's own division, so units in other divisions
                // of the same side are not touched here.
                List<UnitData> myUs =
                divFrom.GetAliveUnitData();
                for (int i = 0; i < myUs.Count; i++)
                {
                    // This inverts the F003 filter: units that fail the tribe comparison are
                    // passed over, so a division with no matching tribe gets no heal.
                    if (MyStringExtensions.NTCompareStr(myUs[i].tribe, new string[] { "魔", "死" }))
                    {
                        btlCalc.SkillHeeling(unitFrom, myUs[i], power, name);
                    }
                }
            }
            return null;
        }

    }

}
