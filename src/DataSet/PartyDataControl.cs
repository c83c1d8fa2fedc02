/*
 * Keeps the player party, the enemy parties and the division layout that battles use. _divsSet is
 * indexed as [side][page][pattern][slot]. Side is PARTY_PLAYER or PARTY_ENEMY, and page picks one
 * of PARTYDATA_DIVSSET division sets. Pattern is always 0 for the player and enemyPartyPos for the
 * enemy. Each slot holds a division index or NONINDEX. Each lookup and SetDivs has two overloads:
 * one takes the page from currentDivsSet[side], the other takes an explicit page. The
 * parameterless constructor builds the layout through InitDivsSet. divsSet is never created on
 * read.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
	/// <summary>
	/// パーティーデータ定義 (集合体)
	/// </summary>
	[DataContract]
	public class PartyDataControl : DataSetBase
	{
		#region [ Field ]

		/// <summary> プレイヤーデータ </summary>
		[DataMember]
		private PartyData _player;

		/// <summary> エネミーデータ </summary>
		[DataMember]
		private List<PartyData> _enemy;

		/// <summary> 現在アクティブな部隊セットのpage </summary>
		[DataMember]
		private List<int> _currentDivsSet;

		/// <summary>
		/// 部隊セット構成されたプレイヤー・エネミー部隊Index順。硬直して定義してあるので変更できません
		/// </summary>
		[DataMember]
		private List<List<List<List<int>>>> _divsSet;

		/// <summary> 敵パーティの位相 </summary>
		[DataMember]
		private int _enemyPartyPos;
		#endregion

		#region [ Property ]

		/// <summary>プレイヤーデータ</summary>
		[IgnoreDataMember]
		public PartyData player
		{
			get { return _player = _player ?? new PartyData( 0 ); }	// getterで値がなかったら強制セットして返す
			set { _player = value; }
		}
		/// <summary>エネミーデータ</summary>
		[IgnoreDataMember]
		public List<PartyData> enemy
		{
			get { return _enemy = _enemy ?? new List<PartyData>(); }// getterで値がなかったら強制セットして返す
			set { _enemy = value; }
		}

		/// <summary> 現在アクティブな部隊セットのpage値を返す(list) </summary>
		[IgnoreDataMember]
		public List<int> currentDivsSet {
			// Passed through DataSetDef.SetList with PARTY_MAX_PART on every read and stored back.
			// The entry at [side] is that side's current page.
			get { _currentDivsSet = DataSetDef.SetList<int>( _currentDivsSet, DataSetDef.PARTY_MAX_PART ); return _currentDivsSet; }
			set { _currentDivsSet = value; }
		}

		/// <summary> 部隊セットデータを返す(list) </summary>
		[IgnoreDataMember]
		public List<List<List<List<int>>>> divsSet {
			get { return _divsSet; }
			set { _divsSet = value; }
		}

		/// <summary> 敵パーティの位相 </summary>
		[IgnoreDataMember]
		public int enemyPartyPos {
			get { return _enemyPartyPos; }
			// Changed only by SetEnemyPartyPos and the InitDivsSet methods.
			private set { _enemyPartyPos = value; }
		}
		#endregion

		#region [ Constructor ]

		/// <summary>
		/// コンストラクタ引数なし
		/// </summary>
		public PartyDataControl()
		{
			// getterで値がなかったら強制セットしているやつはここで回避しなくてよい旨
			_player = new PartyData( 0 );		// プレイヤーパーティをインスタンスする
			InitDivsSet();						// 全部隊セットのデータを初期化する
		}
		/// <summary>
		/// コンストラクタ引数１
		/// </summary>
		public PartyDataControl( PartyDataControl dat )
		{
			Set( dat );
		}
		/// <summary>
		/// Set method.
		/// </summary>
		public void Set( PartyDataControl dat )
		{
			// Each party is rebuilt with the PartyData copy constructor, so no PartyData object is
			// shared with dat.
			_player = new PartyData( dat._player );
			_enemy = new List<PartyData>();
			foreach( PartyData pd in dat.enemy ) {
				_enemy.Add( new PartyData( pd ) );
			}
			_currentDivsSet = new List<int>( dat.currentDivsSet );
			// Every nesting level is rebuilt with ConvertAll and each slot list with new
			// List<int>, keeping nulls. Slot edits made here therefore never reach dat.
			_divsSet = dat._divsSet == null ? null : dat._divsSet.ConvertAll( p => p == null ? null : p.ConvertAll( s => s == null ? null : s.ConvertAll( d => d == null ? null : new List<int>( d ) ) ) );
			_enemyPartyPos = dat._enemyPartyPos;
		}
		#endregion

		#region [ Method ]

		/// <summary> 部隊セットのデータを初期化する（プレイヤー＋敵） </summary>
		public void InitDivsSet()
		{
			this._divsSet = new List<List<List<List<int>>>>();
			this._divsSet = DataSetDef.SetList<List<List<List<int>>>>( this._divsSet, DataSetDef.PARTY_MAX_PART );
			for( int i = 0; i < this._divsSet.Count; i++ )
			{
				InitDivsSet( i ); 
			}
			enemyPartyPos = 0;	// 敵パーティの位相を初期化
		}
		/// <summary> 指定してある部隊セットのデータを初期化する </summary>
		public void InitDivsSet( int no )
		{
			// Each page gets a fresh pattern list holding exactly one pattern from AddDivsSet.
			// Afterwards, enemyPartyPos 0 is the only valid enemy position.
			this._divsSet[ no ] = DataSetDef.SetList<List<List<int>>>( this._divsSet[ no ], DataSetDef.PARTYDATA_DIVSSET );
			for( int i = 0; i < DataSetDef.PARTYDATA_DIVSSET; i++ )
			{
				this._divsSet[ no ][ i ] = new List<List<int>>();

				// 部隊(DivisionOrder)データ条件追加
				AddDivsSet( this._divsSet[ no ][ i ] );	// 追加したいなら↑
			}

			// Re-initialising the player side leaves the enemy position unchanged.
			if( no != DataSetDef.PARTY_PLAYER ) {
				enemyPartyPos = 0;	// 敵パーティの位相を初期化
			}

		}

		/// <summary> プレイヤー・敵の部隊パターン＋１追加する </summary>
		/// <param name="ds">部隊セットのデータ</param>
		public void AddDivsSet( List<List<int>> ds )
		{
			ds.Add( new List<int>() );
			// SetList is given PARTYDATA_DIVISION and NONINDEX. The getters treat a slot holding
			// NONINDEX as empty.
			ds[ ds.Count-1 ] = DataSetDef.SetList<int>( ds[ ds.Count-1 ], DataSetDef.PARTYDATA_DIVISION, DataSetDef.NONINDEX );
		}

		/// <summary> 敵パーティのデータをきれいにします </summary>
		public void ClearEnemyParty()
		{
			InitDivsSet( DataSetDef.PARTY_ENEMY );
			enemy.Clear();
		}

		/// <summary> 敵パーティの位相をセット </summary>
		public void SetEnemyPartyPos( int partyPos )
		{
			// There is no range check. partyPos must be below the pattern count of the enemy
			// pages, or later enemy-side GetDivs, GetDivsIndex and SetDivs calls throw
			// ArgumentOutOfRangeException. AddDivsSet is what adds patterns.
			enemyPartyPos = partyPos;
		}

		/// <summary>
		/// 現在の部隊セットのDivisionDataのindex番号リスト(per battle)を返す
		/// </summary>
		public List<int> GetDivs( int dom )
		{
			// Sides outside PARTY_PLAYER..PARTY_ENEMY return null before currentDivsSet is
			// indexed.
			if( dom < DataSetDef.PARTY_PLAYER || dom > DataSetDef.PARTY_ENEMY ) {
				return null; // プレイヤーか敵ではないので帰れ！
			}
			return GetDivs( dom, currentDivsSet[ dom ] );
		}
		/// <summary>
		/// 指定の部隊セットのDivisionDataのindex番号リスト(per battle)を返す
		/// </summary>
		public List<int> GetDivs( int dom, int page )
		{
			// Pages outside MIN_PARTYDATA_DIVSSET..PARTYDATA_DIVSSET-1 return null, so callers
			// must handle null.
			if( page < DataSetDef.MIN_PARTYDATA_DIVSSET || page >= DataSetDef.PARTYDATA_DIVSSET ) {
				return null; // pageの指定が不正
			}
			switch( dom )
			{
			case DataSetDef.PARTY_ENEMY:
				// Returns the stored slot list itself, so changes made through it change _divsSet.
				return divsSet[ dom ][ page ][ enemyPartyPos ];
			case DataSetDef.PARTY_PLAYER:
				return divsSet[ dom ][ page ][ 0 ];
			}
			return null; // プレイヤーか敵ではないので帰れ！
		}

		/// <summary>
		/// 現在の部隊セットの部隊パターンのdivsデータのindex位置指定したものを返す(per battle)
		/// </summary>
		public int GetDivsIndex( int dom, int ddIndex )
		{
			return GetDivsIndex( dom, currentDivsSet[ dom ], ddIndex );
		}
		/// <summary>
		/// 指定の部隊セットの部隊パターンのdivsデータのindex位置指定したものを返す(per battle)
		/// </summary>
		public int GetDivsIndex( int dom, int page, int ddIndex )
		{
			if( page < DataSetDef.MIN_PARTYDATA_DIVSSET || page >= DataSetDef.PARTYDATA_DIVSSET ) {
				return DataSetDef.NONINDEX; // pageの指定が不正
			}
			switch( dom )
			{
			case DataSetDef.PARTY_ENEMY:
				// FindIndex gives the position of the first matching slot, or -1 if there is none.
				// For example, pattern [4, 9, 7] with ddIndex 7 gives 2.
				return divsSet[ dom ][ page ][ enemyPartyPos ].FindIndex( a => a == ddIndex );
			case DataSetDef.PARTY_PLAYER:
				return divsSet[ dom ][ page ][ 0 ].FindIndex( a => a == ddIndex );
			}
			return DataSetDef.NONINDEX; // プレイヤーか敵ではないので帰れ！
		}

		/// <summary>
		/// 現在登録されている部隊セットから全部のdivsデータを返す(page x idx - index)
		/// </summary>
		public List<int> GetDivsIndexAll( int dom, bool flgAll )
		{
			return GetDivsIndexAll( dom, currentDivsSet[ dom ], flgAll );
		}
		/// <summary>
		/// 指定された部隊セットから全部のdivsデータを返す(page x idx - index)
		/// </summary>
		public List<int> GetDivsIndexAll( int dom, int page, bool flgAll )
		{
			List<int> ret = new List<int>();
			// With flgAll set, all PARTYDATA_DIVISION slots are scanned; otherwise only the first
			// PARTYDATA_BATTLEMEMBER slots are. The result lists slot positions, so filled slots 0
			// and 2 give [0, 2].
			int length = flgAll ? DataSetDef.PARTYDATA_DIVISION : DataSetDef.PARTYDATA_BATTLEMEMBER;
			// Any side other than PARTY_PLAYER reads the enemy pattern. The page is not
			// range-checked here.
			List<int> dat = dom == DataSetDef.PARTY_PLAYER ? divsSet[ dom ][ page ][ 0 ] : divsSet[ dom ][ page ][ enemyPartyPos ];
			for( int idx = 0 ; idx < length ; idx++ )
			{
				if( dat[ idx ] > DataSetDef.NONINDEX ) {
					ret.Add( idx );
				}
			}
			return ret;
		}

		/// <summary>
		/// 現在の部隊セットの部隊パターンのdivsデータに入っているindexの値を変更する
		/// </summary>
		public void SetDivs( int dom, int pos, int setIndex )
		{
			SetDivs( dom, currentDivsSet[ dom ], pos, setIndex );
		}
		/// <summary>
		/// 現在の部隊セットの部隊パターンのdivsデータに入っているindexの値を変更する
		/// </summary>
		public void SetDivs( int dom, int page, int pos, int setIndex )
		{
			// An out-of-range page or slot is ignored silently. The side is not checked, so any
			// side other than PARTY_PLAYER writes to the enemy pattern.
			if( page >= DataSetDef.MIN_PARTYDATA_DIVSSET && page < DataSetDef.PARTYDATA_DIVSSET
				&& pos >= DataSetDef.MIN_PARTYDATA_POSITION && pos < DataSetDef.PARTYDATA_DIVISION ) {
				if( dom == DataSetDef.PARTY_PLAYER ) {
					divsSet[ dom ][ page ][ 0 ][ pos ] = setIndex;
				} else {
					divsSet[ dom ][ page ][ enemyPartyPos ][ pos ] = setIndex;
				}
			}
		}

		#endregion
	}
}
