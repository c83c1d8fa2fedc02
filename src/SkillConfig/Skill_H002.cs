/*
 * Adds power to the holder's CalcH003 slot 0 and a fixed 2 to CalcH004 slot 0, and sets CalcH005
 * slot 0 to 1. It then adds power to entries of CalcHStatus, so one call touches the same slots
 * that H003, H004 and H005 use.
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
    public class Skill_H002 : SkillBase
    {

        // スキルデータ再設定
        public override void setInfo()
        {
            // 基本情報
            id = "H002";
            type = SkillType.Passive2;
            mode = SkillMode.Skill;
            name = "虹の毒撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "毒化攻撃・呪の一撃・麻痺攻撃・攻撃削減・防御削減・速度削減・知力削減の効果を持つ攻撃を行う。スキル値は毒性と各種削減の値。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        override public List<string> execCalac()
        {
            if (execActive)
            {
                unitFrom.work.CalcH003[0] += this.power;
                // Adds a constant 2 regardless of power, so one call raises the slot by exactly 2.
                unitFrom.work.CalcH004[0] += 2;
                // Assignment rather than addition: repeated calls leave the slot at 1.
                unitFrom.work.CalcH005[0] = 1;
                for (int i = 0; i < unitFrom.work.CalcHStatus.Count; i++)
                {
                    // The for clause and the index each advance i, so a Count of 4 adds power to
                    // indices 0 and 2 only.
                    unitFrom.work.CalcHStatus[i++] += this.power;
                }
            }
            return null;
        }

    }

}
