/*
 * Item use, stock counting and listing for consumable items. Every ExecItem overload returns null,
 * and the count-changing methods return null or false. ExecItemProc, DelActiveSkill and the using
 * and reset methods have empty bodies, so no item stock or division changes through this class.
 */
using System.Collections.Generic;
using UnityEngine;
using DataSet;
using SkillConfig;
using SkillConfigUtil;

namespace FunctionDataSets
{
	/// <summary>
	/// 消費アイテム
	/// </summary>
	public class ItemDataFunction : FunctionDataSetBase
    {
        /// <summary>
        /// Plain holder pairing an item id with an amount; nothing in this class creates one.
        /// </summary>
        public class AddValueItem
        {
            public string itmeId;
            public int addValue;
        }


        public ItemData ExecItem(string itemId, int cnt, string unitId)
		{
            return null;
        }

        public 	ItemData ExecItem(string itemId, string unitId)
		{
            return null;
        }

        public ItemData ExecItem(string itemId, int defpos)
		{
            return null;
        }

        public ItemData ExecItem(string itemId, DivisionData def)
		{
            return null;
        }

        public ItemData ExecItem(string itemId, DivisionData atk , DivisionData def)
		{
            return null;

        }

        /// <summary>
        /// cost defaults to -1 and is not read; the result is null for any attacker and defender.
        /// </summary>
        public ItemData ExecItem(string itemId, DivisionData atk, DivisionData atkdef,  DivisionData def, int cost = -1)
		{
            return null;

        }


		public void ExecItemProc(ItemData it, DivisionData atk, DivisionData atkdef, DivisionData def)
		{
		}

		//使用できるかチェック(1体)
		public bool CheckUseItem(string itemId, DivisionData targetdd)
		{
            // false for any item and target.
            return false;

        }

        //スキル削除(除去成功時)
        private void DelActiveSkill(List<SkillData> effect, DivisionData dd)
		{
		}


        //アイテム購入
        public ItemData AddNumber(string id , int num=0)
		{
            // AddNumber, SubNumber and ResetCost all return null for any id and num, so there is
            // no updated item to read back.
            return null;
        }

        //アイテム消費
        public ItemData SubNumber(string id, int num)
		{
            return null;
        }

        public ItemData ResetCost(string id, int num)
        {
            return null;
        }

		#region DebugEdit
		public ItemData AddNumberDE(string id , int num=0)
		{
            return null;
        }

        public ItemData SubNumberDE(string unitId, int num)
		{
            return null;

        }
        #endregion
        /// <param name="unitId">アイテムユニットID</param>
        /// <param name="num">消費量</param>
        /// <returns>使用判定</returns>
        public bool UseNumber(string unitId, int num)
		{
            // false for any unit id and amount.
            return false;

        }

        public bool RemoveNumber(string unitId, int num)
		{
            return false;

        }

        public void UsingItems()
		{
		}

		public void ResetUseItems(params int[] clearFlags)
		{
		}

		public void ResetUseItemCost(params int[] clearFlags)
		{
		}


		//indexの配列を返す
		public List<ItemData> GetItemUnitDataAll(bool checkOpen = true, bool checkCount = false, params int[] flags)
		{
            // null rather than a list, for any combination of checkOpen, checkCount and flags.
            return null;
		}

		//OPEN判定
		public bool CheckOpen(string itemId)
		{
			// CheckOpen and CheckNumber both give false for any id.
			return false;
		}

		public bool CheckNumber(string itemId)
		{
            return false;

        }

    }
}
