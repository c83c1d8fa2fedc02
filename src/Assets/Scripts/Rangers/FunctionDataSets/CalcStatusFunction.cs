/*
 * Status, growth, experience and level queries for divisions, units and level data, plus the entry
 * points that recalculate status for parties, divisions and enemies. Apart from the Limit*
 * helpers, which return their input unchanged, no method reads its arguments. Most numeric queries
 * give 0. GetLevel, GetLevelEnemy and SetExp give 1, and CoeffMul and StatusRate give 1000. The
 * skill setters give null. Every void calculation, limit and refresh method has an empty body, so
 * calling them in any order leaves the party, division and unit data as passed.
 */
using System.Collections.Generic;
using UnityEngine;
using DataSet;
using SkillConfig;
using SkillConfigUtil;

namespace FunctionDataSets
{
	public class CalcStatusFunction : FunctionDataSetBase
	{

		//ステータス
		public List<int> GetStatus(DivisionData dd)
		{
			// Gives the list DataSetDef.SetInitialize builds from the arguments 8 and 0; dd is not
			// read.
			return (DataSetDef.SetInitialize(8, 0));
		}

		//ステータス
		public List<int> GetStatus(UnitData ud, int sidx)
		{
			// Built from 6 and 0 instead of 8. Neither ud nor sidx is read, so every slot index
			// gives the same list.
			return (DataSetDef.SetInitialize(6, 0));
		}


		//成長率(反映成長率格納)
		public int SetGrowth(LevelData dat)
		{
			// Gives 0 and writes nothing into dat.
			return (0);

		}

		public int SetGrowth(LevelData dat, int rankIndex)
		{
			// The rank index does not change the answer: both SetGrowth overloads give 0.
			return (0);
		}

		public int GetRankIndex(LevelData dat)
		{
			// Always 0, so passing this into SetGrowth(dat, rankIndex) still yields 0.
			return (0);
		}

		public int GetLevel(int ex)
		{
			// Any experience total maps to level 1, including zero or negative values.
			return (1);
		}

		public int GetLevelEnemy(int lv)
		{
			return(1);
		}


		public int GetExp(int lv)
		{
			// Experience for a level is 0 for every lv, so GetExp(GetLevel(x)) is 0 for any x.
			return (0);
		}

		public int SetExp(LevelData dat, int lv)
		{
			// Returns 1 and leaves dat as it was.
			return (1);
		}

		public int SetGrowthExp(LevelData dat,int lv)
		{
			return (0);
		}

		public int Exp2NextLevel(int nowLevel)
		{
			// Remaining experience to the next level is 0 for any current level.
			return (0);
		}

		public int NowExpPer(LevelData dat)
		{
			// The public percentage is 0 and does not forward to the private overload below, which
			// also gives 0.
			return (0);
		}

		private int NowExpPer(int checkExp,int nowLevel)
		{
			return 0;
		}

		public int CalcExpPer(LevelData dat,int addExp)
		{
			// Any addExp, positive or negative, gives a percentage of 0.
			return (0);
		}



		/// <summary>
		/// List overload; the list and its four flags have no effect, since the body is empty.
		/// </summary>
		public void CalcPartyStatus(List<PartyData> pd, bool allFlg=false, bool setNowFlg = true, bool refreshFlg = false, bool battleFlg = false)
		{
		}

		//パーティーステータス計算
		public void CalcPartyStatus(PartyData pd, bool flgAll = true, bool setNowFlg = true, bool refreshFlg = false, bool battleFlg = false)
		{
		}

		//ステータス計算(戦闘用)
		public void CalcStatusBase(DivisionData dd, bool setNowFlg = true, bool refreshFlg = false, bool battleFlg = false)
		{
		}

		//ステータス計算(戦闘用)
		public void CalcStatusBattle(DivisionData dd, bool setNowFlg = true, bool refreshFlg = false)
		{
		}


		public void CalcStatusBattle2(DivisionData dd)
		{
		}

		////敵強化値加算
		private int CalcEnemyDifficultyAdd()
		{
			// The difficulty add and the difficulty multiply below both give 0. The coefficient
			// multiply gives 1000, while the resist and attribute multiplies give 1.
			return (0);
		}

		////敵強化値乗算
		private int CalcEnemyDifficultyMul()
		{
			return (0);

		}

		////Coeff加算
		private int CalcEnemyCoeffAdd(int addVal)
		{
			return (0);
		}

		////Coeff乗算
		private int CalcEnemyCoeffMul(int mulVal)
		{
			// Gives 1000 for any mulVal, the same figure StatusRate returns.
			return (1000);
		}

		////抵抗値加算
		private int CalcEnemyResistCoeffAdd(int addVal)
		{
			// Resist add gives 0 and resist multiply gives 1 for any input; the attribute pair
			// below follows the same 0 and 1 pattern.
			return (0);
		}

		//抵抗値乗算
		private int CalcEnemyResistCoeffMul(int mulVal)
		{
			return (1);
		}

		////属性値加算
		private int CalcEnemyAttributeCoeffAdd(int addVal)
		{
			return (0);
		}

		//属性値乗算
		private int CalcEnemyAttributeCoeffMul(int mulVal)
		{
			return (1);
		}


		//敵強化
		private void CalcEnemyDifficulty2(ref AbilityBase ab)
		{
		}


		//敵強化
		public int CalcEnemyDifficultyLevel(int lvl)
		{
			// Difficulty level is 0 for every input level.
			return (0);
		}


