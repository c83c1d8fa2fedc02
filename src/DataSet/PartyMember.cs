using System.Runtime.Serialization;

namespace DataSet
{
	/// <summary>
	/// パーティーメンバーデータ定義 (xxx)
	/// </summary>
	[DataContract]
	public class PartyMember : DataSetBase
	{
		#region [ Field ]

		[DataMember]
		protected string    _id;		// ユニークid
		[DataMember]
		protected int       _level;     // 敵のレベル iidbbに設定
		[DataMember]
		protected string    _weapon;    // 敵の武器 iidbbに設定
		[DataMember]
		protected int       _ai;		// 敵のAI   iidbbに設定
		[DataMember]
		protected bool      _mark;		// 敵の目印で使われる番号 uniqueの自動生成ルーチンへ使う予定

		#endregion

		#region [ Property ]

		/// <summary>ユニークid</summary>
		[IgnoreDataMember]
		public string id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary> 敵のレベル iibbに設定 </summary>
		[IgnoreDataMember]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		/// <summary> 敵の武器 iibbに設定 </summary>
		[IgnoreDataMember]
		public string weapon
		{
			get { return _weapon; }
			set { _weapon = value; }
		}
		/// <summary> 敵のAI iibbに設定 </summary>
		[IgnoreDataMember]
		public int ai
		{
			get { return _ai; }
			set { _ai = value; }
		}
		/// <summary> 敵の目印 uniqueの自動生成ルーチンへ使う予定 </summary>
		[IgnoreDataMember]
		public bool mark
		{
			get { return _mark; }
			set { _mark = value; }
		}

		#endregion

		#region [ Constructor ]

		/// <summary>
		/// コンストラクタ引数なし
		/// </summary>
		public PartyMember()
		{
			_id      = DataSetDef.NULL;
			_level   = 0;
			_weapon  = DataSetDef.NULL;
			_ai      = 0;
			// A new member starts with _mark true and numeric fields at 0.
			_mark    = true;
		}
		/// <summary>
		/// コンストラクタ引数１
		/// </summary>
		public PartyMember( PartyMember dat )
		{
			// Copies values as they are, with no range checks; dat must not be null.
			_id      = dat.id;
			_level   = dat.level;
			_weapon  = dat.weapon;
			_ai      = dat.ai;
			_mark    = dat.mark;
		}
		#endregion
	}
}
