/*
 * Runs the skill phases around unit combat. The opening pass and the end-of-round pass each take
 * every enabled division in the shared battleDivision list through tiered skill hooks, passive
 * assist skills, the C and E calculations and an averaging of pooled absorption. Each pass then
 * calls DawnSkillFluctuation to turn the damage it gathered into HP loss. Divisions 0 to 2 use
 * BTL_Player as their side list and the rest use BTL_Enemy. Between the passes, SkillBattleUnit
 * works through the initiative list in steps it can resume, and CheckLongRanegAttack decides
 * ranged attacks from the attacker's skills, the defender's skills and the time of day.
 */
using System;
using System.Collections.Generic;
using DataSet;
using UnityEngine;
using CoreSystem;
using static UserDataSet;
using SkillConfig;
using System.Linq;

namespace BattleSystem {
    public partial class BattleCalc : MonoBehaviour {

        // 開幕スキル
        public List<string> DawnSkillIgnition() {
            // The order of steps matters, because each stage reads values that earlier stages left
            // on the divisions and units. Tier 0 runs first, then tier 1, then the Passive1
            // assists, C003/C001 and the E buffs. Tier 2 and Passive2 come after those, followed
            // by absorption averaging and finally the HP changes.
            List<string> outputLog = new List<string>();
            // Called before any skill hook runs, so the backup sees the divisions as they were
            // when this pass started.
            BackUpDivision();
            List<DivisionData> topState = new List<DivisionData>();
            for (int d = 0; d < battleDivision.Count; d++) {
                if (!battleDivision[d].ENABLE) { continue; }
                for (int i = 0; i < battleDivision[d].divs.Count; i++) {
                    if (!battleDivision[d].CheckAlive(i)) continue;
                    // Tier 0 gets a one-element list with only the unit's own division as its
                    // side. Later tiers get the whole BTL_Player or BTL_Enemy list.
                    battleDivision[d].unit[i].skills.skills.BattleStartSkillExecCalc0(
                        battleDivision[d],
                        new List<DivisionData>() { battleDivision[d] },
                        battleDivision[d].unit[i]
                    );
                }
            }
            // 開幕戦闘スキル実行計算(1階層目) スキル実行
            for (int d = 0; d < battleDivision.Count; d++) {
                if (!battleDivision[d].ENABLE) { continue; }
                // Indexes 0, 1 and 2 are the player side, and any higher index is the enemy side.
                topState = d < 3 ? BTL_Player : BTL_Enemy;
                for (int i = 0; i < battleDivision[d].divs.Count; i++) {
                    if (battleDivision[d].CheckAlive(i)) {
                        battleDivision[d].unit[i].skills.skills.BattleStartSkillExecCalc1(battleDivision[d], topState);
                    }
                }
            }
            // D1-D4スキル実行計算 //計算前バフ付与、疑心暗鬼
            for (int d = 0; d < battleDivision.Count; d++) {
                if (!battleDivision[d].ENABLE) { continue; }
                // Passive1 assists run for the 開幕, 開幕継続 and 計算 timings, in that order, for each
                // enabled division.
                battleDivision[d].AssistSkillExecCalc(SkillBase.SkillHierarchy.Passive1, SkillBase.SkillTiming.開幕);
                battleDivision[d].AssistSkillExecCalc(SkillBase.SkillHierarchy.Passive1, SkillBase.SkillTiming.開幕継続);
                battleDivision[d].AssistSkillExecCalc(SkillBase.SkillHierarchy.Passive1, SkillBase.SkillTiming.計算);
            }

            CalcC003();    // ダメージ軽減率[ダメージ軽減率-割合]
            CalcC001();    // ダメージ期待値[ダメージ期待値-実数]

            // バフ付与計算
            CalcE005006();
            CalcE007();
            CalcE008();
            // 開幕戦闘スキル実行計算(2階層目) スキル実行
            for (int d = 0; d < battleDivision.Count; d++) {
                if (!battleDivision[d].ENABLE) { continue; }
                topState = d < 3 ? BTL_Player : BTL_Enemy;
                for (int i = 0; i < battleDivision[d].divs.Count; i++) {
                    if (battleDivision[d].CheckAlive(i)) {
                        battleDivision[d].unit[i].skills.skills.BattleStartSkillExecCalc2(battleDivision[d], topState);
                    }
                }
            }
            for (int d = 0; d < battleDivision.Count; d++) {
                if (!battleDivision[d].ENABLE) { continue; }
                battleDivision[d].AssistSkillExecCalc(SkillBase.SkillHierarchy.Passive2, SkillBase.SkillTiming.開幕);
                battleDivision[d].AssistSkillExecCalc(SkillBase.SkillHierarchy.Passive2, SkillBase.SkillTiming.開幕継続);
            }
            for (int d = 0; d < battleDivision.Count; d++) {
                // The pooled Absorption is rebuilt only when it is already positive. It is reset
                // to zero and refilled with each living unit's Absorption divided by the headcount
                // from CheckUnit(). Each share is cut to an int before it is added: shares 30 and
                // 60 over 3 units give 10+20=30, and 10 over 3 adds only 3. DawnSkillFluctuation
                // later subtracts this per-unit value from each unit's damage.
                if (!battleDivision[d].ENABLE || battleDivision[d].work.Absorption <= 0) { continue; }
                battleDivision[d].work.Absorption = 0;
                for (int i = 0; i < battleDivision[d].unit.Count; i++) {
                    if (battleDivision[d].CheckAlive(i) && battleDivision[d].unit[i].work.Absorption > 0) {
                        battleDivision[d].work.Absorption += (int)(double)((DOUBLE)battleDivision[d].unit[i].work.Absorption / (DOUBLE)battleDivision[d].CheckUnit());
                    }
                }
                CDebug.Logx(CDEnum.BTL, $"自軍総回復量：{string.Join("+", battleDivision[d].unit.ConvertAll<string>(a=>(!a.IsNull()) ? a.work.Absorption.ToString() : "0").ToArray())} 師団人数：{battleDivision[d].CheckUnit()}");
                CDebug.Logx(CDEnum.BTL, $"　一人あたりの回復値：{battleDivision[d].work.Absorption}");
            }
            // Runs after the absorption averaging and before any HP is changed.
            AllBattleCalcTimingSkillExecCalc();
            // 開幕計算結果
            for (int d = 0; d < battleDivision.Count; d++) {
                if (!battleDivision[d].ENABLE) { continue; }
                // Mode 0 applies the opening damage through Sub1HP and skips the death, recovery
                // and result-counter handling that mode 1 does.
                DawnSkillFluctuation(battleDivision[d], 0);
                CDebug.Logx(CDEnum.BTL, $"【{battleDivision[d].unique}】開幕累計ダメージ：{battleDivision[d].unit.Sum(a=>a.IsNull() ? 0 : a.work.BattleDamages)}");
            }
            return outputLog;
        }

