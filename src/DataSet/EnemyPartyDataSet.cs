/*
 * Holds one enemy party definition as a data contract. Each value lives in a DataMember field, and
 * the public properties are marked IgnoreDataMember, so only the fields are serialized. The
 * properties pass values straight through with no checks, so null strings and lists go in and come
 * out unchanged. Instances come from the parameterless constructor, which sets placeholder values,
 * or from the copy constructor, which routes through Set.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
	/// <summary>
	/// 敵パーティーデータ定義 (xxx)
	/// </summary>
	[DataContract]
	public class EnemyPartyDataSet : DataSetBase
	{
		#region [ Field ]

		[DataMember]
		protected int           _index;		// パーティidx
		[DataMember]
		protected string        _id;		// パーティid
		[DataMember]
		protected string        _name;		// パーティname

		[DataMember]
		protected string        _unique;	// パーティuid
		[DataMember]
		protected string        _music;		// パーティ専用BGM
		[DataMember]
		protected string        _stage;		// パーティ専用マップ

		[DataMember]
		protected int           _field;		// 使用リストhowソー＝０　フィールド＝１　部屋＝２
		[DataMember]
		protected int           _gauge;		// ゲージ位置

		[DataMember]
		private int _limit;		// 制限時間（-1で無制限）
		[DataMember]
		private bool _conditions;		// パーティを使うための進行度コンディションフラグ(get condition)
		[DataMember]
		private int _attribute;		// 属性データ
		[DataMember]
		private int _script;		// スクリプト用

		/// <summary>
		/// The member list of the party. The parameterless constructor does not create it, so it is
		/// null until it is assigned, set through Set, or deserialized.
		/// </summary>
		[DataMember]
		protected List<PartyMember> _member;	// メンバー

		#endregion

		#region [ Property ]

		/// <summary>パーティidx</summary>
		[IgnoreDataMember]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}
		/// <summary>パーティid</summary>
		[IgnoreDataMember]
		public string id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>パーティname</summary>
		[IgnoreDataMember]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>パーティuid</summary>
		[IgnoreDataMember]
		public string unique
		{
			get { return _unique; }
			set { _unique = value; }
		}
		/// <summary>パーティ専用BGM</summary>
		[IgnoreDataMember]
		public string music
		{
			get { return _music; }
			set { _music = value; }
		}
		/// <summary>パーティ専用マップ</summary>
		[IgnoreDataMember]
		public string stage
		{
			get { return _stage; }
			set { _stage = value; }
		}
		/// <summary>使用リストhowソー＝０　フィールド＝１　部屋＝２</summary>
		[IgnoreDataMember]
		public int field
		{
			get { return _field; }
			set { _field = value; }
		}
		/// <summary>ゲージ位置</summary>
		[IgnoreDataMember]
		public int gauge
		{
			get { return _gauge; }
			set { _gauge = value; }
		}

		/// <summary>制限時間（-1で無制限）</summary>
		[IgnoreDataMember]
		public int limit
		{
			get { return _limit; }
			set { _limit = value; }
		}
		/// <summary>パーティを使うための進行度コンディションフラグ(get condition)</summary>
		[IgnoreDataMember]
		public bool conditions
		{
			get { return _conditions; }
			set { _conditions = value; }
		}
		/// <summary>属性データ</summary>
		[IgnoreDataMember]
		public int attribute
		{
			get { return _attribute; }
			set { _attribute = value; }
		}
		/// <summary>スクリプト用</summary>
		[IgnoreDataMember]
		public int script
		{
			get { return _script; }
			set { _script = value; }
		}

		/// <summary>メンバー</summary>
		[IgnoreDataMember]
		public List<PartyMember> member
		{
			get { return _member; }
			set { _member = value; }
		}

		#endregion

		#region [ Constructor ]

		/// <summary>
		/// コンストラクタ引数なし
		/// </summary>
		public EnemyPartyDataSet()
		{
			// Strings start at DataSetDef.NULL and indexes at DataSetDef.NONINDEX. _field and
			// _attribute are not touched here and keep 0.
			_index     = DataSetDef.NONINDEX;		// UN
			_id        = DataSetDef.NULL;			// UN
			_name      = DataSetDef.NULL;			// UN

			_unique    = DataSetDef.NULL;			// UN
			_music     = DataSetDef.NULL;			// UN
			_stage     = DataSetDef.NULL;			// UN

			_gauge     = 0;                         // 初期値モンスター
			
			// The 0 set here is not the -1 that the field comment marks as unlimited.
			_limit     = 0;							// 初期値タイムリミット
			_conditions = false;
			_script    = DataSetDef.NONINDEX;		// UN
		}
		/// <summary>
		/// コンストラクタ引数１
		/// </summary>
		public EnemyPartyDataSet( EnemyPartyDataSet dat )
		{
			// Skips the parameterless constructor, so every field comes from Set. A null dat
			// throws NullReferenceException there.
			Set( dat );
		}
		#endregion
		
		#region [ Method ]

		/// <summary>
		/// set method.
		/// </summary>
		public void Set(EnemyPartyDataSet dat)
		{
			// Reads through dat's properties, which add no checks, so each value arrives exactly
			// as it is stored in dat.
			_index     = dat.index;
			_id        = dat.id;
			_name      = dat.name;

			_unique    = dat.unique;
			_music     = dat.music;
			_stage     = dat.stage;

			_field     = dat.field;
			_gauge     = dat.gauge;

			_limit     = dat.limit;
			_conditions = dat.conditions;
			// Only the member list goes through DataSetDef.ListClassCopy. Every other field is a
			// direct assignment.
			_member    = DataSetDef.ListClassCopy<PartyMember>( dat.member );
			_script    = dat.script;
			_attribute = dat.attribute;
		}
		#endregion
	}
}
