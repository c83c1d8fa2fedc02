/*
 * Battle-side skill effects that act on every unit of a division. Most M and N methods add a
 * power/value pair into a per-unit accumulator on `unit.work` through `SetList2Val` in add mode. M
 * methods act on the caster's own division (`divFrom`) and N methods act on `divTo`.
 * `RecoveryExec` turns percentages into a heal amount. `SkillExecZ1` selects targets and then
 * passes each hit to `SkillExecZ1Proc`, which adds to `BattleDamages` and `Absorption` instead of
 * changing HP. `SetAilmentAfter` applies charm, paralysis or seal after a hit and reports which
 * ailments are active in a per-slot list.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DataSet;
using MyLibrary;
using TMPro;
using SkillConfig;
using static DataSetDef;
using static CDebugMessage.CDebug;
using static CDebugMessage.CDebug.CDEnum;
using static ShopCalc.ShopCalc;
using StoryScenario;

namespace BattleSystem
{
	public partial class BattleCalc : MonoBehaviour
	{
		public void SkillExecM2(DivisionData divFrom, UnitData unitFrom, int typ, int pow, int val)
		{
			// The buff applies only when `CheckAlive()` returns more than 3 for the caster's
			// division. Units with `CHECK_H108` set are skipped.
			if (divFrom.CheckAlive() > 3)
			{
				for (int a = 0; a < divFrom.unit.Count; a++)
				{
					if (
						divFrom.unit[a] != null &&
					   !divFrom.unit[a].work.CHECK_H108
					   )
					{
						// Each type gets its own pair of slots in `CalcM03Status`: typ 3 writes
						// from slot 6. `pow` and `val` are added to what earlier skills left
						// there.
						SetList2Val(
							divFrom.unit[a].work.CalcM03Status, 2,
							typ * 2, ENUM_SETPOWVAL.加算, new[] { pow, val }
							);
					}
				}
			}
		}

		public void SkillExecM1L(DivisionData divFrom, UnitData unitFrom, string str, int pow, int val, bool allFlg = false)
		{
			for (int a = 0; a < divFrom.unit.Count; a++)
			{
				// `bpow` is reset for each unit. A unit whose tribe does not match still gets
				// `val` added, but with a power of 0.
				int bpow = 0;
				// The caster itself is excluded unless `allFlg` is true.
				if (
					divFrom.unit[a] != null &&
					(allFlg || divFrom.unit[a].index != unitFrom.index) &&
					!divFrom.unit[a].work.CHECK_H108
					)
				{
					// `flg_M055` grants the power whatever the tribe. A null or `NULL` `str` makes
					// every unit match.
					if (
						divFrom.unit[a].work.flg_M055 ||
					   (divFrom.unit[a].tribe.NTCountStr(str) > 0 || str == null || str == NULL)
					   )
					{
						bpow = pow;
					}
					SetList2Val(
						divFrom.unit[a].work.CalcM1L, 2,
						0, ENUM_SETPOWVAL.加算, new[] { bpow, val }
						);
				}
			}
		}

		public string RecoveryExec(DivisionData divFrom, UnitData unitFrom, 
			List<int> power, List<string> name, List<string> id)
		{
			string attack = "";
			// The log reads `id`, `name` and `power` at indexes 0 and 1, so each list needs at
			// least two entries. Index 0 is the recovery share and index 1 the revive share.
			logx(BTL, $"利用師団[{divFrom.unique}]　利用者：{unitFrom.unique}　" +
				$"[{id[0]}]{name[0]}：{power[0]}　[{id[1]}]{name[1]}：{power[1]}");

			if (unitFrom.skills.skills.GetSkillIdActiveCount("H105") > 0)
			{//呪い：回復停止
				logx(BTL, $"呪い無効");
				// `power` now points to a new list of two zeros. Any writes after this line no
				// longer reach the caller's list.
				power = SetInitialize(2, 0);
			}
			if (power[0] > 0)
			{
				// Only the recovery share is cancelled here. When `power` is still the caller's
				// list, this write is visible to the caller.
				if (unitFrom.skills.skills.GetSkillIdActiveCount("H107") > 0 || unitFrom.skills.skills.GetSkillIdPowerValue("H106")[0] > 1) { logx(BTL, $"封印無効(リカバリ)"); power[0] = 0; }
			}

			if (power.Sum() > 0)
			{
				// The heal is the sum of both shares as a percentage of `MAXHPBATTLE`. For
				// example, 250 HP with shares 2 and 1 gives 7.5.
				DOUBLE x1 = unitFrom.MAXHPBATTLE * power.Sum() / (DOUBLE)100;
				{
					// The heal is rounded down, but any positive fraction gives at least 1. So 7.5
					// becomes 7 and 0.5 becomes 1.
					unitFrom.work.Recoverys = x1 >= 1 ? (int)x1 : x1 > 0 ? 1 : 0;
				}
				// When both shares are positive, `Revive` overwrites `Recovery`, so the returned
				// label is `Revive`. If the sum is zero, an empty string is returned and the work
				// fields stay unchanged.
				if (power[0] > 0) { unitFrom.work.CalcJ021[0] = 0; attack = "Recovery"; }
				if (power[1] > 0) { unitFrom.work.CalcJ022_2[0] = 0; unitFrom.work.Revive = true; attack = "Revive"; }
				logx(BTL, name + "値：" + (
					unitFrom.MAXHPBATTLE * power.Sum() / 100) +
					" = unitFrom.work.HP:" + unitFrom.MAXHPBATTLE + " * power:" +
					power + " / 100");
			}
			return attack;
		}


		public void SkillExecM3(DivisionData divFrom, UnitData unitFrom, int typ, int pow, int val)
		{
			for (int a = 0; a < divFrom.unit.Count; a++)
			{
				if (
					divFrom.unit[a] != null &&
					divFrom.unit[a].index != unitFrom.index &&
					!divFrom.unit[a].work.CHECK_H108
					)
				{
					// A unit gets the bonus once for each entry in `divine` equal to `typ`. A
					// value listed twice therefore adds the pair twice.
					for (int b = 0; b < divFrom.unit[a].divine.Count; b++)
					{
						if (divFrom.unit[a].divine[b] == typ)
						{
							SetList2Val(
								divFrom.unit[a].work.CalcM1_, 2,
								0, ENUM_SETPOWVAL.加算, new[] { pow, val }
								);
						}
					}
				}
			}
		}

		public void SkillExecN1(DivisionData divTo, UnitData unitFrom, string str, int pow, int val)
		{

			// The division's own skip flags are not checked here: every non-null unit whose tribe
			// matches `str` is buffed. A null or `NULL` `str` matches every unit.
			for (int a = 0; a < divTo.unit.Count; a++)
			{
				if (
					divTo.unit[a] != null
					)
				{
					if ((divTo.unit[a].tribe.NTCountStr(str) > 0 || str == null || str == NULL)
					   )
					{
						SetList2Val(
							divTo.unit[a].work.CalcN1_, 2,
							0, ENUM_SETPOWVAL.加算, new[] { pow, val }
							);
					}
				}
			}
		}
		public void SkillExecN2(DivisionData divTo, UnitData unitFrom, int typ, int pow, int val)
		{
			for (int a = 0; a < divTo.unit.Count; a++)
			{
				if (
					divTo.unit[a] != null
					)
				{
					// This mirrors `SkillExecM2` on `CalcN03Status` with the same `typ * 2`
					// offset, but there is no alive-count condition and no exclusion.
					SetList2Val(
						divTo.unit[a].work.CalcN03Status, 2,
						typ * 2, ENUM_SETPOWVAL.加算, new[] { pow, val }
						);
				}
			}
		}

		public void SkillExecN3(DivisionData divTo, UnitData unitFrom, int typ, int pow, int val)
		{
			for (int a = 0; a < divTo.unit.Count; a++)
			{
				if (
					divTo.unit[a] != null
					)
				{
					for (int b = 0; b < divTo.unit[a].divine.Count; b++)
					{
						if (divTo.unit[a].divine[b] == typ)
						{
							// This goes into the same `CalcN1_` accumulator as `SkillExecN1`, so
							// the two effects add together on one unit.
							SetList2Val(
								divTo.unit[a].work.CalcN1_, 2,
								0, ENUM_SETPOWVAL.加算, new[] { pow, val }
								);
						}
					}
				}
			}
		}

		public void SkillExecN1L(DivisionData divTo, UnitData unitFrom, string str, int pow, int val)
		{
			for (int a = 0; a < divTo.unit.Count; a++)
			{
				if (
					divTo.unit[a] != null
					)
				{
					if ((divTo.unit[a].tribe.NTCountStr(str) > 0 || str == null || str == NULL)
					   )
					{
						SetList2Val(
							divTo.unit[a].work.CalcN1L, 2,
							0, ENUM_SETPOWVAL.加算, new[] { pow, val }
							);
					}
				}
			}
		}
		/// <summary>
		/// N1Lのstr以外を引数、それ以外をスキル効果
		/// </summary>
		public void SkillExecN1L2(DivisionData divTo, UnitData unitFrom, int pow, int val, params string[] str)
		{
			// If any alive unit in `divTo` has the legion passive U102, the whole effect is
			// skipped for the division.
			bool isLegionPassiveSkillFlg = false;
			//引き継ぎ軍にパッシブスキル「天才」があるかどうか
			for (int i = 0; i < divTo.unit.Count; i++)
			{
				if (divTo.CheckAlive(i))
				{
					var us = divTo.unit[i].skills.skills.GetLegionPassiveSkill().Find(a => a.id == "U102");
					if (us != null)
					{
						isLegionPassiveSkillFlg = true;
						break;
					}
				}
			}

			if (!isLegionPassiveSkillFlg)
			{
				for (int a = 0; a < divTo.unit.Count; a++)
				{
					if (
						divTo.unit[a] != null
						&& !divTo.unit[a].skills.skills.CheckSkillId("M055")
						)
					{
						// Units with passive R006, J030 or M048 are also skipped. So are units
						// that hold M055, or whose tribe matches any of `str`.
						var n = divTo.unit[a].skills.skills.GetPassiveSkill().Find(
									c => c.id == "R006" || c.id == "J030" || c.id == "M048"
						        );
						if ((n == null) && !divTo.unit[a].tribe.NTCompareStr(str))
						{
							SetList2Val(
								divTo.unit[a].work.CalcN1L, 2,
								0, ENUM_SETPOWVAL.加算, new[] { pow, val }
								);
						}
					}
				}
			}
		}

		public void SkillExecZ1(DivisionData divFrom, int index, SkillBase.SkillTiming timing, UnitData unitFrom, string id, string name, int power, bool invalid, params string[] str)
		{
			bool checkH107 = unitFrom.work.CHECK_H107;//封印
			bool checkH106_2 = unitFrom.work.CHECK_H106_2;//封底
			// A caster flagged `CHECK_H107` or `CHECK_H106_2` does nothing and selects no targets.
			if (checkH107) return;
			if (checkH106_2) return;
			// `bdp` is the caster's side list and `bde` the opposing side, chosen by
			// `divFrom.PLAYER`.
			var bdp = divFrom.PLAYER ? BTL_Player : BTL_Enemy;
			var bde = divFrom.PLAYER ? BTL_Enemy : BTL_Player;

			var n1 = GetDivisionLocation(divFrom);

			// `n2` is the caster's position in its division. It stays `NONINDEX` when the division
			// has no location.
			var n2 = n1 > NONINDEX ? bdp[n1].GetDivsIndex(unitFrom.index) : NONINDEX;

			int res11 = NONINDEX;
			int res12 = NONINDEX;
			int res21 = NONINDEX;
			int res22 = NONINDEX;

			DivisionData bdd1;
			List<UnitData> udd1;
			DivisionData bdd2;
			List<UnitData> udd2;

			if (divFrom.PLAYER)
			{
				// `Set2Target` fills the row and column in `Player2EnemyTarget` that are read on
				// the next two lines. This call must come first.
				Set2Target(ENUM_BATTLE_SIDE.プレイヤー側, n1);
				res11 = Player2EnemyTarget[0];//行
				res12 = Player2EnemyTarget[1];//列
				// If the other side's target list has no entry at `n1`, the return target stays at
				// row -1, column -1.
				List<int> temp = SetInitialize(2, -1);
				if (n1 < Enemy2PlayerTargetList.Count)
				{
					temp = ConvertLocalLocation(Enemy2PlayerTargetList[n1], false);
				}
				res21 = temp[0];//行
				res22 = temp[1];//列
			}
			else
			{
				Set2Target(ENUM_BATTLE_SIDE.敵側, n1);
				res11 = Enemy2PlayerTarget[0];//行
				res12 = Enemy2PlayerTarget[1];//列
				List<int> temp = SetInitialize(2, -1);
				if (n1 < Player2EnemyTargetList.Count)
				{
					temp = ConvertLocalLocation(Player2EnemyTargetList[n1], false);
				}
				res21 = temp[0];//行
				res22 = temp[1];//列
			}
			// This is the forward pick on the opposing side. Only the first entry of each returned
			// list is used, so the selection must yield at least one target.
			udd1 = divFrom.SetSelectTarget(bdp, bde, STR_EFFECT_TARGET[0],
			n1, n2, 
			res11, res12, timing)[0].GetTargetUnitData(bdp, bde, out bdd1);
			// This is a second pick with the side lists swapped, starting from the unit hit first.
			// The resulting `udd2` receives any reflected damage.
			udd2 = divFrom.SetSelectTarget(bde, bdp, STR_EFFECT_TARGET[0],
			GetDivisionLocation(bdd1), bdd1.GetDivsIndex(udd1[0].index), 
			res21, res22, timing)[0].GetTargetUnitData(bde, bdp, out bdd2);

			// Z003 and Z004 hit only the first selected unit. Every other id hits each alive unit
			// in every opposing division, and all reflection goes to the same `udd2`.
			if (id.NTCompareStr("Z003", "Z004")) {
				SkillExecZ1Proc(divFrom, index, timing, unitFrom, id, name, power, invalid, bdd1, udd1[0], udd2, str);
			} else {
				for(int i = 0; i < bde.Count; i++) {
					for(int j = 0; j < bde[i].divs.Count; j++) {
					      if(bde[i].CheckAlive(j)) {
                                SkillExecZ1Proc(divFrom, index, timing, unitFrom, id, name, power, invalid, bde[i], bde[i].unit[j], udd2, str);
                          }
                    }
                }
            }
        }

		public void SkillExecZ1Proc(DivisionData divFrom, int index, SkillBase.SkillTiming timing, UnitData unitFrom, string id, string name, int power, bool invalid, DivisionData tdd, UnitData tud, List<UnitData> tud2, params string[] str)
		{
			// Targets whose tribe matches any of `str` take no damage at all.
			if (
				!tud.tribe.NTCompareStr(str)
				)
			{
				if (unitFrom.work.PanelEnv.FindIndex(a => a == id) == NONINDEX)
				{
					unitFrom.work.PanelEnv.Add(id);
				}

				// At the opening timing, the power gap is POW against DEF; at other timings it is
				// WIS against WIS.
				var vd = timing == SkillBase.SkillTiming.開幕 ?
																( unitFrom.POW - tud.DEF) :
																( unitFrom.WIS - tud.WIS);
				// With POW 80 and DEF 50, `vd` is 30 and `coef` is 115 before clamping. The clamp
				// uses `MIN_COEFF_START` and `MAX_COEFF_START`.
				int coef = 100 + (vd / 2);
				coef = System.Math.Min(MAX_COEFF_START, System.Math.Max(MIN_COEFF_START, coef));
				logx(BTL, $"ダメージ係数:{coef} = 100 + (unitFrom.POW:{unitFrom.POW} - tu.DEF:{tud.DEF}) / 2");

				// The arithmetic is all integer and left to right. HP 1000 with power 20 gives
				// 200, and with `coef` 115 gives 230.
				int damages = ((unitFrom.HP * power) / 100) * coef / 100;
				logx(BTL, $"基礎ダメージ:{damages} = unitFrom.HP:{unitFrom.HP} * power:{power} / 100 * sttdmgcoef:{coef} / 100");
				// A `CalcC001_2[0]` of 10 raises 230 to 253, truncated.
				damages = (int)(damages * (1 + (unitFrom.work.CalcC001_2[0] / (DOUBLE)100)));
				logx(BTL, $"増幅効果　ダメージ：{damages} unitFrom.work.CalcC001_2[0]:{unitFrom.work.CalcC001_2[0]}");
				int damages2 = 0;
				//防衛側
				if (!invalid)
				{
					if (timing == SkillBase.SkillTiming.開幕)
					{
						logx(BTL, $"ー開幕軽減効果");
						// Reflection and absorption are taken from the damage before any
						// reduction. Absorption is added both to the unit and to its division's
						// total.
						damages2 = (int)(damages * ((DOUBLE)tud.work.CalcE007_2[0] / (DOUBLE)100));
						logx(BTL, $"反射効果　ダメージ：{damages2} 反射値:{tud.work.CalcE007_2[0]}");
						int absorption = (int)(damages * ((DOUBLE)tud.work.CalcE008_2[0] / (DOUBLE)100));
						tud.work.Absorption += absorption;
						tdd.work.Absorption += absorption;
						logx(BTL, $"吸収効果　　(累計吸収量：{tdd.work.Absorption})吸収量：{tud.work.Absorption} 吸収値:{tud.work.CalcE008_2[0]}");
						// The four percentages multiply together rather than add. With only `E005`
						// at 20, 253 becomes 202.
						damages = (int)(damages 
							* ((DOUBLE)1 - (tud.work.CalcE005_2[0] / (DOUBLE)100)) 
							* ((DOUBLE)1 - (tud.work.CalcE006_2[0] / (DOUBLE)100)) 
							* ((DOUBLE)1 - (tud.work.CalcE007_2[0] / (DOUBLE)100)) 
							* ((DOUBLE)1 - (tud.work.CalcE008_2[0] / (DOUBLE)100))
							);
						logx(BTL, $"低減効果　ダメージ：{damages} 対砲値:{tud.work.CalcE005_2[0]} 対砲アシスト:{tud.work.CalcE006_2[0]} 反射値:{tud.work.CalcE007_2[0]} 吸収値:{tud.work.CalcE008_2[0]}");
					}
					else
					{
						logx(BTL, $"ー継続軽減効果");
						damages2 = (int)(damages * ((DOUBLE)tud.work.CalcE003_2[0] / (DOUBLE)100));
						logx(BTL, $"反射効果　ダメージ：{damages2} 反射値:{tud.work.CalcE003_2[0]}");
						int absorption = (int)(damages * ((DOUBLE)tud.work.CalcE004_2[0] / (DOUBLE)100));
						tud.work.Absorption += absorption;
						tdd.work.Absorption += absorption;
						logx(BTL, $"吸収効果　　(累計吸収量：{tdd.work.Absorption})吸収量：{tud.work.Absorption} 吸収値:{tud.work.CalcE008_2[0]}");
						// Outside the opening timing, the E001 to E004 slots play the same roles
						// as E005 to E008.
						damages = (int)(damages * ((DOUBLE)1 - (tud.work.CalcE001_2[0] / (DOUBLE)100)) * ((DOUBLE)1 - (tud.work.CalcE002_2[0] / (DOUBLE)100)) * ((DOUBLE)1 - (tud.work.CalcE003_2[0] / (DOUBLE)100)) * ((DOUBLE)1 - (tud.work.CalcE004_2[0] / (DOUBLE)100)));
						logx(BTL, $"低減効果　ダメージ：{damages} 対術値:{tud.work.CalcE001_2[0]} 対術アシスト:{tud.work.CalcE002_2[0]} 反射値:{tud.work.CalcE003_2[0]} 吸収値:{tud.work.CalcE004_2[0]}");
					}
				}
				else
				{
					// When `invalid` is true, the reductions are skipped entirely. The only
					// defence is halving, if the target division has an active 解毒治療 skill.
					if (tdd.GetActiveSkills(new[] { "解毒治療" }) > 0)
					{
						damages /= 2;
						logx(BTL, $"解毒治療による半減:{damages}");
					}
				}

				//盾防御
				if (damages > 0)
				{
					// A successful block cuts the damage to a quarter. The attacker's I027 count
					// is passed in, and J012 is shown on the target once.
					if (tud.BTL_CheckBlock(unitFrom.skills.skills.GetSkillIdActiveCount("I027"), 0))
					{
						damages = (int)(damages / 4f);
						if (tud.work.PanelDef.FindIndex(a => a == "J012") == NONINDEX)
						{
							tud.work.PanelDef.Add("J012");
						}
					}
				}
				if (damages2 > 0)
				{
					// For reflected damage, the target takes the role of attacker, and the unit
					// from the second selection is the one that may block.
					if (tud2[0].BTL_CheckBlock(tud.skills.skills.GetSkillIdActiveCount("I027"), 0))
					{
						damages2 = (int)(damages2 / 4f);
						if (tud2[0].work.PanelDef.FindIndex(a => a == "J012") == NONINDEX)
						{
							tud2[0].work.PanelDef.Add("J012");
						}
					}
				}

				// Damage is only accumulated here. Nothing in this method lowers HP.
				tud.work.BattleDamages += damages;
				tud2[0].work.BattleDamages += damages2;
				logx(BTL, $"【{tud.unique}】.継続ダメージ値：{tud.work.BattleDamages}");
				logx(BTL, $"【{tud2[0].unique}】.反射ダメージ値：{tud2[0].work.BattleDamages}");
			}
		}

		public List<string> SetAilmentAfter(
			List<string> ret, int type, UnitData unitFrom, UnitData unitTo, DivisionData divTo, int i,
			ref List<string> panelAtt, ref List<string> panelDef
			)
		{
			logx(BTL, (type == 0 ? "+++ダメージ後<color=red>攻撃側</color>異常判定+++" : "+++ダメージ後<color=green>反撃側</color>異常判定+++"));
			logx(BTL, $"　　範囲回数:{i} /　{unitTo.unique}.異常耐性:{unitTo.work.CalcG006[0]}");
			// Every ailment already active on the target is marked at its own slot. `ret` needs at
			// least `STR_TAGAILMENT.Count` entries.
			for (int u = 0; u < STR_TAGAILMENT.Count; u++)
			{
				//状態異常系
				if (unitTo.skills.skills.GetSkillIdActiveCount(STR_TAGAILMENT[u]) > 0)
				{
					ret[u] = STR_TAGAILMENT[u];
				}
			}
			//発動条件カウント
			if (type == 0)
			{
				// An ailment resistance above 0 blocks new ailments. For the counter side, only
				// the first range hit (`i` equal to 0) can inflict one.
				if (unitTo.work.CalcG006[0] > 0) return ret;
			}
			else
			{
				if (i > 0 || unitTo.work.CalcG006[0] > 0) return ret;
			}
			// Charm or paralysis needs attacker `CalcH006` above 0. The target must not be J030 or
			// M048, must have no active 勇猛果敢, and must not be 炎 or 超 tribe.
			if (
				unitFrom.work.CalcH006[0] > 0 &&
			   !unitTo.work.CHECK_J030 &&
			   !unitTo.work.CHECK_M048 &&
			   unitTo.skills.skills.GetSkillNameActiveCount("勇猛果敢") == 0 &&
			   !unitTo.tribe.NTCompareStr("炎", "超")
			   )
			{
				//魅了攻撃
				if ((unitFrom.tribe.NTCompareStr("男") && unitTo.tribe.NTCompareStr("女")) ||
					 unitFrom.tribe.NTCompareStr("女") && unitTo.tribe.NTCompareStr("男"))
				{
					// Charm applies only between 男 and 女 tribes and carries the attacker's H006
					// value. Any other pairing gets paralysis with power 1 instead.
					unitTo.skills.AddSkillsId(
						TAGAILMENTNAME["魅了攻撃"], new[] { unitFrom.work.CalcH006[0] }
					);
					// `SetG001005` is called after charm and seal but not after paralysis.
					divTo.SetG001005();
					if (panelAtt.FindIndex(a => a == "H006") == NONINDEX)
					{
						panelAtt.Add("H006");
					}
					ret[4] = STR_TAGAILMENT[4];
				}
				else
				{
					unitTo.skills.AddSkillsId(
						TAGAILMENTNAME["麻痺攻撃"], new[] { 1 }
					);
					if (panelAtt.FindIndex(a => a == "H004") == NONINDEX)
					{
						panelAtt.Add("H004");
					}
					ret[2] = STR_TAGAILMENT[2];
				}
			}
			//封印攻撃
			if (unitFrom.work.CalcH007[0] > 0 &&
				unitTo.skills.skills.GetSkillNameActiveCount("勇猛果敢") == 0 &&
				!unitTo.tribe.NTCompareStr("超")
				)
			{
				// Seal applies when the attacker's `CalcH007` is above 0, regardless of resistance
				// to charm. It is blocked only by 勇猛果敢 or the 超 tribe.
				unitTo.skills.AddSkillsId(
					TAGAILMENTNAME["封印攻撃"]
				);
				divTo.SetG001005();
				if (panelAtt.FindIndex(a => a == "H007") == NONINDEX)
				{
					panelAtt.Add("H007");
				}
				ret[5] = STR_TAGAILMENT[5];
			}
			return ret;
		}
	}
}
