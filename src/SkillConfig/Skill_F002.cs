/*
 * Heals allied units chosen as targets. The dominion value picks which battle list is the holder's
 * side and which is the opposing side. The holder's division position and unit index are then fed,
 * together with two entries read after Set2Target, into SetSelectTarget with the 味方 effect target.
 * Each resulting selection is expanded into units, and each unit that passes the tribe and DEATH
 * test is healed by power.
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
    public class Skill_F002 : SkillBase
    {

        // スキルデータ再設定
        public override void setInfo()
        {
            // 基本情報
            id = "F002";
            type = SkillType.Passive2;
            mode = SkillMode.Skill;
            name = "対象治癒";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.継続;
            comment = "ターゲットされている味方を回復。ただし、「死」の種族属性を持つ者、呪いの状態異常を受けた者には効かない";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        override public List<string> execCalac()
        {
            if (execActive)
            {
                GetBattleCalcObj();
                //対象軍
                List<DivisionData> myDivs = (dominion == 0) ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                // The opposing list is always the other of the two, so myDivs and taDivs never
                // point at the same list.
                List<DivisionData> taDivs = (dominion == 0) ? btlCalc.BTL_Enemy : btlCalc.BTL_Player;

                //自身師団位置、対象位置
                int myD = btlCalc.GetDivisionLocation(this.divFrom);
                // The unit's slot inside its division comes from this skill's index; setInfo
                // leaves index at -1.
                int myU = this.divFrom.GetDivsIndex(index);
                // Both start as NONINDEX and are always replaced by one branch below.
                int p0 = DataSetDef.NONINDEX;
                int p1 = DataSetDef.NONINDEX;
                // Set2Target runs for the side opposite the holder before the two slots are read,
                // so p0 and p1 reflect myD rather than a stale earlier call.
                if (dominion == 0)
                {//プレイヤー
                    btlCalc.Set2Target(DataSetDef.ENUM_BATTLE_SIDE.敵側, myD, true);
                    p0 = btlCalc.Enemy2PlayerTarget[0];
                    p1 = btlCalc.Enemy2PlayerTarget[1];
                }
                else {
                    btlCalc.Set2Target(DataSetDef.ENUM_BATTLE_SIDE.プレイヤー側, myD, true);
                    p0 = btlCalc.Player2EnemyTarget[0];
                    p1 = btlCalc.Player2EnemyTarget[1];
                }

                // Passes the string for EffectTarget.味方 plus the holder's position and the two
                // slots; the returned list may be empty, in which case nothing is healed.
                List<BattleSelectTarget> targetL = divFrom.SetSelectTarget(myDivs, taDivs, DataSetDef.STR_EFFECT_TARGET[(int)EffectTarget.味方], myD, myU, p0, p1, timing);
                foreach (BattleSelectTarget tS in targetL)
                {
                    // Each selection resolves its units against both side lists, so a unit from
                    // either list can appear here.
                    List<UnitData> targetU = tS.GetTargetUnitData(myDivs, taDivs);
                    foreach (UnitData u in targetU)
                    {
                        //種族属性を持つ者、呪いの状態異常を受けた者には効かない
                        if (MyStringExtensions.NTCompareStr(u.tribe, new string[] { "死" }) || u.DEATH == true) continue;
                        btlCalc.SkillHeeling(unitFrom, u, power, name);
                    }
                }
            }
            return null;
        }

    }

}
