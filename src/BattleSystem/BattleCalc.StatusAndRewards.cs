/*
 * Recomputes unit and division stats for a battle, drives the per-round skill, movement and
 * targeting steps, then judges the battle result and hands out medals, ingots and wages. Most
 * methods walk the shared battleDivision list, whose slots 0–2 are read as the player side and 3–5
 * as the enemy side, or the BTL_Player and BTL_Enemy lists for each side. Stat recalculation
 * always gathers skill effects through an InitAllTimingSkillExecCalc overload before
 * InitStatusUnit resets the units, so that the reset reads fresh skill totals. Targets are stored
 * as a global number equal to division × 6 + unit. Result, drop and payment methods write into
 * gamedata, itemDC and force.resource.
 */
using System;
using System.Collections.Generic;
using CoreSystem;
using UnityEngine;

namespace BattleSystem {
    public partial class BattleCalc : MonoBehaviour {

        #region 師団ステータス更新処理
        /// <summary>
        /// 師団単位のステータスリセット処理（派遣師団の人命はリセットしない）
        /// </summary>
        public void InitStatusDivisionUnitAll(DataSet.DivisionData dd, DataSet.DivisionData dd2) {
            // Walks every unit slot of dd and resets only the slots CheckUnit reports as filled.
            // dd2 is passed through unchanged to InitStatusUnit; every caller in this class passes
            // null for it.
            for (int u = 0; u < dd.unit.Count; u++) {
                if (dd.CheckUnit(u)) {
                    InitStatusUnit(dd, dd2, dd.unit[u]);
                }
            }
        }