        // 結果のスキル増減スキル
        public List<string> EndSkillIgnition() {
            // The end-of-round pass follows the same shape with continuation timings. Tiers 0 and
            // 1 run first, then Passive1 at 継続 and ラウンド継続, C003/C001, and the E001002, E003 and
            // E004 buffs. Tier 2 runs alongside F009, then Passive2, then poison and freeze
            // damage, absorption averaging and the HP changes with death handling.
            List<string> outputLog = new List<string>();
            BackUpDivision();
            List<DivisionData> topState = new List<DivisionData>();
            // ラウンド継続戦闘スキル実行(1階層目) スキル実行
            for (int d = 0; d < battleDivision.Count; d++) {
                if (!battleDivision[d].ENABLE) { continue; }
                topState = d < 3 ? BTL_Player : BTL_Enemy;
                for (int i = 0; i < battleDivision[d].divs.Count; i++) {
                    if (battleDivision[d].CheckAlive(i)) {
                        battleDivision[d].unit[i].skills.skills.BattleRoundContinueSkillExecCalc0(battleDivision[d], topState);
                    }
                }
            }
            // ラウンド継続戦闘スキル実行計算(2階層目)
            for (int d = 0; d < battleDivision.Count; d++) {
                if (!battleDivision[d].ENABLE) { continue; }
                topState = d < 3 ? BTL_Player : BTL_Enemy;
                for (int i = 0; i < battleDivision[d].divs.Count; i++) {
                    if (battleDivision[d].CheckAlive(i)) {
                        battleDivision[d].unit[i].skills.skills.BattleRoundContinueSkillExecCalc1(battleDivision[d], topState);
                    }
                }
            }
            for (int d = 0; d < battleDivision.Count; d++) {
                if (!battleDivision[d].ENABLE) { continue; }
                battleDivision[d].AssistSkillExecCalc(SkillBase.SkillHierarchy.Passive1, SkillBase.SkillTiming.継続);
                battleDivision[d].AssistSkillExecCalc(SkillBase.SkillHierarchy.Passive1, SkillBase.SkillTiming.ラウンド継続);
            }
            CalcC003();    // ダメージ軽減率[ダメージ軽減率-割合]
            CalcC001();    // ダメージ期待値[ダメージ期待値-実数]

            // バフ付与計算
            CalcE001002();
            CalcE003();
            CalcE004();

            // ラウンド継続戦闘スキル実行計算(3階層目) スキル実行
            for (int d = 0; d < battleDivision.Count; d++) {
                if (!battleDivision[d].ENABLE) { continue; }
                topState = d < 3 ? BTL_Player : BTL_Enemy;
                for (int i = 0; i < battleDivision[d].divs.Count; i++) {
                    if (battleDivision[d].CheckAlive(i)) {
                        battleDivision[d].unit[i].skills.skills.BattleRoundContinueSkillExecCalc2(battleDivision[d], topState, battleDivision[d].unit[i]);
                        // F009 runs for each living unit right after that unit's tier-2 hook, with
                        // the unit itself as the acting unit and null as the last argument.
                        battleDivision[d].unit[i].skills.skills.BattleSkillExecCalcMax("F009", battleDivision[d], topState, battleDivision[d].unit[i], null);
                    }
                }
            }
            for (int d = 0; d < battleDivision.Count; d++) {
                if (!battleDivision[d].ENABLE) { continue; }
                battleDivision[d].AssistSkillExecCalc(SkillBase.SkillHierarchy.Passive2, SkillBase.SkillTiming.継続);
                battleDivision[d].AssistSkillExecCalc(SkillBase.SkillHierarchy.Passive2, SkillBase.SkillTiming.ラウンド継続);
            }
            for (int d = 0; d < battleDivision.Count; d++) {
                if (!battleDivision[d].ENABLE) { continue; }
                for (int i = 0; i < battleDivision[d].divs.Count; i++) {
                    if (!battleDivision[d].CheckAlive(i)) { continue; }
                    // Status damage is added after all tier-2 and Passive2 skills, so it also goes
                    // through the absorption, HugeStature and HP steps below. Poison needs a
                    // positive CalcH103[0] and passes that value and the division's CalcG001[0] to
                    // SkillPoison. Freeze needs a positive CalcH114[0]. Both results are cut to an
                    // int before they are added.
                    if (battleDivision[d].unit[i].work.CalcH103[0] > 0){
                        battleDivision[d].unit[i].work.BattleDamages += (int)(double)(double)SkillPoison(battleDivision[d].unit[i], "H105", "毒化攻撃", battleDivision[d].unit[i].work.CalcH103[0], battleDivision[d].work.CalcG001[0]);
                    }
                    if (battleDivision[d].unit[i].work.CalcH114[0] > 0) {
                        battleDivision[d].unit[i].work.BattleDamages += (int)(double)(double)SkillFreeze(battleDivision[d].unit[i], "H101", "凍結攻撃");
                    }
                }
            }
            for (int d = 0; d < battleDivision.Count; d++) {
                // This is the same per-headcount averaging as the opening pass. The log shows
                // "Null" for empty or index -1 slots.
                if (!battleDivision[d].ENABLE || battleDivision[d].work.Absorption <= 0) { continue; }
                battleDivision[d].work.Absorption = 0;
                for (int i = 0; i < battleDivision[d].unit.Count; i++) {
                    if (battleDivision[d].CheckAlive(i) && battleDivision[d].unit[i].work.Absorption > 0) {
                        battleDivision[d].work.Absorption += (int)(double)((DOUBLE)battleDivision[d].unit[i].work.Absorption / (DOUBLE)battleDivision[d].CheckUnit());
                    }
                }
                CDebug.Logx(CDEnum.BTL, $"自軍総回復量：{string.Join("+", battleDivision[d].unit.ConvertAll<string>(a=>(!a.IsNull() && a.index != -1) ? a.work.Absorption.ToString() : "Null").ToArray())} 師団人数：{battleDivision[d].CheckUnit()}");
                CDebug.Logx(CDEnum.BTL, $"　一人あたりの回復値：{battleDivision[d].work.Absorption}");
            }
            AllBattleCalcTimingSkillExecCalc();
            // 継続計算結果
            for (int d = 0; d < battleDivision.Count; d++) {
                if (!battleDivision[d].ENABLE) { continue; }
                // Mode 1 applies HP loss through SubHP and handles deaths, recovery and the result
                // counters.
                DawnSkillFluctuation(battleDivision[d], 1);
                CDebug.Logx(CDEnum.BTL, $"【{battleDivision[d].unique}】継続累計ダメージ：{battleDivision[d].unit.Sum(a=>(!a.IsNull() && a.index != -1) ? a.work.BattleDamages : 0)}");
            }
            // Runs once, after every enabled division's damage has been applied.
            FoolsLie();
            return outputLog;
        }

