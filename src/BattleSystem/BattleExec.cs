/*
 * Turns battle state into the text tags the battle view plays, and for plain attacks it also
 * computes and applies damage. InitBattleUnit runs BattleCalc's setup in a fixed order, records
 * each division's starting HP and emits the opening tags. During play the other public methods
 * build action, update and field tags, and at the end CreateResultTag and then FinalBattleTag
 * summarise the battle. Unit numbers are encoded as d * 6 + u (division index and slot), and
 * screen positions as DOMINIONS * 6 + u. State kept between calls covers the tactics effects, the
 * damage each unit has dealt for the MVP, the units downed by the current attack, and start and
 * end HP per division.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CoreSystem.SoundManager;
using DataSet;
using UnityEngine;

namespace BattleSystem
{
    /// <summary>
    /// 戦闘の実行クラス
    /// BattleCalc の計算結果から、BattleView が再生するタグ(OptionDecoder の Encode)を作る。
    /// 通常攻撃(SkillExecAttack)はダメージ計算と適用もここで行う。
    /// </summary>
    public class BattleExec : MonoBehaviour
    {
        /// <summary>
        /// 計算クラス
        /// </summary>
        [SerializeField]
        private BattleCalc calc;

        /// <summary>
        /// 戦闘コントロール
        /// </summary>
        [SerializeField]
        private BattleControl ctrl;

        /// <summary>
        /// 戦術の画面効果(パーティクル)[発動側, 受動側]
        /// </summary>
        private List<string> tacticsDisplay = new List<string>();

        /// <summary>
        /// 戦術の効果音[発動側, 受動側]
        /// </summary>
        private List<string> tacticsSound = new List<string>();

        /// <summary>
        /// この戦闘でユニットが与えたダメージの累計(MVP 選出用)
        /// </summary>
        private Dictionary<UnitData, int> dealtDamages = new Dictionary<UnitData, int>();

        /// <summary>
        /// 通常攻撃で倒れたユニット(攻撃の後に死亡判定を行う)
        /// </summary>
        private List<UnitData> downs = new List<UnitData>();

        /// <summary>
        /// 戦闘が終わった時の師団の[HP, 最大HP](経験値でレベルが上がる前。最終結果の記録に使う)
        /// </summary>
        private Dictionary<DivisionData, List<int>> resultHP = new Dictionary<DivisionData, List<int>>();

        /// <summary>
        /// 戦闘が始まった時の師団のHP(被害・戦果はこれから戦闘後のHPを引いたもの)
        /// </summary>
        private Dictionary<DivisionData, int> startHP = new Dictionary<DivisionData, int>();

        /// <summary>
        /// Falls back to the BattleCalc on the same GameObject when none was assigned in the
        /// inspector, then caches it.
        /// </summary>
        private BattleCalc CALC => calc ?? (calc = GetComponent<BattleCalc>());

        /// <summary>
        /// Falls back to a scene-wide search for BattleControl and caches the result.
        /// </summary>
        private BattleControl CTRL => ctrl ?? (ctrl = FindObjectOfType<BattleControl>());

        private DataSet.GameData gamedata => UserDataSet.Save.gameData;

        /// <summary>
        /// The order of this list defines every d used in num = d * 6 + u and in the division tags.
        /// </summary>
        private List<DivisionData> battleDivision => CALC.battleDivision;

        #region 戦闘開始

        /// <summary>
        /// 戦闘師団を設定して初期計算を行い、戦場・ユニット・師団・フィールドの作成タグを作る
        /// </summary>
        public List<string> InitBattleUnit()
        {
            CDebug.Logx(CDEnum.BTL, "<b>BattleExec.InitBattleUnit</b>");
            // Cleared at battle start so MVP totals and tactics effects from an earlier battle on
            // this component do not carry over.
            dealtDamages.Clear();
            tacticsDisplay.Clear();
            tacticsSound.Clear();

            //師団配置・城壁・リーダー設定
            CALC.SetBattleData();
            //奇襲戦法(隊列ずらし)
            CALC.ProcSkillQ();
            //能力値と開戦前スキル
            CALC.InitStatusDivisionAll();
            // Setup steps run in this fixed order, and each step sees the state the earlier ones
            // left. Moving a step changes what the opening tags show.
            CALC.InitStatusBattleInitSkillExecCalc();
            CALC.InitStatusBattleInitSkillExecCalc2();
            CALC.StatusDivisionAll();
            //城壁・バリア・進出
            CALC.CalcField();
            CALC.CalcMovement();
            //目標と戦術
            CALC.CreateTargetList(CALC.BTL_Player, CALC.BTL_Enemy);
            CALC.SetPlayerTactics();
            CALC.SetEnemyTactics();
            CALC.InitTactics();
            // Backups are taken after tactics are initialised, so they capture the fully prepared
            // divisions.
            CALC.BackUpDivision();
            CALC.BackUpHpNow();
            // startHP is recorded after every opening skill and field step. HP changes made during
            // setup are therefore not counted as battle damage by DivisionDamage.
            startHP.Clear();
            foreach (DivisionData dd in battleDivision)
            {
                startHP[dd] = dd.HP;
            }

            List<string> tags = new List<string>();
            tags.Add(CreateGeographicTag());
            tags.AddRange(TagMake(false));
            tags.AddRange(CreateDivisionPlate());
            tags.Add("diviStatus");
            //戦場作成(BattleInit)はステータス作成(diviStatus)の終わりを待つので、その後に流す
            tags.Add(CreateRegistTag());
            tags.AddRange(SetFieldTag());
            // The opening tactics icons are sent without a cut-in.
            tags.Add(CreateTacticsEffectTag(CALC.tacticsEffectPanel, false));
            tags.Add("makeStart");
            tags.Add("open");
            return tags;
        }

        /// <summary>
        /// 戦場作成タグ
        /// </summary>
        private string CreateRegistTag()
        {
            RegistCode reg = new RegistCode();
            reg.arena = gamedata.battleData.baseName;
            reg.time = gamedata.weekTime.time;
            //奇襲戦法で隊列をずらされた師団
            for (int d = 0; d < battleDivision.Count; d++)
            {
                // A division is listed only when it has units and its shift entry is nonzero. For
                // example, shift [0, 1, 0, ...] with division 1 populated gives surprise = [1].
                if (battleDivision[d].CheckUnit() > 0 && CALC.shift[d] != 0)
                {
                    reg.surprise.Add(d);
                }
            }
            // Only the first image of the battlefield's terrain entry is used.
            reg.scenery = UserDataSet.geographDataSet[gamedata.battleData.battleField].image[0];
            //防衛戦(敵軍の襲撃)と後半章で曲を変える
            bool latter = gamedata.chapter >= DataSetDef.BGM_LATTER_CHAPTER;
            // attacker == 0 picks the plain tracks and any other value the E tracks. The latter
            // variant applies once chapter reaches BGM_LATTER_CHAPTER, which gives four possible
            // tracks.
            reg.music = gamedata.battleData.attacker == 0 ? (latter ? DataSetDef.STR_BGM2 : DataSetDef.STR_BGM1)
                                                          : (latter ? DataSetDef.STR_BGM2E : DataSetDef.STR_BGM1E);
            reg.voice = "";
            reg.sound = "";
            return reg.Encode();
        }

        /// <summary>
        /// 戦場の地象タグ
        /// </summary>
        private string CreateGeographicTag()
        {
            GeographicCode geo = new GeographicCode();
            geo.field = gamedata.battleData.battleField;
            geo.name = UserDataSet.geographDataSet[geo.field].name;
            return geo.Encode();
        }

        /// <summary>
        /// 全ユニットの立ち絵・ステータス作成タグ(remake:ラウンド終了時の作り直し)
        /// </summary>
        public List<string> TagMake(bool remake)
        {
            List<string> tags = new List<string>();
            // Per-side counts of populated divisions, indexed below by DOMINIONS.
            List<int> legion = LegionCount();
            for (int d = 0; d < battleDivision.Count; d++)
            {
                DivisionData dd = battleDivision[d];
                // Empty divisions and empty slots get no sprite tag.
                if (dd.CheckUnit() <= 0)
                {
                    continue;
                }
                for (int u = 0; u < dd.unit.Count; u++)
                {
                    if (!dd.CheckUnit(u))
                    {
                        continue;
                    }
                    UnitData ud = dd.unit[u];
                    UnitSpriteCode usc = new UnitSpriteCode();
                    // Division 4, slot 2 gives num 26.
                    usc.num = d * 6 + u;
                    usc.dominion = dd.DOMINIONS;
                    usc.index = ud.index;
                    usc.legion = legion[dd.DOMINIONS];
                    usc.name = ud.unique;
                    // The sprite and the icon both come from the first image1 entry, with
                    // different suffix arguments.
                    usc.image = BattleCalc.GetUnitImage(ud.unitDatas.image1[0], "bf");
                    usc.icon = BattleCalc.GetUnitImage(ud.unitDatas.image1[0], "ic");
                    usc.scenery = usc.image;
                    usc.job = ud.job;
                    usc.divine = new List<int>(ud.divine);
                    usc.hp = new List<int> { ud.HP, ud.MAXHP };
                    // Only the first four STATUS values are sent.
                    usc.status = ud.STATUS.GetRange(0, 4);
                    usc.ailment = ud.skills.skills.GetAilmentID();
                    // True when the division's leader slot equals this slot index.
                    usc.leader = dd.leader == u;
                    // Dead units still get a sprite, marked disabled.
                    usc.enable = !ud.DEATH;
                    // InitBattleUnit passes false; true rebuilds the sprites at the end of a
                    // round.
                    usc.remake = remake;
                    tags.Add(usc.Encode());
                }
            }
            return tags;
        }

        /// <summary>
        /// 陣営ごとの(ユニットのいる)師団数[自軍, 敵軍]
        /// </summary>
        private List<int> LegionCount()
        {
            // Index 0 counts player divisions and index 1 enemy divisions, each only if it holds
            // at least one unit.
            return new List<int> { CALC.BTL_Player.Count(a => a.CheckUnit() > 0), CALC.BTL_Enemy.Count(a => a.CheckUnit() > 0) };
        }

        /// <summary>
        /// 師団プレート(師団名・戦術名)タグ
        /// </summary>
        public List<string> CreateDivisionPlate()
        {
            List<string> tags = new List<string>();
            for (int d = 0; d < battleDivision.Count; d++)
            {
                DivisionData dd = battleDivision[d];
                if (dd.CheckUnit() <= 0)
                {
                    continue;
                }
                DiviPlateCode dpc = new DiviPlateCode();
                // Here legion is the division index d, unlike TagMake, where it is a per-side
                // division count.
                dpc.legion = d;
                dpc.dominion = dd.DOMINIONS;
                dpc.name = dd.unique;
                // Divisions without a tactic (null or empty id) keep the plate's default tactic
                // name and level.
                if (dd.tactics != null && !string.IsNullOrEmpty(dd.tactics.id))
                {
                    dpc.tactical = dd.tactics.name;
                    // Shows the tactic user's level, or 0 when that slot holds no unit.
                    dpc.level = dd.CheckUnit(dd.tactics.user) ? dd.unit[dd.tactics.user].LEVEL : 0;
                }
                tags.Add(dpc.Encode());
            }
            return tags;
        }

        #endregion

        #region フィールド・戦術効果

        /// <summary>
        /// フィールド情報タグ(全師団のフォースを更新)
        /// </summary>
        public List<string> SetFieldTag()
        {
            // A null marker list means force and alignment are refreshed for every division.
            return SetFieldTag(null);
        }

        /// <summary>
        /// フィールド情報タグ
        /// </summary>
        /// <param name="mrk">行動した[自軍師団, 敵軍師団](この師団だけフォースと方針を更新する)</param>
        public List<string> SetFieldTag(List<int> mrk)
        {
            FieldDatacode fdc = new FieldDatacode();
            // Pairs BattleCalc's current round count with the battle's round setting.
            fdc.round = new List<int> { CALC.GetRoundCount(), gamedata.battleRound };
            fdc.week = (int)gamedata.weekTime.week;
            fdc.time = gamedata.weekTime.time;
            int php = CALC.BTL_Player.Sum(a => a.CheckUnit() > 0 ? a.HP : 0);
            int ehp = CALC.BTL_Enemy.Sum(a => a.CheckUnit() > 0 ? a.HP : 0);
            // The player's share of the remaining HP across populated divisions. With 300 player
            // HP and 100 enemy HP it is 0.75; -1 marks the case where both totals are zero and
            // avoids dividing by zero.
            fdc.ratio = php + ehp == 0 ? -1f : (float)php / (php + ehp);
            // Entries 0 and 1 of divisionField hold the two sides' barrier and wall values.
            fdc.barrier = new List<int> { CALC.divisionField[0].barrier, CALC.divisionField[1].barrier };
            fdc.wall = new List<int> { CALC.divisionField[0].wall, CALC.divisionField[1].wall };
            fdc.barrierDamage = new List<int>(CALC.barrierAbsorption);
            for (int d = 0; d < battleDivision.Count; d++)
            {
                DivisionData dd = battleDivision[d];
                // Empty divisions keep policy -1 and get no icon.
                FieldDatacode.Division fd = new FieldDatacode.Division { num = d, policy = -1 };
                if (dd.CheckUnit() > 0)
                {
                    // The icon is empty when the division has no leader unit.
                    fd.icon = dd.LEADER == null ? "" : dd.LEADER.unitDatas.image1[0];
                    fd.policy = dd.policy;
                    // Alignment, force and correction are filled only for enabled divisions, and,
                    // when mrk is given, only for the divisions it lists. For example, CalcO001[0]
                    // = 3 and CalcO002[0] = 1 give correction 2.
                    if (dd.ENABLE && (mrk == null || mrk.Contains(d)))
                    {
                        fd.alignment = dd.alignment;
                        fd.force = dd.force;
                        //戦術妨害 - 戦術補助(戦術コストの増減)
                        fd.correction = dd.work.CalcO001[0] - dd.work.CalcO002[0];
                    }
                }
                fdc.division.Add(fd);
            }
            fdc.panelLists = new List<string>[] { new List<string>(CALC.panelLists[0]), new List<string>(CALC.panelLists[1]) };
            return new List<string> { fdc.Encode() };
        }

        /// <summary>
        /// 戦術効果アイコンタグ
        /// </summary>
        /// <param name="panel">陣営ごとの[効果名, 効果値]</param>
        public string CreateTacticsEffectTag(List<Dictionary<string, int>> panel, bool cutin)
        {
            TacticsEffectIconCode tec = new TacticsEffectIconCode();
            tec.cutin = cutin;
            // panel is indexed by side; a null entry skips that side.
            for (int s = 0; s < panel.Count; s++)
            {
                if (panel[s] == null)
                {
                    continue;
                }
                foreach (KeyValuePair<string, int> e in panel[s])
                {
                    // The text joins the key with its value, so key X with value 10 gives X 10,
                    // while a value of 0 shows the key alone.
                    tec.eff.Add(new TacticsEffectIconCode.Effect { side = s, icon = e.Key, text = e.Key + (e.Value != 0 ? " " + e.Value : "") });
                }
            }
            return tec.Encode();
        }

        /// <summary>
        /// 発動した戦術の画面効果と効果音を、続く防御タグに使うため覚える
        /// </summary>
        public void SetTacticsEffects(List<string> display, List<string> sound)
        {
            // Stores copies, so later changes to the caller's lists do not affect them. TagDefens
            // reads them until ResetTacticsEffects empties them.
            tacticsDisplay = new List<string>(display);
            tacticsSound = new List<string>(sound);
        }

        /// <summary>
        /// 戦術の画面効果を片付ける(戦術の防御タグをすべて出し終えた後)
        /// </summary>
        public void ResetTacticsEffects()
        {
            // After this, TacticsEffect gives an empty string for both particle and sound.
            tacticsDisplay.Clear();
            tacticsSound.Clear();
        }

        #endregion

        #region アシスト・開幕継続効果

        /// <summary>
        /// アシストカットインタグ(陣営ごと、アシストユニットが生きている師団)
        /// </summary>
        public List<string> CreateAssistcutin()
        {
            List<string> tags = new List<string>();
            // s = 0 is the player side and s = 1 the enemy side. Each side yields at most one tag,
            // which lists all its qualifying divisions.
            for (int s = 0; s < 2; s++)
            {
                List<DivisionData> side = s == 0 ? CALC.BTL_Player : CALC.BTL_Enemy;
                AssistCutinCode acc = new AssistCutinCode { side = s };
                for (int d = 0; d < side.Count; d++)
                {
                    DivisionData dd = side[d];
                    // Skipped when the division is disabled, its assist unit is dead, or it has no
                    // assist entry.
                    if (!dd.ENABLE || !dd.ALIVEASSISTUNIT || dd.assist.Count == 0)
                    {
                        continue;
                    }
                    UnitData ud = dd.ASSISTUNIT;
                    // Only the first assist position and the first assist name are used.
                    acc.unit.Add(dd.assistUnitPosition[0]);
                    acc.id.Add(ud.unitDatas.id);
                    acc.image.Add(BattleCalc.GetUnitImage(ud.unitDatas.image1[0], "bf"));
                    // Voice is always left empty here.
                    acc.voice.Add("");
                    acc.text.Add(dd.assist[0].name);
                }
                // A side with no qualifying division emits no tag.
                if (acc.unit.Count > 0)
                {
                    tags.Add(acc.Encode());
                }
            }
            return tags;
        }

        /// <summary>
        /// 開幕・継続効果(BattleDamages)の表示タグ。現在のフェイズループの師団の組(自軍n組・敵軍n組)
        /// </summary>
        public List<string> TagEndSkillIgnition()
        {
            // The phase loop count p selects divisions p and p + 3, so p = 1 checks divisions 1
            // and 4. An index past the end of the list is skipped.
            int p = CTRL.procPhaseLoopCount;
            List<DivisionData> pair = new List<DivisionData>();
            foreach (int d in new int[] { p, p + 3 })
            {
                // Keeps only populated divisions where some unit has pending damage or recovery.
                if (d < battleDivision.Count && battleDivision[d].CheckUnit() > 0 && CheckDamaged(battleDivision[d]))
                {
                    pair.Add(battleDivision[d]);
                }
            }
            List<string> tags = new List<string>();
            if (pair.Count == 0)
            {
                return tags;
            }
            // The damage tags sit between modal and restore with a full field refresh before
            // restore, and they carry the dawn flag.
            tags.Add("modal");
            tags.AddRange(TagDefens(pair, false, true));
            tags.AddRange(SetFieldTag());
            tags.Add("restore");
            return tags;
        }

        /// <summary>
        /// Returns true as soon as one populated unit has nonzero BattleDamages or positive
        /// Recoverys.
        /// </summary>
        private bool CheckDamaged(DivisionData dd)
        {
            for (int u = 0; u < dd.unit.Count; u++)
            {
                if (dd.CheckUnit(u) && (dd.unit[u].work.BattleDamages != 0 || dd.unit[u].work.Recoverys > 0))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region 防御・更新タグ

        /// <summary>
        /// 戦術などで受けたダメージ(BattleDamages、適用済み)を師団ごとに表示するタグ
        /// </summary>
        public List<string> TagDefensAll(List<DivisionData> defs, bool cutin)
        {
            // dawn is false here; only TagEndSkillIgnition passes true.
            return TagDefens(defs, cutin, false);
        }

        private List<string> TagDefens(List<DivisionData> defs, bool cutin, bool dawn)
        {
            List<string> tags = new List<string>();
            foreach (DivisionData dd in defs)
            {
                // Reads BattleDamages and Recoverys without changing HP; the HP values sent are
                // the unit's current ones.
                int d = CALC.GetDivisionLocation(dd, false);
                List<int> locs = new List<int>();
                List<string> updates = new List<string>();
                for (int u = 0; u < dd.unit.Count; u++)
                {
                    if (!dd.CheckUnit(u))
                    {
                        continue;
                    }
                    UnitData ud = dd.unit[u];
                    int dmg = ud.work.BattleDamages;
                    bool recovery = ud.work.Recoverys > 0;
                    // Units with neither damage nor recovery produce no tag.
                    if (dmg == 0 && !recovery)
                    {
                        continue;
                    }
                    locs.Add(u);
                    ActionCode ac = CreateAction(1, d, u, ud);
                    // The sign picks the mode: positive gives Hit, negative Heal, and zero
                    // (reached only with a recovery) Zero. For example, -30 shows Heal with value
                    // 30.
                    ac.mode = dmg > 0 ? "Hit" : dmg < 0 ? "Heal" : "Zero";
                    ac.value = Math.Abs(dmg).ToString();
                    // Death takes priority over Recovery.
                    ac.life = ud.DEATH ? "Death" : recovery ? "Recovery" : "";
                    // Uses the stored tactics effect, preferring the receiving side's entry.
                    ac.particle = TacticsEffect(tacticsDisplay);
                    // A dying unit plays its scream instead of the tactics sound.
                    ac.sound = ud.DEATH ? CALC.SetScream(ud) : TacticsEffect(tacticsSound);
                    ac.range = true;
                    ac.dawn = dawn;
                    ac.cutin = cutin;
                    SetPanels(ac, null, ud);
                    tags.Add(ac.Encode());
                    // Unit updates are collected and emitted after all of this division's action
                    // tags.
                    updates.Add(CreateUnitUpdate(d, u, ud, 1, cutin, recovery).Encode());
                }
                // A division with no affected unit gets no update tags.
                if (locs.Count == 0)
                {
                    continue;
                }
                tags.AddRange(updates);
                // def lists the slots that received damage or recovery.
                DiviUpdateCode duc = CreateDiviUpdate(d, locs, cutin);
                duc.def = locs;
                tags.Add(duc.Encode());
            }
            return tags;
        }

        /// <summary>
        /// ユニット一人の更新タグ(麻痺で行動できなかった時など)
        /// </summary>
        public List<string> TagUpdate(int gIdx, UnitData unit, bool cutin)
        {
            // gIdx is the division index in battleDivision, not a side index.
            DivisionData dd = battleDivision[gIdx];
            int u = dd.unit.IndexOf(unit);
            List<string> tags = new List<string>();
            // cursor 0 marks the unit as the actor, and the division update points att at the same
            // slot.
            tags.Add(CreateUnitUpdate(gIdx, u, unit, 0, cutin, false).Encode());
            DiviUpdateCode duc = CreateDiviUpdate(gIdx, new List<int> { u }, cutin);
            duc.att = u;
            tags.Add(duc.Encode());
            return tags;
        }

        /// <summary>
        /// [a, b] gives b, [a, empty] gives a, [a] gives a, and an empty list gives an empty
        /// string.
        /// </summary>
        private string TacticsEffect(List<string> list)
        {
            //[発動側, 受動側]の受動側を優先
            return list.Count > 1 && !string.IsNullOrEmpty(list[1]) ? list[1] : list.Count > 0 ? list[0] : "";
        }

        /// <summary>
        /// Builds the common part of an action tag. hp and ailment are snapshots taken at creation,
        /// so a caller that changes the unit afterwards must refresh them, as SkillExecAttack does.
        /// </summary>
        private ActionCode CreateAction(int type, int d, int u, UnitData ud)
        {
            ActionCode ac = new ActionCode();
            ac.type = type;
            ac.division = d;
            // locate uses the side while num uses the division index. Division 4 on side 1, slot
            // 2, gives locate 8 and num 26.
            ac.locate = battleDivision[d].DOMINIONS * 6 + u;
            ac.num = d * 6 + u;
            ac.image = BattleCalc.GetUnitImage(ud.unitDatas.image1[0], "bf");
            ac.hp = new List<int> { ud.HP, ud.MAXHP };
            ac.ailment = ud.skills.skills.GetAilmentID();
            return ac;
        }

        /// <summary>
        /// スキルが積んだパネル(work.PanelAtt/PanelDef/PanelEnv)と計算中のパネルをタグに移して空にする
        /// </summary>
        private void SetPanels(ActionCode ac, List<string>[] calcPanels, UnitData ud)
        {
            ac.panels.att.AddRange(ud.work.PanelAtt);
            ac.panels.def.AddRange(ud.work.PanelDef);
            ac.panels.env.AddRange(ud.work.PanelEnv);
            // calcPanels, when given, holds the [attack, defense, environment] lists from the
            // current calculation.
            if (calcPanels != null)
            {
                ac.panels.att.AddRange(calcPanels[0]);
                ac.panels.def.AddRange(calcPanels[1]);
                ac.panels.env.AddRange(calcPanels[2]);
            }
            // Duplicates from the two sources are merged, so an id added by both appears once.
            ac.panels.att = ac.panels.att.Distinct().ToList();
            ac.panels.def = ac.panels.def.Distinct().ToList();
            ac.panels.env = ac.panels.env.Distinct().ToList();
            // Clearing the unit's work panels keeps them from being shown again in a later tag.
            ud.work.PanelAtt.Clear();
            ud.work.PanelDef.Clear();
            ud.work.PanelEnv.Clear();
        }

        /// <param name="cursor">0:攻撃 1:目標</param>
        private UnitUpdateCode CreateUnitUpdate(int d, int u, UnitData ud, int cursor, bool cutin, bool recovery)
        {
            UnitUpdateCode uuc = new UnitUpdateCode();
            uuc.num = d * 6 + u;
            uuc.locate = battleDivision[d].DOMINIONS * 6 + u;
            uuc.division = d;
            uuc.hp = new List<int> { ud.HP, ud.MAXHP };
            uuc.status = ud.STATUS.GetRange(0, 4);
            uuc.life = ud.DEATH ? "Death" : "";
            uuc.cursor = cursor;
            uuc.cutin = cutin;
            if (recovery)
            {
                // recovery carries the current HP only when requested; otherwise it keeps its
                // default.
                uuc.recovery = new List<int> { ud.HP, ud.MAXHP };
            }
            return uuc;
        }

        private DiviUpdateCode CreateDiviUpdate(int d, List<int> locs, bool cutin)
        {
            DivisionData dd = battleDivision[d];
            DiviUpdateCode duc = new DiviUpdateCode();
            duc.division = d;
            duc.locate = new List<int>(locs);
            duc.cutin = cutin;
            // Stops at whichever is smaller: the division's unit count or the slot count of the
            // update code.
            for (int u = 0; u < dd.unit.Count && u < duc.hp.Count; u++)
            {
                if (!dd.CheckUnit(u))
                {
                    continue;
                }
                UnitData ud = dd.unit[u];
                // Every populated slot is reported, not only those in locs.
                duc.hp[u] = new DiviUpdateCode.HP { loc = u, now = ud.HP, max = ud.MAXHP };
                duc.life[u] = ud.DEATH ? "Death" : "";
                List<int> st = ud.STATUS;
                for (int i = 0; i < 4; i++)
                {
                    // Summed over the populated units, so status holds division totals of the
                    // first four stats.
                    duc.status[i] += st[i];
                }
                // Recovery entries are added only for listed slots with positive Recoverys.
                if (locs.Contains(u) && ud.work.Recoverys > 0)
                {
                    duc.recovery.Add(new DiviUpdateCode.HP { loc = u, now = ud.HP, max = ud.MAXHP });
                }
            }
            return duc;
        }

        #endregion

        #region 通常攻撃

        /// <summary>
        /// 通常攻撃(攻撃行動 Y001)：目標ごとにダメージを計算して適用し、反撃を行い、演出タグを作る
        /// </summary>
        /// <param name="flgJ031">先陣の誉で他師団の代わりに受けている</param>
        public List<string> SkillExecAttack(DivisionData divFrom, DivisionData divTo, UnitData unitFrom, List<UnitData> unitTo, bool flgJ031)
        {
            List<string> tags = new List<string>();
            // Division indices in battleDivision for the attacker and the defender.
            int attDiv = CALC.GetDivisionLocation(divFrom, false);
            int defDiv = CALC.GetDivisionLocation(divTo, false);
            int attLoc = divFrom.unit.IndexOf(unitFrom);
            // DOMINIONS 0 selects the player list and any other value the enemy list; ApplyDamage
            // receives these lists.
            List<DivisionData> attSide = divFrom.DOMINIONS == 0 ? CALC.BTL_Player : CALC.BTL_Enemy;
            List<DivisionData> defSide = divTo.DOMINIONS == 0 ? CALC.BTL_Player : CALC.BTL_Enemy;

            CDebug.Logx(CDEnum.BTL, "＋＋通常攻撃＋＋ 【" + unitFrom.unique + "】[" + attDiv + "組" + attLoc + "番] ⇨ [" + defDiv + "組] " + string.Join("/", unitTo.ConvertAll(a => a.unique).ToArray()));

            // Attacker and defender context is placed on BattleCalc before its argument-less
            // checks (CheckCritical, CheckParring, CheckCounter) are called. def and defIdx are
            // refreshed for each target inside the loop.
            CALC.att = unitFrom;
            CALC.adi = divFrom;
            CALC.attDiv = attDiv;
            CALC.attIdx = attLoc;
            CALC.ddi = divTo;
            CALC.defDiv = defDiv;

            ActionCode attAc = CreateAction(0, attDiv, attLoc, unitFrom);
            List<ActionCode> defAcs = new List<ActionCode>();
            List<int> defLocs = new List<int>();
            List<string>[] attPanels = { new List<string>(), new List<string>(), new List<string>() };
            // Limits the counterattack to one per call, taken against the first eligible target.
            bool counterDone = false;
            // downs collects the units this attack brings down, for the death pass after the loop.
            downs.Clear();

            for (int t = 0; t < unitTo.Count; t++)
            {
                UnitData ud = unitTo[t];
                // defLocs keeps target order, so defLocs[t] lines up with unitTo[t] and defAcs[t]
                // later.
                int defLoc = divTo.unit.IndexOf(ud);
                defLocs.Add(defLoc);
                CALC.def = ud;
                CALC.defIdx = defLoc;

                //[攻撃, 防御, 環境]
                List<string> pa = new List<string>();
                List<string> pd = new List<string>();
                List<string> pe = new List<string>();
                // Marks that this target is taking the hit in place of another division.
                if (flgJ031)
                {
                    pd.Add("J031");
                }

                ActionCode ac = CreateAction(1, defDiv, defLoc, ud);
                // range is set when the attack has more than one target.
                ac.range = unitTo.Count > 1;
                // friendlyFire is set when attacker and defender are on the same side.
                ac.friendlyFire = divFrom.DOMINIONS == divTo.DOMINIONS;
                ac.particle = unitFrom.unitDatas.effects[0];
                ac.sound = unitFrom.unitDatas.effects[1];

                int dmg = 0;
                // Critical is rolled before parry and evade. Here it only decorates the value
                // string, so 120 becomes 120!.
                bool critical = CALC.CheckCritical();
                // Parry is checked first and evade second; isEvade records the evade result.
                // Either outcome leaves dmg at 0 and skips damage and ailments.
                if (CALC.CheckParring())
                {
                    ac.mode = "Parry";
                    pd.Add("J011");
                }
                else if (CALC.isEvade = ud.BTL_CheckEvade(divTo, unitFrom, 0))
                {
                    ac.mode = "Evade";
                    pd.Add("J013");
                }
                else
                {
                    dmg = AttackDamage(divFrom, divTo, unitFrom, ud, ref pa, ref pd, ref pe);
                    // The ailment hooks bracket the damage: the before-step runs ahead of the
                    // block check and ApplyDamage, and the after-step runs once HP has changed.
                    CALC.SetAilmentBefore(DataSetDef.SetInitialize(DataSetDef.STR_TAGAILMENT.Count, ""), 0, unitFrom, ud, divTo, t, ref pa, ref pd);
                    // A block quarters the damage with integer division, so 103 becomes 25.
                    if (ud.BTL_CheckBlock(unitFrom.work.CalcI027[0], unitFrom.work.CalcI029[0]))
                    {
                        dmg /= 4;
                        pd.Add("J012");
                        ac.mode = "Block";
                    }
                    else
                    {
                        // A hit that computes to 0 shows as Zero.
                        ac.mode = dmg > 0 ? "Hit" : "Zero";
                    }
                    // The quartered value, when blocked, is what gets applied, recorded and shown.
                    ApplyDamage(divTo, defDiv, ud, dmg, defSide);
                    CALC.SetAilmentAfter(DataSetDef.SetInitialize(DataSetDef.STR_TAGAILMENT.Count, ""), 0, unitFrom, ud, divTo, t, ref pa, ref pd);
                    AddDealt(unitFrom, dmg);
                    // ranking.attack keeps the attacker's largest single hit.
                    unitFrom.ranking.attack = Math.Max(unitFrom.ranking.attack, dmg);
                    ac.value = dmg + (critical ? "!" : "");
                    if (ud.DEATH)
                    {
                        // The kill is credited to the attacker; ApplyDamage has already counted
                        // the death.
                        unitFrom.ranking.kill++;
                        ac.sound = CALC.SetScream(ud);
                    }
                }
                // Refreshed here because CreateAction took its snapshot before the damage.
                ac.hp = new List<int> { ud.HP, ud.MAXHP };
                ac.life = ud.DEATH ? "Death" : "";
                ac.ailment = ud.skills.skills.GetAilmentID();

                //反撃：主目標が生きていて、攻撃を受け流していない時に一度だけ
                if (!counterDone && !ud.DEATH && ac.mode != "Evade" && CALC.CheckCounter())
                {
                    // Allowed once per call, for a target that survived and did not evade, when
                    // CheckCounter passes.
                    counterDone = true;
                    // Counter damage is computed even if the attacker then evades it.
                    int cdmg = CounterDamage(divFrom, divTo, unitFrom, ud, ref pa, ref pd, ref pe);
                    if (unitFrom.BTL_CheckCounterEvade(divFrom, ud, 0))
                    {
                        attAc.mode = "Evade";
                    }
                    else
                    {
                        // Roles are reversed for the counter: mode 1, the target as the source and
                        // the attacker as the receiver, with the panel lists swapped to match.
                        CALC.SetAilmentBefore(DataSetDef.SetInitialize(DataSetDef.STR_TAGAILMENT.Count, ""), 1, ud, unitFrom, divFrom, t, ref pd, ref pa);
                        ApplyDamage(divFrom, attDiv, unitFrom, cdmg, attSide);
                        CALC.SetAilmentAfter(DataSetDef.SetInitialize(DataSetDef.STR_TAGAILMENT.Count, ""), 1, ud, unitFrom, divFrom, t, ref pd, ref pa);
                        AddDealt(ud, cdmg);
                        // ranking.strike keeps the target's largest counter.
                        ud.ranking.strike = Math.Max(ud.ranking.strike, cdmg);
                        attAc.mode = cdmg > 0 ? "Hit" : "Zero";
                        attAc.value = cdmg.ToString();
                        if (unitFrom.DEATH)
                        {
                            ud.ranking.kill++;
                            attAc.sound = CALC.SetScream(unitFrom);
                        }
                    }
                }
                // The defender's tag gets no attack panels; those gathered in pa go to the
                // attacker's tag instead.
                SetPanels(ac, new List<string>[] { new List<string>(), pd, pe }, ud);
                attPanels[0].AddRange(pa);
                defAcs.Add(ac);
            }

            //死亡判定(戦術と同じ：リカバリ・リバイブ、魂魄の導き)。範囲攻撃で同時に倒れたユニットはまとめて判定する
            if (downs.Count > 0)
            {
                // DeathExec runs once for every unit downed by this attack, so units that fell
                // together are judged together. HP and life are then refreshed, and Life marks
                // revived units as Recovery.
                CALC.DeathExec();
                for (int t = 0; t < unitTo.Count; t++)
                {
                    defAcs[t].hp = new List<int> { unitTo[t].HP, unitTo[t].MAXHP };
                    defAcs[t].life = Life(unitTo[t]);
                    // work.Death is resynced because DeathExec may have revived the unit.
                    unitTo[t].work.Death = unitTo[t].DEATH;
                }
                unitFrom.work.Death = unitFrom.DEATH;
            }

            //かばう：元の目標を守護表示
            if (divTo.work.targetBackUp > DataSetDef.NONINDEX && !defLocs.Contains(divTo.work.targetBackUp) && divTo.CheckUnit(divTo.work.targetBackUp))
            {
                // Runs only when targetBackUp names a slot that holds a unit and was not itself
                // hit. An extra tag then shows that original target as protected.
                UnitData pud = divTo.unit[divTo.work.targetBackUp];
                ActionCode pac = CreateAction(1, defDiv, divTo.work.targetBackUp, pud);
                pac.protect = true;
                defAcs.Add(pac);
            }

            // The attacker's tag takes the full list of target slots.
            attAc.target = defLocs;
            attAc.range = unitTo.Count > 1;
            attAc.hp = new List<int> { unitFrom.HP, unitFrom.MAXHP };
            attAc.life = Life(unitFrom);
            attAc.ailment = unitFrom.skills.skills.GetAilmentID();
            // script is [name, a random attack line, empty].
            attAc.script = new List<string> { unitFrom.unique, AttackScript(unitFrom), "" };
            SetPanels(attAc, attPanels, unitFrom);

            //対戦パネル
            VersusPanelCode vpc = new VersusPanelCode { side = divFrom.DOMINIONS };
            vpc.units.Add(VsInfo(unitFrom));
            // The versus panel shows only the first target.
            vpc.units.Add(VsInfo(unitTo[0]));
            tags.Add(vpc.Encode());

            // Tag order is the versus panel, the attacker action, each defender action (plus any
            // protect tag), the unit updates, and then the division updates.
            tags.Add(attAc.Encode());
            foreach (ActionCode dac in defAcs)
            {
                tags.Add(dac.Encode());
            }

            // cursor is 0 for the attacker and 1 for targets. recovery is flagged only for units
            // revived in the death pass.
            tags.Add(CreateUnitUpdate(attDiv, attLoc, unitFrom, 0, false, Life(unitFrom) == "Recovery").Encode());
            for (int t = 0; t < unitTo.Count; t++)
            {
                tags.Add(CreateUnitUpdate(defDiv, defLocs[t], unitTo[t], 1, false, Life(unitTo[t]) == "Recovery").Encode());
            }
            DiviUpdateCode attDuc = CreateDiviUpdate(attDiv, new List<int> { attLoc }, false);
            attDuc.att = attLoc;
            tags.Add(attDuc.Encode());
            // When attacker and targets share a division, a single division update carries both
            // att and def. The tag just added is re-encoded with def set and replaces the last
            // entry.
            if (defDiv != attDiv)
            {
                DiviUpdateCode defDuc = CreateDiviUpdate(defDiv, defLocs, false);
                defDuc.def = defLocs;
                tags.Add(defDuc.Encode());
            }
            else
            {
                attDuc.def = defLocs;
                tags[tags.Count - 1] = attDuc.Encode();
            }
            return tags;
        }

        /// <summary>
        /// 攻撃ダメージ
        /// 基本値 → 職相性 → 特攻 → 堅守崩し → 全力攻撃 → 多段攻撃 → クリティカル → 専守防衛 → 体躯
        /// </summary>
        private int AttackDamage(DivisionData divFrom, DivisionData divTo, UnitData unitFrom, UnitData ud, ref List<string> pa, ref List<string> pd, ref List<string> pe)
        {
            // Each step takes the previous result and passes it on, while skills that apply append
            // their panel ids to pa, pd or pe.
            double dmg = (double)unitFrom.BTL_GetAttackDamage(divTo, ud);
            dmg = (double)unitFrom.BTL_JobCorrect(ud, (DOUBLE)dmg, ref pe);
            dmg = (double)unitFrom.BTL_GetTokkouDamage(divFrom, ud, (DOUBLE)dmg, ref pe, ref pd);
            //堅守体躯(I028)：与ダメージ上昇と敵の堅守体躯/巨神体躯を25低減
            int hunt = 0;
            if (unitFrom.work.CalcI028[0] > 0)
            {
                // 200 damage with CalcI028[0] = 20 becomes 240, and hunt 25 is later passed to
                // BTL_GetDiffBody.
                dmg += dmg * unitFrom.work.CalcI028[0] / 100d;
                hunt = 25;
                pa.Add("I028");
            }
            dmg = (double)unitFrom.BTL_GetZenryokuDamage((DOUBLE)dmg, ref pa);
            dmg = (double)unitFrom.BTL_GetMultiAttack((DOUBLE)dmg, ref pa);
            dmg = (double)unitFrom.BTL_GetCriticalDamage((DOUBLE)dmg);
            // The last argument is true when the attacking division's TOTALP010[0] is positive.
            dmg = (double)ud.BTL_ExclusiveDefense((DOUBLE)dmg, ref pd, ref pe, divFrom.TOTALP010[0] > 0);
            dmg = (double)ud.BTL_GetDiffBody(hunt, (DOUBLE)dmg, ref pd);
            CDebug.Logx(CDEnum.BTL, "攻撃ダメージ：" + unitFrom.unique + " ⇨ " + ud.unique + " = " + dmg);
            // Negative results become 0 and fractions are truncated, so 37.8 gives 37.
            return dmg < 0d ? 0 : (int)dmg;
        }

        /// <summary>
        /// 反撃ダメージ(目標 ud から攻撃者 unitFrom へ)
        /// </summary>
        private int CounterDamage(DivisionData divFrom, DivisionData divTo, UnitData unitFrom, UnitData ud, ref List<string> pa, ref List<string> pd, ref List<string> pe)
        {
            // Starts from the attacker-side counter base against the target, then applies the
            // target's counter bonus and the attacker's resistance. Negative results clamp to 0 as
            // with attack damage.
            double dmg = (double)unitFrom.BTL_GetAttackDamageCounter(divFrom, ud);
            dmg = (double)ud.BTL_GetTokkouDamageCounter(divTo, unitFrom, (DOUBLE)dmg, ref pd, ref pa, ref pe);
            dmg = (double)unitFrom.BTL_GetResistDamageCounter((DOUBLE)dmg, ref pa);
            CDebug.Logx(CDEnum.BTL, "反撃ダメージ：" + ud.unique + " ⇨ " + unitFrom.unique + " = " + dmg);
            return dmg < 0d ? 0 : (int)dmg;
        }

        /// <summary>
        /// ダメージを適用する(バリアが先に受ける)
        /// </summary>
        private void ApplyDamage(DivisionData dd, int d, UnitData ud, int dmg, List<DivisionData> side)
        {
            // d is the division index. SubHP's return value is added to that division's
            // barrierAbsorption entry, which SetFieldTag sends as barrierDamage.
            CALC.barrierAbsorption[d] += dd.SubHP(dd.unit.IndexOf(ud), dmg, side);
            // work.Death mirrors DEATH right after the hit; SkillExecAttack resyncs it after
            // DeathExec.
            ud.work.Death = ud.DEATH;
            if (ud.DEATH)
            {
                //前の復活の回復値(次の初期化まで残る)で二度復活しないように
                ud.BTL_InitRecovery();
                downs.Add(ud);
                // ranking.death counts every fall, including falls later undone by revival.
                // resultNow index 3 is increased when the fallen unit is on side 0, and index 2
                // otherwise.
                ud.ranking.death++;
                // J021/J023：戦死・撃破の累計
                UserDataSet.Save.forceData.resultNow[dd.DOMINIONS == 0 ? 3 : 2]++;
            }
        }

        /// <summary>
        /// 倒れて死亡判定で復活したユニットは Recovery
        /// </summary>
        private string Life(UnitData ud)
        {
            // Death wins. A unit downed in this attack that is alive now was revived.
            return ud.DEATH ? "Death" : downs.Contains(ud) ? "Recovery" : "";
        }

        private void AddDealt(UnitData ud, int dmg)
        {
            // Keeps a running total per unit, so 30 and then 45 gives 75.
            dealtDamages[ud] = (dealtDamages.TryGetValue(ud, out int v) ? v : 0) + dmg;
        }

        private string AttackScript(UnitData ud)
        {
            // Empty lines are ignored. Integer Random.Range excludes its upper bound, so any
            // remaining line can be picked; with no lines the result is an empty string.
            List<string> lines = ud.unitDatas.attack.FindAll(a => !string.IsNullOrEmpty(a));
            return lines.Count == 0 ? "" : lines[UnityEngine.Random.Range(0, lines.Count)];
        }

        private VersusPanelCode.VsUnitInfo VsInfo(UnitData ud)
        {
            return new VersusPanelCode.VsUnitInfo
            {
                job = ud.job,
                hp = new List<int> { ud.HP, ud.MAXHP },
                status = ud.STATUS.GetRange(0, 4),
                unique = ud.unique
            };
        }

        #endregion

        #region 会話

        /// <summary>
        /// 戦闘前会話タグ
        /// </summary>
        public List<string> PreScriptEvent(int script)
        {
            return ScriptEvent(script, (int)DataSetDef.ENUM_SCRIPTEVENTDATASET_TYPE.戦闘開始時);
        }

        /// <summary>
        /// 戦闘後会話タグ
        /// </summary>
        public List<string> PostScriptEvent(int script, bool win)
        {
            return ScriptEvent(script, (int)(win ? DataSetDef.ENUM_SCRIPTEVENTDATASET_TYPE.勝利時 : DataSetDef.ENUM_SCRIPTEVENTDATASET_TYPE.敗北時));
        }

        private List<string> ScriptEvent(int script, int type)
        {
            List<string> tags = new List<string>();
            // Keeps lines matching the script id and event type and sorts them by their index
            // field.
            List<ScriptEventDataSet> lines = LDDataSetBase<LDScriptEventDataSet, ScriptEventDataSet>.Instance.FindAll(a => a.id == script && a.type == type);
            lines.Sort((a, b) => a.index - b.index);
            for (int i = 0; i < lines.Count; i++)
            {
                ScriptCode sc = new ScriptCode();
                sc.side = lines[i].side;
                sc.name = lines[i].name;
                sc.image = lines[i].image;
                sc.voice = lines[i].voice;
                sc.lines = lines[i].text;
                // end marks the last line, except in pre-battle scripts, which never set it.
                sc.end = type != (int)DataSetDef.ENUM_SCRIPTEVENTDATASET_TYPE.戦闘開始時 && i == lines.Count - 1;
                tags.Add(sc.Encode());
            }
            // scriptEnd is appended only when at least one line exists.
            if (tags.Count > 0)
            {
                tags.Add("scriptEnd");
            }
            return tags;
        }

        /// <summary>
        /// 奇襲(エンカウント戦闘)の台詞タグ：生きている待機ユニットの一人が攻撃台詞を言う
        /// </summary>
        public string CreateEncountScript()
        {
            List<int> nums = new List<int>();
            for (int d = 0; d < battleDivision.Count; d++)
            {
                for (int u = 0; u < battleDivision[d].unit.Count; u++)
                {
                    // Candidates are all slots where CheckAlive holds, encoded as d * 6 + u.
                    if (battleDivision[d].CheckAlive(u))
                    {
                        nums.Add(d * 6 + u);
                    }
                }
            }
            EncountScript es = new EncountScript();
            // With no candidate, the tag is encoded with its defaults.
            if (nums.Count > 0)
            {
                es.num = nums[UnityEngine.Random.Range(0, nums.Count)];
                // Reverses the encoding, so 26 gives division 4, slot 2.
                UnitData ud = battleDivision[es.num / 6].unit[es.num % 6];
                es.script = new List<string> { ud.unique, AttackScript(ud), "" };
            }
            return es.Encode();
        }

        #endregion

        #region 戦闘結果

        /// <summary>
        /// 戦闘結果タグ：経験値・戦利品・報酬・MVP を計算して resultCode に入れる
        /// </summary>
        public List<string> CreateResultTag(ref ResultCode resultCode)
        {
            int result = gamedata.battleData.result;
            // result totals the HP lost by enemy divisions and damage the HP lost by player
            // divisions, each measured against startHP.
            resultCode.result = CALC.BTL_Enemy.Sum(a => DivisionDamage(a));
            resultCode.damage = CALC.BTL_Player.Sum(a => DivisionDamage(a));
            // HP is captured before experience is handed out. FinalDivision reads this later, so
            // CreateResultTag must run before FinalBattleTag.
            resultHP.Clear();
            foreach (DivisionData dd in CALC.BTL_Player.Concat(CALC.BTL_Enemy))
            {
                resultHP[dd] = new List<int> { dd.HP, dd.MAXHP };
            }

            //経験値(撤退・スキップ勝利では入らない)
            int legion = Math.Max(1, LegionCount()[0]);
            // legion is at least 1. Experience is summed over every pair of a populated player
            // division and a populated enemy division.
            foreach (DivisionData pd in CALC.BTL_Player)
            {
                if (pd.CheckUnit() <= 0)
                {
                    continue;
                }
                foreach (DivisionData ed in CALC.BTL_Enemy)
                {
                    if (ed.CheckUnit() <= 0)
                    {
                        continue;
                    }
                    int divExp = 0;
                    List<int> unitExp = new List<int>();
                    resultCode.exp += pd.GetEXP(ed, legion, ref divExp, ref unitExp);
                }
            }

            //撃破した敵ユニットのコスト合計
            resultCode.score = 0;
            foreach (DivisionData ed in CALC.BTL_Enemy)
            {
                for (int u = 0; u < ed.unit.Count; u++)
                {
                    // Only dead enemy units count, each adding its cost.
                    if (ed.CheckUnit(u) && ed.unit[u].DEATH)
                    {
                        resultCode.score += ed.unit[u].cost;
                    }
                }
            }

            //戦利品(勝利時のみ)
            if (result < 0 && result != (int)ResultCode.Result.Win1)
            {
                // Drops are built only when result is negative and not Win1; blank ids are then
                // filtered out.
                List<string> materials = new List<string>();
                List<string> equips = new List<string>();
                List<int> rate = new List<int> { 0, 0 }; // ItemDrop.GetDrop が [0] 下限・[1] 上限のレートを書く
                int trehun = 0;
                CALC.CreateDropItems(ref materials, ref equips, ref trehun, ref rate);
                resultCode.materials = materials.FindAll(a => !string.IsNullOrEmpty(a));
                resultCode.equips = equips.FindAll(a => !string.IsNullOrEmpty(a));
                resultCode.trehun = trehun;
            }
            // gold and reward come from BattleCalc whatever the outcome.
            resultCode.gold = CALC.saleIngot;
            resultCode.reward = CALC.TotalPayment();

            // Win1, Win2 and Victory share image 0, Escape uses 2, and any other value uses 1.
            switch (result)
            {
                case (int)ResultCode.Result.Win1:
                case (int)ResultCode.Result.Win2:
                case (int)ResultCode.Result.Victory:
                    resultCode.text = "勝利";
                    resultCode.image = 0;
                    break;
                case (int)ResultCode.Result.Escape:
                    resultCode.text = "撤退";
                    resultCode.image = 2;
                    break;
                default:
                    resultCode.text = "敗北";
                    resultCode.image = 1;
                    break;
            }

            //MVP：勝った陣営で一番ダメージを与えたユニット
            resultCode.side = result < 0 ? 0 : 1;
            // The sign of result chose the MVP side: negative means the player's divisions,
            // anything else the enemy's.
            UnitData mvp = null;
            foreach (DivisionData dd in resultCode.side == 0 ? CALC.BTL_Player : CALC.BTL_Enemy)
            {
                for (int u = 0; u < dd.unit.Count; u++)
                {
                    // The strict comparison keeps the first unit found on ties; units with no
                    // record count as 0.
                    if (dd.CheckUnit(u) && (mvp == null || Dealt(dd.unit[u]) > Dealt(mvp)))
                    {
                        mvp = dd.unit[u];
                    }
                }
            }
            if (mvp != null)
            {
                resultCode.unit = BattleCalc.GetUnitImage(mvp.unitDatas.image1[0], "bf");
                resultCode.unique = mvp.unique;
                // Title names are joined without separators.
                resultCode.title = string.Join("", mvp.titles.ConvertAll(a => a.name).ToArray());
                List<string> comm = mvp.unitDatas.winComm;
                // The player side, or a single comment, uses entry 0; the enemy side uses entry 1
                // when there are two or more.
                resultCode.comment = comm.Count == 0 ? "" : comm[resultCode.side == 0 || comm.Count == 1 ? 0 : 1];
            }

            CDebug.Logx(CDEnum.BTL, "戦闘結果：" + resultCode.text + " 戦果=" + resultCode.result + " 被害=" + resultCode.damage + " 経験値=" + resultCode.exp);
            return new List<string> { resultCode.Encode() };
        }

        private int Dealt(UnitData ud)
        {
            return dealtDamages.TryGetValue(ud, out int v) ? v : 0;
        }

        private int DivisionDamage(DivisionData dd)
        {
            // startHP 500 and HP 320 give 180; empty divisions count as 0.
            return dd.CheckUnit() > 0 ? startHP[dd] - dd.HP : 0;
        }

        /// <summary>
        /// 最終結果画面に出す、この戦闘の記録タグ(この戦闘の結果は最終結果の集計にも足す)
        /// </summary>
        public string FinalBattleTag(ResultCode resultCode)
        {
            // Totals are added before the tag is built, so every call adds this battle again.
            AddFinalResult(resultCode);
            FinalResultBattleCode fbc = new FinalResultBattleCode();
            // A 1-based position after the entries already in finalViewList.
            fbc.index = gamedata.finalViewList.Count + 1;
            fbc.side = gamedata.battleData.attacker;
            fbc.field = UserDataSet.geographDataSet[gamedata.battleData.battleField].name;
            // attacker 0 makes the player side the invader, named after its first populated
            // division.
            List<DivisionData> invader = fbc.side == 0 ? CALC.BTL_Player : CALC.BTL_Enemy;
            DivisionData first = invader.Find(a => a.CheckUnit() > 0);
            fbc.invader = first == null ? "" : first.unique;
            fbc.result = gamedata.battleData.result;
            fbc.players = CALC.BTL_Player.FindAll(a => a.CheckUnit() > 0).ConvertAll(FinalDivision);
            fbc.enemys = CALC.BTL_Enemy.FindAll(a => a.CheckUnit() > 0).ConvertAll(FinalDivision);
            return fbc.Encode();
        }

        /// <summary>
        /// 最終結果画面(FinalResultControl)の集計：この戦闘の支払い・戦果・被害を
        /// gamedata.finalRewardList (ENUM_FINALREWARDLIST 順) に足し、戦利品を gamedata.finalItemList に積む
        /// </summary>
        private void AddFinalResult(ResultCode resultCode)
        {
            List<int> total = gamedata.finalRewardList;
            // Every index from 食料 through 資金, inclusive, gets the matching reward entry.
            for (int i = (int)DataSetDef.ENUM_FINALREWARDLIST.食料; i <= (int)DataSetDef.ENUM_FINALREWARDLIST.資金; i++)
            {
                total[i] += resultCode.reward[i];
            }
            total[(int)DataSetDef.ENUM_FINALREWARDLIST.戦果ダメージ累計] += resultCode.result;
            total[(int)DataSetDef.ENUM_FINALREWARDLIST.被害ダメージ累計] += resultCode.damage;

            List<string> items = new List<string>(resultCode.materials);
            items.AddRange(resultCode.equips);
            // Each id gets its own treasure entry with count 1, so repeated drops give repeated
            // entries. An id not found in the item data is shown as the id itself.
            foreach (string id in items)
            {
                ItemDataSet item = UserDataSet.itemDataSet.Find(a => a.id == id);
                FinalResultTreasureCode treasure = new FinalResultTreasureCode();
                treasure.id = id;
                treasure.count = 1;
                treasure.name = item == null ? id : item.name;
                gamedata.finalItemList.Add(treasure.Encode());
            }
        }

        private FinalResultBattleCode.Divisions FinalDivision(DivisionData dd)
        {
            FinalResultBattleCode.Divisions fd = new FinalResultBattleCode.Divisions();
            fd.name = dd.unique;
            // Both resultHP and startHP must contain this division, which CreateResultTag and
            // InitBattleUnit ensure when they run first.
            List<int> hp = resultHP[dd];
            fd.hp = hp[0];
            fd.damage = startHP[dd] - hp[0];
            // 150 HP out of 600 gives 0.25; a max HP of zero gives 0.
            fd.percent = hp[1] == 0 ? 0f : (float)hp[0] / hp[1];
            for (int u = 0; u < dd.unit.Count && u < fd.icon.Count; u++)
            {
                if (dd.CheckUnit(u))
                {
                    // A trailing * marks a dead unit.
                    fd.icon[u] = dd.unit[u].unitDatas.image1[0] + (dd.unit[u].DEATH ? "*" : "");
                }
            }
            return fd;
        }

        #endregion
    }
}
