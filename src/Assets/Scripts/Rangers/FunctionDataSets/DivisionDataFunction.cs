/*
 * Unit placement, removal, copying, active-skill lookup and equipment queries for a division.
 * Placement, removal, alignment, reset and barrier methods have empty bodies and leave the
 * division as passed. The queries return fixed results whatever the inputs: 0, -1,
 * DataSetDef.NONINDEX, false, new empty lists, a new ItemData or a SetInitialize list.
 */
using System.Collections.Generic;
using UnityEngine;
using DataSet;
using SkillConfig;

namespace FunctionDataSets
{
	public class DivisionDataFunction : FunctionDataSetBase
	{


		//ステータス
		public List<int> GetStatus(DivisionData dd)
		{
			// List built by DataSetDef.SetInitialize<int> from 8 and 0; dd is not read.
			return DataSetDef.SetInitialize<int>(8, 0);
		}

		//ユニットの配置
		public void SetUnit(DivisionData dd,int pos, UnitData ud)
		{
		}

		//ユニットの配置
		public void SetUnit(DivisionData dd, int page , List<UnitData> udLst)
		{
		}

		//ユニットの配置(別パーティから)
		public void SetUnit(DivisionData dd, int page, int pos, UnitData ud)
		{
		}

		//ユニットの配置(SystemDataのユニットから)
		public void SetUnit(DivisionData dd, int page, int pos, int udIndex, bool flgEquip = false)
		{
		}

		/// <summary>
		/// A call with exactly four arguments after dd picks this overload over the flgEquip one,
		/// since C# prefers the candidate that fills no default parameter.
		/// </summary>
		public void SetUnit(DivisionData dd, int page, int pos, int udIndex)
		{
		}

		//引数が-1で空き位置に配置
		private int SetUnitPos(DivisionData dd)
		{
			// Gives 0 for any division.
			return (0);
		}


		//SystemDataのユニットを外す
		public void RemoveUnit(DivisionData dd, int page, int pos, int udIndex, bool flgEquip = false)
		{
		}


        //SystemDataのユニットを外すindexの位置を取得
        private int RemoveUnitPos(DivisionData dd, int udIndex)
		{
			// Answers -1 for every udIndex.
			return (-1);
		}

        //全くindexを外す
        public void RemoveUnitFindAll(DivisionData dd, int udIndex)
        {

		}

		//ドライバかヘリね
		public void RemoveUnit(DivisionData dd, int page, string itemUnitId)
		{
		}


		//pageからユニットを取り除く
		public int RemoveUnit(DivisionData dd, int page, int pos)
		{
			// Returns DataSetDef.NONINDEX for any page and pos.
			return (DataSetDef.NONINDEX);
		}

		//隙間をなくす
		private void AlignmentUnits(DivisionData dd)
		{
		}


		//ユニットリセット
		public void Reset(DivisionData dd, int sw)
		{
		}

		//ユニットコピー
		public List<int> CopyUnit(DivisionData dd, int sPage, int dPage, bool flgOverride, out List<UnitData> sUnits)
		{
			// Both results are new empty lists, so sUnits is never null after the call, even when
			// sPage equals dPage.
			sUnits = new List<UnitData>();
			return new List<int>();
		}




		/// 
		/// 戦闘　行動　スキル
		/// 


		//2023-09-20: ECでスキル着弾任意部位移動が実行できない不具合の対応
		public int SelectActiveSkillIndex(PartyData pd, DivisionData dd, int selectNo, int cntStart, int cntEnd, out int level)
		{
			// Both out level and return are set on the only path, so callers get 0 and
			// DataSetDef.NONINDEX for any selectNo or count range.
			level = 0;
			return (DataSetDef.NONINDEX);
		}

		public List<int> GetActiveSkillIndex(DivisionData dd, out List<int> level, bool checkChargeRecast = false)
		{
			// The index list and the out level list come back as separate empty lists.
			level = new List<int>();
			return (new List<int>());
		}

		//派生
		//2023-04-11: スキルチャージ中は実行出来ない
		public List<int> GetActiveSkillIndexEX(DivisionData dd, out List<int> level)
		{
			level = new List<int>();
			return (new List<int>());
		}

		//返り値の成分数にて再詠唱つき
		public List<ActiveSkillData> GetActiveSkillsRecast(DivisionData dd, bool flgAll = false)
		{
			// Empty list for any division, whether flgAll is true or false.
			return new List<ActiveSkillData>();
		}



		//装備品
		public List<ItemData> GetEquip(DivisionData dd)
		{
			return new List<ItemData>();
		}

		//1つ
		public ItemData GetEquip(DivisionData dd, int pos)
		{
			// A fresh ItemData for any pos, never null.
			return new ItemData();
		}

		//一つでもセットされていたらtrue
		public bool CheckSetItem(DivisionData dd, string itemUnitId)
		{
            // false for any itemUnitId.
            return (false);
        }

        //紋章状態一覧 2020-08-02
        public List<UnitData> GetCrest(DivisionData dd)
        {
            return new List<UnitData>();
        }


        //属性2023-2-23，バリア消し
        public void ClearBarrier(DivisionData dd)
		{
		}

	}
}