        /// <summary>
        /// Turns each living unit's BattleDamages into HP loss for one division. Damage is first
        /// lowered by the division's per-unit Absorption, unless the unit's CHECK_H105 is set, and
        /// then passed through HugeStature. The part taken by the barrier is added to
        /// barrierAbsorption and removed from BattleDamages, so BattleDamages ends as the damage
        /// left after the barrier.
        /// </summary>
        private void DawnSkillFluctuation(DivisionData d, int mode) {
            // Reset on each call, before the division's units are processed.
            barrierAbsorption = DataSetDef.SetInitialize(6, 0);
            // The side list is picked from dominion: 0 gives BTL_Player, and any other value gives
            // BTL_Enemy.
            List<DivisionData> topState = d.dominion == 0 ? BTL_Player : BTL_Enemy;
            d.ClearJ021J022();
            for (int i = 0; i < d.divs.Count; i++) {
                if (!d.CheckAlive(i)) { continue; }
                if (!d.unit[i].work.CHECK_H105) {
                    d.unit[i].work.BattleDamages -= d.work.Absorption;
                }
                d.unit[i].work.BattleDamages = HugeStature(d.unit[i].work.BattleDamages, d.unit[i]);
                var deathHpBefore = d.unit[i].HP;
                if (mode == 0) {
                    CDebug.Logx(CDEnum.BTL, $"{d.unit[i].unique}[{i}].location={d.unit[i].location} d={d.unique}");
                    int absorb = d.Sub1HP(d.unit[i].location, d.unit[i].work.BattleDamages);
                    // A player division (DOMINIONS 0) adds to the slot for its location, and an
                    // enemy division adds to the slot three higher. For example, an enemy division
                    // at location 1 adds to slot 4.
                    barrierAbsorption[d.DOMINIONS == 0 ? GetDivisionLocation(d) : GetDivisionLocation(d) + 3] += absorb;
                    d.unit[i].work.BattleDamages -= absorb;
                    // When damage remains after the barrier, it is replaced by the HP actually
                    // lost, measured from the HP read before Sub1HP. With 500 HP before and 420
                    // after, BattleDamages becomes 80.
                    if (d.unit[i].work.BattleDamages > 0) {
                        d.unit[i].work.BattleDamages = deathHpBefore - d.unit[i].HP;
                    }
                }
                else {
                    int absorb = d.SubHP(d.unit[i].location, d.unit[i].work.BattleDamages, topState);
                    barrierAbsorption[d.DOMINIONS == 0 ? GetDivisionLocation(d) : GetDivisionLocation(d) + 3] += absorb;
                    d.unit[i].work.BattleDamages -= absorb;
                    // Death is copied from DEATH right after SubHP, so it reflects this hit before
                    // any recovery below.
                    d.unit[i].work.Death = d.unit[i].DEATH;
                    // イベントJ021 死亡力：加護戦闘時における自軍の戦死累計値
                    if (d.unit[i].DEATH && d.DOMINIONS == 0) { Save.forceData.resultNow[3]++; }
                    // イベントJ023/J025：加護戦闘時における敵軍の死傷累計値
                    if (d.unit[i].DEATH && d.DOMINIONS == 1) { Save.forceData.resultNow[2]++; }

                    CDebug.Logx(CDEnum.BTL, $"{d.unit[i].unique}死亡判定[{d.unit[i].unique}](HP:{d.unit[i].hp.now})");
                    if (d.unit[i].DEATH) {
                        // J021 runs for the fallen unit. Then J022 hooks run on each present unit
                        // in order, and the search stops at the first unit whose CalcJ022[0] comes
                        // out positive.
                        d.unit[i].skills.skills.BattleJ021ExecCalc(d, d, d.unit[i], new List<UnitData>() { d.unit[i] });
                        // リカバリ（防衛戦闘で敵軍ユニットだった時のみ発動）
                        // リバイブ（特効効果なしの攻撃で撃破されていた時のみ発動）
                        for (int z = 0; z < d.unit.Count; z++) {
                            if (!d.CheckUnit(z)) { continue; }
                            d.unit[z].skills.skills.BattleJ022ExecCalc(d, d.unit[z]);
                            if (d.unit[z].work.CalcJ022[0] > 0) {
                                break;
                            }
                        }
                        CalcJ022(d, d.unit[i]);
                        // The J021 amount and the J022_2 amount are passed in matching order with
                        // their labels and skill IDs.
                        RecoveryExec(d, d.unit[i], new List<int>() { d.unit[i].work.CalcJ021[0], d.unit[i].work.CalcJ022_2[0] }, new List<string>() { "リカバリ", "リバイブ" }, new List<string>() { "J021", "J022" });
                        // A positive Recoverys is added back to hp.now. When there is none, the
                        // death is counted in the unit's ranking.
                        if (d.unit[i].work.Recoverys > 0) {
                            d.unit[i].hp.now += d.unit[i].work.Recoverys;
                        }
                        else {
                            // 戦闘時記録：死亡作戦時間
                            d.unit[i].ranking.death++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false in two cases, and both need an attacker with an active I011 or I012. The
        /// first is when the defending division has no active 遠隔無効 skill. The second is at night,
        /// when weekTime.Day is false and the attacker's tribe contains 夜 or it has M062 active. An
        /// attacker with neither I011 nor I012 gets true.
        /// </summary>
        private bool CheckLongRanegAttack(UnitData att, DivisionData def) {
            if (att.skills.skills.GetSkillIdActiveCount("I011") > 0 || att.skills.skills.GetSkillIdActiveCount("I012") > 0) {
                if (def.GetActiveSkills("遠隔無効") == 0) {
                    return false;
                }
            }
            if (att.skills.skills.GetSkillIdActiveCount("I011") > 0 || att.skills.skills.GetSkillIdActiveCount("I012") > 0) {
                if (!gamedata.weekTime.Day) {
                    if (att.tribe.IndexOf("夜") != -1 || att.skills.skills.GetSkillIdActiveCount("M062") > 0) {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Works through initiative entries starting from initiativeListNo, which keeps its value
        /// between calls, so a later call picks up where this one stopped.
        /// </summary>
        public List<string> SkillBattleUnit() {
            // The elapsed real time is used only for the debug log at the end.
            float secTimer = Time.realtimeSinceStartup;
            List<string> outputLog = new List<string>();
            InitiativeData item;
            List<DivisionData> outNoMessage = DataSetDef.SetInitialize<DivisionData>(2);
            bool battleUnitEnd = false;

            // The "unitOut" marker is added once, on the first call, and ctrl.firstAttack stops it
            // from being added again.
            if (!ctrl.firstAttack) { outputLog.Add("unitOut"); ctrl.firstAttack = true; }
            while (initiativeListNo < initiativeList.Count) {
                CDebug.Logx(CDEnum.BTL, $"ユニット戦闘");
                CDebug.Logx(CDEnum.BTL, $"　　リスト：{initiativeList.Count}");
                CDebug.Logx(CDEnum.BTL, $"　　進行中：{initiativeListNo}");
                CDebug.Logx(CDEnum.BTL, $"　初回攻撃：{ctrl.firstAttack}");
                // The index moves forward before the entry is processed. An entry that ends this
                // call is therefore not repeated on the next call.
                item = initiativeList[initiativeListNo++];
                CDebug.Logx(CDEnum.BTL, $"行動勢力：{item.side}　行動師団：{item.dIdx}　行動ユニット：{item.uIdx}");
                CDebug.Logx(CDEnum.BTL, $"自軍⇨敵軍リスト：{string.Join("/", Player2EnemyTargetList.ConvertAll<string>(a => (a).ToString()).ToArray())}");
                CDebug.Logx(CDEnum.BTL, $"敵軍⇨自軍リスト：{string.Join("/", Enemy2PlayerTargetList.ConvertAll<string>(a => (a).ToString()).ToArray())}");

                // Entries for dead units are used up without any processing.
                if (!item.unit.DEATH) {
                    outputLog.AddRange(SkillBattleUnitProc(item, ref outNoMessage, ref battleUnitEnd));
                    // outNoMessage and battleUnitEnd are passed by ref and shared by all entries
                    // in this call. The loop stops as soon as SkillBattleUnitProc leaves
                    // battleUnitEnd false, and the remaining entries wait for a later call.
                    if (!battleUnitEnd) { break; }
                }
            }
            // Set to true only when every initiative entry has been used up.
            unitBattleEndFlg = initiativeListNo < initiativeList.Count ? false : true;
            secTimer = Time.realtimeSinceStartup - secTimer;
            CDebug.Logx(CDEnum.BTL, $"--[ラウンド処理時間：{secTimer.ToString("0.00000")}]");
            return outputLog;
        }
    }
}
