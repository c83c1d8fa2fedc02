/*
 * Holds one division: a fixed row of unit slots whose entries (divs) are indices into the shared
 * player or enemy unit list, chosen by dominion, plus serialized leader, assist, tactics, force,
 * progress and targeting settings. Slot lookups go through the unit property and CheckUnit, and
 * leader, assistUnitPosition[0] and tactics.user are all slot numbers, so RemoveUnit,
 * ExchangeUnit, SwitchUnit and ShiftDivs move or clear them together with divs. Battle code calls
 * in here to sum stats, apply damage through the side's shared barrier, choose targets with cover
 * and area rules, attach tactics skills and hand out experience. Per-battle scratch values live in
 * the non-serialized work object, which Set and Init(0 or 1) replace with a fresh one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using DataSet;
using SkillConfig;
using UnityEngine;
using static UserDataSet;
using static SkillConfig.SkillBase;

namespace DataSet
{
    /// <summary>
    /// Only fields marked DataMember are serialized. The public properties are IgnoreDataMember
    /// wrappers, and most getters clamp or default the field and store the result back, so a read
    /// normalizes what the next serialization writes.
    /// </summary>
    [DataContract]
    public class DivisionData : DataSetBase
    {
        /// <summary>
        /// Identifies this division within its side. enemyDivision uses it as a position in
        /// enemyDivisionsDS, and the attacker searches (attdd.FindIndex) match divisions by it.
        /// </summary>
        [DataMember]
        private int          _index;
        /// <summary>
        /// GetLeaderUnit reads this raw field and picks the player unit list when it contains "p",
        /// the enemy list otherwise.
        /// </summary>
        [DataMember]
        private string       _id;
        /// <summary>
        /// Display name; ResetUnique overwrites it directly, bypassing the unique getter.
        /// </summary>
        [DataMember]
        private string       _unique;
        /// <summary>
        /// Slot number (into divs) of the leader, or NONINDEX when there is none.
        /// </summary>
        [DataMember]
        private int          _leader;
        /// <summary>
        /// Placement of the division; the literal -1 marks it unplaced for IsPosition,
        /// IsPositionEnable and AddInvasionRate.
        /// </summary>
        [DataMember]
        private int          _position;
        [DataMember]
        private int          _reinforcements;
        /// <summary>
        /// GetTargetInDivision casts this to ENUM_DIVISIONDATA_TARGET as the targeting mode.
        /// SetSelectTargetComand packs a chosen division and slot into bits 8 to 23, above the low
        /// byte.
        /// </summary>
        [DataMember]
        private int          _target;
        /// <summary>
        /// 0 means the player side; PLAYER, ENEMY, DOMINIONS and the choice of unit list all derive
        /// from it.
        /// </summary>
        [DataMember]
        private int          _dominion;
        /// <summary>
        /// One entry per slot: the index of the occupying unit in the player or enemy unit list, or
        /// NONINDEX for an empty slot.
        /// </summary>
        [DataMember]
        private List<int>    _divs;
        [DataMember]
        private int          _force;
        /// <summary>
        /// Invasion progress, raised by AddInvasionRate and halved, reset or maxed by the other
        /// InvasionRate methods.
        /// </summary>
        [DataMember]
        private int          _progress;
        [DataMember]
        private int          _alignment;
        [DataMember]
        private int          _strategy;
        [DataMember]
        private int          _state;
        [DataMember]
        private bool         _stage;
        [DataMember]
        private bool         _enable;
        [DataMember]
        private List<string> _image1;
        /// <summary>
        /// Element 0 is the slot of the assist unit; for an enemy division with an enemyDivision
        /// record the getter recomputes it on every read.
        /// </summary>
        [DataMember]
        private List<int>    _assistUnitPosition;
        /// <summary>
        /// Null after Init; the tactics getter creates an empty TacticalData on first read.
        /// </summary>
        [DataMember]
        private TacticalData _tactics;
        /// <summary>
        /// Battle scratch data, not serialized. DataContract deserialization does not run
        /// constructors, so after loading this is null until the work getter creates one.
        /// </summary>
        [IgnoreDataMember]
        private BattleSkillWork _work;

        /// <summary>
        /// The enemy-side configuration record for this division, found by position index in
        /// enemyDivisionsDS. It is null for non-enemy divisions, or when index is past the end of
        /// that list.
        /// </summary>
        [IgnoreDataMember]
        public  DivisionDataSet enemyDivision => ENEMY && this.enemyDivisionsDS != null && this.enemyDivisionsDS.Count > this.index ? this.enemyDivisionsDS[this.index] : null;

        [IgnoreDataMember]
        public int index
        {
            // Clamps into NONINDEX..MAXINDEX and writes the clamped value back, so an out-of-range
            // stored index is corrected the first time it is read.
            get => this._index = Math.Min(DataSetDef.MAXINDEX, Math.Max(DataSetDef.NONINDEX, this._index));
            set => this._index = value;
        }

        [IgnoreDataMember]
        public string id
        {
            get
            {
                // A null id is replaced with DataSetDef.NULL and stored, so later reads and
                // serialization see the replacement.
                string _s = this._id ?? DataSetDef.NULL;
                string ret = _s;
                this._id = _s;
                return ret;
            }
            set => this._id = value;
        }
        [IgnoreDataMember]
        public string unique
        {
            // Null becomes DataSetDef.NULL; otherwise the CheckStr result is stored in place of
            // the raw string.
            get => this._unique = this._unique == null ? DataSetDef.NULL : DataSetDef.CheckStr(this._unique);
            set => this._unique = value;
        }
        [IgnoreDataMember]
        public int leader
        {
            // Clamped like the other numeric getters; IsLeader and GetLeaderUnit read the raw
            // field, not this getter.
            get => this._leader = Math.Min(DataSetDef.MAX_DIVISIONDATA_LEADER,
                                           Math.Max(DataSetDef.NON_DIVISIONDATA_LEADER, this._leader));
            set => this._leader = value;
        }
        [IgnoreDataMember]
        public int position
        {
            get => this._position;
            set => this._position = value;
        }
        [IgnoreDataMember]
        public bool IsPosition => this._position != -1;
        /// <summary>
        /// True when placed, or when the division is disabled, so a disabled division passes
        /// regardless of its position.
        /// </summary>
        [IgnoreDataMember]
        public bool IsPositionEnable => this._position != -1 || !this._enable;

        /// <summary>
        /// Compares the unclamped field with the literal -1, not with NONINDEX.
        /// </summary>
        [IgnoreDataMember]
        public bool IsLeader => this._leader != -1;

        [IgnoreDataMember]
        public int reinforcements
        {
            get => this._reinforcements = Math.Min(DataSetDef.MAX_DIVISIONDATA_REINFORCEMENTS,
                                                   Math.Max(DataSetDef.MIN_DIVISIONDATA_REINFORCEMENTS,
                                                            this._reinforcements));
            set => this._reinforcements = value;
        }
        [IgnoreDataMember]
        public int target
        {
            // SetSelectTargetComand updates this property with compound assignments, so each step
            // reads through this clamp. A packed selection survives only if
            // MAX_DIVISIONDATA_TARGET admits it.
            get => this._target = Math.Min(DataSetDef.MAX_DIVISIONDATA_TARGET, Math.Max(DataSetDef.MIN_DIVISIONDATA_TARGET, this._target));
            set => this._target = value;
        }
        [IgnoreDataMember]
        public int dominion
        {
            get => this._dominion = Math.Min(DataSetDef.MAX_DOMINION, Math.Max(DataSetDef.MIN_DOMINION, this._dominion));
            set => this._dominion = value;
        }
        [IgnoreDataMember]
        public  List<UnitData> unit
        {
            // Builds a new list on every read, one entry per slot, so loops that index
            // this.unit[i] rebuild it on each access. Slot entries are resolved by list position
            // in the player or enemy list, so the code relies on a unit's index matching its
            // position there.
            get
            {
                List<UnitData> ret = new List<UnitData>();
                List<UnitData> _unitD = this.ENEMY ? unitD.enemy : unitD.player;
                for (var i = 0; i < DataSetDef.DIVISIONDATASET_DIVS; i++)
                {
                    // Empty slots and indices past the end of the list yield null instead of
                    // throwing, which keeps every returned entry aligned with its slot number.
                    if (this.divs[i] > DataSetDef.NONINDEX && this.divs[i] < _unitD.Count)
                    {
                        ret.Add(_unitD[this.divs[i]]);
                    }
                    else
                    {
                        ret.Add(null);
                    }
                }
                return ret;
            }
        }
        [IgnoreDataMember]
        public  List<int> divs
        {
            get
            {
                // Passes the stored list through DataSetDef.SetList with the slot count and
                // NONINDEX and keeps the result. Writes through divs[i] therefore land in the
                // stored list.
                this._divs = DataSetDef.SetList(this._divs, DataSetDef.DIVISIONDATASET_DIVS, DataSetDef.NONINDEX);
                return this._divs;
            }
            set => this._divs                       = value;
        }
        [IgnoreDataMember]
        public int force
        {
            get => this._force = Math.Min(DataSetDef.MAX_DIVISIONDATA_FORCE, Math.Max(DataSetDef.MIN_DIVISIONDATA_FORCE, this._force));
            set => this._force = value;
        }
        [IgnoreDataMember]
        public int progress
        {
            get => this._progress = Math.Min(DataSetDef.MAX_DIVISIONDATA_PROGRESS,
                                             Math.Max(DataSetDef.MIN_DIVISIONDATA_PROGRESS, this._progress));
            set => this._progress = value;
        }
        /// <summary>
        /// Taken from the leader unit's unitDatas. The value is -1 when there is no valid leader,
        /// which GetLeaderPolicyBonus and GetLeaderAlignmentBonusRate treat as no bonus.
        /// </summary>
        [IgnoreDataMember]
        public int policy     => this.LEADER == null ? -1 : this.LEADER.unitDatas.policy;
        [IgnoreDataMember]
        public int alignment  => this.LEADER == null ? -1 : this.LEADER.unitDatas.alignment;
        [IgnoreDataMember]
        public int strategy
        {
            get => this._strategy = Math.Min(DataSetDef.MAX_DIVISIONDATA_STRATEGY,
                                             Math.Max(DataSetDef.MIN_DIVISIONDATA_STRATEGY, this._strategy));
            set => this._strategy = value;
        }
        [IgnoreDataMember]
        public int state
        {
            get => this._state = Math.Min(DataSetDef.MAX_DIVISIONDATA_STATE,
                                          Math.Max(DataSetDef.MIN_DIVISIONDATA_STATE, this._state));
            set => this._state = value;
        }
        [IgnoreDataMember]
        public bool stage
        {
            get => this._stage;
            set => this._stage = value;
        }
        [IgnoreDataMember]
        public bool enable
        {
            get => this._enable;
            set => this._enable = value;
        }
        [IgnoreDataMember]
        public List<string> image1
        {
            get => this._image1 = DataSetDef.SetList(this._image1, DataSetDef.DIVISIONDATASET_IMAGE1, DataSetDef.NULL);
            set => this._image1 = value;
        }
        [IgnoreDataMember]
        public List<int> assistUnitPosition
        {
            get
            {
                // Normalized and stored first, so player divisions keep whatever
                // SetAssistUnitPosition, ExchangeUnit or ShiftDivs wrote.
                this._assistUnitPosition = DataSetDef.SetList(this._assistUnitPosition, DataSetDef.DIVISIONDATA_ASSISTUNIT, DataSetDef.NONINDEX);
                // For an enemy division the stored value is discarded and rebuilt from
                // enemyDivision. If useAssist is 1, the assist slot is the configured leader
                // shifted by work.shiftCount and wrapped once past the slot count; otherwise it is
                // NONINDEX. With 6 slots, leader 4 and shiftCount 3 give 7, wrapped to 1. Writes
                // to element 0 do not last for such divisions, which is why ShiftDivs leaves them
                // alone.
                if (this.enemyDivision != null)
                {
                    this._assistUnitPosition = new List<int> { this.enemyDivision.useAssist == 1 ? this.enemyDivision.leader + this.work.shiftCount >= DataSetDef.DIVISIONDATASET_DIVS ? this.enemyDivision.leader + this.work.shiftCount - DataSetDef.DIVISIONDATASET_DIVS : this.enemyDivision.leader + this.work.shiftCount : DataSetDef.NONINDEX };
                }

                return this._assistUnitPosition;
            }
            set => this._assistUnitPosition = value;
        }
        [IgnoreDataMember]
        public List<SkillData> assist
        {
            get
            {
                // Concatenates the assist skill lists of the units at each valid assist slot; the
                // list is empty when no assist slot holds a unit.
                List<SkillData> retval = new List<SkillData>();
                for (var i = 0; i < this.assistUnitPosition.Count; i++)
                {
                    if (this.CheckUnit(this.assistUnitPosition[i]))
                    {
                        // Looks the unit up again in the side's list through its index rather than
                        // using the slot entry itself.
                        retval.AddRange(this.ENEMY
                                            ? unitD.enemy[this.unit[this.assistUnitPosition[i]].index].assist
                                            : unitD.player[this.unit[this.assistUnitPosition[i]].index].assist);
                    }
                }

                return retval;
            }
        }
        [IgnoreDataMember]
        public TacticalData tactics
        {
            get
            {
                // Creates and stores an empty TacticalData when the field is null, so callers can
                // write tactics.user, timing and the rest without a null check.
                TacticalData retval;
                TacticalData _object = this._tactics ?? new TacticalData();
                retval       = _object;
                this._tactics = _object;
                return retval;
            }
            set => this._tactics = value;
        }
        [IgnoreDataMember]
        public BattleSkillWork work
        {
            get
            {
                // Same lazy creation for the battle scratch object, which is also how it reappears
                // after deserialization.
                BattleSkillWork retval;
                BattleSkillWork _object = this._work ?? new BattleSkillWork();
                retval       = _object;
                this._work   = _object;
                return retval;
            }
            set => this._work = value;
        }
        [IgnoreDataMember]
        public  int       land                  { get { int ret = 0; if (this.leader != -1 && this.LEADER != null) { ret = this.LEADER.GetLandType(); } return ret; } }
        [IgnoreDataMember]
        public UnitData   LEADER                => !this.CheckUnit(this.leader) ? null : this.unit[this.leader];
        [IgnoreDataMember]
        public bool       ALIVELEADER           => this.CheckAlive(this.leader);
        [IgnoreDataMember]
        public bool       DEATHALL              { get { int cntUnit = this.CheckUnit();  if (cntUnit > 0 && this.CheckDeath() == cntUnit) { return true; } return false; } }
        [IgnoreDataMember]
        public bool       DEATHLEADER           => this.CheckDeath(this.leader);
        [IgnoreDataMember]
        public bool       ENABLE                { get { if (this.CheckUnit() <= 0 || this.DEATHALL) { return false; } return true; } }
        [IgnoreDataMember]
        public bool       PLAYER                => this.dominion != 0 ? false : true;
        [IgnoreDataMember]
        public bool       ENEMY                 => this.dominion > 0 ? true : false;
        [IgnoreDataMember]
        public int        DOMINIONS             => !this.PLAYER ? 1 : 0;
        [IgnoreDataMember]
        public List<UnitData> UNITDATA          => !this.PLAYER ? unitD.enemy : unitD.player;
        [IgnoreDataMember]
        public List<int>  TOTALP010             
        {
            // Resets work.CalcP010 to two zeros, then adds each living unit's CalcP010 into it
            // element by element. The returned list is work's own list, so the next read
            // overwrites it.
            get {
                DataSetDef.SetList2Val(work.CalcP010, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0, 0);
                List<UnitData> au = GetAliveUnitData();
                for (int au_cnt = 0; au_cnt < au.Count; au_cnt++) {
                    work.CalcP010 = DataSetDef.SetList2List(work.CalcP010, au[au_cnt].work.CalcP010, DataSetDef.ENUM_SETPOWVAL.加算);
                }
            return work.CalcP010;
            }
        }
        [IgnoreDataMember]
        public int POW                          => this.GetUnitData().Sum(a => a.POW);
        [IgnoreDataMember]
        public int POWALIVE                     => this.GetAliveUnitData().Sum(a => a.POW);
        [IgnoreDataMember]
        public int DEF                          => this.GetUnitData().Sum(a => a.DEF);
        [IgnoreDataMember]
        public int DEFALIVE                     => this.GetAliveUnitData().Sum(a => a.DEF);
        [IgnoreDataMember]
        public int SPD                          => this.GetUnitData().Sum(a => a.SPD);
        [IgnoreDataMember]
        public int SPDALIVE                     => this.GetAliveUnitData().Sum(a => a.SPD);
        [IgnoreDataMember]
        public int WIS                          => this.GetUnitData().Sum(a => a.WIS);
        [IgnoreDataMember]
        public int WISALIVE                     => this.GetAliveUnitData().Sum(a => a.work.permanentStatus.wis);
        [IgnoreDataMember]
        public int HP                           => this.GetUnitData().Sum(a => a.HP);
        [IgnoreDataMember]
        public int HPALIVE                      => this.GetAliveUnitData().Sum(a => a.HP);
        [IgnoreDataMember]
        public int MAXHP                        => this.GetUnitData().Sum(a => a.MAXHP);
        [IgnoreDataMember]
        public int MAXHPALIVE                   => this.GetAliveUnitData().Sum(a => a.MAXHP);
        [IgnoreDataMember]
        public int MAXHPBATTLE                  => this.GetUnitData().Sum(a => a.MAXHPBATTLE);
        [IgnoreDataMember]
        public int MAXHPALIVEBATTLE             => this.GetAliveUnitData().Sum(a => a.MAXHPBATTLE);
        [IgnoreDataMember]
        public List<int>  STATUS
        {
            get
            {
                // Six running totals over every occupied slot, dead units included, in the order
                // POW, DEF, SPD, WIS, HP, MAXHPBATTLE. DIVISIONDATA_STATUS must be at least 6 for
                // these indices.
                List<int> ret = DataSetDef.SetInitialize(DataSetDef.DIVISIONDATA_STATUS, 0);
                List<UnitData> a = GetUnitData();
                for (int i = 0; i < a.Count; i++)
                {
                    ret[0] += a[i].POW;
                    ret[1] += a[i].DEF;
                    ret[2] += a[i].SPD;
                    ret[3] += a[i].WIS;
                    ret[4] += a[i].HP;
                    ret[5] += a[i].MAXHPBATTLE;
                }
                return ret;
            }
        }
        [IgnoreDataMember]
        public  List<int>  STATUSALIVE
        {
            get
            {
                // The same six totals, restricted to living units.
                List<int> ret = DataSetDef.SetInitialize(DataSetDef.DIVISIONDATA_STATUS, 0);
                List<UnitData> a   = this.GetAliveUnitData();
                for (int i = 0; i < a.Count; i++)
                {
                    UnitData u = a[i];
                    ret[0] += u.POW;
                    ret[1] += u.DEF;
                    ret[2] += u.SPD;
                    ret[3] += u.WIS;
                    ret[4] += u.HP;
                    ret[5] += u.MAXHPBATTLE;
                }
                return ret;
            }
        }
        [IgnoreDataMember]
        public UnitData   ASSISTUNIT            => this.assistUnitPosition[0] <= DataSetDef.NONINDEX || this.assistUnitPosition[0] >= DataSetDef.DIVISIONDATASET_DIVS ? null : this.unit[this.assistUnitPosition[0]];
        [IgnoreDataMember]
        public bool       ALIVEASSISTUNIT
        {
            get
            {
                // True only for an assist unit that exists and is not dead.
                UnitData a = this.ASSISTUNIT;
                return a != null && !a.DEATH;
            }
        }
        [IgnoreDataMember]
        public int        LEVELTOTAL
        {
            get
            {
                // Sums LEVEL over occupied slots, dead units included.
                int ret = 0;
                for (int i = 0; i < divs.Count; i++)
                {
                    if (this.CheckUnit(i)) { ret += unit[i].LEVEL; }
                }

                return ret;
            }
        }
        [IgnoreDataMember]
        public int LEVELAVERAGE           => this.LEVELTOTAL / this.CheckUnit();
        [IgnoreDataMember]
        public int LEVELAVERAGEBARRIER    => this.LEVELTOTAL / this.divs.Count;
        [IgnoreDataMember]
        public int WININGS { get { UnitData u = unit[this.MAXCOSTINDEX]; return u.MAXHP * u.cost / 20; } }
        [IgnoreDataMember]
        public int MAXCOST                => this.GetUnitData().Max(a => a.cost);
        [IgnoreDataMember]
        public int MAXCOSTALIVE { get {
            int retidx = DataSetDef.NONINDEX;
            int cost = 0;
            for (int i = 0; i < this.unit.Count; i++) {
                if (! this.CheckAlive(i)) { continue; }
                if (this.unit[i].cost > cost) { retidx = i; cost = this.unit[i].cost; }
            }
            return retidx; } }
        [IgnoreDataMember]
        public int MAXCOSTINDEX { get {
            int retidx = DataSetDef.NONINDEX;
            int cost = 0;
            for (int i = 0; i < this.unit.Count; i++) {
                if (! this.CheckUnit(i)) { continue; }
                if (this.unit[i].cost > cost) { retidx = i; cost = this.unit[i].cost; }
            }
            return retidx; } }
        [IgnoreDataMember]
        public int MAXCOSTALIVEINDEX { get {
            int retidx = DataSetDef.NONINDEX;
            int cost = 0;
            for (int i = 0; i < this.unit.Count; i++) {
                if (! this.CheckAlive(i)) { continue; }
                if (this.unit[i].cost > cost) { retidx = i; cost = this.unit[i].cost; }
            }
            return retidx; } }

        /// <summary>
        /// A new division starts fully reset through Init(0).
        /// </summary>
        public DivisionData()
        {
            this.Init();
        }
        public void Init()
        {
            this.Init(0);
        }
        /// <summary>
        /// sw 0 resets everything. sw 1 empties the slots and resets battle settings but keeps
        /// index, id, unique, dominion and enable; RemoveUnit and Reset use this when a division
        /// becomes empty. Any larger sw changes nothing.
        /// </summary>
        public void Init(int sw)
        {
            if (sw <= 1)
            {
                this._leader             = DataSetDef.NONINDEX;
                this._position           = DataSetDef.NONINDEX;
                this._reinforcements     = DataSetDef.MIN_DIVISIONDATA_REINFORCEMENTS;
                this._target             = DataSetDef.MIN_DIVISIONDATA_TARGET;
                this._divs               = DataSetDef.SetInitialize(DataSetDef.DIVISIONDATASET_DIVS, DataSetDef.NONINDEX);
                this._force              = DataSetDef.MIN_DIVISIONDATA_FORCE;
                this._progress           = DataSetDef.MIN_DIVISIONDATA_PROGRESS;
                this._strategy           = DataSetDef.MIN_DIVISIONDATA_STRATEGY;
                this._state              = DataSetDef.MIN_DIVISIONDATA_STATE;
                this._stage              = false;
                this._image1             = DataSetDef.SetInitialize(DataSetDef.DIVISIONDATASET_IMAGE1, DataSetDef.NULL);
                this._assistUnitPosition = DataSetDef.SetInitialize(DataSetDef.DIVISIONDATA_ASSISTUNIT, DataSetDef.NONINDEX);
                this._tactics            = null;
                // A fresh work object drops all battle scratch state.
                this._work               = new BattleSkillWork();
            }
            if (sw == 0)
            {
                this._index = DataSetDef.NONINDEX;
                this._id    = DataSetDef.NULL;
                this._unique = DataSetDef.NULL;
                this._dominion = DataSetDef.MIN_DOMINION;
                this._enable     = false;
            }
        }

        public DivisionData(DivisionData dat)
        {
            this.Set(dat);
        }
        /// <summary>
        /// Copies through dat's getters, so copied values arrive clamped, and dat's own fields are
        /// normalized as a side effect.
        /// </summary>
        public void Set(DivisionData dat)
        {
            this._index              = dat.index;
            this._id                 = dat.id;
            this._unique             = dat.unique;
            this._leader             = dat.leader;
            this._position           = dat.position;
            this._reinforcements     = dat.reinforcements;
            this._target             = dat.target;
            this._dominion           = dat.dominion;
            // Lists are copied, so edits to one division's slots do not affect the other.
            this._divs               = DataSetDef.ListCopy(dat.divs);
            this._force              = dat.force;
            this._progress           = dat.progress;
            this._strategy           = dat.strategy;
            this._state              = dat.state;
            this._stage              = dat.stage;
            this._enable             = dat.enable;
            this._image1             = DataSetDef.ListCopy(dat.image1);
            this._assistUnitPosition = DataSetDef.ListCopy(dat.assistUnitPosition);
            // tactics is assigned by reference, so both divisions share one TacticalData until one
            // of them replaces it; work is not copied and starts fresh.
            this._tactics            = dat.tactics;
            this._work               = new BattleSkillWork();
        }
        /// <summary>
        /// Counts the slots that pass CheckUnit(idx).
        /// </summary>
        public int CheckUnit()
        {
            int ret = 0;
            for (int i = 0; i < this.divs.Count; i++)
            {
                if (this.CheckUnit(i)) { ret++; }
            }
            return ret;
        }
        /// <summary>
        /// A slot is valid only when it is in range, holds a non-null unit, and that unit's index
        /// is set and inside the side's UNITDATA list. Most slot accesses in this class are guarded
        /// by it.
        /// </summary>
        public bool CheckUnit(int idx)
        {
            if (idx <= DataSetDef.NONINDEX || idx >= this.unit.Count || this.unit[idx] == null || this.unit[idx].index == DataSetDef.NONINDEX || this.unit[idx].index >= this.UNITDATA.Count)
            {
                return false;
            }
            return true;
        }
        public int CheckAlive()
        {
            int ret = 0;
            for (int i = 0; i < this.divs.Count; i++)
            {
                if (this.CheckAlive(i)) { ret++; }
            }
            return ret;
        }
        /// <summary>
        /// Valid and not dead. CheckDeath below means valid and dead, so an empty slot counts as
        /// neither alive nor dead.
        /// </summary>
        public bool CheckAlive(int idx)
        {
            if (!this.CheckUnit(idx) || this.unit[idx].DEATH) { return false; }
            return true;
        }
        public int CheckDeath()
        {
            int ret = 0;
            for (int i = 0; i < this.divs.Count; i++) { ret = this.CheckDeath(i) ? ret + 1 : ret; }
            return ret;
        }
        public bool CheckDeath(int idx)
        {
            if (!this.CheckUnit(idx) || !this.unit[idx].DEATH) { return false; }
            return true;
        }
        /// <summary>
        /// Returns the living units in slot order; GetUnitData below keeps the dead ones too. Both
        /// return the UnitData objects themselves, so changes made through the result affect the
        /// units.
        /// </summary>
        public List<UnitData> GetAliveUnitData()
        {
            List<UnitData> e = new List<UnitData>();
            for (int i = 0; i < this.divs.Count; i++)
            {
                if (this.CheckAlive(i)) { e.Add(this.unit[i]); }
            }
            return e;
        }
        public List<UnitData> GetUnitData()
        {
            List<UnitData> e = new List<UnitData>();
            for (int i = 0; i < this.divs.Count; i++)
            {
                if (this.CheckUnit(i)) { e.Add(this.unit[i]); }
            }
            return e;
        }
        public int GetUnitLocation(UnitData ud) { return this.GetUnitLocation(ud.index); }
        /// <summary>
        /// Scans divs for the given unit index and returns its slot, or NONINDEX when the unit is
        /// not in this division. GetDivsIndex gives the same answer by iterating divs.Count.
        /// </summary>
        public int GetUnitLocation(int unitIndex)
        {
            int no = 0;
            for (; no < DataSetDef.DIVISIONDATASET_DIVS; no++)
            {
                if (this.divs[no] == unitIndex) { break; }
            }
            if (no >= DataSetDef.DIVISIONDATASET_DIVS) {
                return DataSetDef.NONINDEX;
            }
            return no;
        }
        public int GetDivsIndex(int unitIndex)
        {
            int ret = DataSetDef.NONINDEX;
            for (int i = 0; i < this.divs.Count; i++)
            {
                if (this.divs[i] == unitIndex) {
                    ret = i;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// A division counts as formed once it has a leader.
        /// </summary>
        public bool CheckDivision() { return this.leader != DataSetDef.NONINDEX ? true : false; }
        /// <summary>
        /// 0 for the player; for other divisions, the dominion stored in enemyDivision.
        /// </summary>
        public int GetDominion()
        {
            if (!this.PLAYER) { return this.enemyDivision.dominion; }
            return 0;
        }
        /// <summary>
        /// FullBTL raises the battle maximum before refilling, while Full below clears the battle
        /// maximum first, so the two refill against different caps.
        /// </summary>
        public void FullBTL(int idx)
        {
            if (this.CheckUnit(idx))
            {
                this.unit[idx].hp.SetBattleMax();
                this.unit[idx].hp.Full();
            }
        }
        public void FullAllBTL()
        {
            for (int i = 0; i < this.divs.Count; i++)
            {
                this.FullBTL(i);
            }
        }
        public void Full(int idx)
        {
            if (this.CheckUnit(idx))
            {
                this.unit[idx].hp.ClearBattleMax();
                this.unit[idx].hp.Full();
            }
        }
        public void FullAll()
        {
            for (int i = 0; i < this.divs.Count; i++)
            {
                this.Full(i);
            }
        }
        /// <summary>
        /// Units at 0 HP or below are set by SetNow1 here, and by SetNow0 in HP0All; others are
        /// untouched.
        /// </summary>
        public void HP1All()
        {
            List<UnitData> lu = GetUnitData();
            for (int lu_cnt = 0; lu_cnt < lu.Count; lu_cnt++) {
                if (lu[lu_cnt].HP <= 0) {
                    lu[lu_cnt].hp.SetNow1();
                }
            }
        }

        public void HP0All()
        {
            List<UnitData> lu = GetUnitData();
            for (int lu_cnt = 0; lu_cnt < lu.Count; lu_cnt++) {
                if (lu[lu_cnt].HP <= 0) {
                    lu[lu_cnt].hp.SetNow0();
                }
            }
        }

        public void ClearForce()
        {
            this.force = DataSetDef.MIN_DIVISIONDATA_FORCE;
        }
        /// <summary>
        /// Scales the restart force by the sum of both difficulty values; the stored result is only
        /// clamped when force is next read.
        /// </summary>
        public void RestartForce()
        {
            this.force = DataSetDef.RESTART_FORCE * (gameD.difficulty + gameD.difficulty2);
        }
        /// <summary>
        /// Adds FORCE_TURN_RECOVERY to the clamped current force; a result above the maximum is
        /// clamped on the next read.
        /// </summary>
        public void TurnRecoveryForce()
        {
            CDebug.Logx(CDEnum.DATASET, "TurnRecoveryForce()  start force = " + force);
            this.force += DataSetDef.FORCE_TURN_RECOVERY;
            CDebug.Logx(CDEnum.DATASET, "TurnRecoveryForce()  end force = " + force);
        }

        /// <summary>
        /// Applies damage to slot idx through the defending side's shared barrier in divisionF and
        /// returns the part the barrier absorbed. With barrier 30, damage 50 absorbs 30, takes 20
        /// from HP and empties the barrier; damage 20 absorbs 20, leaves barrier 10 and leaves HP
        /// untouched. Zero or negative damage skips the barrier and is subtracted directly, so a
        /// negative value heals.
        /// </summary>
        public int SubHP(int idx, int damage, List<DivisionData> ddlst)
        {
            int ret     = 0;
            // Side 0 is the player; any other dominion uses the barrier at index 1.
            int defside = this.dominion == 0 ? 0 : 1;
            if (damage > 0)
            {
                CDebug.Logx(CDEnum.DATASET, "ダメージ.SubHP(" + idx + ", " + damage + ")");
                if (divisionF[defside].barrier < damage)
                {
                    ret = divisionF[defside].barrier;
                    this.unit[idx].hp.now -= damage - this.divisionF[defside].barrier;
                    divisionF[defside].barrier = 0;
                    // On death, the unit's granted effects are withdrawn from its division, and
                    // every division in ddlst drops assist actives. This runs only when damage got
                    // past the barrier.
                    if (this.unit[idx].DEATH)
                    {
                        this.RemoveDeathUnitSkill(this.unit[idx].index, -1);
                        this.DelNoAssistActive(ddlst);
                    }
                }
                else
                {
                    ret = damage;
                    this.divisionF[defside].barrier -= damage;
                }
            }
            else
            {
                CDebug.Logx(CDEnum.DATASET, "回復.SubHP(" + idx + ", " + damage + ")");
                this.unit[idx].hp.now -= damage;
            }
            return ret;
        }
        /// <summary>
        /// Same barrier split as SubHP, but HP loss goes through hp.Sub1 and there is no death
        /// cleanup.
        /// </summary>
        public int Sub1HP(int idx, int damage)
        {
            int ret = 0;
            int defside = this.dominion == 0 ? 0 : 1;
            CDebug.Logx(CDEnum.DATASET, "idx=" + idx + " / damage=" + damage);
            CDebug.Logx(CDEnum.DATASET, "unit[idx]=" + this.unit[idx].unique);
            if (damage > 0)
            {
                if (this.divisionF[defside].barrier < damage)
                {
                    ret                        = this.divisionF[defside].barrier;
                    this.unit[idx].hp.Sub1(damage - this.divisionF[defside].barrier);
                    this.divisionF[defside].barrier = 0;
                }
                else
                {
                    ret                        =  damage;
                    this.divisionF[defside].barrier -= damage;
                }
            }
            else
            {
                this.unit[idx].hp.now -= damage;
            }

            CDebug.Logx(CDEnum.DATASET, "ret=" + ret);
            return ret;
        }
        /// <summary>
        /// Fans out to every listed division. The parameterless form asks each occupied unit's
        /// skill list to drop assist actives relative to this division.
        /// </summary>
        public void DelNoAssistActive(List<DivisionData> ddlst)
        {
            for (int ddlst_cnt = 0; ddlst_cnt < ddlst.Count; ddlst_cnt++) {
                ddlst[ddlst_cnt].DelNoAssistActive();
            }
        }
        public void DelNoAssistActive()
        {
            for (int divs_cnt = 0; divs_cnt < this.divs.Count; divs_cnt++)
            {
                if (this.CheckUnit(divs_cnt)) {
                    this.unit[divs_cnt].skills.skills.DelNoAssistActive(this);
                }
            }
        }

        /// <summary>
        /// Withdraws the effects a departing or dead unit granted: G001005 data is rebuilt if it
        /// referenced the unit, and every other occupied slot drops J022 exclusions tied to it.
        /// When divIndex equals NONINDEX, this division's own index is used as y.
        /// </summary>
        public void RemoveDeathUnitSkill(int unitIndex, int divIndex)
        {
            int y = divIndex == DataSetDef.NONINDEX ? this.index : divIndex;
            this.DelG001005(new List<int> { unitIndex });
            for (int divs_cnt = 0; divs_cnt < this.divs.Count; divs_cnt++) {
                if (this.CheckUnit(divs_cnt) && this.divs[divs_cnt] != unitIndex) {
                    this.unit[divs_cnt].skills.skills.DelExclusionJ022(unitIndex, y);
                }
            }
        }

        /// <summary>
        /// Sets the assist slot only when none is assigned and i is below the slot count; an
        /// existing assist is kept.
        /// </summary>
        public void SetAssistUnitPosition(int i)
        {
            if (this.assistUnitPosition[0] == DataSetDef.NONINDEX && i < this.unit.Count) {
                this.assistUnitPosition[0] = i;
            }
        }

        /// <summary>
        /// When there is no leader, the first occupied slot becomes leader and, if the assist slot
        /// is free, assist as well. Nothing happens when a leader is already set or no slot is
        /// occupied.
        /// </summary>
        public void AutoLeaderSet()
        {
            if (this.leader == DataSetDef.NONINDEX)
            {
                for (int divs_cnt = 0; divs_cnt < this.divs.Count; divs_cnt++)
                {
                    if (this.CheckUnit(divs_cnt))
                    {
                        this.SetLeader(divs_cnt);
                        this.SetAssistUnitPosition(divs_cnt);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// With a valid leader slot, reapplies the leader unit's base skills and then its leader
        /// skill for this dominion, and returns true. Otherwise it clears leader and returns false,
        /// so callers can tell whether the leader stuck.
        /// </summary>
        public bool SetLeaderSkill()
        {
            if (this.CheckUnit(this.leader))
            {
                if (this.leader > DataSetDef.NONINDEX) {
                    this.unit[this.leader].SetBaseSkill(this.unit[this.leader].unitDatas, this.dominion);
                }

                this.unit[this.leader].SetLeaderSkill(this.dominion);
                return true;
            }
            this.leader = DataSetDef.NONINDEX;
            return false;
        }

        /// <summary>
        /// Invalid slots are ignored, leaving the current leader in place.
        /// </summary>
        public void SetLeader(int i)
        {
            if (this.CheckUnit(i))
            {
                this.leader = i;
                if (this.SetLeaderSkill())
                {
                    this.SubForce();
                }
            }
        }
        /// <summary>
        /// subForceFlg false skips SubForce; SwitchUnit uses this when it restores the leader after
        /// a swap.
        /// </summary>
        public void SetLeader(int i, bool subForceFlg)
        {
            if (CheckUnit(i))
            {
                this.leader = i;
                if (this.SetLeaderSkill())
                {
                    if (subForceFlg)
                    {
                        this.SubForce();
                    }
                }
            }
        }
        public void SubForce() { }

        /// <summary>
        /// Removes with the empty-division reset enabled. If the removed slot was the leader, it
        /// immediately promotes the first remaining occupied slot.
        /// </summary>
        public int RemoveUnit(int divsIndex)
        {
            int ret = this.RemoveUnit(divsIndex, true);
            if (ret > DataSetDef.NONINDEX && this.leader == DataSetDef.NONINDEX)
            {
                this.AutoLeaderSet();
            }
            return ret;
        }
        /// <summary>
        /// Returns the removed unit's index, or NONINDEX when the slot was not valid. With initFlg
        /// true, a division left with no units is reset by Init(1).
        /// </summary>
        public int RemoveUnit(int divsIndex, bool initFlg)
        {
            int ret = DataSetDef.NONINDEX;
            if (this.CheckUnit(divsIndex))
            {
                ret = this.divs[divsIndex];
                // Effects are withdrawn before the slot is cleared, while CheckUnit still sees the
                // unit and the loop can skip the unit's own slot.
                this.RemoveDeathUnitSkill(this.divs[divsIndex], this.index);
                UnitData u = this.unit[divsIndex];
                // Base skills are reapplied from the unit's unitDatas with DOMINIONS before the
                // unit leaves the slot.
                u.SetBaseSkill(u.unitDatas, this.DOMINIONS);
                this.divs[divsIndex] = DataSetDef.NONINDEX;
                u.release     = 1;
                u.standby     = 0;
                // Leader, assist and tactics user are slot references, so each is cleared if it
                // pointed at the emptied slot.
                if (this.assistUnitPosition[0] == divsIndex) { this.assistUnitPosition[0] = DataSetDef.NONINDEX; }
                if (this.leader == divsIndex) { this.leader = DataSetDef.NONINDEX; }
                if (this.tactics.user == divsIndex) { this.ClearTacticsData(); }
            }
            if (initFlg)
            {
                if (this.CheckUnit() == 0)
                {
                    this.Init(1);
                }
            }
            return ret;
        }
        /// <summary>
        /// Keeps tactics timing and permanency across the removal, which may reset or replace the
        /// tactics object, then marks the division as player-owned.
        /// </summary>
        public int RemovePlayerUnit(int divsIndex)
        {
            int _conti = this.tactics.timing;
            bool _permanency = this.tactics.permanency;
            int ret           = this.RemoveUnit(divsIndex);
            this.dominion = 0;
            this.tactics.timing    = _conti;
            this.tactics.permanency    = _permanency;
            return ret;
        }
        /// <summary>
        /// Removes every slot with leader auto-promotion, then Init(1) clears the rest while
        /// keeping the identity fields.
        /// </summary>
        public void Reset()
        {
            for (int divs_cnt = 0; divs_cnt < this.divs.Count; divs_cnt++)
            {
                this.RemoveUnit(divs_cnt);
            }
            this.Init(1);
        }
        /// <summary>
        /// Runs the assist unit's assist-mode skills for this hierarchy and timing when an assist
        /// unit exists and is alive. Returns their info text, or an empty list otherwise.
        /// </summary>
        public List<string> AssistSkillExecCalc(SkillHierarchy sh, SkillTiming tm)
        {
            List<string> infoText = new List<string>();
            CDebug.Logx(CDEnum.DATASET, "アシストスキルチェック：" + unique);
            if (ASSISTUNIT != null)
            {
                CDebug.Logx(CDEnum.DATASET, "アシストユニット：" + ASSISTUNIT.unique + "    死亡フラグ=" + ASSISTUNIT.DEATH.ToString());
            }
            else
            {
                CDebug.Logx(CDEnum.DATASET, "アシストユニットなし");
            }

            List<SkillBase> useSkills;
            if (this.ASSISTUNIT != null && !this.ASSISTUNIT.DEATH)
            {
                infoText = this.ASSISTUNIT.skills.skills.AssistSkillExecCalc(sh, SkillBase.SkillMode.Assist, tm, this,
                                                                             this.ASSISTUNIT,
                                                                             this.assistUnitPosition[0], out useSkills);
            }
            return infoText;
        }
        /// <summary>
        /// Builds a stat bonus from the leader's policy: 0 adds to POW, 1 to DEF, 2 to both SPD and
        /// WIS, 3 to every stat. A policy of -1 or any other value returns an empty AbilityData.
        /// </summary>
        public AbilityData GetLeaderPolicyBonus()
        {
            AbilityData ad = new AbilityData();
            int         b = 0, v  = 0;
            CDebug.Logx(CDEnum.DATASET, "リーダー方針ボーナス    GetLeaderPolicyBonus");
            if (this.policy > -1)
            {
                DOUBLE exp = forceD.exp;
                CDebug.Logx(CDEnum.DATASET, "forceD.exp = " + forceD.exp);
                // The bonus grows with forceD.exp: Math.Sqrt of exp.Sqrt, halved for non-player
                // divisions, then clamped into the policy-bonus range. If exp.Sqrt is 100, b is 10
                // for the player and 5 for an enemy.
                b = this.PLAYER ? (int)Math.Sqrt(exp.Sqrt) : (int)(Math.Sqrt(exp.Sqrt) / 2);
                v = Math.Min(DataSetDef.MAX_UNITDATASET_POLICYBONUS, Math.Max(DataSetDef.MIN_UNITDATASET_POLICYBONUS, b));
                CDebug.Logx(CDEnum.DATASET, "bonus = " + b + "    addval = " + v);
                switch (this.policy)
                {
                    case 0:
                        ad.AddPow(DataSetDef.LIST_UNITDATASET_POLICY_BONUS[policy] + v);
                        CDebug.Logx(CDEnum.DATASET, "進撃    AddPow = " + DataSetDef.LIST_UNITDATASET_POLICY_BONUS[policy] + " + " + v); break;
                    case 1: ad.AddDef(DataSetDef.LIST_UNITDATASET_POLICY_BONUS[policy] + v);
                        CDebug.Logx(CDEnum.DATASET, "防備    AddDef = " + DataSetDef.LIST_UNITDATASET_POLICY_BONUS[policy] + " + " + v); break;
                    case 2: ad.AddSpd(DataSetDef.LIST_UNITDATASET_POLICY_BONUS[policy] + v); ad.AddWis(DataSetDef.LIST_UNITDATASET_POLICY_BONUS[policy] + v);
                        CDebug.Logx(CDEnum.DATASET, "計略    AddSpd = " + DataSetDef.LIST_UNITDATASET_POLICY_BONUS[policy] + " + " + v);
                        CDebug.Logx(CDEnum.DATASET, "計略    AddWis = " + DataSetDef.LIST_UNITDATASET_POLICY_BONUS[policy] + " + " + v);
                        break;
                    // Division binds before addition here, so only v is halved: with a table entry
                    // of 4 and v of 10, every stat gets 9.
                    case 3: ad.Add(DataSetDef.LIST_UNITDATASET_POLICY_BONUS[policy] + v / 2);
                        CDebug.Logx(CDEnum.DATASET, "乱戦    AddAll = " + DataSetDef.LIST_UNITDATASET_POLICY_BONUS[policy] + " + " + v / 2); break;
                }
            }
            return ad;
        }
        /// <summary>
        /// Returns RATE100 plus the alignment bonus when the unit is not in the leader's slot and
        /// shares the leader's known alignment; otherwise plain RATE100. CheckLeaderBonus tests for
        /// the boosted rate.
        /// </summary>
        public int GetLeaderAlignmentBonusRate(UnitData ud)
        {
            return this.leader != ud.location && this.alignment > -1 && this.alignment == ud.ALIGNMENT
                       ? DataSetDef.RATE100 + DataSetDef.RATE_UNITDATASET_ALIGNMENTBONUS
                       : DataSetDef.RATE100;
        }
        public bool CheckLeaderBonus(UnitData ud) { return this.GetLeaderAlignmentBonusRate(ud) > DataSetDef.RATE100; }

        /// <summary>
        /// True when any occupied unit has one of the skill IDs; with chkDeath, dead units are
        /// skipped. The scan stops at the first match.
        /// </summary>
        public bool CheckSkillId(bool chkDeath, params string[] skillId)
        {
            bool ret = false;
            for (int i = 0; i < this.unit.Count; i++)
            {
                if (CheckUnit(i) && (!chkDeath || (chkDeath && !this.CheckDeath(i))))
                {
                    if (ret = this.unit[i].skills.skills.CheckSkillId(skillId)) { break; }
                }
            }
            return ret;
        }
        /// <summary>
        /// StartBattle and EndBattle set and clear the battle HP maximum on every occupied unit,
        /// dead ones included.
        /// </summary>
        public void StartBattle()
        {
            List<UnitData> a = GetUnitData();
            for (int a_cnt = 0; a_cnt < a.Count; a_cnt++) {
                a[a_cnt].hp.SetBattleMax();
            }
        }
        public void EndBattle()
        {
            List<UnitData> a = GetUnitData();
            for (int a_cnt = 0; a_cnt < a.Count; a_cnt++) {
                a[a_cnt].hp.ClearBattleMax();
            }
        }
        /// <summary>
        /// Redirects a basic attack to a living front-row unit; the example orders assume front
        /// slots 0 to 2. A back-row target is first mapped to the front slot three lower. If that
        /// slot is dead, the other two front slots are tried: from 0 it tries 1 then 2, from 1 it
        /// tries 0 then 2, and from 2 it tries 1 then 0. If none is alive, the original targetNo is
        /// returned, so a back-row target then stays where it was.
        /// </summary>
        public int ChangeTarget(int targetNo)
        {
            int ret = targetNo;
            bool giveup = false;
            if (targetNo > DataSetDef.MAX_DIVISIONDATASET_FRONT) { ret -= 3; }
            if (!this.CheckAlive(ret))
            {
                for (int tgCount = 0, tgNo = ret; tgCount < 2; tgCount++)
                {
                    // When ret is 0 the index walks upward; otherwise it walks downward and wraps
                    // from -1 to 2.
                    tgNo        = ret == 0 ? ++tgNo : --tgNo < 0 ? 2 : tgNo;
                    if (this.CheckAlive(tgNo))
                    {
                        ret = tgNo;
                        giveup = true;
                        break;
                    }
                }
            }
            else { giveup = true; }
            if (!giveup) { ret = targetNo; }
            return ret;
        }
        /// <summary>
        /// True when the unit has any of the H104_2, H106, H114 or H115 work flags; the cover moves
        /// that check this skip such units.
        /// </summary>
        public bool CheckAbnormal(int idx)
        {
            return this.unit[idx].work.CHECK_H104_2
                   || this.unit[idx].work.CHECK_H106
                   || this.unit[idx].work.CHECK_H114
                   || this.unit[idx].work.CHECK_H115;
        }

        /// <summary>
        /// Per-unit flags for the cover skills returned by TargetCheckSkillDef, indexed by
        /// ENUM_CHECKTARGET_DEF; CheckFlg returns false for an index past the list.
        /// </summary>
        private class TargetCheckSkillFlg
        {
            public List<bool> skillFlg
                = DataSetDef.SetInitialize(
                                           DataSetDef.MAX_CHECKTARGETSKILL, false);

            public bool CheckFlg(DataSetDef.ENUM_CHECKTARGET_DEF mod)
            {
                bool ret = false;
                if ((int)mod < DataSetDef.MAX_CHECKTARGETSKILL) { ret = this.skillFlg[(int)mod]; }
                return ret;
            }
            public bool CheckFlgAny()
            {
                return this.skillFlg.FindIndex(a => a) > -1;
            }
        }
        /// <summary>
        /// Runs on the defending division and returns the slot that takes the hit. When a redirect
        /// happens, it records the original slot in work.targetBackUp and the cover type (0, 1 or
        /// 2) in work.changeTargetSkill; otherwise it returns targetNo and leaves work as it was.
        /// </summary>
        private int ChangeTargetSkill(int targetNo, DataSetDef.ENUM_CHECKTARGET_DEF mod,
                                      List<DivisionData.TargetCheckSkillFlg> tcsf)
        {
            int ret = targetNo;
            // Next slot after the target, wrapping from the last slot to 0; the 標的後逸 and 前進防御
            // cases both use it.
            int idx = targetNo + 1 < this.divs.Count  ? targetNo + 1 : 0;
            switch (mod)
            {
                // 標的後逸 passes the hit to that next slot whenever its unit is alive.
                case DataSetDef.ENUM_CHECKTARGET_DEF.標的後逸:
                    if (this.CheckAlive(idx))
                    {
                        ret                 = idx;
                        this.work.targetBackUp = targetNo;
                        this.work.changeTargetSkill = 0;
                    }
                    break;
                // 前進防御 also passes the hit on, but additionally requires the neighbour to be free
                // of abnormal states.
                case DataSetDef.ENUM_CHECKTARGET_DEF.前進防御:
                    if (this.CheckAlive(idx) && !this.CheckAbnormal(idx))
                    {
                        ret               = idx;
                        this.work.targetBackUp = targetNo;
                        this.work.changeTargetSkill = 1;
                    }
                    break;
                // 防御布陣 lets the first earlier slot whose unit is alive, holds flag 2 and is not
                // abnormal take the hit; slots after the target are not considered. With a target
                // at 4 and only slot 1 flagged, slot 1 is chosen.
                case DataSetDef.ENUM_CHECKTARGET_DEF.防御布陣:
                    for (int i = 0; i < targetNo; i++)
                    {
                        if (this.CheckAlive(i) && i < tcsf.Count && tcsf[i].skillFlg[2] && !this.CheckAbnormal(i))
                        {
                            ret               = i;
                            this.work.targetBackUp = targetNo;
                            this.work.changeTargetSkill = 2;
                            break;
                        }
                    }
                    break;
            }
            CDebug.Logx(CDEnum.DATASET, " ChangeTargetSkill.かばう目標：" + this.work.targetBackUp + " かばうスキル："
                        + this.work.changeTargetSkill);
            return ret;
        }

        /// <summary>
        /// Applies cover skills to an attack by the unit in this division's slot myno on slot
        /// targetNo of divdef, and returns the slot finally hit. enableEffect switches the three
        /// cover types by index: 0 for 標的後逸, 1 for 前進防御, 2 for 防御布陣.
        /// </summary>
        public int TargetCheckSkill(DivisionData divdef, int myno, int targetNo, List<bool> enableEffect)
        {
            TargetCheckSkillFlg fChkFlg = new TargetCheckSkillFlg();
            List<TargetCheckSkillFlg> trgChkFlg
                = DataSetDef.SetInitialize<TargetCheckSkillFlg>(divdef.divs.Count);

            // An attacker with an active I026 skill ignores cover and hits a random living
            // defender instead.
            bool I026 = myno > DataSetDef.NONINDEX && unit[myno].skills.skills.GetSkillIdActive("I026").Count > 0;
            // Cleared on every call, so CalcI026[1] reflects only this attack.
            this.unit[myno].work.CalcI026[1] = 0;

            // A living Q002 holder in the defending division can cancel I026: a roll below
            // CHECK_I026_NON_LIMIT out of CHECK_I026_NON_MAXRATE cancels it. Otherwise CalcI026[1]
            // is set to 1 to record that I026 held despite Q002.
            if (I026 && divdef.CheckSkillId(true, "Q002"))
            {
                if (UnityEngine.Random.Range(0,
                                       ExtraConstants.CHECK_I026_NON_MAXRATE)
                    < ExtraConstants.CHECK_I026_NON_LIMIT)
                {
                    I026 = false;
                    CDebug.Logx(CDEnum.DATASET, "奇襲警戒で闇雲無効！");
                }
                else
                {
                    unit[myno].work.CalcI026[1] = 1;
                    CDebug.Logx(CDEnum.DATASET, "奇襲警戒で闇雲無効できず！");
                }
            }

            int defNo = targetNo;
            bool chkI026_2 = false;
            if (!I026)
            {
                // Cover flags are collected for living defenders only; dead slots keep their
                // initial flags.
                for (int i = 0; i < divdef.divs.Count; i++)
                {
                    if (divdef.CheckAlive(i))
                    {
                        trgChkFlg[i].skillFlg = divdef.unit[i].skills.skills.TargetCheckSkillDef();
                    }
                }

                // The target's own 標的後逸 takes priority; 前進防御 and 防御布陣 are checked only when it
                // does not apply.
                if (trgChkFlg[defNo].CheckFlg(DataSetDef.ENUM_CHECKTARGET_DEF.標的後逸) && enableEffect[0])
                {
                    defNo = divdef.ChangeTargetSkill(defNo, DataSetDef.ENUM_CHECKTARGET_DEF.標的後逸, null);
                }
                else
                {
                    // 前進防御 needs the next slot alive, with flag 1 and without flags 3 and 4. If it
                    // fires, 防御布陣 is not checked.
                    int nextNo = defNo + 1 >= this.divs.Count ? 0 : defNo + 1;
                    if (divdef.CheckAlive(nextNo) && trgChkFlg[nextNo].skillFlg[1]
                        && enableEffect[1] && !trgChkFlg[nextNo].skillFlg[3] && !trgChkFlg[nextNo].skillFlg[4])
                    {
                        defNo      = divdef.ChangeTargetSkill(defNo, DataSetDef.ENUM_CHECKTARGET_DEF.前進防御, null);
                        chkI026_2 = true;
                    }
                    if (!chkI026_2 && !fChkFlg.CheckFlgAny() && enableEffect[2])
                    {
                        defNo = divdef.ChangeTargetSkill(defNo, DataSetDef.ENUM_CHECKTARGET_DEF.防御布陣, trgChkFlg);
                    }
                }
            }
            else { defNo = divdef.GetTargetRandom(); }
            CDebug.Logx(CDEnum.DATASET, " TargetCheckSkill.かばう目標：" + divdef.work.targetBackUp + " かばうスキル："
                         + divdef.work.changeTargetSkill);
            return defNo;
        }

        /// <summary>
        /// Encodes a manual target into target while keeping its low byte. Division d (0 to 2) goes
        /// into bits 16 to 23 as 0x80 + d, and slot i (0 to 5) into bits 8 to 15 as 0x80 + i; any
        /// other value clears that byte. Division 1, slot 4 and low byte 0x03 give 0x818403.
        /// </summary>
        public void SetSelectTargetComand(int targetDivision, int targetIndex)
        {
            this.target &= 0xFF;
            switch (targetDivision)
            {
                case 0: this.target |= 0x800000; break;
                case 1: this.target |= 0x810000; break;
                case 2: this.target |= 0x820000; break;
                default: this.target &= unchecked((int)0xFF00FFFF); break;
            }
            switch (targetIndex)
            {
                case 0: this.target |= 0x8000; break;
                case 1: this.target |= 0x8100; break;
                case 2: this.target |= 0x8200; break;
                case 3: this.target |= 0x8300; break;
                case 4: this.target |= 0x8400; break;
                case 5: this.target |= 0x8500; break;
                default: this.target &= unchecked((int)0xFFFF00FF); break;
            }
        }
        /// <summary>
        /// Decodes the value packed by SetSelectTargetComand. A target of 0x8000 or more yields
        /// [division, slot] from the low nibbles at bits 16 and 8, so 0x818403 gives [1, 4].
        /// Smaller values mean no selection and give [NONINDEX, NONINDEX].
        /// </summary>
        public List<int> GetSelectTarget()
        {
            List<int> retVal = DataSetDef.SetInitialize(2, DataSetDef.NONINDEX);
            if (this.target >= 0x8000)
            {
                retVal[0] = (this.target >> 16) & 0xF;
                retVal[1]    = (this.target >> 8) & 0xF;
            }
            return retVal;
        }

        /// <summary>
        /// Returns the leader while it is not dead, else the weakest living unit via
        /// GetTargetDEFHP. The fallback needs a dead leader, so with no leader assigned, NONINDEX
        /// comes back.
        /// </summary>
        public int GetTargetLeader()
        {
            return !this.DEATHLEADER ? this.leader : this.GetTargetDEFHP(DataSetDef.NONINDEX);
        }

        /// <summary>
        /// deathCheck true picks the highest-cost occupied slot even if that unit is dead; false
        /// restricts the choice to living units.
        /// </summary>
        public int GetTargetCost(bool deathCheck)
        {
            return deathCheck ? this.MAXCOSTINDEX : this.MAXCOSTALIVEINDEX;
        }

        /// <summary>
        /// Returns copies of the units in ascending UNITFORCE order, using a selection sort. Equal
        /// values keep their input order, because only a strictly smaller value moves the pick;
        /// forces 30, 10, 10 come out as the second, third, then first unit.
        /// </summary>
        public List<UnitData> SortDEFHP(List<UnitData> udlst)
        {
            List<UnitData> sortlst = DataSetDef.ListClassCopy(udlst);
            List<UnitData> retlst = new List<UnitData>();
            while (sortlst.Count > 0) {
                int c = 0;
                for (int i = 0; i < sortlst.Count; i++) {
                    if (sortlst[c].UNITFORCE > sortlst[i].UNITFORCE) { c = i; }
                }
                retlst.Add(new UnitData(sortlst[c]));
                sortlst.RemoveAt(c);
            }
            return retlst;
        }

        /// <summary>
        /// Returns targetNo when it is an in-range living slot; otherwise the slot of the living
        /// unit with the lowest UNITFORCE, or NONINDEX when nobody qualifies. Only the front row is
        /// searched unless gameD.difficulty is above 1 or nobody in the front row is alive, in
        /// which case the back row is added.
        /// </summary>
        public int GetTargetDEFHP(int targetNo)
        {
            List<UnitData>_ud = new List<UnitData>();
            if (targetNo > DataSetDef.NONINDEX && targetNo < DataSetDef.DIVISIONDATASET_DIVS && CheckAlive(targetNo)) { _ud.Add(this.unit[targetNo]); }
            else
            {
                for (var i = DataSetDef.MIN_DIVISIONDATASET_FRONT; i <= DataSetDef.MAX_DIVISIONDATASET_FRONT; i++) {
                    if (this.CheckAlive(i)) { _ud.Add(new UnitData(this.unit[i])); }
                }
                if (gameD.difficulty > 1 || (gameD.difficulty <= 1 && _ud.Count == 0)) {
                    for (var i = DataSetDef.MIN_DIVISIONDATASET_BACK; i <= DataSetDef.MAX_DIVISIONDATASET_BACK; i++) {
                        if (this.CheckAlive(i)) { _ud.Add(new UnitData(this.unit[i])); }
                    }
                }
                _ud = this.SortDEFHP(_ud);
            }
            // The sorted list holds copies, so the slot is found again by matching the unit index
            // against this.unit.
            return _ud.Count > 0 ? this.unit.FindIndex(a => a != null && a.index == _ud[0].index) : DataSetDef.NONINDEX;
        }
        /// <summary>
        /// Picks one living unit uniformly and returns its slot, or NONINDEX when none is alive;
        /// Random.Range with int bounds excludes the upper bound.
        /// </summary>
        public int GetTargetRandom()
        {
            List<UnitData> _lst = this.GetAliveUnitData();
            int ret = DataSetDef.NONINDEX;
            if (_lst.Count > 0) { ret = this.GetUnitLocation(_lst[UnityEngine.Random.Range(0, _lst.Count)]); }
            return ret;
        }
        public List<int> CheckTargetDivUnit(List<DivisionData> defdd, int myDiv, int targetDiv, int targetNo)
        {
            return this.CheckTargetDivUnit(defdd,myDiv,targetDiv,targetNo,true);
        }
        /// <summary>
        /// Resolves [division, slot] in defdd from the stored manual selection, overridden by
        /// targetDiv and targetNo when these are set. If the result is unusable (bad or disabled
        /// division, empty or dead slot), myDiv is tried next, then, with anotherDiv, the next
        /// enabled division after myDiv with wrap-around. The slot is then chosen by the targeting
        /// mode.
        /// </summary>
        private List<int> CheckTargetDivUnit(List<DivisionData> defdd, int myDiv, int targetDiv, int targetNo, bool anotherDiv)
        {
            List<int> tDivNo = this.GetSelectTarget();
            tDivNo[0] = targetDiv > DataSetDef.NONINDEX ? targetDiv : tDivNo[0];
            tDivNo[1]    = targetNo > DataSetDef.NONINDEX ? targetNo : tDivNo[1];
            if (myDiv > DataSetDef.NONINDEX && myDiv < defdd.Count) { CDebug.Logx(CDEnum.DATASET, "myDivのENABLE状態 = " + defdd[myDiv].ENABLE.ToString() + " 全滅状態 = " + defdd[myDiv].DEATHALL.ToString()); }
            if (tDivNo[0] > DataSetDef.NONINDEX && tDivNo[0] < defdd.Count) { CDebug.Logx(CDEnum.DATASET, "tDivNo[0]のENABLE状態 = " + defdd[tDivNo[0]].ENABLE.ToString() + " 全滅状態 = " + defdd[tDivNo[0]].DEATHALL.ToString()); }
            CDebug.Logx(CDEnum.DATASET, "tDivNo[0] = " + tDivNo[0] + "    tDivNo[1] = " + tDivNo[1] + "    myDiv = " + myDiv + "    defdd.Count = " + defdd.Count + "    defdd[" + myDiv + "].ENABLE = " + (myDiv > DataSetDef.NONINDEX && myDiv < defdd.Count ? defdd[myDiv].ENABLE.ToString() : "-") + "    anotherDiv = " + anotherDiv.ToString());
            if (tDivNo[0] == DataSetDef.NONINDEX || tDivNo[0] >= defdd.Count
                                                                    || !defdd[tDivNo[0]].ENABLE
                                                                    || tDivNo[1] == DataSetDef.NONINDEX
                                                                    || defdd[tDivNo[0]]
                                                                        .unit[tDivNo[1]] == null
                                                                    || defdd[tDivNo[0]]
                                                                            .unit[tDivNo[1]].DEATH
            )
            {
                if (myDiv > DataSetDef.NONINDEX && myDiv < defdd.Count && defdd[myDiv].ENABLE) {
                    tDivNo[0] = myDiv;
                }
                else if (myDiv > DataSetDef.NONINDEX && myDiv < defdd.Count && anotherDiv) {
                    // Starts at myDiv + 1 and wraps to 0 at
                    // BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE. If no division is enabled,
                    // tDivNo[0] keeps its previous value and GetTargetInDivision may return
                    // NONINDEX.
                    for (int i = 0, d = myDiv + 1; i < DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE; i++, d++) {
                        if (d >= DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE) { d = 0; }
                        if (defdd[d].ENABLE) {
                            tDivNo[0] = d;
                            break;
                        }
                    }
                }
                // Any fallback replaces the slot as well, even when only the division was
                // unusable.
                tDivNo[1] = this.GetTargetInDivision(defdd, tDivNo[0]);
            }
            CDebug.Logx(CDEnum.DATASET, "選出師団 = " + tDivNo[0] + " 選出ユニット = " + tDivNo[1]);
            if (tDivNo[0] > DataSetDef.NONINDEX && tDivNo[0] < defdd.Count) { CDebug.Logx(CDEnum.DATASET, "陣営：" + defdd[tDivNo[0]].DOMINIONS + " 最終選出師団 = " + tDivNo[0] + " 選出ユニット = " + tDivNo[1]); }
            return tDivNo;
        }
        /// <summary>
        /// Picks a slot in defdd[targetDiv] by this division's targeting mode: leader first,
        /// highest-cost living unit, or by default the weakest unit through GetTargetDEFHP. Returns
        /// NONINDEX when targetDiv is out of range.
        /// </summary>
        private int GetTargetInDivision(List<DivisionData> defdd, int targetDiv)
        {
            int retVal = DataSetDef.NONINDEX;
            if (targetDiv > DataSetDef.NONINDEX && targetDiv < defdd.Count)
            {
                switch ((DataSetDef.ENUM_DIVISIONDATA_TARGET)this.target)
                {
                    case DataSetDef.ENUM_DIVISIONDATA_TARGET.リーダー優先: retVal = defdd[targetDiv].GetTargetLeader(); break;
                    case DataSetDef.ENUM_DIVISIONDATA_TARGET.コスト高順: retVal = defdd[targetDiv].GetTargetCost(false); break;
                    default: retVal = defdd[targetDiv].GetTargetDEFHP(DataSetDef.NONINDEX); break;
                }
            }
            return retVal;
        }
        /// <summary>
        /// Overload that allows falling back to other divisions.
        /// </summary>
        public List<BattleSelectTarget> SetSelectTarget(List<DivisionData> attdd, List<DivisionData> defdd, string targetStr, int myDiv, int myno, int targetDiv, int targetNo, SkillTiming skillTiming)
        {
            return SetSelectTarget(attdd, defdd, targetStr, myDiv, myno, targetDiv, targetNo, skillTiming, true);
        }
        /// <summary>
        /// Target selection for a skill effect with scope targetStr. Entries 0 to 3 of
        /// STR_EFFECT_TARGET aim at defdd (防御側) and entries 4 to 7 at attdd (攻撃側). In each group
        /// the second entry adds the target's row, the third and fourth add the whole division, and
        /// the fourth also adds every other division on that side. The first BattleSelectTarget
        /// holds the main target, with extra units in its unitNo.
        /// </summary>
        public List<BattleSelectTarget> SetSelectTarget(List<DivisionData> attdd, List<DivisionData> defdd, string targetStr, int myDiv, int myno, int targetDiv, int targetNo, SkillTiming skillTiming, bool anotherDiv)
        {
            int targetIndex = DataSetDef.NONINDEX, bi = 0;
            List<int> tdn;
            List<BattleSelectTarget> retBattleSelectTarget = new List<BattleSelectTarget>();

            if (targetStr == DataSetDef.STR_EFFECT_TARGET[0]
                    || targetStr == DataSetDef.STR_EFFECT_TARGET[1]
                    || targetStr == DataSetDef.STR_EFFECT_TARGET[2]
                    || targetStr == DataSetDef.STR_EFFECT_TARGET[3])
            {
                tdn = this.CheckTargetDivUnit(defdd, myDiv, targetDiv, targetNo, anotherDiv);
                CDebug.Logx(CDEnum.DATASET, "敵軍攻撃：師団[" + tdn[0] + "]-配置[" + tdn[1] + "]");
                if (tdn[0] > DataSetDef.NONINDEX && tdn[1] > DataSetDef.NONINDEX)
                {
                    targetIndex = tdn[1];
                    // Cover skills apply only to skills fired at ラウンド timing, with all three cover
                    // types enabled.
                    if (skillTiming == SkillTiming.ラウンド)
                    {
                        targetIndex = TargetCheckSkill(defdd[tdn[0]], myno, targetIndex, DataSetDef.SetInitialize(3, true));
                    }
                    retBattleSelectTarget.Add(new BattleSelectTarget(DataSetDef.ENUM_BATTLE_SIDE_ATTDEF.防御側, tdn[0], targetIndex, targetStr));
                }
                if (targetStr == DataSetDef.STR_EFFECT_TARGET[1] && retBattleSelectTarget.Count > 0)
                {
                    // Row of three that contains the target: the back row when the slot is past
                    // MAX_DIVISIONDATASET_FRONT. With rows 0-2 and 3-5, target 4 adds slots 3 and
                    // 5.
                    bi = targetIndex > DataSetDef.MAX_DIVISIONDATASET_FRONT ? DataSetDef.MIN_DIVISIONDATASET_BACK : DataSetDef.MIN_DIVISIONDATASET_FRONT;
                    for (int d = 0; d < 3; d++)
                    {
                        // Uses CheckUnit, so dead units in the row are included.
                        if (bi + d != targetIndex && defdd[tdn[0]].CheckUnit(bi + d))
                        {
                            retBattleSelectTarget[0].unitNo.Add(bi + d);
                        }
                    }
                    // Area effects clear the cover bookkeeping that TargetCheckSkill may have set
                    // on the target division.
                    defdd[tdn[0]].work.targetBackUp = DataSetDef.NONINDEX;
                    defdd[tdn[0]].work.changeTargetSkill = DataSetDef.NONINDEX;
                }
                else if ((targetStr == DataSetDef.STR_EFFECT_TARGET[2]
                         || targetStr
                         == DataSetDef.STR_EFFECT_TARGET[3]) && retBattleSelectTarget.Count > 0)
                {
                    for (int d = 0; d < DataSetDef.DIVISIONDATASET_DIVS; d++)
                    {
                        if (d != targetIndex && defdd[tdn[0]].CheckUnit(d))
                        {
                            retBattleSelectTarget[0].unitNo.Add(d);
                        }
                    }
                    defdd[tdn[0]].work.targetBackUp = DataSetDef.NONINDEX;
                    defdd[tdn[0]].work.changeTargetSkill = DataSetDef.NONINDEX;
                }
                // Every other division is added as its own entry, with main slot NONINDEX and all
                // occupied slots in unitNo, and its cover bookkeeping is cleared.
                if (targetStr == DataSetDef.STR_EFFECT_TARGET[3])
                {
                    for (int i = 0; i < defdd.Count; i++)
                    {
                        if (i != tdn[0])
                        {
                            defdd[i].work.targetBackUp                   = DataSetDef.NONINDEX;
                            defdd[i].work.changeTargetSkill              = DataSetDef.NONINDEX;
                            retBattleSelectTarget.Add(new BattleSelectTarget(DataSetDef.ENUM_BATTLE_SIDE_ATTDEF.防御側, i, DataSetDef.NONINDEX, targetStr));
                            for (int d = 0; d < DataSetDef.DIVISIONDATASET_DIVS; d++)
                            {
                                if (defdd[i].CheckUnit(d))
                                {
                                    retBattleSelectTarget[retBattleSelectTarget.Count-1].unitNo.Add(d);
                                }
                            }
                        }
                    }
                }
            }
            else if (targetStr == DataSetDef.STR_EFFECT_TARGET[4]
                     || targetStr == DataSetDef.STR_EFFECT_TARGET[5]
                     || targetStr
                     == DataSetDef.STR_EFFECT_TARGET[6]
                     || targetStr
                     == DataSetDef.STR_EFFECT_TARGET[7])
            {
                // Same procedure on the attacker's own side, for effects aimed at allies.
                tdn = this.CheckTargetDivUnit(attdd, myDiv, targetDiv, targetNo, anotherDiv);
                if (tdn[0] > DataSetDef.NONINDEX && tdn[1] > DataSetDef.NONINDEX)
                {
                    targetIndex = tdn[1];
                    if (skillTiming == SkillTiming.ラウンド)
                    {
                        targetIndex = TargetCheckSkill(attdd[tdn[0]], myno, targetIndex, DataSetDef.SetInitialize(3, true));
                    }
                    retBattleSelectTarget.Add(new BattleSelectTarget(DataSetDef.ENUM_BATTLE_SIDE_ATTDEF.攻撃側, tdn[0], targetIndex, targetStr));
                }
                if (targetStr == DataSetDef.STR_EFFECT_TARGET[5] && retBattleSelectTarget.Count > 0)
                {
                    bi = targetIndex > DataSetDef.MAX_DIVISIONDATASET_FRONT ? DataSetDef.MIN_DIVISIONDATASET_BACK : DataSetDef.MIN_DIVISIONDATASET_FRONT;
                    for (int d = 0; d < 3; d++)
                    {
                        if (bi + d != targetIndex && attdd[tdn[0]].CheckUnit(bi + d))
                        {
                            retBattleSelectTarget[0].unitNo.Add(bi + d);
                        }
                    }
                    attdd[tdn[0]].work.targetBackUp = DataSetDef.NONINDEX;
                    attdd[tdn[0]].work.changeTargetSkill = DataSetDef.NONINDEX;
                }
                else if ((targetStr == DataSetDef.STR_EFFECT_TARGET[6]
                         || targetStr
                         == DataSetDef.STR_EFFECT_TARGET[7]) && retBattleSelectTarget.Count > 0)
                {
                    for (int d = 0; d < DataSetDef.DIVISIONDATASET_DIVS; d++)
                    {
                        if (d != targetIndex && attdd[tdn[0]].CheckUnit(d))
                        {
                            retBattleSelectTarget[0].unitNo.Add(d);
                        }
                    }
                    attdd[tdn[0]].work.targetBackUp = DataSetDef.NONINDEX;
                    attdd[tdn[0]].work.changeTargetSkill = DataSetDef.NONINDEX;
                }
                if (targetStr == DataSetDef.STR_EFFECT_TARGET[7])
                {
                    for (int i = 0; i < attdd.Count; i++)
                    {
                        if (i != tdn[0])
                        {
                            attdd[i].work.targetBackUp                   = DataSetDef.NONINDEX;
                            attdd[i].work.changeTargetSkill              = DataSetDef.NONINDEX;
                            retBattleSelectTarget.Add(new BattleSelectTarget(DataSetDef.ENUM_BATTLE_SIDE_ATTDEF.攻撃側, i, DataSetDef.NONINDEX, targetStr));
                            for (int d = 0; d < DataSetDef.DIVISIONDATASET_DIVS; d++)
                            {
                                if (attdd[i].CheckUnit(d))
                                {
                                    retBattleSelectTarget[retBattleSelectTarget.Count-1].unitNo.Add(d);
                                }
                            }
                        }
                    }
                }
            }
            return retBattleSelectTarget;
        }

        /// <summary>
        /// Decides which special attacks are usable against the defenders' defence totals.
        /// retVal[2] is the 防御布陣 switch later passed to TargetCheckSkill, so any usable special
        /// attack disables that cover. enableFlg2 records which special attack enabled itself, at
        /// indices 0, 1 and 3.
        /// </summary>
        public List<bool> CheckAttackPattern(UnitData attud, List<int> attSkill, List<int> defSkill, ref List<bool> enableFlg2)
        {
            List<bool> retVal = DataSetDef.SetInitialize(3, true);
            enableFlg2 = DataSetDef.SetInitialize(DataSetDef.STR_CHECKATTACKSKILL.Count, false);
            // Attack 0 works unless defence 0 is present.
            if (attSkill[0] > 0 && defSkill[0] == 0) { retVal[2] = false; enableFlg2[0] = true; }
            if (attSkill[1] > 0 || attSkill[2] > 0)
            {
                if (defSkill[1] == 0)
                {
                    // Attacks 1 and 2 need defence 1 absent. A unit whose tribe does not match
                    // STR_TIME[1] and lacks 夜戦適応 can use them only while gameD.Day is true; other
                    // units can use them at any time.
                    if (!attud.tribe.NTCompareStr(DataSetDef.STR_TIME[1])
                        && attud.skills.skills.GetSkillNameActiveCount("夜戦適応") == 0)
                    {
                        if (this.gameD.Day) { retVal[2] = false; enableFlg2[1] = true; }
                    }
                    else { retVal[2] = false; enableFlg2[1] = true; }
                }
            }
            // Attack 3 has no defence check here.
            if (attSkill[3] > 0) { retVal[2] = false; enableFlg2[3] = true; }
            return retVal;
        }
        /// <summary>
        /// Chooses the area pattern of a unit attack: 7 and 8 hit the whole division, 6 the row
        /// plus the unit in the other row of the column, 5 the row, and 4 that column pair; -1
        /// means a plain single attack. Any defence at index 6 forces -1. An active I027 on the
        /// attacker calls BTL_SetConvergence and also returns -1.
        /// </summary>
        public int CheckAttackPatternMode(List<int> attSkill, List<int> defSkill, UnitData unitF)
        {
            CDebug.Logx(CDEnum.DATASET, "attSkill=" + string.Join("/", attSkill.ConvertAll<string>(a => a.ToString()).ToArray()));
            CDebug.Logx(CDEnum.DATASET, "defSkill=" + string.Join("/", defSkill.ConvertAll<string>(a => a.ToString()).ToArray()));
            int ret = -1;
            if (unitF.skills.skills.GetSkillIdActive("I027").Count > 0) { unitF.BTL_SetConvergence(attSkill); }
            else if (defSkill[6] == 0)
            {
                if (attSkill[8] == 0)
                {
                    // Attack 8 takes precedence; otherwise 7 is chosen when defence 5 is absent.
                    if (attSkill[7] > 0 && defSkill[5] == 0)
                    {
                        ret = 7;
                    }
                    else if (attSkill[6] > 0 || (attSkill[5] > 0 && attSkill[4] > 0))
                    {
                        // Attack 6, or attacks 5 and 4 together, need defence 4 absent. Defence 2
                        // blocks the column part and defence 3 the row part: with neither present
                        // the result is 6, with only 2 it is 5, with only 3 it is 4, and with both
                        // it is -1.
                        if (defSkill[4] == 0)
                        {
                            if (defSkill[4] == 0 && defSkill[3] == 0 && defSkill[2] == 0)
                            {
                                ret = 6;
                            }
                            else if (defSkill[3] == 0 && defSkill[2] > 0)
                            {
                                ret = 5;
                            }
                            else if (defSkill[3] > 0 && defSkill[2] == 0)
                            {
                                ret = 4;
                            }
                        }
                    }
                    else if (attSkill[5] > 0)
                    {
                        // A row attack alone (5) needs defences 4 and 3 absent; a column attack
                        // alone (4) needs defences 4 and 2 absent.
                        if (defSkill[4] == 0 && defSkill[3] == 0)
                        {
                            ret = 5;
                        }
                    }
                    else if (attSkill[4] > 0 && defSkill[4] == 0 && defSkill[2] == 0)
                    {
                        ret = 4;
                    }
                }
                else if (defSkill[6] == 0)
                {
                    ret = 8;
                }
            }
            return ret;
        }

        /// <summary>
        /// Sums the defence-skill vectors of all living units into one total per defence type. The
        /// attacker's CalcI025[0] is a percentage chance to ignore them all and return zeros
        /// instead.
        /// </summary>
        public List<int> GetDeffenceSkillAll(UnitData unitF)
        {
            List<int> retval
                = DataSetDef.SetInitialize(DataSetDef.STR_CHECKDEFENCESKILL.Count,
                                           0);
            // Rand100 is rolled on every call, so two calls for the same attack may disagree.
            bool chkI025 = DataSetDef.Rand100() < unitF.work.CalcI025[0];
            CDebug.Logx(CDEnum.DATASET, "無効スキルチェック    " + unitF.unique
                                    + "    CalcI025[0]（覇者の撃） = " + unitF.work.CalcI025[0]
                                    + "    chkI025 = " + chkI025.ToString() + "（falseなら無効喰いは有効にならなかった）");

            if (!chkI025) {
                for (int divs_list_cnt = 0; divs_list_cnt < this.divs.Count; divs_list_cnt++) {

                    if (this.CheckAlive(divs_list_cnt))
                    {
                        List<int> _lst = this.unit[divs_list_cnt].skills.skills.GetDeffenceSkill();
                        for (int i = 0; i < retval.Count; i++)
                        {
                            retval[i] += _lst[i];
                            CDebug.Logx(CDEnum.DATASET, this.unit[divs_list_cnt].unique + "の範囲防御[" + i + "]=" + retval[i]);
                        }
                    }
                }
            }
            return retval;
        }
        /// <summary>
        /// Unit-attack overload with fallback to other divisions and no J007 defence.
        /// </summary>
        public List<BattleSelectTarget> SetSelectTarget(int myno, List<DivisionData> attdd, List<DivisionData> defdd, int targetDiv, int targetNo)
        {
            return SetSelectTarget(myno, attdd, defdd, targetDiv, targetNo, true, false);
        }
        /// <summary>
        /// Picks the target of a unit attack by slot myno of this division and decides its area
        /// pattern; returns an empty list when myno holds no valid unit. The chosen pattern is
        /// stored in the attacker's work.CheckAttackPatternMode, and the defence totals used are
        /// copied to the target division's work.CheckDefenceSkill.
        /// </summary>
        public List<BattleSelectTarget> SetSelectTarget(int myno, List<DivisionData> attdd, List<DivisionData> defdd, int targetDiv, int targetNo, bool anotherDiv, bool defFlgJ007)
        {
            UnitData enableUnit = CheckUnit(myno) ? this.unit[myno] : null;
            DataSetDef.ENUM_BATTLE_SIDE_ATTDEF _side = DataSetDef.ENUM_BATTLE_SIDE_ATTDEF.無し;
            List<int> tdn;
            int myDiv = attdd.FindIndex(a => a.index == this.index), bi;
            List<BattleSelectTarget> retBattleSelectTarget = new List<BattleSelectTarget>();
            bool anotherChg = false;
            if (enableUnit == null) { return retBattleSelectTarget; }
            List<int> attSkill = enableUnit.skills.skills.GetAttackSkill();
            List<bool> enableFlg = new List<bool>();      //チェックしたスキルで有効になったもの
            List<bool> attFlg      //最初に発動できる判定
                       = new List<bool>();
            // A friendly-attack state makes the unit hit a random member of its own division.
            // defdd is swapped for attdd so the rest of the method works on the attacking side.
            if (enableUnit != null && enableUnit.CheckFriendlyAttack())
            {
                tdn = DataSetDef.SetInitialize(2, 0);
                tdn[0] = myDiv;
                tdn[1]    = GetTargetRandom();
                defdd                           = attdd;
                _side                           = DataSetDef.ENUM_BATTLE_SIDE_ATTDEF.攻撃側;
            }
            else
            {
                tdn = CheckTargetDivUnit(defdd, myDiv, targetDiv, targetNo, anotherDiv);
                // スキル発動できるかをチェックする

                List<int> defSkill = defdd[tdn[0]].GetDeffenceSkillAll(enableUnit);
                // defFlgJ007 counts as one extra defence at index 6, which forces a plain attack
                // in CheckAttackPatternMode.
                if (defFlgJ007) { defSkill[6] += 1; }
                attFlg               = this.CheckAttackPattern(enableUnit, attSkill, defSkill, ref enableFlg);
                int chkattMode    = this.CheckAttackPatternMode(attSkill, defSkill, enableUnit);
                // When no special attack applies and CalcI026[1] is 0, the first lower-index
                // division with an active J031 draws the attack, and anotherChg records the
                // redirect.
                if (!enableFlg[0] && !enableFlg[1] && !enableFlg[3] && enableUnit.work.CalcI026[1] == 0)
                {
                    for (int d = 0; d < tdn[0]; d++)
                    {
                        if (defdd[d].CheckJ031())
                        {
                            tdn           = this.CheckTargetDivUnit(defdd, d, d, DataSetDef.NONINDEX, false);
                            anotherChg = true;
                            CDebug.Logx(CDEnum.DATASET, "先陣の誉あり" + "　　攻撃師団：" + this.unique + " → 防御師団：" + defdd[d].unique);
                            break;
                        }
                    }
                }
                _side = DataSetDef.ENUM_BATTLE_SIDE_ATTDEF.防御側;
            }
            CDebug.Logx(CDEnum.DATASET, "tDivNo[0]=" + tdn[0] + " tDivNo[1]=" + tdn[1]);
            if (tdn[0] > DataSetDef.NONINDEX && tdn[1] > DataSetDef.NONINDEX)
            {
                // Defences are recomputed for the final division, which may have changed through
                // the J031 redirect.
                List<int> defSkill2 = defdd[tdn[0]].GetDeffenceSkillAll(enableUnit);
                if (defFlgJ007) { defSkill2[6] += 1; }
                enableFlg       = new List<bool>();
                List<bool> attFlg2    = this.CheckAttackPattern(enableUnit, attSkill, defSkill2, ref enableFlg);
                // Only when CheckAttackPattern cleared no flag is the target pulled toward the
                // front row by ChangeTarget; a usable special attack may hit the chosen slot
                // directly.
                if (attFlg2.FindIndex(a => !a) == DataSetDef.NONINDEX)
                {
                    tdn[1] = defdd[tdn[0]].ChangeTarget(tdn[1]);
                }
                // Cover is then applied with the CheckAttackPattern flags, so a special attack
                // disables 防御布陣.
                tdn[1]
                    = this.TargetCheckSkill(defdd[tdn[0]], myno, tdn[1],
                                            attFlg2);
                int chkattMode = enableUnit.work.CheckAttackPatternMode
                     = this.CheckAttackPatternMode(attSkill, defSkill2, enableUnit);
                defdd[tdn[0]].work.CheckDefenceSkill = DataSetDef.ListCopy(defSkill2);
                CDebug.Logx(CDEnum.DATASET, "DataSetDef.STR_CHECKDEFENCESKILL[chkattmode]="
                            + (chkattMode == -1
                                   ? "通常攻撃"
                                   : DataSetDef.STR_CHECKATTACKSKILL[chkattMode]));
                retBattleSelectTarget.Add(new BattleSelectTarget(
                    _side, tdn[0],
                    tdn[1], DataSetDef.NULL, chkattMode == -1 ? DataSetDef.NULL : DataSetDef.STR_CHECKATTACKSKILL[chkattMode],
                    (defSkill2[6] > 0 ? true : false), anotherChg));
                // Slot in the other row of the same column: with rows 0-2 and 3-5, target 1 gives
                // 4 and target 5 gives 2.
                bi = tdn[1] > DataSetDef.MAX_DIVISIONDATASET_FRONT ? tdn[1] - DataSetDef.MIN_DIVISIONDATASET_BACK : tdn[1] + DataSetDef.MIN_DIVISIONDATASET_BACK;
                if (enableUnit != null) { enableUnit.SetCheckAttackSkill(enableFlg, (DataSetDef.ENUM_CHECKATTACKSKILL)chkattMode); }
                // Whole-division patterns add every other living unit, while row and column
                // patterns add only living neighbours; each area case clears the target division's
                // cover bookkeeping.
                if (chkattMode == 7 || chkattMode == 8)
                {
                    for (int d = 0; d < defdd[tdn[0]].divs.Count; d++)
                    {
                        if (defdd[tdn[0]].CheckAlive(d) && d != tdn[1]) {
                            retBattleSelectTarget[0].unitNo.Add(d);
                        }
                    }
                    defdd[tdn[0]].work.targetBackUp = DataSetDef.NONINDEX;
                    defdd[tdn[0]].work.changeTargetSkill = DataSetDef.NONINDEX;
                }
                else if (chkattMode == 6 || chkattMode == 5 || chkattMode == 4)
                {
                    if (chkattMode == 6 || chkattMode == 5)
                    {
                        int rowBase = tdn[1] > DataSetDef.MAX_DIVISIONDATASET_FRONT ? DataSetDef.MIN_DIVISIONDATASET_BACK : DataSetDef.MIN_DIVISIONDATASET_FRONT;
                        for (int d = 0; d < 3; d++)
                        {
                            if (defdd[tdn[0]].CheckAlive(rowBase + d) && rowBase + d != tdn[1]) {
                                retBattleSelectTarget[0].unitNo.Add(rowBase + d);
                            }
                        }
                    }
                    if (chkattMode == 6 || chkattMode == 4)
                    {
                        if (defdd[tdn[0]].CheckAlive(bi)) { retBattleSelectTarget[0].unitNo.Add(bi); }
                    }
                    defdd[tdn[0]].work.targetBackUp = DataSetDef.NONINDEX;
                    defdd[tdn[0]].work.changeTargetSkill = DataSetDef.NONINDEX;
                }
            }
            return retBattleSelectTarget;
        }

        /// <summary>
        /// Runs battle-cost skills for each living unit against this division alone. It sums every
        /// unit's CalcR005 into the division's, which is first reset to two zeros.
        /// </summary>
        public List<string> SkillBattlePay()
        {
            List<string> infoText = new List<string>();
            this.work.CalcR005 = DataSetDef.SetInitialize(2, 0);
            for (int i = 0; i < this.divs.Count; i++)
            {
                if (this.CheckAlive(i))
                {
                    infoText.AddRange(this.unit[i].skills.skills.BattlePaySkillExecCalc(this, new List<DivisionData>() { this },
                                                                                        this.unit[i]));
                    work.CalcR005 = DataSetDef.SetList2List(work.CalcR005, this.unit[i].work.CalcR005,
                                                  DataSetDef.ENUM_SETPOWVAL.加算);
                }
            }
            return infoText;
        }
        /// <summary>
        /// Passes n to every occupied unit, dead ones included.
        /// </summary>
        public void SetStandby(int n)
        {
            for (int i = 0; i < this.unit.Count; i++)
            {
                if (this.CheckUnit(i))
                {
                    this.unit[i].SetStandby(n);
                }
            }
        }
        /// <summary>
        /// Rotates the slots by shift modulo the slot count, moving the unit in slot i to slot (i +
        /// shift) mod count. Leader, tactics user and, for divisions without enemyDivision, the
        /// assist slot move with it. A shift of 0, a multiple of the count or a negative value
        /// leaves the slots as they are and sets work.shiftCount to 0; otherwise work.shiftCount
        /// keeps the effective shift for the assist getter.
        /// </summary>
        public void ShiftDivs(int shift)
        {
            int shiftcount = shift % DataSetDef.DIVISIONDATASET_DIVS;
            bool lshiftFlg = false, tshiftFlg = false, ashiftFlg = false;
            if (shiftcount > 0) {
                CDebug.Logx(CDEnum.DATASET, "シフト発生    " + this.unique);
                CDebug.Logx(CDEnum.DATASET, "leader = " + this.leader + "    tactics.user = " + this.tactics.user + "    assistUnitPosition[0] = " + this.assistUnitPosition[0]);
                this.work.shiftCount = shiftcount;
                // A snapshot of the old order is needed because the loop writes into divs while
                // still reading the old entries.
                List<int> shiftdivs = DataSetDef.SetInitialize(6, -1);
                for (int i = 0; i < DataSetDef.DIVISIONDATASET_DIVS; i++)
                {
                    shiftdivs[i] = this.divs[i];
                }
                for (int i = 0; i < DataSetDef.DIVISIONDATASET_DIVS; i++)
                {
                    this.divs[shiftcount] = shiftdivs[i];
                    // Each reference moves once: without the flags, a leader moved from 0 to 2 by
                    // a shift of 2 would match again at i = 2 and move on to 4.
                    if (!lshiftFlg && this.leader == i)
                    {
                        this.leader  = shiftcount;
                        lshiftFlg = true;
                        CDebug.Logx(CDEnum.DATASET, "リーダーシフト    " + i + " > " + this.leader + "    lshiftFlg = " + lshiftFlg.ToString());
                    }
                    if (this.tactics != null && !string.IsNullOrEmpty(this.tactics.id) && !tshiftFlg && this.tactics.user == i)
                    {
                        this.tactics.user = shiftcount;
                        tshiftFlg   = true;
                        CDebug.Logx(CDEnum.DATASET, "戦術使用者シフト    " + i + " > " + this.tactics.user + "    tshiftFlg = " + tshiftFlg.ToString());
                    }
                    // Divisions with enemyDivision are skipped because their assist getter already
                    // adds work.shiftCount to the configured leader.
                    if (enemyDivision == null &&  !ashiftFlg && this.assistUnitPosition[0] == i)
                    {
                        this.assistUnitPosition[0] = shiftcount;
                        ashiftFlg                   = true;
                        CDebug.Logx(CDEnum.DATASET, "アシストシフト    " + i + " > " + this.assistUnitPosition[0] + "    ashiftFlg = " + ashiftFlg.ToString());
                    }
                    shiftcount++;
                    if (shiftcount >= DataSetDef.DIVISIONDATASET_DIVS) { shiftcount = 0; }
                }
                CDebug.Logx(CDEnum.DATASET, "シフト発生後  " + this.unique);
                CDebug.Logx(CDEnum.DATASET, "leader = " + this.leader + "    tactics.user = " + this.tactics.user + "    assistUnitPosition[0] = " + this.assistUnitPosition[0]);
            }
            else { this.work.shiftCount = 0; }
        }
        /// <summary>
        /// Sum of each occupied unit's health cost for per. The Heal overloads below heal one valid
        /// slot, or every slot while skipping invalid ones.
        /// </summary>
        public int GetHealthCost(DOUBLE per)
        {
            int cost = 0;
            for (int i = 0; i < this.unit.Count; i++)
            {
                if (this.CheckUnit(i))
                {
                    cost += this.unit[i].GetHealthCost(per);
                }
            }
            return cost;
        }
        public void Heal(int unitArrayNo, DOUBLE per)
        {
            if (CheckUnit(unitArrayNo)) { this.unit[unitArrayNo].Heal(per); }
        }
        public void Heal(int unitArrayNo, int per)
        {
            if (CheckUnit(unitArrayNo)) { this.unit[unitArrayNo].Heal(per); }
        }
        public void Heal(DOUBLE per)
        {
            for (int i = 0; i < this.unit.Count; i++)
            {
                this.Heal(i, per);
            }
        }
        public void Heal(int per)
        {
            for (int i = 0; i < this.unit.Count; i++)
            {
                this.Heal(i, per);
            }
        }
        /// <summary>
        /// Recomputes the administration skill results in work. The X values are cleared; if the
        /// leader has an administration skill, it is run in a temporary SkillDataControl with the
        /// leader's power and value. Positive results are then scaled by the division's total WIS,
        /// dead units included, and a difficulty coefficient; zero and negative results stay as the
        /// skill produced them.
        /// </summary>
        public void InternalSkillExecCalc()
        {
            this.work.ClearX();
            if (LEADER != null && !string.IsNullOrEmpty(LEADER.unitDatas.administration[0].id))
            {
                SkillDataControl sdc = new SkillDataControl();
                SkillBase skill = sdc.AddSkillsId(LEADER.unitDatas.administration[0].id);
                skill.power = LEADER.unitDatas.administration[0].power;
                skill.value = LEADER.unitDatas.administration[0].value;
                sdc.skills.InternalSkillExecCalc(this, LEADER);
                int w = WIS;
                // For example, WIS 200, CalcX001[0] of 2 and a coefficient of 0.5 give 200. X005
                // uses coefficient column 5 and X006 column 4.
                work.CalcX001[0] = work.CalcX001[0] > 0 ? (int)(w * work.CalcX001[0] * ExtraConstants.COEFF_SKILL[gameD.difficulty][0]) : this.work.CalcX001[0];
                work.CalcX002[0] = work.CalcX002[0] > 0 ? (int)(w * work.CalcX002[0] * ExtraConstants.COEFF_SKILL[gameD.difficulty][1]) : this.work.CalcX002[0];
                work.CalcX003[0] = work.CalcX003[0] > 0 ? (int)(w * work.CalcX003[0] * ExtraConstants.COEFF_SKILL[gameD.difficulty][2]) : this.work.CalcX003[0];
                work.CalcX004[0] = work.CalcX004[0] > 0 ? (int)(w * work.CalcX004[0] * ExtraConstants.COEFF_SKILL[gameD.difficulty][3]) : this.work.CalcX004[0];
                work.CalcX005[0] = work.CalcX005[0] > 0 ? (int)(w * work.CalcX005[0] * ExtraConstants.COEFF_SKILL[gameD.difficulty][5]) : this.work.CalcX005[0];
                work.CalcX006[0] = work.CalcX006[0] > 0 ? (int)(w * work.CalcX006[0] * ExtraConstants.COEFF_SKILL[gameD.difficulty][4]) : this.work.CalcX006[0];
            }
        }
        public void SetBattleHPAll()
        {
            List<UnitData> a = GetUnitData();
            for (int a_cnt = 0; a_cnt < a.Count; a_cnt++) {
                a[a_cnt].hp.SetBattleMax();
            }
        }
        public void ClearBattleHPAll()
        {
            List<UnitData> a = GetUnitData();
            for (int a_cnt = 0; a_cnt < a.Count; a_cnt++) {
                a[a_cnt].hp.ClearBattleMax();
            }
        }
        /// <summary>
        /// Resets the division's work through Init2 and BackUpInit, then every occupied unit's
        /// battle state.
        /// </summary>
        public void InitBattle()
        {
            this.work.Init2();
            this.work.BackUpInit();
            List<UnitData> a = GetUnitData();
            for (int a_cnt = 0; a_cnt < a.Count; a_cnt++) {
                a[a_cnt].InitBattle();
            }
        }
        /// <summary>
        /// Enemy divisions copy reinforcements from enemyDivision; player divisions are unchanged.
        /// </summary>
        public void SetRelocationCounter()
        {
            if (this.ENEMY) { this.reinforcements = this.enemyDivision.reinforcements; }
        }
        /// <summary>
        /// Raises invasion progress for a placed division whose enemyDivision.ai is -5 or more:
        /// gain = difficulty + ai, scaled by 0.80 and by 1.1 × HP / MAXHP. Difficulty 2 and ai 3 at
        /// half HP give 5 × 0.8 × 0.55 = 2.2, truncated to 2. HP counts every occupied unit, and a
        /// negative gain lowers progress.
        /// </summary>
        public void AddInvasionRate()
        {
            if (this.enemyDivision.ai >= -5 && position != -1)
            {
                int idx = 1;

                int gain = gameD.difficulty + this.enemyDivision.ai;
                DOUBLE _coeff1 = (double)0.75 + idx * (double)0.05;
                DOUBLE _coeff2 = this.HP * (double)1.1 / this.MAXHP;

                progress += (int)(gain * _coeff1 * _coeff2);
            }
        }

        public void InitInvasionRate()
        {
            this.progress = 0;
        }
        /// <summary>
        /// Integer halving of the clamped progress, so 7 becomes 3.
        /// </summary>
        public void HalfInvasionRate()
        {
            this.progress /= 2;
        }
        public void SetInvasionRate(int rate)
        {
            this.progress = rate;
        }
        public void SetInvasionRateMax()
        {
            this.SetInvasionRate(DataSetDef.MAX_DIVISIONDATA_PROGRESS);
        }
        /// <summary>
        /// Refreshes every occupied unit's status for this dominion before reapplying the leader
        /// skill, which also clears leader if that slot is no longer valid.
        /// </summary>
        public void SetStatusAll() {
            var ud = GetUnitData();
            for (int i = 0, i_Max = ud.Count; i < i_Max; i++) {
                ud[i].GetStatusRefresh(this.dominion);
                ud[i].GetStatus();
            }
            SetLeaderSkill();
        }
        public void ForceTurnConsume() { this.force -= DataSetDef.FORCE_TURN_COST; }
        public void InitReinforcements()
        {
            this.reinforcements = DataSetDef.MIN_DIVISIONDATASET_REINFORCEMENTS;
        }
        public void IncRankingWinner()
        {
            List<UnitData> a = this.GetUnitData();
            for (int a_cnt = 0; a_cnt < a.Count; a_cnt++) {
                a[a_cnt].ranking.winner++;
            }
        }

        public void IncRankingBattles()
        {
            List<UnitData> a = this.GetUnitData();
            for (int a_cnt = 0; a_cnt < a.Count; a_cnt++) {
                a[a_cnt].ranking.battles++;
            }
        }

        /// <summary>
        /// Replaces the unit whose index is suidx with the unit at position duidx in the side list.
        /// The leader slot is saved and restored without SubForce, because SetUnitPlayer removes
        /// the old unit and that clears leader when it was that slot. Nothing changes when suidx is
        /// not in divs or duidx is out of range.
        /// </summary>
        public void SwitchUnit(int suidx, int duidx)
        {
            int _div0 = divs.FindIndex(a => a == suidx);
            UnitData _ud = duidx > DataSetDef.NONINDEX && duidx < this.UNITDATA.Count ? this.UNITDATA[duidx] : null;
            if (_div0 > DataSetDef.NONINDEX && _ud != null)
            {
                this.enable = true;
                int tmp_leader = this.leader;
                CDebug.Logx(CDEnum.DATASET, "SwitchUnit    " + unit[_div0].unique + " > " + _ud.unique);
                _ud.SetSwitch(this.unit[_div0]);
                this.SetUnitPlayer(_div0, _ud);
                this.SetLeader(tmp_leader, false);
            }
        }
        /// <summary>
        /// Looks the unit up by its index field, then places it; unknown indices are ignored.
        /// </summary>
        public void SetUnit(int divsIndex, int unitIndex)
        {
            UnitData _ud = this.UNITDATA.Find(a => a.index == unitIndex);
            if (_ud != null) { this.SetUnit(divsIndex, _ud); }
        }
        /// <summary>
        /// Any current occupant is removed without the empty-division reset, since the slot is
        /// refilled at once. Base skills are then applied to the new occupant for this dominion.
        /// </summary>
        public void SetUnit(int divsIndex, UnitData ud)
        {
            if (this.CheckUnit(divsIndex)) { this.RemoveUnit(divsIndex, false); }
            this.divs[divsIndex] = ud.index;
            this.unit[divsIndex].SetBaseSkill(ud.unitDatas, this.dominion);
        }
        /// <summary>
        /// Same as SetUnit, but first makes the division player-owned, so the slot resolves from
        /// the player list and skills use dominion 0.
        /// </summary>
        public void SetUnitPlayer(int divsIndex, UnitData ud)
        {
            if (this.CheckUnit(divsIndex)) { this.RemoveUnit(divsIndex, false); }
            this.dominion = 0;
            this.divs[divsIndex] = ud.index;
            this.unit[divsIndex].SetBaseSkill(ud.unitDatas, 0);
        }
        /// <summary>
        /// Swaps two slots together with the tactics user, assist slot and leader that point at
        /// them, then reapplies base skills to both occupants for this dominion. Equal or NONINDEX
        /// arguments do nothing.
        /// </summary>
        public void ExchangeUnit(int divsIndex0, int divsIndex1)
        {
            if (divsIndex0 == divsIndex1) { return; }
            else if (divsIndex0 == DataSetDef.NONINDEX || divsIndex1 == DataSetDef.NONINDEX) { return; }
            int tmp_tacticsuser = this.tactics.user;
            if (tmp_tacticsuser == divsIndex0) { this.tactics.user = divsIndex1; }
            else if (tmp_tacticsuser == divsIndex1) { this.tactics.user = divsIndex0; }
            if (this.assistUnitPosition[0] > DataSetDef.NONINDEX && this.assistUnitPosition[0] == divsIndex0) { this.assistUnitPosition[0] = divsIndex1; }
            else if (this.assistUnitPosition[0] > DataSetDef.NONINDEX && this.assistUnitPosition[0] == divsIndex1) { this.assistUnitPosition[0] = divsIndex0; }
            int tmp_divs = this.divs[divsIndex0];
            this.divs[divsIndex0] = this.divs[divsIndex1];
            this.divs[divsIndex1] = tmp_divs;
            if (this.leader == divsIndex0) { this.leader = divsIndex1; }
            else if (this.leader == divsIndex1) { this.leader = divsIndex0; }
            if (unit[divsIndex0] != null) { unit[divsIndex0].SetBaseSkill(unit[divsIndex0].unitDatas, this.dominion); }
            if (unit[divsIndex1] != null) { unit[divsIndex1].SetBaseSkill(unit[divsIndex1].unitDatas, this.dominion); }
        }

        /// <summary>
        /// True when the unit in slot unitIndex carries a tactic with the same id as entry
        /// tacticsDataIndex of tacticsDS.
        /// </summary>
        public bool CheckTactics(int unitIndex, int tacticsDataIndex)
        {
            bool retval = false;
            if (this.unit[unitIndex].tactics.Find(a => a.id == this.tacticsDS[tacticsDataIndex].id) != null)
            { retval = true; }
            return retval;
        }

        /// <summary>
        /// Assigns tactic tacticsDataIndex to the unit in slot unitIndex. The current tactic and
        /// its skills are removed first. If the unit owns the tactic, its index, id, name, timing
        /// and permanency are recorded, and SetTactics attaches its skills aimed at the given
        /// targets.
        /// </summary>
        public void SetTacticsData(int unitIndex, int tacticsDataIndex, DataSetDef.ENUM_TACTICSDATASET_TIMING skillTiming,
                                   bool permanencyFlg, List<DivisionData> attdd, List<DivisionData> defdd, int targetDiv,
                                   int targetNo)
        {
            if (this.CheckUnit(unitIndex) && tacticsDataIndex < this.tacticsDS.Count)
            {
                CDebug.Logx(CDEnum.DATASET, "師団に選択された戦術スキルを設定する");
                this.ClearTacticsData();
                CDebug.Logx(CDEnum.DATASET, "unitIndex=" + unitIndex + " /tacticsDataIndex=" + tacticsDataIndex);
                if (CheckTactics(unitIndex, tacticsDataIndex))
                {
                    CDebug.Logx(CDEnum.DATASET, "指定場所のユニットが持っている戦術スキルである");
                    this.tactics.user    = unitIndex;
                    this.tactics.index      = this.tacticsDS[tacticsDataIndex].index;
                    this.tactics.id         = this.tacticsDS[tacticsDataIndex].id;
                    this.tactics.name       = this.tacticsDS[tacticsDataIndex].name;
                    this.tactics.timing = (int)skillTiming;
                    this.tactics.permanency = permanencyFlg;
                    SetTactics(attdd, defdd, targetDiv, targetNo);
                }
            }
        }
        /// <summary>
        /// Does nothing when no tactic is set (tactics.id is empty). ClearTacticsData2 removes the
        /// tactic and reinitializes through Init2 without that check.
        /// </summary>
        public void ClearTacticsData()
        {
            if (tactics == null || tactics.id == "") { return; }
            this.DelTactics(tactics.user, tactics.id);
            this.tactics.Init();
        }
        public void ClearTacticsData2()
        {
            this.DelTactics(tactics.user, tactics.id);
            this.tactics.Init2();
        }

        /// <summary>
        /// Clears the tactics-skill flag on the division and on every occupied unit.
        /// SetEnableTacticsSkill sets it on the division and on the tactics user, whose slot must
        /// be valid.
        /// </summary>
        public void ClearEnableTacticsSkill()
        {
            work.enableTacticsSkill = 0;
            for (int i = 0; i < this.unit.Count; i++)
            {
                if (this.CheckUnit(i)) { this.unit[i].work.enableTacticsSkill = 0; }
            }
        }
        public void SetEnableTacticsSkill()
        {
            work.enableTacticsSkill        = 1;
            this.unit[tactics.user].work.enableTacticsSkill = 1;
        }
        /// <summary>
        /// Attaches each effect of the current tactic as a skill on the tactics user, aimed through
        /// the skill-targeting SetSelectTarget; tactics.id is expected to exist in tacticsDS.
        /// Tactics timing maps to skill timing: チャージ前 to 戦術, チャージ中 to ラウンド終了時のみ, anything else to
        /// 戦闘終了. The returned list is empty.
        /// </summary>
        public List<string> SetTactics(List<DivisionData> attdd, List<DivisionData> defdd, int targetDiv, int targetNo)
        {
            List<string> retvalat = new List<string>();
            if (this.CheckUnit(tactics.user))
            {
                TacticsDataSet _tds = this.tacticsDS.Find(a => a.id == this.tactics.id);
                SkillTiming timing
                    = this.tactics.timing == (int)DataSetDef.ENUM_TACTICSDATASET_TIMING.チャージ前
                          ? SkillTiming.戦術
                          : this.tactics.timing == (int)DataSetDef.ENUM_TACTICSDATASET_TIMING.チャージ中
                              ? SkillTiming.ラウンド終了時のみ
                              : SkillTiming.戦闘終了;
                UnitData u = this.unit[this.tactics.user];
                for (int i = 0; i < _tds.effect.Count; i++)
                {
                    if (_tds.effect[i] != null)
                    {
                        SkillBase SkillBase = u.skills.AddSkillsId(_tds.effect[i].id);
                        if (SkillBase != null)
                        {
                            DivisionData defdd_ts;
                            int myDiv = attdd.FindIndex(a => a.index == this.index);
                            List<BattleSelectTarget> bst
                                = this.SetSelectTarget(attdd, defdd, _tds.effect[i].target, myDiv,
                                                       this.tactics.user, targetDiv, targetNo, timing);

                            // Each target group reconfigures the same SkillBase with that group's
                            // division and units.
                            for (int j = 0; j < bst.Count; j++)
                            {
                                List<UnitData> targetUnitDataList = bst[j].GetTargetUnitData(attdd, defdd, out defdd_ts);
                                SkillBase.setBase(this, new List<DivisionData> { defdd_ts }, this.unit[this.tactics.user],
                                                  targetUnitDataList, SkillBase.MAXCOUNT, _tds.effect[i].power);
                                SkillBase.SetDominion(this.dominion);
                                SkillBase.SetTiming(timing);
                                SkillBase.SetAttribute(_tds.effect[i].attribute);
                                SkillBase.SetTarget(_tds.effect[i].target);
                                CDebug.Logx(CDEnum.DATASET, 
                                    _tds.name + "Unit:" + u.unique + " ID:" + _tds.effect[i].id + " => " + SkillBase.name
                                    + " pow=" + SkillBase.power + " target=" + SkillBase.target);
                            }
                        }
                    }
                }
            }
            return retvalat;
        }
        /// <summary>
        /// Same attachment without targets: setBase gets null for both the target division list and
        /// the unit list.
        /// </summary>
        public List<string> SetTactics()
        {
            List<string> retvalat = new List<string>();
            if (this.CheckUnit(tactics.user))
            {
                TacticsDataSet _tds = this.tacticsDS.Find(a => a.id == this.tactics.id);
                SkillTiming    timing
                    = this.tactics.timing == (int)DataSetDef.ENUM_TACTICSDATASET_TIMING.チャージ前
                          ? SkillTiming.戦術
                          : this.tactics.timing == (int)DataSetDef.ENUM_TACTICSDATASET_TIMING.チャージ中
                              ? SkillTiming.ラウンド終了時のみ
                              : SkillTiming.戦闘終了;
                UnitData u    = this.unit[this.tactics.user];
                for (int i = 0; i < _tds.effect.Count; i++)
                {
                    if (_tds.effect[i] != null)
                    {
                        SkillBase SkillBase = u.skills.AddSkillsId(_tds.effect[i].id);
                        if (SkillBase != null)
                        {
                            SkillBase.setBase(this, null, this.unit[this.tactics.user], null, SkillBase.MAXCOUNT,
                                              _tds.effect[i].power);
                            SkillBase.SetDominion(this.dominion);
                            SkillBase.SetTiming(timing);
                            SkillBase.SetAttribute(_tds.effect[i].attribute);
                            SkillBase.SetTarget(_tds.effect[i].target);
                            CDebug.Logx(CDEnum.DATASET, " ID:" + _tds.effect[i].id + " => " + SkillBase.name + " pow=" + SkillBase.power
                                        + " target=" + SkillBase.target);
                        }
                    }
                }
            }
            return retvalat;
        }
        /// <summary>
        /// Removes every effect skill of tactic delTacticsID from all non-null units in the
        /// division, not only from the user. Nothing happens unless delUnitIndex is a valid slot
        /// and the tactic exists in tacticsDS.
        /// </summary>
        public void DelTactics(int delUnitIndex, string delTacticsID)
        {
            if (this.CheckUnit(delUnitIndex))
            {
                TacticsDataSet _tds = this.tacticsDS.Find(a => a.id == delTacticsID);
                if (_tds != null)
                {
                    for (int i = 0; i < _tds.effect.Count; i++)
                    {
                        if (_tds.effect[i] != null && _tds.effect[i].id != DataSetDef.NULL) {
                            for (int j = 0; j < unit.Count; j++) {
                                if (unit[j] != null) {
                                    unit[j].skills.Del(_tds.effect[i].id, unit[j].index, this.dominion);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resets the division's and each living unit's CalcR005 to MIN_BATTLESKILLWORK_R005, runs
        /// each unit's R005 skill, and adds element 0 of each result to the division's. The total
        /// therefore starts from that minimum rather than from zero.
        /// </summary>
        public int SkillR005ExecCalc()
        {
            DataSetDef.SetList2Val(work.CalcR005, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_R005, DataSetDef.MIN_BATTLESKILLWORK_R005);
            List<UnitData> ud = this.GetAliveUnitData();
            for (int i = 0; i < ud.Count; i++)
            {
                UnitData u = ud[i];
                DataSetDef.SetList2Val(u.work.CalcR005, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_R005, DataSetDef.MIN_BATTLESKILLWORK_R005);
                u.skills.skills.BattleSkillExecCalc("R005", this, null, u, null);
                this.work.CalcR005[0] += u.work.CalcR005[0];
            }
            return work.CalcR005[0];
        }
        /// <summary>
        /// Same reward as WININGS, from the first occupied slot with the highest cost (MAXHP × cost
        /// / 20); 0 when no unit has cost above 0.
        /// </summary>
        public int GetWinings()
        {
            int cost = 0, hp = 0;
            int winings = 0;
            for (int i = 0; i < this.unit.Count; i++)
            {
                if (this.CheckUnit(i) && cost < this.unit[i].cost)
                {
                    cost = this.unit[i].cost;
                    hp   = this.unit[i].MAXHP;
                }
            }
            if (cost > 0) { winings = cost * hp / 20; }
            return winings;
        }

        // レベル差による補正値（軍内ユニットで使用）
        public int GetLevelDiff(int lv, int enemylv, int wkexp, int magni, DOUBLE x)
        {
            // Cuts experience when the unit outlevels the enemy: more than 6 levels divides by 16
            // × magni, more than 4 by 8 × magni, more than 2 by 4 × magni, and more than 0 by 2 ×
            // magni. The result is then scaled by x and truncated. Level 15 against 10 with 800
            // experience gives 100 at magni 1 and 10 at magni 10; equal or lower levels keep all
            // 800.
            int _wkexp = wkexp;
            if (lv > enemylv + 6) { _wkexp /= 16 * magni; }
            else if (lv > enemylv + 4) { _wkexp /= 8 * magni; }
            else if (lv > enemylv + 2) { _wkexp /= 4 * magni; }
            else if (lv > enemylv) { _wkexp /= 2 * magni; }
            return (int)(_wkexp * x);
        }
        /// <summary>
        /// Computes experience from the damage dealt to defdd and credits each occupied unit of
        /// this division; results -3 and 3 give nothing. outDivExp is the division's share at magni
        /// 10, while the return value and the unit awards use the total divided by legion.
        /// </summary>
        public int GetEXP(DivisionData defdd, int legion, ref int outDivExp, ref List<int> outUnitExp)
        {
            int result = UserDataSet.Save.gameData.battleData.result;
            if (result == -3 || result == 3)
            {
                return 0;
            }
            int wkExp = 0;
            List<DOUBLE> bonus = DataSetDef.SetInitialize(DataSetDef.DIVISIONDATASET_DIVS, (DOUBLE)1f);
            outDivExp = 0;
            outUnitExp = DataSetDef.SetInitialize(DataSetDef.DIVISIONDATASET_DIVS,
                                                  0);
            List<int> level = DataSetDef.SetInitialize(
                                                       2, 0);
            List<int> counter = DataSetDef.SetInitialize(
                                                         2, 0);
            List<int> levelBF = DataSetDef.SetInitialize(6,
                                                         -1);
            for (int i = 0; i < defdd.divs.Count; i++)
            {
                if (defdd.CheckUnit(i))
                {
                    // Each enemy unit contributes its lost HP times the Sqrt of its cost times
                    // EXPERIENCE_COEFFICIENT; dead units count with their full loss.
                    wkExp += (int)((defdd.unit[i].MAXHP - defdd.unit[i].HP) * ((DOUBLE)defdd.unit[i].cost).Sqrt
                                   * ExtraConstants.EXPERIENCE_COEFFICIENT);
                    level[1] += defdd.unit[i].LEVEL;
                    counter[1]++;
                }
            }
            level[1] /= counter[1];
            for (int i = 0; i < this.divs.Count; i++)
            {
                if (this.CheckUnit(i))
                {
                    level[0] += this.unit[i].LEVEL;
                    levelBF[i] = this.unit[i].LEVEL;
                    counter[0]++;
                    int b_skill1 = this.unit[i].skills.skills.GetSkillIdActiveCount("R001");
                    int b_skill2 = this.unit[i].skills.skills.GetSkillIdActiveCount("R002");
                    // R001 alone doubles a unit's award and R002 alone halves it; both or neither
                    // leave it unchanged.
                    bonus[i]
                        = (DOUBLE)(b_skill1 > 0 && b_skill2 == 0 ? 2d
                              : b_skill1 == 0 && b_skill2 > 0 ? 0.5
                                  : 1d);
                }
            }
            level[0] /= counter[0];
            outDivExp = this.GetLevelDiff(level[0], level[1], wkExp, 10, (DOUBLE)1d);
            // For instance, a total of 200 with legion 2 leaves 100 per unit before level cuts; a
            // unit with R001 at or below the enemy's average level then gains 200.
            wkExp /= legion;
            for (int i = 0; i < this.divs.Count; i++)
            {
                if (this.CheckUnit(i))
                {
                    outUnitExp[i] = this.GetLevelDiff(levelBF[i], level[1], (int)(wkExp * bonus[i]), 1,
                                                     (DOUBLE)1d);
                    this.unit[i].levelData.exp += outUnitExp[i];
                }
            }
            return wkExp;
        }
        /// <summary>
        /// Clears each living unit's H, H050, K, H100 and timing caches before it runs its
        /// calculation-timing skills, so repeated calls start from the same state instead of
        /// stacking.
        /// </summary>
        public void AllBattleCalcTimingSkillExecCalc()
        {
            CDebug.Logx(CDEnum.DATASET, "計算時全ユニット分実行する:" + unique);
            for (int i = 0; i < this.divs.Count; i++)
            {
                CDebug.Logx(CDEnum.DATASET, " CheckAlive(" + i + ")=" + this.CheckAlive(i).ToString());
                if (this.CheckAlive(i))
                {
                    CDebug.Logx(CDEnum.DATASET, this.unit[i].unique);
                    this.unit[i].work.ClearH();
                    this.unit[i].work.ClearH050();
                    this.unit[i].work.ClearK();
                    this.unit[i].work.ClearH100();
                    this.unit[i].work.ClearTimingCalc();
                    this.unit[i].work.ClearTimingCalcJ();
                    unit[i].skills.skills.BattleCalcTimingSkillExecCalc(this, new List<DivisionData>() { this }, this.unit[i]);
                }
            }
        }
        /// <summary>
        /// 計算用　個人のタイミング実行
        /// </summary>
        /// <param name="ud"></param>
        public void AllBattleCalcTimingSkillExecCalc(UnitData ud)
        {
            CDebug.Logx(CDEnum.DATASET, "計算時全ユニット分実行する:" + unique);
            // Single-unit version; the unit's location must be a living slot of this division.
            if (this.CheckAlive(ud.location))
            {
                ud.work.ClearH();
                ud.work.ClearH050();
                ud.work.ClearK();
                ud.work.ClearH100();
                ud.work.ClearTimingCalc();
                ud.work.ClearTimingCalcJ();
                ud.skills.skills.BattleCalcTimingSkillExecCalc(this, new List<DivisionData>() { this }, ud);
            }
        }
        /// <summary>
        /// 計算用のおおまかな実行
        /// </summary>
        /// <param name="divTo"></param>
        public void AllTimingSkillExecCalc(List<DivisionData> divTo)
        {
            // Two passes: every living unit's pre-passive step runs before any unit's main step,
            // so the main calculations see all pre-passive results regardless of slot order.
            for (int i = 0; i < this.divs.Count; i++) {
                if (this.CheckAlive(i)) {
                    this.unit[i].skills.skills.AllTimingSkillExecCalcPrePassive(this, divTo, this.unit[i]);
                }
            }
            for (int i = 0; i < this.divs.Count; i++) {
                if (this.CheckAlive(i)) {
                    this.unit[i].skills.skills.AllTimingSkillExecCalc(this, divTo, this.unit[i]);
                }
            }

        }
        /// <summary>
        /// Runs only the legion-passive step for each living unit.
        /// </summary>
        public void LegionAllTimingSkillExecCalc(List<DivisionData> divTo)
        {
            for (int i = 0; i < this.divs.Count; i++)
            {
                if (this.CheckAlive(i))
                {
                    this.unit[i].skills.skills.AllTimingSkillExecCalcLegionPassive(this, divTo, this.unit[i]);
                }
            }
        }

        /// <summary>
        /// Withdraws the effects of every dead unit; RoundEnd does this before running each living
        /// unit's round-end skills.
        /// </summary>
        public void DelJ022()
        {
            for (int i = 0; i < this.unit.Count; i++)
            {
                if (this.CheckDeath(i)) { this.RemoveDeathUnitSkill(this.unit[i].index, -1); }
            }
        }

        public void RoundEnd()
        {
            this.DelJ022();
            List<UnitData> u = GetAliveUnitData();
            for (int i = 0; i < u.Count; i++)
            {
                u[i].skills.skills.RoundEnd(u[i]);
            }
        }
        /// <summary>
        /// ダメージ保管場所初期化
        /// </summary>
        public void BattleDamagesInit()
        {
            List<UnitData> a = GetUnitData();
            for (int a_cnt = 0; a_cnt < a.Count; a_cnt++) {
                a[a_cnt].work.BattleDamagesInit();
            }
        }

        /// <summary>
        /// Zeroes both entries of the J021, J022 and J022_2 counters on every occupied unit.
        /// </summary>
        public void ClearJ021J022()
        {
            List<UnitData> a = GetUnitData();
            for (int a_cnt = 0; a_cnt < a.Count; a_cnt++) {
                a[a_cnt].work.CalcJ021[0] = 0;
                a[a_cnt].work.CalcJ021[1] = 0;
                a[a_cnt].work.CalcJ022[0] = 0;
                a[a_cnt].work.CalcJ022[1] = 0;
                a[a_cnt].work.CalcJ022_2[0] = 0;
                a[a_cnt].work.CalcJ022_2[1] = 0;
            }
        }

        /// <summary>
        /// True when any living unit has J023 active. CheckJ024 also accepts a positive
        /// CalcJ024[0], and CheckJ031 marks a division that draws attacks in the unit-attack
        /// SetSelectTarget.
        /// </summary>
        public bool CheckJ023()
        {
            bool _b_retVal = false;
            List<UnitData> u = GetAliveUnitData();
            for (int i = 0; i < u.Count; i++)
            {
                if (u[i].skills.skills.GetSkillIdActiveCount("J023") > 0)
                {
                    _b_retVal = true;
                    break;
                }
            }
            return _b_retVal;
        }

        public bool CheckJ024()
        {
            bool _b_retVal = false;
            List<UnitData> u = GetAliveUnitData();
            for (int i = 0; i < u.Count; i++)
            {
                if (u[i].skills.skills.GetSkillIdActiveCount("J024") > 0 || u[i].work.CalcJ024[0] > 0)
                {
                    _b_retVal = true;
                    break;
                }
            }
            return _b_retVal;
        }

        public bool CheckJ031()
        {
            bool b_isRetValue = false;
            List<UnitData> u = GetAliveUnitData();
            for (int i = 0; i < u.Count; i++)
            {
                if (u[i].skills.skills.GetSkillIdActiveCount("J031") > 0)
                {
                    b_isRetValue = true;
                    break;
                }
            }
            return b_isRetValue;
        }

        /// <summary>
        /// Returns [slot, power] for the living unit with the largest summed H001 power. The
        /// earliest slot wins ties, and [NONINDEX, 0] comes back when no unit has positive power.
        /// </summary>
        public List<int> GetH001()
        {
            List<int> retval = new List<int> { DataSetDef.NONINDEX, 0 };
            for (int i = 0; i < this.divs.Count; i++)
            {
                if (this.CheckAlive(i))
                {
                    int power = this.unit[i].skills.skills.GetSkillIdActive("H001").Sum(a => a.power);
                    if (retval[1] < power)
                    {
                        retval[0] = i;
                        retval[1] = power;
                    }
                }
            }
            return retval;
        }
        /// <summary>
        /// Counts active M053 skills over living units; several on one unit all count.
        /// </summary>
        public int CheckM053()
        {
            int retval = 0;
            List<UnitData> u = GetAliveUnitData();
            for (int i = 0; i < u.Count; i++)
            {
                retval += u[i].skills.skills.GetSkillIdActiveCount("M053");
            }
            return retval;
        }

        /// <summary>
        /// SetExecActiveAll and LockExecActiveBase forward to each living unit.
        /// </summary>
        public void SetExecActiveAll()
        {
            List<UnitData> u = GetAliveUnitData();
            for (int i = 0; i < u.Count; i++) {
                u[i].SetExecActiveAll();
            }
        }

        public void LockExecActiveBase(int cnt)
        {
            List<UnitData> u = GetAliveUnitData();
            for (int i = 0; i < u.Count; i++) {
                u[i].LockExecActiveBase(cnt);
            }
        }

        /// <summary>
        /// Tactics available to the living unit in slot uidx. With checkLevel, only those found in
        /// tacticsDS at a level at or below the unit's LEVEL are kept; without it, the unit's own
        /// list is returned as is. A dead or empty slot gives an empty list.
        /// </summary>
        public List<TacticsData> GetTacticsData(int uidx, bool checkLevel)
        {
            List<TacticsData> retTacticsData = new List<TacticsData>();
            if (CheckAlive(uidx))
            {
                List<TacticsData> tdLst = this.unit[uidx].GetTacticsData();
                if (checkLevel)
                {
                    for (int tct_cnt = 0; tct_cnt < tdLst.Count; tct_cnt++)
                    {
                        TacticsDataSet ds = this.tacticsDS.Find(a => a.id == tdLst[tct_cnt].id);
                        if (ds != null) { if (ds.level <= unit[uidx].LEVEL) { retTacticsData.Add(tdLst[tct_cnt]); } }
                    }
                }
                else { retTacticsData = tdLst; }
            }
            return retTacticsData;
        }

        // コスト用比較関数
        static int CompareUnitCost(UnitData a, UnitData b)
        {
            // Sort order: higher cost first, then higher HP, then lower index.
            int res = 1;

            if (a.cost > b.cost) {
                res = -1;
            } else if (a.cost == b.cost) {
                if (a.HP > b.HP) {
                    res = -1;
                } else if (a.HP == b.HP) {
                    if (a.index < b.index) {
                        res = -1;
                    }
                }
            }
            return res;

        }

        /// <summary>
        /// Walks the units from highest cost down and gives each a randmax percent chance; the
        /// first unit that wins the roll decides the outcome. If that unit is dead or has no
        /// level-eligible tactics, the search ends with NONINDEX; otherwise one of its tactics is
        /// drawn at random. With randmax 30, the top unit is tried with 30% and the next with 70% ×
        /// 30% = 21%.
        /// </summary>
        public int GetTacticsDataUnitCost(int randmax, out TacticsData tacticsdat)
        {
            int retDivNo = DataSetDef.NONINDEX;
            List<UnitData> ud = this.GetUnitData();
            ud.Sort(CompareUnitCost);
            tacticsdat = null;
            for (int cst_cnt = 0; cst_cnt < ud.Count; cst_cnt++) {
                if (UnityEngine.Random.Range(0,100) < randmax) {
                    int retUDIdx = this.divs.FindIndex(a => a == ud[cst_cnt].index);
                    if (!this.CheckAlive(retUDIdx)) { break; }
                    List<TacticsData> _lttd = this.GetTacticsData(retUDIdx, true);
                    if (_lttd == null || _lttd.Count <= 0) { break; }
                    tacticsdat = _lttd[UnityEngine.Random.Range(0, _lttd.Count)];
                    retDivNo           = retUDIdx;
                    break;
                }
            }
            return retDivNo;
        }

        /// <summary>
        /// Collects every slot's tactics in slot order into allLst and stores each slot's count in
        /// cntLst, which SelectTacticsData uses to map a flat index back to a slot.
        /// </summary>
        public void GetTacticsDataAll(out List<TacticsData> allLst, out List<int> cntLst, bool checkLevel)
        {
            allLst = new List<TacticsData>();
            cntLst  = DataSetDef.SetInitialize(6, 0);
            for (int i = 0; i < this.divs.Count; i++)
            {
                List<TacticsData> td = this.GetTacticsData(i, checkLevel);
                allLst.AddRange(td);
                cntLst[i] = td.Count;
            }
        }
        /// <summary>
        /// Enemy tactics choice, only for divisions with an enemyDivision record; returns the
        /// user's slot or NONINDEX. A useSkill above 0 is the percent chance of using a leader
        /// tactic, and below 0 the per-unit chance in cost order. If neither picks a tactic, one is
        /// drawn uniformly from all eligible tactics.
        /// </summary>
        public int SelectTacticsData(out TacticsData tacticsdat)
        {
            int    rstDivIdx = DataSetDef.NONINDEX;
            tacticsdat = null;
            if (this.enemyDivision != null)
            {
                List<TacticsData> lsttd;
                List<int>      cntLst;
                bool               chkFlg = false;

                if (this.enemyDivision.useSkill > 0)
                {
                    lsttd = this.GetTacticsData(this.leader, true);
                    if (lsttd.Count > 0 && this.enemyDivision.useSkill > DataSetDef.Rand100())
                    {
                        tacticsdat = lsttd[UnityEngine.Random.Range(0, lsttd.Count)];
                        rstDivIdx = this.leader;
                        chkFlg     = true;
                    }
                }
                else if (this.enemyDivision.useSkill < 0)
                {
                    if ((rstDivIdx = this.GetTacticsDataUnitCost(Math.Abs(this.enemyDivision.useSkill), out tacticsdat)) > -1) { chkFlg = true; }
                }
                if (!chkFlg)
                {
                    this.GetTacticsDataAll(out lsttd, out cntLst, true);
                    int rand = UnityEngine.Random.Range(0, lsttd.Count),
                        rand2 = rand;
                    // Maps the flat draw to a slot by subtracting counts. With counts [2, 0, 3], a
                    // draw of 3 skips slot 0 (rand becomes 1), skips empty slot 1 and lands in
                    // slot 2, returning tactic 3 of the flat list through rand2.
                    for (int i = 0; i < this.divs.Count; i++)
                    {
                        if (cntLst[i] > 0 && rand < cntLst[i])
                        {
                            tacticsdat = lsttd[rand2];
                            rstDivIdx = i;
                            break;
                        }
                        else { rand -= cntLst[i]; }
                    }
                }
            }
            return rstDivIdx;
        }

        /// <summary>
        /// Lets SelectTacticsData choose, then installs the tactic with チャージ後 timing, no permanency
        /// and automatic targets; returns true when a tactic was installed.
        /// </summary>
        public bool SetSelectTactics(List<DivisionData> attdd, List<DivisionData> defdd)
        {
            bool retval = false;
            TacticsData td;
            int tci = this.SelectTacticsData(out td);
            if (td != null) { CDebug.Logx(CDEnum.DATASET, td.name); }
            if (this.tacticsDS != null && this.tacticsDS.Count > 0 && td != null && tci > DataSetDef.NONINDEX)
            {
                int tdi = this.tacticsDS.FindIndex(a => a.id == td.id);
                if (tci > DataSetDef.NONINDEX)
                {
                    this.SetTacticsData(tci, tdi, DataSetDef.ENUM_TACTICSDATASET_TIMING.チャージ後, false, attdd, defdd, DataSetDef.NONINDEX, DataSetDef.NONINDEX);
                    retval = true;
                }
            }
            return retval;
        }

        /// <summary>
        /// Per slot, the result of DelAilment2 on that slot's unit; false for empty slots.
        /// </summary>
        public List<bool> DelAilment2All()
        {
            List<bool> ret = DataSetDef.SetInitialize(DataSetDef.DIVISIONDATASET_DIVS, false);
            for (int i = 0; i < this.divs.Count; i++)
            {
                if (this.CheckUnit(i)) { ret[i] = this.unit[i].skills.skills.DelAilment2(); }
            }
            return ret;
        }

        /// <summary>
        /// Adds every occupied unit's passive counts for the given names into countList.
        /// </summary>
        public void GetCountPassive(List<string> checkStringList, ref List<int> countList)
        {
            List<UnitData> u = GetUnitData();
            for (int i = 0; i < u.Count; i++)
            {
                u[i].skills.skills.GetCountPassive(checkStringList, ref countList);
            }
        }

        /// <summary>
        /// Counts active skills with the given names over living units; a name listed twice is
        /// counted twice.
        /// </summary>
        public int GetActiveSkills(params string[] name)
        {
            int retCount = 0;
            List<UnitData> u = GetAliveUnitData();
            for (int i = 0; i < u.Count; i++)
            {
                for (int name_cnt = 0; name_cnt < name.Length; name_cnt++) {
                    retCount += u[i].skills.skills.GetSkillNameActiveCount(name[name_cnt]);
                }
            }
            return retCount;
        }

        /// <summary>
        /// Each occupied unit without J030 computes its loyalty from the battle result and the unit
        /// count, and the value from the last such unit is returned. The result is 0 when every
        /// unit has J030.
        /// </summary>
        public int GetResultStatus(int cost)
        {
            int ret = 0;
            List<UnitData> u = GetUnitData();
            for (int i = 0; i < u.Count; i++)
            {
                if (u[i].skills.skills.GetSkillIdActiveCount("J030") == 0)
                {
                    ret = u[i].CalcLoyalty(gameD.battleData.result, this.CheckUnit());
                }
            }
            return ret;
        }

        /// <summary>
        /// Turns each tactics status percentage into a multiplier: 100 plus the value, divided by
        /// 100, with a stored 100 treated as 0. A value of 20 gives 1.2, and both 0 and 100 give
        /// 1.0.
        /// </summary>
        public List<DOUBLE> GetTacricsCorrection()
        {
            List<DOUBLE> retval = DataSetDef.SetInitialize(4, (DOUBLE)100d);
            List<int> corr = this.work.divTacticsStatus;
            for (int i = 0; i < DataSetDef.STR_STATUS.Count; i++)
            {
                retval[i] += (corr[i] == 100 ? 0d : corr[i]);
                retval[i] /= 100d;
            }
            return retval;
        }

        /// <summary>
        /// Q001 minus Q002, plus BONUS_BATTLESKILLWORK_Q001 for gameD.weekTime.time, is clamped,
        /// divided by 10 and floored at 0. 45 - 10 + 5 = 40 gives 4, while -25 gives -2 and returns
        /// 0.
        /// </summary>
        public int ExecSkillQ()
        {
            int retval = work.CalcQ001[0] - work.CalcQ002[0] + DataSetDef.BONUS_BATTLESKILLWORK_Q001[gameD.weekTime.time];
            CDebug.Logx(CDEnum.DATASET, unique + "    CalcQ001[0] = " + work.CalcQ001[0] + "    CalcQ002[0] = " + work.CalcQ002[0] + "    奇襲ボーナス値 = " + DataSetDef.BONUS_BATTLESKILLWORK_Q001[gameD.weekTime.time]);
            retval = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Q, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Q, retval));
            CDebug.Logx(CDEnum.DATASET, "最終スライド元値 = " + retval);
            retval /= 10;
            CDebug.Logx(CDEnum.DATASET, "最終スライド値 = " + retval);
            return retval >= 0 ? retval : 0;
        }

        /// <summary>
        /// Rebuilds the division's G001005 record from every occupied unit. DelG001005 rebuilds
        /// only when the record references one of the given unit indices, and J001007 below follows
        /// the same pattern.
        /// </summary>
        public void SetG001005()
        {
            this.work.InitG001005();
            List<UnitData> u = this.GetUnitData();
            for (int i = 0; i < u.Count; i++)
            {
                this.work.SetG001005(u[i].skills.skills.GetSkillG001005(), u[i].index);
            }
        }
        public void DelG001005(List<int> indexList)
        {
            if (this.work.CheckIndexG001005(indexList)) { this.SetG001005(); }
        }

        public void SetJ001007()
        {
            this.work.InitJ001007();
            List<UnitData> u = this.GetUnitData();
            for (int i = 0; i < u.Count; i++)
            {
                this.work.SetJ001007(u[i].skills.skills.GetSkillJ001007(), u[i].index);
            }
        }
        public void DelJ001007(List<int> indexList)
        {
            if (this.work.CheckIndexJ001007(indexList)) { this.SetJ001007(); }
        }

        /// <summary>
        /// ClearH104All affects living units only, while the BTL_Init methods below reset every
        /// occupied unit.
        /// </summary>
        public void ClearH104All()
        {
            List<UnitData> au = this.GetAliveUnitData();
            for (int i = 0; i < au.Count; i++) { au[i].work.ClearH104(); }
        }

        public void BTL_InitCalcL1M1N1()
        {
            this.work.ClearL04Status();
            this.work.ClearM();
            for (int i = 0; i < this.divs.Count; i++)
            {
                if (this.CheckUnit(i)) { this.unit[i].BTL_InitCalcL1M1N1(); }
            }
        }
        public void BTL_InitCalcCE()
        {
            List<UnitData> u = this.GetUnitData();
            for (int i = 0; i < u.Count; i++)
            {
                u[i].BTL_InitCalcC();
                u[i].BTL_InitCalcE();
                u[i].BTL_InitCalcK();
                u[i].BTL_InitContinuationDamages();
                u[i].BTL_InitRecovery();
            }
        }
        public void BTL_InitCalcLegion()
        {
            List<UnitData> u = this.GetUnitData();
            for (int i = 0; i < u.Count; i++)
            {
                u[i].work.ClearLegion();
            }
        }
        /// <summary>
        /// Sets current HP to the maximum for every valid slot.
        /// </summary>
        public void BTL_SetHPMaxNow()
        {
            for (int i = 0; i < this.unit.Count; i++)
            {
                this.BTL_SetHPMaxNow(i);
            }
        }
        public void BTL_SetHPMaxNow(int idx)
        {
            if (this.CheckUnit(idx)) { this.unit[idx].hp.SetMaxNow(); }
        }

        /// <summary>
        /// Names the division from n with full-width digits: the tens digit if any, then the ones
        /// digit. 12 gives １２ and 5 gives ５ inside the 第{0}師団 pattern.
        /// </summary>
        public void ResetUnique(int n)
        {
            string[] st = { "０", "１", "２", "３", "４", "５", "６", "７", "８", "９" };
            int div = n / 10;
            string s = div > 0 ? st[div] : "";
            s       += st[n % 10];
            this._unique = string.Format("第{0}師団",s);
        }

        public int GetHealingCost(float n)
        {
            return (int)n >= 10 ? 1 : 1;
        }

        /// <summary>
        /// Reads raw fields without the getters' normalization and finds the leader by index field
        /// in the saved player or enemy list, chosen by whether _id contains "p". Returns null when
        /// _leader is -1.
        /// </summary>
        public UnitData GetLeaderUnit()
        {
            UnitData retUnit = null;
            List<UnitData> unum                          = this._id.Contains("p") ? UserDataSet.Save.unitData.player : UserDataSet.Save.unitData.enemy;
            if (this._leader != -1) { retUnit = unum.Find(a => a.index == this._divs[this._leader]); }
            return retUnit;
        }
        /// <summary>
        /// Calls ForcedReject on every non-null slot unit, dead or alive.
        /// </summary>
        public void ForcedReject()
        {
            for (int i = 0; i < this.unit.Count; i++) { ForcedReject(i); }
        }
        public void ForcedReject(int i)
        {
            if (this.unit[i] != null) { this.unit[i].ForcedReject(); }
        }
    }
}
