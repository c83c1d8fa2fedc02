/*
 * Fits and removes equipment on unit slots, buys, sells and uses items, and equips or unequips
 * whole divisions or all units at once. Each ItemData counts owned copies in max and fitted copies
 * in equips, so max - equips is the spare count that selling, using and auto-equip draw from. The
 * division and unit-wide operations go through SetEquipItem and RemoveEquipItem, which are the
 * methods that raise and lower equips. Buy, sell and use take their quantity from
 * parVal[parIndex], clamped to what is available. The buy, sell and use actions don't test cost or
 * material themselves; the ErrorCheck methods report those conditions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataSet;
using UnityEngine;
using static UserDataSet;
//=============================================
using ItemTarget = UserDataSetDef.ItemTarget;
using System.Runtime.CompilerServices;

namespace FunctionSets
{
	public class EquipFunction : FunctionSetBase
	{
		/// <summary>
		/// Quantity for each buy, sell or use action, picked by parIndex; parStr holds the matching
		/// labels at the same positions.
		/// </summary>
		public int[] parVal = new int[]
		{
			1,
			4,
			10
		};

		public string[] parStr = new string[]
		{
			"x1",
			"x4",
			"x10"
		};

		/// <summary>
		/// Index into parVal and parStr; any value outside 0..2 makes the actions throw
		/// IndexOutOfRangeException.
		/// </summary>
		public int parIndex;

		[Obsolete]
        public void OnOpenCheck()
        {
            // Maps id to item so each openItem reference can be looked up directly; items with an
            // empty id are left out.
            var dictionary = new Dictionary<string, ItemData>();
            for (int i = 0; i < Save.itemData.Count; i++)
            {
                var itemData = Save.itemData[i];
                if (!itemData.id.IsEmpty())
                {
                    dictionary.Add(itemData.id, itemData);
                }
            }
            // Runs as a single pass, so an item unlocked here also unlocks its dependents only
            // when they come later in the list; dependents listed earlier need another call.
            for (int j = 0; j < Save.itemData.Count; j++)
            {
                var itemData2 = Save.itemData[j];
                if (!itemData2.open && !itemData2.openItem.IsEmpty() && dictionary[itemData2.openItem].open)
                {
                    itemData2.open = true;
                }
            }
        }
		public void SetEquipItem(UnitData ud, int equipIndex, ItemData im, bool e = false)
		{
			// Silently ignores an item whose equip type differs from the type this slot accepts.
			if (ud.unitDatas.equipID[equipIndex] != im.equipType.id)
				return;
			// Clears the slot first so the previous item's equips count drops; overwriting the
			// slot directly would leave that copy counted as fitted.
			this.RemoveEquipItem(ud, equipIndex);
			EquipData equipData = new EquipData();
			equipData.Set(im.dataset);
			ud.equips[equipIndex] = equipData;
			ud.SetSkillEquip(equipIndex, equipData);
			ud.GetStatusRefresh(ud.dominion);
			// With e true the item is fitted without counting a copy as used.
			if (!e)
			{
				im.equips++;
			}
			Debug.Log("SetEquipItem({0},{1})".Params(equipIndex, ud.equips[equipIndex].index));
		}

		public void RemoveEquipItem(UnitData ud, int equipIndex)
		{
			Debug.Log("RemoveEquipItem    " + ud.unique + "    " + equipIndex);
			_ = ud.DIVISION;
			// index -1 marks an empty slot, so removing from an empty slot does nothing.
			if (ud.equips[equipIndex].index != -1)
			{
				// Finds the fitted item by its index and returns the copy to the spare pool, so
				// max - equips grows by one.
				ItemData itemData = Save.itemData.Find((ItemData a) => a.index == ud.equips[equipIndex].index);
				itemData.equips--;
				ud.DelSkillEquip(equipIndex);
				// Resets the slot but restores its equipID from the unit's definition, so the
				// empty slot still records which type it accepts.
				ud.equips[equipIndex] = new EquipData();
				ud.equips[equipIndex].equipID = ud.unitDatas.equipID[equipIndex];
				ud.GetStatusRefresh(ud.dominion);
				Debug.Log("OnEjectEquip({0},{1})".Params(equipIndex, ud.equips[equipIndex].index));
			}
		}

		public void OnDropEquip(int n, UnitData ud, ItemData im)
		{
			this.SetEquipItem(ud, n, im, false);
		}

		public void OnEjectEquip(int n, UnitData ud)
		{
			RemoveEquipItem(ud, n);
		}

		public void OnDivisionSetEquip(DivisionData dd)
		{
			Debug.Log("OnDivisionSetEquip");
			if (dd.IsLeader && dd.enable)
			{
				OnSetDivisionEquip(dd);
			}
		}

		public void OnDivisionEjectEquip(DivisionData dd)
		{
			Debug.Log("OnDivisionEjectEquip");
			if (dd.IsLeader && dd.enable)
			{
				OnRejectDivisionEquip(dd);
			}
		}

		public void OnDivisionAllSetEquip()
		{
			Debug.Log("OnDivisionAllSetEquip");
			OnSetDivisionEquipAll();
		}

		public void OnDivisionAllEjectEquip()
		{
			Debug.Log("OnDivisionAllEjectEquip");
			OnRejectDivisionEquipAll();
		}

		/// <summary>
		/// Both flags on: strips equipment only from released units that belong to no division.
		/// </summary>
		public void OnXDivisionAllEjectEquip()
		{
			Debug.Log("OnXDivisionAllEjectEquip");
			OnRejectUnitEquipAll(true, true);
		}

		/// <summary>
		/// Strips released units whose division is absent or enabled.
		/// </summary>
		public void OnUnitAllEjectEquip()
		{
			OnRejectUnitEquipAll(true, false);
		}

		public void OnEquipBay(ItemData im)
		{
			// Worked example: parIndex 2 asks for 10; with limit 20 and max 15 only 5 fit, costing
			// 5 * price.
			int num = this.parVal[this.parIndex];
			int num2 = im.limit - im.max;
			if (num2 > 0)
			{
				num = ((num > num2) ? num2 : num);
				int num3 = num * im.price;
				im.max += num;
				// Equip type 15 is paid from resource slot 2 and every other type from slot 3;
				// OnEquipSale and CostCheck use the same split.
				int index = (im.equipType.id == 15) ? 2 : 3;
				Save.forceData.resource[index].now -= num3;
				if (!im.material.IsEmpty())
				{
					// Consumes cost units of the material item per copy bought, taken from that
					// item's max.
					Save.itemData.Find((ItemData a) => a.id == im.material).max -= im.cost * num;
				}
			}
		}

		public void OnEquipSale(ItemData im)
		{
			int num = this.parVal[this.parIndex];
			// Only unfitted copies can be sold: with max 8 and equips 3, a request for 10 sells 5.
			int num2 = im.max - im.equips;
			if (num2 > 0)
			{
				num = ((num > num2) ? num2 : num);
				im.max -= num;
				int index = (im.equipType.id == 15) ? 2 : 3;
				Save.forceData.resource[index].now += num * im.saleprice;
			}
		}

		public void OnEquipUse(ItemData im)
		{
			int n = this.parVal[this.parIndex];
			int num = im.max - im.equips;
			if (num > 0)
			{
				n = ((n > num) ? num : n);
				// Copies are removed before their effect applies, and EquipUseFunction scales the
				// effect by n.
				im.max -= n;
				this.EquipUseFunction(n, im);
			}
		}

		public void EquipUseFunction(int n, ItemData im)
		{
			string id = im.id;
			if (id != null)
			{
				// Each listed id grants a fixed amount times n and queues a cut-in message; an id
				// not listed changes nothing, though OnEquipUse has already removed the copies.
				switch (id)
				{
				case "E16-01":
					Save.forceData.resource[0].now += 5000 * n;
					InformationCutinControl.QueueInfoNow(0, "食料 " + 5000 * n + " を手に入れた！,2,itemresource@E14:E14-01,effectaudio/ads01_comedy-sound_07", "cut2");
					break;
				case "E16-02":
					Save.forceData.resource[1].now += 5000 * n;
					InformationCutinControl.QueueInfoNow(0, "魔力 " + 5000 * n + " を手に入れた！,2,itemresource@E14:E14-02,effectaudio/ads01_comedy-sound_07", "cut2");
					break;
				case "E16-03":
					Save.forceData.resource[2].now += 5000 * n;
					InformationCutinControl.QueueInfoNow(0, "資材 " + 5000 * n + " を手に入れた！,2,itemresource@E14:E14-03,effectaudio/ads01_comedy-sound_07", "cut2");
					break;
				case "E16-04":
					Save.forceData.resource[0].now += 25000 * n;
					InformationCutinControl.QueueInfoNow(0, "食料 " + 25000 * n + " を手に入れた！,2,itemresource@E14:E14-04,effectaudio/ads01_comedy-sound_07", "cut2");
					break;
				case "E16-05":
					Save.forceData.resource[1].now += 25000 * n;
					InformationCutinControl.QueueInfoNow(0, "魔力 " + 25000 * n + " を手に入れた！,2,itemresource@E14:E14-05,effectaudio/ads01_comedy-sound_07", "cut2");
					break;
				case "E16-06":
					Save.forceData.resource[2].now += 25000 * n;
					InformationCutinControl.QueueInfoNow(0, "資材 " + 25000 * n + " を手に入れた！,2,itemresource@E14:E14-06,effectaudio/ads01_comedy-sound_07", "cut2");
					break;
				case "E16-07":
					Save.forceData.resource[0].now += 50000 * n;
					InformationCutinControl.QueueInfoNow(0, "食料 " + 50000 * n + " を手に入れた！,2,itemresource@E14:E14-07,effectaudio/ads01_comedy-sound_07", "cut2");
					break;
				case "E16-08":
					Save.forceData.resource[1].now += 50000 * n;
					InformationCutinControl.QueueInfoNow(0, "魔力 " + 50000 * n + " を手に入れた！,2,itemresource@E14:E14-08,effectaudio/ads01_comedy-sound_07", "cut2");
					break;
				case "E16-09":
					Save.forceData.resource[2].now += 50000 * n;
					InformationCutinControl.QueueInfoNow(0, "資材 " + 50000 * n + " を手に入れた！,2,itemresource@E14:E14-09,effectaudio/ads01_comedy-sound_07", "cut2");
					break;
				case "E16-10":
					this.AddHp(100 * n);
					InformationCutinControl.QueueInfoNow(0, "編成師団員のHPを " + 100 * n + " 回復！,2,itemresource@E14:E14-10,effectaudio/ads01_comedy-sound_07", "cut2");
					break;
				case "E16-11":
					this.AddExperience(500 * n);
					InformationCutinControl.QueueInfoNow(0, "全雇用ユニットの経験値を " + 500 * n + " 獲得！,2,itemresource@E14:E14-11,effectaudio/ads01_comedy-sound_07", "cut2");
					break;
				case "E16-12":
					this.AddHp(400 * n);
					InformationCutinControl.QueueInfoNow(0, "編成師団員のHPを " + 400 * n + " 回復！,2,itemresource@E14:E14-12,effectaudio/ads01_comedy-sound_07", "cut2");
					break;
				case "E16-13":
					this.AddHp(1200 * n);
					InformationCutinControl.QueueInfoNow(0, "編成師団員のHPを " + 1200 * n + " 回復！,2,itemresource@E14:E14-13,effectaudio/ads01_comedy-sound_07", "cut2");
					break;
				case "E16-14":
					// Passes a negative amount, so loyalty falls by 10 per copy.
					this.AddLoyalty(-10 * n);
					InformationCutinControl.QueueInfoNow(0, "編成師団員の忠誠度が " + 10 * n + " 下がった！,2,itemresource@E14:E14-14,effectaudio/ads01_comedy-sound_07", "cut2");
					break;
				case "E16-15":
					this.AddLoyalty(10 * n);
					InformationCutinControl.QueueInfoNow(0, "編成師団員の忠誠度が " + 10 * n + " 上がった！,2,itemresource@E14:E14-15,effectaudio/ads01_comedy-sound_07", "cut2");
					break;
				case "E16-16":
					this.AddHp(4800 * n);
					InformationCutinControl.QueueInfoNow(0, "編成師団員のHPを " + 4800 * n + " 回復！,2,itemresource@E14:E14-16,effectaudio/ads01_comedy-sound_07", "cut2");
					break;
				case "E16-17":
					// E16-17 and E16-18 add 1 and 4 copies per use to the item with id E15-01.
					Save.itemData.Find((ItemData a) => a.id == "E15-01").max += n;
					InformationCutinControl.QueueInfoNow(0, "無のラグナストーンを " + n + " 個手に入れた！,2,itemresource@E14:E14-17,effectaudio/ads01_comedy-sound_07", "cut2");
					break;
				case "E16-18":
					Save.itemData.Find((ItemData a) => a.id == "E15-01").max += 4 * n;
					InformationCutinControl.QueueInfoNow(0, "無のラグナストーンを " + 4 * n + " 個手に入れた！,2,itemresource@E14:E14-18,effectaudio/ads01_comedy-sound_07", "cut2");
					break;
				}
			}
		}

		public void AddHp(int val)
		{
			// Heals only divisions whose CheckUnit() is nonzero, and within them only slots
			// passing CheckUnit(j); hp.now is raised with no upper bound applied here.
			for (int i = 0; i < Save.divisions.player.Count; i++)
			{
				if (Save.divisions.player[i].CheckUnit() != 0)
				{
					for (int j = 0; j < Save.divisions.player[i].unit.Count; j++)
					{
						if (Save.divisions.player[i].CheckUnit(j))
						{
							Save.divisions.player[i].unit[j].hp.now += val;
						}
					}
				}
			}
		}

		public void AddLoyalty(int val)
		{
			for (int i = 0; i < Save.divisions.player.Count; i++)
			{
				if (Save.divisions.player[i].CheckUnit() != 0)
				{
					for (int j = 0; j < Save.divisions.player[i].unit.Count; j++)
					{
						if (Save.divisions.player[i].CheckUnit(j))
						{
							Save.divisions.player[i].unit[j].loyalty += val;
							// Called on each affected unit right after its loyalty changes,
							// whatever the sign of val.
							Save.divisions.player[i].unit[j].ForcedReject();
						}
					}
				}
			}
		}

		public void AddExperience(int val)
		{
			// Unlike AddHp and AddLoyalty, reaches every player unit with release == 1, whether in
			// a division or not.
			for (int i = 0; i < Save.unitData.player.Count; i++)
			{
				if (Save.unitData.player[i].release == 1)
				{
					Save.unitData.player[i].levelData.exp += val;
				}
			}
		}

		/// <summary>
		/// Returns true when the resource is short, using the same clamped quantity as OnEquipBay;
		/// for example 5 copies at price 100 need 500.
		/// </summary>
		public bool CostCheck(ItemData im)
		{
			int num = this.parVal[this.parIndex];
			int num2 = im.limit - im.max;
			num = ((num > num2) ? num2 : num);
			int num3 = num * im.price;
			int resouce = (im.equipType.id == 15) ? 2 : 3;
			return _user.forceData.resource[resouce].now < num3;
		}

		/// <summary>
		/// True when the material item holds fewer than cost * quantity; an item with no material
		/// never fails this check.
		/// </summary>
		public bool MaterialCheck(ItemData im)
		{
			if (!im.material.IsEmpty())
			{
				int num = this.parVal[this.parIndex];
				int num2 = im.limit - im.max;
				num = ((num > num2) ? num2 : num);
				return _user.itemData.Find((ItemData a) => a.id == im.material).max < im.cost * num;
			}
			return false;
		}

		public bool MaxCheck(ItemData im)
		{
			return im.limit == im.max;
		}

		/// <summary>
		/// True when every owned copy is fitted, which includes max being 0.
		/// </summary>
		public bool SaleCheck(ItemData im)
		{
			return im.max - im.equips == 0;
		}

		/// <summary>
		/// Checks run in the order limit, cost, material; the first failure's message is returned,
		/// and an empty string means the purchase may go ahead.
		/// </summary>
		public string ErrorCheckBuy(ItemData im)
		{
			if (this.MaxCheck(im))
			{
				return "所持上限です。";
			}
			if (this.CostCheck(im))
			{
				return "コストが足りません。";
			}
			if (this.MaterialCheck(im))
			{
				return "素材が足りません。";
			}
			return "";
		}

		public string ErrorCheckSale(ItemData im)
		{
			// Items whose dataset forbids sale are rejected before the count is checked.
			if (!im.dataset.sale)
			{
				return "売却できません。";
			}
			if (this.SaleCheck(im))
			{
				return "個数が足りません。";
			}
			return "";
		}

		public string ErrorCheckUse(ItemData im)
		{
			if (this.SaleCheck(im))
			{
				return "個数が足りません。";
			}
			return "";
		}
		public ItemData GetEquipRare(UnitData ud, int n)
		{
			// Candidates are items of the slot's type with at least one spare copy; the highest
			// rare wins. Because OrderByDescending is stable, ties go to the earliest item in the
			// save list, and null means nothing fits.
			List<ItemData> list = _user.itemData.FindAll((ItemData a) => a.equipType.id == ud.unitDatas.equipID[n] && a.max - a.equips > 0);
			list = list.OrderByDescending((ItemData a) => a.rare).ToList();
			if (list.Count > 0)
			{
				return list[0];
			}
			return null;
		}

		public void OnSetUnitEquipExec(UnitData ud)
		{
			for (int i = 0; i < DataSetDef.UNITDATA_EQUIPS; i++)
			{
				ItemData equipRare = this.GetEquipRare(ud, i);
				// Fills only slots whose fitted item has an empty name, through UnitData's own
				// SetEquipItem rather than this class's.
				if (equipRare != null && string.IsNullOrEmpty(ud.equips[i].name))
				{
					ud.SetEquipItem(i, equipRare, false);
				}
			}
		}

		public void OnSetDivisionEquip(DivisionData dd)
		{
			if (dd.IsLeader && dd.enable)
			{
				List<UnitData> unit = dd.unit;
				for (int i = 0; i < unit.Count; i++)
				{
					if (dd.CheckUnit(i))
					{
						for (int j = 0; j < DataSetDef.UNITDATA_EQUIPS; j++)
						{
							ItemData equipRare = this.GetEquipRare(dd.unit[i], j);
							// Fills only empty slots; GetEquipRare is queried again per slot and
							// SetEquipItem raises equips, so an item with no spare copies left is
							// not picked again.
							if (equipRare != null && unit[i].equips[j].index == -1)
							{
								SetEquipItem(unit[i], j, equipRare, false);
							}
						}
					}
				}
			}
		}

		public void OnSetDivisionEquipAll()
		{
			for (int i = 0; i < _user.divisions.player.Count; i++)
			{
				OnSetDivisionEquip(_user.divisions.player[i]);
			}
		}

		public void OnRejectUnitEquip(UnitData ud)
		{
			for (int i = 0; i < DataSetDef.UNITDATA_EQUIPS; i++)
			{
				// RemoveEquipItem skips empty slots, so this works on partly equipped units.
				RemoveEquipItem(ud, i);
			}
		}

		public void OnRejectDivisionEquip(DivisionData dd)
		{
			if (dd.IsLeader && dd.enable)
			{
				List<UnitData> unit = dd.unit;
				for (int i = 0; i < unit.Count; i++)
				{
					if (dd.CheckUnit(i))
					{
						OnRejectUnitEquip(unit[i]);
					}
				}
			}
		}

		public void OnRejectDivisionEquipAll()
		{
			for (int i = 0; i < _user.divisions.player.Count; i++)
			{
				OnRejectDivisionEquip(_user.divisions.player[i]);
			}
		}

		public void OnRejectUnitEquipAll(bool checkRelease = true, bool checkNonDivision = false)
		{
			for (int i = 0; i < _user.unitData.player.Count; i++)
			{
				UnitData unitData = _user.unitData.player[i];
				DivisionData division = unitData.DIVISION;
				// checkRelease keeps only released units not in a disabled division;
				// checkNonDivision further keeps only units with no division.
				if ((!checkRelease || (unitData.release == 1 && (division == null || division.enable))) && (!checkNonDivision || (checkNonDivision && division == null)))
				{
					OnRejectUnitEquip(unitData);
				}
			}
		}

		public void OnSetEquipUnitEquipExec(UnitData ud, int equipIndex, ItemDataSet ids)
		{
			ud.SetEquip(equipIndex, ids);
		}
	}
}