		//ステータス倍率
		public void CalcStatusBattleEnemy(DivisionData dd, bool setNowFlg = true)
		{
		}


		private int StatusRate()
		{
			return (1000);
		}

		//属性耐性計算
		public void CalcResist(DivisionData dd)
		{
		}

		//CalcResist()の敵用
		public void CalcResistEnemy(DivisionData dd)
		{
		}


		//属性値計算
		public void CalcAttribute(DivisionData dd)
		{
		}

		public void CalcAttributeEnemy(DivisionData dd)
		{
		}


		//合計値を初期化値に戻す
		private void RefreshStatusBase(DivisionData dd)
		{
		}


		//Coeff
		private void LimitStatusCoeff(AbilityBase ab)
		{
		}

		private void LimitStatusCoeffAC(AbilityBase ab)
		{
		}

		//buff
		private void LimitStatusBuff(AbilityBase ab)
		{
		}

		//DeBuffit
		private void LimitStatusDebuff(AbilityBase ab)
		{
		}

		//party
		private void LimitStatusParty(AbilityBase ab)
		{
		}


		/// <summary>
		/// dom selects nothing here; with an empty body, ab is left as passed.
		/// </summary>
		private void LimitStatusBase(int dom, AbilityBase ab)
		{
		}

		private void LimitStatusBattleRate(AbilityBase ab)
		{
		}

		private void LimitStatusBattle(int dom, AbilityBase ab)
		{
		}


		private int LimitRate(int val)
		{
			// The value passes straight through: LimitRate(-5) is -5 and LimitRate(99999) is
			// 99999. LimitResistAdd, LimitAttributeTotal and LimitAttributeAdd behave the same
			// way.
			return (val);
		}

		private int LimitResistAdd(int val)
		{
			return (val);
		}


		private int LimitAttributeTotal(int val)
		{
			return (val);
		}

		private int LimitAttributeAdd(int val)
		{
			return (val);
		}


		//Coeff計算
		private void CalcStatusCoeff(UnitData ud)
		{
		}


		//Buff計算
		private void CalcStatusBuff(UnitData ud)
		{
		}


		//Debuff計算
		private void CalcStatusDebuff(UnitData ud)
		{
		}

		//場の状態計算
		private void CalcFieldCoeff(int dominion)
		{
		}

		//場の状態計算
		private void CalcFieldCoeffProc(PartyData pd)
		{
		}


		//==================
		//スキル実行
		//==================
		public SkillBase SetSkillData(UnitData ud, SkillData sd, int lvl, int dom, int md, int tm)
		{
            // Returns null for every unit, skill, level, dom, md and tm, so callers must check the
            // result before use.
            return null;
        }


        // （戦闘中）スキル実行
        public SkillBase SetSkillData(UnitData fromUnit, DivisionData fromDiv, List<UnitData> toUnit, List<DivisionData> toDiv,
										SkillDataControl sdc, SkillData sd, int lvl, int dom, int md, int tm, int mode = 1)
		{
            // The battle overload also returns null; mode defaults to 1 and is not read.
            return null;
        }


		//ベーススキルをステータスに反映（毎ステータス計算後に呼ぶ
		private void SetBaseSkillBase(UnitData ud,List<SkillData> sdList)
		{
		}

		//intfloatを格納する用HP回復
		public SkillBase SetSC062(UnitData ud)
		{
			return (null);
		}


		//ベーススキルをステータス反映（戦闘開始時に呼ぶ。
		private void SetBaseSkillBaseBattle(UnitData ud, List<SkillData> sdList,DivisionData dd = null)
		{
		}

		//AB016,AB017
		private List<SkillData> CheckAB016017(List<SkillData> sdList)
		{
			// Returns null for any sdList, including an empty one.
			return (null);
		}

		//ベーススキルをステータス反映（戦闘中に呼ぶ。
		public void SetBaseSkillBaseBattle(PartyData pd)
		{
		}

		//ベーススキルをステータス反映（戦闘中に呼ぶ。加算回数CS014,CS016,CS018
		public void SetBaseSkillBaseBattleABCount(PartyData pd)
		{
		}

		//レベルアップ分のステ
		private AbilityBase CalcLevelUpStatus(UnitData ud)
		{
			// A new AbilityBase is returned as constructed, so level-up gains are whatever its
			// constructor sets; ud is not read.
			AbilityBase ab = new AbilityBase();
			return (ab);
		}


		//バトル用のステ計算。全部
		public void RefreshStatusBattle(params  PartyData[] pd)
		{
		}

		public void RefreshStatusBattle(DivisionData dd)
		{
		}

		public void RefreshStatusBattle(PartyData pd)
		{
		}

		private void RefreshStatusParty(PartyData pd)
		{
		}

        //バトル用回復訓練 Base
        public void RefreshStatusBaseUnit0Btl(PartyData pd , bool flgAlive)
		{
		}

		//天候解除のために
		public void RefreshStatusBaseUnit0Div(DivisionData dd, bool flgAlive)
		{
		}


		//バトル用回復訓練 Base
		public void RefreshStatusBaseUnit(UnitData ud, bool levelCalc = false, bool battleCalc = false)
		{
		}

		//バトル用のステ計算 Party
		private void RefreshBattleStatusParty(PartyData pd)
		{
		}

		//バトル用のステ計算 Unit
		private void RefreshBattleStatusUnit(DivisionData dd)
		{
		}
	}
}
