/*
 * Provides the validated pairs of integers used while building battle skill data, on a partial
 * BattleSkillWork that extends BSW. Almost every property reads an underscore backing field and
 * runs it through DataSetDef.SetList. For fixed two-element lists, each element is then clamped
 * with Math.Min(MAX, Math.Max(MIN, v)) and written back, so reading a property changes the stored
 * values. Per-entry lists are sized to twice the count of an STR_ table and passed to
 * DataSetDef.CompListInt. The CalcL1, CalcM1 and CalcN1 getters combine a base list with its
 * matching ...1L list and return a separate clamped sum, while the underscore-suffixed twins
 * expose the raw base list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
/// <summary>
/// データセット名：バトルスキルワーク（戦闘スキル）
/// スキルデータ作成で使用するワーク
/// </summary>
namespace DataSet
{
    //--------------------------------------------------------
	// バトルスキルワーク（戦闘スキル）
	//--------------------------------------------------------
	public partial class BattleSkillWork : BSW
    {
		/// <summary>追加B作成用</summary>
		[IgnoreDataMember]
        public List<int> CalcJ033
        {
            // The getter normalises and clamps the shared _CalcJ033 pair, then hands it to
            // AddC002003 and returns whatever that call produces, not the stored list itself.
            get
            {
                // SetList's result replaces the field; the [0] and [1] reads below rely on it
                // holding at least two elements.
                _CalcJ033 = DataSetDef.SetList(_CalcJ033, 2);
                // Both elements are clamped against the MIN/MAX_BATTLESKILLWORK_J032 bounds and
                // stored back into the field. For example, with bounds 0 and 10, a stored 15
                // becomes 10 and a stored -3 becomes 0.
                _CalcJ033[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J032, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J032, _CalcJ033[0]));
                _CalcJ033[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J032, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J032, _CalcJ033[1]));
                // Callers that need the clamped pair as stored, without AddC002003 applied, must
                // read CalcJ033_ instead.
                return AddC002003(_CalcJ033);
            }
            // Stores the list reference as given, unclamped; clamping only takes effect on the
            // next read of CalcJ033.
            set { _CalcJ033 = value; }
        }
        /// <summary>追加B作成用（たとえば＋と－でない方の値）</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ033_
        {
            // Reads and writes the same _CalcJ033 field as CalcJ033, but only normalises it
            // through SetList, with no clamping and no AddC002003 step.
            get
            {
                _CalcJ033 = DataSetDef.SetList(_CalcJ033, 2);
                // Returns the field itself, so a caller's edits to the returned list change the
                // stored pair seen by CalcJ033.
                return _CalcJ033;
            }
            set { _CalcJ033 = value; }
        }
        
        /// <summary>追加B作成用</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ034
        {
            // Follows the same normalise-clamp-store pattern as CalcJ033, using the J034 bounds,
            // and returns the stored list directly.
            get
            {
                _CalcJ034 = DataSetDef.SetList(_CalcJ034, 2);
                _CalcJ034[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J034, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J034, _CalcJ034[0]));
                _CalcJ034[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J034, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J034, _CalcJ034[1]));
                return _CalcJ034;
            }
            // Stores the reference unclamped; out-of-range values persist until the getter is
            // read.
            set { _CalcJ034 = value; }
        }

        /// <summary>特攻作成用</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcKSpecial
        {
            get
            {
                // The list is sized to two ints per STR_SPECIAL entry, filling with 0, so entry i
                // uses indices 2i and 2i+1. With three entries the list is six long and entry 1
                // occupies indices 2 and 3.
                _CalcKSpecial = DataSetDef.SetList(_CalcKSpecial, DataSetDef.STR_SPECIAL.Count * 2, 0);
                // The group width 2 and the four-element array (MIN, MAX, MIN, MAX) give one
                // lower/upper bound pair for each of the two slots in every group.
                DataSetDef.CompListInt(_CalcKSpecial, 2, new int[] { 
                    DataSetDef.MIN_BATTLESKILLWORK_K, DataSetDef.MAX_BATTLESKILLWORK_K, 
                    DataSetDef.MIN_BATTLESKILLWORK_K, DataSetDef.MAX_BATTLESKILLWORK_K });
                // The backing list is returned by reference, so edits made by the caller act
                // directly on the stored data.
                return _CalcKSpecial;
            }
            set { _CalcKSpecial = value; }
        }

        /// <summary>追加L作成用</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcLTribe
        {
            get
            {
                // The same per-entry layout, keyed by STR_TRIBE: two ints per tribe entry, new
                // slots filled with 0, bounded by the L limits.
                _CalcLTribe = DataSetDef.SetList(_CalcLTribe, DataSetDef.STR_TRIBE.Count * 2, 0);
                DataSetDef.CompListInt(_CalcLTribe, 2, new int[] { 
                    DataSetDef.MIN_BATTLESKILLWORK_L, DataSetDef.MAX_BATTLESKILLWORK_L, 
                    DataSetDef.MIN_BATTLESKILLWORK_L, DataSetDef.MAX_BATTLESKILLWORK_L });
                return _CalcLTribe;
            }
            set { _CalcLTribe = value; }
        }

        /// <summary>追加L作成用</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcL1
        {
            // Returns a computed total rather than stored data: base _CalcL1 plus the clamped
            // CalcL1L adjustment, clamped again to the L bounds.
            get
            {
                // Only the base list is normalised here; it is not clamped, so out-of-range bases
                // are held back only by the clamp on the sum.
                _CalcL1 = DataSetDef.SetList(_CalcL1, 2);

				// The result goes into a list from SetInitialize rather than into _CalcL1, so the
				// stored base stays unchanged by this read.
				List<int> outList = DataSetDef.SetInitialize<int>(2, 0);
				// Reading CalcL1L here also clamps and writes back _CalcL1L before the addition.
				// For example, with bounds 0 and 10, a base of 8 and an adjustment of 5 give 13,
				// which is returned as 10.
				outList[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_L, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_L, _CalcL1[0] + CalcL1L[0]));
				outList[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_L, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_L, _CalcL1[1] + CalcL1L[1]));
				return outList;
			}
            // The setter replaces the base list; CalcL1L is untouched.
            set { _CalcL1 = value; }
        }
        /// <summary>追加L作成用</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcL1_
        {
            // Returns the raw base list behind CalcL1 with no SetList call, so it can be null
            // until the field is set or CalcL1 is read.
            get
            {
                return _CalcL1;
            }
            // Writes the same _CalcL1 field as the CalcL1 setter.
            set { _CalcL1 = value; }
        }

        /// <summary>追加L作成用</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcL1L
        {
            // Supplies the adjustment added in CalcL1. It is normalised and clamped to the L
            // bounds, and the clamped pair is saved back on every read.
            get
            {
                _CalcL1L = DataSetDef.SetList(_CalcL1L, 2);
                _CalcL1L[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_L, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_L, _CalcL1L[0]));
                _CalcL1L[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_L, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_L, _CalcL1L[1]));
                return _CalcL1L;
            }
            // Stores the adjustment reference unclamped; the next read of CalcL1L or CalcL1 clamps
            // it.
            set { _CalcL1L = value; }
        }

        /// <summary>追加L作成用</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcL030
        {
            get
            {
                // An independent L-bounded pair: it is clamped and written back on read, with no
                // link to CalcL1.
                _CalcL030 = DataSetDef.SetList(_CalcL030, 2);
                _CalcL030[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_L, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_L, _CalcL030[0]));
                _CalcL030[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_L, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_L, _CalcL030[1]));
                return _CalcL030;
            }
            set { _CalcL030 = value; }
        }

        
        /// <summary>追加L作成用（変化値）</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcL03Status
        {
            get
            {
                // The list is sized to two ints per STR_STATUS entry, new slots zero-filled, and
                // checked through CompListInt against the L limits for both slots.
                _CalcL03Status = DataSetDef.SetList(_CalcL03Status, DataSetDef.STR_STATUS.Count * 2, 0);
                DataSetDef.CompListInt(_CalcL03Status, 2, new int[] { 
                    DataSetDef.MIN_BATTLESKILLWORK_L, DataSetDef.MAX_BATTLESKILLWORK_L, 
                    DataSetDef.MIN_BATTLESKILLWORK_L, DataSetDef.MAX_BATTLESKILLWORK_L });
                return _CalcL03Status;
            }
            set { _CalcL03Status = value; }
        }
        
        /// <summary>追加L作成用</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcLDivine
        {
            get
            {
                // Uses the per-entry layout keyed by STR_DIVINE, with two L-bounded ints per
                // entry.
                _CalcLDivine = DataSetDef.SetList(_CalcLDivine, DataSetDef.STR_DIVINE.Count * 2, 0);
                DataSetDef.CompListInt(_CalcLDivine, 2, new int[] { 
                    DataSetDef.MIN_BATTLESKILLWORK_L, DataSetDef.MAX_BATTLESKILLWORK_L, 
                    DataSetDef.MIN_BATTLESKILLWORK_L, DataSetDef.MAX_BATTLESKILLWORK_L });
                return _CalcLDivine;
            }
            set { _CalcLDivine = value; }
        }

        /// <summary>追加L作成用（変化値）</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcL04Status
        {
            get
            {
                // Uses the same layout and L bounds as CalcL03Status but keeps its own
                // _CalcL04Status field, so the two never share data.
                _CalcL04Status = DataSetDef.SetList(_CalcL04Status, DataSetDef.STR_STATUS.Count * 2, 0);
                DataSetDef.CompListInt(_CalcL04Status, 2, new int[] { 
                    DataSetDef.MIN_BATTLESKILLWORK_L, DataSetDef.MAX_BATTLESKILLWORK_L, 
                    DataSetDef.MIN_BATTLESKILLWORK_L, DataSetDef.MAX_BATTLESKILLWORK_L });
                return _CalcL04Status;
            }
            set { _CalcL04Status = value; }
        }

        /// <summary>追加L作成用</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcL050
        {
            get
            {
                // The upper limit here is MAX_SKILL_L050, while the lower limit is
                // MIN_BATTLESKILLWORK_L.
                _CalcL050 = DataSetDef.SetList(_CalcL050, 2);
                // Each element is clamped between MIN_BATTLESKILLWORK_L and MAX_SKILL_L050, and
                // the result is written back.
                _CalcL050[0] = System.Math.Min(DataSetDef.MAX_SKILL_L050, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_L, _CalcL050[0]));
                _CalcL050[1] = System.Math.Min(DataSetDef.MAX_SKILL_L050, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_L, _CalcL050[1]));
                return _CalcL050;
            }
            set { _CalcL050 = value; }
        }
        
        /// <summary>追加M作成用</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcMTribe
        {
            get
            {
                // Keyed by STR_TRIBE, but the bounds passed to CompListInt are the L limits, not
                // the M limits.
                _CalcMTribe = DataSetDef.SetList(_CalcMTribe, DataSetDef.STR_TRIBE.Count * 2, 0);
                DataSetDef.CompListInt(_CalcMTribe, 2, new int[] { 
                    DataSetDef.MIN_BATTLESKILLWORK_L, DataSetDef.MAX_BATTLESKILLWORK_L, 
                    DataSetDef.MIN_BATTLESKILLWORK_L, DataSetDef.MAX_BATTLESKILLWORK_L });
                return _CalcMTribe;
            }
            set { _CalcMTribe = value; }
        }

        /// <summary>追加M作成用</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcM1
        {
            // Mirrors CalcL1 with the M bounds: base _CalcM1 plus the clamped CalcM1L, returned as
            // a separate clamped pair.
            get
            {
                _CalcM1 = DataSetDef.SetList(_CalcM1, 2);

				// A separate output list keeps _CalcM1 holding the unclamped base value.
				List<int> outList = DataSetDef.SetInitialize<int>(2, 0);
				// Reading CalcM1L clamps and stores the adjustment before the sum. For example,
				// with M bounds of -5 and 5, a base of -4 plus -3 gives -7, which is returned as
				// -5.
				outList[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM1[0] + CalcM1L[0]));
				outList[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM1[1] + CalcM1L[1]));
				return outList;
			}
            set { _CalcM1 = value; }
        }
        /// <summary>追加M作成用</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcM1_
        {
            get
            {
                // Returns _CalcM1 untouched and without SetList, so it can be null before any
                // write or CalcM1 read.
                return _CalcM1;
            }
            set { _CalcM1 = value; }
        }

        /// <summary>追加M作成用</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcM1L
        {
            get
            {
                // The clamped adjustment consumed by CalcM1; its clamped values are persisted in
                // _CalcM1L.
                _CalcM1L = DataSetDef.SetList(_CalcM1L, 2);
                _CalcM1L[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM1L[0]));
                _CalcM1L[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM1L[1]));
                return _CalcM1L;
            }
            set { _CalcM1L = value; }
        }

        /// <summary>追加M作成用</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcM030
        {
            get
            {
                // A standalone M-bounded pair that is clamped and stored back on each read.
                _CalcM030 = DataSetDef.SetList(_CalcM030, 2);
                _CalcM030[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM030[0]));
                _CalcM030[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM030[1]));
                return _CalcM030;
            }
            set { _CalcM030 = value; }
        }

        /// <summary>追加M作成用（変化値）</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcM03Status
        {
            get
            {
                // Per STR_STATUS entry with two ints each, using the M limits, unlike
                // CalcL03Status, which uses the L limits.
                _CalcM03Status = DataSetDef.SetList(_CalcM03Status, DataSetDef.STR_STATUS.Count * 2, 0);
                DataSetDef.CompListInt(_CalcM03Status, 2, new int[] { 
                    DataSetDef.MIN_BATTLESKILLWORK_M, DataSetDef.MAX_BATTLESKILLWORK_M, 
                    DataSetDef.MIN_BATTLESKILLWORK_M, DataSetDef.MAX_BATTLESKILLWORK_M });
                return _CalcM03Status;
            }
            set { _CalcM03Status = value; }
        }

        /// <summary>追加M作成用（神託）</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcMDivine
        {
            get
            {
                // Although it belongs to the M group, this divine list is bounded by the L limits.
                _CalcMDivine = DataSetDef.SetList(_CalcMDivine, DataSetDef.STR_DIVINE.Count * 2, 0);
                DataSetDef.CompListInt(_CalcMDivine, 2, new int[] { 
                    DataSetDef.MIN_BATTLESKILLWORK_L, DataSetDef.MAX_BATTLESKILLWORK_L, 
                    DataSetDef.MIN_BATTLESKILLWORK_L, DataSetDef.MAX_BATTLESKILLWORK_L });
                return _CalcMDivine;
            }
            set { _CalcMDivine = value; }
        }

        /// <summary>追加M作成用</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcM046
        {
            get
            {
                _CalcM046 = DataSetDef.SetList(_CalcM046, 2);
                // Clamped against the dedicated M046 bounds instead of the general M limits.
                _CalcM046[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M046, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M046, _CalcM046[0]));
                _CalcM046[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M046, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M046, _CalcM046[1]));
                return _CalcM046;
            }
            set { _CalcM046 = value; }
        }

        /// <summary>追加M作成用</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcM047
        {
            get
            {
                _CalcM047 = DataSetDef.SetList(_CalcM047, 2);
                // General M bounds; the clamp is written back, so repeated reads return the same
                // values.
                _CalcM047[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM047[0]));
                _CalcM047[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM047[1]));
                return _CalcM047;
            }
            set { _CalcM047 = value; }
        }

        /// <summary>追加M作成用</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcM048
        {
            get
            {
                _CalcM048 = DataSetDef.SetList(_CalcM048, 2);
                // Same pattern as CalcM047 on its own field.
                _CalcM048[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM048[0]));
                _CalcM048[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM048[1]));
                return _CalcM048;
            }
            set { _CalcM048 = value; }
        }
        
        /// <summary>追加M作成用</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcM049
        {
            get
            {
                _CalcM049 = DataSetDef.SetList(_CalcM049, 2);
                // Shares the M046 bounds with CalcM046 while keeping a separate backing field.
                _CalcM049[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M046, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M046, _CalcM049[0]));
                _CalcM049[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M046, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M046, _CalcM049[1]));
                return _CalcM049;
            }
            set { _CalcM049 = value; }
        }

        /// <summary>追加M作成用</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcM050
        {
            get
            {
                _CalcM050 = DataSetDef.SetList(_CalcM050, 2);
                // Clamped to the general M bounds and stored back.
                _CalcM050[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM050[0]));
                _CalcM050[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM050[1]));
                return _CalcM050;
            }
            set { _CalcM050 = value; }
        }
        /// <summary>追加M作成用</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcM051
        {
            get
            {
                _CalcM051 = DataSetDef.SetList(_CalcM051, 2);
                // Same M-bounded pair handling on _CalcM051.
                _CalcM051[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM051[0]));
                _CalcM051[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM051[1]));
                return _CalcM051;
            }
            set { _CalcM051 = value; }
        }
        /// <summary>追加M作成用</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcM052
        {
            get
            {
                _CalcM052 = DataSetDef.SetList(_CalcM052, 2);
                // Same M-bounded pair handling on _CalcM052.
                _CalcM052[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM052[0]));
                _CalcM052[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM052[1]));
                return _CalcM052;
            }
            set { _CalcM052 = value; }
        }
        /// <summary>追加M作成用</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcM053
        {
            get
            {
                _CalcM053 = DataSetDef.SetList(_CalcM053, 2);
                // Same M-bounded pair handling on _CalcM053.
                _CalcM053[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM053[0]));
                _CalcM053[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM053[1]));
                return _CalcM053;
            }
            set { _CalcM053 = value; }
        }
        /// <summary>追加M作成用</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcM054
        {
            get
            {
                _CalcM054 = DataSetDef.SetList(_CalcM054, 2);
                // Same M-bounded pair handling on _CalcM054.
                _CalcM054[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM054[0]));
                _CalcM054[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM054[1]));
                return _CalcM054;
            }
            set { _CalcM054 = value; }
        }
        
        /// <summary>追加M作成用フラグ</summary>
        [IgnoreDataMemberAttribute]
        public bool flg_M055
        {
            // A plain boolean with no validation; CalcM055's getter does not consult it.
            get { return _flg_M055; }
            set { _flg_M055 = value; }
        }

        /// <summary>追加M作成用</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcM055
        {
            get
            {
                // Clamped to the M bounds regardless of flg_M055.
                _CalcM055 = DataSetDef.SetList(_CalcM055, 2);
                _CalcM055[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM055[0]));
                _CalcM055[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM055[1]));
                return _CalcM055;
            }
            set { _CalcM055 = value; }
        }
        /// <summary>追加M作成用</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcM060
        {
            get
            {
                // M-bounded pair, clamped and persisted on read.
                _CalcM060 = DataSetDef.SetList(_CalcM060, 2);
                _CalcM060[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM060[0]));
                _CalcM060[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM060[1]));
                return _CalcM060;
            }
            set { _CalcM060 = value; }
        }
        /// <summary>追加M作成用</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcM061
        {
            get
            {
                // M-bounded pair, clamped and persisted on read.
                _CalcM061 = DataSetDef.SetList(_CalcM061, 2);
                _CalcM061[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM061[0]));
                _CalcM061[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM061[1]));
                return _CalcM061;
            }
            set { _CalcM061 = value; }
        }
        /// <summary>追加M作成用</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcM062
        {
            get
            {
                // M-bounded pair, clamped and persisted on read.
                _CalcM062 = DataSetDef.SetList(_CalcM062, 2);
                _CalcM062[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM062[0]));
                _CalcM062[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM062[1]));
                return _CalcM062;
            }
            set { _CalcM062 = value; }
        }
        /// <summary>追加M作成用</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcM063
        {
            get
            {
                // M-bounded pair, clamped and persisted on read.
                _CalcM063 = DataSetDef.SetList(_CalcM063, 2);
                _CalcM063[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM063[0]));
                _CalcM063[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM063[1]));
                return _CalcM063;
            }
            set { _CalcM063 = value; }
        }

        
        /// <summary>追加N作成用（変化値）</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcNTribe
        {
            get
            {
                // Per STR_TRIBE entry for the N group, yet checked against the L limits.
                _CalcNTribe = DataSetDef.SetList(_CalcNTribe, DataSetDef.STR_TRIBE.Count * 2, 0);
                DataSetDef.CompListInt(_CalcNTribe, 2, new int[] { 
                    DataSetDef.MIN_BATTLESKILLWORK_L, DataSetDef.MAX_BATTLESKILLWORK_L, 
                    DataSetDef.MIN_BATTLESKILLWORK_L, DataSetDef.MAX_BATTLESKILLWORK_L });
                return _CalcNTribe;
            }
            set { _CalcNTribe = value; }
        }

        /// <summary>追加N作成用</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcN1
        {
            // Mirrors CalcL1 with the N bounds: the stored base plus the clamped CalcN1L, clamped
            // and returned in a fresh list.
            get
            {
                _CalcN1 = DataSetDef.SetList(_CalcN1, 2);

				// The base in _CalcN1 is left unclamped; only the returned sum is bounded.
				List<int> outList = DataSetDef.SetInitialize<int>(2, 0);
				// For example, with N bounds of 0 and 100, a base of 60 and an adjustment of 70
				// give 130, which is returned as 100, while _CalcN1 still holds 60.
				outList[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_N, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_N, _CalcN1[0] + CalcN1L[0]));
				outList[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_N, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_N, _CalcN1[1] + CalcN1L[1]));
				return outList;
			}
            set { _CalcN1 = value; }
        }
        /// <summary>追加N作成用（たとえば＋と－でない方の値）</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcN1_
        {
            get
            {
                // Exposes the raw N base list without SetList, so it may be null before the first
                // set or CalcN1 read.
                return _CalcN1;
            }
            set { _CalcN1 = value; }
        }

        /// <summary>追加N作成用</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcN1L
        {
            get
            {
                // The adjustment list for CalcN1, clamped to the N bounds and saved back on every
                // read.
                _CalcN1L = DataSetDef.SetList(_CalcN1L, 2);
                _CalcN1L[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_N, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_N, _CalcN1L[0]));
                _CalcN1L[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_N, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_N, _CalcN1L[1]));
                return _CalcN1L;
            }
            set { _CalcN1L = value; }
        }

        /// <summary>追加N作成用</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcN030
        {
            get
            {
                // A standalone N-bounded pair, clamped and written back.
                _CalcN030 = DataSetDef.SetList(_CalcN030, 2);
                _CalcN030[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_N, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_N, _CalcN030[0]));
                _CalcN030[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_N, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_N, _CalcN030[1]));
                return _CalcN030;
            }
            set { _CalcN030 = value; }
        }

        /// <summary>追加N作成用（変化値）</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcN03Status
        {
            get
            {
                // Per STR_STATUS entry, two ints each, using the N limits for both slots.
                _CalcN03Status = DataSetDef.SetList(_CalcN03Status, DataSetDef.STR_STATUS.Count * 2, 0);
                DataSetDef.CompListInt(_CalcN03Status, 2, new int[] { 
                    DataSetDef.MIN_BATTLESKILLWORK_N, DataSetDef.MAX_BATTLESKILLWORK_N, 
                    DataSetDef.MIN_BATTLESKILLWORK_N, DataSetDef.MAX_BATTLESKILLWORK_N });
                return _CalcN03Status;
            }
            set { _CalcN03Status = value; }
        }

        /// <summary>追加N作成用（神託）</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcNDivine
        {
            get
            {
                // Per STR_DIVINE entry in the N group, but bounded by the L limits.
                _CalcNDivine = DataSetDef.SetList(_CalcNDivine, DataSetDef.STR_DIVINE.Count * 2, 0);
                DataSetDef.CompListInt(_CalcNDivine, 2, new int[] { 
                    DataSetDef.MIN_BATTLESKILLWORK_L, DataSetDef.MAX_BATTLESKILLWORK_L, 
                    DataSetDef.MIN_BATTLESKILLWORK_L, DataSetDef.MAX_BATTLESKILLWORK_L });
                return _CalcNDivine;
            }
            set { _CalcNDivine = value; }
        }

        /// <summary>追加O001作成用</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcO001
        {
            get
            {
                // Clamped with its own O001 bounds and stored back.
                _CalcO001 = DataSetDef.SetList(_CalcO001, 2);
                _CalcO001[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_O001, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_O001, _CalcO001[0]));
                _CalcO001[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_O001, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_O001, _CalcO001[1]));
                return _CalcO001;
            }
            set { _CalcO001 = value; }
        }

        /// <summary>追加O002作成用</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcO002
        {
            get
            {
                // Clamped with its own O002 bounds and stored back.
                _CalcO002 = DataSetDef.SetList(_CalcO002, 2);
                _CalcO002[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_O002, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_O002, _CalcO002[0]));
                _CalcO002[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_O002, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_O002, _CalcO002[1]));
                return _CalcO002;
            }
            set { _CalcO002 = value; }
        }
        /// <summary>追加O003作成用</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcO003
        {
            get
            {
                // Clamped with the O003 bounds and stored back into _CalcO003.
                _CalcO003 = DataSetDef.SetList(_CalcO003, 2);
                _CalcO003[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_O003, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_O003, _CalcO003[0]));
                _CalcO003[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_O003, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_O003, _CalcO003[1]));
                return _CalcO003;
            }
            set { _CalcO003 = value; }
        }

        /// <summary>追加O003作成用（たとえば＋と－でない方の値）</summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcO003_2
        {
            get
            {
                // Uses the same O003 bounds as CalcO003 but its own _CalcO003_2 field, so the two
                // pairs are clamped and stored independently.
                _CalcO003_2 = DataSetDef.SetList(_CalcO003_2, 2);
                _CalcO003_2[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_O003, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_O003, _CalcO003_2[0]));
                _CalcO003_2[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_O003, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_O003, _CalcO003_2[1]));
                return _CalcO003_2;
            }
            // Stores the reference unclamped; the O003 bounds are applied on the next read.
            set { _CalcO003_2 = value; }
        }
    }
}
