/*
 * Resolves a division's tactic when its trigger timing comes up, and turns the outcome into a list
 * of string tags for the battle presentation. SkillBattleTacticsExec checks the trigger and cost,
 * then runs the tactic's effects. It applies the damage those effects stored on every unit and
 * shifts force between the acting and target divisions. It then calls DeathExec for on-death
 * recovery and builds the tag list. The fields tacDivision, tacTarget and barrierAbsorption are
 * set here for later calls; NextTagTactics then steps tacDivision to the next division pair. The
 * Get* helpers give the damage, recovery, wall and status amounts the effects use.
 */
using System;
using DataSet;
using System.Collections.Generic;
using System.Linq;
using SkillConfig;
using UnityEngine;
using static DataSet.UnitData;
using static DataSetDef;

using Random = UnityEngine.Random;
using Debug = CDebug;

namespace BattleSystem
{

	public partial class BattleCalc : MonoBehaviour
	{
		#region 戦術系

		/// <summary>
		/// Returns an empty list when the tactic does not fire. Otherwise it returns tags in this
		/// order: modal, unitOut (once per battle), the encoded cut-in, theWorld, defence tags,
		/// field tags, the effect-panel tag, division plates, lastAttack, then restore.
		/// </summary>
		public List<string> SkillBattleTacticsExec(int divi, ENUM_TACTICALDATA_TIMING tm)
		{
			// Both slots start at -1 and are filled only when the tactic fires, so NextTagTactics
			// sees -1 after a failed check.
			tacDivision = SetInitialize<int>(2, -1);
			tacTarget = false;

			var ret = new List<string>();
			var enemy = 0;
			List<int> x;
			// Divisions below 3 take their default target from the player-to-enemy list; the rest
			// index the enemy-to-player list with divi - 3, so divi 4 reads entry 1.
			if (divi < 3) x = ConvertLocalLocation(Player2EnemyTargetList[divi], false);
			else x = ConvertLocalLocation(Enemy2PlayerTargetList[divi - 3], false);

			Debug.Logx(CDEnum.BTL, "***********************************************************");
			Debug.Logx(CDEnum.BTL, "＋戦術発動チェック[" + tm + "]");
			Debug.Logx(CDEnum.BTL, "　.コスト　：" + tacticsCost[divi]);
			Debug.Logx(CDEnum.BTL, "　.戦術妨害：" + battleDivision[divi].work.CalcO001[0]);
			Debug.Logx(CDEnum.BTL, "　.戦術補助：" + battleDivision[divi].work.CalcO002[0]);
			Debug.Logx(CDEnum.BTL, "　.フォース：" + battleDivision[divi].force);
			Debug.Logx(CDEnum.BTL, "　.番号　　：" + battleDivision[divi].tactics.index);
			// After these logs the tactic fires only if it is enabled, registered and set for
			// timing tm, and its user passes the ailment check. Its cost plus obstruction
			// (CalcO001) minus support (CalcO002) must also not exceed the division's force. For
			// example, cost 5 + 2 - 1 = 6 passes with force 6 and fails with force 5.
			Debug.Logx(CDEnum.BTL, "　.使用者　：" + battleDivision[divi].tactics.user);

			//戦術判定
			if (battleDivision[divi].work.enableTacticsSkill == 0
				&& battleDivision[divi].tactics.index > DataSetDef.NONINDEX            //戦術登録
				&& battleDivision[divi].tactics.timing == (int)tm                      //戦術発動タイミングが呼び出しタイミングと一致
				&& CheckAilmentTactics(battleDivision[divi], battleDivision[divi].tactics.user) //戦術使用不可
				&& tacticsCost[divi] + battleDivision[divi].work.CalcO001[0] - battleDivision[divi].work.CalcO002[0] <= battleDivision[divi].force) //使用戦術のコスト
			{
				//コストは貯まるものとして仮決めしてある
				Debug.Logx(CDEnum.BTL, "＋＋＋ 戦術スキル発動可能 ＋＋＋");
				// Cleared so that the effect run below fills targetDivision with only this
				// tactic's targets.
				targetDivision.Clear();

				var display = SetInitialize<string>(2, "");

				InitAllTimingSkillExecCalc();

				//戦術スキル発動
				var TacticsCalcReturn = SkillBattleTacticsExec(divi, x[0], tm);
				Debug.Logx(CDEnum.BTL, "SkillBattleTacticsExec()    divi = " + divi + "    x[0] = " + x[0] + "    x[1] = " + x[1]);
				Debug.Logx(CDEnum.BTL, "SkillBattleTacticsExec()    targetDivision.Count = " + targetDivision.Count);
				for (var i = 0; i < targetDivision.Count; i++) Debug.Logx(CDEnum.BTL, "SkillBattleTacticsExec()    targetDivision[" + i + "] = " + targetDivision[i]);

				//カットインマスタデータ抽出
				var teff = tactics.Find(a => a.id == battleDivision[divi].tactics.id);

				//戦術画面効果チェック
				var fld0 = false;
				// These four effect ids make the target fall back to the default x[0] instead of
				// the first division the effects hit.
				for (var i = 0; i < teff.effect.Count; i++) if (teff.effect[i].id == "TCS000") fld0 = true;
				var fld1 = false;
				for (var i = 0; i < teff.effect.Count; i++) if (teff.effect[i].id == "TCS051") fld1 = true;
				var fld2 = false;
				for (var i = 0; i < teff.effect.Count; i++) if (teff.effect[i].id == "TCS052") fld2 = true;
				var fld7 = false;
				for (var i = 0; i < teff.effect.Count; i++) if (teff.effect[i].id == "TCS070") fld7 = true;

				//戦術内容初期化
				battleDivision[divi].work.InitTacticsField();

				//対象決定
				tacDivision[0] = divi;
				// Slot 0 is the acting division and slot 1 the target; enemy below is this target
				// and can equal divi.
				tacDivision[1] = ((targetDivision.Count == 0 || fld0 || fld1 || fld2 || fld7) ? x[0] : targetDivision[0]);

				enemy = tacDivision[1];
				Debug.Logx(CDEnum.BTL, "発動師団：" + divi + " 目標師団：" + enemy);
				Debug.Logx(CDEnum.BTL, "戦術実行戻り値：" + string.Join("/", TacticsCalcReturn.ToArray()));
				if (TacticsCalcReturn.FindIndex(a => a == "陣営") != -1) tacTarget = true;

				#region カットイン（戦術簡略発動）

				// The cut-in uses the unit that owns the tactic; its type is 1 when the master
				// entry's flag is set and 0 otherwise.
				var user = battleDivision[divi].tactics.user;
				//完全なカットイン
				CutinCode cutinCode = new CutinCode()
				{
					divi  = divi,
					unit  = user,
					id    = battleDivision[divi].unit[user].id,
					type  = teff.type ? 1 : 0,
					image = teff.image,
					voice = teff.voice,
					text  = teff.text,
				};
				for (var i = 0; i < 2; i++) display[i] = teff.display[i];
				Debug.Logx(CDEnum.BTL, "戦術スキル名[" + user + "：" + battleDivision[divi].unit[user].unique + "]：" + teff.name);
				for (var i = 0; i < teff.effect.Count; i++)
				{
					Debug.Logx(CDEnum.BTL, "　⇨効果ID：" + teff.effect[i].id + " 名称：" + teff.effect[i].type + " 範囲：" + teff.effect[i].target + " 威力：" + teff.effect[i].power);
				}

				Debug.Logx(CDEnum.BTL, "　⇨画面効果：" + display[0] + " / " + display[1]);
				// Records the tactic name on the user unit.
				battleDivision[divi].unit[user].work.useTactics = teff.name;

				#endregion


				//戦術パネル解除
				ResetPanelLists();

				//戦術確定情報取得
				AllBattleCalcTimingSkillExecCalc();
				// Six slots, one per division position from GetDivisionLocation, each summing what
				// SubHP returns for that division.
				barrierAbsorption = SetInitialize<int>(6, 0);
				//バリア：ダメージ計算
				//現在値：防御側自身
				//バリア：状態更新
				for (var div = 0; div < battleDivision.Count; div++)
				{
					for (var j = 0; j < battleDivision[div].unit.Count; j++)
					{
						if (battleDivision[div].CheckUnit(j)) Debug.Logx(CDEnum.BTL, "[" + div + "." + j + "]" + battleDivision[div].unit[j].unique + ".BattleDamages=" + battleDivision[div].unit[j].work.BattleDamages);
						// Dead units that still have a resuscitation count and battle max HP above
						// 0 also take their stored damage.
						if (battleDivision[div].CheckAlive(j) || (battleDivision[div].CheckUnit(j) && battleDivision[div].unit[j].MAXHPBATTLE > 0 && battleDivision[div].unit[j].work.Resuscitation > 0))
						{
							// HugeStature may change the stored damage before it is subtracted
							// from HP.
							battleDivision[div].unit[j].work.BattleDamages = HugeStature(battleDivision[div].unit[j].work.BattleDamages, battleDivision[div].unit[j]);
							Debug.Logx(CDEnum.BTL, "[" + div + "." + j + "]【" + battleDivision[div].unit[j].unique + "】堅守体躯＆巨神体躯：" + battleDivision[div].unit[j].work.BattleDamages);
							barrierAbsorption[GetDivisionLocation(battleDivision[div], false)] += battleDivision[div].SubHP(battleDivision[div].unit[j].location, battleDivision[div].unit[j].work.BattleDamages, div <= DataSetDef.MAX_BATTLECALC_BATTLEDIVISION_PLAYER ? BTL_Player : BTL_Enemy);
							// Death is stored on the unit only when no resuscitation is pending,
							// so a revivable unit keeps its previous flag.
							if (battleDivision[div].unit[j].work.Resuscitation == 0) battleDivision[div].unit[j].work.Death = battleDivision[div].unit[j].DEATH;
							if (battleDivision[div].unit[j].DEATH)
								Debug.Logx(CDEnum.BTL, "【" + battleDivision[div].unit[j].unique + "】死亡フラグ：" + battleDivision[div].unit[j].DEATH);
							Debug.Logx(CDEnum.BTL, "[" + div + "." + j + "]【" + battleDivision[div].unit[j].unique + "】HP減算値：" + battleDivision[div].unit[j].work.BattleDamages);
							// Deaths on the player side add to resultNow[3] and deaths on the
							// enemy side add to resultNow[2].
							if ((battleDivision[div].unit[j].DEATH && div <= DataSetDef.MAX_BATTLECALC_BATTLEDIVISION_PLAYER)) force.resultNow[3]++;
							if ((battleDivision[div].unit[j].DEATH && div > DataSetDef.MAX_BATTLECALC_BATTLEDIVISION_PLAYER)) force.resultNow[2]++;
						}
					}
					// Dominion indexes of the acting and target divisions, used as keys into
					// panelLists.
					var mark = new List<int> { battleDivision[divi].DOMINIONS, battleDivision[enemy].DOMINIONS };

					// When the tactic targets its own division the force change is added once, so
					// it is not applied twice.
					if (divi == enemy) battleDivision[divi].force += battleDivision[divi].work.divTacticsForce; // ダブル
					else
					{
						battleDivision[divi ].force += battleDivision[divi].work.divTacticsForce; // シングル
						battleDivision[enemy].force += battleDivision[enemy].work.divTacticsForce; // シングル
					}

					Debug.Logx(CDEnum.BTL, "FP増減処理　divi[" + divi + "]=" + battleDivision[divi].work.divTacticsForce + " / mark[" + enemy + "]=" + battleDivision[enemy].work.divTacticsForce);
					// A gain on the acting side together with a loss on the target side shows as
					// one absorption pair (TCS052 and TCS051) rather than separate gain and loss
					// panels.
					if (battleDivision[divi].work.divTacticsForce > 0 && battleDivision[enemy].work.divTacticsForce < 0)
					{
						if (panelLists[mark[0]].FindIndex(a => a == "TCS052") == -1) panelLists[mark[0]].Add("TCS052");
						if (panelLists[mark[1]].FindIndex(a => a == "TCS051") == -1) panelLists[mark[1]].Add("TCS051");
						Debug.Logx(CDEnum.BTL, "panel:フォース吸収");
					}
					else
					{
						if (battleDivision[divi].work.divTacticsForce > 0)
						{
							if (panelLists[mark[0]].FindIndex(a => a == "TCS050") == -1)
							{
								panelLists[mark[0]].Add("TCS050");
								Debug.Logx(CDEnum.BTL, "panel:フォース増加");
							}
						}
						if (battleDivision[enemy].work.divTacticsForce < 0)
						{
							if (panelLists[mark[1]].FindIndex(a => a == "TCS051") == -1)
							{
								panelLists[mark[1]].Add("TCS051");
								Debug.Logx(CDEnum.BTL, "panel:フォース減少");
							}
						}
					}
					// The D001 to D003 values stored on each division are added to its side's
					// panel list unless the literal id is already present.
					if (panelLists[mark[0]].FindIndex(a => a == "D001") == -1) panelLists[mark[0]].Add(battleDivision[divi].work.divTacticsD001);
					if (panelLists[mark[1]].FindIndex(a => a == "D001") == -1) panelLists[mark[1]].Add(battleDivision[enemy].work.divTacticsD001);
					if (panelLists[mark[0]].FindIndex(a => a == "D002") == -1) panelLists[mark[0]].Add(battleDivision[divi].work.divTacticsD002);
					if (panelLists[mark[1]].FindIndex(a => a == "D002") == -1) panelLists[mark[1]].Add(battleDivision[enemy].work.divTacticsD002);
					if (panelLists[mark[0]].FindIndex(a => a == "D003") == -1) panelLists[mark[0]].Add(battleDivision[divi].work.divTacticsD003);
					if (panelLists[mark[1]].FindIndex(a => a == "D003") == -1) panelLists[mark[1]].Add(battleDivision[enemy].work.divTacticsD003);
					// Resets the tactic field state on both divisions once their force and panels
					// are recorded.
					battleDivision[divi ].work.InitTacticsFieldStatus();
					battleDivision[enemy].work.InitTacticsFieldStatus();
					Debug.Logx(CDEnum.BTL, "発動側フォース値[" + battleDivision[divi].unique + ":" + divi + "]：" + battleDivision[divi].force);
					Debug.Logx(CDEnum.BTL, "受動側フォース値[" + battleDivision[enemy].unique + ":" + enemy + "]：" + battleDivision[enemy].force);
				}

				// Runs after all HP subtraction, so death recovery sees final HP and death flags.
				DeathExec();




				exec.SetTacticsEffects(teff.display, teff.sound);
				StatusDivisionAll();

				ret.Add("modal");
				// The unitOut tag is emitted only on the first attack of the battle, and the flag
				// is set so it is not emitted again.
				if (!ctrl.firstAttack)
				{
					ret.Add("unitOut");
					ctrl.firstAttack = true;
				}

				ret.Add(cutinCode.Encode());
				if (TacticsCalcReturn.FindIndex(a => a == "Ｒ終了") != -1) ret.Add("theWorld");
				Debug.Logx(CDEnum.BTL, "【防御タグ生成】divi=" + divi + " mark=" + enemy);

				//防御タグ生成
				var defDivision = new List<DataSet.DivisionData>();
				// Same-side tactics produce defence tags for the target division only; cross-side
				// tactics cover both divisions.
				if (battleDivision[divi].DOMINIONS == battleDivision[enemy].DOMINIONS) defDivision.Add(battleDivision[enemy]);
				else { defDivision.Add(battleDivision[divi]); defDivision.Add(battleDivision[enemy]); }
				ret.AddRange(exec.TagDefensAll(defDivision, true));

				Debug.Logx(CDEnum.BTL, "バリアダメージ：" + string.Join("/", barrierAbsorption.ConvertAll(a => a.ToString()).ToArray()));

				//フィールド効果師団タグ生成
				var mrk = SetInitialize<int>(2, 0);
				// The field tag always gets the dominion-0 division first; when divi is on the
				// other dominion the pair is swapped.
				if (battleDivision[divi].DOMINIONS == 0) { mrk[0] = divi; mrk[1] = enemy; }
				else { mrk[0] = enemy; mrk[1] = divi; }
				ret.AddRange(exec.SetFieldTag(mrk));
				FoolsLie();

				Debug.Logx(CDEnum.BTL, "戦術効果パネル数：" + tacticsEffectPanel.Count);
				ret.Add(exec.CreateTacticsEffectTag(tacticsEffectPanel, true));

				//永続戦術でなければ使用後戦術を削る
				if (!battleDivision[divi].tactics.permanency) battleDivision[divi].ClearTacticsData();

				//終了タグ生成
				ret.AddRange(exec.CreateDivisionPlate());
				// lastAttack is added once the initiative counter has passed the end of the
				// initiative list.
				if (initiativeListNo > initiativeList.Count) ret.Add("lastAttack");
				ret.Add("restore");
			}

			// Empty when the trigger check failed.
			return ret;
		}

