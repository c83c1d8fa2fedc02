/*
 * Abstract skill record: the DataMember fields (id, type, mode, timing, name, power, value,
 * target, count, dominion, index, execActive) are serialized through the data contract, while
 * battle context such as source and target divisions and units, assist indices, attribute and
 * damage is runtime only. Subclasses supply setInfo, which the default constructor calls before
 * marking the skill active, and execCalac. The setBase overloads load the battle context first,
 * then optionally count, power and value. The battle objects are found once through a scene
 * GameObject and cached in btl, btlCalc and btlExec; GetBattleCalcObj must run before
 * SetToBattleSelectTarget, which reads btlCalc without looking it up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using BattleSystem;
using DataSet;
using UnityEngine;

namespace SkillConfig {
    [DataContract]
    public abstract class SkillBase : DataSetBase {
        /// <summary>
        /// Ranks returned by the Hierarchy property; Passive0 to Passive9 occupy 100 to 109 and
        /// Active0 to Active4 occupy 200 to 204, so each slot keeps its own rank.
        /// </summary>
        public enum SkillHierarchy {
            Assist    = 30,
            InitPassive = 90,
            Passive0  = 100,
            Passive1  = 101,
            Passive2  = 102,
            Passive3  = 103,
            Passive4  = 104,
            Passive5  = 105,
            Passive6  = 106,
            Passive7  = 107,
            Passive8  = 108,
            Passive9  = 109,
            ItemSkill = 120,
            Active0   = 200,
            Active1   = 201,
            Active2   = 202,
            Active3   = 203,
            Active4   = 204,
            Create    = 300,
        }
        public enum SkillMode {
            Title     = 0,
            Item      = 1,
            Skill     = 2,
            TitleSkill = 3,
            ItemSkill  = 4,
            Abnormal  = 6,
            Enhance   = 7,
            Map       = 10,
            Internal  = 11,
            Assist    = 12,
        }
        /// <summary>
        /// Bit flags that combine with OR; 開幕継続 is 開幕|継続 (1|2 = 3) and オール is 報酬|ラウンド|継続|開幕
        /// (128+4+2+1 = 135).
        /// </summary>
        [Flags]
        public enum SkillTiming {
            無し        = 0b_0000_0000_0000_0000,
            開幕        = 0b_0000_0000_0000_0001,
            継続        = 0b_0000_0000_0000_0010,
            開幕継続    = 0b_0000_0000_0000_0011,
            ラウンド    = 0b_0000_0000_0000_0100,
            ラウンド継続 = 0b_0000_0000_0000_0110,
            初期        = 0b_0000_0000_0001_0000,
            計算        = 0b_0000_0000_0010_0000,
            初期２      = 0b_0000_0000_0100_0000,
            報酬        = 0b_0000_0000_1000_0000,
            開幕計算    = 0b_0000_0000_0010_0001,
            オール      = 0b_0000_0000_1000_0111,
            /// <summary>
            /// The digit separators are placed irregularly, but the value is 256; the next two are
            /// 512 and 1024, and 戦術全タイミング is their union, 1792.
            /// </summary>
            チャージ後即発動 = 0b_0000_0001_0000_0_000,
            ラウンド開始時のみ = 0b_0000_0010_0000_0_000,
            ラウンド終了時のみ = 0b_0000_0100_0000_0_000,
            戦術全タイミング = 0b_0000_0111_0000_0_000,
            /// <summary>
            /// 戦術 and 戦闘終了 are aliases with the same bit values as the flags they name, so they
            /// compare equal to them.
            /// </summary>
            戦術        = ラウンド開始時のみ,   // 戦術(チャージ前＝開幕)の効果：ラウンド開始時に実行される
            戦闘終了    = チャージ後即発動,   // 戦術(チャージ後)の効果：チャージ後即発動の時に実行される
        }
        /// <summary>
        /// Values without an initializer count up from the previous one, so Active1 to Active4 are
        /// 11 to 14 and Passive1 to Passive9 are 21 to 29.
        /// </summary>
        public enum SkillType {
            Active0  = 10,
            Active1,
            Active2,
            Active3,
            Active4,
            /// <summary>
            /// InitPassive and PrePassive0 share the value 19, so a switch case on InitPassive also
            /// matches PrePassive0.
            /// </summary>
            InitPassive = 19,
            PrePassive0 = 19,
            Passive0 = 20,
            Passive1,
            Passive2,
            Passive3,
            Passive4,
            Passive5,
            Passive6,
            Passive7,
            Passive8,
            Passive9,
            LegionPassive0 = 30,
            Ability0 = 40,  // アビリティスキル Ability0〜Ability9 (40〜49)
            Ability9 = 49,
            Create  = 100,
        }
        public enum DataType {
            ユニット,
            カード,
        }


        /// <summary>
        /// DecCount compares count against CHECKCOUNT and pins it at MAXCOUNT once it reaches that
        /// threshold.
        /// </summary>
        [IgnoreDataMember]
        public static readonly int CHECKCOUNT = 1000;
        [IgnoreDataMember]
        public static readonly int MINCOUNT = 0;
        [IgnoreDataMember]
        public static readonly int MAXCOUNT = 99999;


        [DataMember]
        public string id;
        [DataMember]
        public SkillType type;
        [DataMember]
        public SkillMode mode;
        [DataMember]
        public SkillTiming timing;
        [DataMember]
        public string name;
        /// <summary>
        /// Unlike the computed Hierarchy property, this field changes only when it is assigned, for
        /// example by Set.
        /// </summary>
        [IgnoreDataMember]
        public SkillHierarchy hierarchy;

        [IgnoreDataMember]
        private string _comment;
        /// <summary>
        /// Reads go through GetComment and writes store into _comment.
        /// </summary>
        [IgnoreDataMember]
        public string comment { get { return this.GetComment(); } set { this._comment = value; } }

        [IgnoreDataMember]
        public DivisionData fromDiv;
        [IgnoreDataMember]
        public List<DivisionData> toDiv;
        /// <summary>
        /// Read-only aliases that return the same objects held in fromDiv and toDiv; unitFrom and
        /// unitTo do the same for from and to.
        /// </summary>
        [IgnoreDataMember]
        public DivisionData divFrom { get { return this.fromDiv; } }
        [IgnoreDataMember]
        public List<DivisionData> divTo { get { return this.toDiv; } }
        [IgnoreDataMember]
        public UnitData from;
        [IgnoreDataMember]
        public List<UnitData> to;
        [IgnoreDataMember]
        public UnitData unitFrom { get { return this.from; } }
        [IgnoreDataMember]
        public List<UnitData> unitTo { get { return this.to; } }

        [DataMember]
        public int power;
        [DataMember]
        public int value;
        [DataMember]
        public string target;
        [DataMember]
        public int count;
        [DataMember]
        public int dominion;
        [DataMember]
        public int index;
        [DataMember]
        public bool execActive;

        /// <summary>
        /// NONINDEX means no assist division or unit; CheckAssistSkillExec branches on assistDiv
        /// being greater than it.
        /// </summary>
        [IgnoreDataMember]
        public int assistDiv = DataSetDef.NONINDEX;
        [IgnoreDataMember]
        public int assistUnit = DataSetDef.NONINDEX;

        [IgnoreDataMember]
        public string attribute;
        [IgnoreDataMember]
        public DOUBLE damage;

        public abstract void setInfo();
        public abstract List<string> execCalac();

        public BattleCalc btlCalc;
        public BattleExec btlExec;
        private GameObject btl;


        /// <summary>
        /// setInfo is an abstract call made from the base constructor, so the subclass override
        /// runs before the subclass constructor body has run.
        /// </summary>
        public SkillBase() {
            this.setInfo();
            this.InitExecActive();
        }
        /// <summary>
        /// The copy path does not call setInfo or InitExecActive, and Set does not copy execActive,
        /// so execActive stays at its default of false here.
        /// </summary>
        public SkillBase(SkillBase dat) {
            this.Set(dat);
        }


        /// <summary>
        /// Source and target unit and division objects are built with copy constructors and
        /// ListCopy rather than shared by reference; assistDiv, assistUnit, execActive and the
        /// cached battle objects are not copied.
        /// </summary>
        public void Set(SkillBase dat) {
            this.id = dat.id;
            this.type = dat.type;
            this.mode = dat.mode;
            this.timing = dat.timing;
            this.name = dat.name;
            this.hierarchy = dat.hierarchy;
            this.comment = dat.comment;
            this.fromDiv = new DivisionData(dat.fromDiv);
            this.toDiv = DataSetDef.ListCopy<DivisionData>(dat.toDiv);
            this.from = new UnitData(dat.unitFrom);
            this.to = DataSetDef.ListCopy<UnitData>(dat.to);
            this.power = dat.power;
            this.value = dat.value;
            this.count = dat.count;
            this.dominion = dat.dominion;
            this.index = dat.index;
            this.attribute = dat.attribute;
            this.target = dat.target;
            this.damage = dat.damage;
            return;
        }
        // FullSet
        public void setBase(DivisionData fd, List<DivisionData> td, UnitData f, List<UnitData> d) {
            this.SetDivs(fd, td);
            this.SetUnits(f, d);
        }
        /// <summary>
        /// A count of -1 or below leaves the existing count unchanged, as SetCount decides.
        /// </summary>
        public void setBase(DivisionData fd, List<DivisionData> td, UnitData f, List<UnitData> d, int c) {
            this.setBase(fd, td, f, d);
            this.SetCount(c);
        }
        public void setBase(DivisionData fd, List<DivisionData> td, UnitData f, List<UnitData> d, int c, int p) {
            this.setBase(fd, td, f, d);
            this.SetCount(c);
            this.SetPower(p);
        }
        public void setBase(DivisionData fd, List<DivisionData> td, UnitData f, List<UnitData> d, int c, int p, int v) {
            this.setBase(fd, td, f, d);
            this.SetCount(c);
            this.SetPower(p);
            this.SetValue(v);
        }


        /// <summary>
        /// Negative input is ignored; for example, c = -1 keeps count at 5, while c = 0 sets it to
        /// 0.
        /// </summary>
        public int SetCount(int c) {
            return this.count = ( c > -1 ) ? c : this.count ;
        }
        public string SetName(string nam) {
            return this.name = nam;
        }
        public int SetPower(int pow) {
            return this.power = pow;
        }
        public int SetValue(int val) {
            return this.value = val;
        }
        public void SetDivs(DivisionData fd, List<DivisionData> td) {
            this.fromDiv = ( fd != null ) ? fd : this.fromDiv ;
            // Dominion comes from the source division's enemy division and falls back to 0 when
            // either is missing, so it is reset to 0 even when fd is null.
            this.SetDominion( ( fd != null && fd.enemyDivision != null) ? fd.enemyDivision.dominion : 0 );
            this.toDiv = ( td != null ) ? td : this.toDiv ;
        }
        public void SetDominion(int dom) {
            this.dominion = dom;
        }
        public void SetUnits(UnitData fu, List<UnitData> tu) {
            this.from = ( fu != null ) ? fu : this.from ;
            // Index follows the new source unit and is kept only when no unit is given.
            this.index = ( fu != null ) ? this.unitFrom.index : this.index ;
            this.to = ( tu != null ) ? tu : this.to ;
        }
        public void SetMode(SkillMode md) {
            this.mode = md;
        }
        public void SetTiming(SkillTiming tm) {
            this.timing = tm;
        }
        public void SetAttribute(string atr) {
            this.attribute = atr;
        }
        public void SetTarget(string efftarget) {
            // DataSetDef.NULL acts as a "no change" value, so the previous target is kept.
            this.target = ( efftarget != DataSetDef.NULL ) ? efftarget : this.target ;
        }
        /// <summary>
        /// Counts below CHECKCOUNT drop by one, for example 3 to 2, with no lower bound, so 0
        /// becomes -1; at 1000 or more the count is set to 99999 and stays there on every later
        /// call.
        /// </summary>
        public int DecCount() {
            return ( this.count < SkillBase.CHECKCOUNT ) ? (this.count = this.count - 1) : (this.count = SkillBase.MAXCOUNT) ;
        }

        /// <summary>
        /// Checks run in a fixed order: ItemSkill mode wins over any type, then the type mapping
        /// applies, and Assist mode counts only when the type matched nothing. For example, mode
        /// Assist with type Passive3 gives Passive3, and type Ability0 with mode Skill gives
        /// Create.
        /// </summary>
        public SkillHierarchy Hierarchy {
            get {
                switch (this.mode) {
                    case SkillMode.ItemSkill:
                        return SkillHierarchy.ItemSkill;
                    default:
                        break;
                }
                switch (this.type) {
                    case SkillType.Active0:
                        return SkillHierarchy.Active0;
                    case SkillType.Active1:
                        return SkillHierarchy.Active1;
                    case SkillType.Active2:
                        return SkillHierarchy.Active2;
                    case SkillType.Active3:
                        return SkillHierarchy.Active3;
                    case SkillType.Active4:
                        return SkillHierarchy.Active4;
                    case SkillType.InitPassive:
                        return SkillHierarchy.InitPassive;
                    case SkillType.Passive0:
                        return SkillHierarchy.Passive0;
                    case SkillType.Passive1:
                        return SkillHierarchy.Passive1;
                    case SkillType.Passive2:
                        return SkillHierarchy.Passive2;
                    case SkillType.Passive3:
                        return SkillHierarchy.Passive3;
                    case SkillType.Passive4:
                        return SkillHierarchy.Passive4;
                    case SkillType.Passive5:
                        return SkillHierarchy.Passive5;
                    case SkillType.Passive6:
                        return SkillHierarchy.Passive6;
                    case SkillType.Passive7:
                        return SkillHierarchy.Passive7;
                    case SkillType.Passive8:
                        return SkillHierarchy.Passive8;
                    case SkillType.Passive9:
                        return SkillHierarchy.Passive9;
                    default:
                        break;
                }
                switch (this.mode) {
                    case SkillMode.Assist:
                        return SkillHierarchy.Assist;
                }

                return SkillHierarchy.Create;
            }
        }
        /// <summary>
        /// Returns false whatever usercost is.
        /// </summary>
        public bool CheckTacticsStart(int usercost) {
            return false;
        }
        public DOUBLE SetDamage(DOUBLE dam) {
            return this.damage = dam;
        }

        /// <summary>
        /// Casts dat to SkillSaveData, so any other type throws InvalidCastException, and passes
        /// this instance to its SBStrToSkillBase.
        /// </summary>
        public virtual void LoadSet(object dat) {
            ((SkillSaveData)dat).SBStrToSkillBase(this);
        }
        public virtual string GetTypeName() {
            return this.GetType().FullName;
        }
        public virtual List<string> Del() {
            return new List<string>();
        }
        /// <summary>
        /// The `as` cast yields null for calculators that are not UnitData, so the lookup runs but
        /// the attacker is not changed.
        /// </summary>
        public void GetBattleCalcObj(DataSet.ICalculator from) {
            this.GetBattleCalcObj(from as DataSet.UnitData);
        }
        public void GetBattleCalcObj(DataSet.UnitData from = null) {
            // GameObject.Find runs only while no object is cached in btl.
            GameObject gob = ( this.btl ?? GameObject.Find(DataSetDef.STR_BATTLECALC) );
            this.btl = gob;
            if (gob != null) {
                this.btlCalc = this.btlCalc ?? this.btl.GetComponent<BattleCalc>();
                // The attacker is set only for a unit with a real index; attDiv is 0 for dominion
                // 0 and 1 for any other value.
                if (from != null && from.index > DataSetDef.NONINDEX) {
                    this.btlCalc.att = from;
                    this.btlCalc.attDiv = ( from.dominion == 0 ) ? 0 : 1;
                }

                this.btlExec = this.btlExec ?? this.btl.GetComponent<BattleExec>();
            }
            else {
                // Without the battle object both references are cleared, so later uses of btlCalc
                // must handle null.
                this.btlCalc = null;
                this.btlExec = null;
            }
            return;
        }
        /// <summary>
        /// Every entry writes into toDiv and to by ref, so these lists may be replaced; only the
        /// first entry gets true. The method needs unitFrom and btlCalc set beforehand, and does
        /// nothing for a null or empty list.
        /// </summary>
        public void SetToBattleSelectTarget(List<BattleSelectTarget> bst) {
            if(bst != null && bst.Count > 0) {
                bst[0].SetToBattleSelectTarget(this.unitFrom.dominion, this.btlCalc.BTL_Player, this.btlCalc.BTL_Enemy, ref this.toDiv, ref this.to, true);
                for (int n = 1; n < bst.Count; n++) {
                    bst[n].SetToBattleSelectTarget(this.unitFrom.dominion, this.btlCalc.BTL_Player, this.btlCalc.BTL_Enemy, ref this.toDiv, ref this.to, false);
                }
            }
            return;
        }


        public void InitExecActive() {
            this.SetExecActive();
            return;
        }


        public bool SetExecActive() {
            return this.execActive = true;
        }
        public bool LockExecActive() {
            return this.execActive = false;
        }

        private string GetComment() {
            return this._comment;
        }

        // div assist 判定
        public bool CheckAssistSkillExec(bool assistSkillFlg, DivisionData myDiv) {
            this.GetBattleCalcObj(null);

            if( !assistSkillFlg ) {
                if (assistDiv > DataSetDef.NONINDEX) {
                    return this.btlCalc.CheckAssistSkillExec(this.dominion, myDiv, assistDiv);
                }
                else {
                    return true;
                }
            }
            else {
                if (assistDiv > DataSetDef.NONINDEX) {
                    return this.btlCalc.CheckAssistSkillExec(this.dominion, myDiv, assistDiv);
                }
                else {
                    return false;
                }
            }
        }
    }
}
