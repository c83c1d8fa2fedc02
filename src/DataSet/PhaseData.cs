/*
 * Stores a base value, an adjustment and a computed value. Each getter clamps its field to the
 * matching DataSetDef MIN..MAX range and writes the clamped value back, while the setters store
 * any int unchecked.
 */
using System;
using System.Runtime.Serialization;

namespace DataSet
{
	/// <summary>
	/// フェイズデータ定義
	/// </summary>
	[DataContract]
	public class PhaseData : DataSetBase
	{
		#region [ Field ]

		[DataMember]
		private int _basic;			// 基本数値
		[DataMember]
		private int _add;			// 増減数値
		[DataMember]
		private int _now;			// 計算数値
		#endregion

		#region [ Property ]

		/// <summary>基本数値</summary>
		[IgnoreDataMember]
		public int basic {
			// For example, a stored _basic above MAX_PHASEDATA_BASIC reads as MAX_PHASEDATA_BASIC
			// and stays that way.
			get { return _basic = Math.Min( DataSetDef.MAX_PHASEDATA_BASIC,Math.Max( DataSetDef.MIN_PHASEDATA_BASIC, _basic ) ); }
			set { _basic = value; }
		}
		/// <summary>増減数値</summary>
		[IgnoreDataMember]
		public int add {
			get { return _add = Math.Min( DataSetDef.MAX_PHASEDATA_ADD,Math.Max( DataSetDef.MIN_PHASEDATA_ADD, _add ) ); }
			set { _add = value; }
		}
		/// <summary>計算数値</summary>
		[IgnoreDataMember]
		public int now {
			get { return _now = Math.Min( DataSetDef.MAX_PHASEDATA_NOW,Math.Max( DataSetDef.MIN_PHASEDATA_NOW, _now ) ); }
			set { _now = value; }
		}
		#endregion

		#region [ Constructor ]

		/// <summary>
		/// コンストラクタ引数なし
		/// </summary>
		public PhaseData()
		{
			basic = 0;
			add   = 0;
			now   = 0;
		}
		/// <summary>
		/// コンストラクタ引数１
		/// </summary>
		public PhaseData(PhaseData dat)
		{
			// Reading through dat's getters also clamps dat's own fields, and the copy receives
			// values that are already clamped.
			basic = dat.basic;
			add   = dat.add;
			now   = dat.now;
		}
		#endregion

		#region [ Method ]

		/// <summary>
		/// set method.
		/// </summary>
		public void Set(PhaseData dat)
		{
			basic = dat.basic;
			add   = dat.add;
			now   = dat.now;
		}
		#endregion
	}
}
