/*
 * Holds the player and enemy unit lists for a game session, along with the master unit record type
 * and the CSV hooks that prepare those records. UnitDataControl keeps both lists and offers the
 * per-turn actions: TurnEnd heals and grants experience to released player units, then heals every
 * enemy. UpdateSet re-applies master data to each unit by matching id against unitDS, which must
 * be populated first. Each UnitDataSet row comes from a CSV line that UnitDataSetPreProcess
 * validates and fills with defaults before decoding, and UnitDataSetPostProcess sees the decoded
 * record afterwards.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Runtime.Serialization.Json;
using System.Runtime.Serialization;
using System.Linq;

using UnityEngine;

namespace DataSet
{
	/// <summary>
	/// Only the two private list fields are serialized; the public properties are marked to be
	/// ignored, so each list is written once.
	/// </summary>
	[DataContract]
	public class UnitDataControl:DataSetBase
	{
		/// <summary>
		/// DataContractSerializer does not run constructors, so this field can come back null when
		/// the data lacks it; the property below covers that case.
		/// </summary>
		[DataMember]
		private List<UnitData> _player;

		[IgnoreDataMember]
		public List<UnitData> player
		{
			set{ _player = value; }
			get
			{
				// Stores the fallback list as well as returning it, so later reads and Adds hit
				// the same instance instead of a fresh throwaway list.
				_player = _player ?? new List<UnitData>();
				return _player;
			}
		}

		[DataMember]
		private List<UnitData> _enemy;

		[IgnoreDataMember]
		public List<UnitData> enemy
		{
			set{ _enemy = value; }
			get
			{
				_enemy = _enemy ?? new List<UnitData>();
				return _enemy;
			}
		}

		public UnitDataControl()
		{
			_player = new List<UnitData>();
			_enemy = new List<UnitData>();
		}

		/// <summary>
		/// Delegates to Set, so a copy gets the same per-element treatment as an explicit Set call.
		/// </summary>
		public UnitDataControl( UnitDataControl dat )
		{
			Set( dat );
		}

		/// <summary>
		/// Builds new lists and passes each element through the UnitData constructor that takes a
		/// UnitData, so adding or removing entries here leaves dat's lists unchanged; dat and both
		/// of its lists must be non-null or the foreach throws.
		/// </summary>
		public void Set( UnitDataControl dat )
		{
			_player = new List<UnitData>();
			foreach ( UnitData ud in dat._player )
			{
				_player.Add( new UnitData( ud ) );
			}
			_enemy = new List<UnitData>();
			foreach ( UnitData ud in dat._enemy )
			{
				_enemy.Add( new UnitData( ud ) );
			}
		}

		/// <summary>
		/// For each unit, takes the first master record in unitDS whose id equals the unit's id and
		/// hands it to that unit's UpdateSet; units with no match keep their current values, and
		/// nothing happens while unitDS is null. Each lookup scans unitDS linearly.
		/// </summary>
		public void UpdateSet()
		{
			if ( unitDS != null )
			{
				foreach( UnitData ud in _player )
				{
					UnitDataSet uds = unitDS.Find( ( UnitDataSet a ) => { return a.id == ud.id; } );
					if ( uds != null )
					{
						ud.UpdateSet( uds );
					}

				}
				foreach( UnitData ud in _enemy )
				{
					UnitDataSet uds = unitDS.Find( ( UnitDataSet a ) => { return a.id == ud.id; } );
					if ( uds != null )
					{
						ud.UpdateSet( uds );
					}

				}
			}
		}

		/// <summary>
		/// Passes each unit to its own skills object, so skills are rebuilt from that unit's type
		/// for players and enemies alike.
		/// </summary>
		public void RestoreSkills()
		{
			foreach ( UnitData ud in _player )
			{
				ud.skills.SetSkillsFromType( ud );
			}
			foreach ( UnitData ud in _enemy )
			{
				ud.skills.SetSkillsFromType( ud );
			}
		}

		/// <summary>
		/// Keys by each unit's index field, not list position; the indexer assignment overwrites
		/// rather than throwing, so if two units share index 3 the later one in the list is kept.
		/// </summary>
		public Dictionary<int, UnitData> GetPlayerDic()
		{
			Dictionary<int, UnitData> dic = new Dictionary<int, UnitData>();
			foreach ( UnitData ud in _player )
			{
				dic[ud.index] = ud;
			}
			return dic;
		}
		public Dictionary<int, UnitData> GetEnemyDic()
		{
			Dictionary<int, UnitData> dic = new Dictionary<int, UnitData>();
			foreach ( UnitData ud in _enemy )
			{
				dic[ud.index] = ud;
			}
			return dic;
		}

		/// <summary>
		/// Only n == 1 selects players; every other value, including 0 and 2, returns the enemy
		/// dictionary.
		/// </summary>
		public Dictionary<int, UnitData> GetDic( int n )
		{
			if ( n == 1 )
			{
				return GetPlayerDic();
			}
			else
			{
				return GetEnemyDic();
			}
		}

		/// <summary>
		/// Replaces the whole player list with one new UnitData per master record in u, in record
		/// order, each marked EnemyDivision = false; the enemy list is left as it is. The elapsed
		/// real time is written to the DATASET log.
		/// </summary>
		public void CreateUnitData( LDUnitDataSet u )
		{
			float time_s = Time.realtimeSinceStartup;
			float time_e = 0;
			CDebug.Logx( CDEnum.DATASET, "CreateUnitData() Start  =  " + time_e );
			player.Clear();
			for ( int i = 0; i < u.Count; i++ )
			{
				UnitData ud = new UnitData( u[i] );
				ud.EnemyDivision = false;
				player.Add( ud );
			}
			time_e = Time.realtimeSinceStartup;
			CDebug.Logx( CDEnum.DATASET, "CreateUnitData() End  =  " + ( time_e - time_s ) );
		}

		/// <summary>
		/// Matches on the unit's index field and returns the first hit, or null when no unit has
		/// that index.
		/// </summary>
		public UnitData GetPlayer( int index )
		{
			return _player.Find( ( UnitData a ) => { return a.index == index; } );
		}

		/// <summary>
		/// Unlike GetPlayer, this uses list position, not the index field; an out-of-range position
		/// throws ArgumentOutOfRangeException.
		/// </summary>
		public UnitData GetEnemy( int index )
		{
			return _enemy[index];
		}

		/// <summary>
		/// Collects units with release == 1 in list order and stops once 12 are gathered; with 15
		/// released units, only the first 12 come back.
		/// </summary>
		public List<UnitData> GetEnabledPlayer()
		{
			List<UnitData> ud = new List<UnitData>();
			for ( int i = 0; i < _player.Count && ud.Count < 12; i++ )
			{
				if ( _player[i].release == 1 )
				{
					ud.Add( _player[i] );
				}
			}
			return ud;
		}

		public void DefectUnit( int idx )
		{
		}

		public void ExecCallStatusSkillAll()
		{
		}

		/// <summary>
		/// Used as a position into the ExtraConstants heal tables, so gameD.difficulty must stay
		/// within their length.
		/// </summary>
		private int Diff
		{
			get { return gameD.difficulty; }
		}

		/// <summary>
		/// The base heal for the difficulty, plus t.Sqrt times the difficulty coefficient truncated
		/// to int; if t.Sqrt yields 4 and the coefficient is 2.5, the added part is (int)10.0 = 10.
		/// </summary>
		public int HealEnemy
		{
			get
			{
				DOUBLE t = (float)gameD.turn;
				return ExtraConstants.AUTOHEAL_BASE_ENEMY[Diff] + (int)( t.Sqrt * ExtraConstants.AUTOHEAL_COEF_ENEMY[Diff] );
			}
		}

		/// <summary>
		/// Only units with release == 1 are touched; each one is healed by hpadd first, then given
		/// expadd experience.
		/// </summary>
		public void HealExp( int hpadd, int expadd )
		{
			for ( int i = 0; i < player.Count; i++ )
			{
				if ( player[i].release == 1 )
				{
					player[i].Heal( hpadd );
					player[i].AddExp( expadd );
				}
			}
		}

		/// <summary>
		/// The DOUBLE and int overloads differ only in which Heal overload of UnitData they reach;
		/// the argument's static type picks it.
		/// </summary>
		public void HealP( DOUBLE per )
		{
			for ( int i = 0; i < player.Count; i++ )
			{
				if ( player[i].release == 1 )
				{
					player[i].Heal( per );
				}
			}
		}

		public void HealP( int per )
		{
			for ( int i = 0; i < player.Count; i++ )
			{
				if ( player[i].release == 1 )
				{
					player[i].Heal( per );
				}
			}
		}

		/// <summary>
		/// Unlike the player heals, every enemy is healed, with no release check.
		/// </summary>
		public void HealE( int add )
		{
			for ( int i = 0; i < enemy.Count; i++ )
			{
				enemy[i].Heal( add );
			}
		}


		/// <summary>
		/// Sums each released unit's own cost for the given fraction; returns 0 when no unit is
		/// released.
		/// </summary>
		public int GetHealthCost( DOUBLE per )
		{
			int ret = 0;
			for ( int i = 0; i < player.Count; i++ )
			{
				if ( player[i].release == 1 )
				{
					ret += player[i].GetHealthCost( per );
				}
			}
			return ret;
		}

		/// <summary>
		/// Resource slot 4's add feeds HP and slot 5's add feeds experience, so forceD.resource
		/// needs at least six entries; enemies heal after players.
		/// </summary>
		public void TurnEnd()
		{
			HealExp( forceD.resource[4].add, forceD.resource[5].add );
			HealE( HealEnemy );
		}

		/// <summary>
		/// ユニット状態を再計算する
		/// </summary>
		public void RefreshAll()
		{
			// The null test comes first so the later checks never dereference a null entry;
			// entries whose index is not above NONINDEX or whose release is below 0 are skipped.
			// Only player refreshes are logged.
			for ( int i = 0; i < player.Count; i++ )
			{
				if ( player[i] != null && player[i].index > DataSetDef.NONINDEX && player[i].release > -1 )
				{
					CDebug.Logx( CDEnum.DATASET, i + "  " + player[i].unique + "  standby = " + player[i].standby + "  release = " + player[i].release );
					player[i].GetStatusRefresh(player[i].dominion); //ステータスを再計算
				}
			}
			for ( int i = 0; i < enemy.Count; i++ )
			{
				if ( enemy[i] != null && enemy[i].index > DataSetDef.NONINDEX && enemy[i].release > -1 )
				{
					enemy[i].GetStatusRefresh(enemy[i].dominion); //ステータスを再計算
				}
			}
		}
	}

	/// <summary>
	/// Matches the record's index against the unit's baseIndex, not its index, and returns the
	/// first such record.
	/// </summary>
	public class LDUnitDataSet : LDDataSetBase<LDUnitDataSet, UnitDataSet>
	{
		public UnitDataSet GetUnit( UnitData u )
		{
			return Find( ( UnitDataSet a ) => { return a.index == u.baseIndex; } );
		}
	}

	/// <summary>
	/// One master unit record, loaded from a CSV row after UnitDataSetPreProcess has checked it.
	/// </summary>
	[DataContract]
	public class UnitDataSet : DataSetBase
	{
		[DataMember] public int index;				//インデックス
		[DataMember] public string id;				//ID
		[DataMember] public string name;				//名前(捕捉情報で変更可)
		[DataMember] public int recipe;				//合成ID
		[DataMember] public int mother;				//マザー種族かどうか(-1 かどうか)
		[DataMember] public string type;				//武器系統(鈍器,拳,斧,槍,剣,盾,衣服)
		[DataMember] public string category;			//ユニット特性(ヒーロー,獣,戦車)
		[DataMember] public int rank;				//基準ランク
		[DataMember] public string growth;			//成長速度(L-E)
		[DataMember] public int cost;				//費用
		[DataMember] public int job;					//職業
		[DataMember] public int pay;					//維持費
		[DataMember] public List<int> divine;		//神の種族
		[DataMember] public int policy;				//方針
		[DataMember] public int alignment;			// 属性
		[DataMember] public AbilityBase basic;		//基本ステータス
		[DataMember] public List<SkillData> skillBase;
		[DataMember] public List<SkillData> leader;
		[DataMember] public List<SkillData> administration;//統治スキル
		[DataMember] public List<SkillData> movement;//移動スキル
		[DataMember] public List<SkillData> assist;//補助スキル
		[DataMember] public List<TacticsData> tactics;//作戦
		[DataMember] public int equipSlot;			//装備枠
		[DataMember] public List<int> equipID;		//装備ID
		[DataMember] public string tribe;			//所属
		[DataMember] public string special;			//特殊
		[DataMember] public string comment;			//解説
		[DataMember] public List<string> attack;		//変身後のファイル名(変身前_攻撃通常等_idx)
		[DataMember] public List<string> script;		//演出アニメ(変身後のファイル名_idx)
		[DataMember] public List<string> winComm;	//コメント(Idx_0 = 勝利)
		[DataMember] public string entryComm;			//入城時のコメント
		[DataMember] public List<string> effects;	//エフェクトの名前
		[DataMember] public string memo;				//説明
		[DataMember] public int effectType;			//エフェクトの区分
		[DataMember] public int size;				//画像サイズ
		[DataMember] public List<string> image1;			//1コマ目の攻撃用画像(BaseID_idx)
		[DataMember] public List<int> offset;		//オフセットX,Y

		[IgnoreDataMember]
		public int POW
		{
			// Scales the stored stat by STATUS_CORRECTION and truncates toward zero with the int
			// cast; DEF, SPD and WIS follow the same rule, while HP is returned unscaled.
			get { return ( (int)( basic.pow * ExtraConstants.STATUS_CORRECTION ) ); }
		}
		[IgnoreDataMember]
		public int DEF
		{
			get { return ( (int)( basic.def * ExtraConstants.STATUS_CORRECTION ) ); }
		}
		[IgnoreDataMember]
		public int SPD
		{
			get { return ( (int)( basic.spd * ExtraConstants.STATUS_CORRECTION ) ); }
		}
		[IgnoreDataMember]
		public int WIS
		{
			get { return ( (int)( basic.wis * ExtraConstants.STATUS_CORRECTION ) ); }
		}
		[IgnoreDataMember]
		public int HP
		{
			get { return ( basic.hp ); }
		}

		/// <summary>
		/// Each list field is built by DataSetDef.SetInitialize from its matching UNITDATASET_
		/// count constant and, where one is given, a fill value, so a fresh record starts with
		/// lists already populated.
		/// </summary>
		public UnitDataSet()
		{
			index = DataSetDef.NONINDEX;
			id = DataSetDef.NULL;				//ID
			name = DataSetDef.NULL;				//名前(捕捉情報で変更可)
			recipe = DataSetDef.NONINDEX;				//合成ID
			mother = DataSetDef.MIN_UNITDATASET_MOTHER;				//マザー種族かどうか(-1 かどうか)
			type = DataSetDef.NULL;				//武器系統(鈍器,拳,斧,槍,剣,盾,衣服)
			category = DataSetDef.NULL;			//ユニット特性(ヒーロー,獣,戦車)
			rank = DataSetDef.MIN_UNITDATASET_RANK;				//基準ランク(0-max)
			growth = DataSetDef.NULL;			//成長速度(L-E)
			cost = DataSetDef.MIN_UNITDATASET_COST;				//費用
			job = DataSetDef.MIN_JOB;					//職業
			pay = DataSetDef.MIN_PAY;					//維持費
			divine = DataSetDef.SetInitialize<int>( DataSetDef.UNITDATASET_DIVINE, DataSetDef.MIN_DIVINE );		//神の種族
			policy = DataSetDef.MIN_UNITDATASET_POLICY;				//方針
			alignment = DataSetDef.MIN_UNITDATASET_ALIGNMENT;				// 属性
			basic = new AbilityBase();		//基本ステータス
			skillBase = DataSetDef.SetInitialize<SkillData>( DataSetDef.UNITDATASET_SKILLBASE );
			leader = DataSetDef.SetInitialize<SkillData>( DataSetDef.UNITDATASET_LEADER );
			administration = DataSetDef.SetInitialize<SkillData>( DataSetDef.UNITDATASET_ADMINISTRATION );//統治スキル
			movement = DataSetDef.SetInitialize<SkillData>( DataSetDef.UNITDATASET_MOVEMENT );//移動スキル
			assist = DataSetDef.SetInitialize<SkillData>( DataSetDef.UNITDATASET_ASSIST );//補助スキル
			tactics = DataSetDef.SetInitialize<TacticsData>( DataSetDef.UNITDATASET_TACTICS );//作戦
			equipSlot = DataSetDef.MIN_UNITDATASET_EQUIPSLOT;				//装備枠
			equipID = DataSetDef.SetInitialize<int>( DataSetDef.UNITDATASET_EQUIPID, DataSetDef.NONINDEX );		//装備ID
			tribe = DataSetDef.NULL;			//所属
			special = DataSetDef.NULL;			//特殊
			comment = DataSetDef.NULL;			//解説
			attack = DataSetDef.SetInitialize<string>( DataSetDef.UNITDATASET_ATTACK, DataSetDef.NULL );		//変身後のファイル名(変身前_攻撃通常等_idx)
			script = DataSetDef.SetInitialize<string>( DataSetDef.UNITDATASET_SCRIPT, DataSetDef.NULL );//演出アニメ
			winComm = DataSetDef.SetInitialize<string>( DataSetDef.UNITDATASET_WINCOMM, DataSetDef.NULL );//コメント
			entryComm = DataSetDef.NULL;			//入城時のコメント
			effects = DataSetDef.SetInitialize<string>( DataSetDef.UNITDATASET_EFFECTS, DataSetDef.NULL );//エフェクトの名前
			memo = DataSetDef.NULL;			//説明
			effectType = DataSetDef.MIN_UNITDATASET_EFFECTTYPE;				//エフェクトの区分
			size = DataSetDef.MIN_UNITDATASET_SIZE;				//画像サイズ
			image1 = DataSetDef.SetInitialize<string>( DataSetDef.UNITDATASET_IMAGE1, DataSetDef.NULL );			//1コマ目の攻撃用画像
			offset = DataSetDef.SetInitialize<int>( DataSetDef.UNITDATASET_OFFSET, 0 );		//オフセットX,Y
		}

		public UnitDataSet( UnitDataSet dat )
		{
			Set( dat );
		}
		/// <summary>
		/// Scalars and strings are assigned directly; list fields go through DataSetDef.ListCopy,
		/// and lists of data classes through ListClassCopy, instead of being assigned, and basic
		/// goes through the AbilityBase constructor.
		/// </summary>
		public void Set( UnitDataSet dat )
		{
			index = dat.index;
			id = dat.id;				//ID
			name = dat.name;				//名前(捕捉情報で変更可)
			recipe = dat.recipe;				//合成ID
			mother = dat.mother;				//マザー種族かどうか
			type = dat.type;				//武器系統(鈍器,拳,斧,槍,剣,盾,衣服)
			category = dat.category;			//ユニット特性(ヒーロー,獣,戦車)
			rank = dat.rank;				//基準ランク
			growth = dat.growth;			//成長速度(L-E)
			cost = dat.cost;				//費用
			job = dat.job;					//職業
			pay = dat.pay;					//維持費
			divine = DataSetDef.ListCopy( dat.divine );		//神の種族
			policy = dat.policy;				//方針
			alignment = dat.alignment;				// 属性
			basic = new AbilityBase( dat.basic );		//基本ステータス
			skillBase = DataSetDef.ListClassCopy( dat.skillBase );
			leader = DataSetDef.ListClassCopy( dat.leader );
			administration = DataSetDef.ListClassCopy( dat.administration );//統治スキル
			movement = DataSetDef.ListClassCopy( dat.movement );//移動スキル
			assist = DataSetDef.ListClassCopy( dat.assist );//補助スキル
			tactics = DataSetDef.ListClassCopy( dat.tactics );//作戦
			equipSlot = dat.equipSlot;				//装備枠
			equipID = DataSetDef.ListCopy( dat.equipID );		//装備ID
			tribe = dat.tribe;			//所属
			special = dat.special;			//特殊
			comment = dat.comment;			//解説
			attack = DataSetDef.ListCopy( dat.attack );		//変身後のファイル名(変身前_攻撃通常等_idx)
			script = DataSetDef.ListCopy( dat.script );		//演出アニメ
			winComm = DataSetDef.ListCopy( dat.winComm );	//コメント
			entryComm = dat.entryComm;			//入城時のコメント
			effects = DataSetDef.ListCopy( dat.effects );	//エフェクトの名前
			memo = dat.memo;			//説明
			effectType = dat.effectType;				//エフェクトの区分
			size = dat.size;				//画像サイズ
			image1 = DataSetDef.ListCopy( dat.image1 );		//1コマ目の攻撃用画像
			offset = DataSetDef.ListCopy( dat.offset );		//オフセットX,Y
		}

		/// <summary>
		/// The order is fixed as POW, DEF, SPD, WIS, with HP left out, since callers read the
		/// result by position.
		/// </summary>
		public List<int> GetBasic()
		{
			List<int> ret = new List<int>();
			ret.Add( POW );
			ret.Add( DEF );
			ret.Add( SPD );
			ret.Add( WIS );
			return ret;
		}

		/// <summary>
		/// Combines the four scaled stats with the unscaled HP in one AbilityBase.
		/// </summary>
		public AbilityBase GetBasicAD()
		{
			return new AbilityBase( POW, DEF, SPD, WIS, HP );
		}
	}

	/// <summary>
	/// Registered for LDUnitDataSet; it receives each raw CSV line before decoding and returns the
	/// line the decoder should use.
	/// </summary>
	[CsvPreDecoderEvent( "LDUnitDataSet" )]
	public class UnitDataSetPreProcess:CsvPrePostProcessBass
	{
		/// <summary>
		/// Column positions in a split row; column 0 holds the comment marker tested in OnProcess.
		/// Each skill group spans three columns (ID, NAME, POWER), which the skill loop relies on
		/// with its i * 3 step, and each tactics group spans five. The equipment IDs sit two
		/// columns apart, so columns 90, 92 and 94 are not read here.
		/// </summary>
		private const int CONST_INDEX = 1;		//インデックス
		private const int CONST_ID = 2;		//ID
		private const int CONST_NAME = 3;		//名前(捕捉情報で変更可)
		private const int CONST_RECIPE = 4;		//合成ID
		private const int CONST_MOTHER = 5;		//マザー種族かどうか
		private const int CONST_TYPE = 6;		//武器系統(鈍器,拳,斧,槍,剣,盾,衣服)
		private const int CONST_CATEGORY = 7;	//ユニット特性(ヒーロー,獣,戦車)
		private const int CONST_RANK = 8;		//基準ランク
		private const int CONST_GROWTH = 9;		//成長速度(L-E)
		private const int CONST_COST = 10;		//費用
		private const int CONST_JOB = 11;		//職業
		private const int CONST_PAY = 12;		//維持費
		private const int CONST_DIVINE_0 = 13;		//神の種族
		private const int CONST_DIVINE_1 = 14;		//神の種族
		private const int CONST_POLICY = 15;		//方針
		private const int CONST_ALIGNMENT = 16;		// 属性
		private const int CONST_BASIC_POW = 17;		//基本ステータス
		private const int CONST_BASIC_DEF = 18;		//基本ステータス
		private const int CONST_BASIC_SPD = 19;		//基本ステータス
		private const int CONST_BASIC_WIS = 20;		//基本ステータス
		private const int CONST_BASIC_HP = 21;		//基本ステータス
		private const int CONST_TRIBE = 22;		//所属
		private const int CONST_SPECIAL = 23;		//特殊
		private const int CONST_SKILLBASE_0_ID = 24;
		private const int CONST_SKILLBASE_0_NAME = 25;
		private const int CONST_SKILLBASE_0_POWER = 26;
		private const int CONST_SKILLBASE_1_ID = 27;
		private const int CONST_SKILLBASE_1_NAME = 28;
		private const int CONST_SKILLBASE_1_POWER = 29;
		private const int CONST_SKILLBASE_2_ID = 30;
		private const int CONST_SKILLBASE_2_NAME = 31;
		private const int CONST_SKILLBASE_2_POWER = 32;
		private const int CONST_SKILLBASE_3_ID = 33;
		private const int CONST_SKILLBASE_3_NAME = 34;
		private const int CONST_SKILLBASE_3_POWER = 35;
		private const int CONST_SKILLBASE_4_ID = 36;
		private const int CONST_SKILLBASE_4_NAME = 37;
		private const int CONST_SKILLBASE_4_POWER = 38;
		private const int CONST_SKILLBASE_5_ID = 39;
		private const int CONST_SKILLBASE_5_NAME = 40;
		private const int CONST_SKILLBASE_5_POWER = 41;
		private const int CONST_SKILLBASE_6_ID = 42;
		private const int CONST_SKILLBASE_6_NAME = 43;
		private const int CONST_SKILLBASE_6_POWER = 44;
		private const int CONST_SKILLBASE_7_ID = 45;
		private const int CONST_SKILLBASE_7_NAME = 46;
		private const int CONST_SKILLBASE_7_POWER = 47;
		private const int CONST_LEADER_0_ID = 48;
		private const int CONST_LEADER_0_NAME = 49;
		private const int CONST_LEADER_0_POWER = 50;
		private const int CONST_LEADER_1_ID = 51;
		private const int CONST_LEADER_1_NAME = 52;
		private const int CONST_LEADER_1_POWER = 53;
		private const int CONST_ADMINISTRATION_0_ID = 54;
		private const int CONST_ADMINISTRATION_0_NAME = 55;
		private const int CONST_ADMINISTRATION_0_POWER = 56;
		private const int CONST_MOVEMENT_0_ID = 57;
		private const int CONST_MOVEMENT_0_NAME = 58;
		private const int CONST_MOVEMENT_0_POWER = 59;
		private const int CONST_ASSIST_0_ID = 60;
		private const int CONST_ASSIST_0_NAME = 61;
		private const int CONST_ASSIST_0_POWER = 62;
		private const int CONST_TACTICS_0_ID = 63;
		private const int CONST_TACTICS_0_NAME = 64;
		private const int CONST_TACTICS_0_IMAGE = 65;
		private const int CONST_TACTICS_0_VOICE = 66;
		private const int CONST_TACTICS_0_SCRIPT = 67;
		private const int CONST_TACTICS_1_ID = 68;
		private const int CONST_TACTICS_1_NAME = 69;
		private const int CONST_TACTICS_1_IMAGE = 70;
		private const int CONST_TACTICS_1_VOICE = 71;
		private const int CONST_TACTICS_1_SCRIPT = 72;
		private const int CONST_TACTICS_2_ID = 73;
		private const int CONST_TACTICS_2_NAME = 74;
		private const int CONST_TACTICS_2_IMAGE = 75;
		private const int CONST_TACTICS_2_VOICE = 76;
		private const int CONST_TACTICS_2_SCRIPT = 77;
		private const int CONST_TACTICS_3_ID = 78;
		private const int CONST_TACTICS_3_NAME = 79;
		private const int CONST_TACTICS_3_IMAGE = 80;
		private const int CONST_TACTICS_3_VOICE = 81;
		private const int CONST_TACTICS_3_SCRIPT = 82;
		private const int CONST_TACTICS_4_ID = 83;
		private const int CONST_TACTICS_4_NAME = 84;
		private const int CONST_TACTICS_4_IMAGE = 85;
		private const int CONST_TACTICS_4_VOICE = 86;
		private const int CONST_TACTICS_4_SCRIPT = 87;
		private const int CONST_EQUIPSLOT = 88;		//装備枠
		private const int CONST_EQUIPID_0 = 89;		//装備ID
		private const int CONST_EQUIPID_1 = 91;		//装備ID
		private const int CONST_EQUIPID_2 = 93;		//装備ID
		private const int CONST_COMMENT = 95;		//解説
		private const int CONST_ATTACK_0 = 96;
		private const int CONST_ATTACK_1 = 97;
		private const int CONST_ATTACK_2 = 98;
		private const int CONST_SCRIPT_0 = 99;
		private const int CONST_SCRIPT_1 = 100;
		private const int CONST_SCRIPT_2 = 101;
		private const int CONST_SCRIPT_3 = 102;
		private const int CONST_SCRIPT_4 = 103;
		private const int CONST_WINCOMM_0 = 104;
		private const int CONST_WINCOMM_1 = 105;
		private const int CONST_WINCOMM_2 = 106;
		private const int CONST_ENTRYCOMM = 107;
		private const int CONST_EFFECTS_0 = 108;
		private const int CONST_EFFECTS_1 = 109;
		private const int CONST_EFFECT_Type = 110;		//エフェクトの区分
		private const int CONST_SIZE = 111;			//画像サイズ
		private const int CONST_IMAGE1_0 = 112;
		private const int CONST_IMAGE1_1 = 113;
		private const int CONST_IMAGE1_2 = 114;
		private const int CONST_IMAGE1_3 = 115;
		private const int CONST_IMAGE1_4 = 116;
		private const int CONST_IMAGE1_5 = 117;
		private const int CONST_OFFSET_0 = 118;
		private const int CONST_OFFSET_1 = 119;
		private const int CONST_MEMO = 120;		//説明

		/// <summary>
		/// Header line placed before a row's problems, formatted with the index, id and name fields
		/// and wrapped in Unity rich-text color tags.
		/// </summary>
		private string errStr = "<color=red>エラー　_index = {0}    _id = {1}    _name = {2}</color>";

		/// <summary>
		/// デリゲート的デコードイベント
		/// </summary>
		public override object OnProcess( object obj, char spliter )
		{
			// A null, empty or non-string input is returned as is.
			string str = obj as string;
			List<string> strs = new List<string>();
			string check;
			List<string> errs = new List<string>();

			string rets = str;
			if ( !string.IsNullOrEmpty( str ) )
			{
				strs.AddRange( str.Split( spliter ) );
				// Rows whose first field contains "#" anywhere are passed through unchecked; the
				// rest are validated. A checked row must have at least 63 fields, or the indexing
				// throws, and a non-numeric value in the index, mother or rank column makes
				// int.Parse throw.
				if ( string.IsNullOrEmpty( strs[0] ) || strs[0].IndexOf( "#" ) == -1 )
				{
					// The header goes in first and unconditionally, so a row with no problems
					// still has one entry; the final test relies on this.
					errs.Add( string.Format( errStr, strs[CONST_INDEX], strs[CONST_ID], strs[CONST_NAME] ) );

					//インデックス
					if ( string.IsNullOrEmpty( strs[CONST_INDEX] ) || int.Parse( strs[CONST_INDEX] ) < DataSetDef.MININDEX || int.Parse( strs[CONST_INDEX] ) > DataSetDef.MAXINDEX
						)
					{
						errs.Add( "　　　　<color=yellow>_index = " + strs[CONST_INDEX] + "　は空白もしくは不正な値です</color>" );
					}

					//id
					if ( string.IsNullOrEmpty( strs[CONST_ID] ) )
					{
						errs.Add( "　　　　<color=yellow>_idが空白です</color>" );
					}

					//name
					if ( string.IsNullOrEmpty( strs[CONST_NAME] ) )
					{
						errs.Add( "　　　　<color=yellow>_nameが空白です</color>" );
					}

					//mother
					if ( string.IsNullOrEmpty( strs[CONST_MOTHER] ) || int.Parse( strs[CONST_MOTHER] ) < DataSetDef.MIN_UNITDATASET_MOTHER || int.Parse( strs[CONST_MOTHER] ) > DataSetDef.MAX_UNITDATASET_MOTHER )
					{
						// An empty or out-of-range mother value is quietly replaced with -1 and is
						// not reported.
						strs[CONST_MOTHER] = ( -1 ).ToString();
					}

					//skillBase
					for ( int i = 0; i < DataSetDef.UNITDATASET_SKILLBASE; i++ )
					{
						// When a skill id is present but its power is blank, the power becomes
						// "1"; for i = 2 that means id column 30 and power column 32.
						if ( !string.IsNullOrEmpty( strs[CONST_SKILLBASE_0_ID + i * 3] ) && string.IsNullOrEmpty( strs[CONST_SKILLBASE_0_POWER + i * 3] ) )
						{
							strs[CONST_SKILLBASE_0_POWER + i * 3] = "1";
						}
					}

					//leader
					if ( !string.IsNullOrEmpty( strs[CONST_LEADER_0_ID] ) && string.IsNullOrEmpty( strs[CONST_LEADER_0_POWER] ) )
					{
						strs[CONST_LEADER_0_POWER] = "1";
					}
					//leader
					if ( !string.IsNullOrEmpty( strs[CONST_LEADER_1_ID] ) && string.IsNullOrEmpty( strs[CONST_LEADER_1_POWER] ) )
					{
						strs[CONST_LEADER_1_POWER] = "1";
					}

					//movement
					if ( !string.IsNullOrEmpty( strs[CONST_MOVEMENT_0_ID] ) && string.IsNullOrEmpty( strs[CONST_MOVEMENT_0_POWER] ) )
					{
						strs[CONST_MOVEMENT_0_POWER] = "1";
					}

					//assist
					if ( !string.IsNullOrEmpty( strs[CONST_ASSIST_0_ID] ) && string.IsNullOrEmpty( strs[CONST_ASSIST_0_POWER] ) )
					{
						strs[CONST_ASSIST_0_POWER] = "1";
					}


					//武器系統
					check = strs[CONST_TYPE].NTCheckStrErrDisp( DataSetDef.STR_UNITDATASET_TYPE );
					if ( strs[CONST_TYPE].Length < check.Length )
					{
						errs.Add( "　　　　<color=yellow>_type = </color>" + check );
					}

					//category
					check = strs[CONST_CATEGORY].NTCheckStrErrDisp( DataSetDef.STR_UNITDATASET_CATEGORY );
					if ( strs[CONST_CATEGORY].Length < check.Length )
					{
						errs.Add( "　　　　<color=yellow>_category = </color>" + check );
					}

					//rank
					if ( string.IsNullOrEmpty( strs[CONST_RANK] ) || int.Parse( strs[CONST_RANK] ) < DataSetDef.MIN_UNITDATASET_RANK || int.Parse( strs[CONST_RANK] ) > DataSetDef.MAX_UNITDATASET_RANK )
					{
						// An empty or out-of-range rank is quietly set to the first entry of
						// LIST_UNITDATASET_RANK.
						strs[CONST_RANK] = DataSetDef.LIST_UNITDATASET_RANK[0].ToString();
					}

					//成長速度
					check = strs[CONST_GROWTH].NTCheckStrErrDisp( DataSetDef.STR_UNITDATASET_GROWTHLEVEL );
					if ( strs[CONST_GROWTH].Length < check.Length )
					{
						// An invalid growth value is quietly replaced with the first growth level
						// instead of being reported.
						strs[CONST_GROWTH] = DataSetDef.STR_UNITDATASET_GROWTHLEVEL[0];
					}

					//tribe
					check = strs[CONST_TRIBE].NTCheckStrErrDisp( DataSetDef.STR_TRIBE, true, 6, true );
					if ( strs[CONST_TRIBE].Length < check.Length )
					{
						errs.Add( "　　　　<color=yellow>_tribe = </color>" + check );
					}

					//special
					check = strs[CONST_SPECIAL].NTCheckStrErrDisp( DataSetDef.STR_SPECIAL, true, 6, true );
					if ( strs[CONST_SPECIAL].Length < check.Length )
					{
						errs.Add( "　　　　<color=yellow>_special = </color>" + check );
					}

					//divine
					if ( string.IsNullOrEmpty( strs[CONST_DIVINE_0] ) )
					{
						// Blank divine columns become "-1" so both always parse as numbers.
						strs[CONST_DIVINE_0] = "-1";
					} if ( string.IsNullOrEmpty( strs[CONST_DIVINE_1] ) )
					{
						strs[CONST_DIVINE_1] = "-1";
					}
				}

				// More than the header line means at least one real problem: every line is printed
				// and the original text is returned, so defaults filled in above are discarded.
				// Otherwise the amended fields are rejoined with the same splitter.
				if ( errs.Count > 1 )
				{
					foreach ( string s in errs )
					{
						Debug.Log( s );
					}
				}
				else
				{
					rets = string.Join( spliter.ToString(), strs.ToArray() );
				}
			}
			return rets;
		}
	}

	[CsvPostDecoderEvent( "LDUnitDataSet" )]
	public class UnitDataSetPostProcess : CsvPrePostProcessBass
	{
		/// <summary>
		/// Returns the decoded object unchanged; an object that is not a UnitDataSet leaves uds
		/// null, and reading its name then throws.
		/// </summary>
		public override object OnProcess( object obj, char spliter )
		{
			UnitDataSet uds = obj as UnitDataSet;
			if ( string.IsNullOrEmpty( uds.name ) )
			{
			}
			return obj;
		}
	}

	/// <summary>
	/// Collection type for UnitLocalizationSet records, built on the same generic base as
	/// LDUnitDataSet with no members of its own.
	/// </summary>
	public class LDUnitLocalizationSet : LDDataSetBase<LDUnitLocalizationSet, UnitLocalizationSet> { }
}
