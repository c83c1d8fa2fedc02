/*
 * A serializable record of an id, a level and a list of item values. The private fields are the
 * serialized data. The public properties normalize them on every read and store the result back: a
 * null id becomes DataSetDef.NULL, the level is clamped, and the items list is resized and clamped
 * element by element.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
	[DataContract]
	public class DiviData : DataSetBase
	{
		[DataMember]
		private string _id;

		[DataMember]
		private int _level;

		[DataMember]
		private List<int> _items;

		[IgnoreDataMember]
		public string id
		{
			get
			{
				return this._id = ((this._id != null) ? this._id : DataSetDef.NULL);
			}
			set
			{
				this._id = value;
			}
		}

		[IgnoreDataMember]
		public int level
		{
			get
			{
				// Clamps into MIN_DIVIDATA_LEVEL..MAX_DIVIDATA_LEVEL and writes that back, so an
				// out-of-range deserialized level is fixed the first time it is read.
				return this._level = Math.Min(DataSetDef.MAX_DIVIDATA_LEVEL, Math.Max(DataSetDef.MIN_DIVIDATA_LEVEL, this._level));
			}
			set
			{
				this._level = value;
			}
		}

		[IgnoreDataMember]
		public List<int> items
		{
			get
			{
				this._items = DataSetDef.SetList<int>(this._items, DataSetDef.DIVIDATA_ITEMS, DataSetDef.MIN_DIVIDATA_ITEMS);
				for (int i = 0; i < this._items.Count; i++)
				{
					this._items[i] = Math.Min(DataSetDef.MAX_DIVIDATA_ITEMS, Math.Max(DataSetDef.MIN_DIVIDATA_ITEMS, this._items[i]));
				}
				return this._items;
			}
			set
			{
				this._items = value;
			}
		}

		public DiviData()
		{
			this._id = DataSetDef.NULL;
			this._level = DataSetDef.MIN_DIVIDATA_LEVEL;
			this._items = DataSetDef.SetInitialize<int>(DataSetDef.DIVIDATA_ITEMS, DataSetDef.MIN_DIVIDATA_ITEMS);
		}

		public DiviData(DiviData dat)
		{
			this.Set(dat);
		}

		/// <summary>
		/// Reads dat through its properties, so the copy gets dat's normalized values rather than
		/// its raw fields.
		/// </summary>
		public void Set(DiviData dat)
		{
			this._id = dat.id;
			this._level = dat.level;
			this._items = DataSetDef.ListCopy<int>(dat.items);
		}
	}
}
