/*
 * Declares the stored skill-calculation lists and flags of BattleSkillWork, with the properties
 * and Clear methods over them. Most properties pass their field through DataSetDef.SetList with a
 * length and clamp each slot between the MIN_ and MAX_ constants of their skill family. They store
 * the result back and return that same list, so reading a property can change saved data. Setters
 * store any list unchecked. CalcR004 applies only a minimum, CalcSStatus hands its bounding to
 * CompListInt, and the G unit lists are only created when null. The Clear methods rebuild groups
 * of lists with SetInitialize, each given a length and a minimum.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>
    /// バトルスキルワーク：どのパートにも宣言の無かった変数・プロパティ・初期化処理。
    /// BSW（同じクラスの別名）の持つ変数・プロパティはBSWから継ぐ。ここのプロパティもBSWと同じ形、リスト項数とMIN/MAXはDataSetDefから隣のメンバと同様に取る。
    /// </summary>
    public partial class BattleSkillWork : BSW
    {
        #region 変数
        /// <summary>
        /// Each _Calc list is a DataMember, so whatever it holds is what gets serialized, including
        /// values outside the ranges the getters enforce; the range checks happen only when a
        /// property is read.
        /// </summary>
        [DataMember] private List<int> _CalcD002;
        [DataMember] private List<int> _CalcD003;
        [DataMember] private List<int> _CalcD004;
        [DataMember] private List<int> _CalcE001;
        [DataMember] private List<int> _CalcE001_2;
        [DataMember] private List<int> _CalcE002;
        [DataMember] private List<int> _CalcE002_2;
        [DataMember] private List<int> _CalcE003;
        [DataMember] private List<int> _CalcE003_2;
        [DataMember] private List<int> _CalcE004;
        [DataMember] private List<int> _CalcE004_2;
        [DataMember] private List<int> _CalcE005;
        [DataMember] private List<int> _CalcE005_2;
        [DataMember] private List<int> _CalcE006;
        [DataMember] private List<int> _CalcE006_2;
        [DataMember] private List<int> _CalcE007;
        [DataMember] private List<int> _CalcE007_2;
        [DataMember] private List<int> _CalcE008;
        [DataMember] private List<int> _CalcE008_2;
        [DataMember] private List<int> _CalcF001;
        [DataMember] private List<int> _CalcF002;
        [DataMember] private List<int> _CalcF003;
        [DataMember] private List<int> _CalcF004;
        [DataMember] private List<int> _CalcF005;
        [DataMember] private List<int> _CalcF006;
        [DataMember] private List<int> _CalcF007;
        [DataMember] private List<int> _CalcF008;
        [DataMember] private List<int> _CalcF009;
        [DataMember] private List<int> _CalcG001;
        [DataMember] private List<int> _CalcG001Unit;
        [DataMember] private List<int> _CalcG002;
        [DataMember] private List<int> _CalcG002Unit;
        [DataMember] private List<int> _CalcG003;
        [DataMember] private List<int> _CalcG003Unit;
        [DataMember] private List<int> _CalcG004;
        [DataMember] private List<int> _CalcG004Unit;
        [DataMember] private List<int> _CalcG005;
        [DataMember] private List<int> _CalcG005Unit;
        [DataMember] private List<int> _CalcG006;
        [DataMember] private List<int> _CalcH001;
        [DataMember] private List<int> _CalcH002;
        [DataMember] private List<int> _CalcH003;
        [DataMember] private List<int> _CalcH004;
        /// <summary>
        /// _CalcJ004Unit to _CalcJ007Unit, together with _CalcJ023Unit and _CalcJ024Unit, are among
        /// the unit lists ClearJ rebuilds at DIVISIONDATASET_DIVS * 2 entries.
        /// </summary>
        [DataMember] private List<int> _CalcJ004Unit;
        [DataMember] private List<int> _CalcJ005;
        [DataMember] private List<int> _CalcJ005Unit;
        [DataMember] private List<int> _CalcJ006;
        [DataMember] private List<int> _CalcJ006Unit;
        [DataMember] private List<int> _CalcJ007;
        [DataMember] private List<int> _CalcJ007Unit;
        [DataMember] private List<int> _CalcJ010;
        [DataMember] private List<int> _CalcJ011;
        [DataMember] private List<int> _CalcJ012;
        [DataMember] private List<int> _CalcJ013;
        [DataMember] private List<int> _CalcJ014;
        [DataMember] private List<int> _CalcJ015;
        [DataMember] private List<int> _CalcJ016;
        [DataMember] private List<int> _CalcJ017;
        [DataMember] private List<int> _CalcJ019;
        [DataMember] private List<int> _CalcJ020;
        [DataMember] private List<int> _CalcJ021;
        [DataMember] private List<int> _CalcJ022;
        [DataMember] private List<int> _CalcJ022_2;
        [DataMember] private List<int> _CalcJ023;
        [DataMember] private List<int> _CalcJ023Unit;
        [DataMember] private List<int> _CalcJ024;
        [DataMember] private List<int> _CalcJ024Unit;
        [DataMember] private List<int> _CalcJ025;
        [DataMember] private List<int> _CalcJ026;
        [DataMember] private List<int> _CalcJ027;
        [DataMember] private List<int> _CalcJ027028;
        [DataMember] private List<int> _CalcJ027_2;
        [DataMember] private List<int> _CalcJ028;
        [DataMember] private List<int> _CalcJ028_2;
        [DataMember] private List<int> _CalcJ029;
        [DataMember] private List<int> _CalcJ030;
        [DataMember] private List<int> _CalcJ031;
        [DataMember] private List<int> _CalcJ032;
        [DataMember] private List<int> _CalcJ033;
        [DataMember] private List<int> _CalcJ034;
        [DataMember] private List<int> _CalcKSpecial;
        [DataMember] private List<int> _CalcL030;
        [DataMember] private List<int> _CalcL03Status;
        [DataMember] private List<int> _CalcL04Status;
        [DataMember] private List<int> _CalcL050;
        /// <summary>
        /// _CalcL1 through _CalcNTribe have no clamping getters here; they are reset in groups by
        /// ClearL1, ClearLegion, ClearM, ClearN and the other L, M and N Clear methods.
        /// </summary>
        [DataMember] private List<int> _CalcL1;
        [DataMember] private List<int> _CalcL1L;
        [DataMember] private List<int> _CalcLDivine;
        [DataMember] private List<int> _CalcLTribe;
        [DataMember] private List<int> _CalcM030;
        [DataMember] private List<int> _CalcM03Status;
        [DataMember] private List<int> _CalcM046;
        [DataMember] private List<int> _CalcM047;
        [DataMember] private List<int> _CalcM048;
        [DataMember] private List<int> _CalcM049;
        [DataMember] private List<int> _CalcM050;
        [DataMember] private List<int> _CalcM051;
        [DataMember] private List<int> _CalcM052;
        [DataMember] private List<int> _CalcM053;
        [DataMember] private List<int> _CalcM054;
        [DataMember] private List<int> _CalcM055;
        [DataMember] private List<int> _CalcM060;
        [DataMember] private List<int> _CalcM061;
        [DataMember] private List<int> _CalcM062;
        [DataMember] private List<int> _CalcM063;
        [DataMember] private List<int> _CalcM1;
        [DataMember] private List<int> _CalcM1L;
        [DataMember] private List<int> _CalcMDivine;
        [DataMember] private List<int> _CalcMTribe;
        [DataMember] private List<int> _CalcN030;
        [DataMember] private List<int> _CalcN03Status;
        [DataMember] private List<int> _CalcN1;
        [DataMember] private List<int> _CalcN1L;
        [DataMember] private List<int> _CalcNDivine;
        [DataMember] private List<int> _CalcNTribe;
        [DataMember] private List<int> _CalcO001;
        [DataMember] private List<int> _CalcO002;
        [DataMember] private List<int> _CalcO003;
        [DataMember] private List<int> _CalcO003_2;
        [DataMember] private List<int> _CalcO004;
        [DataMember] private List<int> _CalcP001;
        [DataMember] private List<int> _CalcP002;
        [DataMember] private List<int> _CalcP010;
        [DataMember] private List<int> _CalcQ001;
        [DataMember] private List<int> _CalcQ002;
        [DataMember] private List<int> _CalcR001;
        [DataMember] private List<int> _CalcR002;
        [DataMember] private List<int> _CalcR003;
        [DataMember] private List<int> _CalcR004;
        [DataMember] private List<int> _CalcR005;
        [DataMember] private List<int> _CalcR006;
        [DataMember] private List<int> _CalcSStatus;
        [DataMember] private List<int> _CalcT001;
        [DataMember] private List<int> _CalcT002;
        [DataMember] private List<int> _CalcT003;
        [DataMember] private List<int> _CalcT004;
        [DataMember] private List<int> _CalcTCS000;
        [DataMember] private List<int> _CalcTCS010;
        [DataMember] private List<int> _CalcTCS011;
        [DataMember] private List<int> _CalcTCS040;
        [DataMember] private List<int> _CalcTCS050;
        [DataMember] private List<int> _CalcTCS051;
        [DataMember] private List<int> _CalcTCS052;
        [DataMember] private List<int> _CalcTCS060;
        [DataMember] private List<int> _CalcTCS061;
        [DataMember] private List<int> _CalcTCS062;
        [DataMember] private List<int> _CalcTCS063;
        [DataMember] private List<int> _CalcTCS064;
        [DataMember] private List<int> _CalcTCS065;
        [DataMember] private List<int> _CalcTCS066;
        [DataMember] private List<int> _CalcTCS070;
        [DataMember] private List<int> _CalcTCS071;
        [DataMember] private List<int> _CalcTCSTribe;
        [DataMember] private List<int> _CalcX001;
        [DataMember] private List<int> _CalcX002;
        [DataMember] private List<int> _CalcX003;
        [DataMember] private List<int> _CalcX004;
        [DataMember] private List<int> _CalcX005;
        [DataMember] private List<int> _CalcX006;
        [DataMember] private List<int> _CalcY001;
        [DataMember] private List<int> _CalcZ001;
        [DataMember] private List<int> _CalcZ002;
        [DataMember] private List<int> _CalcZ003;
        [DataMember] private List<int> _CalcZ004;
        [DataMember] private List<int> _CalcZ005;
        [DataMember] private List<int> _CalcZ006;
        [DataMember] private List<int> _CalcZ007;
        [DataMember] private List<int> _CalcZ008;
        [DataMember] private List<int> _CalcZ009;
        [DataMember] private List<int> _CalcZ010;
        [DataMember] private List<int> _CalcZ011;
        [DataMember] private List<int> _CalcZ012;
        [DataMember] private List<int> _CalcZ013;
        [DataMember] private List<int> _CalcZ014;
        [DataMember] private List<int> _CalcZ015;
        [DataMember] private List<int> _CalcZ016;
        [DataMember] private List<int> _CalcZ017;
        [DataMember] private List<int> _CalcZ018;
        [DataMember] private List<int> _CalcZ019;
        [DataMember] private List<int> _CalcZ020;
        [DataMember] private List<int> _CalcZ021;
        [DataMember] private List<int> _CalcZ022;
        [DataMember] private List<int> _CalcZ023;
        [DataMember] private List<int> _CalcZ024;
        [DataMember] private List<int> _CalcZ025;
        [DataMember] private List<int> _CalcZ026;
        [DataMember] private List<int> _CalcZ027;
        [DataMember] private List<int> _CalcZ028;
        [DataMember] private List<int> _CalcZ029;
        [DataMember] private List<int> _CalcZ030;
        [DataMember] private List<int> _CalcZ031;
        [DataMember] private List<int> _CalcZ032;
        [DataMember] private List<int> _CalcZ033;
        [DataMember] private List<int> _CalcZ034;
        [DataMember] private List<int> _CalcZ035;
        [DataMember] private List<int> _CalcZ036;
        [DataMember] private List<int> _CalcZ037;
        [DataMember] private List<int> _CalcZ038;
        [DataMember] private List<int> _CalcZ039;
        [DataMember] private List<int> _CalcZ040;
        [DataMember] private List<int> _CalcZ041;
        [DataMember] private List<int> _CalcZ042;
        [DataMember] private List<int> _CalcZ043;
        [DataMember] private List<int> _CalcZ044;
        [DataMember] private List<int> _CalcZ045;
        [DataMember] private List<int> _CalcZ046;
        [DataMember] private List<int> _CalcZ047;
        [DataMember] private List<int> _CalcZ048;
        [DataMember] private List<int> _CalcZ049;
        [DataMember] private List<int> _CalcZ050;
        [DataMember] private List<int> _CalcZ051;
        [DataMember] private List<int> _CalcZ052;
        [DataMember] private List<int> _CalcZ053;
        [DataMember] private List<int> _CalcZ054;
        [DataMember] private List<int> _CalcZ055;
        [DataMember] private List<int> _CalcZ056;
        [DataMember] private List<int> _CalcZ057;
        [DataMember] private List<int> _CalcZ058;
        [DataMember] private List<int> _CalcZ059;
        [DataMember] private List<int> _CalcZ060;
        [DataMember] private List<int> _CalcZ061;
        [DataMember] private List<int> _CalcZ062;
        /// <summary>
        /// These three flags are serialized with the lists; of them, only _flg_M055 is written in
        /// this file, where ClearM050 resets it to false.
        /// </summary>
        [DataMember] private bool _FlgC002;
        [DataMember] private bool _FlgC003;
        [DataMember] private bool _flg_M055;
        /// <summary> 動作確認用のリスト（コンストラクタが設定する） </summary>
        [IgnoreDataMember] public List<int> wktest;
        #endregion

        #region プロパティ
        [IgnoreDataMember]
        public List<int> CalcE003_2
        {
            get
            {
                // Reading normalizes in place: the list from SetList is stored back into
                // _CalcE003_2 and both slots are clamped to the E range, so a slot below
                // MIN_BATTLESKILLWORK_E comes back as that minimum and one above the maximum comes
                // back as MAX_BATTLESKILLWORK_E.
                _CalcE003_2 = DataSetDef.SetList(_CalcE003_2, 2);
                _CalcE003_2[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE003_2[0]));
                _CalcE003_2[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE003_2[1]));
                return _CalcE003_2;
            }
            set { _CalcE003_2 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcX001
        {
            get
            {
                // X001 to X006 share MIN_ and MAX_BATTLESKILLWORK_X, so changing either constant
                // moves the range of all six; ClearX rebuilds all six with SetInitialize and the X
                // minimum.
                _CalcX001 = DataSetDef.SetList(_CalcX001, 2);
                _CalcX001[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_X, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, _CalcX001[0]));
                _CalcX001[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_X, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, _CalcX001[1]));
                return _CalcX001;
            }
            set { _CalcX001 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcX002
        {
            get
            {
                // The setter stores whatever list it is given without range checks, so an
                // out-of-range value assigned there stays in the field until the next read of this
                // getter clamps it.
                _CalcX002 = DataSetDef.SetList(_CalcX002, 2);
                _CalcX002[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_X, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, _CalcX002[0]));
                _CalcX002[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_X, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, _CalcX002[1]));
                return _CalcX002;
            }
            set { _CalcX002 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcX003
        {
            get
            {
                // Only indexes 0 and 1 are clamped, so the getter depends on SetList returning at
                // least two entries; any entry past index 1 is left as stored.
                _CalcX003 = DataSetDef.SetList(_CalcX003, 2);
                _CalcX003[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_X, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, _CalcX003[0]));
                _CalcX003[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_X, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, _CalcX003[1]));
                return _CalcX003;
            }
            set { _CalcX003 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcX004
        {
            get
            {
                // Math.Max first raises the slot to the minimum, then Math.Min caps it at the
                // maximum, so a stored pair {MIN_BATTLESKILLWORK_X - 1, MAX_BATTLESKILLWORK_X + 1}
                // reads back as {MIN_BATTLESKILLWORK_X, MAX_BATTLESKILLWORK_X}.
                _CalcX004 = DataSetDef.SetList(_CalcX004, 2);
                _CalcX004[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_X, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, _CalcX004[0]));
                _CalcX004[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_X, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, _CalcX004[1]));
                return _CalcX004;
            }
            set { _CalcX004 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcX005
        {
            get
            {
                // The getter hands back the stored list itself, not a copy, so a caller that
                // writes into the result changes _CalcX005 directly, and the next read clamps that
                // write again.
                _CalcX005 = DataSetDef.SetList(_CalcX005, 2);
                _CalcX005[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_X, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, _CalcX005[0]));
                _CalcX005[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_X, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, _CalcX005[1]));
                return _CalcX005;
            }
            set { _CalcX005 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcX006
        {
            get
            {
                // Because the minimum is applied first and the outer Math.Min decides,
                // MAX_BATTLESKILLWORK_X set below MIN_BATTLESKILLWORK_X would make every read
                // yield the maximum.
                _CalcX006 = DataSetDef.SetList(_CalcX006, 2);
                _CalcX006[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_X, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, _CalcX006[0]));
                _CalcX006[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_X, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, _CalcX006[1]));
                return _CalcX006;
            }
            set { _CalcX006 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcG004
        {
            get
            {
                // G001 to G006 all clamp with MIN_ and MAX_BATTLESKILLWORK_G, while the unit lists
                // CalcG001Unit to CalcG005Unit further down are never clamped.
                _CalcG004 = DataSetDef.SetList(_CalcG004, 2);
                _CalcG004[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_G, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_G, _CalcG004[0]));
                _CalcG004[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_G, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_G, _CalcG004[1]));
                return _CalcG004;
            }
            set { _CalcG004 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcE008_2
        {
            get
            {
                // The _2 list is clamped with the same E range as CalcE008, so these getters
                // always hold the two lists of one E skill to identical bounds.
                _CalcE008_2 = DataSetDef.SetList(_CalcE008_2, 2);
                _CalcE008_2[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE008_2[0]));
                _CalcE008_2[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE008_2[1]));
                return _CalcE008_2;
            }
            set { _CalcE008_2 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcE004_2
        {
            get
            {
                // Because the clamped values are written back before returning, serializing after
                // a read saves in-range values, while serializing without a read keeps whatever
                // was last set.
                _CalcE004_2 = DataSetDef.SetList(_CalcE004_2, 2);
                _CalcE004_2[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE004_2[0]));
                _CalcE004_2[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE004_2[1]));
                return _CalcE004_2;
            }
            set { _CalcE004_2 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcE007_2
        {
            get
            {
                // Each slot is clamped on its own, so one slot at a limit does not affect the
                // other: {MAX_BATTLESKILLWORK_E + 4, MIN_BATTLESKILLWORK_E + 1} reads as
                // {MAX_BATTLESKILLWORK_E, MIN_BATTLESKILLWORK_E + 1}.
                _CalcE007_2 = DataSetDef.SetList(_CalcE007_2, 2);
                _CalcE007_2[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE007_2[0]));
                _CalcE007_2[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE007_2[1]));
                return _CalcE007_2;
            }
            set { _CalcE007_2 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcE001_2
        {
            get
            {
                // SetList receives the current field, and its result replaces the field before [0]
                // and [1] are read, so the list that gets clamped is the one that is then stored
                // and returned.
                _CalcE001_2 = DataSetDef.SetList(_CalcE001_2, 2);
                _CalcE001_2[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE001_2[0]));
                _CalcE001_2[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE001_2[1]));
                return _CalcE001_2;
            }
            set { _CalcE001_2 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcE004
        {
            get
            {
                // CalcE004 and CalcE004_2 are separate lists in separate fields; assigning one
                // never changes the other, but both are held to the E range on read.
                _CalcE004 = DataSetDef.SetList(_CalcE004, 2);
                _CalcE004[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE004[0]));
                _CalcE004[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE004[1]));
                return _CalcE004;
            }
            set { _CalcE004 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcG006
        {
            get
            {
                // Unlike G001 to G005, G006 has no matching unit list; its values are clamped to
                // the G range like the others.
                _CalcG006 = DataSetDef.SetList(_CalcG006, 2);
                _CalcG006[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_G, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_G, _CalcG006[0]));
                _CalcG006[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_G, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_G, _CalcG006[1]));
                return _CalcG006;
            }
            set { _CalcG006 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcR005
        {
            get
            {
                // R005 has its own MIN_ and MAX_BATTLESKILLWORK_R005 constants, so its range can
                // differ from the other R lists; ClearR rebuilds it with SetInitialize and that
                // same minimum.
                _CalcR005 = DataSetDef.SetList(_CalcR005, 2);
                _CalcR005[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_R005, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_R005, _CalcR005[0]));
                _CalcR005[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_R005, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_R005, _CalcR005[1]));
                return _CalcR005;
            }
            set { _CalcR005 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcE005_2
        {
            get
            {
                // Reading twice gives the same contents, since the first read already wrote the
                // clamped values back and clamping an in-range value leaves it unchanged.
                _CalcE005_2 = DataSetDef.SetList(_CalcE005_2, 2);
                _CalcE005_2[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE005_2[0]));
                _CalcE005_2[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE005_2[1]));
                return _CalcE005_2;
            }
            set { _CalcE005_2 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcE003
        {
            get
            {
                // A value exactly at MIN_BATTLESKILLWORK_E or MAX_BATTLESKILLWORK_E is kept as is;
                // only values strictly outside the range are moved to the nearer bound.
                _CalcE003 = DataSetDef.SetList(_CalcE003, 2);
                _CalcE003[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE003[0]));
                _CalcE003[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE003[1]));
                return _CalcE003;
            }
            set { _CalcE003 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcR003
        {
            get
            {
                // R003 is clamped with its own R003 range rather than a shared R constant, and
                // ClearR rebuilds it with MIN_BATTLESKILLWORK_R003.
                _CalcR003 = DataSetDef.SetList(_CalcR003, 2);
                _CalcR003[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_R003, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_R003, _CalcR003[0]));
                _CalcR003[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_R003, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_R003, _CalcR003[1]));
                return _CalcR003;
            }
            set { _CalcR003 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcE002
        {
            get
            {
                // The setter accepts any list, including one of a different length; whatever
                // SetList returns for it is what the next read stores and clamps.
                _CalcE002 = DataSetDef.SetList(_CalcE002, 2);
                _CalcE002[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE002[0]));
                _CalcE002[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE002[1]));
                return _CalcE002;
            }
            set { _CalcE002 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcG001
        {
            get
            {
                // Only the value list is bounded; the matching CalcG001Unit holds unit indexes and
                // is neither resized nor clamped by its getter.
                _CalcG001 = DataSetDef.SetList(_CalcG001, 2);
                _CalcG001[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_G, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_G, _CalcG001[0]));
                _CalcG001[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_G, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_G, _CalcG001[1]));
                return _CalcG001;
            }
            set { _CalcG001 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcH003
        {
            get
            {
                // H003 and H004 each have their own constants, while H002 uses the shared MIN_ and
                // MAX_BATTLESKILLWORK_H and H001 uses its own H001 pair.
                _CalcH003 = DataSetDef.SetList(_CalcH003, 2);
                _CalcH003[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H003, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H003, _CalcH003[0]));
                _CalcH003[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H003, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H003, _CalcH003[1]));
                return _CalcH003;
            }
            set { _CalcH003 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcH004
        {
            get
            {
                // A read can lower a stored value: a slot set to MAX_BATTLESKILLWORK_H004 + 10
                // becomes MAX_BATTLESKILLWORK_H004 in the field as well as in the returned list.
                _CalcH004 = DataSetDef.SetList(_CalcH004, 2);
                _CalcH004[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H004, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H004, _CalcH004[0]));
                _CalcH004[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H004, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H004, _CalcH004[1]));
                return _CalcH004;
            }
            set { _CalcH004 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcE008
        {
            get
            {
                // Both slots go through the same two-step clamp, so an E slot at
                // MIN_BATTLESKILLWORK_E - 1 becomes MIN_BATTLESKILLWORK_E, while one at
                // MIN_BATTLESKILLWORK_E + 1 stays as it is.
                _CalcE008 = DataSetDef.SetList(_CalcE008, 2);
                _CalcE008[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE008[0]));
                _CalcE008[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE008[1]));
                return _CalcE008;
            }
            set { _CalcE008 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcE001
        {
            get
            {
                // Code that adds to a returned slot, such as CalcE001[0] += n, writes the
                // unclamped sum into the field, and it stays unclamped until the getter runs
                // again.
                _CalcE001 = DataSetDef.SetList(_CalcE001, 2);
                _CalcE001[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE001[0]));
                _CalcE001[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE001[1]));
                return _CalcE001;
            }
            set { _CalcE001 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcG003
        {
            get
            {
                // The G range is shared by G001 to G006, so a change to MIN_ or
                // MAX_BATTLESKILLWORK_G alters what all six getters return for the same stored
                // data.
                _CalcG003 = DataSetDef.SetList(_CalcG003, 2);
                _CalcG003[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_G, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_G, _CalcG003[0]));
                _CalcG003[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_G, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_G, _CalcG003[1]));
                return _CalcG003;
            }
            set { _CalcG003 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcG002
        {
            get
            {
                // Each read repeats SetList and the clamps; a caller that keeps the returned list
                // sees its own later direct writes unclamped until it reads the property again.
                _CalcG002 = DataSetDef.SetList(_CalcG002, 2);
                _CalcG002[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_G, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_G, _CalcG002[0]));
                _CalcG002[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_G, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_G, _CalcG002[1]));
                return _CalcG002;
            }
            set { _CalcG002 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcG005
        {
            get
            {
                // G005 pairs by name with CalcG005Unit; this value pair is bounded by the G
                // constants, while that unit list has no fixed length.
                _CalcG005 = DataSetDef.SetList(_CalcG005, 2);
                _CalcG005[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_G, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_G, _CalcG005[0]));
                _CalcG005[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_G, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_G, _CalcG005[1]));
                return _CalcG005;
            }
            set { _CalcG005 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcE002_2
        {
            get
            {
                // The clamp does not look at the base CalcE002 values; each list is checked only
                // against the E constants, never against the other list.
                _CalcE002_2 = DataSetDef.SetList(_CalcE002_2, 2);
                _CalcE002_2[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE002_2[0]));
                _CalcE002_2[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE002_2[1]));
                return _CalcE002_2;
            }
            set { _CalcE002_2 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcE007
        {
            get
            {
                // An E slot already in range is returned unchanged by Math.Max and Math.Min, and
                // the same value is written back.
                _CalcE007 = DataSetDef.SetList(_CalcE007, 2);
                _CalcE007[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE007[0]));
                _CalcE007[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE007[1]));
                return _CalcE007;
            }
            set { _CalcE007 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcE006
        {
            get
            {
                // Since the list object is shared, two callers that read CalcE006 receive the same
                // instance and see each other's writes.
                _CalcE006 = DataSetDef.SetList(_CalcE006, 2);
                _CalcE006[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE006[0]));
                _CalcE006[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE006[1]));
                return _CalcE006;
            }
            set { _CalcE006 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcP010
        {
            get
            {
                // P010 uses its own P010 range, while P001 and P002 share the P range; ClearP
                // rebuilds all three, P010 with MIN_BATTLESKILLWORK_P010.
                _CalcP010 = DataSetDef.SetList(_CalcP010, 2);
                _CalcP010[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_P010, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_P010, _CalcP010[0]));
                _CalcP010[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_P010, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_P010, _CalcP010[1]));
                return _CalcP010;
            }
            set { _CalcP010 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcE006_2
        {
            get
            {
                // Clamping happens on every get, so the _2 list ends up within the E range even if
                // the setter filled it with values from another range.
                _CalcE006_2 = DataSetDef.SetList(_CalcE006_2, 2);
                _CalcE006_2[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE006_2[0]));
                _CalcE006_2[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE006_2[1]));
                return _CalcE006_2;
            }
            set { _CalcE006_2 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcE005
        {
            get
            {
                // For a stored pair {MIN_BATTLESKILLWORK_E - 2, MIN_BATTLESKILLWORK_E + 2}, the
                // first slot is raised to the minimum and the second is returned unchanged.
                _CalcE005 = DataSetDef.SetList(_CalcE005, 2);
                _CalcE005[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE005[0]));
                _CalcE005[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE005[1]));
                return _CalcE005;
            }
            set { _CalcE005 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcO004
        {
            get
            {
                // O004 is clamped to its own O004 range, whose minimum is also what ClearO passes
                // to SetInitialize for _CalcO004.
                _CalcO004 = DataSetDef.SetList(_CalcO004, 2);
                _CalcO004[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_O004, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_O004, _CalcO004[0]));
                _CalcO004[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_O004, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_O004, _CalcO004[1]));
                return _CalcO004;
            }
            set { _CalcO004 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcD003
        {
            get
            {
                // D003 and D004 each have their own constants, while D002 uses the general D pair,
                // so the three D lists can be bounded differently.
                _CalcD003 = DataSetDef.SetList(_CalcD003, 2);
                _CalcD003[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_D003, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_D003, _CalcD003[0]));
                _CalcD003[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_D003, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_D003, _CalcD003[1]));
                return _CalcD003;
            }
            set { _CalcD003 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcD002
        {
            get
            {
                // D002 is held between MIN_BATTLESKILLWORK_D and MAX_BATTLESKILLWORK_D; a slot
                // above that maximum is cut back to it, and the cut value is kept in the field.
                _CalcD002 = DataSetDef.SetList(_CalcD002, 2);
                _CalcD002[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_D, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_D, _CalcD002[0]));
                _CalcD002[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_D, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_D, _CalcD002[1]));
                return _CalcD002;
            }
            set { _CalcD002 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcD004
        {
            get
            {
                // Because D004 has its own constants, its range can be widened or narrowed without
                // touching D002 or D003.
                _CalcD004 = DataSetDef.SetList(_CalcD004, 2);
                _CalcD004[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_D004, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_D004, _CalcD004[0]));
                _CalcD004[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_D004, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_D004, _CalcD004[1]));
                return _CalcD004;
            }
            set { _CalcD004 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcQ001
        {
            get
            {
                // Q001 and Q002 share the Q range, and ClearQ rebuilds both with SetInitialize and
                // MIN_BATTLESKILLWORK_Q.
                _CalcQ001 = DataSetDef.SetList(_CalcQ001, 2);
                _CalcQ001[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Q, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Q, _CalcQ001[0]));
                _CalcQ001[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Q, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Q, _CalcQ001[1]));
                return _CalcQ001;
            }
            set { _CalcQ001 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcQ002
        {
            get
            {
                // Returning the stored list lets callers write slots directly; those writes are
                // bounded only when CalcQ002 is read again.
                _CalcQ002 = DataSetDef.SetList(_CalcQ002, 2);
                _CalcQ002[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Q, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Q, _CalcQ002[0]));
                _CalcQ002[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Q, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Q, _CalcQ002[1]));
                return _CalcQ002;
            }
            set { _CalcQ002 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ049
        {
            get
            {
                // Z049 to Z054 use the shared Z range, like most Z lists; among the Z getters,
                // only Z038, Z039 and Z044 to Z048 have their own constants.
                _CalcZ049 = DataSetDef.SetList(_CalcZ049, 2);
                _CalcZ049[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ049[0]));
                _CalcZ049[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ049[1]));
                return _CalcZ049;
            }
            set { _CalcZ049 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ050
        {
            get
            {
                // A slot at MAX_BATTLESKILLWORK_Z + 1 comes back as MAX_BATTLESKILLWORK_Z, and the
                // field keeps the lowered value after this read.
                _CalcZ050 = DataSetDef.SetList(_CalcZ050, 2);
                _CalcZ050[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ050[0]));
                _CalcZ050[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ050[1]));
                return _CalcZ050;
            }
            set { _CalcZ050 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ051
        {
            get
            {
                // Only [0] and [1] are bounded, so the list SetList returns must have at least two
                // entries, or the indexers throw ArgumentOutOfRangeException.
                _CalcZ051 = DataSetDef.SetList(_CalcZ051, 2);
                _CalcZ051[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ051[0]));
                _CalcZ051[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ051[1]));
                return _CalcZ051;
            }
            set { _CalcZ051 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ052
        {
            get
            {
                // The setter bypasses the clamp, so a list assigned there is stored as given; the
                // bounds are applied lazily by the next get.
                _CalcZ052 = DataSetDef.SetList(_CalcZ052, 2);
                _CalcZ052[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ052[0]));
                _CalcZ052[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ052[1]));
                return _CalcZ052;
            }
            set { _CalcZ052 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ053
        {
            get
            {
                // Both slots are clamped independently against the same Z bounds; neither is
                // compared with the other.
                _CalcZ053 = DataSetDef.SetList(_CalcZ053, 2);
                _CalcZ053[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ053[0]));
                _CalcZ053[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ053[1]));
                return _CalcZ053;
            }
            set { _CalcZ053 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ054
        {
            get
            {
                // Each get reassigns _CalcZ054 with SetList's result before clamping, so the field
                // always holds the list that was last returned.
                _CalcZ054 = DataSetDef.SetList(_CalcZ054, 2);
                _CalcZ054[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ054[0]));
                _CalcZ054[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ054[1]));
                return _CalcZ054;
            }
            set { _CalcZ054 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcP001
        {
            get
            {
                // P001 shares MIN_ and MAX_BATTLESKILLWORK_P with P002, and ClearP rebuilds both
                // with that minimum.
                _CalcP001 = DataSetDef.SetList(_CalcP001, 2);
                _CalcP001[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_P, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_P, _CalcP001[0]));
                _CalcP001[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_P, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_P, _CalcP001[1]));
                return _CalcP001;
            }
            set { _CalcP001 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcP002
        {
            get
            {
                // A stored pair {MIN_BATTLESKILLWORK_P - 3, MAX_BATTLESKILLWORK_P + 3} reads back
                // as {MIN_BATTLESKILLWORK_P, MAX_BATTLESKILLWORK_P}, and the field keeps those
                // bounds.
                _CalcP002 = DataSetDef.SetList(_CalcP002, 2);
                _CalcP002[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_P, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_P, _CalcP002[0]));
                _CalcP002[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_P, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_P, _CalcP002[1]));
                return _CalcP002;
            }
            set { _CalcP002 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcF006
        {
            get
            {
                // F001 to F009 share the F constants, so a change to MIN_ or MAX_BATTLESKILLWORK_F
                // affects all nine getters at once.
                _CalcF006 = DataSetDef.SetList(_CalcF006, 2);
                _CalcF006[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF006[0]));
                _CalcF006[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF006[1]));
                return _CalcF006;
            }
            set { _CalcF006 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ001
        {
            get
            {
                // Z001 starts the run of Z lists bounded by MIN_ and MAX_BATTLESKILLWORK_Z; values
                // within that range pass through and are written back unchanged.
                _CalcZ001 = DataSetDef.SetList(_CalcZ001, 2);
                _CalcZ001[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ001[0]));
                _CalcZ001[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ001[1]));
                return _CalcZ001;
            }
            set { _CalcZ001 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ002
        {
            get
            {
                // The getter never returns null: the result of SetList is indexed before it is
                // returned, so a null result would throw instead of being handed back.
                _CalcZ002 = DataSetDef.SetList(_CalcZ002, 2);
                _CalcZ002[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ002[0]));
                _CalcZ002[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ002[1]));
                return _CalcZ002;
            }
            set { _CalcZ002 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ003
        {
            get
            {
                // A read changes only values outside the Z range; a slot at exactly
                // MIN_BATTLESKILLWORK_Z is left as it is.
                _CalcZ003 = DataSetDef.SetList(_CalcZ003, 2);
                _CalcZ003[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ003[0]));
                _CalcZ003[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ003[1]));
                return _CalcZ003;
            }
            set { _CalcZ003 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ004
        {
            get
            {
                // Callers that keep the returned list see their later direct edits without
                // clamping; reading CalcZ004 again reapplies the bounds to the same list.
                _CalcZ004 = DataSetDef.SetList(_CalcZ004, 2);
                _CalcZ004[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ004[0]));
                _CalcZ004[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ004[1]));
                return _CalcZ004;
            }
            set { _CalcZ004 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ005
        {
            get
            {
                // Math.Max is applied before Math.Min, so if the Z constants were crossed, the
                // maximum would decide the result for both slots.
                _CalcZ005 = DataSetDef.SetList(_CalcZ005, 2);
                _CalcZ005[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ005[0]));
                _CalcZ005[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ005[1]));
                return _CalcZ005;
            }
            set { _CalcZ005 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ006
        {
            get
            {
                // Serialization reads the _CalcZ006 field, not this property, so a value written
                // outside the range and never read back is saved as written.
                _CalcZ006 = DataSetDef.SetList(_CalcZ006, 2);
                _CalcZ006[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ006[0]));
                _CalcZ006[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ006[1]));
                return _CalcZ006;
            }
            set { _CalcZ006 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ007
        {
            get
            {
                // A slot of MIN_BATTLESKILLWORK_Z - 100 becomes MIN_BATTLESKILLWORK_Z; the amount
                // below the bound is lost, not carried into the other slot.
                _CalcZ007 = DataSetDef.SetList(_CalcZ007, 2);
                _CalcZ007[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ007[0]));
                _CalcZ007[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ007[1]));
                return _CalcZ007;
            }
            set { _CalcZ007 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ008
        {
            get
            {
                // Because the clamp writes into the list in place, any other reference to this
                // same list sees the bounded values after a read.
                _CalcZ008 = DataSetDef.SetList(_CalcZ008, 2);
                _CalcZ008[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ008[0]));
                _CalcZ008[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ008[1]));
                return _CalcZ008;
            }
            set { _CalcZ008 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ009
        {
            get
            {
                // The two slots are addressed by fixed index, and nothing in the getter tells them
                // apart, so the meaning of [0] and [1] comes from the code that fills them.
                _CalcZ009 = DataSetDef.SetList(_CalcZ009, 2);
                _CalcZ009[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ009[0]));
                _CalcZ009[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ009[1]));
                return _CalcZ009;
            }
            set { _CalcZ009 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ010
        {
            get
            {
                // Reading bounds the values but does not reset them; only assigning a new list
                // through the setter replaces them wholesale.
                _CalcZ010 = DataSetDef.SetList(_CalcZ010, 2);
                _CalcZ010[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ010[0]));
                _CalcZ010[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ010[1]));
                return _CalcZ010;
            }
            set { _CalcZ010 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ011
        {
            get
            {
                // A write of MAX_BATTLESKILLWORK_Z + 1 into Z011 stays visible as such until the
                // next get lowers it.
                _CalcZ011 = DataSetDef.SetList(_CalcZ011, 2);
                _CalcZ011[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ011[0]));
                _CalcZ011[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ011[1]));
                return _CalcZ011;
            }
            set { _CalcZ011 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ012
        {
            get
            {
                // SetList is called with 2 on every read, so the length is fixed here rather than
                // taken from a count constant as in CalcR004.
                _CalcZ012 = DataSetDef.SetList(_CalcZ012, 2);
                _CalcZ012[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ012[0]));
                _CalcZ012[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ012[1]));
                return _CalcZ012;
            }
            set { _CalcZ012 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ013
        {
            get
            {
                // Both bounds come from the Z family, and Z013 has no constant of its own, so it
                // cannot be tuned apart from the other shared-range Z lists.
                _CalcZ013 = DataSetDef.SetList(_CalcZ013, 2);
                _CalcZ013[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ013[0]));
                _CalcZ013[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ013[1]));
                return _CalcZ013;
            }
            set { _CalcZ013 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ028
        {
            get
            {
                // Z028 is bounded the same way as Z029 and the other lists on the shared Z range,
                // even though the properties do not appear in numeric order.
                _CalcZ028 = DataSetDef.SetList(_CalcZ028, 2);
                _CalcZ028[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ028[0]));
                _CalcZ028[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ028[1]));
                return _CalcZ028;
            }
            set { _CalcZ028 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ020
        {
            get
            {
                // A negative value is treated like any other: it is raised to
                // MIN_BATTLESKILLWORK_Z only if it lies below that constant.
                _CalcZ020 = DataSetDef.SetList(_CalcZ020, 2);
                _CalcZ020[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ020[0]));
                _CalcZ020[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ020[1]));
                return _CalcZ020;
            }
            set { _CalcZ020 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ026
        {
            get
            {
                // Only int comparisons are made, so the clamp cannot overflow; a slot outside the
                // range is simply replaced by the bound it crossed.
                _CalcZ026 = DataSetDef.SetList(_CalcZ026, 2);
                _CalcZ026[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ026[0]));
                _CalcZ026[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ026[1]));
                return _CalcZ026;
            }
            set { _CalcZ026 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ014
        {
            get
            {
                // The getter writes to the field, so even a read made only for logging or display
                // bounds the stored Z014 values.
                _CalcZ014 = DataSetDef.SetList(_CalcZ014, 2);
                _CalcZ014[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ014[0]));
                _CalcZ014[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ014[1]));
                return _CalcZ014;
            }
            set { _CalcZ014 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ019
        {
            get
            {
                // For {MAX_BATTLESKILLWORK_Z + 2, MIN_BATTLESKILLWORK_Z - 2} the read yields
                // {MAX_BATTLESKILLWORK_Z, MIN_BATTLESKILLWORK_Z}, each slot moved to the bound it
                // crossed.
                _CalcZ019 = DataSetDef.SetList(_CalcZ019, 2);
                _CalcZ019[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ019[0]));
                _CalcZ019[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ019[1]));
                return _CalcZ019;
            }
            set { _CalcZ019 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ029
        {
            get
            {
                // Z029 is read through the same SetList-then-clamp steps, and the list instance
                // returned is the one now held in _CalcZ029.
                _CalcZ029 = DataSetDef.SetList(_CalcZ029, 2);
                _CalcZ029[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ029[0]));
                _CalcZ029[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ029[1]));
                return _CalcZ029;
            }
            set { _CalcZ029 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ024
        {
            get
            {
                // Only the getter enforces the Z range, so code in this class that fills _CalcZ024
                // directly bypasses both the property and the bounds.
                _CalcZ024 = DataSetDef.SetList(_CalcZ024, 2);
                _CalcZ024[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ024[0]));
                _CalcZ024[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ024[1]));
                return _CalcZ024;
            }
            set { _CalcZ024 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ017
        {
            get
            {
                // An in-range slot, for example MIN_BATTLESKILLWORK_Z + 1, survives the read
                // unchanged in both the field and the returned list.
                _CalcZ017 = DataSetDef.SetList(_CalcZ017, 2);
                _CalcZ017[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ017[0]));
                _CalcZ017[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ017[1]));
                return _CalcZ017;
            }
            set { _CalcZ017 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ023
        {
            get
            {
                // The bounds are inclusive: MAX_BATTLESKILLWORK_Z itself is a legal stored value
                // and is returned as is.
                _CalcZ023 = DataSetDef.SetList(_CalcZ023, 2);
                _CalcZ023[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ023[0]));
                _CalcZ023[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ023[1]));
                return _CalcZ023;
            }
            set { _CalcZ023 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ027
        {
            get
            {
                // Assigning null through the setter leaves the field null until the next get
                // passes it to SetList, and the field then holds whatever SetList returns.
                _CalcZ027 = DataSetDef.SetList(_CalcZ027, 2);
                _CalcZ027[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ027[0]));
                _CalcZ027[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ027[1]));
                return _CalcZ027;
            }
            set { _CalcZ027 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ016
        {
            get
            {
                // The same list is returned each time, so a caller can hold it across reads, but
                // values it writes are bounded only when CalcZ016 is read again.
                _CalcZ016 = DataSetDef.SetList(_CalcZ016, 2);
                _CalcZ016[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ016[0]));
                _CalcZ016[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ016[1]));
                return _CalcZ016;
            }
            set { _CalcZ016 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ022
        {
            get
            {
                // Only the slot values are clamped; the list keeps whatever length SetList leaves
                // it, and this getter does not trim it.
                _CalcZ022 = DataSetDef.SetList(_CalcZ022, 2);
                _CalcZ022[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ022[0]));
                _CalcZ022[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ022[1]));
                return _CalcZ022;
            }
            set { _CalcZ022 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ021
        {
            get
            {
                // Z021 uses the shared Z range, so a change to MAX_BATTLESKILLWORK_Z moves its
                // upper bound together with the other shared-range Z getters.
                _CalcZ021 = DataSetDef.SetList(_CalcZ021, 2);
                _CalcZ021[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ021[0]));
                _CalcZ021[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ021[1]));
                return _CalcZ021;
            }
            set { _CalcZ021 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ015
        {
            get
            {
                // A slot below the minimum is raised, not rejected, and the getter gives no sign
                // that a value was changed.
                _CalcZ015 = DataSetDef.SetList(_CalcZ015, 2);
                _CalcZ015[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ015[0]));
                _CalcZ015[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ015[1]));
                return _CalcZ015;
            }
            set { _CalcZ015 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ025
        {
            get
            {
                // Bounding happens in the getter, so code that compares _CalcZ025 directly with a
                // bound may see out-of-range values that a property read would not return.
                _CalcZ025 = DataSetDef.SetList(_CalcZ025, 2);
                _CalcZ025[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ025[0]));
                _CalcZ025[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ025[1]));
                return _CalcZ025;
            }
            set { _CalcZ025 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ018
        {
            get
            {
                // A read costs one SetList call and four Math comparisons, and it writes both
                // slots back into the field.
                _CalcZ018 = DataSetDef.SetList(_CalcZ018, 2);
                _CalcZ018[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ018[0]));
                _CalcZ018[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ018[1]));
                return _CalcZ018;
            }
            set { _CalcZ018 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ048
        {
            get
            {
                // Z048 has its own MIN_ and MAX_BATTLESKILLWORK_Z048 pair, so it keeps its bounds
                // when the shared Z constants change.
                _CalcZ048 = DataSetDef.SetList(_CalcZ048, 2);
                _CalcZ048[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z048, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z048, _CalcZ048[0]));
                _CalcZ048[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z048, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z048, _CalcZ048[1]));
                return _CalcZ048;
            }
            set { _CalcZ048 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ055
        {
            get
            {
                // Z055 to Z060 use the shared Z range again; a stored MAX_BATTLESKILLWORK_Z + 1
                // becomes MAX_BATTLESKILLWORK_Z on read.
                _CalcZ055 = DataSetDef.SetList(_CalcZ055, 2);
                _CalcZ055[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ055[0]));
                _CalcZ055[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ055[1]));
                return _CalcZ055;
            }
            set { _CalcZ055 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ056
        {
            get
            {
                // The list the setter stored is what SetList sees first, and its return value then
                // becomes the field, so the list later returned is SetList's result.
                _CalcZ056 = DataSetDef.SetList(_CalcZ056, 2);
                _CalcZ056[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ056[0]));
                _CalcZ056[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ056[1]));
                return _CalcZ056;
            }
            set { _CalcZ056 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ057
        {
            get
            {
                // The clamp does not consult any other Z list; Z057 is bounded solely by the
                // shared constants.
                _CalcZ057 = DataSetDef.SetList(_CalcZ057, 2);
                _CalcZ057[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ057[0]));
                _CalcZ057[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ057[1]));
                return _CalcZ057;
            }
            set { _CalcZ057 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ058
        {
            get
            {
                // Each slot is clamped with its own pair of Math calls, so a slot already in range
                // is written back with the same value.
                _CalcZ058 = DataSetDef.SetList(_CalcZ058, 2);
                _CalcZ058[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ058[0]));
                _CalcZ058[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ058[1]));
                return _CalcZ058;
            }
            set { _CalcZ058 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ059
        {
            get
            {
                // Values set between reads can be out of range; code that needs bounded values
                // gets them only by reading through CalcZ059, not from a reference kept from an
                // earlier read.
                _CalcZ059 = DataSetDef.SetList(_CalcZ059, 2);
                _CalcZ059[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ059[0]));
                _CalcZ059[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ059[1]));
                return _CalcZ059;
            }
            set { _CalcZ059 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ060
        {
            get
            {
                // Z060 is the last of the Z055 to Z060 run on the shared Z pair; a slot at
                // MIN_BATTLESKILLWORK_Z - 1 reads as MIN_BATTLESKILLWORK_Z.
                _CalcZ060 = DataSetDef.SetList(_CalcZ060, 2);
                _CalcZ060[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ060[0]));
                _CalcZ060[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ060[1]));
                return _CalcZ060;
            }
            set { _CalcZ060 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcR004
        {
            get
            {
                // CalcR004 takes its length from COUNT_BATTLESKILLWORK_R004 instead of 2, and
                // unlike the paired lists it loops over every entry of the list SetList returns.
                _CalcR004 = DataSetDef.SetList(_CalcR004, DataSetDef.COUNT_BATTLESKILLWORK_R004);
                // Only a lower bound applies here: each entry below MIN_BATTLESKILLWORK_R004 is
                // raised to it, and with no maximum, large values pass through unchanged.
                for (int i = 0; i < _CalcR004.Count; i++) _CalcR004[i] = Math.Max(DataSetDef.MIN_BATTLESKILLWORK_R004, _CalcR004[i]);
                return _CalcR004;
            }
            set { _CalcR004 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ030
        {
            get
            {
                // Z030 to Z037 all use MIN_ and MAX_BATTLESKILLWORK_Z, while Z038 and Z039 further
                // down have their own pairs.
                _CalcZ030 = DataSetDef.SetList(_CalcZ030, 2);
                _CalcZ030[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ030[0]));
                _CalcZ030[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ030[1]));
                return _CalcZ030;
            }
            set { _CalcZ030 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ031
        {
            get
            {
                // The clamp depends only on the slot and the two constants, not on battle state,
                // so the same stored value always reads back the same.
                _CalcZ031 = DataSetDef.SetList(_CalcZ031, 2);
                _CalcZ031[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ031[0]));
                _CalcZ031[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ031[1]));
                return _CalcZ031;
            }
            set { _CalcZ031 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ032
        {
            get
            {
                // A slot far outside the range collapses onto the nearest bound, so
                // MIN_BATTLESKILLWORK_Z - 1 and MIN_BATTLESKILLWORK_Z - 1000 read back
                // identically.
                _CalcZ032 = DataSetDef.SetList(_CalcZ032, 2);
                _CalcZ032[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ032[0]));
                _CalcZ032[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ032[1]));
                return _CalcZ032;
            }
            set { _CalcZ032 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ033
        {
            get
            {
                // The field is reassigned from SetList on every read, so a reference taken before
                // a read is not the stored list afterwards if SetList hands back a different list.
                _CalcZ033 = DataSetDef.SetList(_CalcZ033, 2);
                _CalcZ033[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ033[0]));
                _CalcZ033[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ033[1]));
                return _CalcZ033;
            }
            set { _CalcZ033 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ034
        {
            get
            {
                // The bounds apply to reads only; the setter accepts and stores a list with
                // out-of-range values.
                _CalcZ034 = DataSetDef.SetList(_CalcZ034, 2);
                _CalcZ034[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ034[0]));
                _CalcZ034[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ034[1]));
                return _CalcZ034;
            }
            set { _CalcZ034 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ035
        {
            get
            {
                // Both [0] and [1] are bounded, and the bounded values are stored before the list
                // is returned.
                _CalcZ035 = DataSetDef.SetList(_CalcZ035, 2);
                _CalcZ035[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ035[0]));
                _CalcZ035[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ035[1]));
                return _CalcZ035;
            }
            set { _CalcZ035 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ036
        {
            get
            {
                // A caller reading CalcZ036[0] gets a value within the Z range at the moment of
                // the read, but a write to that slot afterwards is not checked.
                _CalcZ036 = DataSetDef.SetList(_CalcZ036, 2);
                _CalcZ036[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ036[0]));
                _CalcZ036[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ036[1]));
                return _CalcZ036;
            }
            set { _CalcZ036 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ037
        {
            get
            {
                // Z037 is the last of the Z030 to Z037 group on the shared Z constants; the next
                // shared-range group starts at Z040.
                _CalcZ037 = DataSetDef.SetList(_CalcZ037, 2);
                _CalcZ037[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ037[0]));
                _CalcZ037[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ037[1]));
                return _CalcZ037;
            }
            set { _CalcZ037 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ040
        {
            get
            {
                // Z040 to Z043 use the shared Z pair, while Z044 to Z047, which follow them,
                // switch to per-list constants.
                _CalcZ040 = DataSetDef.SetList(_CalcZ040, 2);
                _CalcZ040[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ040[0]));
                _CalcZ040[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ040[1]));
                return _CalcZ040;
            }
            set { _CalcZ040 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ041
        {
            get
            {
                // A stored {MIN_BATTLESKILLWORK_Z, MAX_BATTLESKILLWORK_Z} is unchanged by a read,
                // since both values lie on the inclusive bounds.
                _CalcZ041 = DataSetDef.SetList(_CalcZ041, 2);
                _CalcZ041[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ041[0]));
                _CalcZ041[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ041[1]));
                return _CalcZ041;
            }
            set { _CalcZ041 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ042
        {
            get
            {
                // Because the property returns the field, code can change the pair through it
                // without any setter call, and the bounds catch up on the following get.
                _CalcZ042 = DataSetDef.SetList(_CalcZ042, 2);
                _CalcZ042[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ042[0]));
                _CalcZ042[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ042[1]));
                return _CalcZ042;
            }
            set { _CalcZ042 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ043
        {
            get
            {
                // Z043 is the last shared-range list before the per-list constants, so its bounds
                // move with MIN_ and MAX_BATTLESKILLWORK_Z.
                _CalcZ043 = DataSetDef.SetList(_CalcZ043, 2);
                _CalcZ043[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ043[0]));
                _CalcZ043[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ043[1]));
                return _CalcZ043;
            }
            set { _CalcZ043 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ044
        {
            get
            {
                // Z044 has its own MIN_ and MAX_BATTLESKILLWORK_Z044 constants, so changing the
                // shared Z range leaves its bounds untouched.
                _CalcZ044 = DataSetDef.SetList(_CalcZ044, 2);
                _CalcZ044[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z044, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z044, _CalcZ044[0]));
                _CalcZ044[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z044, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z044, _CalcZ044[1]));
                return _CalcZ044;
            }
            set { _CalcZ044 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ045
        {
            get
            {
                // Z045 is bounded by the Z045 pair only; a slot of MAX_BATTLESKILLWORK_Z045 + 1
                // reads back as MAX_BATTLESKILLWORK_Z045.
                _CalcZ045 = DataSetDef.SetList(_CalcZ045, 2);
                _CalcZ045[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z045, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z045, _CalcZ045[0]));
                _CalcZ045[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z045, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z045, _CalcZ045[1]));
                return _CalcZ045;
            }
            set { _CalcZ045 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ046
        {
            get
            {
                // The Z046 constants apply to both slots, and no other getter here uses them, so
                // changing them affects this list alone.
                _CalcZ046 = DataSetDef.SetList(_CalcZ046, 2);
                _CalcZ046[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z046, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z046, _CalcZ046[0]));
                _CalcZ046[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z046, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z046, _CalcZ046[1]));
                return _CalcZ046;
            }
            set { _CalcZ046 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ047
        {
            get
            {
                // Z047 uses its own pair, as Z044 to Z046 do; a slot below
                // MIN_BATTLESKILLWORK_Z047 is raised to it and stored.
                _CalcZ047 = DataSetDef.SetList(_CalcZ047, 2);
                _CalcZ047[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z047, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z047, _CalcZ047[0]));
                _CalcZ047[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z047, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z047, _CalcZ047[1]));
                return _CalcZ047;
            }
            set { _CalcZ047 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcH001
        {
            get
            {
                // H001 is bounded by its own H001 pair, not the H pair used by H002, so the two H
                // lists can have different ranges.
                _CalcH001 = DataSetDef.SetList(_CalcH001, 2);
                _CalcH001[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H001, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H001, _CalcH001[0]));
                _CalcH001[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H001, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H001, _CalcH001[1]));
                return _CalcH001;
            }
            set { _CalcH001 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcF001
        {
            get
            {
                // F001 is clamped to the shared F range; a slot above MAX_BATTLESKILLWORK_F is
                // lowered to it, and the lowered value stays in the field.
                _CalcF001 = DataSetDef.SetList(_CalcF001, 2);
                _CalcF001[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF001[0]));
                _CalcF001[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF001[1]));
                return _CalcF001;
            }
            set { _CalcF001 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcF002
        {
            get
            {
                // The same F bounds apply to both slots: a pair {MIN_BATTLESKILLWORK_F - 1,
                // MIN_BATTLESKILLWORK_F} reads back as {MIN_BATTLESKILLWORK_F,
                // MIN_BATTLESKILLWORK_F}.
                _CalcF002 = DataSetDef.SetList(_CalcF002, 2);
                _CalcF002[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF002[0]));
                _CalcF002[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF002[1]));
                return _CalcF002;
            }
            set { _CalcF002 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcF003
        {
            get
            {
                // The getter keeps no record that a value was clamped, so callers cannot tell from
                // the result whether the stored value had been outside the F range.
                _CalcF003 = DataSetDef.SetList(_CalcF003, 2);
                _CalcF003[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF003[0]));
                _CalcF003[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF003[1]));
                return _CalcF003;
            }
            set { _CalcF003 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcF005
        {
            get
            {
                // F005 shares its bounds with the other F getters, but its list is separate, so
                // writes here never touch F004 or F006.
                _CalcF005 = DataSetDef.SetList(_CalcF005, 2);
                _CalcF005[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF005[0]));
                _CalcF005[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF005[1]));
                return _CalcF005;
            }
            set { _CalcF005 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcF007
        {
            get
            {
                // Two reads of CalcF007 return the same instance unless SetList supplies a new
                // one, and both see values within the F range.
                _CalcF007 = DataSetDef.SetList(_CalcF007, 2);
                _CalcF007[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF007[0]));
                _CalcF007[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF007[1]));
                return _CalcF007;
            }
            set { _CalcF007 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcT001
        {
            get
            {
                // T001 to T004 share MIN_ and MAX_BATTLESKILLWORK_T, and ClearT rebuilds all four
                // with that minimum through SetInitialize.
                _CalcT001 = DataSetDef.SetList(_CalcT001, 2);
                _CalcT001[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_T, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_T, _CalcT001[0]));
                _CalcT001[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_T, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_T, _CalcT001[1]));
                return _CalcT001;
            }
            set { _CalcT001 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcT002
        {
            get
            {
                // A T slot of MAX_BATTLESKILLWORK_T + 5 becomes MAX_BATTLESKILLWORK_T on read, and
                // the field keeps that bound.
                _CalcT002 = DataSetDef.SetList(_CalcT002, 2);
                _CalcT002[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_T, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_T, _CalcT002[0]));
                _CalcT002[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_T, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_T, _CalcT002[1]));
                return _CalcT002;
            }
            set { _CalcT002 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcT003
        {
            get
            {
                // Values written after ClearT are not checked until the property is next read,
                // when the T bounds are applied.
                _CalcT003 = DataSetDef.SetList(_CalcT003, 2);
                _CalcT003[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_T, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_T, _CalcT003[0]));
                _CalcT003[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_T, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_T, _CalcT003[1]));
                return _CalcT003;
            }
            set { _CalcT003 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcT004
        {
            get
            {
                // T004 is bounded like the other T lists; the setter can store any list, and only
                // the getter applies the T range.
                _CalcT004 = DataSetDef.SetList(_CalcT004, 2);
                _CalcT004[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_T, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_T, _CalcT004[0]));
                _CalcT004[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_T, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_T, _CalcT004[1]));
                return _CalcT004;
            }
            set { _CalcT004 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcF004
        {
            get
            {
                // F004 sits after the T getters but is bounded by the F constants; a slot at
                // MAX_BATTLESKILLWORK_F + 1 reads as MAX_BATTLESKILLWORK_F.
                _CalcF004 = DataSetDef.SetList(_CalcF004, 2);
                _CalcF004[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF004[0]));
                _CalcF004[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF004[1]));
                return _CalcF004;
            }
            set { _CalcF004 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcF008
        {
            get
            {
                // A slot equal to MIN_BATTLESKILLWORK_F is kept, while MIN_BATTLESKILLWORK_F - 1
                // is raised to it, since Math.Max keeps the larger of the two.
                _CalcF008 = DataSetDef.SetList(_CalcF008, 2);
                _CalcF008[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF008[0]));
                _CalcF008[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF008[1]));
                return _CalcF008;
            }
            set { _CalcF008 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcF009
        {
            get
            {
                // F009 is the last F getter; its two slots are bounded in place, and the same list
                // is handed back to the caller.
                _CalcF009 = DataSetDef.SetList(_CalcF009, 2);
                _CalcF009[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF009[0]));
                _CalcF009[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF009[1]));
                return _CalcF009;
            }
            set { _CalcF009 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcH002
        {
            get
            {
                // H002 is the only getter on the general H constants; H001, H003 and H004 each
                // have their own, so changing the H pair affects this getter alone.
                _CalcH002 = DataSetDef.SetList(_CalcH002, 2);
                _CalcH002[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H, _CalcH002[0]));
                _CalcH002[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H, _CalcH002[1]));
                return _CalcH002;
            }
            set { _CalcH002 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcR001
        {
            get
            {
                // R001 has its own R001 range, and its minimum is the one ClearR passes to
                // SetInitialize for _CalcR001.
                _CalcR001 = DataSetDef.SetList(_CalcR001, 2);
                _CalcR001[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_R001, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_R001, _CalcR001[0]));
                _CalcR001[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_R001, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_R001, _CalcR001[1]));
                return _CalcR001;
            }
            set { _CalcR001 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcR002
        {
            get
            {
                // R002 is bounded by the R002 pair alone; a value above MAX_BATTLESKILLWORK_R002
                // is lowered to it and stored.
                _CalcR002 = DataSetDef.SetList(_CalcR002, 2);
                _CalcR002[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_R002, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_R002, _CalcR002[0]));
                _CalcR002[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_R002, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_R002, _CalcR002[1]));
                return _CalcR002;
            }
            set { _CalcR002 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcR006
        {
            get
            {
                // R006 keeps its own bounds as well, so each of the paired lists R001, R002, R003,
                // R005 and R006 has its own range, while R004 has only a minimum.
                _CalcR006 = DataSetDef.SetList(_CalcR006, 2);
                _CalcR006[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_R006, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_R006, _CalcR006[0]));
                _CalcR006[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_R006, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_R006, _CalcR006[1]));
                return _CalcR006;
            }
            set { _CalcR006 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcSStatus
        {
            get
            {
                // The status list is requested at two entries per STR_STATUS item, with
                // INIT_BATTLESKILLWORK_S as the third argument, the same length and value ClearS
                // passes to SetInitialize.
                _CalcSStatus = DataSetDef.SetList(_CalcSStatus, DataSetDef.STR_STATUS.Count * 2, DataSetDef.INIT_BATTLESKILLWORK_S);
                // Instead of indexing slots directly, this getter hands the whole list to
                // CompListInt with step 2 and the S minimum and maximum given twice, leaving the
                // bounding of this longer list to that call.
                DataSetDef.CompListInt(_CalcSStatus, 2, DataSetDef.MIN_BATTLESKILLWORK_S, DataSetDef.MAX_BATTLESKILLWORK_S, DataSetDef.MIN_BATTLESKILLWORK_S, DataSetDef.MAX_BATTLESKILLWORK_S);
                return _CalcSStatus;
            }
            set { _CalcSStatus = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcY001
        {
            get
            {
                // Y001 is the only getter using the Y constants; a slot outside them is moved to
                // the nearer bound and stored.
                _CalcY001 = DataSetDef.SetList(_CalcY001, 2);
                _CalcY001[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Y, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Y, _CalcY001[0]));
                _CalcY001[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Y, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Y, _CalcY001[1]));
                return _CalcY001;
            }
            set { _CalcY001 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ038
        {
            get
            {
                // Z038 has its own Z038 pair rather than the shared Z range, so its slots can be
                // bounded apart from the neighbouring Z lists.
                _CalcZ038 = DataSetDef.SetList(_CalcZ038, 2);
                _CalcZ038[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z038, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z038, _CalcZ038[0]));
                _CalcZ038[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z038, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z038, _CalcZ038[1]));
                return _CalcZ038;
            }
            set { _CalcZ038 = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcZ039
        {
            get
            {
                // Z039 likewise uses its own Z039 pair; a slot at MIN_BATTLESKILLWORK_Z039 - 1
                // reads back as MIN_BATTLESKILLWORK_Z039.
                _CalcZ039 = DataSetDef.SetList(_CalcZ039, 2);
                _CalcZ039[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z039, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z039, _CalcZ039[0]));
                _CalcZ039[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z039, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z039, _CalcZ039[1]));
                return _CalcZ039;
            }
            set { _CalcZ039 = value; }
        }
        // Ｇ００１～Ｇ００５の対象ユニットインデックス：SetG001005 が件数分 Add し CheckIndexG001005 が FindIndex で探すため、項数を揃えない空のリストで始める
        [IgnoreDataMember]
        public List<int> CalcG001Unit
        {
            // The ?? assignment stores the new empty list in the field, so the next read returns
            // the same instance and keeps the entries added to it.
            get { return _CalcG001Unit = _CalcG001Unit ?? new List<int>(); }
            set { _CalcG001Unit = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcG002Unit
        {
            // Unlike the G value pairs, no length or range is imposed: a null field becomes an
            // empty list, and a filled one is returned as is.
            get { return _CalcG002Unit = _CalcG002Unit ?? new List<int>(); }
            set { _CalcG002Unit = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcG003Unit
        {
            // Setting null through the setter is undone on the next get, which replaces it with a
            // fresh empty list.
            get { return _CalcG003Unit = _CalcG003Unit ?? new List<int>(); }
            set { _CalcG003Unit = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcG004Unit
        {
            // Serialization reads only _CalcG004Unit, so a field never read through this getter
            // can still be serialized as null.
            get { return _CalcG004Unit = _CalcG004Unit ?? new List<int>(); }
            set { _CalcG004Unit = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcG005Unit
        {
            // Because the same instance is returned, a caller that clears the result empties the
            // stored G005 unit list.
            get { return _CalcG005Unit = _CalcG005Unit ?? new List<int>(); }
            set { _CalcG005Unit = value; }
        }
        #endregion

        #region :Clear
        /// <summary>
        /// 機能:Ｉ０１０～の計算結果初期化
        /// </summary>
        public void ClearI010()
        {
            _CalcI010 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I010);
            _CalcI011 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I011);
            _CalcI012 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I012);
            _CalcI013 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I013);
            _CalcI014 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I014);
            _CalcI015 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I015);
            _CalcI016 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I016);
            _CalcI017 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I017);
            _CalcI018 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I018);
            _CalcI019 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I019);
            _CalcI020 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I020);
            _CalcI021 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I021);
            _CalcI022 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I022);
            _CalcI023 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I023);
            _CalcI024 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I024);
            _CalcI025 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I025);
            _CalcI026 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I026);
            _CalcI027 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I027);
            _CalcI028 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I028);
            _CalcI029 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I029);
            // _CalcI029_2 is rebuilt with the I029 minimum, the same as _CalcI029.
            _CalcI029_2 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I029);
        }
        /// <summary>
        /// 機能:Ｊ００１～Ｊ００７（対象インデックス含む）の計算結果初期化
        /// </summary>
        public void ClearJ()
        {
            // The J value pairs J001 to J007 restart from the shared J minimum rather than from
            // per-skill constants.
            _CalcJ001 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J);
            _CalcJ002 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J);
            _CalcJ003 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J);
            _CalcJ004 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J);
            _CalcJ005 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J);
            _CalcJ006 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J);
            _CalcJ007 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J);
            // The unit lists are requested at DIVISIONDATASET_DIVS * 2 entries, so 3 divisions
            // give 6, and they start from the same J minimum as the value pairs.
            _CalcJ001Unit = DataSetDef.SetInitialize(DataSetDef.DIVISIONDATASET_DIVS * 2, DataSetDef.MIN_BATTLESKILLWORK_J);
            _CalcJ002Unit = DataSetDef.SetInitialize(DataSetDef.DIVISIONDATASET_DIVS * 2, DataSetDef.MIN_BATTLESKILLWORK_J);
            _CalcJ003Unit = DataSetDef.SetInitialize(DataSetDef.DIVISIONDATASET_DIVS * 2, DataSetDef.MIN_BATTLESKILLWORK_J);
            _CalcJ004Unit = DataSetDef.SetInitialize(DataSetDef.DIVISIONDATASET_DIVS * 2, DataSetDef.MIN_BATTLESKILLWORK_J);
            _CalcJ005Unit = DataSetDef.SetInitialize(DataSetDef.DIVISIONDATASET_DIVS * 2, DataSetDef.MIN_BATTLESKILLWORK_J);
            _CalcJ006Unit = DataSetDef.SetInitialize(DataSetDef.DIVISIONDATASET_DIVS * 2, DataSetDef.MIN_BATTLESKILLWORK_J);
            _CalcJ007Unit = DataSetDef.SetInitialize(DataSetDef.DIVISIONDATASET_DIVS * 2, DataSetDef.MIN_BATTLESKILLWORK_J);
            // _CalcJ023Unit and _CalcJ024Unit are reset here with the J001 to J007 unit lists, not
            // in ClearJ010, where their value lists _CalcJ023 and _CalcJ024 are reset.
            _CalcJ023Unit = DataSetDef.SetInitialize(DataSetDef.DIVISIONDATASET_DIVS * 2, DataSetDef.MIN_BATTLESKILLWORK_J);
            _CalcJ024Unit = DataSetDef.SetInitialize(DataSetDef.DIVISIONDATASET_DIVS * 2, DataSetDef.MIN_BATTLESKILLWORK_J);
        }
        /// <summary>
        /// 機能:Ｊ０１０～の計算結果初期化
        /// </summary>
        public void ClearJ010()
        {
            // Most J lists from J010 onward restart with their own per-skill minimum, and a _2
            // list takes the minimum of its base skill, as _CalcJ022_2 does with J022.
            _CalcJ010 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J010);
            _CalcJ011 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J011);
            _CalcJ012 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J012);
            _CalcJ013 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J013);
            _CalcJ014 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J014);
            _CalcJ015 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J015);
            _CalcJ016 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J016);
            _CalcJ017 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J017);
            _CalcJ019 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J019);
            _CalcJ020 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J020);
            _CalcJ021 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J021);
            _CalcJ022 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J022);
            _CalcJ022_2 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J022);
            _CalcJ023 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J023);
            _CalcJ024 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J024);
            _CalcJ025 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J025);
            _CalcJ026 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J026);
            _CalcJ027 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J027);
            _CalcJ027_2 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J027);
            _CalcJ028 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J028);
            _CalcJ028_2 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J028);
            // _CalcJ027028 restarts from the general J minimum, not from the J027 or J028
            // constants used by the lists around it.
            _CalcJ027028 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J);
            _CalcJ029 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J029);
            _CalcJ030 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J030);
            _CalcJ031 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J031);
            _CalcJ032 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J032);
            _CalcJ033 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J032);
            _CalcJ034 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J034);
        }
        /// <summary>
        /// 機能:Ｋの計算結果初期化
        /// </summary>
        public void ClearK()
        {
            // The special list is requested at two entries per STR_SPECIAL item, so its length
            // follows that table each time ClearK runs.
            _CalcKSpecial = DataSetDef.SetInitialize(DataSetDef.STR_SPECIAL.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_K);
        }
        /// <summary>
        /// 機能:ＬTribeの計算結果初期化
        /// </summary>
        public void ClearLTribe()
        {
            // The tribe list is sized from twice the STR_TRIBE count and starts from the general L
            // minimum.
            _CalcLTribe = DataSetDef.SetInitialize(DataSetDef.STR_TRIBE.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_L);
        }
        /// <summary>
        /// 機能:Ｌ１の計算結果初期化
        /// </summary>
        public void ClearL1()
        {
            // L1 is a single pair that restarts from the general L minimum.
            _CalcL1 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_L);
        }
        /// <summary>
        /// 機能:Ｌ０３０の計算結果初期化
        /// </summary>
        public void ClearL030()
        {
            // L030 also restarts from the general L minimum rather than from an L030 constant.
            _CalcL030 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_L);
        }
        /// <summary>
        /// 機能:Ｌ０３Statusの計算結果初期化
        /// </summary>
        public void ClearL03Status()
        {
            // The list is requested at two entries per STR_STATUS item, the same length
            // CalcSStatus asks SetList for.
            _CalcL03Status = DataSetDef.SetInitialize(DataSetDef.STR_STATUS.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_L);
        }
        /// <summary>
        /// 機能:ＬDivineの計算結果初期化
        /// </summary>
        public void ClearLDivine()
        {
            // The divine list is sized from twice the STR_DIVINE count and starts from the general
            // L minimum.
            _CalcLDivine = DataSetDef.SetInitialize(DataSetDef.STR_DIVINE.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_L);
        }
        /// <summary>
        /// 機能:Ｌ０４Statusの計算結果初期化
        /// </summary>
        public void ClearL04Status()
        {
            // Built like the L03 status list but in its own field, so the two status lists are
            // reset independently.
            _CalcL04Status = DataSetDef.SetInitialize(DataSetDef.STR_STATUS.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_L);
        }
        /// <summary>
        /// 機能:Ｌ０５０の計算結果初期化
        /// </summary>
        public void ClearL050()
        {
            // L050 restarts as a pair from the general L minimum.
            _CalcL050 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_L);
        }
        /// <summary>
        /// 機能:軍団（Ｌ１Ｌ・Ｍ１Ｌ・Ｎ１Ｌ）の計算結果初期化
        /// </summary>
        public void ClearLegion()
        {
            // The L, M and N legion pairs are reset together, each from its own family minimum,
            // apart from ClearL1, ClearM and ClearN.
            _CalcL1L = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_L);
            _CalcM1L = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M);
            _CalcN1L = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_N);
        }
        /// <summary>
        /// 機能:Ｍの計算結果初期化
        /// </summary>
        public void ClearM()
        {
            // ClearM resets the M tribe, M1, M030, status, divine and M046 to M049 lists in one
            // call; M050 to M055 and M060 to M063 are left to ClearM050 and ClearM060.
            _CalcMTribe = DataSetDef.SetInitialize(DataSetDef.STR_TRIBE.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_L);
            _CalcM1 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M);
            _CalcM030 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M);
            // The status list is sized from twice the STR_STATUS count and starts from the M
            // minimum.
            _CalcM03Status = DataSetDef.SetInitialize(DataSetDef.STR_STATUS.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_M);
            _CalcMDivine = DataSetDef.SetInitialize(DataSetDef.STR_DIVINE.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_L);
            _CalcM046 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M046);
            _CalcM047 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M);
            _CalcM048 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M);
            _CalcM049 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M046);
        }
        /// <summary>
        /// 機能:Ｍ０５０の計算結果初期化
        /// </summary>
        public void ClearM050()
        {
            // M050 to M055 restart as pairs from the general M minimum.
            _CalcM050 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M);
            _CalcM051 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M);
            _CalcM052 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M);
            _CalcM053 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M);
            _CalcM054 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M);
            _CalcM055 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M);
            // _flg_M055 is reset together with _CalcM055, so the flag and its list restart at the
            // same time.
            _flg_M055 = false;
        }
        /// <summary>
        /// 機能:Ｍ０６０（昼夜）の計算結果初期化
        /// </summary>
        public void ClearM060()
        {
            // The four day-and-night M lists are reset only by this call, apart from the rest of
            // M.
            _CalcM060 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M);
            _CalcM061 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M);
            _CalcM062 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M);
            _CalcM063 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M);
        }
        /// <summary>
        /// 機能:Ｎの計算結果初期化
        /// </summary>
        public void ClearN()
        {
            // ClearN rebuilds the N tribe, N1, N030, status and divine lists, while N1L is reset
            // only by ClearLegion.
            _CalcNTribe = DataSetDef.SetInitialize(DataSetDef.STR_TRIBE.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_L);
            _CalcN1 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_N);
            _CalcN030 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_N);
            _CalcN03Status = DataSetDef.SetInitialize(DataSetDef.STR_STATUS.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_N);
            _CalcNDivine = DataSetDef.SetInitialize(DataSetDef.STR_DIVINE.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_L);
        }
        /// <summary>
        /// 機能:Ｏの計算結果初期化
        /// </summary>
        public void ClearO()
        {
            // Each O list restarts from its own minimum, and _CalcO003_2 takes the O003 minimum;
            // O004's minimum matches the lower bound its getter clamps to.
            _CalcO001 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_O001);
            _CalcO002 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_O002);
            _CalcO003 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_O003);
            _CalcO003_2 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_O003);
            _CalcO004 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_O004);
        }
        /// <summary>
        /// 機能:Ｐの計算結果初期化
        /// </summary>
        public void ClearP()
        {
            // P001 and P002 restart from the shared P minimum and P010 from its own, matching the
            // lower bounds their getters apply.
            _CalcP001 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_P);
            _CalcP002 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_P);
            _CalcP010 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_P010);
        }
        /// <summary>
        /// 機能:Ｑの計算結果初期化
        /// </summary>
        public void ClearQ()
        {
            // Both Q pairs restart from MIN_BATTLESKILLWORK_Q, the lower bound that CalcQ001 and
            // CalcQ002 enforce.
            _CalcQ001 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Q);
            _CalcQ002 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Q);
        }
        /// <summary>
        /// 機能:Ｒの計算結果初期化
        /// </summary>
        public void ClearR()
        {
            // R004 is rebuilt at COUNT_BATTLESKILLWORK_R004 entries, the same length its getter
            // passes to SetList, while the other R lists are pairs with their own minimums.
            _CalcR001 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_R001);
            _CalcR002 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_R002);
            _CalcR003 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_R003);
            _CalcR004 = DataSetDef.SetInitialize(DataSetDef.COUNT_BATTLESKILLWORK_R004, DataSetDef.MIN_BATTLESKILLWORK_R004);
            _CalcR005 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_R005);
            _CalcR006 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_R006);
        }
        /// <summary>
        /// 機能:Ｓの計算結果初期化
        /// </summary>
        public void ClearS()
        {
            // ClearS uses INIT_BATTLESKILLWORK_S rather than the S minimum, the same value the
            // CalcSStatus getter passes to SetList.
            _CalcSStatus = DataSetDef.SetInitialize(DataSetDef.STR_STATUS.Count * 2, DataSetDef.INIT_BATTLESKILLWORK_S);
        }
        /// <summary>
        /// 機能:Ｔの計算結果初期化
        /// </summary>
        public void ClearT()
        {
            // The four T pairs are reset from the minimum their getters also use as the lower
            // bound.
            _CalcT001 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_T);
            _CalcT002 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_T);
            _CalcT003 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_T);
            _CalcT004 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_T);
        }
        /// <summary>
        /// 機能:Ｘ（資源）の計算結果初期化
        /// </summary>
        public void ClearX()
        {
            // X001 to X006 are reset from MIN_BATTLESKILLWORK_X, the lower bound those getters
            // clamp to.
            _CalcX001 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_X);
            _CalcX002 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_X);
            _CalcX003 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_X);
            _CalcX004 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_X);
            _CalcX005 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_X);
            _CalcX006 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_X);
        }
        /// <summary>
        /// 機能:ＴＣＳの計算結果初期化
        /// </summary>
        public void ClearTCS()
        {
            // The TCS lists are rebuilt in one call, and several share one family minimum, such as
            // TCS050 to TCS052.
            _CalcTCS000 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_TCS000);
            _CalcTCS010 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_TCS010);
            _CalcTCS011 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_TCS010);
            _CalcTCSTribe = DataSetDef.SetInitialize(DataSetDef.STR_TRIBE.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_TCS020);
            _CalcTCS040 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_TCS020);
            _CalcTCS050 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_TCS050);
            _CalcTCS051 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_TCS050);
            _CalcTCS052 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_TCS050);
            _CalcTCS060 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_TCS060);
            _CalcTCS061 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_TCS061);
            _CalcTCS062 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_TCS062);
            _CalcTCS063 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_TCS063);
            _CalcTCS064 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_TCS064);
            _CalcTCS065 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_TCS065);
            _CalcTCS066 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_TCS066);
            _CalcTCS070 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_TCS070);
            _CalcTCS071 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_TCS070);
            _CalcTCS080 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_TCS080);
            // The status-up and status-down lists are sized from twice the STR_STATUS count and
            // start from the TCS090 minimum.
            _CalcTCSStatusUp = DataSetDef.SetInitialize(DataSetDef.STR_STATUS.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_TCS090);
            _CalcTCSStatusDown = DataSetDef.SetInitialize(DataSetDef.STR_STATUS.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_TCS090);
            _CalcTCS100 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_TCS100);
            _CalcTCS101 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_TCS100);
        }
        #endregion
    }
}
