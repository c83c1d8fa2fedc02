/*
 * Holds capped value pairs, per-character save state and the fixed character table it reads from,
 * plus hooks run around CSV decoding of that table. MaxNow keeps a current and a maximum value;
 * HPMP clamps both on every read, and HPMPBTL can swap in a temporary battle ceiling. HeroineData
 * stores only progress and a row index, and forwards the fixed attributes to the HeroineDataSet
 * row at that index in LDHeroineDataSet.Instance; setting status moves the index through the
 * exchange list. HeroineDataControl builds one HeroineData per loaded table row, so the table must
 * be loaded first, and returns filtered views of that list.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Linq;
using DataSet;
using TMPro;
using NCalc;
using static UserDataSet;





namespace DataSet
{
	/// <summary>
	/// _max and _now are the saved state, and max and now are virtual so subclasses can clamp on
	/// read. Every helper below except Init and Set goes through the properties, so a subclass's
	/// clamping applies to them.
	/// </summary>
	[DataContract]
	public abstract class MaxNow : DataSetBase
	{ 
		[DataMember] protected        int 	      _max;
		[DataMember] protected        int 	      _now;
		[IgnoreDataMember] public virtual int                   max  { get { return _max; } set => _max = value; }
		[IgnoreDataMember] public virtual int                   now { get { return _now;  } set => _now = value; }
		/// <summary>
		/// Current value as a fraction of max: now 50 and max 200 give 0.25, and PER turns that
		/// into 25.
		/// </summary>
		[IgnoreDataMember] public virtual float					Per => (FLOAT)now / (FLOAT)max;
		[IgnoreDataMember] public virtual FLOAT					PER => Per * 100;


		//--------- Constructor ---------------------------------------
		public MaxNow() { Init(); }
		/// <summary>
		/// Reads dat through its max and now properties, so it copies the clamped values rather
		/// than the raw fields.
		/// </summary>
		public MaxNow(HPMP dat) { Set(dat); }
		public MaxNow(AbilityBase dat) { Set(dat.hp, dat.hp); }

		//---------- Methods ----------------------------------------
		public void		Init()								{ _max  = DataSetDef.MIN_HP; _now  = DataSetDef.MIN_HP; }
		public void		Set(HPMP dat)						{ _max  =	 dat.max;    _now  = dat.now; }
		/// <summary>
		/// Arguments are now first, then max. HPMP.Set(int max, int now) reverses this order and
		/// hides this overload on HPMP-typed references.
		/// </summary>
		public void		Set(int argnow, int argmax)			{ _max  =	argmax;      _now  = argnow; }

		public int		Full()								{ max = max; now = max; return now; }
		public int		SetMaxNow() 						{ return max = now; }
		public int		SetNow1()							{ return now = 1; }
		/// <summary>
		/// per is in thousandths of max: max 200 and per 250 set now to 50, truncated by the int
		/// cast.
		/// </summary>
		public int		SetMaxPer(FLOAT per) 				{ return now = (int)GetPerMax(per); }
		public int		SetNow0()							{ return now = 0; }
		/// <summary>
		/// Adds a thousandths-of-max amount and caps the result at max: max 200, now 180 and per
		/// 250 would add 50, so now stops at 200.
		/// </summary>
		public int		AddPer(FLOAT per)					{ return now = Mathf.Min(max, now + (int)GetPerMax(per)); }
		

		/// <summary>
		/// Subtracts val but never goes below 1 and never raises now: now 5 and val 10 give 1. A
		/// negative val changes nothing because of the outer Min, and a now of 0 stays 0.
		/// </summary>
		public int		Sub1( int val )						{ now = Mathf.Min(now, Mathf.Max(1, now - val)); return now; }
		public int		Sub1Per( FLOAT per )				{ return Sub1((int)GetPerMax(per)); }
		/// <summary>
		/// Sized from the current value instead of max: now 80 and per 500 subtract 40.
		/// </summary>
		public int		Sub1PerNow( FLOAT per )				{ return Sub1((int)GetPerNow(per)); }
		


		
		public bool		Check( int val )					{ if(now < val) return false; else return true;  }
		public bool		CheckPer( float per )				{ if(!(Per >= per)) return false; else return true;  }
		public bool		CheckPer( FLOAT per )				{ if(!((FLOAT)Per >= per)) return false; else return true;  }
		/// <summary>
		/// Works in thousandths: PER times 10 is truncated, so now 50 of max 200 gives 250 and
		/// passes for any per up to 250.
		/// </summary>
		public bool		CheckPer( int per )					{ if((int)(PER * 10) < per) return false; else return true;  }


		/// <summary>
		/// Thousandths scale: max 200 and per 250 give 50. GetPerNow applies the same scale to now.
		/// </summary>
		public DOUBLE GetPerMax(FLOAT per)					{ return (DOUBLE)(max * ( (float)per / 1000d )); }
		public DOUBLE GetPerNow(FLOAT per)					{ return (DOUBLE)((double)now * (float)per / 1000d); }
	}

	/// <summary>
	/// Reading max forces it into MIN_HP..MAX_HP, and reading now forces it into MIN_HP..max. Both
	/// getters write the clamped value back, so the stored fields are only normalized once they
	/// have been read.
	/// </summary>
	[DataContract]
	public class HPMP : MaxNow
	{
		//------------ Getter -------------
		[IgnoreDataMember] public override int max	{ get { return _max = Mathf.Min(DataSetDef.MAX_HP, Mathf.Max(DataSetDef.MIN_HP, _max));	} set => _max = value; }
		/// <summary>
		/// now is bounded by the clamped max, so lowering max pulls now down on the next read: max
		/// 80 with _now 100 reads as 80.
		/// </summary>
		[IgnoreDataMember] public override int now  { get { return _now = Mathf.Min(max, Mathf.Max(DataSetDef.MIN_HP, _now));						} set => _now = value; }

		//--------- Constructor ----------------------------------------------
		public HPMP()                               { _max = DataSetDef.MIN_HP; _now = DataSetDef.MIN_HP; }
		public HPMP(HPMP dat)                       { Set(dat.max, dat.now); }
		public HPMP(int max, int now)				{ Set(max,now); }
		public void	Set(int max, int now)			{ _max  =	max; _now  = now; }
		public void	SetMax(int max)					{ _max  = max; }


		//---------- Methodss ------------------------------------------------
		[IgnoreDataMember] public bool    Death			{ get  { if(now == DataSetDef.MIN_HP) return true; else return false; } }
		/// <summary>
		/// Missing amount. Death above is true only when the clamped now sits at the MIN_HP floor.
		/// </summary>
		[IgnoreDataMember] public int     DiffMaxNow	{ get  { return max - now; } }
		/// <summary>
		/// per is a fraction of the missing amount, not of max: max 100, now 40 and per 0.5 add 30,
		/// reaching 70.
		/// </summary>
		public int        Heal(DOUBLE per)			{ return now = now + (int)( (DOUBLE)(float)DiffMaxNow * per ); }
		/// <summary>
		/// The return value is the raw sum; the stored value is cut back to max by the now getter
		/// on the next read.
		/// </summary>
		public int        Heal(int add)				{ return now = now + add; }
	}

	/// <summary>
	/// While _battleMax is non-zero, now is clamped to it instead of max, and Per divides by it; 0
	/// means no battle ceiling. Example: max 500 and now 300, then SetBattleMax; now can no longer
	/// read above 300, and now 150 gives Per 0.5.
	/// </summary>
	[DataContract]
	public class HPMPBTL : HPMP
	{
		//------------ Getter -------------
		[DataMember] protected        int 	        _battleMax;
		[IgnoreDataMember] public virtual int           battleMax { get { return _battleMax; } }


		//------------ Getter -------------
		[IgnoreDataMember] public override int          now {
			get {
				// A set battle ceiling replaces max as the upper bound instead of being combined
				// with it.
				if (battleMax == 0)
					return _now = Mathf.Min(max, Mathf.Max(DataSetDef.MIN_HP, _now));
				else
					return _now = Mathf.Min(battleMax, Mathf.Max(DataSetDef.MIN_HP, _now));
			}
			set => _now = value;
		}

		//--------- Constructor ----------------------------------------------
		public HPMPBTL()                            {  }
		/// <summary>
		/// Set(dat) reads dat's getters, so now arrives already clamped by dat's own battle
		/// ceiling.
		/// </summary>
		public HPMPBTL(HPMPBTL dat)                 { Set(dat); _battleMax = dat.battleMax; }
		/// <summary>
		/// Set(max, now) resolves to HPMP's overload, so max comes first here.
		/// </summary>
		public HPMPBTL( int max, int now, int btlmax) { Set(max, now); _battleMax = btlmax; }

		//---------- Methods ------------------------------------------------
		[IgnoreDataMember] public override float Per => (FLOAT)now / (FLOAT)(battleMax == 0 ? max : battleMax);
		[IgnoreDataMember] public override FLOAT PER => Per * 100;

		public int SetBattleMax()					{ return _battleMax = now; }
		public int ClearBattleMax()					{ return _battleMax = 0; }
	}

	/// <summary>
	/// Spawn-point pool for one character. PointSub spends pointNow, and InitPointNow or
	/// TurnPointNowAdd refill it up to pointMax. unitID is not a DataMember, so it is not saved;
	/// HeroineData.spawns sets it again on each read.
	/// </summary>
	[DataContract]
	public class HeroineSpawns
	{
        //-----------------------------------------------
        public string unitID;
		//-----------------------------------------------
		[DataMember] private bool _open;
		[DataMember] private int _count;
		[DataMember] private int _level;
		[DataMember] private bool _chaos;
		[DataMember] private int _pointNow;
		[DataMember] private int _pointMax;

		[IgnoreDataMember] public bool     open       { get => _open; set => _open = value; }
		[IgnoreDataMember] public int      count      { get => _count; set => _count = value; }
		[IgnoreDataMember] public int      level      { get => _level; set => _level = value; }
		[IgnoreDataMember] public bool     chaos      { get => _chaos; set => _chaos = value; }
		[IgnoreDataMember] public int      pointNow   { get => _pointNow; set => _pointNow = value; }
		/// <summary>
		/// Computed on every read from the player unit whose id equals unitID: 9 plus its LEVEL, so
		/// level 1 gives 10. The result is also 10 when no such unit exists.
		/// </summary>
		[IgnoreDataMember] public int      pointMax
        {
            get
            {
				int _point = 10;
                var unit = UserDataSet.Save.unitData.player.Find(x => x.id == unitID);
                if (unit != null)
                {
					_point = 9 + unit.LEVEL;
				}
				return _point;
            }
        }

        public HeroineSpawns()
		{
			_open		= false;
			_count		= 0;
			_level		= 0;
			_chaos		= false;
			_pointNow   = 0;
			_pointMax   = 0;
		} 
		/// <summary>
		/// Copies only the saved fields; unitID stays null until the owner assigns it.
		/// </summary>
		public HeroineSpawns( HeroineSpawns d ) 
		{ 
			_open		= d._open;
			_count		= d._count;
			_level		= d._level;
			_chaos		= d._chaos;
			_pointNow   = d._pointNow;
			_pointMax   = d._pointMax;
		} 

		//-------- Method ------------------------
		private int TURN_ADD_POINT = 10;
		/// <summary>
		/// Fills to the current pointMax, which depends on unitID already being set.
		/// </summary>
		public void InitPointNow()
        {
			pointNow = pointMax;
        }

		/// <summary>
		/// Adds n, then caps at pointMax: pointMax 12, pointNow 8 and n 10 end at 12. A negative n
		/// is not floored.
		/// </summary>
		public void TurnPointNowAdd( int n )
        {
			pointNow += n;
			if ( pointNow > pointMax )
			{
				pointNow = pointMax;
			}
        }

		/// <summary>
		/// All or nothing: with too few points it returns false and leaves pointNow unchanged. An
		/// exact match succeeds and leaves 0.
		/// </summary>
		public bool PointSub( int cost )
        {
			if ( pointNow < cost ) return false;

			pointNow -= cost;

			return true;
        }
	}

	//=========================================================
	[DataContract]
	public class HeroineData : DataSetBase
	{
		//------------ Dataset ------------------------
		private HeroineDataSet dataset { get { return LDHeroineDataSet.Instance[_idx]; } }

		/// <summary>
		/// The read-only properties below forward to the table row chosen by _idx, so they change
		/// whenever status moves _idx.
		/// </summary>
		[IgnoreDataMember] public bool     joinedAdv { get => _joinedAdv; set => _joinedAdv = value; }
		[IgnoreDataMember] public bool     scenarioSelectable { get => _scenarioSelectable; set => _scenarioSelectable = value; }
		[IgnoreDataMember] public string   lastScenario { get => _lastScenario; set => _lastScenario = value; }
		[IgnoreDataMember] public string   lastSpawnScenario { get => _lastSpawnScenario; set => _lastSpawnScenario = value; }
		[IgnoreDataMember] public int      love { get => _love; set => _love = value; }
		[IgnoreDataMember] public bool     gotTitleLow { get => _gotTitleLow; set => _gotTitleLow = value; }
		[IgnoreDataMember] public HeroineSpawns     spawns { 
			// Writes the row's unitId into the pool on every read, because unitID is not saved and
			// pointMax needs it.
			get 
            {
				_spawns.unitID = unitId;
				return _spawns; 
            }
			set => _spawns = value; 
		}
		[IgnoreDataMember]
		public int      status
        {
            get 
            { 
				return _status; 
            }
			set 
            {
				_status = value;
				// Moves _idx to the table row stored in exchange slot status, so name, unitId and
				// the rest now read that row. status must be a valid index into _exchange.
				_idx = _exchange[_status];
			}
        }
		[IgnoreDataMember] public List<int>    exchange { get => _exchange; }
		[IgnoreDataMember] public int    index { get => dataset.index; }
		[IgnoreDataMember] public string    advId { get => dataset.advId; }
		[IgnoreDataMember] public string    unitId { get => dataset.unitId; }
		[IgnoreDataMember] public string    name { get => dataset.name; }
		[IgnoreDataMember] public string    origin { get => dataset.origin; }
		[IgnoreDataMember] public int       type { get => dataset.type; }
		[IgnoreDataMember] public bool      personalScenario { get => dataset.personalScenario; }
		[IgnoreDataMember] public int       endBorder { get => dataset.endBorder; }
		[IgnoreDataMember] public HeroineUniqueTitles       titleLists { get => dataset.titleLists; }
		[IgnoreDataMember] public List<HeroineResources>    resources { get => dataset.resources; }
		[IgnoreDataMember] public string    iconImage { get => dataset.iconImage; }
		[IgnoreDataMember] public string    listImage { get => dataset.listImage; }
		[IgnoreDataMember] public string    comment { get => dataset.comment; }
		[IgnoreDataMember] public int    mother { get => dataset.mother; }


		//------------ member variable -----------------
		[DataMember] private int	_idx;
		[DataMember] private bool	_joinedAdv;
		[DataMember] private bool	_scenarioSelectable;
		[DataMember] private string	_lastScenario;
		[DataMember] private string	_lastSpawnScenario;
		[DataMember] private int	_love;
		[DataMember] private bool	_gotTitleLow;
		[DataMember] private HeroineSpawns	_spawns;
		[DataMember] private int	_status;
		/// <summary>
		/// Table row indices that status chooses between, copied from the row's exchange list at
		/// construction.
		/// </summary>
		[DataMember] private List<int>	_exchange;




		//------------ Constructor --------------
		public HeroineData()
		{
			_idx					= 0;
			_joinedAdv				= false;
			_scenarioSelectable 	= false;
			_lastScenario			= "";
			_lastSpawnScenario		= "";
			_love					= 0;
			_gotTitleLow			= false;
			_spawns					= new HeroineSpawns();
			_exchange				= new List<int>() { 0, 0, 0 };
			_status					= 0;
		}

		public HeroineData(int i)
		{
			// _idx must be set first, because dataset, read for exchange just below, indexes by
			// it.
			_idx					= i;
			_joinedAdv				= false;
			_scenarioSelectable 	= false;
			_lastScenario			= "";
			_lastSpawnScenario		= "";
			_love					= 0;
			_gotTitleLow			= false;
			_spawns					= new HeroineSpawns();
			_exchange				= new List<int>(dataset.exchange);
			_status					= 0;
		}

		public void Set(HeroineData dat)
		{
			// _idx is copied before the unitID assignment below, which reads dataset through the
			// new index.
			_idx					= dat._idx;
			_joinedAdv				= dat._joinedAdv;
			_scenarioSelectable 	= dat._scenarioSelectable;
			_lastScenario			= dat._lastScenario;
			_lastSpawnScenario		= dat._lastSpawnScenario;
			_love					= dat._love;
			_gotTitleLow			= dat._gotTitleLow;
			// The spawn pool gets its own copy, so the two objects do not share it.
			_spawns					= new HeroineSpawns(dat._spawns);
            _spawns.unitID = dataset.unitId;
			_exchange 				= new List<int>(dat._exchange);
			_status 				= dat._status;
		}

		/// <summary>
		/// Looks up the row for exchange slot n without changing status or _idx.
		/// </summary>
		public HeroineDataSet SetStatusData( int n )
		{
			return LDHeroineDataSet.Instance[_exchange[n]];
		}

	}

	/// <summary>
	/// Set adds one entry per table row in table order, so list position i starts out matching row
	/// i.
	/// </summary>
	[DataContract]
	public class HeroineDataControl : List<HeroineData>
	{
		public HeroineDataControl() { }

		public HeroineDataControl(LDHeroineDataSet da)  { Set(da); }

		public void Set(LDHeroineDataSet da )
		{
			Clear();
			int     l = da.Count;
			for( int i = 0; i < l; i++ )
			{
				Add(new HeroineData(i));
			}

			CDebug.Logx(CDEnum.DATASET,"HeroineDataControl = " + this.Count);
		}

        /// <summary>
        /// 選択肢設定に使うやつ
        /// </summary>
		public List<HeroineData> GetHeroine(bool b = false) 
		{ 
			// The highest mother value is used only as the starting capacity of the result.
			int mo = -1;
			for( int i = 0; i < this.Count; i++ )
			{
				HeroineData dat = this[i];
				if ( mo < dat.mother ) mo = dat.mother;
			}

			List<HeroineData> list = new List<HeroineData>(mo);

            // 全員候補に入れる
            for ( int i = 0;  i < 17; i++ )
            {
                // Only the first 17 entries are scanned, so the list must hold at least 17.
                // Entries with mother -1, the table default, are left out.
                HeroineData dat = this[i];
                if (dat.mother > -1)
                {
                    list.Add(dat);
                }
            }

			return list;
		}




        /// <summary>
        /// 選択肢設定に使うやつ
        /// </summary>
		public List<HeroineData> GetHeroineEnable() 
		{ 
			List<HeroineData> list = new List<HeroineData>();

			for( int i = 0; i < 17; i++ )
			{
				HeroineData dat = this[i];
				// Reading spawns also refreshes its unitID. Only entries whose pool is open are
				// kept, again from the first 17.
				if ( dat.spawns.open == true )
				{
                    list.Add(dat);
				}
			}

			return list;
		}

        /// <summary>
        /// テスト用　加入してるか否か
        /// </summary>
		public List<HeroineData> GetHeroineEnableTest() 
		{ 
			List<HeroineData> list = new List<HeroineData>();

			for( int i = 0; i < this.Count; i++ )
			{
				HeroineData dat = this[i];
                // Unlike the methods above, this scans the whole list and keeps entries that have
                // a mother slot and have joined.
                if (dat.mother > -1)
                {
                    if (dat.joinedAdv == true)
                    {
                        list.Add(dat);
                    }
                }
			}



			return list;
		}

        /// <summary>
        /// 表示確認用　加入してるか否か　番号順に格納
        /// </summary>
		public List<HeroineData> GetHeroineEnableIndex() 
		{ 
			List<HeroineData> list = new List<HeroineData>();

			// Creates 13 null slots so entries can be placed by mother; slots no entry maps to
			// stay null.
			for( int i = 0; i < 13; i++ )
			{
                list.Add(null);
			}


			for( int i = 0; i < 17; i++ )
			{
				HeroineData dat = this[i];
                if (dat.mother > -1)
                {
                    // mother is used as the slot index, so it must be 0 to 12. If two entries
                    // share a mother, the later one wins: entries 5 and 9 both with mother 2 leave
                    // entry 9 in slot 2.
                    list[dat.mother] = dat;
                }
			}


			return list;
		}

        public HeroineData GetAdvIdToHeroineData( string id ) 
		{ 
			// Exchange slot 0 of the matching row, when not -1, redirects to another entry:
			// exchange {4, 5, -1} returns entry 4. Otherwise the row's own index is used.
			var dat = LDHeroineDataSet.Instance.Find(x => x.advId == id);
			if ( dat.exchange[0] != -1)
			{
				return this[dat.exchange[0]];
			}
			else
			{
				return this[dat.index];
			}
		}
	}

	/// <summary>
	/// Six prefix and six suffix title strings, all empty by default.
	/// </summary>
	[DataContract]
	public class HeroineUniqueTitles
	{
		[DataMember] public List<string>  prefix; 
		[DataMember] public List<string>  suffix; 

		public HeroineUniqueTitles()                    
		{
			prefix   = DataSetDef.SetInitialize<string>(6,"");
			suffix   = DataSetDef.SetInitialize<string>(6,"");
		}

		public HeroineUniqueTitles(HeroineUniqueTitles d)  
		{
			prefix   = DataSetDef.ListCopy<string>(d.prefix);
			suffix   = DataSetDef.ListCopy<string>(d.suffix);
		}
    };

	/// <summary>
	/// 各リソースまとめる
	/// </summary>
	[DataContract]
	public class HeroineResources
	{
		/// <summary>
		/// One image name and, by default, three voice entries; each table row holds seven of
		/// these.
		/// </summary>
		[DataMember] public string		images; 
		[DataMember] public List<string>		voices; 
		public HeroineResources()                    
		{
			images		= "";
			voices 		= DataSetDef.SetInitialize<string>(3,"");
		}

		public HeroineResources(HeroineResources d)  
		{
			images		= d.images;
			voices 		= DataSetDef.ListCopy<string>(d.voices);
		}
    };

	/// <summary>
	/// Its name is the key carried by the two CSV hook attributes below, and HeroineData reads rows
	/// through its Instance.
	/// </summary>
	[DataContract]
	public class LDHeroineDataSet : LDDataSetBase<LDHeroineDataSet, HeroineDataSet>
	{


	}


	/// <summary>
	/// The defaults mark an unset row: mother, type, endBorder and all three exchange slots are -1.
	/// The mother &gt; -1 filters skip such a row, and GetAdvIdToHeroineData falls back to its
	/// index.
	/// </summary>
	[DataContract]
	public class HeroineDataSet : DataSetBase
	{
		[DataMember] public int                       index ;
		[DataMember] public string                    advId ;
		[DataMember] public string                    unitId ;
		[DataMember] public string						name;
		[DataMember] public int							mother;
		[DataMember] public string						origin;
		[DataMember] public List<int>					exchange;
		[DataMember] public int						    type;
		[DataMember] public bool						personalScenario;
		[DataMember] public int							endBorder;
		[DataMember] public HeroineUniqueTitles        titleLists;
		[DataMember] public List<HeroineResources>		resources;
		[DataMember] public string						comment;
		[DataMember] public string						iconImage;
		[DataMember] public string						listImage;

		public HeroineDataSet()
		{ 
			index           = 0;
            advId			= "";
            unitId			= "";
            name			= "";
			comment			= "";
			origin			= "";
			type 			= -1;
			personalScenario 	= false;
			endBorder			= -1;
			mother               = -1;
			titleLists			= new HeroineUniqueTitles();
			resources 			= DataSetDef.SetInitialize<HeroineResources>(7);
			exchange 			= DataSetDef.SetInitialize<int>(3, -1);
			iconImage			= "";
			listImage			= "";
		}
		public HeroineDataSet( HeroineDataSet dat ) { Set(dat); }

		/// <summary>
		/// Builds fresh lists and fresh title and resource objects, so this copy can be edited
		/// without changing dat. dat.resources and dat.exchange must be non-null.
		/// </summary>
		public void Set( HeroineDataSet dat )
		{
            index           = dat.index ;
            advId			= dat.advId ;
            unitId			= dat.unitId ;
            name			= dat.name;
			comment			= dat.comment;
			origin			= dat.origin;
			type 			= dat.type;
			personalScenario 	= dat.personalScenario;
			endBorder			= dat.endBorder;
			mother               = dat.mother;
			titleLists			= new HeroineUniqueTitles(dat.titleLists);
			resources 			= new List<HeroineResources>();
			foreach( var item in dat.resources )
			{
				resources.Add( new HeroineResources(item) );
			}
			exchange 			= new List<int>();
			foreach( var item in dat.exchange )
			{
				exchange.Add( item );
			}
			iconImage			= dat.iconImage;
			listImage			= dat.listImage;
		}

	}

	/// <summary>
	/// Checks each raw line before decoding and logs missing required fields. For string input the
	/// returned text always equals the input, because splitting and rejoining on the same separator
	/// rebuilds it.
	/// </summary>
	[CsvPreDecoderEvent("LDHeroineDataSet")]
	public class heroineDataSetPreProcess : CsvPrePostProcessBass
	{
		/// <summary>
		/// Zero-based positions in the split line; column 0 is the marker column tested for '#'.
		/// </summary>
		private const int CONST_INDEX = 1;
		private const int CONST_ADVID = 2;
		private const int CONST_UNITID = 3;
		private const int CONST_NAME = 4;
		private const int CONST_ORIGIN = 5;
		private const int CONST_MOTHER = 6;

		private const int CONST_EXCHANGE_0 = 7;
		private const int CONST_EXCHANGE_1 = 8;
		private const int CONST_EXCHANGE_2 = 9;

		private const int CONST_TYPE = 10;
		private const int CONST_PERSONALSCENARIO = 11;
		private const int CONST_ENDBORDER = 12;

		private const int CONST_TITLELISTS_PREFIX_0 = 13;
		private const int CONST_TITLELISTS_PREFIX_1 = 14;
		private const int CONST_TITLELISTS_PREFIX_2 = 15;
		private const int CONST_TITLELISTS_PREFIX_3 = 16;
		private const int CONST_TITLELISTS_PREFIX_4 = 17;
		private const int CONST_TITLELISTS_PREFIX_5 = 18;

		private const int CONST_TITLELISTS_SUFFIX_0 = 19;
		private const int CONST_TITLELISTS_SUFFIX_1 = 20;
		private const int CONST_TITLELISTS_SUFFIX_2 = 21;
		private const int CONST_TITLELISTS_SUFFIX_3 = 22;
		private const int CONST_TITLELISTS_SUFFIX_4 = 23;
		private const int CONST_TITLELISTS_SUFFIX_5 = 24;

		private const int CONST_ICONIMAGE = 25;
		private const int CONST_LISTIMAGE = 26;

		/// <summary>
		/// One image column per resource: 27 to 33 for resources 0 to 6.
		/// </summary>
		private const int CONST_RESOURCES_0_IMAGES = 27;
		private const int CONST_RESOURCES_1_IMAGES = 28;
		private const int CONST_RESOURCES_2_IMAGES = 29;
		private const int CONST_RESOURCES_3_IMAGES = 30;
		private const int CONST_RESOURCES_4_IMAGES = 31;
		private const int CONST_RESOURCES_5_IMAGES = 32;
		private const int CONST_RESOURCES_6_IMAGES = 33;

		/// <summary>
		/// Voices run three per resource, resource by resource: resource r, voice v sits at 34 + 3r
		/// + v, so resource 6 voice 2 is 54.
		/// </summary>
		private const int CONST_RESOURCES_0_VOICES_0 = 34;
		private const int CONST_RESOURCES_0_VOICES_1 = 35;
		private const int CONST_RESOURCES_0_VOICES_2 = 36;
		private const int CONST_RESOURCES_1_VOICES_0 = 37;
		private const int CONST_RESOURCES_1_VOICES_1 = 38;
		private const int CONST_RESOURCES_1_VOICES_2 = 39;
		private const int CONST_RESOURCES_2_VOICES_0 = 40;
		private const int CONST_RESOURCES_2_VOICES_1 = 41;
		private const int CONST_RESOURCES_2_VOICES_2 = 42;
		private const int CONST_RESOURCES_3_VOICES_0 = 43;
		private const int CONST_RESOURCES_3_VOICES_1 = 44;
		private const int CONST_RESOURCES_3_VOICES_2 = 45;
		private const int CONST_RESOURCES_4_VOICES_0 = 46;
		private const int CONST_RESOURCES_4_VOICES_1 = 47;
		private const int CONST_RESOURCES_4_VOICES_2 = 48;
		private const int CONST_RESOURCES_5_VOICES_0 = 49;
		private const int CONST_RESOURCES_5_VOICES_1 = 50;
		private const int CONST_RESOURCES_5_VOICES_2 = 51;
		private const int CONST_RESOURCES_6_VOICES_0 = 52;
		private const int CONST_RESOURCES_6_VOICES_1 = 53;
		private const int CONST_RESOURCES_6_VOICES_2 = 54;

		/// <summary>
		/// Filled with the failing row's index, advId and name columns.
		/// </summary>
		private string errStr = "<color=red>エラー　_id = {0}    _ident = {1}    _name = {2}</color>";

		public override object OnProcess(object obj, char spliter)
		{
			var str = obj as string;

			List<string>	lstr = new List<string>();
			List<string>	errlog = new List<string>();

			var org = str;

			//----------------------
			// 行全体
			// #で始まる行はスルー
			if (!string.IsNullOrEmpty(str))
			{
				lstr.AddRange(str.Split(spliter));

				// Checks run unless column 0 contains '#' anywhere, not only at its start. A
				// checked row needs at least 11 columns, or the indexing below throws.
				if ( string.IsNullOrEmpty(lstr[0]) == true || lstr[0].IndexOf("#") == -1 )
				{
					// The header goes in first, so a count above 1 means at least one field check
					// failed.
					errlog.Add( string.Format(errStr, lstr[CONST_INDEX], lstr[CONST_ADVID], lstr[CONST_NAME]) );

					if ( string.IsNullOrEmpty( lstr[CONST_ADVID] ) == true )
						errlog.Add("　　　　<color=yellow>_idが空白です</color>");
					if ( string.IsNullOrEmpty( lstr[CONST_ORIGIN] ) == true )
						errlog.Add("　　　　<color=yellow>_originが空白です</color>");
					if ( string.IsNullOrEmpty( lstr[CONST_EXCHANGE_0] ) == true )
						errlog.Add("　　　　<color=yellow>_exchange:0が空白です</color>");
					if ( string.IsNullOrEmpty( lstr[CONST_TYPE] ) == true )
						errlog.Add("　　　　<color=yellow>_typeが空白です</color>");
				}

				//----------------------
				if ( errlog.Count > 1 )
				{
					// Logs the header with each missing-field message; a row with no missing field
					// logs nothing.
					foreach (var log in errlog)
					{
						Debug.Log(log);
					}
				}
				else
				{
					org = string.Join(spliter.ToString(), lstr.ToArray());
				}
			}
			return org;
		}

	}



	/// <summary>
	/// Passes the decoded row through unchanged, or null when obj is not a HeroineDataSet.
	/// </summary>
	[CsvPostDecoderEvent("LDHeroineDataSet")]
	public class HeroineDataSetProcess : CsvPrePostProcessBass
	{
		public override object OnProcess(object obj, char spliter)
		{
			var		dat = obj as HeroineDataSet;

			return dat;
		}

	}


}
