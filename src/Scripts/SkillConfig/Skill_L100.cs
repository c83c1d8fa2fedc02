/*
 * Two passive skills built on the SkillExecL1 family. L100 calls SkillExecL1 for the holder's own
 * division with DataSetDef.STR_TRIBE[7] as the filter. L101 calls SkillExecL1L once for each
 * occupied battle-division slot on the holder's side, with no filter.
 */
using System;
using System.Collections.Generic;


namespace SkillConfig
{
    //技能発動枠の雛形 種族陸活性
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_L100 : SkillBase
    {
        //レコード型という技能構造体を作るクラス。必ず全ての型で全項目を記述する
        //継承型の場合型が無くても表示される
        public override void setInfo()
        {
            this.id = "L100";
            this.type = SkillBase.SkillType.Passive0;
            this.mode = SkillMode.Skill;
            this.name = "陸生活性";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.オール;
            this.comment = "種族「陸」を持つ味方の各能力値をスキル値分強化する。(所持者が生存している場合のみ、本人は効果がない)";
            this.count = MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }


        public override List<string> execCalac()
        {
            if (execActive)
            {
                GetBattleCalcObj();
                // STR_TRIBE[7] fills the slot where Skill_L030 passes DataSetDef.NULL; none of the
                // M-series command skills uses index 7.
                btlCalc.SkillExecL1(divFrom, unitFrom, DataSetDef.STR_TRIBE[7], power, value);
            }
            return null;
        }

    }

    //技能発動枠の雛形 レギオン活性
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_L101 : SkillBase
    {
        //レコード型という技能構造体を作るクラス。必ず全ての型で全項目を記述する
        //継承型の場合型が無くても表示される
        public override void setInfo()
        {
            this.id = "L101";
            // The only skill in the document typed LegionPassive0; every other one is Passive0.
            this.type = SkillBase.SkillType.LegionPassive0;
            this.mode = SkillMode.Skill;
            this.name = "軍団活性";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.オール;
            this.comment = "レギオンの４種ステータスを性能値の数値分強化する。(所持者が生存している場合のみ、本人は効果がない)";
            this.count = MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }


        public override List<string> execCalac()
        {
            if (execActive)
            {
                GetBattleCalcObj();

                // divFrom.PLAYER picks the player or the enemy starting slot, so the loop covers
                // only the holder's side of battleDivision.
                int bdBase = (divFrom.PLAYER) ? DataSetDef.MIN_BATTLECALC_BATTLEDIVISION_PLAYER : DataSetDef.MIN_BATTLECALC_BATTLEDIVISION_ENEMY;
                //味方四部隊で検索
                for (int i = 0; i < DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE; i++)
                {
                    // Empty slots are skipped. For example, a base of 4 and a count of 4 would
                    // visit slots 4 to 7 and call SkillExecL1L once per non-null slot.
                    if (btlCalc.battleDivision[(bdBase +i)] != null)
                    {
                        // Each slot's division is passed in place of divFrom, but unitFrom stays
                        // the holder throughout; the trailing false is the same on every call.
                        btlCalc.SkillExecL1L(btlCalc.battleDivision[(bdBase + i)], unitFrom, DataSetDef.NULL, power, value, false);
                    }
                }
            }
            return null;
        }

    }

}