		/// <summary>
		/// 死亡判定：死亡したユニットのリカバリ・リバイブ、魂魄の導き(戦術・通常攻撃のダメージの後)
		/// </summary>
		public void DeathExec()
		{
			for (var div = 0; div < battleDivision.Count; div++)
			{
				// Clears the J021/J022 state for the division before its units are checked for
				// death.
				if (battleDivision[div] != null) battleDivision[div].ClearJ021J022();
				for (var j = 0; j < battleDivision[div].unit.Count; j++)
				{
					// Only units CheckDeath reports as dead get on-death recovery.
					if (battleDivision[div].CheckDeath(j))
					{
						Debug.Logx(CDEnum.BTL, battleDivision[div].unit[j].unique + "死亡判定[" + battleDivision[div].unit[j].unique + "](HP:" + battleDivision[div].unit[j].hp.now + ")");

						// The dead unit's own J021 skill runs first and stores the amount used for
						// the recovery (リカバリ) line below.
						battleDivision[div].unit[j].skills.skills.BattleJ021ExecCalc(battleDivision[div], battleDivision[div], battleDivision[div].unit[j], battleDivision[div].unit.ToList());
						for (var k = 0; k < battleDivision[div].unit.Count; k++)
						{
							if (battleDivision[div].CheckUnit(k))
							{
								battleDivision[div].unit[k].skills.skills.BattleJ022ExecCalc(battleDivision[div], battleDivision[div].unit[k]);

								// Only the first existing unit in the division whose J022 yields a
								// positive value supplies the revive, because the scan stops
								// there.
								if (battleDivision[div].unit[k].work.CalcJ022[0] > 0) break;
							}
						}
						// CalcJ022 turns the J022 result into CalcJ022_2, which RecoveryExec reads
						// next as the revive (リバイブ) amount.
						CalcJ022(battleDivision[div], battleDivision[div].unit[j]);

						//[魂の転生]回復
						RecoveryExec(
							battleDivision[div],
							battleDivision[div].unit[j],
							new List<int>()
							{
								battleDivision[div].unit[j].work.CalcJ021[0],
								battleDivision[div].unit[j].work.CalcJ022_2[0],
							},
							new List<string>()
							{
								"リカバリ",
								"リバイブ"
							},
							new List<string>()
							{
								"J021",
								"J022"
							}
						);

						//[魂魄の導き]回復
						if (battleDivision[div].unit[j].work.Recoverys > 0) battleDivision[div].unit[j].hp.now += battleDivision[div].unit[j].work.Recoverys;
					}
				}
			}
		}


