/*
 * Gives BattleSkillWork bounded access to its integer work lists, plus its constructors and reset
 * routines. Each Calc getter first resizes its backing list through DataSetDef.SetList, then
 * forces the values into a MIN/MAX range taken from DataSetDef and writes them back. Reading a
 * property therefore rewrites the stored list, while every setter stores whatever list it is
 * given. Per-status and per-tribe lists are sized from the STR_STATUS or STR_TRIBE counts and
 * bounded through DataSetDef.CompListInt. Init rebuilds the round's working state through a fixed
 * sequence of Clear calls, while the constructors only set wktest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Runtime.Serialization;

namespace DataSet
{
    public partial class BattleSkillWork : BSW
    {
#region TCS

        /// <summary>
        /// The data-contract serializer skips this property, as it does every Calc property here.
        /// The getter's pattern is repeated throughout the file: ensure two slots, then clamp each
        /// one between MIN and MAX. For example, if the bounds were 0 and 100 and the stored list
        /// held 150 and -5, a read would leave the field holding 100 and 0 and return that same
        /// list.
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcZ061 { 
            get {
                // The SetList result is assigned back to the field before any indexing, because
                // the next two lines read indexes 0 and 1 and rely on the returned list having at
                // least two entries, given the length 2 passed here.
                _CalcZ061 = DataSetDef.SetList(_CalcZ061, 2);
                // Math.Max applies the lower bound first and Math.Min the upper bound second. If
                // the two constants were ever crossed, for example MIN 10 and MAX 5, every value
                // would come out as 5.
                _CalcZ061[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ061[0]));
                _CalcZ061[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ061[1]));
                return _CalcZ061;
            } 
            // No clamping happens on assignment. Out-of-range values stay in the field until the
            // next read of this getter rewrites them.
            set {  _CalcZ061 = value; }
        }
        /// <summary>
        /// Shares the Z bounds with CalcZ061 but keeps its own backing list, so the two pairs are
        /// clamped alike yet change independently.
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcZ062 { 
            get {
                _CalcZ062 = DataSetDef.SetList(_CalcZ062, 2);
                _CalcZ062[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ062[0]));
                _CalcZ062[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ062[1]));
                return _CalcZ062;
            } 
            set {  _CalcZ062 = value; }
        }

        /// <summary>
        /// Uses its own TCS000 bounds. The pattern differs from the Z pair only in which constants
        /// cap the two slots.
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcTCS000 { 
            get {
                _CalcTCS000 = DataSetDef.SetList(_CalcTCS000, 2);
                _CalcTCS000[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS000, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS000, _CalcTCS000[0]));
                _CalcTCS000[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS000, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS000, _CalcTCS000[1]));
                return _CalcTCS000;
            } 
            set {  _CalcTCS000 = value; }
        }
        /// <summary>
        /// Uses the TCS010 bounds, which CalcTCS011 below reuses. A change to those constants moves
        /// both properties together.
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcTCS010 { 
            get {
                _CalcTCS010 = DataSetDef.SetList(_CalcTCS010, 2);
                _CalcTCS010[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS010, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS010, _CalcTCS010[0]));
                _CalcTCS010[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS010, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS010, _CalcTCS010[1]));
                return _CalcTCS010;
            } 
            set {  _CalcTCS010 = value; }
        }
        /// <summary>
        /// Despite its own name, this property clamps with the TCS010 constants rather than a
        /// separate TCS011 pair.
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcTCS011 { 
            get {
                _CalcTCS011 = DataSetDef.SetList(_CalcTCS011, 2);
                _CalcTCS011[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS010, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS010, _CalcTCS011[0]));
                _CalcTCS011[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS010, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS010, _CalcTCS011[1]));
                return _CalcTCS011;
            } 
            set {  _CalcTCS011 = value; }
        }
        /// <summary>
        /// Holds two entries per tribe, so the list length is STR_TRIBE.Count times 2. A tribe at
        /// position t owns indexes 2t and 2t+1; with three tribes, that gives six entries.
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcTCSTribe { 
            get {
                // Unlike the two-slot properties, this call passes an explicit 0 along with the
                // length derived from the tribe count.
                _CalcTCSTribe = DataSetDef.SetList(_CalcTCSTribe, DataSetDef.STR_TRIBE.Count*2, 0);
                // Passes a group size of 2 and a four-value array holding a MIN/MAX pair for each
                // slot in a group. Both pairs use the TCS020 constants, so both entries for every
                // tribe share one range.
                DataSetDef.CompListInt(_CalcTCSTribe, 2, new int[4] {
                    DataSetDef.MIN_BATTLESKILLWORK_TCS020,
                    DataSetDef.MAX_BATTLESKILLWORK_TCS020,
                    DataSetDef.MIN_BATTLESKILLWORK_TCS020,
                    DataSetDef.MAX_BATTLESKILLWORK_TCS020
                });
                return _CalcTCSTribe;
            } 
            set {  _CalcTCSTribe = value; }
        }
        /// <summary>
        /// Clamps with the TCS020 constants, the same range the per-tribe list uses, but over a
        /// single two-slot list.
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcTCS040 { 
            get {
                _CalcTCS040 = DataSetDef.SetList(_CalcTCS040, 2);
                _CalcTCS040[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS020, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS020, _CalcTCS040[0]));
                _CalcTCS040[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS020, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS020, _CalcTCS040[1]));
                return _CalcTCS040;
            } 
            set {  _CalcTCS040 = value; }
        }
        /// <summary>
        /// Uses its own TCS050 bounds. CalcTCS051 and CalcTCS052 below reuse the same pair.
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcTCS050 { 
            get {
                _CalcTCS050 = DataSetDef.SetList(_CalcTCS050, 2);
                _CalcTCS050[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS050, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS050, _CalcTCS050[0]));
                _CalcTCS050[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS050, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS050, _CalcTCS050[1]));
                return _CalcTCS050;
            } 
            set {  _CalcTCS050 = value; }
        }
        /// <summary>
        /// Clamps with the TCS050 constants, like CalcTCS050 and CalcTCS052, while keeping a
        /// separate backing list.
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcTCS051 { 
            get {
                _CalcTCS051 = DataSetDef.SetList(_CalcTCS051, 2);
                _CalcTCS051[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS050, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS050, _CalcTCS051[0]));
                _CalcTCS051[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS050, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS050, _CalcTCS051[1]));
                return _CalcTCS051;
            } 
            set {  _CalcTCS051 = value; }
        }
        /// <summary>
        /// Third property bounded by the TCS050 constants. Only the backing field differs from the
        /// two above.
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcTCS052 { 
            get {
                _CalcTCS052 = DataSetDef.SetList(_CalcTCS052, 2);
                _CalcTCS052[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS050, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS050, _CalcTCS052[0]));
                _CalcTCS052[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS050, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS050, _CalcTCS052[1]));
                return _CalcTCS052;
            } 
            set {  _CalcTCS052 = value; }
        }
        /// <summary>
        /// From here through CalcTCS066, each property reads its own numbered MIN/MAX pair.
        /// Changing one pair affects only that property.
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcTCS060 { 
            get {
                _CalcTCS060 = DataSetDef.SetList(_CalcTCS060, 2);
                _CalcTCS060[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS060, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS060, _CalcTCS060[0]));
                _CalcTCS060[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS060, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS060, _CalcTCS060[1]));
                return _CalcTCS060;
            } 
            set {  _CalcTCS060 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcTCS061 { 
            get {
                _CalcTCS061 = DataSetDef.SetList(_CalcTCS061, 2);
                _CalcTCS061[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS061, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS061, _CalcTCS061[0]));
                _CalcTCS061[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS061, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS061, _CalcTCS061[1]));
                return _CalcTCS061;
            } 
            set {  _CalcTCS061 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcTCS062 { 
            get {
                _CalcTCS062 = DataSetDef.SetList(_CalcTCS062, 2);
                _CalcTCS062[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS062, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS062, _CalcTCS062[0]));
                _CalcTCS062[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS062, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS062, _CalcTCS062[1]));
                return _CalcTCS062;
            } 
            set {  _CalcTCS062 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcTCS063 { 
            get {
                _CalcTCS063 = DataSetDef.SetList(_CalcTCS063, 2);
                _CalcTCS063[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS063, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS063, _CalcTCS063[0]));
                _CalcTCS063[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS063, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS063, _CalcTCS063[1]));
                return _CalcTCS063;
            } 
            set {  _CalcTCS063 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcTCS064 { 
            get {
                _CalcTCS064 = DataSetDef.SetList(_CalcTCS064, 2);
                _CalcTCS064[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS064, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS064, _CalcTCS064[0]));
                _CalcTCS064[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS064, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS064, _CalcTCS064[1]));
                return _CalcTCS064;
            } 
            set {  _CalcTCS064 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcTCS065 { 
            get {
                _CalcTCS065 = DataSetDef.SetList(_CalcTCS065, 2);
                _CalcTCS065[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS065, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS065, _CalcTCS065[0]));
                _CalcTCS065[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS065, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS065, _CalcTCS065[1]));
                return _CalcTCS065;
            } 
            set {  _CalcTCS065 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcTCS066 { 
            get {
                _CalcTCS066 = DataSetDef.SetList(_CalcTCS066, 2);
                _CalcTCS066[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS066, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS066, _CalcTCS066[0]));
                _CalcTCS066[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS066, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS066, _CalcTCS066[1]));
                return _CalcTCS066;
            } 
            set {  _CalcTCS066 = value; }
        }
        /// <summary>
        /// Uses the TCS070 bounds, which CalcTCS071 below also uses.
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcTCS070 { 
            get {
                _CalcTCS070 = DataSetDef.SetList(_CalcTCS070, 2);
                _CalcTCS070[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS070, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS070, _CalcTCS070[0]));
                _CalcTCS070[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS070, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS070, _CalcTCS070[1]));
                return _CalcTCS070;
            } 
            set {  _CalcTCS070 = value; }
        }
        /// <summary>
        /// Clamps with the TCS070 constants rather than a TCS071 pair, matching CalcTCS070's range.
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcTCS071 { 
            get {
                _CalcTCS071 = DataSetDef.SetList(_CalcTCS071, 2);
                _CalcTCS071[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS070, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS070, _CalcTCS071[0]));
                _CalcTCS071[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS070, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS070, _CalcTCS071[1]));
                return _CalcTCS071;
            } 
            set {  _CalcTCS071 = value; }
        }
        /// <summary>
        /// Uses its own TCS080 bounds in the standard two-slot pattern.
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcTCS080 { 
            get {
                _CalcTCS080 = DataSetDef.SetList(_CalcTCS080, 2);
                _CalcTCS080[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS080, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS080, _CalcTCS080[0]));
                _CalcTCS080[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS080, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS080, _CalcTCS080[1]));
                return _CalcTCS080;
            } 
            set {  _CalcTCS080 = value; }
        }
        /// <summary>
        /// Holds two entries per status, with a length of STR_STATUS.Count times 2. Both entries of
        /// every status are limited by the TCS090 constants through CompListInt.
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcTCSStatusUp { 
            get {
                _CalcTCSStatusUp = DataSetDef.SetList(_CalcTCSStatusUp, DataSetDef.STR_STATUS.Count*2, 0);
                DataSetDef.CompListInt(_CalcTCSStatusUp, 2, new int[4] {
                    DataSetDef.MIN_BATTLESKILLWORK_TCS090,
                    DataSetDef.MAX_BATTLESKILLWORK_TCS090,
                    DataSetDef.MIN_BATTLESKILLWORK_TCS090,
                    DataSetDef.MAX_BATTLESKILLWORK_TCS090
                });
                return _CalcTCSStatusUp;
            } 
            set {  _CalcTCSStatusUp = value; }
        }
        /// <summary>
        /// Same size and TCS090 bounds as CalcTCSStatusUp, but a separate backing list. Raising a
        /// value in one never changes the other.
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcTCSStatusDown { 
            get {
                _CalcTCSStatusDown = DataSetDef.SetList(_CalcTCSStatusDown, DataSetDef.STR_STATUS.Count*2, 0);
                DataSetDef.CompListInt(_CalcTCSStatusDown, 2, new int[4] {
                    DataSetDef.MIN_BATTLESKILLWORK_TCS090,
                    DataSetDef.MAX_BATTLESKILLWORK_TCS090,
                    DataSetDef.MIN_BATTLESKILLWORK_TCS090,
                    DataSetDef.MAX_BATTLESKILLWORK_TCS090
                });
                return _CalcTCSStatusDown;
            } 
            set {  _CalcTCSStatusDown = value; }
        }
        /// <summary>
        /// Uses the TCS100 bounds, which CalcTCS101 below shares.
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcTCS100 { 
            get {
                _CalcTCS100 = DataSetDef.SetList(_CalcTCS100, 2);
                _CalcTCS100[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS100, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS100, _CalcTCS100[0]));
                _CalcTCS100[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS100, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS100, _CalcTCS100[1]));
                return _CalcTCS100;
            } 
            set {  _CalcTCS100 = value; }
        }
        /// <summary>
        /// Clamps with the TCS100 constants, giving it the same range as CalcTCS100.
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcTCS101 { 
            get {
                _CalcTCS101 = DataSetDef.SetList(_CalcTCS101, 2);
                _CalcTCS101[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS100, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS100, _CalcTCS101[0]));
                _CalcTCS101[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS100, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_TCS100, _CalcTCS101[1]));
                return _CalcTCS101;
            } 
            set {  _CalcTCS101 = value; }
        }

#endregion

#region H


        /// <summary>
        /// The H1xx properties read H0xx constants: CalcH101 uses H001, and likewise H103 through
        /// H108 use H003 through H008. CalcH115 uses H015. CalcH10Status and CalcH114 use the
        /// unnumbered H pair.
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcH101 { 
            get {
                _CalcH101 = DataSetDef.SetList(_CalcH101, 2);
                _CalcH101[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H001, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_H001, _CalcH101[0]));
                _CalcH101[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H001, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_H001, _CalcH101[1]));
                return _CalcH101;
            } 
            set {  _CalcH101 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcH103 { 
            get {
                _CalcH103 = DataSetDef.SetList(_CalcH103, 2);
                _CalcH103[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H003, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_H003, _CalcH103[0]));
                _CalcH103[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H003, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_H003, _CalcH103[1]));
                return _CalcH103;
            } 
            set {  _CalcH103 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcH104 { 
            get {
                _CalcH104 = DataSetDef.SetList(_CalcH104, 2);
                _CalcH104[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H004, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_H004, _CalcH104[0]));
                _CalcH104[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H004, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_H004, _CalcH104[1]));
                return _CalcH104;
            } 
            set {  _CalcH104 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcH105 { 
            get {
                _CalcH105 = DataSetDef.SetList(_CalcH105, 2);
                _CalcH105[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H005, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_H005, _CalcH105[0]));
                _CalcH105[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H005, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_H005, _CalcH105[1]));
                return _CalcH105;
            } 
            set {  _CalcH105 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcH106 { 
            get {
                _CalcH106 = DataSetDef.SetList(_CalcH106, 2);
                _CalcH106[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H006, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_H006, _CalcH106[0]));
                _CalcH106[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H006, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_H006, _CalcH106[1]));
                return _CalcH106;
            } 
            set {  _CalcH106 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcH107 { 
            get {
                _CalcH107 = DataSetDef.SetList(_CalcH107, 2);
                _CalcH107[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H007, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_H007, _CalcH107[0]));
                _CalcH107[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H007, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_H007, _CalcH107[1]));
                return _CalcH107;
            } 
            set {  _CalcH107 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcH108 { 
            get {
                _CalcH108 = DataSetDef.SetList(_CalcH108, 2);
                _CalcH108[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H008, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_H008, _CalcH108[0]));
                _CalcH108[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H008, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_H008, _CalcH108[1]));
                return _CalcH108;
            } 
            set {  _CalcH108 = value; }
        }
        /// <summary>
        /// A per-status list of STR_STATUS.Count times 2 entries. Every entry is bounded by the
        /// general H constants rather than a numbered pair.
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcH10Status { 
            get {
                _CalcH10Status = DataSetDef.SetList(_CalcH10Status, DataSetDef.STR_STATUS.Count*2, 0);
                DataSetDef.CompListInt(_CalcH10Status, 2, new int[4] {
                    DataSetDef.MIN_BATTLESKILLWORK_H,
                    DataSetDef.MAX_BATTLESKILLWORK_H,
                    DataSetDef.MIN_BATTLESKILLWORK_H,
                    DataSetDef.MAX_BATTLESKILLWORK_H
                });
                return _CalcH10Status;
            } 
            set {  _CalcH10Status = value; }
        }
        /// <summary>
        /// Clamps the stored pair with the general H bounds but returns whatever AddC002003
        /// produces from it, not the field itself.
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcH114 { 
            get {
                _CalcH114 = DataSetDef.SetList(_CalcH114, 2);
                _CalcH114[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_H, _CalcH114[0]));
                _CalcH114[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_H, _CalcH114[1]));
                // The clamp has already been written into _CalcH114 by this point, so AddC002003
                // receives in-range values. The stored field stays clamped whatever AddC002003
                // returns.
                return AddC002003(_CalcH114);
            } 
            set {  _CalcH114 = value; }
        }
        /// <summary>
        /// Shares the _CalcH114 backing field with CalcH114 but skips both the clamp and
        /// AddC002003. It returns the list exactly as stored after sizing. Assigning through either
        /// setter replaces the list that both getters read.
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcH114_ { 
            get {
                _CalcH114 = DataSetDef.SetList(_CalcH114, 2);
                return _CalcH114;
            } 
            set {  _CalcH114 = value; }
        }
        /// <summary>
        /// Bounded by the H015 constants, and like CalcH114 it returns AddC002003's result after
        /// clamping the stored pair in place.
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcH115 { 
            get {
                _CalcH115 = DataSetDef.SetList(_CalcH115, 2);
                _CalcH115[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H015, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_H015, _CalcH115[0]));
                _CalcH115[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H015, Math.Max (DataSetDef.MIN_BATTLESKILLWORK_H015, _CalcH115[1]));
                return AddC002003(_CalcH115);
            } 
            set {  _CalcH115 = value; }
        }
        /// <summary>
        /// Unclamped view of _CalcH115 with no AddC002003 step. It shares the field and the setter
        /// target with CalcH115.
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcH115_ { 
            get {
                _CalcH115 = DataSetDef.SetList(_CalcH115, 2);
                return _CalcH115;
            } 
            set {  _CalcH115 = value; }
        }

#endregion

        /// <summary>
        /// Sets only wktest, to a new two-entry list of 10 and 20. Neither constructor runs Init,
        /// so the resets there happen only when Init is called explicitly.
        /// </summary>
        public BattleSkillWork ()
        { 
            // A fresh list is built for each instance rather than shared. Adding to one object's
            // wktest therefore never shows up in another's.
            List<int> wktestdliss = new List<int>();
            wktestdliss.Add(10);
            wktestdliss.Add(20);
            this.wktest = wktestdliss;
            
        }
        /// <summary>
        /// Builds its own new 10 and 20 list for wktest, exactly as the parameterless constructor
        /// does, and sets nothing else.
        /// </summary>
        public BattleSkillWork ( BattleSkillWork dat )
        {
            List<int> wktestdliss = new List<int>();
            wktestdliss.Add(10);
            wktestdliss.Add(20);
            this.wktest = wktestdliss;
        }

        /// <summary>
        /// Resets the three divTactics strings to empty strings. Init below does not call this
        /// method, so code that needs both resets must call each one.
        /// </summary>
        public void InitTacticsField() {
	        divTacticsD001 = "";
			divTacticsD002 = "";
			divTacticsD003 = "";
	    }

        

        /// <summary>
        /// Rebuilds the per-battle working state in place. The general status and item resets come
        /// first, then the direct field assignments, then the lettered group resets ending with
        /// ClearTCS. Any new group of work fields needs its own Clear call added here, or Init will
        /// leave it holding values from earlier use.
        /// </summary>
        public void Init()
        {
            ClearStatus();
            ClearItemStatus();
            // A new SkillsControl replaces the previous one rather than being cleared. Any other
            // reference still holding the old object keeps the old round's skills.
            roundSkills = new SkillConfig.SkillsControl();
            // Starts from the INIT_COEFF_START constant, not zero, so later calculations begin
            // from that coefficient.
            criticalExpect = DataSetDef.INIT_COEFF_START;
            attDEF = 0;
            defDEF = 0;
		    // Rebuilt with one entry per name in STR_CHECKATTACKSKILL, with false passed as the
		    // initial value. The flag count follows that table's size.
		    CheckAttackSkill = DataSetDef.SetInitialize(DataSetDef.STR_CHECKATTACKSKILL.Count, false);
		    // Set to -1 rather than 0. The field is assigned a fixed starting value on every Init.
		    CheckAttackPatternMode = -1;
            
            // Each lettered group is reset by its own Clear method, in the listed order. H, I, J
            // and M also have numbered sub-resets called right after their main one.
            ClearA();
            ClearB();
            ClearC();
            ClearD();
            ClearE();
            ClearF();
            ClearG();
            ClearH();
            ClearH050();
            ClearH100();
            ClearI();
            ClearI010();
            ClearJ();
            ClearJ010();
            ClearK();
            ClearM();
            ClearM050();
            ClearM060();
            ClearN();
            ClearO();
            ClearP();
            ClearQ();
            ClearR();
            ClearS();
            ClearT();
            ClearX();
            ClearTCS();
        }
    }
}
