/*
 * Represents one side's party at run time: the player party, or an enemy party when EnemyPartyData
 * holds its EnemyPartyDataSet. Most getters repair their field on read and store the repaired
 * value back. They clamp the index and replace a null id, unique, skills or work. The division
 * list is not read from its field. It is assembled on each access from partyD and divisionD, using
 * the enemy tables when EnemyPartyData is set and the player tables when it is null. Gauge and
 * stock change together through SetGauge.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using UnityEngine;

namespace DataSet
{
	/// <summary>
	/// パーティーデータ定義 (xxx)
	/// </summary>
	[DataContract]
	public class PartyData : DataSetBase
	{
		#region [ Field ]

		[DataMember]
		protected EnemyPartyDataSet _EnemyPartyData;	// 敵パーティクラス

		[DataMember]
		protected int    _index;		// インデックス番号
		[DataMember]
		protected string _id;		// ID

		[DataMember]
		protected string _unique;	// ユニーク名

		[DataMember]
		protected List<DivisionData> _division;

		[DataMember]
		protected int _gauge;		// ゲージの光具合
		[DataMember]
		protected int _stock;		// ストック残数

		[DataMember]
		protected SkillConfig.SkillDataControl _skills;		// スキルデータ

		/// <summary>
		/// Left out of the data contract. The work getter recreates it when it is null.
		/// </summary>
		[IgnoreDataMember]
		protected BattleSkillWork _work;	// スキル作業用

		#endregion

		#region [ Property ]

		/// <summary>敵の元パーティデータを取得</summary>
		[IgnoreDataMember]
		public EnemyPartyDataSet EnemyPartyData
		{
			get { return _EnemyPartyData; }
			set { _EnemyPartyData = value; }
		}

		/// <summary>インデックス番号</summary>
		[IgnoreDataMember]
		public int index
		{
			// Clamps into NONINDEX..MAXINDEX and writes the result back. An index stored below
			// NONINDEX therefore reads as NONINDEX and stays that way.
			get { return _index = Math.Min( DataSetDef.MAXINDEX, Math.Max( DataSetDef.NONINDEX, _index ) ); }
			set { _index = value; }
		}
		/// <summary>ユニークID</summary>
		[IgnoreDataMember]
		public string id
		{
			get { return _id = _id ?? DataSetDef.NULL; }
			set { _id = value; }
		}

		/// <summary>ユニーク名</summary>
		[IgnoreDataMember]
		public string unique
		{
			get { return _unique = _unique == null ? DataSetDef.NULL : DataSetDef.CheckStr( _unique ); }
			set { _unique = value; }
		}

		/// <summary>パーティ用に配置された部隊データ</summary>
		[IgnoreDataMember]
		public List<DivisionData> division
		{
			// Each read returns a new list with one entry per index from partyD.GetDivs. An index
			// that is not above NONINDEX, or not below the table's count, yields null, so
			// positions stay aligned with the slots.
			get {
				List<DivisionData> dat = new List<DivisionData>();
				if( EnemyPartyData == null ) {
					List<int> divs = this.partyD.GetDivs( DataSetDef.PARTY_PLAYER );
					for( int i = 0; i < divs.Count; i++ ) {
						if( divs[ i ] > DataSetDef.NONINDEX && divs[ i ] < this.divisionD.player.Count ) {
							dat.Add( this.divisionD.player[ divs[ i ] ] );
						} else {
							dat.Add( null );
						}
					}
				} else {
					List<int> divs = this.partyD.GetDivs( DataSetDef.PARTY_ENEMY );
					for( int i = 0; i < divs.Count; i++ ) {
						if( divs[ i ] > DataSetDef.NONINDEX && divs[ i ] < this.divisionD.enemy.Count ) {
							dat.Add( this.divisionD.enemy[ divs[ i ] ] );
						} else {
							dat.Add( null );
						}
					}
				}
				return dat;
			}
			set { _division = value; }
		}

		/// <summary> 設定パーティゲージ </summary>
		[IgnoreDataMember]
		public int gauge
		{
			get { return _gauge; }
			set { _gauge = value; }
		}

		/// <summary> ストック残数 </summary>
		[IgnoreDataMember]
		public int stock
		{
			get { return _stock; }
			set { _stock = value; }
		}

		/// <summary> スキルデータ </summary>
		[IgnoreDataMember]
		public SkillConfig.SkillDataControl skills
		{
			// Created on read because the enemy constructor leaves _skills and _work null.
			get { return _skills = _skills ?? new SkillConfig.SkillDataControl(); }
			set { _skills = value; }
		}

		/// <summary> スキル作業用 </summary>
		[IgnoreDataMember]
		public BattleSkillWork work
		{
			get { return _work = _work ?? new BattleSkillWork(); }
			set { _work = value; }
		}

		#endregion

		#region [ Constructor ]

		/// <summary>
		/// コンストラクタ引数なし
		/// </summary>
		public PartyData()
		{
			Init();
		}
		/// <summary>
		/// コンストラクタ引数１
		/// </summary>
		public PartyData( int partyIndex )
		{
			Init();
			// Must come after Init, which sets _index to NONINDEX.
			_index = partyIndex;
		}
		/// <summary>
		/// 初期化処理
		/// </summary>
		private void Init()
		{
			_EnemyPartyData = null;					// 放置していいかも
			_index = DataSetDef.NONINDEX;			// 放置していいかも
			_id    = DataSetDef.NULL;				// 放置していいかも

			_unique= DataSetDef.NULL;				// 放置していいかも

			// Called with the default arguments, so gauge and stock both become 0.
			SetGauge();								// 変動値なので普通ありえない
			_skills = new SkillConfig.SkillDataControl();
			_work = new BattleSkillWork();
		}
		/// <summary>
		/// コンストラクタ引数１
		/// </summary>
		public PartyData( PartyData dat )
		{
			Set( dat );
		}
		/// <summary>
		/// set method.
		/// </summary>
		public void Set( PartyData dat )
		{
			// The enemy definition is shared by reference, so both instances see later edits to
			// it.
			_EnemyPartyData = dat.EnemyPartyData;
			// dat's getters return repaired values and also repair dat's own fields as a side
			// effect.
			_index = dat.index;
			_id    = dat.id;

			_unique = dat.unique;
			// Built from dat.division, which is the list assembled from partyD and divisionD, not
			// from dat's stored _division.
			_division = DataSetDef.ListClassCopy<DivisionData>( dat.division );

			_gauge = dat.gauge;
			_stock = dat.stock;
			_skills = new SkillConfig.SkillDataControl(dat.skills);
			_work = new BattleSkillWork( dat.work );
		}
		/// <summary>
		/// 敵用コンストラクタ（オンメモリ専用）
		/// </summary>
		/// <param name="dat   ">敵パーティの情報 </param>
		/// <param name="ddl   ">敵パーティの情報 </param>
		/// <param name="idx   ">敵idx</param>
		public PartyData( EnemyPartyDataSet dat, List<DivisionData> ddl, int idx = 0 )
		{
			// Skips Init, so gauge and stock stay 0 and id reads as DataSetDef.NULL through its
			// getter. A null dat throws at dat.unique.
			this._EnemyPartyData = dat;
			this._index = idx;
			_unique = dat.unique;
		}
		#endregion

		#region [ Method ]
		public bool DEATH { get { return true; } }

		/// <summary>
		/// 設定したgある場合に、次ストックをセットする
		/// </summary>
		public void SetGauge( int gaugeVal=0, int stockVal=0 )
		{
			// A negative argument keeps the current value. For example, SetGauge(-1, 3) leaves
			// gauge unchanged and sets stock to 3.
			this._gauge = gaugeVal > -1 ? gaugeVal : this._gauge ;
			this._stock = stockVal > -1 ? stockVal : this._stock ;
		}


		#region [ścale]

		/// <summary>int→floatの引数をscale値を返す</summary>
		public float GetScale( int val ){
			// Values of 0 or less give 0. Other values become thousandths, so 1500 gives 1.5.
			if( val <= 0 ) { return 0.0f; }
			return val / 1000.0f;
		}
		/// <summary>Gaugeの値をscale値に変換してリストで返す</summary>
		public List<float> CalcGauge( int valStock, int valGauge ){
			// Packs stock and gauge into one number, stock times 1000 plus gauge. For example,
			// stock 2 and gauge 350 give 2350.
			return CalcGauge( valStock * 1000 + valGauge );
		}
		/// <summary>Gaugeの値をscale値に変換してリストで返す</summary>
		public List<float> CalcGauge( int valGauge )
		{
			Debug.Log( "CalcGauge(int valGauge(" + valGauge + "))" );
			Debug.Log( "_stock(" + this._stock + ")    _gauge(" + this._gauge + ")" );
			// The argument is only logged. The single returned element is GetScale of the stored
			// _gauge, so a _gauge of 1200 returns [1.2].
			List<float> ret = new List<float>();
			ret.Add( GetScale( this._gauge ) );
			Debug.Log( "gauge = " + ret[ 0 ] );
			return ret;
		}
		public bool CheckGauge( int point ) { return false; }
		public int CheckGauge() { return 0; }
		#endregion
		#endregion
	}
}