		/// <summary>
		/// Moves each entry forward by one and wraps it inside its side's range: slot 0 stays in
		/// 0..2 and slot 1 in 3..5. For example, [2, 5] becomes [0, 3] and [0, 3] becomes [1, 4].
		/// The list is changed in place and returned, and count is only logged.
		/// </summary>
		private List<int> DivisionOutput(List<int> inDiv, int count)
		{
			Debug.Logx(CDEnum.BTL, "DivisionOutput-今の師団(＋" + count + ")：" + string.Join("/", inDiv.ConvertAll(a => a.ToString()).ToArray()));
			var enemy = new int[] { 2, 5 };

			for (var i = 0; i < inDiv.Count; i++)
			{
				inDiv[i]++;
				if (inDiv[i] > enemy[i]) inDiv[i] -= 3;
			}
			Debug.Logx(CDEnum.BTL, "DivisionOutput-次の師団：" + string.Join("/", inDiv.ConvertAll(a => a.ToString()).ToArray()));

			return inDiv;
		}

		/// <summary>
		/// Steps tacDivision forward to the next division pair and returns modal, defence tags for
		/// that pair, division plates, optional lastAttack and restore.
		/// </summary>
		public List<string> NextTagTactics(int count)
		{
			Debug.Logx(CDEnum.BTL, "戦術効果-次の師団 count=" + count);

			var ret = new List<string>();
			// DivisionOutput changes tacDivision itself, so each call moves the pair one step
			// further.
			var x1 = DivisionOutput(tacDivision, count);

			ret.Add("modal");

			//防御タグ生成
			ret.AddRange(exec.TagDefensAll(new List<DivisionData>() { battleDivision[x1[0]], battleDivision[x1[1]] }, true));
			ret.AddRange(exec.CreateDivisionPlate());
			if (initiativeListNo > initiativeList.Count) ret.Add("lastAttack");
			ret.Add("restore");

			return ret;
		}

