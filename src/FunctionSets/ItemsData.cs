/*
 * Holds the data for one item: identity and display strings, counts and prices, a four-slot cost
 * array, six StatusValueData stats, passive and active skill lists, and two lists of the nested
 * ItemsDataMaterialData. The parameterless constructor gives the strings, stats, lists and cost
 * array non-null defaults, so callers can write into stats, list entries and cost slots straight
 * away. The copy constructor builds a new instance from another one. It allocates its own cost
 * array and stat objects and leaves sprite null.
 */
using System.Collections.Generic;
using DataSet;
using UnityEngine;

namespace FunctionSets
{
	public class ItemsData
	{
		/// <summary>
		/// ItemsJunction.GetData stores its ix argument here.
		/// </summary>
		public int listidx;

		/// <summary>
		/// GetSort's default mode orders by this field.
		/// </summary>
		public int index;
		public string id;
		public string name;
		public string image;
		public int flags;
		public int category;
		public int subcategory;
		public string equipTypeName;
		public int count;
		public int equips;
		public int number;
		/// <summary>
		/// GetUnitStatusListJobFavorite uses this as an index into an 18-entry table, so values
		/// there must lie in 0..17. ItemsJunction.GetData produces 0..9.
		/// </summary>
		public int rare;
		public int price;
		public int saleprice;
		public bool sale;
		/// <summary>
		/// The copy constructor reads exactly four entries from the source. A source whose array is
		/// replaced by a shorter one makes copying throw IndexOutOfRangeException.
		/// </summary>
		public int[] cost;
		public int limit;
		public string comment;
		public bool bookmark;
		public string tag;
		public StatusValueData hp;
		public StatusValueData mp;
		public StatusValueData pow;
		public StatusValueData def;
		public StatusValueData tec;
		public StatusValueData mnd;
		public List<StatusSkillData> passiveSkills;
		public List<StatusSkillData> activeSkills;
		public List<ItemsDataMaterialData> materials;
		public List<ItemsDataMaterialData> disassembly;
		public int useing;
		/// <summary>
		/// GetItemDataListFilter skips items whose flag is false.
		/// </summary>
		public bool open;
		public Sprite sprite;

		/// <summary>
		/// Entry type of the materials and disassembly lists. Its constructor sets strings to empty
		/// and numbers to zero.
		/// </summary>
		public class ItemsDataMaterialData
		{
			public int listidx;
			public string name;
			public int rank;
			public string image;
			public string material;
			public int cost;
			public int now;

			public ItemsDataMaterialData()
			{
				this.listidx = 0;
				this.name = "";
				this.image = "";
				this.material = "";
				this.cost = 0;
				this.now = 0;
				this.rank = 0;
			}
		}

		public ItemsData()
		{
			this.listidx = 0;
			// Starts at -1, so a new item sorts ahead of items with a non-negative index in
			// GetSort's ascending default mode.
			this.index = -1;
			this.id = "";
			this.name = "";
			this.image = "";
			this.flags = 0;
			this.count = 0;
			this.number = 0;
			this.equips = 0;
			this.rare = 0;
			this.price = 0;
			this.saleprice = 0;
			this.sale = false;
			this.limit = 0;
			this.cost = new int[4];
			this.comment = "";
			this.category = 0;
			this.subcategory = 0;
			this.equipTypeName = "";
			// Both bookmark and open start true, so a new item passes the open check in
			// GetItemDataListFilter.
			this.bookmark = true;
			this.tag = "";
			this.hp = new StatusValueData();
			this.mp = new StatusValueData();
			this.pow = new StatusValueData();
			this.def = new StatusValueData();
			this.tec = new StatusValueData();
			this.mnd = new StatusValueData();
			this.passiveSkills = new List<StatusSkillData>();
			this.activeSkills = new List<StatusSkillData>();
			this.materials = new List<ItemsDataMaterialData>();
			this.disassembly = new List<ItemsDataMaterialData>();
			this.useing = 0;
			this.open = true;
			this.sprite = null;
		}

		/// <summary>
		/// d must be non-null and d.cost must hold at least four entries.
		/// </summary>
		public ItemsData(ItemsData d)
		{
			this.listidx = d.listidx;
			this.index = d.index;
			this.id = d.id;
			this.name = d.name;
			this.image = d.image;
			this.flags = d.flags;
			this.count = d.count;
			this.number = d.number;
			this.equips = d.equips;
			this.rare = d.rare;
			this.price = d.price;
			this.saleprice = d.saleprice;
			this.sale = d.sale;
			this.limit = d.limit;
			this.cost = new int[4];
			for (int i = 0; i < 4; i++)
			{
				this.cost[i] = d.cost[i];
			}
			this.comment = d.comment;
			this.category = d.category;
			this.subcategory = d.subcategory;
			this.equipTypeName = d.equipTypeName;
			this.bookmark = d.bookmark;
			this.tag = d.tag;
			// Each stat is a new StatusValueData built from d's, so the copy does not share stat
			// objects with d.
			this.hp = new StatusValueData(d.hp);
			this.mp = new StatusValueData(d.mp);
			this.pow = new StatusValueData(d.pow);
			this.def = new StatusValueData(d.def);
			this.tec = new StatusValueData(d.tec);
			this.mnd = new StatusValueData(d.mnd);
			this.passiveSkills = d.passiveSkills.Copy<StatusSkillData>();
			this.activeSkills = d.activeSkills.Copy<StatusSkillData>();
			this.materials = d.materials.Copy<ItemsDataMaterialData>();
			this.disassembly = d.disassembly.Copy<ItemsDataMaterialData>();
			this.useing = d.useing;
			this.open = d.open;
			// The sprite is not carried over; the copy starts without one.
			this.sprite = null;
		}
	}
}
