/*
 * Party assembly, HP and MP changes, experience, battle start and end, ranking counters and
 * active-skill bookkeeping for parties and divisions. All void methods here have empty bodies, so
 * party, division and unit data pass through unchanged. The value-returning methods give fixed
 * answers: -1 for AddExp and GetLevel, 0 for the max and average levels, int.MaxValue for the
 * minimum. SubHP gives null, CheckSkillId false, GetCharaSetItem an empty list and CalcAddGauge a
 * SetInitialize list.
 */
using System.Collections.Generic;
using UnityEngine;
using DataSet;
using SkillConfig;
using SkillConfigUtil;

namespace FunctionDataSets
{
	public class PartyDataFunction : FunctionDataSetBase
	{


		//敵の作成
		public void CreatePartyDataEnemy(params int[] idx)
		{

		}

		//パーティーへの配置
		public void SetPartyData(PartyData pd, int pos, int pos2)
		{
		}

		public void SetPartyData(int pos, int pos2)
		{
		}

		public void SetPartyData(int pos, DivisionData dd, int pos2 = -1)
		{
		}

		public void SetPartyData(PartyData pd, int pos, DivisionData dd, int pos2 = -1)
		{
		}

		//パーティーから外す
		public void RemovePartyData(PartyData pd, DivisionData dd)
		{
		}

		public void RemovePartyData(PartyData pd, int idx)
		{
		}



		//HPMP増減
		public void HealHP(DivisionData dd, DOUBLE per)
		{
		}
		/// <summary>
		/// The party overloads add enemyFlg. All eight HealHP and HealMP bodies are empty, so any
		/// per or add value leaves HP and MP as they are.
		/// </summary>
		public void HealHP(PartyData pd, DOUBLE per, bool enemyFlg)
		{
		}

		public void HealHP(DivisionData dd, int add)
		{
		}
		public void HealHP(PartyData pd, int add, bool enemyFlg)
		{
		}

		public void HealMP(DivisionData dd, DOUBLE per)
		{
		}
		public void HealMP(PartyData pd, DOUBLE per, bool enemyFlg)
		{
		}

		public void HealMP(DivisionData dd, int add)
		{
		}
		public void HealMP(PartyData pd, int add, bool enemyFlg)
		{
		}

		public List<int> SubHP(DivisionData dd, int dam, bool flgHP1 = false)
		{
            // Returns null, not a list, for any damage, flgHP1 set or not.
            return null;
		}

		public List<int> SubHP(PartyData pd, int divIndex, int dam, bool flgHP1 = false)
		{
            // The party-and-index overload returns null as well, for any divIndex.
            return null;
		}


		//経験値を増やす
		public int AddExp(UnitData ud, int val)
		{
			// Reports -1 for any unit and amount.
			return (-1);
		}

		public int GetLevel(UnitData ud, int ex)
		{
			// -1 for any experience total.
			return (-1);
		}

		public void InitLevelData(UnitData ud)
		{
		}
		////////////////////
		//バトル


		public void InitBattle(DivisionData dd)
		{
		}


		/// <summary>
		/// StartBattle and EndBattle have empty bodies, so calling them out of order or twice
		/// changes nothing.
		/// </summary>
		public void StartBattle(DivisionData dd)
		{
		}


		public void EndBattle(DivisionData dd)
		{
		}


		//レベル(死んだヤツは除く)
		public int GetLevelMax(PartyData pd, bool deathFlg = false)
		{
			// For any party and deathFlg the max is 0 and the minimum below is int.MaxValue, so
			// GetLevelMin(pd) > GetLevelMax(pd) every time.
			return (0);
		}

		//レベル(死んだヤツは除く)
		public int GetLevelMin(PartyData pd, bool deathFlg = false)
		{
			return (int.MaxValue);
		}


		//レベル(死んだヤツは除く)
		public int GetLevelAverage(PartyData pd, bool deathFlg = false)
		{
			// Average level is 0 whatever deathFlg says.
			return (0);
		}

		//ランキング	与ダメージ
		public void IncRankingAttack(PartyData pd, int pos, int damage)
		{
		}

		/// <summary>
		/// Every ranking overload here has an empty body, so damage, heal, kill, death and
		/// resuscitation counts stay as they were.
		/// </summary>
		public void IncRankingAttack(DivisionData dd, int damage)
		{
		}

		//ランキング	回復
		public void IncRankingRepair(PartyData pd, int pos, int heal)
		{
		}

		public void IncRankingRepair(DivisionData dd, int heal)
		{
		}

		//ランキング	戦闘不能を与える
		public void IncRankingKill(PartyData pd, int pos)
		{
		}

		public void IncRankingKill(DivisionData dd)
		{
		}

		//ランキング	戦闘不能
		public void IncRankingDead(PartyData pd, int pos)
		{
		}

		public void IncRankingDead(DivisionData dd)
		{
		}

		//ランキング	蘇生
		public void IncRankingResuscitation(PartyData pd, int pos)
		{
		}

		public void IncRankingResuscitation(DivisionData dd)
		{
		}


		//スキルidのチェック
		public bool CheckSkillId(DivisionData dd, params string[] skillId)
		{
            // false for any division and ids, including an empty skillId array.
            return false;

        }



        //戦闘開始時のアクティブスキル判定
        public void ActiveSkillBattleStart(params PartyData[] pd)
		{
		}

		private void ActiveSkillBattleStart(DivisionData dd)
		{
		}

		private void ActiveSkillBattleStart(UnitData ud)
		{
		}

		//戦闘中のアクティブスキルカウント加算
		public void ActiveSkillTurnEnd(params PartyData[] pd)
		{
		}

		private void ActiveSkillTurnEnd(DivisionData dd)
		{
		}

		private void ActiveSkillTurnEnd(UnitData ud)
		{
		}


		public void ClearActiveSkillRecastAddRate(UnitData ud)
		{
		}


		//回ゲージ
		public List<int> CalcAddGauge(PartyData pdatk, DivisionData atk, ActiveSkillData asd, int hits, int hitMembers)
		{
			// Gives the list DataSetDef.SetInitialize<int> builds from 3 and 0; hits and
			// hitMembers do not change it.
			return (DataSetDef.SetInitialize<int>(3, 0));
		}

		//満タン回復
		public void FullHPMP(bool flgHP, bool flgMP)
		{
		}

		/// <summary>
		/// Empty body: subHP and subMP of any size, including values above 1, leave HP and MP as
		/// they are.
		/// </summary>
		public void SubPerHPMP(double subHP, double subMP)
		{
		}


		public void ClearGauge()
		{
		}



		public void InitHPMPGauge()
		{
		}


		//HPMP戻す
		public void InitHPMP()
        {
        }


		//経験値、ドライバ宇宙遊泳
		public void AddExpSoushin(PartyData pd)
		{
		}

		//指定したアイテム所有状態のキャラを返す
		public List<DivisionData> GetCharaSetItem(string itemUnitId)
		{
			// A new empty list for any item unit id, so callers can iterate it without a null
			// check.
			return new List<DivisionData>();
		}

		//キャラの登録解除
		public void RemoveAllDiv(string charaId)
		{
		}

		//指定したアイテムを所有しているキャラすべての登録解除
		public void RemoveAllChara(string itemUnitId)
		{
		}

		//協力しているキャラと交代
		public void ExchangeDivs(string id1, string id2)
		{
		}

		//プレイヤーのキャラと交代
		public void ExchangeDivs(int idx1, int idx2)
		{
		}

		//属性2023-2-23，バリア消し
		public void ClearBarrier(PartyData pd)
		{
		}

	}
}