		/// <summary>
		/// Runs the tactic check with the charge-then-fire-at-once timing.
		/// </summary>
		public List<string> SkillBattleTactics2(int div)
		{
			Debug.Logx(CDEnum.BTL, "戦術効果発動判定：チャージ即.師団＝" + div);
			return SkillBattleTacticsExec(div, ENUM_TACTICALDATA_TIMING.チャージ後即発動);
		}

		/// <summary>
		/// Runs the tactic check with the round-start timing.
		/// </summary>
		public List<string> SkillBattleTactics3(int div)
		{
			Debug.Logx(CDEnum.BTL, "戦術効果発動判定：ラウンド始.師団＝" + div);
			return SkillBattleTacticsExec(div, ENUM_TACTICALDATA_TIMING.ラウンド開始時のみ);
		}

		/// <summary>
		/// Runs the tactic check with the round-end timing.
		/// </summary>
		public List<string> SkillBattleTactics4(int div)
		{
			Debug.Logx(CDEnum.BTL, "戦術効果発動判定：ラウンド終.師団＝" + div);
			return SkillBattleTacticsExec(div, ENUM_TACTICALDATA_TIMING.ラウンド終了時のみ);
		}

		/// <summary>
		/// Tactic damage is (power + POW), times (1 + 0.01(LEVEL + correction) - 0.02√DEF), times
		/// (1 - 0.02√wall), times (1 - 0.01·CalcO003_2). For example, 100 + 50 with LEVEL 10,
		/// correction 0, DEF 100, wall 25 and no barrier gives 150 × 0.9 × 0.9 = 121.5, which
		/// becomes 121.
		/// </summary>
		public int GetTacticsDamage(UnitData attud, DivisionData defdd, UnitData defud, string atr, int skillpower)
		{
			var d = (DOUBLE)0;
			var correction = GetAttackCorrection((ENUM_EFFECT_ATTRIBUTE)STR_EFFECT_ATTRIBUTE.FindIndex(a => a == atr), defud);
			d = (DOUBLE)((skillpower + attud.POW) * (1 + 0.01 * (attud.LEVEL + correction) - 0.02 * ((DOUBLE)(FLOAT)defud.DEF).Sqrt) * (1 - 0.02 * ((DOUBLE)(FLOAT)divisionField[defdd.DOMINIONS].wall).Sqrt) * (1 - 0.01 * defud.work.CalcO003_2[0]));
			// Only the final product is floored at 0.
			d = d < 0d ? (DOUBLE)0 : d;

			// A successful block cuts damage to a quarter (121.5 becomes 30.375, returned as 30),
			// and records the J012 panel and the block flag on the defender.
			if (defud.BTL_CheckBlock(0, 0))
			{
				d = d / 4d;
				defud.work.PanelDef.Add("J012");
				defud.work.IsBlock = true;
			}

			var tokstr = string.Join("/", defud.divine.ConvertAll(a => a.ToString()).ToArray());

			Debug.Logx(CDEnum.BTL, defud.unique + "への戦術スキル攻撃");
			Debug.Logx(CDEnum.BTL, "　補正値：" + correction + " 属性＝" + (ENUM_EFFECT_ATTRIBUTE)STR_EFFECT_ATTRIBUTE.FindIndex(a => a == atr) + " 防御側属性：" + tokstr);
			Debug.Logx(CDEnum.BTL, "　攻撃側POW：" + attud.POW + " スキル威力：" + skillpower);
			Debug.Logx(CDEnum.BTL, "　 ⇨補正計算：" + (1 + 0.01 * (attud.LEVEL + correction)));
			Debug.Logx(CDEnum.BTL, "　防御側DEF：" + defud.DEF + " √(DEF)：" + ((DOUBLE)(FLOAT)defud.DEF).Sqrt);
			Debug.Logx(CDEnum.BTL, "　 ⇨防御計算：" + (0.02 * ((DOUBLE)(FLOAT)defud.DEF).Sqrt));
			Debug.Logx(CDEnum.BTL, "　防御側城壁：" + divisionField[defdd.DOMINIONS].wall + " √(城壁)：" + ((DOUBLE)(FLOAT)divisionField[defdd.DOMINIONS].wall).Sqrt);
			Debug.Logx(CDEnum.BTL, "　 ⇨城壁計算：" + (1 - 0.02 * ((DOUBLE)(FLOAT)divisionField[defdd.DOMINIONS].wall).Sqrt));
			Debug.Logx(CDEnum.BTL, "　戦術障壁：" + defud.work.CalcO003[0] + "　戦術結界：" + defud.work.CalcO004[0] + "　戦術累計：" + defud.work.CalcO003_2[0]);
			Debug.Logx(CDEnum.BTL, "　ブロック：" + defud.work.CalcJ012[0] + " [" + (defud.work.IsBlock ? "成功]" : "失敗]"));
			Debug.Logx(CDEnum.BTL, "　ダメージ：" + d);

			// The fraction is cut off by the integer cast, not rounded.
			return (int)(double)d;
		}

