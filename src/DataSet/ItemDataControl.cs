/*
 * Keeps one ItemData per item table row, copying each row's open flag. It answers open checks and
 * pickups through an id-keyed dictionary that is built lazily.
 */
using DataSet;
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
	[DataContract]
	public class ItemDataControl : List<ItemData>
	{
		[IgnoreDataMember] private Dictionary<string, ItemData>     _DicId;
		/// <summary>
		/// Built on first access and reset by Set. Items added to the list any other way are
		/// missing from the dictionary until it is rebuilt.
		/// </summary>
		[IgnoreDataMember] public Dictionary<string, ItemData>     DicId { get {
				if (_DicId == null)				
					SetDicId();					
				return _DicId; }
			private set => _DicId = value; }

		public ItemDataControl() { }

		public ItemDataControl(LDItemDataSet da) { Set(da); }

		public void Set(LDItemDataSet da)
		{
			Clear();
			_DicId = null;
			int     l = da.Count;
			for (int i = 0; i < l; i++)
			{
				var im = new ItemData(i);
				im.open = da[i].open;
				Add(im);
			}
		}

		public void SetDicId()
		{
			DicId = new Dictionary<string, ItemData>();
			foreach (var im in this)
			{
				if (im != null && !StringExtensions.IsEmpty(im.id))
				{
					// Dictionary.Add throws on a repeated id.
					DicId.Add(im.id, im);
				}
			}
		}

		public bool CheckOpen(string itemId)
		{
			if (!DicId.ContainsKey(itemId))
				return false;

			return DicId[itemId].open;
		}
		// カードを入手すると
		public void AddItem(string itemId)
		{
			// Unknown ids are ignored; a known id gains one max and is opened.
			if ( DicId.ContainsKey( itemId ) )
			{
				var im = DicId[itemId];
				int n = im.max + 1;
	            im.max = n;
	            SetOpen(DicId[itemId]);
	        }
	    }
		public bool SetOpen(string itemId)
		{
			if (!DicId.ContainsKey(itemId))
				return false;

			return SetOpen(DicId[itemId]);
		}
		private bool SetOpen(ItemData im)
		{
			// Returns the assigned value, true.
			return im.open = true;
		}
	}
}
