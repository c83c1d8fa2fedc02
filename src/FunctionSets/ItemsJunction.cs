/*
 * Builds ItemsData records from an integer position, filling rarity, counts, stats, skills, costs
 * and materials with values from UnityEngine.Random. It serves them in fixed-size lists chosen by
 * FindType. GetData splits a position into a group and a slot, 30 slots per group, which form the
 * id and the image key. The list, find and character methods all go through GetData, starting from
 * position 0. Each call draws new random numbers, so the same position gives different values
 * every time.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FunctionSets
{
	public class ItemsJunction : FunctionSetBase
	{
		/// <summary>
		/// The list constructor adds the same ItemsData references held by b; the items themselves
		/// are not copied.
		/// </summary>
		public class ItemsList : List<ItemsData>
		{
			public ItemsList()
			{
			}

			public ItemsList(List<ItemsData> b)
			{
				AddRange(b);
			}
		}

		/// <summary>
		/// In GetItemDataList, crest and used have no case and yield an empty list.
		/// </summary>
		public enum FindType
		{
			equip,
			use,
			special,
			material,
			crest,
			used
		}

		public ItemsJunction()
		{
		}

		/// <summary>
		/// Example: ix = 45 gives num = 45/30+1 = 2 and num2 = 45%30+1 = 16, so the id is "E02-16"
		/// and the image is "itemresource@E02:E02-16".
		/// </summary>
		public ItemsData GetData(int ix)
		{
			ItemsData itemsData = new ItemsData();
			int num = ix / 30 + 1;
			int num2 = ix % 30 + 1;
			itemsData.listidx = ix;
			itemsData.id = $"E{num:00}-{num2:00}";
			itemsData.image = $"itemresource@E{num:00}:E{num:00}-{num2:00}";
			itemsData.name = "Name" + ix;
			// The integer Random.Range excludes its upper bound, so rare is 0..9 and count is
			// 0..998.
			itemsData.rare = UnityEngine.Random.Range(0, 10);
			itemsData.count = UnityEngine.Random.Range(0, 999);
			itemsData.limit = 999;
			itemsData.comment = "テストテストテスト " + itemsData.id;
			itemsData.hp.now = UnityEngine.Random.Range(0, 999);
			// The add part runs from -999 to 998 and can be negative.
			itemsData.hp.add = UnityEngine.Random.Range(-999, 999);
			itemsData.mp.now = UnityEngine.Random.Range(0, 999);
			itemsData.mp.add = UnityEngine.Random.Range(-999, 999);
			itemsData.pow.now = UnityEngine.Random.Range(0, 999);
			itemsData.pow.add = UnityEngine.Random.Range(-999, 999);
			itemsData.def.now = UnityEngine.Random.Range(0, 999);
			itemsData.def.add = UnityEngine.Random.Range(-999, 999);
			itemsData.tec.now = UnityEngine.Random.Range(0, 999);
			itemsData.tec.add = UnityEngine.Random.Range(-999, 999);
			itemsData.mnd.now = UnityEngine.Random.Range(0, 999);
			itemsData.mnd.add = UnityEngine.Random.Range(-999, 999);
			// Adds zero to two passive skills. This relies on a new StatusSkillData having a value
			// array with at least one slot.
			int num3 = UnityEngine.Random.Range(0, 3);
			for (int i = 0; i < num3; i++)
			{
				StatusSkillData statusSkillData = new StatusSkillData();
				statusSkillData.name = "passiveSkills" + i;
				statusSkillData.image = "SA001";
				statusSkillData.value[0] = UnityEngine.Random.Range(0, 999);
				statusSkillData.comment = "passiveSkills" + i;
				itemsData.passiveSkills.Add(statusSkillData);
			}
			// Adds zero to five active skills, each with an iconType of 0..4.
			num3 = UnityEngine.Random.Range(0, 6);
			for (int j = 0; j < num3; j++)
			{
				StatusSkillData statusSkillData2 = new StatusSkillData();
				statusSkillData2.name = "activeSkills" + j;
				statusSkillData2.image = "SA001";
				statusSkillData2.value[0] = UnityEngine.Random.Range(0, 999);
				statusSkillData2.iconType = UnityEngine.Random.Range(0, 5);
				statusSkillData2.comment = "activeSkills" + j;
				itemsData.activeSkills.Add(statusSkillData2);
			}
			// Only the first two cost slots are set; slots 2 and 3 keep the constructor's 0.
			itemsData.cost[0] = UnityEngine.Random.Range(0, 9999);
			itemsData.cost[1] = UnityEngine.Random.Range(0, 9999);
			// Adds one or two materials, each with an image suffix of 00..39, a cost of 1..9 and
			// now fixed at 55.
			num3 = UnityEngine.Random.Range(1, 3);
			for (int k = 0; k < num3; k++)
			{
				ItemsData.ItemsDataMaterialData itemsDataMaterialData = new ItemsData.ItemsDataMaterialData();
				itemsDataMaterialData.image = $"itemresource@E12:E12-{UnityEngine.Random.Range(0, 40):00}";
				itemsDataMaterialData.cost = UnityEngine.Random.Range(1, 10);
				itemsDataMaterialData.now = 55;
				itemsData.materials.Add(itemsDataMaterialData);
			}
			return itemsData;
		}

		/// <summary>
		/// Example: equip builds positions 0..79, so the ids run from E01-01 to E03-20, since 79
		/// gives group 3 and slot 20.
		/// </summary>
		public virtual ItemsList GetItemDataList(FindType fd)
		{
			ItemsList itemsList = new ItemsList();
			switch (fd)
			{
			case FindType.equip:
				for (int i = 0; i < 80; i++)
				{
					itemsList.Add(GetData(i));
				}
				break;
			case FindType.use:
				for (int j = 0; j < 20; j++)
				{
					itemsList.Add(GetData(j));
				}
				break;
			case FindType.material:
				for (int k = 0; k < 40; k++)
				{
					itemsList.Add(GetData(k));
				}
				break;
			case FindType.special:
				for (int l = 0; l < 10; l++)
				{
					itemsList.Add(GetData(l));
				}
				break;
			}
			return itemsList;
		}

		/// <summary>
		/// Both overloads return a freshly generated position-0 item (E01-01) whatever the
		/// argument.
		/// </summary>
		public virtual ItemsData GetItemDataFind(string id)
		{
			return GetData(0);
		}

		public virtual ItemsData GetItemDataFind(int index)
		{
			return GetData(0);
		}

		/// <summary>
		/// Returns the same 80 positions as FindType.equip, whatever the id.
		/// </summary>
		public virtual ItemsList GetItemDataChar(string id)
		{
			ItemsList itemsList = new ItemsList();
			for (int i = 0; i < 80; i++)
			{
				itemsList.Add(GetData(i));
			}
			return itemsList;
		}
	}
}