		/// <summary>
		/// Heals (power + WIS) × (1 + 0.01(LEVEL + correction)). For example, 100 + 40 at LEVEL 20
		/// with correction 0 gives 168.
		/// </summary>
		public int GetTacticsRecovery(UnitData attud, DivisionData defdd, UnitData defud, string atr, int skillpower)
		{
			// Returns 0 when ailment slot 3 is set on the target, and also when the target's
			// battle max HP is not above 0.
			if (defud.skills.skills.GetAilment()[3] == 1) return 0;

			var d = (DOUBLE)0;
			if (defud.MAXHPBATTLE > 0)
			{
				d = (DOUBLE)(FLOAT)(skillpower + attud.WIS);
				d *= (1 + 0.01 * (attud.LEVEL + GetRecoveryCorrection((ENUM_EFFECT_ATTRIBUTE)STR_EFFECT_ATTRIBUTE.FindIndex(a => a == atr), defud)));
			}

			return (int)(double)d;
		}

		/// <summary>
		/// Recovery aimed at the wall: it uses the wall correction and has no ailment or HP check.
		/// </summary>
		public int GetTacticsRecovery(UnitData attud, DivisionData defdd, string atr, int skillpower)
		{
			var d = (DOUBLE)0;
			d = (DOUBLE)(FLOAT)(skillpower + attud.WIS);
			d *= (1 + 0.01 * (attud.LEVEL + GetRecoveryCorrectionWall((ENUM_EFFECT_ATTRIBUTE)STR_EFFECT_ATTRIBUTE.FindIndex(a => a == atr))));

			return (int)(double)d;
		}

