/*
 * Runs a one-on-one damage test. CreateDivisionData writes a single-unit player division and a
 * single-unit enemy division into the saved data. CheckDamageCalc then has the linked BattleCalc
 * build initiative, drop enemy entries and run one skill step for the first player actor. It reads
 * back the damage dealt to the first enemy unit and whether a critical bonus was present.
 */
using System;
using System.Collections.Generic;
using DataSet;
using UnityEngine;

namespace BattleSystem
{
	public class BattleCheckDamage : MonoBehaviour
	{
		/// <summary>
		/// Returns [damage, critical flag]; both stay -1 when calc is not assigned. The flag is 1
		/// when the player's first unit has a positive criticalDamageUP.
		/// </summary>
		public List<int> CheckDamageCalc()
		{
			List<int> list = DataSetDef.SetInitialize<int>(2, -1);
			bool flag = false;
			if (this.calc != null)
			{
				this.calc.GetInitiative();
				// With every side != 0 entry removed, initiativeList[0] is a player actor, so only
				// the player side attacks.
				this.RemoveInitiativeEnemy();
				this.calc.initiativeListNo++;
				this.calc.SkillBattleUnitProc(this.calc.initiativeList[0], ref this.backDiv, ref flag, false);
				list[0] = this.calc.BTL_Enemy[0].unit[0].work.BattleDamages;
				list[1] = ((this.calc.BTL_Player[0].unit[0].work.criticalDamageUP > 0) ? 1 : 0);
			}
			return list;
		}

		private void RemoveInitiativeEnemy()
		{
			this.calc.initiativeList.RemoveAll((BattleCalc.InitiativeData a) => a.side != 0);
		}

		/// <summary>
		/// Builds the player side first, then the enemy side.
		/// </summary>
		public void CreateDivisionData(int pIndex, int plvl, int pHPPer, int eIndex, int elvl, int eHPPer)
		{
			this.CreateDivisionData(0, pIndex, plvl, pHPPer);
			this.CreateDivisionData(1, eIndex, elvl, eHPPer);
		}

		private void SetUnitData(int dom, int unitIndex, int lvl, int hpPer)
		{
			List<DataSet.UnitData> list = (dom == 0) ? UserDataSet.Save.unitData.player : UserDataSet.Save.unitData.enemy;
			// A NONINDEX or out-of-range index leaves the unit unchanged without any error.
			if (unitIndex > DataSetDef.NONINDEX && unitIndex < list.Count)
			{
				UnitData unitData = list[unitIndex];
				unitData.levelData.SetGrowthExp(DataSetDef.MAX_LEVELDATA_RANK);
				unitData.levelData.SetExp(lvl);
				unitData.hp.SetMaxPer((FLOAT)((float)hpPer));
				unitData.CalcStatus();
				unitData.EnemyDivision = (dom != 0);
			}
		}

		public void CreateDivisionData(int dom, int unitIndex, int lvl, int hpPer)
		{
			// Only the player unit is re-levelled here; the enemy gets its level through the
			// enemyDivisions entry and CreateEnemyUnits.
			if (dom == 0)
			{
				this.SetUnitData(dom, unitIndex, lvl, hpPer);
			}
			DivisionData divisionData = new DivisionData();
			List<string> list = new List<string>();
			list.Add("ダメージテスト自軍");
			list.Add("ダメージテスト敵軍");
			List<string> list2 = list;
			divisionData.divs[0] = unitIndex;
			divisionData.force = 0;
			divisionData.leader = 0;
			divisionData.index = 0;
			if (dom == 0)
			{
				divisionData.dominion = 0;
				divisionData.unique = list2[0];
				// Replaces every saved player division with this single test division.
				UserDataSet.Save.divisions.player.Clear();
				UserDataSet.Save.divisions.player.Add(divisionData);
				return;
			}
			divisionData.dominion = 1;
			divisionData.unique = list2[1];
			UserDataSet.enemyDivisions = new LDDivisionDataSet();
			UserDataSet.enemyDivisions.Add(new DivisionDataSet());
			// The enemy is built from the saved player unit at the same index, read through
			// GetPlayer.
			UserDataSet.enemyDivisions[0].divs[0].id = UserDataSet.Save.unitData.GetPlayer(unitIndex).id;
			UserDataSet.enemyDivisions[0].divs[0].level = lvl;
			UserDataSet.Save.divisions.enemy.Clear();
			UserDataSet.Save.divisions.enemy.Add(divisionData);
			UserDataSet.Save.divisions.CreateEnemyUnits(divisionData, 0);
		}

		private void Start()
		{
		}

		private List<DivisionData> backDiv = DataSetDef.SetInitialize<DivisionData>(2);

		[SerializeField]
		public BattleCalc calc;

		[SerializeField]
		public BattleExec exec;
	}
}