        /// <summary>
        /// Returns true for exactly the five listed IDs. Any other string, including null, gives
        /// false.
        /// </summary>
        public bool CheckAssist(string id) {
            if (id == "Z033" || id == "Z034" || id == "Z035" || id == "Z036" || id == "Z037") {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 全部隊員のステータスの再構築と再算出
        /// </summary>
        public void StatusDivisionAll() {
            // Time.realtimeSinceStartup is sampled before and after, so the logged figure is the
            // wall time of the whole recalculation. Skill gathering for all divisions must finish
            // before any division's units are reset.
            var time = Time.realtimeSinceStartup;

            //計算スキルの事前配置
            InitAllTimingSkillExecCalc();
            for (int d = 0; d < battleDivision.Count; d++) {
                InitStatusDivisionUnitAll(battleDivision[d], null);
            }

            time = Time.realtimeSinceStartup - time;
            CDebug.Logx(CDEnum.BTL, "--[能力値計算-RD処理時間(全師団)：" + time.ToString("0.00000") + "]");
        }

        //****************************************************** 
        // 指定陣営の師団　の計算に使われているステータスを再計算する 
        //****************************************************** 
        public void StatusDivisionAll(int dominions) {
            var time = Time.realtimeSinceStartup;

            // A dominions value of 0 selects the player list, and any other value selects the
            // enemy list. Each division goes through the single-division overload, which writes
            // its own timing line, so the log shows one line per division followed by the side
            // total.
            List<DataSet.DivisionData> divisions = dominions == 0 ? BTL_Player : BTL_Enemy;

            for (int d = 0; d < divisions.Count; d++) {
                StatusDivisionAll(divisions[d]);
            }

            time = Time.realtimeSinceStartup - time;
            CDebug.Logx(CDEnum.BTL, "--[能力値計算-RD処理時間(陣営)：" + time.ToString("0.00000") + "]");
        }

        public void StatusDivisionAll(DataSet.DivisionData dd) {
            var time = Time.realtimeSinceStartup;

            // Gathers skills for this one division first, then resets its units, in the same order
            // as the all-division overload.
            InitAllTimingSkillExecCalc(dd);
            InitStatusDivisionUnitAll(dd, null);

            time = Time.realtimeSinceStartup - time;
            CDebug.Logx(CDEnum.BTL, "--[能力値計算-RD処理時間(単師団)：" + time.ToString("0.00000") + "]");
        }

        public void StatusDivisionAll(DataSet.DivisionData dd, DataSet.UnitData ud) {
            var time = Time.realtimeSinceStartup;

            // Limits the recalculation to one unit: the curse-skill pass is scoped to ud and only
            // ud is reset.
            InitAllTimingSkillExecCalc(dd, ud);
            InitStatusUnit(dd, null, ud);

            time = Time.realtimeSinceStartup - time;
            CDebug.Logx(CDEnum.BTL, "--[能力値計算-RD処理時間(単師団)：" + time.ToString("0.00000") + "]");
        }
        public void StatusDivisionAll(DataSet.DivisionData dd, List<DataSet.UnitData> udl) {
            var time = Time.realtimeSinceStartup;

            //計算スキルの事前配置
            for (int i = 0; i < udl.Count; i++) {
                // Gathering and reset are repeated once for each listed unit, so the whole assist
                // aggregation runs udl.Count times. An empty list only writes the timing line.
                InitAllTimingSkillExecCalc(dd, udl[i]);
                InitStatusUnit(dd, null, udl[i]);
            }

            time = Time.realtimeSinceStartup - time;
            CDebug.Logx(CDEnum.BTL, "--[能力値計算-RD処理時間(単師団)：" + time.ToString("0.00000") + "]");
        }
        #endregion

        #region バトル処理フロー（主に奇数処理の制圧数と偶数処理のスキル処理）
        /// <summary>
        /// 進出ループ
        /// </summary>
        public void CalcMovement() {
            // Only alive units in enabled divisions count. Each one adds its CalcP001[0] to
            // movement and subtracts its CalcP002[0]. For example, units with P001 = 3, P002 = 1
            // and P001 = 0, P002 = 2 leave movement unchanged. movement is not cleared in this
            // method, so its whole running value is added to battleRound at the end.
            for (int d = 0; d < battleDivision.Count; d++) {
                if (battleDivision[d].ENABLE) {
                    for (int u = 0; u < battleDivision[d].unit.Count; u++) {
                        if (battleDivision[d].CheckAlive(u)) {
                            movement += battleDivision[d].unit[u].work.CalcP001[0];
                            movement -= battleDivision[d].unit[u].work.CalcP002[0];

                            if (battleDivision[d].unit[u].work.CalcP001[0] > 0) {
                                // FindIndex keeps each panel code at most once in the side's panel
                                // list, however many units trigger it.
                                if (panelLists[battleDivision[d].DOMINIONS].FindIndex(a => a == "P001") == -1) {
                                    panelLists[battleDivision[d].DOMINIONS].Add("P001");
                                }
                            }
                            if (battleDivision[d].unit[u].work.CalcP002[0] > 0) {
                                if (panelLists[battleDivision[d].DOMINIONS].FindIndex(a => a == "P002") == -1) {
                                    panelLists[battleDivision[d].DOMINIONS].Add("P002");
                                }
                            }
                        }
                    }
                }
            }
            // The accumulated movement is added to the round counter in a single step after all
            // units are read.
            gamedata.battleRound += movement;
        }

        public void InitStatusDivisionAll() {
            //能力値リセット
            StatusDivisionAll();
            //開戦前処理
            divisionField[0].ExecSkillD(BTL_Player);
            // The stat reset must come first. divisionField[0] then runs the pre-battle D skills
            // for the player list, and divisionField[1] does the same for the enemy list.
            divisionField[1].ExecSkillD(BTL_Enemy);
        }
        /// <summary>
        /// 当ラウンド開始時の初期化
        /// </summary>
        public void ProcSkillQ() {
            for (int d = 0; d < battleDivision.Count; d++) {
                //隊員の人数を検索
                if (battleDivision[d].CheckUnit() > 0) {
                    // Only divisions with at least one unit run their Q skills. The shift each one
                    // returns is stored in shift[d] and then applied to that same division's
                    // layout.
                    shift[d] = battleDivision[d].ExecSkillQ();
                    battleDivision[d].ShiftDivs(shift[d]);
                }
            }
        }
        /// <summary>
        /// Ｌ１Ｍ１Ｎ１戦闘単位参加者リスト初期化
        /// </summary>
        public void BTL_InitCalcL1M1N1() {
            // Only battleDivision slots 0 and 1 are rebuilt here.
            battleDivision[0].BTL_InitCalcL1M1N1();
            battleDivision[1].BTL_InitCalcL1M1N1();
        }
        /// <summary>
        /// 術師用のダメージ係数倍繰り返し処理し端数補てん
        /// </summary>
        public void BTL_InitCalcCE() {
            CDebug.Logx(CDEnum.BTL, "対術増幅系初期化");
            // As with the L1M1N1 setup above, only slots 0 and 1 are initialised.
            battleDivision[0].BTL_InitCalcCE();
            battleDivision[1].BTL_InitCalcCE();
        }

        public void BackUpDivision() {
            // Replaces the whole backup set with six fresh entries before copying, so units from
            // an earlier backup are not kept. The loop bound comes from divs.Count, while the data
            // is copied from unit[u].
            battleDivisionBackup = DataSetDef.SetInitialize<UnitBackUp>(6);
            for (int i = 0; i < battleDivision.Count; i++) {
                for (int u = 0; u < battleDivision[i].divs.Count; u++) {
                    if (battleDivision[i].CheckUnit(u)) {
                        battleDivisionBackup[i].unit[u].Set(battleDivision[i].unit[u]);
                    }
                }
            }
        }
        public void BackUpHpNow() {
            for (int i = 0; i < battleDivision.Count; i++) {
                for (int u = 0; u < battleDivision[i].divs.Count; u++) {
                    if (battleDivision[i].CheckUnit(u)) {
                        // Writes into the list created by BackUpDivision, so that method must have
                        // run first. Only hp.now is refreshed, and every other backed-up field
                        // keeps its earlier value.
                        battleDivisionBackup[i].unit[u].hp.now = battleDivision[i].unit[u].HP;
                    }
                }
            }
        }

        //***************************** 
        // 初期化後　隊員スキル攻撃処理を含む能力値計算 
        //***************************** 
        public int InitStatusBattleInitSkillExecCalc() {
            CDebug.Logx(CDEnum.BTL, "初期化スキル");

            for (int d = 0; d < battleDivision.Count; d++) {
                if (battleDivision[d].ENABLE) {
                    for (int u = 0; u < battleDivision[d].divs.Count; u++) {
                        if (battleDivision[d].CheckAlive(u)) {
                            // Runs the battle-init skill pass for every alive unit in enabled
                            // divisions. The method always returns 0.
                            battleDivision[d].unit[u].skills.skills.BattleInitSkillExecCalc(battleDivision[d].unit[u]);
                        }
                    }
                }
            }
            return 0;
        }
        //***************************** 
        // 初期化後２　隊員スキル攻撃処理を含む能力値計算 
        //***************************** 
        public int InitStatusBattleInitSkillExecCalc2() {
            CDebug.Logx(CDEnum.BTL, "初期化スキル２");

            for (int d = 0; d < battleDivision.Count; d++) {
                if (battleDivision[d].ENABLE) {
                    for (int u = 0; u < battleDivision[d].divs.Count; u++) {
                        if (battleDivision[d].CheckAlive(u)) {
                            // Second battle-init pass, using the same unit filter as the first. It
                            // also always returns 0.
                            battleDivision[d].unit[u].skills.skills.BattleInitSkillExecCalc2(battleDivision[d].unit[u]);
                        }
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// 計算時系スキル
        /// </summary>
        public void InitAllTimingSkillExecCalc() {
            CDebug.Logx(CDEnum.BTL, "オール系スキル集計");

            // The L1M1N1 participant lists of every division with units are rebuilt in a separate
            // loop first. As a result, all lists are ready before any division starts aggregating
            // skills in the loop below.
            for (int d = 0; d < battleDivision.Count; d++) {
                if (battleDivision[d].CheckUnit() > 0) {
                    battleDivision[d].BTL_InitCalcL1M1N1();
                }
            }

            for (int d = 0; d < battleDivision.Count; d++) {
                // For each enabled division, the curse skills are computed first, then the
                // Passive1 assist skills with the 計算 timing are aggregated, then those with the
                // オール timing, and last the division's own all-timing skills are run against the
                // opposing side.
                if (battleDivision[d].ENABLE) {
                    //キャストの呪法スキルを計算
                    battleDivision[d].AllBattleCalcTimingSkillExecCalc();
                    //キャストの計算時スキルを集計
                    battleDivision[d].AssistSkillExecCalc(SkillConfig.SkillBase.SkillHierarchy.Passive1, SkillConfig.SkillBase.SkillTiming.計算);
                    //キャストのオール系スキルを集計
                    battleDivision[d].AssistSkillExecCalc(SkillConfig.SkillBase.SkillHierarchy.Passive1, SkillConfig.SkillBase.SkillTiming.オール);
                    //キャストの師団のスキル計算/＊＊＊＊アシスト付き
                    int k = d < DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE ? 0 : 1;
                    // Divisions whose index is below the one-side count belong to the player side
                    // and are passed the enemy list. For example, if that count is 3, d = 4 gives
                    // k = 1 and is passed BTL_Player.
                    battleDivision[d].AllTimingSkillExecCalc(k == 0 ? BTL_Enemy : BTL_Player);
                }
            }
        }

        /// <summary>
        /// Only dd rebuilds its participant lists and computes its curse skills, but the assist
        /// aggregation is rerun for every enabled division on both sides.
        /// </summary>
        public void InitAllTimingSkillExecCalc(DataSet.DivisionData dd) {
            CDebug.Logx(CDEnum.BTL, "オール系スキル集計（師団単位） CheckUnit() = " + dd.CheckUnit() + "ENABLE = " + dd.ENABLE.ToString());

            if (dd.CheckUnit() > 0) {
                dd.BTL_InitCalcL1M1N1();
            }

            if (dd.ENABLE) {
                CDebug.Logx(CDEnum.BTL, "オール系スキル集計（師団単位） " + dd.unique + " 計算時スキル集計");
                //キャストの呪法スキルを計算
                dd.AllBattleCalcTimingSkillExecCalc();
                //全陣営
                for (int d = 0; d < battleDivision.Count; d++) {
                    if (battleDivision[d].ENABLE) {
                        CDebug.Logx(CDEnum.BTL, "オール系スキル集計（師団単位） " + battleDivision[d].unique + " アシスト：計算時スキル集計＆アシスト：オール系スキル集計");
                        //キャストの計算時スキルを集計
                        battleDivision[d].AssistSkillExecCalc(SkillConfig.SkillBase.SkillHierarchy.Passive1, SkillConfig.SkillBase.SkillTiming.計算);
                        //キャストのオール系スキルを集計
                        battleDivision[d].AssistSkillExecCalc(SkillConfig.SkillBase.SkillHierarchy.Passive1, SkillConfig.SkillBase.SkillTiming.オール);
                    }
                }

                CDebug.Logx(CDEnum.BTL, "オール系スキル集計（師団単位） " + dd.unique + " オール系スキル集計");

                List<DataSet.DivisionData> e, f;
                // e is the side opposing dd and f is dd's own side.
                if (dd.PLAYER) {
                    e = BTL_Enemy;
                    f = BTL_Player;
                }
                else {
                    e = BTL_Player;
                    f = BTL_Enemy;
                }

                // g is the opposing division found at dd's own position. Both dd and g rerun their
                // all-timing skills, so the effects between this facing pair are refreshed in both
                // directions.
                DataSet.DivisionData g = e[GetDivisionLocation(dd)];
                dd.AllTimingSkillExecCalc(e);
                g.AllTimingSkillExecCalc(f);
            }
        }

        public void InitAllTimingSkillExecCalc(DataSet.DivisionData dd, DataSet.UnitData ud) {
            CDebug.Logx(CDEnum.BTL, "オール系スキル集計（師団単位）");

            if (dd.CheckUnit() > 0) {
                dd.BTL_InitCalcL1M1N1();
            }

            if (dd.ENABLE) {
                //キャストの呪法スキルを計算
                dd.AllBattleCalcTimingSkillExecCalc(ud);
                //全陣営
                for (int d = 0; d < battleDivision.Count; d++) {
                    if (battleDivision[d].ENABLE) {
                        //キャストの計算時スキルを集計
                        battleDivision[d].AssistSkillExecCalc(SkillConfig.SkillBase.SkillHierarchy.Passive1, SkillConfig.SkillBase.SkillTiming.計算);
                        //キャストのオール系スキルを集計
                        battleDivision[d].AssistSkillExecCalc(SkillConfig.SkillBase.SkillHierarchy.Passive1, SkillConfig.SkillBase.SkillTiming.オール);
                    }
                }

                List<DataSet.DivisionData> e, f;
                if (dd.PLAYER) {
                    e = BTL_Enemy;
                    f = BTL_Player;
                }
                else {
                    e = BTL_Player;
                    f = BTL_Enemy;
                }

                DataSet.DivisionData g = e[GetDivisionLocation(dd)];
                dd.AllTimingSkillExecCalc(e);
                g.AllTimingSkillExecCalc(f);
            }
        }

        /// <summary>
        /// 計算時系スキル
        /// </summary>
        public void AllBattleCalcTimingSkillExecCalc() {
            var time = Time.realtimeSinceStartup;

            // Every enabled division computes its curse skills before any assist aggregation
            // starts. Only the 計算 timing is aggregated here; the オール timing is not.
            for (int d = 0; d < battleDivision.Count; d++) {
                if (battleDivision[d].ENABLE) {
                    //キャストの呪法スキルを計算
                    battleDivision[d].AllBattleCalcTimingSkillExecCalc();
                }
            }
            for (int d = 0; d < battleDivision.Count; d++) {
                if (battleDivision[d].ENABLE) {
                    //キャストの計算時スキルを集計
                    battleDivision[d].AssistSkillExecCalc(SkillConfig.SkillBase.SkillHierarchy.Passive1, SkillConfig.SkillBase.SkillTiming.計算);
                }
            }

            time = Time.realtimeSinceStartup - time;
            CDebug.Logx(CDEnum.BTL, "--[計算時スキル処理時間：" + time.ToString("0.00000") + "]");
        }
        /// <summary>
        /// 計算時系スキル
        /// </summary>
        public void AllBattleCalcTimingSkillExecCalc(DataSet.DivisionData dd) {
            if (dd.ENABLE) {
                //キャストの呪法スキルを計算
                dd.AllBattleCalcTimingSkillExecCalc();
                //全陣営
                List<DataSet.DivisionData> divs;
                // The assist aggregation covers dd's own side only. The loop checks no ENABLE
                // flag, so every division in that side's list is aggregated.
                divs = dd.PLAYER ? BTL_Player : BTL_Enemy;
                for (int i = 0; i < divs.Count; i++) {
                    //キャストの計算時スキルを集計
                    divs[i].AssistSkillExecCalc(SkillConfig.SkillBase.SkillHierarchy.Passive1, SkillConfig.SkillBase.SkillTiming.計算);
                }
            }
        }

        /// <summary>
        /// 軍団系スキル処理
        /// </summary>
        public void InitLegionAllTimingSkillExecCalc() {
            CDebug.Logx(CDEnum.BTL, "レギオン系スキル");

            // Every enabled division resets its legion state before any division applies legion
            // skills, so no division builds on a stale reset.
            for (int d = 0; d < battleDivision.Count; d++) {
                if (battleDivision[d].ENABLE) {
                    battleDivision[d].BTL_InitCalcLegion();
                }
            }

            for (int d = 0; d < battleDivision.Count; d++) {
                if (battleDivision[d].ENABLE) {
                    int k = d < DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE ? 0 : 1;
                    // Uses the same side split as InitAllTimingSkillExecCalc: lower indices aim at
                    // the enemy list and higher ones at the player list.
                    battleDivision[d].LegionAllTimingSkillExecCalc(k == 0 ? BTL_Enemy : BTL_Player);
                }
            }
        }

        /// <summary>
        /// 軍団系スキルリセット
        /// </summary>
        /// <param name="ud"></param>
        public void CheckLegionDeathUnit(DataSet.UnitData ud) {
            // When the unit carries a legion skill, the full legion pass runs again for every
            // division, not just for this unit's division.
            if (ud.CheckLegionSkill()) {
                InitLegionAllTimingSkillExecCalc();
            }
        }

        /// <summary>
        /// 戦闘用ターゲットリストを作成
        /// </summary>
        public void CreateTargetList(List<DataSet.DivisionData> pleg, List<DataSet.DivisionData> eleg) {
            // Counts the enabled divisions on each side. legionCount[0] holds the player count and
            // legionCount[1] the enemy count.
            List<int> legionCount = DataSetDef.SetInitialize<int>(2, 0);
            for (int p = 0; p < pleg.Count; p++) {
                if (pleg[p].ENABLE) {
                    legionCount[0]++;
                }
            }
            for (int e = 0; e < eleg.Count; e++) {
                if (eleg[e].ENABLE) {
                    legionCount[1]++;
                }
            }

            CDebug.Logx(CDEnum.BTL, "ターゲットリスト作成　" + "自軍師団数：" + legionCount[0] + " 敵軍師団数：" + legionCount[1]);

            //通常処理
            Player2EnemyTargetList = DataSetDef.SetInitialize<int>(legionCount[0], -1);
            // Both lists start filled with -1 and are sized from those counts. SetTaegrtList then
            // reads them by position in BTL_Player and BTL_Enemy. A -1 entry converts to [0, -1],
            // because C# integer division truncates toward zero.
            Enemy2PlayerTargetList = DataSetDef.SetInitialize<int>(legionCount[1], -1);
            SetTaegrtList();
            CDebug.Logx(CDEnum.BTL, "自軍 -> 敵軍：" + String.Join("/", Player2EnemyTargetList.ConvertAll<string>(a => a.ToString()).ToArray()));
            CDebug.Logx(CDEnum.BTL, "敵軍 -> 自軍：" + String.Join("/", Enemy2PlayerTargetList.ConvertAll<string>(a => a.ToString()).ToArray()));
        }

        /// <summary>
        /// ターゲットを陣営変動に応じて再配置
        /// </summary>
        public void SetTaegrtList() {

            CDebug.Logx(CDEnum.BTL, "現在のターゲット");
            CDebug.Logx(CDEnum.BTL, "　自軍 -> 敵軍：" + String.Join("/", Player2EnemyTargetList.ConvertAll<string>(a => a.ToString()).ToArray()));
            CDebug.Logx(CDEnum.BTL, "　敵軍 -> 自軍：" + String.Join("/", Enemy2PlayerTargetList.ConvertAll<string>(a => a.ToString()).ToArray()));

            for (int p = 0; p < BTL_Player.Count; p++) {
                if (BTL_Player[p].CheckUnit() > 0) {
                    // Player-side targets store enemy divisions as global numbers 3–5, so 3 is
                    // subtracted to get an index into BTL_Enemy. For example, 20 gives [3, 2], and
                    // after the subtraction [0, 2].
                    List<int> tmp = ConvertLocalLocation(Player2EnemyTargetList[p]);
                    tmp[0] -= 3;
                    //配下師団を調査
                    var udata = BTL_Player[p].CheckTargetDivUnit(BTL_Enemy, p, tmp[0], tmp[1]);
                    //敵全体ナンバー化
                    Player2EnemyTargetList[p] = (udata[0] + 3) * 6 + udata[1];

                    CDebug.Logx(CDEnum.BTL, "新ターゲット選定　【自軍⇨敵軍】：" + Player2EnemyTargetList[p]);
                }
            }

            for (int e = 0; e < BTL_Enemy.Count; e++) {
                if (BTL_Enemy[e].CheckUnit() > 0) {
                    List<int> tmp = ConvertLocalLocation(Enemy2PlayerTargetList[e]);
                    //配下師団を調査
                    var udata = BTL_Enemy[e].CheckTargetDivUnit(BTL_Player, e, tmp[0], tmp[1]);
                    //味方全体ナンバー化
                    Enemy2PlayerTargetList[e] = (udata[0]) * 6 + udata[1];
                    CDebug.Logx(CDEnum.BTL, "新ターゲット選定　【敵軍⇨自軍】：" + Enemy2PlayerTargetList[e]);
                }
            }
        }
        public void SetEnemyTarget(int current, int target, int unit) {

            // In collective mode every player division gets the same target. Otherwise only the
            // division at index current is changed.
            if (view.collective) {
                for (int p = 0; p < Player2EnemyTargetList.Count; p++) {
                    Player2EnemyTargetList[p] = (target) * 6 + unit;
                }
            }
            else {
                Player2EnemyTargetList[current] = target * 6 + unit;
            }

            CDebug.Logx(CDEnum.BTL, "Player2EnemyTargetList[" + current + "]=" + Player2EnemyTargetList[current]);
        }
        public int GetPlayer2EnemyTarget(int d) {
            // Subtracts the global base number of the enemy division facing d, which is d + 3. For
            // example, d = 0 with a stored target of 20 gives unit 2. With d = 1 and the same 20
            // the result is -4, so the value is a unit index only when the target is the facing
            // division.
            return (Player2EnemyTargetList[d] - ((d + 3) * 6));
        }
        //****************************** 
        // 戦闘スキルをイニシャライズ 
        //****************************** 
        public void RoundBattleSkillInitialize() {
        }
        //****************************** 
        // 戦闘を停止させるくらい人が全滅しているかどうか 
        //****************************** 
        public bool CheckAllDeath() {
            List<bool> btlP = new List<bool>();
            List<bool> btlE = new List<bool>();

            for (int i = 0; i < 3; i++) {
                // Only non-null player slots 0–2 are checked. Each one records true when it has no
                // alive units left.
                if (!battleDivision[i].IsNull()) {
                    var alivelist = battleDivision[i].GetAliveUnitData();
                    CDebug.Logx(CDEnum.BTL, "自軍全滅チェック[" + i + "]=" + alivelist.Count);
                    btlP.Add(alivelist.Count == 0);
                }
            }

            for (int d = 3; d < 6; d++) {
                if (!battleDivision[d].IsNull()) {
                    var alivelist = battleDivision[d].GetAliveUnitData();
                    CDebug.Logx(CDEnum.BTL, "敵軍全滅チェック[" + d + "]=" + alivelist.Count);
                    btlE.Add(alivelist.Count == 0);
                }
            }
            // The battle goes on only while both sides have at least one checked slot with living
            // units. A side with no non-null slots leaves an empty list, and Contains(false) is
            // then false, so that side counts as wiped out.
            if (btlE.Contains(false) && btlP.Contains(false)) {
                CDebug.Logx(CDEnum.BTL, "全滅してない");
                return false;
            }

            CDebug.Logx(CDEnum.BTL, "全滅した");
            return true;
        }
        /// <summary>
        /// 全体ナンバーから陣営と隊員に変換
        /// </summary>
        /// <param name="u"></param>
        /// <returns></returns>
        public List<int> ConvertLocalLocation(int u, bool localDiv = false) {
            List<int> ret = new List<int> { -1, -1 };
            // For example, u = 28 gives division 4 and unit 4. With localDiv set, the division is
            // folded into 0–2, so the result becomes [1, 4].
            ret[0] = u / 6; //陣営
            ret[1] = u - (ret[0] * 6); //部隊
            if (localDiv) {
                ret[0] %= 3;
            }
            return ret;
        }
        /// <summary>
        /// 隊員番号から全体ナンバーに変換
        /// </summary>
        public int ConvertGlobalLocation(int d, int u) {
            // Inverse of ConvertLocalLocation without localDiv: division 4 and unit 4 give 28
            // again.
            return (d * 6 + u);
        }
        /// <summary>
        /// 軍団数を取得
        /// </summary>
        /// <returns></returns>
        public List<int> GetLegionCount() {
            List<int> ret = DataSetDef.SetInitialize<int>(2, 0);
            // Reads the fixed slots 0–5, so battleDivision must hold at least six entries. Null
            // slots are skipped on each side.
            for (int d = 0; d < 6; d++) {
                if (d < 3 && battleDivision[d] != null) {
                    ret[0]++;
                }
                if (d > 2 && battleDivision[d] != null) {
                    ret[1]++;
                }
            }
            return ret;
        }
        #endregion

        void Start() {
            // Unity calls Start once before the first frame in which this component updates.
            battleStartFlg = true;
        }
        #region 演習の後処理
        /// <summary>
        /// 演習中の演習報酬取得
        /// </summary>
        public void RewardSkill() {
            for (int d = 0; d < this.BTL_Player.Count; d++) {
                // Each player division pays out its own battle-reward skills. Enemy divisions are
                // not processed.
                this.BTL_Player[d].SkillBattlePay();
            }
        }
        #endregion

        #region 戦闘の後処理(戦果チェックと宝物ドロップ判定)
        /// <summary>
        /// 戦果チェック
        /// </summary>
        /// <returns></returns>
        public int CheckResult(DataSetDef.ENUM_RESULT res) {
            CDebug.Logx(CDEnum.BTL, "結果：" + res);

            // Result codes: skip victory is -3, enemy retreat is 3, and the strength ratio below
            // gives -1, -2, 1 or 2. missionBattleDatas[1] counts the -1 and -2 results, and
            // missionBattleDatas[2] counts the codes 3, 1 and 2.
            switch (res) {
                //スキップ
                case DataSetDef.ENUM_RESULT.skip勝利:
                        // A skip victory zeroes the HP of every enemy division and does not call
                        // EnemyDefeatCount.
                        gamedata.battleData.result = -3;
                        for (int d = 0; d < this.BTL_Enemy.Count; d++) {
                            this.BTL_Enemy[d].HP0All();
                        }
                    break;
                //戦果　敵軍撤退
                case DataSetDef.ENUM_RESULT.撤退:
                    gamedata.battleData.result = 3;
                    EnemyDefeatCount();
                    gamedata.missionBattleDatas[2]++;
                    break;
                //通常戦闘結果
                default:

                    double double1 = divisions.GetDifference(this.BTL_Player, this.BTL_Enemy);

                    CDebug.Logx(CDEnum.BTL, "勢力値：" + double1);

                    // For example, a ratio of 0.7 gives -2. A ratio of exactly 0.0 gives 1. A
                    // ratio of 0.3 gives 2. A ratio of -0.2 also gives 2, and in that case the
                    // enemy HP is also set by HP1All.
                    if (double1 >= 1.0) {
                        gamedata.battleData.result = -1; EnemyDefeatCount();
                        gamedata.missionBattleDatas[1]++;
                    }
                    else if (double1 >= 0.5) {
                        gamedata.battleData.result = -2; EnemyDefeatCount();
                        gamedata.missionBattleDatas[1]++;
                    }
                    else if (double1 == 0.0) {
                        gamedata.battleData.result = 1; EnemyDefeatCount();
                        gamedata.missionBattleDatas[2]++;
                    }
                    else {
                        gamedata.battleData.result = 2; EnemyDefeatCount();
                        gamedata.missionBattleDatas[2]++;
                        if (double1 < 0.0) {
                            for (int d = 0; d < this.BTL_Enemy.Count; d++) {
                                this.BTL_Enemy[d].HP1All();
                            }
                        }
                    }
                    break;
            }
            // The enemy's first entry and the result code are appended as a pair, so resultBattle
            // grows by two elements for each call.
            gamedata.resultBattle.Add(gamedata.battleData.enemy[0]);
            gamedata.resultBattle.Add(gamedata.battleData.result);

            CDebug.Logx(CDEnum.BTL, "戦果チェック：" + gamedata.battleData.result);
            return gamedata.battleData.result;
        }
        /// <summary>
        /// みんなだいすき撃破数カウント
        /// </summary>
        void EnemyDefeatCount() {
            for (int d = 0; d < this.BTL_Enemy.Count; d++) {
                // Adds one to the kill count for each enemy division whose DEATHALL flag is set.
                if (this.BTL_Enemy[d].DEATHALL) {
                    gamedata.missionBattleDatas[0]++;
                }
            }
        }
        /// <summary>
        /// メダル入手判定
        /// </summary>
        /// <returns></returns>
        public List<DataSet.ItemData> CheckMedallionList0() {
            // Picks the items with equipType id 17 and rarity 0. Unlike CheckMedallionList, it
            // does not filter on the open flag.
            List<DataSet.ItemData> dataSet = itemDC.FindAll(a => a.equipType.id == 17);
            return dataSet = dataSet.FindAll(a => a.rare == 0);
        }
        /// <summary>
        /// メダル入手判定
        /// </summary>
        /// <returns></returns>
        public List<DataSet.ItemData> CheckMedallionList() {
            List<DataSet.ItemData> dllist = new List<DataSet.ItemData>();

            for (int i = 0; i < DataSetDef.ITEM_RARE_COUNT; i++) {
                if (DataSetDef.REM_MEDALLION_LISTRATE[i] > -1) {
                    // The chance for a tier is half of player division 0's CalcR003[0] plus that
                    // tier's base rate. For example, 40 / 2 + 10 = 30, which passes when Rand100
                    // is below 30. A tier with a rate of -1 is never rolled.
                    int num = battleDivision[0].work.CalcR003[0] / 2 + DataSetDef.REM_MEDALLION_LISTRATE[i];

                    if (num >= 100 || num > DataSetDef.Rand100()) {
                        // A passing tier adds every open item of that rarity, so one success can
                        // add many candidate items.
                        List<DataSet.ItemData> ddlist = itemDC.FindAll(a => a.equipType.id == 17 && a.rare == i && a.open);
                        dllist.AddRange(ddlist);
                    }
                }
            }
            return dllist;
        }
        /// <summary>
        /// ドロップ判定
        /// </summary>
        /// <returns></returns>
        public List<string> CheckMedallion() {
            List<string> itemDrop = new List<string>();
            CDebug.Logx(CDEnum.BTL, "＋＋＋メダルドロップ判定＋＋＋");

            // The rare-zero medal count is 0 or 1: it is 1 when the square root of (difficulty +
            // 1) × 2.5 is at least the random draw. For example, difficulty 3 gives about 3.16, so
            // a draw of 3 passes and a draw of 4 fails. An event battle adds one more medal.
            int mcnt = Math.Sqrt((gamedata.difficulty + 1) * 2.5) >= UnityEngine.Random.Range(DataSetDef.MIN_MEDALLION_RATE, DataSetDef.MAX_MEDALLION_RATE) ? 1 : 0;
            int eventBattle = this.gamedata.eventBattle ? 1 : 0;
            mcnt += eventBattle;
            float dif = gamedata.difficulty + gamedata.difficulty2;
            // Uses the player division with the highest CalcR003[0]. For example, a value of 250
            // with dif = 5 gives 2 + 2 = 4 rolls, because the square root of 5 is truncated to 2.
            int ncnt = TopTreasurehunterSelection().work.CalcR003[0] / 100 + (int)Math.Sqrt(dif);
            CDebug.Logx(CDEnum.BTL, "　eventBattle＝" + eventBattle);
            CDebug.Logx(CDEnum.BTL, "　dif＝" + dif);

            List<DataSet.ItemData> medals = CheckMedallionList0();
            if (medals.Count > 0) {
                CDebug.Logx(CDEnum.BTL, "　mcnt＝" + mcnt);
                for (int m = 0; m < mcnt; m++) {
                    itemDrop.Add(medals[UnityEngine.Random.Range(0, medals.Count)].id);
                }
            }

            medals = CheckMedallionList();
            CDebug.Logx(CDEnum.BTL, "　メダルリスト" + String.Join("/", medals.ConvertAll<string>(a => a.name).ToArray()));

            if (medals.Count > 0) {
                CDebug.Logx(CDEnum.BTL, "　ncnt＝" + ncnt);
                for (int n = 0; n < ncnt; n++) {
                    int cat = DataSetDef.Rand100();
                    CDebug.Logx(CDEnum.BTL, " 50 < " + cat);
                    // Each of the ncnt rolls adds one random medal from the rolled tiers when
                    // Rand100 is below 50.
                    if (cat < 50) {
                        itemDrop.Add(medals[UnityEngine.Random.Range(0, medals.Count)].id);
                    }
                }
            }

            foreach (string s in itemDrop) {
                // Each dropped id raises that item's max by one. Ids missing from DicId are
                // skipped, and a duplicate id raises max once per occurrence.
                if (itemDC.DicId.ContainsKey(s)) {
                    itemDC.DicId[s].max++;
                }
            }
            return itemDrop;
        }
        /// <summary>
        /// 残魂生成
        /// </summary>
        /// <returns></returns>
        public string MakeIngot(int rareNo) {
            DataSet.ItemDrop idrop=new DataSet.ItemDrop();
            // A new ItemDrop is created on every call and builds the ingot id for the given rarity
            // number.
            return idrop.MakeIngotID(rareNo);
        }
        public List<string> CheckCrushMoney() {
            List<int> ingotcnt = DataSetDef.SetInitialize<int>(DataSetDef.ITEM_RARE_COUNT, 0);
            List<string> ingotId = new List<string>();

            for (int i = 0; i < BTL_Player.Count; i++) {
                for (int r = 0; r < DataSetDef.ITEM_RARE_COUNT; r++) {
                    // Each player division makes CalcR004[r] separate rolls for tier r. Each roll
                    // succeeds when that tier's rate is above Rand100.
                    for (int s = 0; s < BTL_Player[i].work.CalcR004[r]; s++) {
                        if (DataSetDef.REM_CRUSHMONEY_RATE[r] > DataSetDef.Rand100()) {
                            ingotcnt[r]++;
                        }
                    }
                }
            }

            for (int r = 0; r < DataSetDef.ITEM_RARE_COUNT; r++) {
                for (int i = 0; i < ingotcnt[r]; i++) {
                    // Rarity is passed as r + 1, so tier 0 asks MakeIngot for rarity 1. The ids
                    // are then opened through ItemOpenAdd before being returned.
                    ingotId.Add(MakeIngot(r + 1));
                }
            }
            ItemOpenAdd(ingotId);
            return ingotId;
        }
        /// <summary>
        /// 残魂売却
        /// </summary>
        /// <param name="retlst"></param>
        public void AutoSale(List<string> retlst) {
            foreach (string s in retlst) {
                // Only items with equipType id 13 are sold, each for a quarter of its price,
                // truncated.
                if (itemDC.DicId.ContainsKey(s) && itemDC.DicId[s].equipType.id == 13) {
                    saleIngot += (int)(itemDC.DicId[s].price / 4f);
                }
            }
            // saleIngot is not cleared here, so any earlier value is included before halving. For
            // example, prices of 100 and 50 from zero give 25 + 12 = 37, halved to 18, which is
            // then added to resource 3.
            saleIngot = (int)(saleIngot / 2f);
            force.resource[3].now += saleIngot;
        }
        #endregion

        #region 資源計算
        //////////////////
        ///資源計算
        //////////////////
        /// <summary>
        /// 支払いを合計
        /// </summary>
        /// <returns></returns>
        public List<int> TotalPayment() {
            // With no argument, the wages of the player side are totalled.
            return TotalPayment(BTL_Player);
        }
        /// <summary>
        /// 支払いを合計
        /// </summary>
        /// <returns></returns>
        public List<int> TotalPayment(List<DataSet.DivisionData> divisions) {
            // Slots 0–3 hold the amounts paid from each resource. Each division's five values are
            // combined into the running total with the 加算 mode of SetList2List.
            List<int> sumPay = new List<int> { 0, 0, 0, 0, 0 };
            for (int d = 0; d < divisions.Count; d++) {
                sumPay = DataSetDef.SetList2List(sumPay, PaymentProc(divisions[d]), DataSetDef.ENUM_SETPOWVAL.加算);
            }
            return sumPay;
        }

        private List<int> PaymentProc(DataSet.DivisionData dd) {
            List<int> sumPay = new List<int> { 0, 0, 0, 0, 0 };

            if (dd.CheckUnit() > 0) {
                // R005 is computed first because its result is the input to each unit's Payment.
                dd.SkillR005ExecCalc();

                CDebug.Logx(CDEnum.BTL, "資源工面：" + dd.work.CalcR005[0]);

                //支払い額計算
                for (int i = 0; i < dd.divs.Count; i++) {
                    if (dd.CheckUnit(i)) {

                        DataSet.UnitData ud = dd.unit[i];

                        //報酬額計算
                        int reward = ud.Payment(dd.work.CalcR005[0]);

                        // A unit with pay of -1 is not paid.
                        if (ud.pay > -1) {
                            // The unit is paid from its own resource when that resource can cover
                            // the whole reward. Otherwise resource 3 is used when it can cover the
                            // whole amount.
                            if (force.resource[ud.pay].now >= reward) {
                                force.resource[ud.pay].now -= reward;
                                sumPay[ud.pay] += reward;
                            }
                            else if (force.resource[3].now >= reward) {
                                force.resource[3].now -= reward;
                                sumPay[3] += reward;
                            }
                            else {
                                CDebug.Logx(CDEnum.BTL, "忠誠減少：" + (ud.loyalty - reward) + "= 忠誠値:" + ud.loyalty + " - 報酬値：" + reward);
                                // When neither resource can cover the reward, loyalty drops by a
                                // fixed 15 whatever the reward is, the unit is force-rejected, and
                                // slot 4 is set to 1 as a flag rather than a sum.
                                ud.loyalty -= 15;
                                ud.ForcedReject();
                                sumPay[4] = 1;
                            }
                        }
                    }
                }
            }
            CDebug.Logx(CDEnum.BTL, "給与合計：" + String.Join("/", sumPay.ConvertAll<string>(a => a.ToString()).ToArray()));
            return sumPay;
        }
        #endregion

        /// <summary>
        /// 最財宝の師団を判定
        /// </summary>
        /// <returns></returns>
        DataSet.DivisionData TopTreasurehunterSelection() {
            // A fresh DivisionData is the starting baseline. A player division replaces it only
            // with a strictly higher CalcR003[0], so ties keep the earlier division. If no
            // division beats the baseline, the fresh DivisionData is returned.
            DataSet.DivisionData top = new DataSet.DivisionData();
            for (int d = 0; d < BTL_Player.Count; d++) {
                if (BTL_Player[d].CheckUnit() > 0 && BTL_Player[d].work.CalcR003[0] > top.work.CalcR003[0]) {
                    top = this.BTL_Player[d];
                }
            }
            return top;
        }
    }
}