		/// <summary>
		/// Wall damage is (power + POW) × (1 + 0.01(LEVEL + correction)) × (1 - 0.015√wall) × (1 -
		/// 0.01·CalcO003004), floored at 0.
		/// </summary>
		public int GetWallDestruct(UnitData attud, DivisionData defdd, string atr, int skillpower)
		{

			var d = (DOUBLE)0;
			d = (DOUBLE)(FLOAT)(skillpower + attud.POW);
			d *= (1 + 0.01 * (attud.LEVEL + GetDestroyCorrectionWall((ENUM_EFFECT_ATTRIBUTE)STR_EFFECT_ATTRIBUTE.FindIndex(a => a == atr))));
			// The wall is capped at 900 here, so this factor never drops below 1 - 0.015 × 30 =
			// 0.55. For example, wall 400 gives 0.7, and 200 + 100 at LEVEL 0 then deals 210.
			d *= (1 - 0.015 * ((DOUBLE)(FLOAT)Math.Min(900, divisionField[defdd.DOMINIONS].wall)).Sqrt);
			d *= (1 - 0.01 * CalcO003004(defdd));

			d = d < 0d ? (DOUBLE)0 : d;

			return (int)(double)d;

		}

		/// <summary>
		/// Integer division by 100 drops the remainder: power 250 with a weekly coefficient of 30
		/// gives 280 / 100 = 2.
		/// </summary>
		public int GetStatusChange(UnitData attud, int skillpower)
		{
			var weekcoef = gamedata.weekTime.GetWeekCoef(attud.divine);
			return (skillpower + weekcoef) / 100;
		}

