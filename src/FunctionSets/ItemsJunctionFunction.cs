/*
 * Extends ItemsJunction by overriding its list and lookup methods. It also adds sorting and rarity
 * filtering over an ItemsList. The overridden GetItemDataList and GetItemDataListAll each assign a
 * new StatusJunctionFunction to sjf and return an empty list. GetItemDataFind(string) looks up the
 * id in _user.itemData and passes the match through the ItemData-based GetData. GetSort and
 * GetUnitStatusListJobFavorite build new lists from the list they are given.
 */
using System.Collections.Generic;
using System.Linq;
using DataSet;

namespace FunctionSets
{
	public class ItemsJunctionFunction : ItemsJunction
	{
		private StatusJunctionFunction sjf;

		public ItemsJunctionFunction()
		{
		}

		public override ItemsList GetItemDataList(FindType fd)
		{
			ItemsList itemsList = new ItemsList();

			this.sjf = new StatusJunctionFunction();

			return itemsList;
		}

		public ItemsList GetItemDataListAll()
		{
			ItemsList itemsList = new ItemsList();

			this.sjf = new StatusJunctionFunction();

			return itemsList;
		}

		public ItemsList GetItemDataListFilter(ItemsList dat, FindType fd)
		{
			ItemsList itemsList = new ItemsList();

			for (int i = 0; i < dat.Count; i++)
			{
				if (!dat[i].open)
				{
					continue;
				}

				ItemsData itemsData = null;
				if (itemsData != null)
				{
					itemsList.Add(itemsData);
				}
			}
			return itemsList;
		}

		/// <summary>
		/// Returns null for a null im; otherwise it returns an ItemsData holding constructor
		/// defaults.
		/// </summary>
		public ItemsData GetData(ItemData im, int ix, UnitData ch = null)
		{
			ItemsData itemsData = null;
			if (im != null)
			{
				itemsData = new ItemsData();
			}
			return itemsData;
		}

		public override ItemsData GetItemDataFind(string id)
		{
			ItemData m = _user.itemData.Find(a => a.id == id);
			// If the lookup yields null, the result is null.
			return GetData(m, 0);
		}

		public override ItemsData GetItemDataFind(int index)
		{
			// The argument 0 cannot convert to ItemData, so the overload declared here is not
			// applicable. The call therefore resolves to the base GetData(int) and returns a
			// randomized E01-01 item.
			return GetData(0);
		}

		public override ItemsList GetItemDataChar(string id)
		{
			// The result is always an empty list.
			ItemsList itemsList = new ItemsList();
			if (!string.IsNullOrEmpty(id))
			{
				_user.unitData.player.Find(a => a.id == id);
			}
			return itemsList;
		}

		public void OnItemCreate(ItemsData ims, int cn)
		{
		}

		public bool CheckOpen(string itemId)
		{
			return false;
		}

		public void AddItems(string itemId, int num = 0)
		{
		}

		public ItemData AddItem(string itemId, int num = 0)
		{
			return null;
		}

		public ItemData AddItemDE(string itemId, int num = 0)
		{
			return null;
		}

		public ItemData SubItem(string itemId, int num)
		{
			return null;
		}

		public ItemData SubItemDE(string itemId, int num)
		{
			return null;
		}

		public List<ItemData> GetItemUnitDataAll(bool checkOpen = true, bool checkCount = false, params int[] flags)
		{
			return null;
		}

		public void ItemOpenCheck()
		{
		}

		public void BackUpDivsAll()
		{
		}

		public void RestoreDivs(DivisionData dd)
		{
		}

		public void ApplyDivs(DivisionData dd)
		{
		}

		public List<int> GetStatusBase(DivisionData dd)
		{
			return DataSetDef.SetInitialize<int>(8, 0);
		}

		/// <summary>
		/// mod 1 sorts by name, mod 2 by rare, and any other value by index. bl true sorts
		/// ascending and bl false descending; for example, mod 2 with bl false puts the highest
		/// rare first. OrderBy is stable, so items with equal keys keep their input order. The
		/// result is a new list and dat's order is unchanged.
		/// </summary>
		public ItemsList GetSort(ItemsList dat, int mod, bool bl)
		{
			IOrderedEnumerable<ItemsData> source;
			switch (mod)
			{
			case 1:
				source = ((!bl) ? dat.OrderByDescending((ItemsData a) => a.name) : dat.OrderBy((ItemsData a) => a.name));
				break;
			default:
				source = ((!bl) ? dat.OrderByDescending((ItemsData a) => a.index) : dat.OrderBy((ItemsData a) => a.index));
				break;
			case 2:
				source = ((!bl) ? dat.OrderByDescending((ItemsData a) => a.rare) : dat.OrderBy((ItemsData a) => a.rare));
				break;
			}
			return new ItemsList(source.ToList());
		}

		public ItemsList GetUnitStatusListJobFavorite(ItemsList dat, bool[] jo)
		{
			// Maps rare to a group of three: rare 0..2 goes to 5, 3..5 to 4, down to 15..17 going
			// to 0. Example: rare 7 reads entry 3, so the item is kept only when jo[3] is true.
			int[] array = new int[18]
			{
				5, 5, 5, 4, 4, 4, 3, 3, 3, 2,
				2, 2, 1, 1, 1, 0, 0, 0
			};
			ItemsList itemsList = new ItemsList();
			// jo needs at least six entries, and a rare outside 0..17 throws
			// IndexOutOfRangeException. Kept items are the same objects as in dat, in their
			// original order.
			for (int i = 0; i < dat.Count; i++)
			{
				if (jo[array[dat[i].rare]])
				{
					itemsList.Add(dat[i]);
				}
			}
			return itemsList;
		}

		public List<DivisionData> GetCharaSetItem(string itemUnitId)
		{
			return null;
		}

		public void RemoveAllDivAll()
		{
		}

		public void RemoveAllDiv(string charaId)
		{
		}

		public void RemoveAllChara(string itemUnitId)
		{
		}

		public void OnBuyItemCreate(ItemsData ims, int cn)
		{
		}

		public void OnSaleItemCreate(ItemsData ims, int cn)
		{
		}
	}
}
