/*
 * Tracks a resource's current value, increment and reward. Each getter clamps its field to its
 * DataSetDef MIN_RESOURCEDATA..MAX_RESOURCEDATA range and writes the result back, while the
 * setters store any int.
 */
using System;
using System.Runtime.Serialization;

namespace DataSet
{
	/// <summary>
	/// リソースデータ定義
	/// </summary>
	[DataContract]
	public class ResourceData : DataSetBase
	{
		#region [ Field ]
		[DataMember]
		private int _now;			// 現在値
		[DataMember]
		private int _add;			// 増加値
		[DataMember]
		private int _reward;		// 報酬値
		#endregion

		#region [ Property ]

		/// <summary>現在値</summary>
		[IgnoreDataMember]
		public int now {
			get { return _now = Math.Min( DataSetDef.MAX_RESOURCEDATA_NOW,Math.Max( DataSetDef.MIN_RESOURCEDATA_NOW, _now ) ); }
			set { _now = value; }
		}
		/// <summary>増加値</summary>
		[IgnoreDataMember]
		public int add {
			get { return _add = Math.Min( DataSetDef.MAX_RESOURCEDATA_ADD,Math.Max( DataSetDef.MIN_RESOURCEDATA_ADD, _add ) ); }
			set { _add = value; }
		}
		/// <summary>報酬値</summary>
		[IgnoreDataMember]
		public int reward {
			get { return _reward = Math.Min( DataSetDef.MAX_RESOURCEDATA_REWARD,Math.Max( DataSetDef.MIN_RESOURCEDATA_REWARD, _reward ) ); }
			set { _reward = value; }
		}
		#endregion

		#region [ Constructor ]

		/// <summary>
		/// コンストラクタ引数なし
		/// </summary>
		public ResourceData()
		{
			// Every value starts at its minimum.
			_now    = DataSetDef.MIN_RESOURCEDATA_NOW;
			_add    = DataSetDef.MIN_RESOURCEDATA_ADD;
			_reward = DataSetDef.MIN_RESOURCEDATA_REWARD;
		}
		/// <summary>
		/// コンストラクタ引数１
		/// </summary>
		public ResourceData( ResourceData dat )
		{
			Set( dat );
		}
		/// <summary>
		/// set method.
		/// </summary>
		public void Set(ResourceData dat)
		{
			// Copying through the getters clamps dat's own fields and the copied values alike.
			_now    = dat.now;
			_add    = dat.add;
			_reward = dat.reward;
		}
		#endregion
	}
}