		public string TacticsSpecials(DivisionData divFrom, UnitData unitFrom, string id, string name, int power, string target, int index, SkillBase.SkillTiming timing)
		{
			Debug.Logx(CDEnum.BTL, "戦術スキル：特攻付与(" + id + ")");
			// The two characters at positions 4 and 5 of the id, minus 20, select the slot, which
			// is eno × 2. For example, "23" gives eno 3 and slot 6.
			int eno = int.Parse(id.Substring(4, 2)) - 20;
			var divTar = (divFrom.dominion == 0 ? BTL_Player : BTL_Enemy);

			for (var i = 0; i < divTar.Count; i++)
			{
				divTar[i].work.buff = true;
				// Every unit on the caster's side is marked buffed. The slot takes the new power
				// when it holds 100 or a smaller value, so a higher existing bonus is kept.
				if (divTar[i].work.CalcKSpecial[eno * 2] == 100 || divTar[i].work.CalcKSpecial[eno * 2] < power)
				{
					divTar[i].work.CalcKSpecial[eno * 2] = power;
				}
			}

			// The panel entry for this effect name is added, or overwritten with the latest power
			// if it already exists.
			if (!tacticsEffectPanel[divFrom.DOMINIONS].ContainsKey(ConvertSpecialID2Name(id))) tacticsEffectPanel[divFrom.DOMINIONS].Add(ConvertSpecialID2Name(id), power);
			else tacticsEffectPanel[divFrom.DOMINIONS][ConvertSpecialID2Name(id)] = power;

			return null;
		}

		#endregion
	}
}
