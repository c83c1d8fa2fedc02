/*
 * Runs one unit's action within a battle round and builds the per-division modifier totals that
 * feed it. SkillBattleUnitProc checks the acting unit's status effects, counts repeat attacks by
 * the same unit, picks the target division and units, runs the unit's skills through the skill
 * interpreter and returns the command strings that result. CheckCounter, CheckCritical,
 * CheckParring and CheckEvade read the shared att, def, adi and ddi fields and store their
 * outcomes in fields, so CheckCritical has to run before CheckParring. The Calc methods combine
 * unit modifiers over each enabled division and write the totals into each unit's _2 work slot.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System;
using CoreSystem;
using DataSet;
using SkillConfig;

namespace BattleSystem
{
	public partial class BattleCalc : MonoBehaviour
	{
		#region 行動順/ターゲット選出
		/// <summary>
		/// Returns the command list for one initiative entry. backDiv caches the attacker division
		/// in [0] and the target division in [1], so timing skills are recalculated only when
		/// either one changes. flgContinue is set true on entry and only becomes false after a full
		/// attack, so every early return leaves it true. With flgCheckDamage set, the status and
		/// target-list lookups are skipped and division 0 is used as the target.
		/// </summary>
		public List<string> SkillBattleUnitProc(InitiativeData inidat, ref List<DataSet.DivisionData> backDiv, ref bool flgContinue, bool flgCheckDamage = false)
		{
			// 時間計測用OBJ:START
			float realtimeSinceStartup = Time.realtimeSinceStartup;
			// 時間計測用OBJ:−END

			List<string> SkillsAndCommands = new List<string>();
			// Stays at {-1,-1} when the opposing target list is shorter than dIdx, which makes the
			// location comparison in the ranged-defence check below fail.
			List<int> Player2EnemyTargetTemp = new List<int>() { -1, -1 };  // 敵味方目標が入る時間制ソート順リストのindex値を格納
			flgContinue = true;
			
			// Comparing index values means a new attacker division triggers
			// AllBattleCalcTimingSkillExecCalc once, and consecutive actions from the same
			// division reuse the earlier result.
			if(inidat.div.index != backDiv[0].index)
			{
				AllBattleCalcTimingSkillExecCalc(inidat.div);
				backDiv[0] = inidat.div;
			}

			List<int> TL;

			// 目標となる戦闘組・ユニットをバックアップ
			if(!flgCheckDamage)
			{
				// A paralysis value of 2 or more cancels the action. The H104 state is cleared and
				// the skill removed at this point, so the effect is used up instead of carrying
				// into the next round.
				if(inidat.unit.work.CalcH104[0] > 1) // 麻痺２以上で攻撃不能：Start～サブルーチン
				{
					inidat.unit.work.ClearH104();

					// 麻痺２で攻撃不能になった場合は次ラウンドのbuff解除の為、麻痺効果を消化
					bool cnt = inidat.unit.skills.skills.Del("H104");
					// Enemy-side tags are offset by 3 from player-side tags, so dIdx 1 on side 1
					// updates tag 4.
					SkillsAndCommands.AddRange(exec.TagUpdate(inidat.side == 0 ? inidat.dIdx :  inidat.dIdx + 3, inidat.unit, false));
					CDebug.Logx(CDEnum.BTL, "<color=#660033><b>" + inidat.unit.unique +  "麻痺値２による攻撃停止(" + cnt.ToString() + ")</b></color>");
					return SkillsAndCommands;
				}

				if (inidat.side == 0)
				{
					CDebug.Logx(CDEnum.BTL, "Enemy2PlayerTargetList.Count:" + Enemy2PlayerTargetList.Count + " > inidat.dIdx:" + inidat.dIdx);
					if (Enemy2PlayerTargetList.Count > inidat.dIdx)							// 相手側部隊数 > 検索位置 
					{
						Player2EnemyTargetTemp = ConvertLocalLocation(Enemy2PlayerTargetList[inidat.dIdx], false);
					}
				}
				else
				{
					CDebug.Logx(CDEnum.BTL, "Player2EnemyTargetList.Count:" + Player2EnemyTargetList.Count + " > inidat.dIdx:" + inidat.dIdx);
					if (Player2EnemyTargetList.Count > inidat.dIdx)							// 相手側部隊数 > 検索位置 
					{
						Player2EnemyTargetTemp = ConvertLocalLocation(Player2EnemyTargetList[inidat.dIdx], false);
					}
				}

				// TL[0] is the target division index. It is used below to recompute that
				// division's timing skills and to test the ranged-defence rule.
				TL = inidat.side == 0 ? ConvertLocalLocation(Player2EnemyTargetList[inidat.dIdx], false) : ConvertLocalLocation(Enemy2PlayerTargetList[inidat.dIdx], false);
			}
			else
			{
				TL = DataSetDef.SetInitialize<int>(2, 0);
			}
			// Same caching as for the attacker: the defender's timing skills run only when the
			// target division differs from backDiv[1].
			if(battleDivision[TL[0]].index != backDiv[1].index)
			{
				AllBattleCalcTimingSkillExecCalc(battleDivision[TL[0]]);
				backDiv[1] = battleDivision[TL[0]];
			}


			CDebug.Logx(CDEnum.BTL, battleDivision[TL[0]].unique + ".遠隔無効：" + battleDivision[TL[0]].GetActiveSkills(new string[] { "遠隔無効" }));
			// Units with J014 stop when they would make a ranged attack, unless I016 is active.
			// Even then the attack is cancelled only if the unit's location differs from the
			// target location, the target division's TOTALP010 is 0, or J030 is active.
			if (inidat.unit.work.CalcJ014[0] > 0)
			{
				if (inidat.unit.skills.skills.GetSkillIdActiveCount("I016") == 0 && CheckLongRanegAttack(inidat.unit , battleDivision[TL[0]]))
				{
					if (inidat.unit.location != Player2EnemyTargetTemp[1] || battleDivision[TL[0]].TOTALP010[0] == 0 || inidat.unit.skills.skills.GetSkillIdActiveCount("J030") > 0)
					{
						CDebug.Logx(CDEnum.BTL, "<color=#660033><b>" + inidat.unit.unique + ".専守防衛による攻撃停止</b></color>");
						return SkillsAndCommands;
					}
				}
			}

			// Charm level 1 cancels the action outright, without a roll.
			if (inidat.unit.work.CHECK_H106_1)
			{
				CDebug.Logx(CDEnum.BTL, "<color=#660033><b>" + inidat.unit.unique + "魅了値１による攻撃停止</b></color>");
				return SkillsAndCommands;
			}

			// Frozen units lose the action when the roll is below 35. Stopped units below, through
			// H115, lose it when the roll is below 50.
			if (inidat.unit.work.CalcH114[0] > 0)
			{
				int r = DataSetDef.Rand100();
				if(r < 35)
                {
					CDebug.Logx(CDEnum.BTL, "<color=#660033><b>" + inidat.unit.unique + "凍結効果による攻撃停止</b></color>");
					return SkillsAndCommands;
				}
			}

			if (inidat.unit.work.CalcH115[0] > 0)
			{
				int r = DataSetDef.Rand100();
				if (r < 50)
				{
					CDebug.Logx(CDEnum.BTL, "<color=#660033><b>" + inidat.unit.unique + "停止効果による攻撃停止</b></color>");
					return SkillsAndCommands;
				}
			}

			// 追撃回数のカウント処理
			if (preAttackSide == inidat.side && preAttackDiv == inidat.dIdx && preAttackIndex == inidat.uIdx)
			{
				// Repeat actions by the same side, division and unit count up. attackCount drives
				// the follow-up rules below, such as cycling the army-attack target.
				attackCount++;
				CDebug.Logx(CDEnum.BTL, "<color=#660033><b>" + inidat.unit.unique + "：同一キャラの攻撃(" + attackCount + ")</b></color>");
			}
			else
			{
				// A different actor resets the counter to 1 and clears FlgJ007, so the J007 result
				// from targeting never carries over to another unit.
				preAttackDiv = inidat.dIdx;
				preAttackIndex = inidat.uIdx;
				preAttackSide = inidat.side;
				attackCount = 1;
				FlgJ007 = false;
				CDebug.Logx(CDEnum.BTL, "範囲無効なし");
			}

			// 追撃時の関連スキル消去処理
			if (attackCount > 1 && inidat.unit.work.CalcI013[0] > 0 && inidat.unit.skills.skills.GetSkillIdActive("I013").Count == 0)
			{
				// A follow-up is allowed only while I013 is still an active skill. If CalcI013 is
				// set but the skill has been removed, the second and later attacks are cancelled.
				CDebug.Logx(CDEnum.BTL, "<color=#660033><b>" + inidat.unit.unique + "嘘による確率追撃消去中につき攻撃停止(" + attackCount  + ")</b></color>");
				return SkillsAndCommands;
			}

			// ラウンド検索
			List<DivisionData> toDivi = new List<DivisionData>();
			List<UnitData>toUnit = new List<UnitData>();

			// Round and round-continuation Passive1 skills are applied to every enabled division
			// before targets are chosen, so the target selection sees current values.
			for (var i = 0; i < battleDivision.Count; i++)
			{
				if (battleDivision[i].ENABLE)
				{
					battleDivision[i].AssistSkillExecCalc(SkillBase.SkillHierarchy.Passive1, SkillBase.SkillTiming.ラウンド);
					battleDivision[i].AssistSkillExecCalc(SkillBase.SkillHierarchy.Passive1, SkillBase.SkillTiming.ラウンド継続);
				}
			}

			if (inidat.side == 0)
			{
				CDebug.Logx(CDEnum.BTL, string.Format("【自軍目標】 {0}組{1}番", Player2EnemyTarget[0], Player2EnemyTarget[1]));
			}
			else
			{
				CDebug.Logx(CDEnum.BTL, string.Format("【敵軍目標】 {0}組{1}番", Enemy2PlayerTarget[0], Enemy2PlayerTarget[1]));
			}

			// target検索
			if (attackCount == 1 || inidat.unit.work.CalcI005[0] == 0)
			{
				CDebug.Logx(CDEnum.BTL, "//軍団攻撃ではないターゲット設定");
				// Used on a unit's first attack, or whenever it lacks I005: the normal target
				// selection for this side and division.
				Set2Target((DataSetDef.ENUM_BATTLE_SIDE)(inidat.side == 0 ? 0 : 1), inidat.dIdx);
			}
			else
			{
				// 軍団攻撃作戦です。
				// 嘘による軍団消去中につき攻撃停止
				if (inidat.unit.skills.skills.GetSkillIdActive("I005").Count == 0)
				{
					// CalcI005 is set but the I005 skill is no longer active, so the follow-up
					// army attack is abandoned.
					CDebug.Logx(CDEnum.BTL, "<color=#660033><b>" + inidat.unit.unique + "嘘による軍団消去中につき攻撃停止</b></color>");
					return SkillsAndCommands;
				}
				CDebug.Logx(CDEnum.BTL, "//軍団攻撃のターゲット設定");
				if (inidat.side == 0)
				{//味方が軍団攻撃中

					// Every follow-up moves on to the next enemy division and wraps to 0 after the
					// last. With 3 enemy divisions the sequence for target index 2 is 2 → 0.
					// ChangeTarget then picks the unit within that division.
					if (attackCount > 1) ++Player2EnemyTarget[0];

					if (Player2EnemyTarget[0] >= BTL_Enemy_Count)//敵側の組数オーバー
					{
						Player2EnemyTarget[0] = 0;//最初の部隊に戻す
					}

					Player2EnemyTarget[1] = BTL_Enemy[Player2EnemyTarget[0]].ChangeTarget(Player2EnemyTarget[1]);

					CDebug.Logx(CDEnum.BTL, string.Format("【自軍目標】 {0}組{1}番", Player2EnemyTarget[0], Player2EnemyTarget[1]));
				}
				else
				{//敵側が軍団攻撃中
					// Mirror of the player-side army-attack rotation, running over the player
					// divisions.
					if (attackCount > 1) ++Enemy2PlayerTarget[0];

					if (Enemy2PlayerTarget[0] >= BTL_Player_Count)//味方の組数オーバー
					{
						Enemy2PlayerTarget[0] = 0;//最初の部隊に戻す

					}
					Enemy2PlayerTarget[1] = BTL_Player[Enemy2PlayerTarget[0]].ChangeTarget(Enemy2PlayerTarget[1]);

					CDebug.Logx(CDEnum.BTL, string.Format("【敵軍目標】 {0}組{1}番", Enemy2PlayerTarget[0], Enemy2PlayerTarget[1]));
				}
			}


			// ターゲット決定
			List<BattleSelectTarget> targets = battleDivision[inidat.gIdx].SetSelectTarget(
				inidat.uIdx,
				inidat.side == 0 ? BTL_Player : BTL_Enemy,
				inidat.side == 1 ? BTL_Player : BTL_Enemy,
				inidat.side == 1 ? Enemy2PlayerTarget[0] : Player2EnemyTarget[0],
				inidat.side == 1 ? Enemy2PlayerTarget[1] : Player2EnemyTarget[1],
				true,
				attackCount == 1 ? FlgJ007 : false
			);

			// Logs each selected target. A target flagged with J007 sets FlgJ007 for the rest of
			// this unit's consecutive attacks, and the loop stops at the first such target.
			for (var i = 0; i < targets.Count; i++)
			{
				CDebug.Logx(CDEnum.BTL, "最終ターゲット：" + targets[i].divNo + "組.[" + string.Join(",", targets[i].unitNo.ConvertAll<string>(delegate (int a) { return a.ToString(); }).ToArray()) + "]番");

				if (targets[i].flgJ007)
				{
					FlgJ007 = true;
					break;
				}
			}

			// tgtDivi is the division being struck. It is used for the cover log and stays set on
			// both branches below.
			DivisionData tgtDivi;
			// When an army attack is running without J007, the division and unit that target
			// selection actually chose are written back into the side's target array, so the next
			// follow-up rotates from there.
			if (inidat.unit.skills.skills.GetSkillIdActive("I005").Count > 0 && FlgJ007 == false)
			{
				CDebug.Logx(CDEnum.BTL, "// 軍団攻撃の場合、target[0]に設定されてる師団とユニットをTargetに設定する");
				if (inidat.side == 0)
				{
					List<UnitData> backupTargets = targets[0].GetTargetUnitData(BTL_Player, BTL_Enemy, out tgtDivi);
					Player2EnemyTarget[0] = GetDivisionLocation(tgtDivi);
					Player2EnemyTarget[1] = backupTargets[0].location;

					CDebug.Logx(CDEnum.BTL, string.Format("【自軍目標】 {0}組{1}番", Player2EnemyTarget[0], Player2EnemyTarget[1]));
				}
				else
				{
					List<UnitData> backupTargets = targets[0].GetTargetUnitData(BTL_Enemy, BTL_Player, out tgtDivi);
					Enemy2PlayerTarget[0] = GetDivisionLocation(tgtDivi);
					Enemy2PlayerTarget[1] = backupTargets[0].location;

					CDebug.Logx(CDEnum.BTL, string.Format("【敵軍目標】 {0}組{1}番", Enemy2PlayerTarget[0], Enemy2PlayerTarget[1]));
				}
			}
			else
			{
				if (inidat.side == 0)
				{
					tgtDivi = BTL_Enemy[Player2EnemyTarget[0]];
				}
				else
				{
					tgtDivi = BTL_Player[Enemy2PlayerTarget[0]];
				}
			}

			// "modal" always comes first in the returned list, ahead of any tag updates already
			// added.
			SkillsAndCommands.Insert(0, "modal");

			CDebug.Logx(CDEnum.BTL, "target数：" + targets.Count);

			//targetを参照渡して、toDiviとtoUnitに値が入る。
			targets[0].SetToBattleSelectTarget(
				inidat.side,
				BTL_Player,
				BTL_Enemy,
				ref toDivi,
				ref toUnit,
				false
				);

			CDebug.Logx(CDEnum.BTL, "toDivi数：" + toDivi.Count + " [" + string.Join("/", toDivi.ConvertAll<string>(delegate (DivisionData a) { return GetDivisionLocation(a).ToString(); }).ToArray()) + "]");
			CDebug.Logx(CDEnum.BTL, "toUnit数：" + toUnit.Count + " [" + string.Join("/", toUnit.ConvertAll<string>(delegate (UnitData a) { return a.location.ToString(); }).ToArray()) + "]");

			// FlgJ031 keeps only the first target's flag.
			FlgJ031 = targets[0].flgJ031;

			/*<--- ATTACK計算 --->*/

			barrierAbsorption = DataSetDef.SetInitialize<int>(6, 0);

			CDebug.Logx(CDEnum.BTL, " --ラウンド攻撃実行--.かばう目標：" + tgtDivi.work.targetBackUp + " かばうスキル：" + tgtDivi.work.changeTargetSkill);

			// I018 and I022 work values are cleared before the skill interpreter runs, so they
			// reflect this attack only.
			inidat.unit.work.ClearI018I022();


			// 実処理：インタプリタで実行する
			SkillsAndCommands.AddRange(inidat.unit.skills.skills.BattleUnitSkillExecCalc(battleDivision[inidat.gIdx], toDivi, inidat.unit, toUnit));

			// damage abs
			CDebug.Logx(CDEnum.BTL, "バリアダメージ：" + string.Join("/", barrierAbsorption.ConvertAll<string>(delegate(int a) { return a.ToString(); }).ToArray()));

			// タグ書き換えに備えて
			List<int> tagData = DataSetDef.SetInitialize<int>(2, -1);
			// 攻撃側軍団区分判定
			if (battleDivision[inidat.gIdx].DOMINIONS == 0)
			{
				// The field tag pair always puts the DOMINIONS-0 division first. If the attacker's
				// division has DOMINIONS 0 the pair is [attacker, defender], otherwise [defender,
				// attacker].
				tagData[0] = inidat.gIdx;
				tagData[1] = GetDivisionLocation(toDivi[0], false);
			}
			else
			{
				tagData[0] = GetDivisionLocation(toDivi[0], false);
				tagData[1] = inidat.gIdx;
			}
			SkillsAndCommands.AddRange(exec.SetFieldTag(tagData));

			// The initiative view marks entry initiativeListNo-1 as current.
			if (tagTestCtrl.initiative)
			{
				ViewInitiativeList(initiativeListNo - 1);
			}
			// 行動順リストの最終番号まで来たらlastAttackコマンドを挿入し
			if (initiativeListNo >= initiativeList.Count)
			{
				// "lastAttack" is added only after the final initiative entry, and
				// unitBattleEndFlg is set by the same test. "restore" is always the last command.
				SkillsAndCommands.Add("lastAttack");
			}
			SkillsAndCommands.Add("restore");    // ヌルヌルを送信する為にここで止める

			unitBattleEndFlg = initiativeListNo < initiativeList.Count ? false : true;

			// 時間計測用OBJ:START
			realtimeSinceStartup = Time.realtimeSinceStartup - realtimeSinceStartup;
			CDebug.Logx(CDEnum.BTL, "--[ラウンド処理時間：" + realtimeSinceStartup.ToString("0.00000") + "]");
			// 時間計測用OBJ:−END
			flgContinue = false;

			return SkillsAndCommands;
		}

		/// <summary>
		/// Renders the initiative order as rich text for the test view. The entry at no is red,
		/// bold, sized 17 and marked with an arrow. Earlier entries are white, and later ones are
		/// tinted by side. Status colours, and grey for dead units, override these because they are
		/// applied last.
		/// </summary>
		public void ViewInitiativeList(int no)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			string c;
			string cs;
			string ce;
			string ss;
			string se;
			for (int i = 0; i < initiativeList.Count; i++)
			{
				if(i == no)
				{
					c = "red";
					cs = "<b>→";
					ce = "</b>";
					ss = "<size=17>";
					se = "</size>";
				}
				else
				{
					c = initiativeList[i].side == 1 ? "#bfff7f" : "#7fbfff";
					if (no > i) c = "#ffffff";
					cs = "";
					ce = "";
					ss = "";
					se = "";
				}
				// Order matters: each later check overwrites the colour, so stopped beats frozen,
				// charm and paralysis, and death beats everything.
				if (initiativeList[i].unit.work.CHECK_H104_1) c = "#ffff00";
				if (initiativeList[i].unit.work.CHECK_H104_2) c = "#ffd700";
				if (initiativeList[i].unit.work.CHECK_H106_1) c = "#db7093";
				if (initiativeList[i].unit.work.CHECK_H106_2) c = "#ff69b4";
				if (initiativeList[i].unit.work.CHECK_H114) c = "#00ced1";
				if (initiativeList[i].unit.work.CHECK_H115) c = "#6a5acd";

				if (initiativeList[i].unit.DEATH) c = "#cccccc";
				sb.Append(
					string.Format("{5}{0}<color={1}>{2:00}順.{3}側{7}組{8}番　値:{4:000}　【{9}(N:{10}/M:{11})】</color>{6}{12}\n",
					cs,
					c,
					i,
					initiativeList[i].side == 0 ? "自軍" : "敵軍",
					initiativeList[i].value,
					ss,
					ce,
					initiativeList[i].dIdx,
					initiativeList[i].uIdx,
					initiativeList[i].unit.unique,
					initiativeList[i].unit.HP,
					initiativeList[i].unit.MAXHPBATTLE,
					se
					)
				);
			}

			tagTestCtrl.initiativeView.text = sb.ToString();
		}

		/// <summary>
		/// Decides whether the defender strikes back. It returns false for defenders under
		/// paralysis 2, charm, freeze or stop, and for attacks using I016. For ranged attacks (I011
		/// or I012 on the attacker) it returns true only if the defending division has
		/// ranged-nullify, or the defender has I012 while the attacking division has no
		/// ranged-nullify. Every other attack can be countered.
		/// </summary>
		public bool CheckCounter()
		{
			// 反撃不能条件：防御側が以下の状態異常に掛かっている場合、反撃は発生しない。
			// 麻痺2（麻痺1は有効）/魅了/編成効果凍結/停止
			CDebug.Logx(CDEnum.BTL, "★反撃判定チェック");

			CDebug.Logx(CDEnum.BTL, "　防御側麻痺：" + def.work.CHECK_H104_2 + " / 防御側魅了：" + def.work.CHECK_H106 + " / 防御側凍結：" + def.work.CHECK_H114 + " / 防御側停止：" + def.work.CHECK_H115);
			CDebug.Logx(CDEnum.BTL, "　攻撃側.次元斬撃：" + att.skills.skills.GetSkillIdActiveCount("I016"));
			CDebug.Logx(CDEnum.BTL, "　攻撃側.遠隔攻撃：" + att.skills.skills.GetSkillIdActiveCount("I011"));
			CDebug.Logx(CDEnum.BTL, "　攻撃側.遠隔反撃：" + att.skills.skills.GetSkillIdActiveCount("I012"));
			CDebug.Logx(CDEnum.BTL, "　防御側.遠隔反撃：" + def.skills.skills.GetSkillIdActiveCount("I012"));
			CDebug.Logx(CDEnum.BTL, "　防御側.遠隔無効：" + ddi.GetActiveSkills(new string[] { "遠隔無効" }));
			CDebug.Logx(CDEnum.BTL, "　攻撃側.夜戦適応：" + att.skills.skills.GetSkillNameActiveCount("夜戦適応"));
			CDebug.Logx(CDEnum.BTL, "　攻撃側.種族夜(time:" + gamedata.weekTime.Day + ")　：" + att.tribe.NTCompareStr(new string[] { DataSetDef.STR_TIME[1] }));

			if (def.work.CHECK_H104_2 || def.work.CHECK_H106 || def.work.CHECK_H114 || def.work.CHECK_H115)
			{
				//反撃不能にする効果
				return false;
			}

			if(att.skills.skills.GetSkillIdActiveCount("I016") > 0)     // 次元斬撃 
			{
				return false;
			}
			else if(att.skills.skills.GetSkillIdActiveCount("I011") > 0 || att.skills.skills.GetSkillIdActiveCount("I012") > 0)// 遠隔攻撃||遠隔反撃
			{
				if (ddi.GetActiveSkills(new string[] { "遠隔無効" }) > 0)//防御側師団内、遠隔無効持ちがいる
				{//遠隔キャンセルスキル
					return true;//遠隔攻撃されても反撃する
				}
				else if(def.skills.skills.GetSkillIdActiveCount("I012") > 0 && adi.GetActiveSkills(new string[] { "遠隔無効" }) ==0)
				{
					// 攻撃を受けたユニットが遠隔反撃を持ち、
					// かつ攻撃側師団内に遠隔無効キャラがいない場合
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return true;
			}
		}

		// 常時クリティカル判定
		public bool CheckCritical()
		{
			// Stores the critical bonus in criticalUp and sets critical when it is positive.
			// CheckParring reads critical, so this must run first.
			return critical = (criticalUp = att.BTL_CriticalDamageUp(def)) > 0 ? true : false;
		}

		// パリィ判定
		public bool CheckParring()
		{
			// The conditional binds looser than ||, so a critical hit or an attacker with special
			// 10 never gets parried. Only otherwise is the defender's parry roll made.
			return isParring = critical || att.special.NTCountStr(DataSetDef.STR_SPECIAL[10]) > 0 ? false : def.BTL_CheckParrying(0,0);
		}

		// 回避判定
		public bool CheckEvade(string skillname, int corval)
		{
			// Only "次元斬撃" gets an evade roll, against the defending division at defDiv. Any other
			// skill name returns false.
			return isEvade = skillname == "次元斬撃" ? def.BTL_CheckEvade(battleDivision[defDiv], att, corval) : false;
		}

		// Battle パーティ共通処理
		#region PartyBuff関連

		// 拡散
		public void CalcC001()
		{
			//パーティ or 部隊にC001持ち有り
			for (int i = 0; i < battleDivision.Count; i++)
			{
				// The C001 values of units passing CheckUnit are combined as independent
				// percentages: fc is the product of (100-v) and clc is 100^(n-1). For 20 and 50:
				// fc=80 then 4000, clc=1 then 100, zocL=(10000-4000)/100=60. A single 30 gives 30,
				// and none gives 0.
				if (battleDivision[i].ENABLE)
				{
					ulong fc = 0;
					ulong clc = 0;
					DOUBLE zocL;
					for (int j = 0; j < battleDivision[i].divs.Count; j++)
					{
						if (battleDivision[i].CheckUnit(j))
						{
							if (battleDivision[i].unit[j].work.CalcC001[0] > 0)
							{

								fc = (ulong)(clc == 0 ? (ulong)(100 - battleDivision[i].unit[j].work.CalcC001[0]) : fc * (ulong)(100 - battleDivision[i].unit[j].work.CalcC001[0]));

								if (clc == 0) clc = 1;
								else clc *= 100;
							}
						}
					}
					zocL = clc == 0 ? (DOUBLE)0 : (DOUBLE)(float)(clc * 100 - fc) / (DOUBLE)(float)clc;
					for (int k = 0; k < battleDivision[i].divs.Count; k++)
					{
						if (battleDivision[i].CheckUnit(k))
						{
							// Every unit passing CheckUnit gets the same truncated division total,
							// including units that contribute nothing.
							battleDivision[i].unit[k].work.CalcC001_2[0] = (int)(double)zocL;
						}

					}
					for (int j = 0; j < battleDivision[i].unit.Count; j++)
					{
						if (!battleDivision[i].unit[j].IsNull())
						{
							CDebug.Logx(CDEnum.BTL, "【" + battleDivision[i].unit[j].unique + "のCalcC001】　増幅：" + battleDivision[i].unit[j].work.CalcC001[0] + " 最終：" + battleDivision[i].unit[j].work.CalcC001_2[0]);
						}


					}
				}
			}
		}
		// 物理加速
		public void CalcC003()
		{
            //パーティ or 部隊に物理加速スキルのステム有り
            for (int i = 0; i < battleDivision.Count; i++)
			{
				// Unlike C001, physical acceleration adds up linearly and counts only units
				// passing CheckAlive. For example, 10 and 15 give 25 to each living unit.
				if (battleDivision[i].ENABLE)
				{
					int zocL = 0;
					for (int j = 0; j < battleDivision[i].divs.Count; j++)
					{
						if (battleDivision[i].CheckAlive(j))
						{
							if (battleDivision[i].unit[j].work.CalcC003[0] > 0)
							{
								zocL += battleDivision[i].unit[j].work.CalcC003[0];
							}
						}
					}
					for (int j = 0; j < battleDivision[i].divs.Count; j++)
					{
						if (battleDivision[i].CheckAlive(j))
						{
							battleDivision[i].unit[j].work.CalcC003_2[0] = zocL;
						}
					}
					for (int j = 0; j < battleDivision[i].unit.Count; j++)
					{
						if (!battleDivision[i].unit[j].IsNull())
						{
							CDebug.Logx(CDEnum.BTL, "【" + battleDivision[i].unit[j].unique + "のCalcC003】　増幅：" + battleDivision[i].unit[j].work.CalcC003[0] + " 最終：" + battleDivision[i].unit[j].work.CalcC003_2[0]);
						}

					}
				}
			}
		}

		// 対術結界 障壁
		public void CalcE001002()
		{
			for (int i = 0; i < battleDivision.Count; i++)
			{
				// The division's E002 barrier values combine the same multiplicative way as C001.
				// The total is then merged per unit with that unit's own E001.
				if (battleDivision[i].ENABLE)
				{
					ulong fc = 0;
					ulong clc = 0;
					DOUBLE zocL;
					for (int j = 0; j < battleDivision[i].divs.Count; j++)
					{
						if (battleDivision[i].CheckUnit(j))
						{
							if (battleDivision[i].unit[j].work.CalcE002[0] > 0)
							{
								fc = (ulong)(clc == 0 ? (ulong)(100 - battleDivision[i].unit[j].work.CalcE002[0]) : fc * (ulong)(100 - battleDivision[i].unit[j].work.CalcE002[0]));

								if (clc == 0) clc = 1;
								else clc *= 100;
							}
						}
					}
					zocL = clc == 0 ? (DOUBLE)0 : (DOUBLE)(float)(clc * 100 - fc) / (DOUBLE)(float)clc;
					for (int k = 0; k < battleDivision[i].divs.Count; k++)
					{
						if (battleDivision[i].CheckUnit(k))
						{
							if (battleDivision[i].unit[k].work.CalcE001[0] > 0)
							{
								if (zocL > 0)
								{
									// The division total and the unit's E001 combine as
									// independent reductions. With zocL 60 and E001 50:
									// (10000-40*50)/100 = 80.
									battleDivision[i].unit[k].work.CalcE001_2[0] = (10000 - (100 - (int)(double)zocL) * (100 - battleDivision[i].unit[k].work.CalcE001[0])) / 100;
								}
								else
								{
									battleDivision[i].unit[k].work.CalcE001_2[0] = (battleDivision[i].unit[k].work.CalcE001[0]);
								}
							}
							else
							{
								// Units without their own E001 take the division E002 total, which
								// is 0 when nobody has E002.
								battleDivision[i].unit[k].work.CalcE001_2[0] = (int)(double)zocL;
							}
						}

					}
					for (int j = 0; j < battleDivision[i].unit.Count; j++)
					{
						if (!battleDivision[i].unit[j].IsNull())
						{
							CDebug.Logx(CDEnum.BTL, "【" + battleDivision[i].unit[j].unique + "の対術スキル】　障壁：" + battleDivision[i].unit[j].work.CalcE001[0] + " 結界：" + battleDivision[i].unit[j].work.CalcE002[0] + " 最終：" + battleDivision[i].unit[j].work.CalcE001_2[0]);
						}
					}
				}
			}
			// Marks that the E001/E002 totals are current for this battle state.
			flgCalcE001002 = true;
		}

		// 反射
		public void CalcE003M()
		{
			// Reflect combined over each division the multiplicative way. CalcE003 below copies
			// each unit's own value instead.
			for (int i = 0; i < battleDivision.Count; i++)
			{
				if (battleDivision[i].ENABLE)
				{
					ulong fc = 0;
					ulong clc = 0;
					DOUBLE zocL;
					for (int j = 0; j < battleDivision[i].divs.Count; j++)
					{
						if (battleDivision[i].CheckUnit(j))
						{
							if (battleDivision[i].unit[j].work.CalcE003[0] > 0)
							{
								fc = (ulong)(clc == 0 ? (ulong)(100 - battleDivision[i].unit[j].work.CalcE003[0]) : fc * (ulong)(100 - battleDivision[i].unit[j].work.CalcE003[0]));

								if (clc == 0) clc = 1;
								else clc *= 100;
							}
						}
					}
					zocL = clc == 0 ? (DOUBLE)0 : (DOUBLE)(float)(clc * 100 - fc) / (DOUBLE)(float)clc;
					for (int k = 0; k < battleDivision[i].divs.Count; k++)
					{
						if (battleDivision[i].CheckUnit(k))
						{
							battleDivision[i].unit[k].work.CalcE003_2[0] = ((int)(double)zocL);
						}

					}
					for (int j = 0; j < battleDivision[i].unit.Count; j++)
					{

						if (!battleDivision[i].unit[j].IsNull())
						{
							CDebug.Logx(CDEnum.BTL, "【" + battleDivision[i].unit[j].unique + "の対術スキル】　反射：" + battleDivision[i].unit[j].work.CalcE003[0] + " 最終：" + battleDivision[i].unit[j].work.CalcE003_2[0]);
						}

					}
				}
			}
		}
		public void CalcE003()
		{
			for (int i = 0; i < battleDivision.Count; i++)
			{
				if (battleDivision[i].ENABLE)
				{
					for (int j = 0; j < battleDivision[i].divs.Count; j++)
					{
						if (battleDivision[i].CheckUnit(j))
						{
							// Non-aggregated variant: each unit keeps its own reflect value, and
							// the division's other units have no effect on it.
							battleDivision[i].unit[j].work.CalcE003_2[0] = battleDivision[i].unit[j].work.CalcE003[0];
						}

					}
					for (int j = 0; j < battleDivision[i].unit.Count; j++)
					{

						if (!battleDivision[i].unit[j].IsNull())
						{
							CDebug.Logx(CDEnum.BTL, "【" + battleDivision[i].unit[j].unique + "の対術スキル】　反射：" + battleDivision[i].unit[j].work.CalcE003[0] + " 最終：" + battleDivision[i].unit[j].work.CalcE003_2[0]);
						}

					}
				}
			}
		}

		// 吸収
		public void CalcE004M()
		{
			for (int i = 0; i < battleDivision.Count; i++)
			{
				if (battleDivision[i].ENABLE)
				{
					// The division-level E004 is reset to 0 before the unit absorb values are
					// combined, and it is not written again here.
					battleDivision[i].work.CalcE004[0] = 0;
					ulong fc = 0;
					ulong clc = 0;
					DOUBLE zocL;
					for (int j = 0; j < battleDivision[i].divs.Count; j++)
					{
						if (battleDivision[i].CheckUnit(j))
						{
							if (battleDivision[i].unit[j].work.CalcE004[0] > 0)
							{
								fc = (ulong)(clc == 0 ? (ulong)(100 - battleDivision[i].unit[j].work.CalcE004[0]) : fc * (ulong)(100 - battleDivision[i].unit[j].work.CalcE004[0]));

								if (clc == 0) clc = 1;
								else clc *= 100;
							}
						}
					}
					zocL = (clc == 0) ? (DOUBLE)0 : (DOUBLE)(float)(clc * 100- fc) / (DOUBLE)(float)clc;
					for (int k = 0; k < battleDivision[i].divs.Count; k++)
					{
						if (battleDivision[i].CheckUnit(k))
						{
							battleDivision[i].unit[k].work.CalcE004_2[0] = (int)(double)zocL;
						}

					}
					for (int j = 0; j < battleDivision[i].unit.Count; j++)
					{

						if (!battleDivision[i].unit[j].IsNull())
						{
							CDebug.Logx(CDEnum.BTL, "【" + battleDivision[i].unit[j].unique + "の対術スキル】　吸収：" + battleDivision[i].unit[j].work.CalcE004[0] + " 吸収：" + battleDivision[i].unit[j].work.CalcE004_2[0]);
						}

					}
				}
			}
		}
		/// <summary>
		/// Non-aggregated variant of CalcE004M: each unit's absorb value is copied unchanged into
		/// its _2 slot.
		/// </summary>
		public void CalcE004()
		{
			for (int i = 0; i < battleDivision.Count; i++)
			{
				if (battleDivision[i].ENABLE)
				{
					for (int j = 0; j < battleDivision[i].divs.Count; j++)
					{
						if (battleDivision[i].CheckUnit(j))
						{
							battleDivision[i].unit[j].work.CalcE004_2[0] = battleDivision[i].unit[j].work.CalcE004[0];
						}

					}
					for (int j = 0; j < battleDivision[i].unit.Count; j++)
					{

						if (!battleDivision[i].unit[j].IsNull())
						{
							CDebug.Logx(CDEnum.BTL, "【" + battleDivision[i].unit[j].unique + "の対術スキル】　吸収：" + battleDivision[i].unit[j].work.CalcE004[0] + " 吸収：" + battleDivision[i].unit[j].work.CalcE004_2[0]);
						}

					}
				}
			}
		}

		#endregion
		#endregion
	}

}
