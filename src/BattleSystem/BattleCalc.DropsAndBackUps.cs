/*
 * Handles a battle's post-fight drops and some of its side effects. CreateDropItems visits each
 * enemy division that still has units. For each it gathers one equipment drop plus medallion,
 * money and two kinds of foodstuff materials; the foodstuff results pass through ItemOpenAdd,
 * which updates per-item counts. FoolsLie compares the highest H001[1] value on each side and
 * locks the weaker side's active base by the gap, recording it in tacticsEffectPanel under "愚".
 * The constructor sizes the per-slot battle state, and nested types back up and restore division
 * layout, describe initiative entries and snapshot a division's units.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataSet;
using SkillConfig;
using UnityEngine;

namespace BattleSystem
{
	public partial class BattleCalc : MonoBehaviour
	{
		/// <summary>
		/// Fills caller-owned lists: equip gets one entry per enemy division with units, and
		/// material accumulates across all of them. trehun takes the first CalcR003 value of the
		/// division chosen by TopTreasurehunterSelection, and rate is handed through to every
		/// GetDrop call.
		/// </summary>
		public void CreateDropItems(ref List<string> material, ref List<string> equip, ref int trehun, ref List<int> rate)
		{
			ItemDrop itemDrop = new ItemDrop();
			// The division is picked once, before the loop, so the same treasure hunter division
			// feeds the drop roll for every enemy.
			DivisionData divisionData = this.TopTreasurehunterSelection();
			trehun = divisionData.work.CalcR003[0];
			for (int i = 0; i < this.BTL_Enemy.Count; i++)
			{
				if (this.BTL_Enemy[i].CheckUnit() != 0)
				{
					equip.Add(itemDrop.GetDrop(divisionData, this.BTL_Enemy[i], ref rate));
					material.AddRange(this.CheckMedallion());
					material.AddRange(this.CheckCrushMoney());
					material.AddRange(this.CheckFoodStuff2(this.BTL_Enemy[i]));
					material.AddRange(this.CheckFoodStuff1());
					// AutoSale runs inside the loop and receives the whole material list gathered
					// so far, not just this enemy's additions.
					this.AutoSale(material);
				}
			}
		}

		/// <summary>
		/// flgJ024 is reset and then set if any division's CheckJ024 is true. When it is set, the
		/// whole comparison is skipped, so targetH101, powerH101 and the panels keep whatever
		/// values they held before.
		/// </summary>
		public void FoolsLie()
		{
			CDebug.Logx(CDEnum.BTL, "＋＋愚者の嘘集計＋＋", new object[]{});
			List<int> list = new List<int>();
			List<int> values = new List<int>();
			this.flgJ024 = false;
			for (int i = 0; i < this.battleDivision.Count; i++)
			{
				// SetExecActiveAll runs on every division before the J024 check, even when J024
				// then cancels the effect.
				this.battleDivision[i].SetExecActiveAll();
				if (this.battleDivision[i].CheckJ024())
				{
					this.flgJ024 = true;
				}
			}
			CDebug.Logx(CDEnum.BTL, "地形無効    flgJ024 = " + this.flgJ024.ToString(), new object[]{});
			if (!this.flgJ024)
			{
				// Only the first BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE divisions of each side
				// are read, and element 1 of GetH001's list is the value compared.
				for (int j = 0; j < DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE; j++)
				{
					List<int> h = this.BTL_Player[j].GetH001();
					list.Add(h[1]);
				}
				int num = Enumerable.Max(list);
				for (int k = 0; k < DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE; k++)
				{
					List<int> h = this.BTL_Enemy[k].GetH001();
					values.Add(h[1]);
				}
				int num2 = Enumerable.Max(values);
				CDebug.Logx(CDEnum.BTL, string.Concat(new object[]
				{
					"愚者の嘘    maxP = ",
					num,
					"    maxE = ",
					num2
				}), new object[]{});
				// Example: player max 5, enemy max 2 gives targetH101 = 1 and powerH101 = 3, every
				// enemy division gets LockExecActiveBase(3), and panel 1 holds "愚" = 3. Equal
				// maxima fall through to the final branch.
				if (num > num2)
				{
					this.targetH101 = 1;
					this.powerH101 = num - num2;
					for (int l = 0; l < this.BTL_Enemy.Count; l++)
					{
						this.BTL_Enemy[l].LockExecActiveBase(this.powerH101);
					}
					CDebug.Logx(CDEnum.BTL, string.Concat(new object[]
					{
						"愚者の嘘[1]：",
						this.tacticsEffectPanel[1].ContainsKey("愚"),
						" powerH101=",
						this.powerH101
					}), new object[]{});
					// The panel index matches targetH101, so the affected side's panel gets the
					// key and the other side's copy is removed; only one side shows it at a time.
					if (!this.tacticsEffectPanel[1].ContainsKey("愚"))
					{
						this.tacticsEffectPanel[1].Add("愚", this.powerH101);
						CDebug.Logx(CDEnum.BTL, string.Concat(new object[]
						{
							"愚者の嘘[1]＋:",
							this.powerH101
						}), new object[]{});
					}
					else
					{
						this.tacticsEffectPanel[1]["愚"] = this.powerH101;
					}
					this.tacticsEffectPanel[0].Remove("愚");
				}
				else if (num < num2 && !this.flgJ024)
				{
					this.targetH101 = 0;
					this.powerH101 = num2 - num;
					for (int m = 0; m < this.BTL_Player.Count; m++)
					{
						this.BTL_Player[m].LockExecActiveBase(this.powerH101);
					}
					CDebug.Logx(CDEnum.BTL, string.Concat(new object[]
					{
						"愚者の嘘[0]：",
						this.tacticsEffectPanel[0].ContainsKey("愚"),
						" powerH101=",
						this.powerH101
					}), new object[]{});
					if (!this.tacticsEffectPanel[0].ContainsKey("愚"))
					{
						this.tacticsEffectPanel[0].Add("愚", this.powerH101);
					}
					else
					{
						this.tacticsEffectPanel[0]["愚"] = this.powerH101;
					}
					this.tacticsEffectPanel[1].Remove("愚");
				}
				else
				{
					// On a tie neither side is affected; -1 matches the constructor's default of
					// no target.
					this.targetH101 = -1;
					this.powerH101 = 0;
					this.tacticsEffectPanel[0].Remove("愚");
					this.tacticsEffectPanel[1].Remove("愚");
				}
				CDebug.Logx(CDEnum.BTL, "＋＋愚者の嘘集計・完了＋＋", new object[]{});
			}
		}

		/// <summary>
		/// The checks are not chained with else, so when the tribe string holds several markers the
		/// last match wins: a tribe containing both "獣" and "女" gets scream01. Returns an empty
		/// string when nothing matches.
		/// </summary>
		public string SetScream(UnitData ud)
		{
			string text = "";
			if (ud.tribe.IndexOf("蟲") != -1)
			{
				text = "se/SE1001_scream06";
			}
			if (ud.tribe.IndexOf("竜") != -1)
			{
				text = "se/SE1001_scream05";
			}
			if (ud.tribe.IndexOf("獣") != -1)
			{
				text = "se/SE1001_scream04";
			}
			if (ud.tribe.IndexOf("器") != -1)
			{
				text = "se/SE1001_scream03";
			}
			if (ud.tribe.IndexOf("男") != -1)
			{
				text = "se/SE1001_scream02";
			}
			if (ud.tribe.IndexOf("女") != -1)
			{
				text = "se/SE1001_scream01";
			}
			CDebug.Logx(CDEnum.BTL, "SetScream.悲鳴ファイル＝" + text, new object[]{});
			return text;
		}

		/// <summary>
		/// Returns false and leaves the division untouched when it has no tactics or an empty
		/// tactics id; otherwise it clears the tactics data and returns true.
		/// </summary>
		public bool TacticsSkillClear(DivisionData dd)
		{
			CDebug.Logx(CDEnum.BTL, "師団情報：" + dd.unique, new object[]{});
			if (dd.tactics == null || dd.tactics.id == "")
			{
				return false;
			}
			dd.ClearTacticsData();
			return true;
		}

		/// <summary>
		/// Selects slot d and also the slot three places after it.
		/// </summary>
		public void SetCurrentDivision(int d)
		{
			this.main.DivisionSelect(d);
			this.main.DivisionSelect(d + 3);
		}

		/// <summary>
		/// Example: battleRound 5 and battleCount 3 give round 3.
		/// </summary>
		public int GetRoundCount()
		{
			return this.gamedata.battleRound - this.gamedata.battleCount + 1;
		}

		/// <summary>
		/// n appears twice in the result: n "12" and f "x" give "unitresource@bfs12:x12".
		/// </summary>
		public static string GetUnitImage(string n, string f)
		{
			return string.Format("unitresource@bfs{0}:{1}{0}", n, f);
		}

		private void Update()
		{
		}

		public string MakeFoodStuff(int rareNo)
		{
			ItemDrop itemDrop = new ItemDrop();
			return itemDrop.MakeFoodStuffID(rareNo);
		}

		/// <summary>
		/// Works in three passes. It counts active crush-food skills on alive player units into
		/// per-rarity buckets, then rolls each counted skill against its rarity's rate, then makes
		/// one foodstuff per success.
		/// </summary>
		public List<string> CheckFoodStuff1()
		{
			List<int> list = DataSetDef.SetInitialize<int>(DataSetDef.ITEM_RARE_COUNT, 0);
			List<int> list2 = DataSetDef.SetInitialize<int>(DataSetDef.ITEM_RARE_COUNT, 0);
			List<string> list3 = new List<string>();
			List<UnitData> list4 = new List<UnitData>();
			using (List<DivisionData>.Enumerator enumerator = this.BTL_Player.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					DivisionData divisionData = enumerator.Current;
					if (divisionData != null && divisionData.index > DataSetDef.NONINDEX && divisionData.CheckUnit() != 0)
					{
						list4.AddRange(divisionData.GetAliveUnitData());
					}
				}
			}
			using (List<UnitData>.Enumerator enumerator2 = list4.GetEnumerator())
			{
				while (enumerator2.MoveNext())
				{
					UnitData unitData = enumerator2.Current;
					using (List<SkillBase>.Enumerator enumerator3 = unitData.skills.skills.GetSkillIdActive(new string[]
					{
						DataSetDef.STR_SKILL_CRUSHFOOD
					}).GetEnumerator())
					{
						while (enumerator3.MoveNext())
						{
							SkillBase skillBase = enumerator3.Current;
							// Power is clamped to 0..LIMIT_FOODSTUFF_RATE and then decremented
							// into a zero-based rarity index, so power 3 lands in bucket 2.
							int num = (skillBase.power <= 0) ? 0 : ((skillBase.power >= DataSetDef.LIMIT_FOODSTUFF_RATE) ? DataSetDef.LIMIT_FOODSTUFF_RATE : skillBase.power);
							num--;
							List<int> list5;
							int index;
							(list5 = list)[index = num] = list5[index] + 1;
						}
					}
				}
			}
			for (int i = 0; i < DataSetDef.ITEM_RARE_COUNT; i++)
			{
				for (int j = 0; j < list[i]; j++)
				{
					// Each counted skill rolls on its own and succeeds only when the rarity's
					// REM_FOODSTUFF_RATE is greater than the Rand100 value.
					if (DataSetDef.REM_FOODSTUFF_RATE[i] > DataSetDef.Rand100())
					{
						List<int> list5;
						int index;
						(list5 = list2)[index = i] = list5[index] + 1;
					}
				}
			}
			for (int k = 0; k < DataSetDef.ITEM_RARE_COUNT; k++)
			{
				for (int j = 0; j < list2[k]; j++)
				{
					// MakeFoodStuff takes a one-based rarity, hence k + 1.
					list3.Add(this.MakeFoodStuff(k + 1));
				}
			}
			// The new items are registered in itemDC before the list is returned to
			// CreateDropItems.
			this.ItemOpenAdd(list3);
			return list3;
		}

		/// <summary>
		/// Rolls at most one foodstuff, with a rarity cap taken from division size and difficulty.
		/// </summary>
		public List<string> CheckFoodStuff2(DivisionData dd)
		{
			DataSetDef.SetInitialize<int>(DataSetDef.ITEM_RARE_COUNT, 0);
			List<string> list = new List<string>();
			DOUBLE costAndUnits = (DOUBLE)((float)(dd.MAXCOST + dd.CheckUnit()));
			DOUBLE difficultySum = (DOUBLE)((float)(this.gamedata.difficulty + this.gamedata.difficulty2));
			// Example: MAXCOST plus unit count 16 and difficulty sum 9 give 4 + 3 = 7, which is
			// then clamped to LIMIT_FOODSTUFF_RATE.
			int num = (int)(costAndUnits.Sqrt + difficultySum.Sqrt);
			num = ((num <= 0) ? 0 : ((num >= DataSetDef.LIMIT_FOODSTUFF_RATE) ? DataSetDef.LIMIT_FOODSTUFF_RATE : num));
			// The integer Random.Range excludes its upper bound, so this picks 0..num; a roll of 0
			// yields no item.
			int num2 = UnityEngine.Random.Range(0, num + 1);
			if (num2 > 0)
			{
				list.Add(this.MakeFoodStuff(num2));
			}
			this.ItemOpenAdd(list);
			return list;
		}

		/// <summary>
		/// max works as both a seen flag and a counter. At -1 the item was never obtained, so the
		/// first gain opens its rarity rank and sets max to 1; later gains add 1. Ids that are not
		/// in itemDC are ignored.
		/// </summary>
		private void ItemOpenAdd(List<string> itemList)
		{
			using (List<string>.Enumerator enumerator = itemList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					string addId = enumerator.Current;
					ItemData itemData = this.itemDC.Find((ItemData a) => a.id == addId);
					if (itemData != null)
					{
						if (itemData.max == -1)
						{
							ItemDrop.OpenRankItems(itemData.rare);
							itemData.max = 1;
						}
						else
						{
							itemData.max++;
						}
					}
				}
			}
		}

		/// <summary>
		/// Six-slot lists hold per-division state, and two-slot lists hold per-side state.
		/// currentDivision starts at [0, 0]; targetH101 and the preAttack fields use -1 for none.
		/// </summary>
		public BattleCalc()
		{
			List<int> list = new List<int>();
			list.Add(0);
			list.Add(0);
			this.shift = DataSetDef.SetInitialize<int>(6, 0);
			this.barrierAbsorption = DataSetDef.SetInitialize<int>(6, 0);
			this.tacticsEffectPanel = DataSetDef.SetInitialize<Dictionary<string, int>>(2);
			this.Player2EnemyTargetList = new List<int>();
			this.Enemy2PlayerTargetList = new List<int>();
			this.currentDivision = list;
			this.battleDivision = DataSetDef.SetInitialize<DivisionData>(6, new DivisionData());
			this.panelLists = new List<string>[]
			{
				new List<string>(),
				new List<string>()
			};
			this.backupDivLeader = DataSetDef.SetInitialize<BattleCalc.BackUpDivLeader>(6);
			this.Player2EnemyTarget = DataSetDef.SetInitialize<int>(2, DataSetDef.NONINDEX);
			this.Enemy2PlayerTarget = DataSetDef.SetInitialize<int>(2, DataSetDef.NONINDEX);
			this.targetH101 = -1;
			this.preAttackSide = -1;
			this.preAttackDiv = -1;
			this.preAttackIndex = -1;
			this.targetDivision = new List<int>();
		}

		/// <summary>
		/// Saves a division's unit order, leader and first assist position, and later restores
		/// them.
		/// </summary>
		public class BackUpDivLeader
		{
			public BackUpDivLeader()
			{
				this.divs = DataSetDef.SetInitialize<int>(DataSetDef.DIVISIONDATASET_DIVS, DataSetDef.NONINDEX);
				this.leader = DataSetDef.NONINDEX;
				this.assist = DataSetDef.NONINDEX;
			}

			/// <summary>
			/// Copies dd.divs.Count entries into a list sized DIVISIONDATASET_DIVS, so dd.divs must
			/// not be longer than that.
			/// </summary>
			public void Push(DivisionData dd)//師団情報の保存（バックアップ）
			{
				for (int i = 0; i < dd.divs.Count; i++)
				{
					this.divs[i] = dd.divs[i];
				}
				this.leader = dd.leader;
				this.assist = dd.assistUnitPosition[0];
			}

			public void Pop(DivisionData dd)//師団情報の復旧（バックアップから復旧）
			{
				for (int i = 0; i < dd.divs.Count; i++)
				{
					dd.divs[i] = this.divs[i];
				}
				dd.leader = this.leader;
				// The assist position is restored only for divisions whose enemyDivision is null.
				if (dd.enemyDivision == null)
				{
					dd.assistUnitPosition[0] = this.assist;
				}
				if (dd.tactics.user != DataSetDef.NONINDEX)
				{
					// Undoes the rotation on the tactics user. With shiftCount 2, user 4 becomes 2
					// and user 1 becomes 1 + 6 - 2 = 5. Resetting shiftCount afterwards makes a
					// second Pop leave the user unchanged.
					dd.tactics.user = ((dd.tactics.user >= dd.work.shiftCount) ? (dd.tactics.user - dd.work.shiftCount) : (dd.tactics.user + 6 - dd.work.shiftCount));
				}
				dd.work.shiftCount = 0;
			}

			private List<int> divs;

			private int leader;

			private int assist;
		}

		/// <summary>
		/// One actor in the initiative order: its side, division and unit indices and references,
		/// and its initiative value.
		/// </summary>
		public class InitiativeData
		{
			public InitiativeData(int sideIndex, int divIndex, DivisionData dd, int unitIndex, UnitData ud, int initiativeValue)
			{
				this.side = sideIndex;
				this.dIdx = divIndex;
				this.div = dd;
				this.uIdx = unitIndex;
				this.unit = ud;
				this.value = initiativeValue;
				// gIdx places enemy divisions after the player's in one shared index range. With a
				// per-side count of 3, enemy division 1 gets gIdx 4.
				this.gIdx = ((this.side == 1) ? (divIndex + DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE) : divIndex);
			}

			/// <summary>
			/// Copies field by field; div and unit end up referring to the same objects as the
			/// source.
			/// </summary>
			public InitiativeData(BattleCalc.InitiativeData dat)
			{
				this.side = dat.side;
				this.dIdx = dat.dIdx;
				this.div = dat.div;
				this.uIdx = dat.uIdx;
				this.unit = dat.unit;
				this.value = dat.value;
				this.gIdx = dat.gIdx;
			}

			public int side;

			public int dIdx;

			public DivisionData div;

			public int uIdx;

			public UnitData unit;

			public int value;

			public int gIdx;
		}

		/// <summary>
		/// Holds up to six unit entries, taken from the saved player unit list for the slots where
		/// the division has a unit.
		/// </summary>
		public class UnitBackUp
		{
			public UnitBackUp()
			{
				this.unit = DataSetDef.SetInitialize<UnitData>(6);
			}

			public UnitBackUp(DivisionData dd)
			{
				this.unit = DataSetDef.SetInitialize<UnitData>(6);
				for (int i = 0; i < 6; i++)
				{
					if (dd.CheckUnit(i))
					{
						this.Set(i, UserDataSet.Save.unitData.player[dd.unit[i].index]);
					}
				}
			}

			private void Set(int i, UnitData ud)
			{
				this.unit[i] = ud;
			}

			public List<UnitData> unit;
		}
	}
}
