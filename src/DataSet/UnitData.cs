/*
 * Represents one unit instance as serialized per-unit state (indexes, level, HP, loyalty,
 * equipment, titles, skills) on top of a UnitDataSet template, which is found through _baseIndex
 * in unitDS. Most properties clamp their backing field on every read and store the clamped value
 * back, and template-backed ones copy the template's value again on each read. SetUnitDataSet
 * resets all state and then calls SetBaseSkill, which rebuilds the skill control in a fixed order
 * and recomputes status. Battle methods read the BattleSkillWork Calc fields that the skill system
 * fills, and chain into critical, parry, block, evade and damage-multiplier results. Division
 * membership is never stored; each read looks it up again through divisionD.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using DataSet;
using DG.Tweening;
using LightTable;
using UnityEngine;

namespace DataSet
{
    /// <summary>
    /// Only the private fields marked [DataMember] are serialized; every public property is
    /// [IgnoreDataMember] and computes or normalizes on access. unitDS, divisionD, gameD, itemDS,
    /// itemDC, titleDS and geographDS are not declared in this class; it uses them as shared lookup
    /// collections.
    /// </summary>
    [DataContract()]
    public class UnitData : DataSetBase, ICalculator
    {
        #region ■ メンバ変数

        /// <summary> UnitDataSetのインデックス </summary>
        [DataMember]
        private int _baseIndex;

        /// <summary> インデックス </summary>
        [DataMember]
        private int _index;

        /// <summary> 元になったID s:12:345 => s:12 </summary>
        [DataMember]
        private string _id;

        /// <summary> ユニークな名前（ランダムで作るもの） </summary>
        [DataMember]
        private string _unique;

        /// <summary> 兵士の場合、武将が親要素 </summary>
        [DataMember]
        private int _parent;

        /// <summary> お気に入りか否か </summary>
        [DataMember]
        private bool _favorite;

        /// <summary> 武将登用、兵士配属済みか否か </summary>
        [DataMember]
        private bool _barracks;

        /// <summary>
        /// 　元になったUnitDataSet
        /// </summary>
        [IgnoreDataMember]
        public UnitDataSet unitDatas
        {
            get
            {
                // The result is null when _baseIndex is not above NONINDEX, when unitDS is
                // missing, or when the index is past its end. Properties such as id, cost, job,
                // pay, tribe and category dereference this result without a check, so they need
                // _baseIndex to name a loaded entry.
                return (_baseIndex > DataSetDef.NONINDEX && unitDS != null && _baseIndex < unitDS.Count) ? unitDS[_baseIndex] : null;
            }
        }

        /// <summary>
        /// UnitDataSetのインデックス
        /// </summary>
        [IgnoreDataMember]
        public int baseIndex
        {
            // Reading the property clamps _baseIndex into [NONINDEX, MAXINDEX] and writes it back,
            // so serialized values are normalized the first time they are read. There is no
            // setter; only SetUnitDataSet and Set assign the field.
            get { return _baseIndex = Math.Min(DataSetDef.MAXINDEX, Math.Max(DataSetDef.NONINDEX, _baseIndex)); }
        }

        /// <summary>
        /// インデックス
        /// </summary>
        [IgnoreDataMember]
        public int index
        {
            // Same clamp as baseIndex. _index is this unit's own slot, which differs from
            // _baseIndex when SetUnitDataSet is given an explicit unitIndex; DelSkill keys and
            // GetStandby's division lookup use it.
            get { return _index = Math.Min(DataSetDef.MAXINDEX, Math.Max(DataSetDef.NONINDEX, _index)); }
        }

        /// <summary>
        /// 元になったID s:12:345 => s:12
        /// </summary>
        [IgnoreDataMember]
        public string id
        {
            // Each read overwrites _id with the template's id, so a value given to the setter only
            // lasts until the next read.
            get { return _id = unitDatas.id; }
            set { _id = value; }
        }

        /// <summary>
        /// ユニークな名前（ランダムで作るもの）
        /// </summary>
        [IgnoreDataMember]
        public string unique
        {
            // When the template's category equals the first entry of STR_UNITDATASET_CATEGORY, the
            // template name replaces _unique on every read. Otherwise a null _unique becomes
            // DataSetDef.NULL, and any other string is passed through CheckStr.
            get { return _unique = unitDatas.category == DataSetDef.STR_UNITDATASET_CATEGORY[0] ? unitDatas.name : (_unique == null ? DataSetDef.NULL : DataSetDef.CheckStr(_unique)); }
            set { _unique = value; }
        }

        /// <summary>
        /// 兵士の場合、武将が親要素
        /// </summary>
        [IgnoreDataMember]
        public int parent
        {
            // The setter stores the raw value, and the getter clamps it to [NONINDEX,
            // MAX_UNITDATA_PARENT] and writes it back, so an out-of-range value is corrected on
            // the next read.
            get { return _parent = Math.Min(DataSetDef.MAX_UNITDATA_PARENT, Math.Max(DataSetDef.NONINDEX, _parent)); }
            set { _parent = value; }
        }

        /// <summary>
        /// お気に入りか否か
        /// </summary>
        [IgnoreDataMember]
        public bool favorite
        {
            get { return _favorite; }
            set { _favorite = value; }
        }

        /// <summary>
        /// 武将登用、兵士配属済みか
        /// </summary>
        [IgnoreDataMember]
        public bool barracks
        {
            get { return _barracks; }
            set { _barracks = value; }
        }

        /// <summary>
        /// 配属師団.index
        /// </summary>
        [IgnoreDataMember]
        public int division {
            get {
                // DIVISION queries divisionD on each access. A unit that is in no division reports
                // NONINDEX here and also in location and dominion.
                DivisionData dd = this.DIVISION;
                return dd == null ? DataSetDef.NONINDEX : dd.index;
            }
        }

        /// <summary>
        /// 所属師団での位置
        /// </summary>
        [IgnoreDataMember]
        public int location
        {
            get
            {
                DivisionData dd = this.DIVISION;
                // The slot position comes from the division itself through GetUnitLocation(this),
                // not from any field on the unit.
                return dd == null ? DataSetDef.NONINDEX : dd.GetUnitLocation(this);
            }
        }

        /// <summary>
        /// 所属師団の陣営
        /// </summary>
        [IgnoreDataMember]
        public int dominion
        {
            get
            {
                DivisionData dd = this.DIVISION;
                // PLAYER, ENEMY and DOMINIONS all depend on this value, so a unit's side changes
                // as soon as its division changes.
                return dd == null ? DataSetDef.NONINDEX : dd.dominion;
            }
        }

        /// <summary>
        /// 所属師団が行動可能か否か
        /// </summary>
        [IgnoreDataMember]
        public bool divisionEnable
        {
            get
            {
                DivisionData dd = this.DIVISION;
                // A unit that is not in any division counts as able to act.
                return dd == null ? true : dd.enable;
            }
        }

        /// <summary>
        /// カテゴリ
        /// </summary>
        [IgnoreDataMember]
        public int category
        {
            // The value is the position of the template's category string in
            // STR_UNITDATASET_CATEGORY, which is -1 when nothing matches. The setter's value is
            // replaced on the next read. ForcedReject checks this index with category > 0.
            get { return _category = DataSetDef.STR_UNITDATASET_CATEGORY.FindIndex(a => a == this.unitDatas.category); }
            set { _category = value; }
        }

        /// <summary>
        ///　成長系
        /// </summary>
        [IgnoreDataMember]
        public LevelData levelData
        {
            // Created lazily so that deserialized data with no level block still returns an
            // object.
            get { return _levelData = _levelData ?? new LevelData(); }
            set { _levelData = value; }
        }

        /// <summary>
        /// 　雇う時の金額
        /// </summary>
        [IgnoreDataMember]
        public int cost
        {
            // There is no setter: cost always mirrors the template, and Set and SetUnitDataSet
            // copy it from there.
            get { return _cost = unitDatas.cost; }
        }

        /// <summary>
        /// 　職業
        /// </summary>
        [IgnoreDataMember]
        public int job
        {
            // As with cost, a stored job is overwritten by the template's job on the next read, so
            // BTL_JobCorrect always uses the template value.
            get { return _job = unitDatas.job; }
            set { _job = value; }
        }

        /// <summary>
        /// 　報酬
        /// </summary>
        [IgnoreDataMember]
        public int pay
        {
            get { return _pay = unitDatas.pay; }
            set { _pay = value; }
        }

        /// <summary>
        /// 神格
        /// </summary>
        [IgnoreDataMember]
        public List<int> divine
        {
            get
            {
                // DataSetDef.SetList receives the expected count UNITDATA_DIVINE and the fill
                // value MIN_DIVINE before the elements are clamped below.
                _divine = DataSetDef.SetList<int>(_divine, DataSetDef.UNITDATA_DIVINE, DataSetDef.MIN_DIVINE);
                for (int i = 0; i < _divine.Count; i++)
                {
                    // Elements are clamped in place in the backing list that is returned. Callers
                    // that write divine[i], as ChangeDivine does, therefore change the stored
                    // state directly.
                    _divine[i] = Math.Min(DataSetDef.MAX_DIVINE, Math.Max(DataSetDef.MIN_DIVINE, _divine[i]));
                }
                return _divine;
            }
            set { _divine = value; }
        }

        /// <summary>
        /// ステータス　POW・DEF・SPD・WIS
        /// </summary>
        [IgnoreDataMember]
        public AbilityData status
        {
            get
            {
                // The shared AbilityData instance is clamped in place. The lower bounds are the
                // INIT_ABILITYDATA values. Battle code that writes status.def (critical and
                // I016/I018 handling) has its result clamped on the next read of DEF.
                _status = _status ?? new AbilityData();
                _status.pow = Math.Min(DataSetDef.MAX_ABILITYDATA_POW, Math.Max(DataSetDef.INIT_ABILITYDATA_POW, _status.pow));
                _status.def = Math.Min(DataSetDef.MAX_ABILITYDATA_DEF, Math.Max(DataSetDef.INIT_ABILITYDATA_DEF, _status.def));
                _status.spd = Math.Min(DataSetDef.MAX_ABILITYDATA_SPD, Math.Max(DataSetDef.INIT_ABILITYDATA_SPD, _status.spd));
                _status.wis = Math.Min(DataSetDef.MAX_ABILITYDATA_WIS, Math.Max(DataSetDef.INIT_ABILITYDATA_WIS, _status.wis));
                return _status;
            }
            set { _status = value; }
        }

        /// <summary>
        /// hp,mp,btl
        /// </summary>
        [IgnoreDataMember]
        public HPMPBTL hp
        {
            get
            {
                _hp = _hp ?? new HPMPBTL();
                // Every read resets the maximum to CALCMAXHP, so max HP follows the current level
                // and the template HP without any explicit refresh.
                _hp.SetMax(CALCMAXHP);
                return _hp;
            }
            set { _hp = value; }
        }

        /// <summary>
        /// ランキング系
        /// </summary>
        [IgnoreDataMember]
        public RankingData ranking
        {
            get { return _ranking = _ranking ?? new RankingData(); }
            set { _ranking = value; }
        }

        /// <summary>
        /// 忠誠値
        /// </summary>
        [IgnoreDataMember]
        public int loyalty
        {
            // CalcLoyalty uses this.loyalty +=, so the sum goes in raw through the setter and is
            // clamped to [MIN_UNITDATA_LOYALTY, MAX_UNITDATA_LOYALTY] when read.
            get { return _loyalty = Math.Min(DataSetDef.MAX_UNITDATA_LOYALTY, Math.Max(DataSetDef.MIN_UNITDATA_LOYALTY, _loyalty)); }
            set { _loyalty = value; }
        }

        /// <summary>
        /// 武功
        /// </summary>
        [IgnoreDataMember]
        public int valor
        {
            // There is no setter. SetValor and CalcFeatsOfArms write _valor directly, and this
            // getter clamps the result.
            get { return _valor = Math.Min(DataSetDef.MAX_UNITDATA_VALOR, Math.Max(DataSetDef.MIN_UNITDATA_VALOR, _valor)); }
        }

        /// <summary>
        /// 種族
        /// </summary>
        [IgnoreDataMember]
        public string tribe
        {
            // The tribe is taken again from the template on every read and normalized against
            // STR_TRIBE, so the setter has no lasting effect.
            get { return _tribe = unitDatas.tribe.NTCheckStr(DataSetDef.STR_TRIBE); }
            set { _tribe = value; }
        }

        /// <summary>
        /// 特攻
        /// </summary>
        [IgnoreDataMember]
        public string special
        {
            // Unlike tribe, this reads the stored _special and does not write the normalized value
            // back. AddTitleSpecial sets _special to the template special followed by up to two
            // title specials.
            get { return _special.NTCheckStr(DataSetDef.STR_SPECIAL); }
            set { _special = value; }
        }

        /// <summary>
        /// 勲功
        /// </summary>
        [IgnoreDataMember]
        public int assess
        {
            // Clamped to [MIN_UNITDATA_ASSESS, MAX_UNITDATA_ASSESS] on read and stored back.
            get { return _assess = Math.Min(DataSetDef.MAX_UNITDATA_ASSESS, Math.Max(DataSetDef.MIN_UNITDATA_ASSESS, _assess)); }
            set { _assess = value; }
        }

        /// <summary>
        /// 規模
        /// </summary>
        [IgnoreDataMember]
        public int magnitude
        {
            // Clamped to [MIN_UNITDATA_MAGNITUDE, MAX_UNITDATA_MAGNITUDE] on read; SetSwitch
            // copies this value between units.
            get { return _magnitude = Math.Min(DataSetDef.MAX_UNITDATA_MAGNITUDE, Math.Max(DataSetDef.MIN_UNITDATA_MAGNITUDE, _magnitude)); }
            set { _magnitude = value; }
        }

        /// <summary>
        /// アイテム装備スキル
        /// </summary>
        [IgnoreDataMember]
        public List<SkillData> skillItem
        {
            // SetSkillEquip writes two entries per equip slot, at idx * 2 + attach index, so this
            // list's length has to cover twice the number of equip slots.
            get { return _skillItem = DataSetDef.SetList<SkillData>(_skillItem, DataSetDef.UNITDATA_SKILLITEM); }
            set { _skillItem = value; }
        }

        /// <summary>
        /// 兵器
        /// </summary>
        [IgnoreDataMember]
        public List<EquipData> equips
        {
            // Normalized against UNITDATA_EQUIPS. SetSwitch and the log output in RemoveEquipAll
            // read slots 0 to 2.
            get { return _equips = DataSetDef.SetList<EquipData>(_equips, DataSetDef.UNITDATA_EQUIPS); }
            set { _equips = value; }
        }

        /// <summary>
        /// スキル称号
        /// </summary>
        [IgnoreDataMember]
        public List<SkillData> skillTitle
        {
            get { return _skillTitle = DataSetDef.SetList<SkillData>(_skillTitle, DataSetDef.UNITDATA_SKILLTITLE); }
            set { _skillTitle = value; }
        }

        /// <summary>
        /// 称号
        /// </summary>
        [IgnoreDataMember]
        public List<TitleData> titles
        {
            // Slot order matters: AddTitleSpecial and ChangeDivine use only slots 0 and 1, and
            // skillTitle[idx] holds the attach skill for titles[idx].
            get { return _titles = DataSetDef.SetList<TitleData>(_titles, DataSetDef.UNITDATA_TITLES); }
            set { _titles = value; }
        }

        /// <summary>
        /// カテゴリ
        /// </summary>
        [DataMember]
        private int _category;

        /// <summary>
        ///　成長系
        /// </summary>
        [DataMember]
        private LevelData _levelData;

        /// <summary>
        /// 　雇う時の金額
        /// </summary>
        [DataMember]
        private int _cost;

        /// <summary>
        /// 　職業
        /// </summary>
        [DataMember]
        private int _job;

        /// <summary>
        /// 　報酬
        /// </summary>
        [DataMember]
        private int _pay;

        /// <summary>
        /// 神格
        /// </summary>
        [DataMember]
        private List<int> _divine;

        /// <summary>
        /// あまり操作しない値はまとめちゃう
        ///　0:POW  1:DEF   2:SPD   3:WIS
        /// </summary>
        [DataMember] private AbilityData _status;

        /// <summary>
        /// hp,mp,btl
        /// </summary>
        [DataMember] private HPMPBTL _hp;

        /// <summary>
        /// ランキング系(勝：負：撤退：大勝：完勝)
        /// </summary>
        [DataMember] private RankingData _ranking;

        /// <summary>
        ///　武将の忠誠値
        /// </summary>
        [DataMember]
        private int _loyalty;

        /// <summary>
        /// いわゆる武功
        /// </summary>
        [DataMember]
        private int _valor;

        /// <summary>
        /// 種族
        /// </summary>
        [DataMember]
        private string _tribe;

        /// <summary>
        /// 　特攻
        /// </summary>
        [DataMember]
        private string _special;

        /// <summary>
        /// 　勲功
        /// </summary>
        [DataMember]
        private int _assess;

        /// <summary>
        /// 規模
        /// </summary>
        [DataMember]
        private int _magnitude;

        /// <summary> スクリプト </summary>
        [IgnoreDataMember]
        public List<string> script
        {
            // With no template, a new list of UNITDATASET_SCRIPT entries, each DataSetDef.NULL, is
            // built on every call. GetInfoScript indexes this list from 0 to 4.
            get { return unitDatas == null ? DataSetDef.SetInitialize<string>(DataSetDef.UNITDATASET_SCRIPT, DataSetDef.NULL) : unitDatas.script; }
        }

        /// <summary> 攻撃台詞 </summary>
        [IgnoreDataMember]
        public List<string> attack
        {
            // Same fallback pattern as script: a fresh placeholder list when the template cannot
            // be resolved, otherwise the template's own list.
            get { return unitDatas == null ? DataSetDef.SetInitialize<string>(DataSetDef.UNITDATASET_ATTACK, DataSetDef.NULL) : unitDatas.attack; }
        }

        /// <summary> 勝利台詞 </summary>
        [IgnoreDataMember]
        public List<string> winComm
        {
            get { return unitDatas == null ? DataSetDef.SetInitialize<string>(DataSetDef.UNITDATASET_WINCOMM, DataSetDef.NULL) : unitDatas.winComm; }
        }

        /// <summary> 武将紹介コメント </summary>
        [IgnoreDataMember]
        public string comment
        {
            get { return unitDatas == null ? DataSetDef.NULL : unitDatas.comment; }
        }

        /// <summary>
        /// アイテム装備スキル
        /// </summary>
        [DataMember] private List<SkillData> _skillItem;

        /// <summary>
        /// 兵器
        /// </summary>
        [DataMember] private List<EquipData> _equips;

        /// <summary>
        /// スキル称号
        /// </summary>
        [DataMember] private List<SkillData> _skillTitle;

        /// <summary>
        /// 称号
        /// </summary>
        [DataMember] private List<TitleData> _titles;

        /// <summary> 陣形（フィールドスキル）</summary>
        [IgnoreDataMember]
        public List<SkillData> movement
        {
            // With no template, the fallback holds default SkillData entries. GetLandType and
            // GetSkillNames read unitDatas.movement directly and do not use this fallback.
            get { return unitDatas == null ? DataSetDef.SetInitialize<SkillData>(DataSetDef.UNITDATASET_MOVEMENT) : unitDatas.movement; }
        }

        /// <summary> 副官 </summary>
        [IgnoreDataMember]
        public List<SkillData> assist
        {
            get { return unitDatas == null ? DataSetDef.SetInitialize<SkillData>(DataSetDef.UNITDATASET_ASSIST) : unitDatas.assist; }
        }

        /// <summary> 戦術 </summary>
        [IgnoreDataMember]
        public List<TacticsData> tactics
        {
            get { return unitDatas == null ? DataSetDef.SetInitialize<TacticsData>(DataSetDef.UNITDATASET_TACTICS) : unitDatas.tactics; }
        }

        /// <summary>
        /// スキル
        /// </summary>
        [DataMember] private SkillConfig.SkillDataControl _skills;

        /// <summary>
        /// スキル保存（主に戦闘前と戦争開始前に適応し、他画面で変更しておくいつでもスキルリセット可能にする）
        /// </summary>
        [DataMember] private List<int> _savedSkill;

        /// <summary>
        /// 待機・出陣状態　0:通常　1:出陣　2:回復　3:負傷・治療
        /// </summary>
        [DataMember] private int _standby;

        /// <summary>
        /// 雇用状態　0:フリー 1:解雇 2:雇用
        /// </summary>
        [DataMember] private int _release;

        /// <summary>
        /// 継承ボーナス　ランキングデータの整数値割る10
        /// </summary>
        [DataMember] private int _motherBonus;

        /// <summary>
        /// 登用仕事
        /// </summary>
        [DataMember] private int _employ;

        /// <summary>
        /// 敵続行判定
        /// </summary>
        [DataMember] private bool _EnemyDivision;

        /// <summary>
        /// スキル
        /// </summary>
        [IgnoreDataMember]
        public SkillConfig.SkillDataControl skills
        {
            // Created lazily; SetBaseSkill clears and refills this object instead of replacing it.
            get { return _skills = _skills ?? new SkillConfig.SkillDataControl(); }
            set { _skills = value; }
        }

        /// <summary>
        /// スキル保存（主に戦闘前と戦争開始前に適応し、他画面で変更しておくいつでもスキルリセット可能にする）
        /// </summary>
        [IgnoreDataMember]
        public List<int> savedSkill
        {
            get { return _savedSkill = _savedSkill ?? new List<int>(); }
            set { _savedSkill = value; }
        }

        /// <summary>
        /// 待機・出陣状態　0:通常　1:出陣　2:回復　3:負傷・治療
        /// </summary>
        [IgnoreDataMember]
        public int standby
        {
            get
            {
                // Clamped to [MIN_STANDBY, MAX_STANDBY]. IsStandBy reads the raw field instead,
                // and GetStandby computes the state from the division rather than from this field.
                return _standby = Math.Min(DataSetDef.MAX_STANDBY, Math.Max(DataSetDef.MIN_STANDBY, _standby));
            }
            set { _standby = value; }
        }

        /// <summary>
        /// 雇用状態　0:フリー 1:解雇 2:雇用
        /// </summary>
        [IgnoreDataMember]
        public int release
        {
            get
            {
                // Clamped to [MIN_RELEASE, MAX_RELEASE] on read; SetRelease stores its argument
                // raw through the setter.
                return _release = Math.Min(DataSetDef.MAX_RELEASE, Math.Max(DataSetDef.MIN_RELEASE, _release));
            }
            set { _release = value; }
        }

        /// <summary>
        /// 継承ボーナス　ランキングデータの整数値割る10
        /// </summary>
        [IgnoreDataMember]
        public int motherBonus
        {
            get { return _motherBonus; }
            set { _motherBonus = value; }
        }

        /// <summary>
        /// 登用仕事
        /// </summary>
        [IgnoreDataMember]
        public int employ
        {
            get { return _employ; }
            set { _employ = value; }
        }

        /// <summary>
        /// 敵続行判定
        /// </summary>
        [IgnoreDataMember]
        public bool EnemyDivision
        {
            get { return _EnemyDivision; }
            set { _EnemyDivision = value; }
        }

        /// <summary>
        /// 戦闘計算用（数値にまとめる）
        /// </summary>
        [IgnoreDataMember] private BattleSkillWork _work;

        /// <summary>
        /// 戦闘計算用（数値にまとめる）
        /// </summary>
        [IgnoreDataMember]
        public BattleSkillWork work
        {
            // _work is [IgnoreDataMember], so it is null after deserialization, and the first
            // access creates an empty BattleSkillWork.
            get { return _work = _work ?? new BattleSkillWork(); }
            set { _work = value; }
        }

        /// <summary>
        /// 　連携強度（プレイヤー陣営とエネミー陣営で値が変わるため）
        /// </summary>
        [IgnoreDataMember]
        public AbilityBase strength
        {
            get
            {
                // Enemy units read five consecutive STRENGTH_ENEMY entries starting at difficulty
                // * 5; difficulty 2, for example, reads indices 10 to 14. Player units use
                // STRENGTH_PLAYER for all five values.
                return !PLAYER
                    ? new AbilityBase(ExtraConstants.STRENGTH_ENEMY[gameD.difficulty * 5 + 0],
                    ExtraConstants.STRENGTH_ENEMY[gameD.difficulty * 5 + 1],
                    ExtraConstants.STRENGTH_ENEMY[gameD.difficulty * 5 + 2],
                    ExtraConstants.STRENGTH_ENEMY[gameD.difficulty * 5 + 3],
                    ExtraConstants.STRENGTH_ENEMY[gameD.difficulty * 5 + 4])
                    : new AbilityBase(ExtraConstants.STRENGTH_PLAYER,
                                    ExtraConstants.STRENGTH_PLAYER,
                                    ExtraConstants.STRENGTH_PLAYER,
                                    ExtraConstants.STRENGTH_PLAYER,
                                    ExtraConstants.STRENGTH_PLAYER);
            }
        }

        /// <summary>
        /// 　連携規模
        /// </summary>
        [IgnoreDataMember]
        public AbilityBase strengthMagnitude
        {
            get
            {
                // Same layout as strength, but the entries are fractional: each is multiplied by
                // 100 and truncated, so 0.125 becomes 12.
                return !PLAYER
                    ? new AbilityBase((int)(ExtraConstants.STRENGTHMAGNITUD_ENEMY[gameD.difficulty * 5 + 0] * 100d),
                    (int)(ExtraConstants.STRENGTHMAGNITUD_ENEMY[gameD.difficulty * 5 + 1] * 100d),
                    (int)(ExtraConstants.STRENGTHMAGNITUD_ENEMY[gameD.difficulty * 5 + 2] * 100d),
                    (int)(ExtraConstants.STRENGTHMAGNITUD_ENEMY[gameD.difficulty * 5 + 3] * 100d),
                    (int)(ExtraConstants.STRENGTHMAGNITUD_ENEMY[gameD.difficulty * 5 + 4] * 100d))
                    : new AbilityBase((int)(ExtraConstants.STRENGTHMAGNITUDE_PLAYER * 100d),
                                    (int)(ExtraConstants.STRENGTHMAGNITUDE_PLAYER * 100d),
                                    (int)(ExtraConstants.STRENGTHMAGNITUDE_PLAYER * 100d),
                                    (int)(ExtraConstants.STRENGTHMAGNITUDE_PLAYER * 100d),
                                    (int)(ExtraConstants.STRENGTHMAGNITUDE_PLAYER * 100d));
            }
        }

        /// <summary>
        /// 画像1・アイコン用
        /// </summary>
        [IgnoreDataMember]
        public List<string> image1
        {
            // Reads the template without a null check, like TYPE, POLICY and ALIGNMENT.
            get { return this.unitDatas.image1; }
        }

        /// <summary>
        ///　兵か武将かを返します
        /// </summary>
        [IgnoreDataMember]
        public string TYPE
        {
            get { return this.unitDatas.type; }
        }

        /// <summary>
        /// 戦闘計算用（数値にまとめる）
        /// </summary>
        [IgnoreDataMember]
        private AbilityData _statusBase;

        /// <summary>
        /// 戦闘計算用（数値にまとめる）
        /// </summary>
        [IgnoreDataMember]
        public AbilityData statusBase
        {
            // Not serialized and created lazily; it is empty after every load.
            get { return _statusBase = _statusBase ?? new AbilityData(); }
            set { _statusBase = value; }
        }

        /// <summary>
        /// 待機・出陣状態が通常以外か
        /// </summary>
        [IgnoreDataMember]
        public bool IsStandBy
        {
            get
            {
                // Compares the raw _standby field with 0, so a stored value outside the clamp
                // range still counts as not normal.
                return _standby != 0;
            }
        }

        /// <summary>
        /// 　係数用
        /// </summary>
        [IgnoreDataMember] public int CoeffBalance
        {
            get
            {
                // A fixed 100 that does not depend on any state of the unit.
                return 100;
            }
        }

        /// <summary>
        /// 　POWステータス
        /// </summary>
        [IgnoreDataMember]
        public int POW
        {
           // Goes through status, so it returns the clamped value, including any battle-time
           // change to status.pow.
           get { return status.pow; }
        }


        /// <summary>
        /// 　DEFステータス
        /// </summary>
        [IgnoreDataMember]
        public int DEF
        {
            get { return status.def; }
        }


        /// <summary>
        /// 　SPDステータス
        /// </summary>
        [IgnoreDataMember]
        public int SPD
        {
            get { return status.spd; }
        }


        /// <summary>
        ///　WISステータス
        /// </summary>
        [IgnoreDataMember]
        public int WIS
        {
            get { return status.wis; }
        }


        /// <summary>
        /// 　現在のHP
        /// </summary>
        [IgnoreDataMember]
        public int HP
        {
            get
            {
                // Goes through the hp getter, which refreshes the maximum from CALCMAXHP before
                // the current value is read.
                return hp.now;
            }
        }

        /// <summary>
        /// 　最大HP
        /// </summary>
        [IgnoreDataMember]
        public int MAXHP
        {
            get { return hp.max; }
        }

        /// <summary>
        ///　戦闘最大HP
        /// </summary>
        [IgnoreDataMember]
        public int MAXHPBATTLE
        {
            get { return hp.battleMax; }
        }

        /// <summary>
        /// 　ステータス内の値群
        /// </summary>
        [IgnoreDataMember]
        public List<int> STATUS
        {
            get
            {
                // The order is fixed as POW, DEF, SPD, WIS, MAXHP, HP. Callers of GetStatus,
                // GetStatusRefresh and CalcStatus rely on these positions.
                List<int> retList = new List<int>();
                retList.Add(this.POW);
                retList.Add(this.DEF);
                retList.Add(this.SPD);
                retList.Add(this.WIS);
                retList.Add(this.MAXHP);
                retList.Add(this.HP);
                return retList;
            }
        }


        /// <summary>
        /// 　計算用の最大HP
        /// </summary>
        [IgnoreDataMember]
        public int CALCMAXHP
        {
            get
            {
                // Each level above 1 adds 25% of the template HP. At level 5 with template HP 40
                // this gives 1 + 4 * 0.25 = 2.0, then 80, which is clamped to [MIN_HP, MAX_HP].
                DOUBLE multi = (1.0 + (LEVEL - 1) * 0.25);
                multi *= unitDatas.HP;
                return Math.Min(DataSetDef.MAX_HP, Math.Max(DataSetDef.MIN_HP, (int)multi));
            }
        }

        /// <summary>
        /// 　死亡判定
        /// </summary>
        [IgnoreDataMember]
        public bool DEATH
        {
            get { return this.hp.Death; }
        }


        /// <summary>
        /// 　戦力
        /// </summary>
        [IgnoreDataMember]
        public int UNITFORCE
        {
            // Current HP times current DEF; 80 HP and 12 DEF give 960. Both reads include any
            // battle-time changes.
            get { return this.HP * this.DEF; }
        }


        /// <summary>
        /// 　小数点以下の経験値
        /// </summary>
        [IgnoreDataMember]
        public DOUBLE EXPLEVE
        {
            // NowExpPer is divided by RATE1000 to give the fraction of progress toward the next
            // level.
            get { return (DOUBLE)levelData.NowExpPer() / (double)DataSetDef.RATE1000; }
        }


        /// <summary>
        /// 　最大レベル
        /// </summary>
        [IgnoreDataMember]
        public int MAXLEVEL
        {
            get { return this.levelData.MaxLevel; }
        }

        /// <summary>
        /// 　現在のレベル
        /// </summary>
        [IgnoreDataMember]
        public int LEVEL
        {
           
            get { return levelData.level; }
        }


        /// <summary>
        /// 　政策順位
        /// </summary>
        [IgnoreDataMember]
        public int POLICY
        {
            get { return this.unitDatas.policy; }
        }


        /// <summary>
        /// 　陣営
        /// </summary>
        [IgnoreDataMember]
        public int ALIGNMENT
        {
            get { return this.unitDatas.alignment; }
        }


        /// <summary>
        /// 　夜行性
        /// </summary>
        [IgnoreDataMember]
        public bool NIGHT
        {
            get
            {
                // True when the tribe string contains STR_TRIBE[19] at least once.
                if (tribe.NTCountStr(DataSetDef.STR_TRIBE[19]) > 0) return true;
                return false;
            }
        }


        /// <summary>
        /// 　リーダーか
        /// </summary>
        [IgnoreDataMember]
        public bool LEADER
        {
            get
            {
                // Dereferences DIVISION and its LEADER without a check, so it may only be called
                // for a unit that belongs to a division.
                if (this.DIVISION.LEADER.index != index) return false;
                return true;
            }
        }


        /// <summary>
        /// 師団データを返します
        /// </summary>
        [IgnoreDataMember]
        public DivisionData DIVISION
        {
            // Not cached; each use of division, location, dominion, divisionEnable, LEADER or
            // PLAYER performs a new lookup.
            get { return divisionD.GetDivisionData(this); }
        }


        /// <summary>
        /// 　ドミニオンの識別用
        /// </summary>
        [IgnoreDataMember]
        public int DOMINIONS
        {
            // 0 for the player side and 1 for the enemy side, the same slot order that
            // BTL_GetDamage uses for divisionF.
            get { return PLAYER ? 0 : 1; }
        }


        /// <summary>
        /// 　プレイヤー側の師団かを返します
        /// true＝プレイヤー
        /// false＝エネミー
        /// </summary>
        [IgnoreDataMember]

        public bool PLAYER
        {
            get
            {
                // Any dominion at or below 自軍勢力 counts as the player side, including the NONINDEX
                // returned for units with no division.
                if (this.dominion > (int)DataSetDef.ENUM_DOMINION.自軍勢力) return false;
                return true;
            }
        }

        /// <summary>
        /// 　エネミー側の師団かを返します
        /// false＝プレイヤー
        /// true＝エネミー
        /// </summary>
        [IgnoreDataMember]
        public bool ENEMY
        {
            get
            {
                // The exact complement of PLAYER.
                if (this.dominion <= (int)DataSetDef.ENUM_DOMINION.自軍勢力) return false;
                return true;
            }
        }



        #endregion ■ メンバ変数

        #region ■ メソッド
        #region ● セット系

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UnitData()
        {
            // _baseIndex stays NONINDEX, so unitDatas is null. Template-backed properties such as
            // id, cost and category need SetUnitDataSet or Set first.
            _index = DataSetDef.NONINDEX;
            _baseIndex = DataSetDef.NONINDEX;

            _id = DataSetDef.NULL;
            _unique = DataSetDef.NULL;
            _parent = DataSetDef.NONINDEX;
            _barracks = false;
            _favorite = false;

            _category = DataSetDef.MIN_UNITDATA_CATEGORY;
            _levelData = new LevelData();
            _cost = DataSetDef.MIN_UNITDATA_COST;
            _job = DataSetDef.MIN_JOB;
            _pay = DataSetDef.MIN_PAY;

            // The divine list starts at UNITDATA_DIVINE entries, each MIN_DIVINE. ChangeDivine
            // later writes slots 0 and 1.
            _divine = DataSetDef.SetInitialize<int>(DataSetDef.UNITDATA_DIVINE, DataSetDef.MIN_DIVINE);

            _status = new AbilityData();

            _hp = new HPMPBTL();

            _ranking = new RankingData();

            _loyalty = DataSetDef.INIT_UNITDATA_LOYALTY;
            _valor = DataSetDef.INIT_UNITDATA_VALOR;
            _tribe = DataSetDef.NULL;
            _special = DataSetDef.NULL;
            _assess = DataSetDef.MIN_UNITDATA_ASSESS;
            _magnitude = DataSetDef.INIT_UNITDATA_MAGNITUDE;

            _skillItem = DataSetDef.SetInitialize<SkillData>(DataSetDef.UNITDATA_SKILLITEM);
            _equips = DataSetDef.SetInitialize<EquipData>(DataSetDef.UNITDATA_EQUIPS);
            _skillTitle = DataSetDef.SetInitialize<SkillData>(DataSetDef.UNITDATA_SKILLTITLE);
            _titles = DataSetDef.SetInitialize<TitleData>(DataSetDef.UNITDATA_TITLES);

            _skills = new SkillConfig.SkillDataControl();
            _savedSkill = new List<int>();
            _standby = DataSetDef.MIN_STANDBY;
            _release = DataSetDef.MIN_RELEASE;
            _motherBonus = 0;
            _employ = DataSetDef.INIT_EMPLOY;

            _EnemyDivision = false;
            _work = new BattleSkillWork();
        }


        /// <summary>
        /// コピー
        /// </summary>
        public UnitData(UnitData dat)
        {
            // The copy goes entirely through Set, so the source must have a resolvable template.
            Set(dat);
        }

        /// <summary>
        /// コピー
        /// </summary>
        public void Set(UnitData dat)
        {
            // Most values are read through the source's public getters, so they arrive clamped,
            // and id, cost, job, pay and category come from the template rather than from the
            // source's stored fields.
            _index = dat.index;
            _baseIndex = dat.baseIndex;
            _id = dat.id;
            _unique = dat.unique;
            _parent = dat.parent;
            _barracks = dat.barracks;
            _favorite = dat._favorite;
            _category = dat.category;
            // Nested objects (level, HP, ranking, skills, work) are built as new instances from
            // the source's instances rather than assigned by reference.
            _levelData = new LevelData(dat.levelData);
            _cost = dat.cost;
            _job = dat.job;
            _pay = dat.pay;

            _divine = DataSetDef.ListCopy<int>(dat.divine);

            // Built from the clamped POW to WIS of the source, so any out-of-range stored stat is
            // normalized in the copy.
            _status = new AbilityData(dat.POW, dat.DEF, dat.SPD, dat.WIS);
            _hp = new HPMPBTL(dat.hp);

            _ranking = new RankingData(dat.ranking);

            _loyalty = dat.loyalty;
            _valor = dat.valor;
            _tribe = dat.tribe;
            _special = dat.special;
            _assess = dat.assess;
            _magnitude = dat.magnitude;

            _skillItem = DataSetDef.ListClassCopy<SkillData>(dat.skillItem);
            _equips = DataSetDef.ListClassCopy<EquipData>(dat.equips);
            _skillTitle = DataSetDef.ListClassCopy<SkillData>(dat.skillTitle);
            _titles = DataSetDef.ListClassCopy<TitleData>(dat.titles);

            _skills = new SkillConfig.SkillDataControl(dat.skills);
            _savedSkill = DataSetDef.ListCopy<int>(dat.savedSkill);
            _standby = dat.standby;
            _release = dat.release;
            _motherBonus = dat.motherBonus;
            _employ = dat.employ;

            _EnemyDivision = dat.EnemyDivision;

            _work = new BattleSkillWork(dat.work);
        }

        /// <summary> 兵士と武将をスイッチ用 </summary>
        public void SetSwitch(UnitData dat)
        {
            // The flag moves from dat to this unit, and dat is then marked true. Level progress,
            // current HP, loyalty, valor and magnitude follow it.
            _barracks = dat._barracks;
            dat._barracks = true;
            levelData.rank = dat.levelData.rank;
            levelData.exp = dat.levelData.exp;
            levelData.growth = dat.levelData.growth;
            _hp.now = dat._hp.now;
            _loyalty = dat.loyalty;
            _valor = dat.valor;
            _magnitude = dat.magnitude;

            CDebug.Logx(CDEnum.DATASET, "dat.equips[0].index = " + dat.equips[0].index + "    dat.equips[1].index = " + dat.equips[1].index + "    dat.equips[2].index = " + dat.equips[2].index);

            // dat's three item indices are saved before dat's equipment is released, because
            // RemoveEquipAll changes the slots through the equip handler. dat must have at least
            // three equip slots.
            List<int> tmpEquipList = new List<int>();
            tmpEquipList.Add(dat.equips[0].index);
            tmpEquipList.Add(dat.equips[1].index);
            tmpEquipList.Add(dat.equips[2].index);

            dat.RemoveEquipAll();
            // SetEquip(int, int) ignores indices at or below NONINDEX, so a slot that was empty on
            // dat stays empty here.
            SetEquip(0, tmpEquipList[0]);
            SetEquip(1, tmpEquipList[1]);
            SetEquip(2, tmpEquipList[2]);

            // The titles and their attach skills are rebuilt as new objects, so the two units do
            // not share entries.
            _skillTitle = new List<SkillData>();
            foreach (SkillData sd in dat._skillTitle)
            {
                _skillTitle.Add(new SkillData(sd));
            }
            _titles = new List<TitleData>();
            foreach (TitleData td in dat._titles)
            {
                _titles.Add(new TitleData(td));
            }
            _standby = dat._standby;
            _release = dat._release;
            // dat is reset to standby 0 and release 2 after its states have been copied to this
            // unit.
            dat.standby = 0;
            dat.release = 2;

            // Rebuilds this unit's skills from its own template with the new titles and equipment;
            // dominion -1 means no division is bound to the added skills.
            SetBaseSkill(this.unitDatas, -1);
        }

        /// <summary>
        /// コンストラクタ　ユニットデータからの生成
        /// </summary>
        public UnitData(UnitDataSet dat, int unitIndex, int parentIndex = -1)
        {
            //unitデータ
            SetUnitDataSet(dat, unitIndex);

            //親もいるなら挿入（兵士のみ）
            SetParent(parentIndex);
        }

        /// <summary>
        /// コンストラクタ　ユニットデータからの生成
        /// </summary>
        public UnitData(UnitDataSet dat)
        {
            // Passing NONINDEX makes SetUnitDataSet use the template's own index as _index.
            SetUnitDataSet(dat, DataSetDef.NONINDEX);
        }

        /// <summary>
        /// インデックスを指定してから取り出す場合はこちらでユニットデータをセット
        /// </summary>
        /// <param name="unitIndex">ユニットセットインデックス</param>
        public void SetUnitDataSet(UnitDataSet dat, int unitIndex)
        {
            //ID
            _index = (unitIndex == DataSetDef.NONINDEX) ? dat.index : unitIndex;
            // _baseIndex always points at the template, while _index may be the caller's slot.
            // unitDatas resolves through _baseIndex.
            _baseIndex = dat.index;
            _id = dat.id;

            //ユニーク名
            _unique = dat.name;

            //親がいないと指定
            _parent = DataSetDef.NONINDEX;

            //配属済みでないと指定
            _barracks = false;

            //お気に入りにしていないことを指定
            _favorite = false;

            // The category index is -1 when the template's category string is not in
            // STR_UNITDATASET_CATEGORY.
            _category = DataSetDef.STR_UNITDATASET_CATEGORY.FindIndex(a => a == dat.category);
            // The level starts at the template rank with 0 experience and the template growth.
            _levelData = new LevelData(dat.rank, 0 , dat.growth);
            _cost = dat.cost;
            _job = dat.job;
            _pay = dat.pay;

            _divine = DataSetDef.ListCopy<int>(dat.divine);

            _status = new AbilityData(dat.POW, dat.DEF, dat.SPD, dat.WIS);
            // Current and maximum HP both start at the template's basic HP; the hp getter later
            // overrides the maximum with CALCMAXHP.
            _hp = new HPMPBTL(dat.basic.hp, dat.basic.hp, 0);

            _ranking = new RankingData();

            // Loyalty, valor, assess and magnitude restart at their INIT or MIN values, not
            // template values.
            _loyalty = DataSetDef.INIT_UNITDATA_LOYALTY;
            _valor = DataSetDef.INIT_UNITDATA_VALOR;
            _tribe = dat.tribe;
            _special = dat.special;
            _assess = DataSetDef.MIN_UNITDATA_ASSESS;
            _magnitude = DataSetDef.INIT_UNITDATA_MAGNITUDE;

            // All slot lists restart at their default sizes, so equipment and titles from an
            // earlier state are dropped without DelSkill calls; SetBaseSkill clears skills at the
            // end.
            _skillItem = DataSetDef.SetInitialize<SkillData>(DataSetDef.UNITDATA_SKILLITEM);
            _equips = DataSetDef.SetInitialize<EquipData>(DataSetDef.UNITDATA_EQUIPS);
            _skillTitle = DataSetDef.SetInitialize<SkillData>(DataSetDef.UNITDATA_SKILLTITLE);
            _titles = DataSetDef.SetInitialize<TitleData>(DataSetDef.UNITDATA_TITLES);

            _skills = new SkillConfig.SkillDataControl();
            _savedSkill = new List<int>();
            _standby = DataSetDef.MIN_STANDBY;
            _release = DataSetDef.MIN_RELEASE;
            _motherBonus = 0;
            _employ = DataSetDef.INIT_EMPLOY;

            _EnemyDivision = false;
            _work = new BattleSkillWork();

            //固有スキル取得
            SetBaseSkill(dat, -1);
        }

        /// <summary>
        /// インデックスやIDは変えずにユニットデータの値を更新
        /// </summary>
        public void SetUpdata(UnitDataSet dat, int unitIndex)
        {
            // Refreshes everything except _index, _baseIndex, _id, _unique, _parent and the
            // barracks and favorite flags. Ranking, loyalty, equipment, titles and skills are
            // reset as in SetUnitDataSet.
            _category = DataSetDef.STR_UNITDATASET_CATEGORY.FindIndex(a => a == dat.category);
            _levelData = new LevelData(dat.rank, 0, dat.growth);
            _cost = dat.cost;
            _job = dat.job;
            _pay = dat.pay;

            _divine = DataSetDef.ListCopy<int>(dat.divine);

            _status = new AbilityData(dat.POW, dat.DEF, dat.SPD, dat.WIS);
            _hp = new HPMPBTL(dat.basic.hp, dat.basic.hp, 0);

            _ranking = new RankingData();

            _loyalty = DataSetDef.INIT_UNITDATA_LOYALTY;
            _valor = DataSetDef.INIT_UNITDATA_VALOR;
            _tribe = dat.tribe;
            _special = dat.special;
            _assess = DataSetDef.MIN_UNITDATA_ASSESS;
            _magnitude = DataSetDef.INIT_UNITDATA_MAGNITUDE;

            _skillItem = DataSetDef.SetInitialize<SkillData>(DataSetDef.UNITDATA_SKILLITEM);
            _equips = DataSetDef.SetInitialize<EquipData>(DataSetDef.UNITDATA_EQUIPS);
            _skillTitle = DataSetDef.SetInitialize<SkillData>(DataSetDef.UNITDATA_SKILLTITLE);
            _titles = DataSetDef.SetInitialize<TitleData>(DataSetDef.UNITDATA_TITLES);

            _skills = new SkillConfig.SkillDataControl();
            _savedSkill = new List<int>();
            _standby = DataSetDef.MIN_STANDBY;
            _release = DataSetDef.MIN_RELEASE;
            _motherBonus = 0;
            _employ = DataSetDef.INIT_EMPLOY;

            _EnemyDivision = false;
            _work = new BattleSkillWork();

            //固有スキル取得
            SetBaseSkill(dat, -1);
        }

        /// <summary>
        /// インデックスとIDが一致するか確認
        /// </summary>
        public void UpdateSet(UnitDataSet dat)
        {
            if (this.index == dat.index && this.id == dat.id)
            {

            }
        }

        #endregion　● セット系

        #region ●ヒール

        /// <summary>
        /// 金額を返す
        /// </summary>
        public int GetHealthCost(DOUBLE per)
        {
            // Missing HP times per, times cost. When missing HP times per truncates to 0, the cost
            // is 0. Missing 30 with per 0.5 and cost 4 gives 15 * 4 = 60; missing 1 with per 0.5
            // gives 0.
            return ((int)((DOUBLE)hp.DiffMaxNow * per) == 0) ? 0 : (int)((DOUBLE)hp.DiffMaxNow * per * cost);
        }

        /// <summary>
        /// 満タン回復
        /// </summary>
        public void Heal(DOUBLE per)
        {
            // The fractional and integer overloads both leave the arithmetic and capping to
            // HPMPBTL.
            hp.Heal(per);
        }

        /// <summary>
        /// 回復
        /// </summary>
        public void Heal(int add)
        {
            hp.Heal(add);
        }

        #endregion ● ヒール

        #region ●EXP

        /// <summary>
        /// Exp追加（５人目以降に入れる場合は、ユニットマネージャーにInput後、フィールドにセットして経験値を割り振る必要がある）
        /// </summary>
        public void AddExp(int val)
        {
            // Adds raw experience only. The level follows from LevelData, and GetLevel can preview
            // it for a given amount.
            levelData.exp += val;
        }

        #endregion ● EXP

        #region ●兵士関連

        /// <summary>
        /// 兵士のみ親ユニットの設定
        /// </summary>
        public void SetParent(int parentIndex)
        {
            // Any value at or below NONINDEX becomes NONINDEX; the upper bound is applied when
            // parent is read.
            parent = (parentIndex > DataSetDef.NONINDEX) ? parentIndex : DataSetDef.NONINDEX;
        }

        /// <summary>
        /// 武功を設定
        /// </summary>
        /// <returns></returns>
        public int SetValor()
        {
            // Copies the current raw loyalty into valor, so after SetUnitRankReset valor equals
            // the reset loyalty.
            return SetValor(_loyalty);
        }

        /// <summary>
        /// 武功を設定
        /// </summary>
        /// <returns></returns>
        public int SetValor(int val)
        {
            // Stores the value raw and returns it unclamped; the valor getter clamps it on the
            // next read.
            return _valor = val;
        }

        #endregion ● 兵士関連

        #region ●レベル関連

        /// <summary>
        /// 経験値を足した上でのレベルを返す
        /// </summary>
        /// <returns>レベル</returns>
        public int GetLevel(int ex)
        {
            // Previews the level for a given experience amount through LevelData without changing
            // it.
            return levelData.GetLevel(ex);
        }

        /// <summary> LevelDataの初期化 </summary>
        public void InitLevelData()
        {
            // In trial mode the growth is the fixed TRIAL_MAX_LEVELDATA_GROWTH instead of the
            // template's; both branches reset experience to 0 at the template rank.
            if (DataSetDef.Trial == 1)
            {
                levelData.Set(unitDatas.rank, 0, DataSetDef.TRIAL_MAX_LEVELDATA_GROWTH);
            }
            else
            {
                levelData.Set(unitDatas.rank, 0, unitDatas.growth);
            }
        }

        #endregion ● レベル関連

        #region ● 行動順

        /// <summary> 
        /// 行動順の計算
        /// </summary>
        public void SetInitiative()
        {
            // Unity's int Random.Range excludes its maximum, so each roll is from 0 to spd + 4.
            // With spd 10 the initiative lies between 10 and 38.
            work.initiative = status.spd + UnityEngine.Random.Range(0, status.spd + 5) + UnityEngine.Random.Range(0, status.spd + 5);
        }

        #endregion ● 行動順

        #region ● スキル関連

        /// <summary>
        /// 全スキルの発動フラグを初期化
        /// </summary>
        public void SetExecActiveAll()
        {
            // Resets the execution flag on every skill in the control.
            skills.skills.SetExecActiveAll();
        }

        /// <summary>
        /// 指定した分の基本スキルを発動回数をスキル付与毎に戦闘中ずっと固定する
        /// </summary>
        public void LockExecActiveBase(int cnt)
        {
            // Walks the first cnt template base skills. Entries with a NULL id are skipped, and
            // the loop stops completely at the first one with no active skill, leaving later ones
            // unlocked.
            for (int i = 0; i < cnt; i++)
            {
                // Guards against cnt being larger than the template's skill list.
                if (i >= unitDatas.skillBase.Count)
                {
                    break;
                }
                if (unitDatas.skillBase[i].id != DataSetDef.NULL)
                {
                    List<SkillConfig.SkillBase> sd = skills.skills.GetSkillIdActive(new string[1]{ unitDatas.skillBase[i].id });
                    // Only the first active skill that matches the id is locked.
                    if (sd == null || sd.Count <= 0)
                    {
                        break;
                    }
                    sd[0].LockExecActive();
                }
            }
        }

        /// <summary>
        /// Writes each skill's id, name, power and execution flag to the debug log.
        /// </summary>
        public void LogSkill()
        {
            for (int i = 0; i < skills.skills.skill.Count; i++)
            {
                CDebug.Logx(CDEnum.DATASET, i + "    " + skills.skills.skill[i].id + "    " + skills.skills.skill[i].name + "    " + skills.skills.skill[i].power + "    " + skills.skills.skill[i].execActive);
            }
        }

        /// <summary>
        /// 再設定後の値を返す
        /// </summary>
        public List<int> GetStatusRefresh(int dominion)
        {
            // Resets base stats, rebuilds every skill for the given dominion, then applies the
            // base-stat skill effects. The parameter hides the dominion property.
            SetStatusBasic();
            SetBaseSkill(unitDatas, dominion);
            skills.skills.StatusExecCalcBase(this);

            return STATUS;
        }

        /// <summary>
        /// 再計算の反映後の値を返す
        /// </summary>
        public List<int> GetStatus()
        {
            // Same as GetStatusRefresh but keeps the current skill set; only the stats are reset
            // and recalculated.
            SetStatusBasic();
            skills.skills.StatusExecCalcBase(this);

            return STATUS;
        }

        /// <summary>
        /// 基本ステータスのみ反映
        /// </summary>
        public void SetStatusBasic()
        {
            // Overwrites status with the template values and discards all skill and battle
            // changes. The getters clamp these values on later reads.
            status.pow = unitDatas.POW;
            status.def = unitDatas.DEF;
            status.spd = unitDatas.SPD;
            status.wis = unitDatas.WIS;
        }

        /// <summary>
        /// ステータスの反映
        /// </summary>
        public void SetStatusAll()
        {
            // Applies the full status calculation; it does not reset stats first.
            skills.skills.StatusExecCalc(this);
        }

        /// <summary>
        /// ステータスの反映・戦闘中用（HP）
        /// </summary>
        public void SetBattleStatus2(DivisionData divFrom, DivisionData divTo, List<DivisionData> divAll)
        {
            // Runs the second-stage battle calculation with the attacking and defending divisions
            // and all divisions taking part.
            skills.skills.Status2ExecCalc(divFrom, divTo, this, divAll);
        }

        /// <summary>
        /// ステータスの反映・戦闘中用
        /// </summary>
        public void SetBattleStatusAll(DivisionData divFrom, DivisionData divTo, List<DivisionData> divAll)
        {
            // The work fields that ClearH100 resets are cleared before the battle calculation, so
            // that it starts from cleared values rather than those of an earlier call.
            work.ClearH100();

            skills.skills.BattleStatusExecCalc(divFrom, divTo, this, divAll);
        }

        /// <summary>
        /// 戦場修正
        /// j023：
        /// </summary>
        /// <returns></returns>
        public int GetGeographEffect(bool j023)
        {
            // Starts at a neutral 100. Without a battlefield (battleField at NONINDEX) 100 is
            // returned unchanged.
            List<int> tribe2 = new List<int>();
            int ret = 100;

            // The battlefield geography is looked up by index in geographDS.
            GeographDataSet gds = (gameD.battleData.battleField > DataSetDef.NONINDEX) ? geographDS[gameD.battleData.battleField] : null;
            if (gds != null)
            {
                // One entry per tribe from STR_TRIBE, read from this unit's tribe string. The loop
                // uses the same index into gds.effect, so effect needs at least as many entries.
                tribe2 = this.tribe.NTGetStrListIndex(DataSetDef.STR_TRIBE);
                for (int i = 0; i < tribe2.Count; i++)
                {
                    // When j023 is set, or the day or night condition (CalcM063 by day, CalcM062
                    // by night) is positive, only positive terrain effects count. Effects +20 and
                    // -30 on two of the unit's tribes give 90 normally and 120 here.
                    if (j023 || (gameD.Day && this.work.CalcM063[0] > 0) || (!gameD.Day && this.work.CalcM062[0] > 0))
                    {
                        if (gds.effect[i] > 0)
                            ret += gds.effect[i] * tribe2[i];
                    }
                    else
                    {
                        ret += gds.effect[i] * tribe2[i];
                    }
                }
                // The result is clamped to [1, 199] whenever a battlefield exists.
                ret = Math.Min(199, Math.Max(1, ret));
            }
            return ret;
        }

        /// <summary>
        /// 曜日補正
        /// </summary>
        public int GetWeekCorrection()
        {
            // Delegates to the week timer using this unit's divine list.
            int ret = gameD.weekTime.GetWeekCoef(this.divine);
            return ret;
        }

        /// <summary>
        /// 異常耐性補正
        /// </summary>
        public int GetCurseCorrection()
        {
            CDebug.Logx(CDEnum.DATASET, unique + ".異常呪い値:" + work.CalcH105[0]);
            // Any positive first CalcH105 entry lowers the correction from 100 to 90;
            // BTL_InitCalcL1M1N1 resets CalcH105.
            if (work.CalcH105[0] > 0)
            {
                return 90;
            }
            return 100;
        }

        /// <summary>
        /// 計算前のステータス取り出し用
        /// </summary>
        public List<int> CalcStatus()
        {
            // Unlike GetStatus, this does not call SetStatusBasic first; it works on whatever
            // status currently holds.
            skills.skills.StatusExecCalcBase(this);
            return STATUS;
        }

        /// <summary>
        /// 戦闘計算用変数を初期化
        /// </summary>
        public void InitBattle()
        {
            // Same reset as the start of BTL_InitBattleRoundStart, but the current HP is not
            // backed up.
            work.Init2();
        }

        /// <summary>
        /// 味方攻撃計算１　戻り値は反撃不可（バックアタック不可などのスキル持ち）
        /// </summary>
        public bool CheckFriendlyAttack()
        {
            // The two values are logged before the recalculation below changes the result.
            CDebug.Logx(CDEnum.DATASET, "work.CalcH106[0]=" + work.CalcH106[0]);
            CDebug.Logx(CDEnum.DATASET, "work.CalcI029_2[0]=" + work.CalcI029_2[0]);

            //判定を再計算する。29（同士討ち）とのレースで困るので。
            work.CheckFriendlyAttackCalcI029();

            // The result is also stored in work.friendly. It is true when CHECK_H106_2 or
            // CHECK_I029 holds after the recalculation.
            return (work.friendly = ((work.CHECK_H106_2 || work.CHECK_I029) ? true : false));
        }

        public bool CheckLegionSkill()
        {
            // Delegates to the skill control.
            return skills.CheckLegionSkill();
        }

        /// <summary>
        /// 戦術か特殊への条件設定
        /// true:命中
        /// </summary>
        public void SetCheckAttackSkill(List<bool> enableEffect, DataSetDef.ENUM_CHECKATTACKSKILL chkatt)
        {
            // The list is rebuilt with STR_CHECKATTACKSKILL.Count entries, all false, and then
            // filled from enableEffect, which must not be longer than that.
            work.CheckAttackSkill = DataSetDef.SetInitialize<bool>(DataSetDef.STR_CHECKATTACKSKILL.Count, false);

            for (int i = 0; i < enableEffect.Count; i++)
            {
                work.CheckAttackSkill[i] = enableEffect[i];
            }
            // A non-negative chkatt also forces its own slot to true, in addition to the copied
            // flags.
            if (chkatt >= 0)
            {
                work.CheckAttackSkill[(int)chkatt] = true;
            }
        }

        /// <summary>
        /// 有効な戦術を持つ　リストで返す
        /// </summary>
        /// <returns></returns>
        public List<TacticsData> GetTacticsData()
        {
            // Returns a new list without the tactics whose id is NULL; the template's list is not
            // changed.
            List<TacticsData> task = this.tactics.ToList().FindAll(a => a.id != DataSetDef.NULL);
            return task;
        }

        #endregion ● スキル関連

        #region ● 戦闘

        /// <summary>
        /// ユニットのレベルや忠誠値などをリセットする
        /// </summary>
        public void SetUnitRankReset()
        {
            // Order matters: SetValor copies _loyalty, so loyalty has to be reset before valor is
            // set.
            InitLevelData();
            this.loyalty = DataSetDef.INIT_UNITDATA_LOYALTY;
            SetValor();
        }

        /// <summary>
        /// 戦闘前初期化処理
        /// </summary>
        public void BTL_InitBattleRoundStart()
        {
            // Resets the work state, then stores the current HP in work.backUpHP for the round.
            work.Init2();
            BTL_BackUpHPNow();
        }

        /// <summary>
        /// 現在の体力を控える
        /// </summary>
        public void BTL_BackUpHPNow()
        {
            // Reads HP through the getter, which refreshes the maximum first.
            work.backUpHP = this.HP;
        }

        /// <summary>
        /// 戦闘変数初期化Ｌ
        /// </summary>
        public void BTL_InitCalcL1M1N1()
        {
            // Clears the L, M and N groups of battle work in this order.
            work.ClearLTribe();
            work.ClearL1();
            work.ClearL030();
            work.ClearL03Status();
            work.ClearLDivine();
            work.ClearL04Status();
            work.ClearL050();
            work.ClearM();
            work.ClearM050();
            work.ClearM060();
            work.ClearN();
            // Resets CalcH105 (two entries, minimum MIN_BATTLESKILLWORK_H005) in 代入 mode;
            // GetCurseCorrection reads its first entry. BTL_InitCalcK runs last.
            DataSetDef.SetList2Val(work.CalcH105, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_H005);
            BTL_InitCalcK();
        }

        /// <summary>
        /// 戦闘変数初期化K
        /// </summary>
        public void BTL_InitCalcK()
        {
            // CalcKSpecial is sized at two entries per STR_SPECIAL entry; SpecialCalc reads only
            // the even positions (i * 2).
            DataSetDef.SetList2Val(work.CalcKSpecial, DataSetDef.STR_SPECIAL.Count * 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_K);
        }

        /// <summary>
        /// 戦闘変数初期化C
        /// </summary>
        public void BTL_InitCalcC()
        {
            // Resets the four C work lists, two entries each, to MIN_BATTLESKILLWORK_C.
            DataSetDef.SetList2Val(work.CalcC001, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_C);
            DataSetDef.SetList2Val(work.CalcC002, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_C);
            DataSetDef.SetList2Val(work.CalcC003, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_C);
            DataSetDef.SetList2Val(work.CalcC003_2, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_C);
        }

        /// <summary>
        /// 戦闘変数初期化E
        /// </summary>
        public void BTL_InitCalcE()
        {
            // Resets the four E work lists, two entries each, to MIN_BATTLESKILLWORK_E.
            DataSetDef.SetList2Val(work.CalcE001, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_E);
            DataSetDef.SetList2Val(work.CalcE002, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_E);
            DataSetDef.SetList2Val(work.CalcE003, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_E);
            DataSetDef.SetList2Val(work.CalcE004, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_E);
        }

        /// <summary>
        /// 戦闘変数初期化（療術関連）
        /// </summary>
        public void BTL_InitRecovery()
        {
            // Only the recovery total is reset; BTL_InitContinuationDamages resets the
            // continuing-damage total in the same way.
            work.Recoverys = 0;
        }

        /// <summary>
        /// 戦闘変数初期化（継続ダメージ関連）
        /// </summary>
        public void BTL_InitContinuationDamages()
        {
            work.BattleDamages = 0;
        }

        /// <summary>
        /// クリティカル期待値(下限5。上限50（必殺増加無し）／75（必殺増加あり）)
        /// </summary>
        /// <param name="def"></param>
        /// <returns></returns>
        int BTL_GetCriticalExpect(UnitData def)
        {
            // The result is also stored in work.criticalExpect, which BTL_CheckCritical and
            // BTL_CriticalDamageUp read afterwards, so this method must run first in each attack.
            CDebug.Logx(CDEnum.DATASET, "BTL_GetCriticalExpect(防御者：" + def.unique + ")  クリティカル期待値  下限5。上限50（必殺増加無し）／75（必殺増加あり）");

            //期待値上限
            work.criticalMaxLimit = (skills.skills.GetSkillIdActiveCount("I014") > 0) ? 75 : 50;
            // The upper limit is 75 when skill I014 is active and 50 otherwise. The expectation
            // computed next is 5 + 3 * sqrt(own SPD) - sqrt(defender SPD), truncated: SPD 49
            // against 16 gives 5 + 21 - 4 = 22.
            CDebug.Logx(CDEnum.DATASET, "work.criticalMaxLimit = " + work.criticalMaxLimit);

            //期待値
            work.criticalExpect = (int)(5 + ((DOUBLE)this.SPD).Sqrt * 3 - ((DOUBLE)def.SPD).Sqrt);
            CDebug.Logx(CDEnum.DATASET, "work.criticalExpect = (int)(5 + ((DOUBLE)SPD).Sqrt * 3 - ((DOUBLE)def.SPD).Sqrt)");
            CDebug.Logx(CDEnum.DATASET, work.criticalExpect + " = (int)(5 + ((DOUBLE)" + this.SPD + ").Sqrt(" + (int)(5 + ((DOUBLE)this.SPD).Sqrt) + ") * 3 - (" + ((DOUBLE)def.SPD).Sqrt + ")");

            //期待値下限は５%
            work.criticalExpect = Math.Min(work.criticalMaxLimit, Math.Max(5, work.criticalExpect));
            // The expectation is clamped to [5, criticalMaxLimit] and stored again before the
            // method returns it.
            CDebug.Logx(CDEnum.DATASET, "work.criticalExpect = Math.Min(work.criticalMaxLimit, Math.Max(5, work.criticalExpect))");
            CDebug.Logx(CDEnum.DATASET, work.criticalExpect + " = Math.Min(" + work.criticalMaxLimit + ", Math.Max(5, " + work.criticalExpect + "))");

            // Returns the clamped value stored in work.criticalExpect.
            return work.criticalExpect;
        }

        /// <summary>
        /// クリティカルチェック(下限5。上限50（必殺増加無し）／75（必殺増加あり）)
        /// </summary>
        /// <param name="def"></param>
        /// <returns></returns>
        bool BTL_CheckCritical(UnitData def)
        {
            // Private helper for BTL_CriticalDamageUp; it recomputes the expectation before every
            // roll.
            CDebug.Logx(CDEnum.DATASET, "BTL_CheckCritical(" + def.unique + ")  クリティカルチェック（下限5。上限50（必殺増加無し）／75（必殺増加あり））");

            //期待値計算
            this.BTL_GetCriticalExpect(def);

            //攻撃側J029用
            int j029 = def.work.CalcJ029[0];
            // The attacker's I023 decides whether the defender's J029 applies (see the next line).
            CDebug.Logx(CDEnum.DATASET, "無形値＝" + j029 + " 　(防御側" + def.work.CalcJ029[0] + " 攻撃側：" + work.CalcJ029[0] + " 心核：" + work.CalcI023[0]);

            //必殺率計算（ステータスによる値と固有ステ＋成功率ー防御側の固有ステ
            int critical = work.criticalExpect + work.CalcI014[0] - ((work.CalcI023[0] == 0) ? (def.work.CalcJ025[0] + j029) : (def.work.CalcJ025[0]));
            // The chance is expectation + own I014 - defender J025, minus defender J029 as well
            // when own I023 is 0. Expectation 22, I014 10, J025 5, J029 8 and I023 0 give 19.
            CDebug.Logx(CDEnum.DATASET, string.Format("cr:{0} 期待値：{1}　増加：{2}　心核：{3}　耐性：{4}", critical, work.criticalExpect, work.CalcI014[0] , work.CalcI023[0] ,  def.work.CalcJ025[0]));
            CDebug.Logx(CDEnum.DATASET, "critical = (work.criticalExpect + work.CalcI014[0] - (work.CalcI023[0] == 0 ? def.work.CalcJ025[0] + J029 : def.work.CalcJ025[0]))");
            CDebug.Logx(CDEnum.DATASET, critical + " = (" + work.criticalExpect + " + " + work.CalcI014[0] + " - (" + work.CalcI023[0] + " == 0 ? " + def.work.CalcJ025[0] + " + " + j029 + " : " + def.work.CalcJ025[0] + "))");

            //ランダム
            int rnd = UnityEngine.Random.Range(0, 100);

            // The chance is clamped to [5, criticalMaxLimit], so there is always at least a 5%
            // critical chance.
            int final = Math.Min(work.criticalMaxLimit, Math.Max(5, critical));
            CDebug.Logx(CDEnum.DATASET, "[運命パネル：" + unique + "]クリティカルチェック　ランダム：" + rnd + " < 最終値(I014=" + work.CalcI014[0] + ")：" + final + ") 結果：" + (rnd < final));
            if (rnd >= Math.Min(work.criticalMaxLimit, Math.Max(5, critical)))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 防御力計算（int型元データ)
        /// </summary>
        public int BTL_GetBattleDef(int per)
        {
            // Integer arithmetic truncates: DEF 25 at 75 gives 18.
            return (this.DEF * per / 100);
        }

        /// <summary>
        /// クリティカルダメージ増加量(下限50　戻り値0＝クリティカル発生しない)
        /// </summary>
        /// <param name="def"></param>
        /// <returns></returns>
        public int BTL_CriticalDamageUp(UnitData def)
        {
            // Calls BTL_CheckCritical and stores the bonus in work.criticalDamageUP, which
            // BTL_GetCriticalDamage reads later. It also rewrites the defender's status.def in
            // both branches.
            CDebug.Logx(CDEnum.DATASET, "BTL_CriticalDamageUp(" + def.unique + ")    クリティカルダメージ増加量を計算  下限50  戻り値　0＝クリティカル発生しない");
            if (BTL_CheckCritical(def))
            {
                CDebug.Logx(CDEnum.DATASET, "クリティカル発生");

                //I017　致命的弱体化スキル
                int i017j026 = 0;

                //I017　致命的弱体化スキルは75％（25％減少）で適用する
                if (skills.skills.GetSkillIdActiveCount("I017") > 0)
                {
                    // With I017 active, the defender's stored defense is lowered to 75% of its
                    // clamped DEF for the rest of the calculation.
                    CDebug.Logx(CDEnum.DATASET, "I017（致命必殺）あり    元def.status.def = " + def.status.def);
                    // Writes to the defender's own status, so the reduction stays until something
                    // resets status.def.
                    def.status.def = def.BTL_GetBattleDef(75);
                    CDebug.Logx(CDEnum.DATASET, "75%に減少　def.status.def = " + def.status.def);

                    //致命発動時防御側が致命耐性持ちなら無効
                    i017j026 = work.CalcI017[0] - def.work.CalcJ026[0];
                    CDebug.Logx(CDEnum.DATASET, "攻撃側　I017（致命必殺）：" + work.CalcI017[0] + "    防御側　J026（）致命耐性：" + def.work.CalcJ026[0]);
                    CDebug.Logx(CDEnum.DATASET, "I017J026 = work.CalcI017[0] - def.work.CalcJ026[0]");
                    CDebug.Logx(CDEnum.DATASET, i017j026 + " = " + work.CalcI017[0] + " - " + def.work.CalcJ026[0]);

                    // The defender's J026 can cancel I017 entirely but never makes it negative:
                    // I017 10 against J026 15 gives 0.
                    i017j026 = (i017j026 < 0) ? 0 : i017j026;
                    CDebug.Logx(CDEnum.DATASET, "I017J026 = I017J026 < 0 ? 0 : I017J026    I017J026 = " + i017j026);

                    if (def.work.CalcJ026[0] > 0)
                    {
                        def.work.PanelDef.Add("J026");
                    }
                }
                // The bonus is at least 50. Expectation 22 plus 10 gives 32, raised to 50; 45 plus
                // 10 gives 55.
                work.criticalDamageUP = (work.criticalExpect + i017j026) < 50 ? 50 : work.criticalExpect + i017j026;
                CDebug.Logx(CDEnum.DATASET, "work.criticalDamageUP = (work.criticalExpect + I017J026 < 50) ? 50 : work.criticalExpect + I017J026");
                CDebug.Logx(CDEnum.DATASET, work.criticalDamageUP + " = (" + work.criticalExpect + " + " + i017j026 + " < 50) ? 50 : " + work.criticalExpect + " + " + i017j026);
            }
            else
            {
                CDebug.Logx(CDEnum.DATASET, "クリティカルなし");

                if (def.work.CalcJ025[0] > 0)
                {
                    def.work.PanelDef.Add("J025");
                }
                // No critical means a 0 bonus, and BTL_GetCriticalDamage then returns the damage
                // unchanged.
                work.criticalDamageUP = 0;
                CDebug.Logx(CDEnum.DATASET, "元def.status.def = " + def.status.def);
                // DEF itself reads status.def, so this stores the current clamped defense; it does
                // not restore the template value.
                def.status.def = def.DEF;
                CDebug.Logx(CDEnum.DATASET, "100%のまま　def.status.def = " + def.status.def);
            }
            CDebug.Logx(CDEnum.DATASET, "クリティカルダメージ増加量    work.criticalDamageUP = " + work.criticalDamageUP);
            return work.criticalDamageUP;
        }

        /// <summary>
        /// 敵がパリング(積み。減算)
        /// </summary>
        /// <returns></returns>
        public bool BTL_CheckParrying(int i022 = 0, int i029 = 0)
        {
            // Runs on the defending unit: its J011 and I016 make up the chance, and i022 and i029
            // come from the attacker.
            CDebug.Logx(CDEnum.DATASET, "【暴走】：BTL_CheckParrying()");
            CDebug.Logx(CDEnum.DATASET, "【暴走】：多段攻撃(i022) = " + i022 + "    暴走攻撃(i029) = " + i029);
            CDebug.Logx(CDEnum.DATASET, "【暴走】：" + unique + "    パリング(J011) = " + work.CalcJ011[0] + "    次元斬撃(I016) = " + work.CalcI016[0]);

            //パリング＋次元斬撃－暴走攻撃
            int dimensionSlashing = work.CalcJ011[0] + work.CalcI016[0] - i029;

            //多段攻撃戦闘分の減算　I022攻撃回数　1=10 2=15 3=20 4=25 5=30 6=35 7=40 8=45 9=50
            int anti = (i022 <= 0) ? 0 : ((i022 + 1) * 5);
            CDebug.Logx(CDEnum.DATASET, "【暴走】：dimensionSlashing = " + dimensionSlashing + "(パリング + 次元斬撃 - 暴走攻撃)    anti = " + anti);
            // Chance = J011 + I016 - i029 - (i022 + 1) * 5 when i022 is positive. J011 30, i029 5
            // and i022 2 give 25 - 15 = 10, so rolls 0 to 9 parry; a chance of 0 or less never
            // succeeds.
            CDebug.Logx(CDEnum.DATASET, "【暴走】：パリング成功値 = " + (dimensionSlashing - anti) + " / 100");

            //0～99で数値を返し、
            int rnd = UnityEngine.Random.Range(0, 100);

            //範囲内ならパリング成功
            bool ret = (rnd < dimensionSlashing - anti);

            CDebug.Logx(CDEnum.DATASET, "[運命パネル:" + unique + "] パリングチェック  (ランダム：" + rnd + ") < (最終パリング値：" + dimensionSlashing + ") - (多段減算：" + anti + ") = " + ret);
            return ret;
        }

        /// <summary>
        /// 敵がブロック(積み。減算)
        /// </summary>
        /// <returns></returns>
        public bool BTL_CheckBlock(int i027, int i029 = 0)
        {
            // Runs on the defending unit with the attacker's I027 and I029 values.
            CDebug.Logx(CDEnum.DATASET, "【暴走】：BTL_CheckBlock()");
            CDebug.Logx(CDEnum.DATASET, "【暴走】：集約攻撃(i027) = " + i027 + "    暴走攻撃(i029) = " + i029);
            CDebug.Logx(CDEnum.DATASET, "【暴走】：" + unique + "    ブロック(J012) = " + work.CalcJ012[0]);
            // Any nonzero i027 prevents a block. Otherwise the block succeeds when a 0 to 99 roll
            // is below J012 - i029.
            CDebug.Logx(CDEnum.DATASET, "【暴走】：ブロック成功値 = " + (work.CalcJ012[0] - i029) + " / 100");

            //集約があるか
            //もしくはランダム値が　block - i029以上
            if (i027 != 0 || UnityEngine.Random.Range(0, 100) >= work.CalcJ012[0] - i029)
            {
                //攻撃成功
                return false;
            }

            //ブロック成功！
            return true;

        }

        /// <summary>
        /// 敵が遠隔か側面攻撃持ちかどうかのチェック（攻撃側と照らし合わせ）
        /// </summary>
        public bool BTL_CheckEvade(DivisionData div, UnitData att, int corval)
        {
            // Runs on the defending unit. An evade is checked only when the attacker has one of
            // I011, I016 or I012 active.
            CDebug.Logx(CDEnum.DATASET, "【暴走】：BTL_CheckEvade()");
            int skc = att.skills.skills.GetSkillIdActiveCount("I011");
            int sdc = att.skills.skills.GetSkillIdActiveCount("I016");
            int btc = att.skills.skills.GetSkillIdActiveCount("I012");
            // Without any of the three attacker skills there is no evade.
            if (skc + btc + sdc == 0)
            {
                return false;
            }

            // Any of these work flags on the defender rules out an evade before any roll.
            if (work.CHECK_H104_2) return false;
            if (work.CHECK_H106_1) return false;
            if (work.CHECK_H106_2) return false;
            if (work.CHECK_H114) return false;
            if (work.CHECK_H115) return false;

            //遠隔無効
            if (div.GetActiveSkills(new string[1]{"遠隔無効"}) >  0 && sdc == 0)return false;

            //回避値が無ければ回避しない
            if (work.CalcJ013[0] == 0) return false;

            //側面無効なら側面攻撃値を無視
            int ipl = (div.GetActiveSkills(new string[1] { "側面無効" }) > 0 ) ? 0 :  att.work.CalcI010[0];
            // The side-attack value ipl is the attacker's I010, or 0 when the defending division
            // has 側面無効 active.
            CDebug.Logx(CDEnum.DATASET, "【暴走】：" + unique + ".イベイド：" + work.CalcJ013[0] + " 側面無効:" + div.GetActiveSkills(new string[1] { "側面無効" }) + " 側面攻撃：" + ipl);
            CDebug.Logx(CDEnum.DATASET, "【暴走】：" + att.unique + ".暴走攻撃：" + att.work.CalcI029[0] + " 多段攻撃：" + att.work.CalcI022[0]);
            // The multi-attack penalty is (I022 + 1) * 5 for a positive I022, the same rule as
            // parrying.
            int anti = (att.work.CalcI022[0] <= 0) ? 0 : ((att.work.CalcI022[0] + 1) * 5);
            // The base chance is J013 - attacker I029 - ipl, floored at 1.
            int ret = (work.CalcJ013[0] - att.work.CalcI029[0] - ipl) < 1 ? 1 : (work.CalcJ013[0] - att.work.CalcI029[0] - ipl) ;

            //多段攻撃戦闘分の減算　I022攻撃回数　1=10 2=15 3=20 4=25 5=30 6=35 7=40 8=45 9=50
            CDebug.Logx(CDEnum.DATASET, "【暴走】：avoid(" + ret + ") + corval(" + corval + ") - anti(" + anti + ") = " + (ret + corval - anti));
            // Succeeds when a 0 to 99 roll is below base + corval - anti. J013 40, I029 10, ipl 5,
            // corval 0 and I022 1 give 25 - 10 = 15.
            if (UnityEngine.Random.Range(0, 100) >= ret + corval - anti) return false;

            return true;
        }

        /// <summary>
        /// 敵が遠隔か側面攻撃持ちかどうかのチェック（攻撃側と照らし合わせ）
        /// </summary>
        public bool BTL_CheckCounterEvade(DivisionData div, UnitData att, int corval)
        {
            //回避スキル持ち以外で判定されない
            if (att.skills.skills.GetSkillIdActiveCount("I012") == 0) return false;
            // These checks match BTL_CheckEvade, but 遠隔無効 on the division always blocks here, and
            // the threshold J013 + corval - ipl - anti has no floor and no I029 term.
            if (work.CHECK_H104_2) return false;
            if (work.CHECK_H106_1) return false;
            if (work.CHECK_H106_2) return false;
            if (work.CHECK_H114) return false;
            if (work.CHECK_H115) return false;

            //遠隔無効
            if (div.GetActiveSkills(new string[1] { "遠隔無効" }) > 0) return false;

            //回避値が無ければ回避しない
            if (work.CalcJ013[0] == 0) return false;

            //側面無効なら側面攻撃値を無視
            int ipl = (div.GetActiveSkills(new string[1] { "側面無効" }) > 0 ) ? 0 :  att.work.CalcI010[0];

            //多段攻撃戦闘分の減算　I022攻撃回数　1=10 2=15 3=20 4=25 5=30 6=35 7=40 8=45 9=50
            int anti = (att.work.CalcI022[0] <= 0) ? 0 : ((att.work.CalcI022[0] + 1) * 5);
            // J013 40, corval 0, ipl 5 and I022 1 give 40 - 5 - 10 = 25%.
            if (UnityEngine.Random.Range(0, 100) >= work.CalcJ013[0] + corval - ipl - anti) return false;
            return true;
        }

        /// <summary>
        /// 防御側パネル　*多段攻撃計算の際、敵対象時にのみ呼ばれる　カブト割＆次元斬撃
        /// </summary>
        public void BTL_CheckI016I018(UnitData att, ref List<string> panel)
        {
            // Called on the defender. Both reductions change this unit's stored defense.
            CDebug.Logx(CDEnum.DATASET, "BTL_CheckI016I018(" + att.unique + ")    カブト割＆次元斬撃  引数に攻撃側ユニットデータ");

            // i018 is the attacker's I018 as a percentage cut; i016 is the attacker's I016 minus
            // this unit's J032, floored at 0.
            int i018 = att.work.CalcI018[0];
            // I016 20 against J032 25 gives 0, so the second reduction has no effect.
            int i016 = ((att.work.CalcI016[0] - work.CalcJ032[0]) < 0) ? 0 : (att.work.CalcI016[0] - work.CalcJ032[0]);
            CDebug.Logx(CDEnum.DATASET, "次元差分値：" + i016 + "　次元斬撃=" + att.work.CalcI016[0] + " - 次元障壁=" + work.CalcJ032[0]);

            CDebug.Logx(CDEnum.DATASET, "カブト割    DEF = " + this.DEF);
            // The first cut is written into status.def.
            this.status.def = this.DEF * (100 - i018) / 100;
            CDebug.Logx(CDEnum.DATASET, "カブト割    status.def = DEF * (100 - i018) / 100");
            CDebug.Logx(CDEnum.DATASET, "カブト割    " + this.status.def + " = DEF * (100 - " + i018 + ") / 100");

            CDebug.Logx(CDEnum.DATASET, "次元斬撃    DEF = " + this.DEF);
            // DEF reads status.def, so this cut applies to the already reduced value: DEF 100,
            // i018 20 and i016 10 give 80 and then 72.
            this.status.def = this.DEF * (100 - i016) / 100;
            CDebug.Logx(CDEnum.DATASET, "次元斬撃    status.def = DEF * (100 - i016) / 100");
            CDebug.Logx(CDEnum.DATASET, "次元斬撃    " + this.status.def + " = DEF * (100 - " + i016 + ") / 100");

            // I018 is added to the panel at most once, and only when the attacker's I018 is
            // positive.
            if (i018 > 0)
            {
                if (panel.FindIndex(a => a == "I018") == -1) panel.Add("I018");
            }
        }

        #endregion ● 戦闘

        #region ● ダメージ計算

        /// <summary>
        /// ダメージ値
        /// ダメージ値＝（２×攻撃側ＰＯＷ＋５）×√［最大ＨＰ－（最大ＨＰ－ＨＰ）×（１－全力攻撃％／１００）］／（係数＋防御側ＤＥＦ＋√防御側防壁）
        /// </summary>
        public DOUBLE BTL_GetDamage(DivisionData defdd, UnitData defud)
        {
            // Called on the attacker. Current and maximum HP come from the attacker, DEF from the
            // defender.
            CDebug.Logx(CDEnum.DATASET, "BTL_GetDamage(防御師団：" + defdd.unique + ", 防御ユニット：" + defud.unique + ")    ダメージ値のベース値");

            DOUBLE attHP = (DOUBLE)this.HP;
            DOUBLE attMAXHEP = (DOUBLE)this.MAXHP;
            CDebug.Logx(CDEnum.DATASET, "attHP = " + attHP);
            // The wall is divisionF[0].wall when the defending division's dominion equals 自軍勢力,
            // otherwise divisionF[1].wall.
            DOUBLE defwall = (DOUBLE)((defdd.dominion == (int)DataSetDef.ENUM_DOMINION.自軍勢力) ? this.divisionF[0].wall : this.divisionF[1].wall);
            CDebug.Logx(CDEnum.DATASET, "defwall = defdd.dominion == (int)DataSetDef.ENUM_DOMINION.自軍勢力 ? divisionF[0].wall : divisionF[1].wall");
            CDebug.Logx(CDEnum.DATASET, defwall + " = " + defdd.dominion + " == " + (int)DataSetDef.ENUM_DOMINION.自軍勢力 + " ? " + this.divisionF[0].wall + " : " + this.divisionF[1].wall);
            DOUBLE defDEF = (DOUBLE)defud.DEF;
            CDebug.Logx(CDEnum.DATASET, "defDEF = " + defDEF);
            CDebug.Logx(CDEnum.DATASET, "ダメージ値のベース値");

            CDebug.Logx(CDEnum.DATASET, unique + "の計算　目標：" + defud.unique);



            //I020　全力攻撃スキルは限界を80%に設定（攻撃側）
            DOUBLE i020 = (DOUBLE)((work.CalcI020[0] > 80) ? 80d : work.CalcI020[0]);

            // The attacker's I020 above 80 is capped at 80 before use. With I020 at 0 the
            // square-root term is sqrt(current HP); POW 10 and HP 64 give 25 * 8 = 200 before the
            // divisor. With I020 80, MAXHP 100 and HP 36, missing HP counts at 20%: sqrt(100 - 64
            // * 0.2) = sqrt(87.2).
            DOUBLE damage = (2 * POW + 5) * ((attMAXHEP - (attMAXHEP - attHP) * (1 - i020 / 100d)).Sqrt) / 
                                                      (ExtraConstants.VAL_ATTACKDAMAGE_COEFF + defDEF + (defwall.Sqrt));

            CDebug.Logx(CDEnum.DATASET, "(2 * POW:" + POW + " + 5) * (√(attMAXHP:" + attMAXHEP + " - (attMAXHP:" + attMAXHEP + " - attHP:" + attHP + ") * (1 - 攻撃側全力攻撃スキル値:" + work.CalcI020[0] + " / 100))) / (" + ExtraConstants.VAL_ATTACKDAMAGE_COEFF + " + defDEF:" + defDEF + " + (√defwall:" + defwall.Sqrt + ")) = " + damage);

            return damage;
        }

        /// <summary>
        /// ダメージ値
        /// 反撃ダメージ値＝（２×ＰＯＷ＋５）×√ＨＰ／（係数＋攻撃側ＤＥＦ＋√攻撃側防壁）／３
        /// </summary>
        public DOUBLE BTL_GetDamageCounter(DivisionData attdd, UnitData attud)
        {
            // Called on the unit that strikes back; its own POW and current HP set the damage.
            CDebug.Logx(CDEnum.DATASET, "BTL_GetDamageCounter(防御師団：" + attdd.unique + ", 防御ユニット：" + attud.unique + ")    ダメージ値のベース値");

            DOUBLE defHP = (DOUBLE)this.HP;
            CDebug.Logx(CDEnum.DATASET, "defHP = " + defHP);
            // The wall is chosen by the attacking division's dominion, the same rule as
            // BTL_GetDamage.
            DOUBLE attwall = (DOUBLE)((attdd.dominion == (int)DataSetDef.ENUM_DOMINION.自軍勢力) ? this.divisionF[0].wall : this.divisionF[1].wall);
            CDebug.Logx(CDEnum.DATASET, "attwall = attdd.dominion == (int)DataSetDef.ENUM_DOMINION.自軍勢力 ? divisionF[0].wall : divisionF[1].wall");
            CDebug.Logx(CDEnum.DATASET, attwall + " = " + attdd.dominion + " == " + (int)DataSetDef.ENUM_DOMINION.自軍勢力 + " ? " + this.divisionF[0].wall + " : " + this.divisionF[1].wall);
            DOUBLE attHP = (DOUBLE)attud.HP;
            CDebug.Logx(CDEnum.DATASET, "attHP = " + attHP);

            CDebug.Logx(CDEnum.DATASET, "反撃ダメージ値のベース値");

            CDebug.Logx(CDEnum.DATASET, unique + "の計算　目標：" + attud.unique);

            // Only the current HP counts, there is no I020 term, and the result is divided by 3.
            // POW 10 and HP 49 give 25 * 7 = 175 before the divisor and the division by 3.
            DOUBLE damage = (2 * POW + 5) * defHP.Sqrt / (ExtraConstants.VAL_COUNTERDAMAGE_COEFF + attud.DEF + attwall.Sqrt) / 3.0D;

            CDebug.Logx(CDEnum.DATASET, "(2 * POW:" + POW + " + 5) * √defHP:" + defHP.Sqrt + " / (" + ExtraConstants.VAL_COUNTERDAMAGE_COEFF + " + attud.DEF:" + attud.DEF + " + √attwall:" + attwall.Sqrt + ") / 3 = " + damage);
            return damage;
        }

        /// <summary>
        /// 攻撃ダメージ値計算
        /// </summary>
        /// <param name="defdd">防御側　師団データ</param>
        /// <param name="defud">防御側　ユニットデータ</param>
        /// <returns></returns>
        public DOUBLE BTL_GetAttackDamage(DivisionData defdd, UnitData defud)
        {
            // A thin wrapper that keeps the attack and counter entry points parallel.
            return this.BTL_GetDamage(defdd, defud);
        }

        /// <summary>
        /// 攻撃反撃ダメージ値計算
        /// </summary>
        /// <param name="attdd">攻撃側　師団データ</param>
        /// <param name="defud">防御側　ユニットデータ</param>
        /// <returns></returns>
        public DOUBLE BTL_GetAttackDamageCounter(DivisionData attdd, UnitData defud)
        {
            // The roles swap: defud computes the counter with its own POW and HP, and this unit is
            // the target.
            return defud.BTL_GetDamageCounter(attdd, this);
        }

        /// <summary>
        /// クリティカルダメージ計算（クリティカル未発生時は引数をそのまま返す）
        /// </summary>
        /// <param name="dmg">ダメージ値</param>
        /// <returns></returns>
        public DOUBLE BTL_GetCriticalDamage(DOUBLE dmg)
        {
            CDebug.Logx(CDEnum.DATASET, "BTL_GetCriticalDamage(DOUBLE dmg(" + dmg + "))    クリティカルダメージ計算（クリティカル未発生時は引数をそのまま返す）");
            CDebug.Logx(CDEnum.DATASET, "work.criticalDamageUP > 0 ? dmg + dmg * work.criticalDamageUP / 100 : dmg");
            CDebug.Logx(CDEnum.DATASET, work.criticalDamageUP + " > 0 ? " + dmg + " + " + dmg + " * " + work.criticalDamageUP + " / 100 : " + dmg);
            // Adds criticalDamageUP percent: a bonus of 50 turns 100 damage into 150.
            return (work.criticalDamageUP > 0) ? dmg + dmg * work.criticalDamageUP / 100d : dmg;
        }

        /// <summary>
        /// 特攻計算
        /// </summary>
        private int SpecialCalc(string tr, string sp, List<int> skills, List<int> tactics)
        {
            //特攻専用（skillsは特攻専用スキルのみのリスト）
            CDebug.Logx(CDEnum.DATASET, "SpecialCalc(種族(" + tr + "), 特攻(" + sp + "))");

            //攻撃特攻＋追加スキル補正＋戦術＋全種補正
            List<int> splist = sp.NTGetStrListIndex(DataSetDef.STR_SPECIAL);
            // splist comes from this unit's special string, indexed like STR_SPECIAL; tribe comes
            // from the target's tribe string, one entry per STR_TRIBE index.
            List<int> tribe = tr.NTGetStrListIndex(DataSetDef.STR_TRIBE);
            // One result slot per tribe; only tribes the target has (tribe[i] nonzero) contribute.
            List<int> ret = DataSetDef.SetInitialize<int>(DataSetDef.STR_TRIBE.Count, 0);

            //all
            int all = (tactics[(20 * 2)] == 100) ? 0 : tactics[(20 * 2)];
            CDebug.Logx(CDEnum.DATASET, "戦術：全種特攻数    all = tactics[20 * 2] == 100 ? 0 : tactics[20 * 2]");
            CDebug.Logx(CDEnum.DATASET, "戦術：全種特攻数    " + all + " = " + tactics[(20 * 2)] + " == 100 ? 0 : " + tactics[(20 * 2)]);

            for (int i = 0; i < DataSetDef.STR_TRIBE.Count; i++)
            {
                // skills and tactics hold two entries per tribe and only the even positions are
                // read. A tactics entry of exactly 100 counts as 0; position 40 (index 20 * 2) is
                // the all entry.
                int tac = tactics[i * 2] == 100 ? 0 : tactics[i * 2];

                CDebug.Logx(CDEnum.DATASET, "tac = tactics[i * 2] == 100 ? 0 : tactics[i * 2]");
                CDebug.Logx(CDEnum.DATASET, "" + tac + " = tactics[" + DataSetDef.STR_TRIBE[i] + "](" + tactics[i * 2] + ") == 100 ? 0 : " + tactics[i * 2]);

                // Each tribe sums own special, skill, tactic, all and splist[20], times the
                // target's tribe value. splist[i] 1, skill 2 and the rest 0 with tribe value 1
                // give 3.
                ret[i] = (splist[i] + skills[i * 2] + tac + all + splist[20]) * tribe[i];

                CDebug.Logx(CDEnum.DATASET, "ret[i] = (splist[i] + skills[i * 2] + tac + all + splist[20]) * tribe[i]");
                CDebug.Logx(CDEnum.DATASET, "ret[" + DataSetDef.STR_TRIBE[i] + "](" + ret[i] + ") = (splist[" + DataSetDef.STR_TRIBE[i] + "](" + splist[i] + ") + skills[" + DataSetDef.STR_TRIBE[i] + "](" + skills[i * 2] + ") + tac(" + tac + ") + all(" + all + ") + splist[全](" + splist[20] + ")) * tribe[" + DataSetDef.STR_TRIBE[i] + "](" + tribe[i] + ")");
            }
            CDebug.Logx(CDEnum.DATASET, "特攻集計結果    ret = " + string.Join(", ", ret.Select((value, index) => string.Format("[{0}]{1}", index, value)).ToArray()));
            CDebug.Logx(CDEnum.DATASET, "合計  " + ret.Sum());
            // The total over all tribes is returned as the magnitude.
            return ret.Sum();
        }

        /// <summary>
        /// 特攻マグニチュード倍率
        /// </summary>
        /// <param name="defud"></param>
        /// <returns></returns>
        public int GetSpecialAttackMagnitude(DivisionData divFrom, UnitData defud)
        {
            // Own special and own CalcKSpecial are combined with the attacking division's
            // CalcKSpecial against the defender's tribe.
            return this.SpecialCalc(defud.tribe, this.special, this.work.CalcKSpecial, divFrom.work.CalcKSpecial);
        }

        /// <summary>
        /// 特攻加算
        /// </summary>
        /// <param name="dmg"></param>
        /// <param name="defud"></param>
        /// <returns></returns>
        public DOUBLE BTL_GetTokkouDamage(DivisionData divFrom, UnitData defud, DOUBLE dmg, ref List<string> panelEnv, ref List<string> panelDef)
        {
            CDebug.Logx(CDEnum.DATASET, "BTL_GetTokkouDamage()    攻撃側特攻計算");
            // The multiplier stays 1.0 unless the magnitude is positive.
            DOUBLE retd = 1.0D;
            int magVal = this.GetSpecialAttackMagnitude(divFrom, defud);
            CDebug.Logx(CDEnum.DATASET, "magVal = " + magVal);
            if (magVal > 0)
            {
                // Magnitude 2 against defender J010 25 gives 1 + 2 * 75 / 100 = 2.5, and the panel
                // entry reads K000;2.5.
                retd = 1.0 + magVal * (100 - defud.work.CalcJ010[0]) / (DOUBLE)100;
                panelEnv.Add("K000;" + ((double)retd).ToString("0.0"));
                if (defud.work.CalcJ010[0] > 0)
                {
                    panelDef.Add("J010");
                }
                CDebug.Logx(CDEnum.DATASET, "【攻撃側：" + this.unique + "】 特攻最終倍率＝" + retd + " /防御側（" + defud.unique + "）特攻防御＝" + defud.work.CalcJ010[0] + " /特攻倍率＝" + magVal);
            }
            return dmg * (retd);
        }

        /// <summary>
        /// 特攻加算　反撃用
        /// </summary>
        /// <param name="dmg"></param>
        /// <param name="defud"></param>
        /// <returns></returns>
        public DOUBLE BTL_GetTokkouDamageCounter(DivisionData divFrom, UnitData defud, DOUBLE dmg, ref List<string> panelAtt, ref List<string> panelDef, ref List<string> panelEnv)
        {
            // Same special-attack multiplier as BTL_GetTokkouDamage, plus this unit's I015 added
            // on top.
            DOUBLE retd = 1.0D;
            int magVal = this.GetSpecialAttackMagnitude(divFrom, defud);

            if (magVal > 0)
            {
                retd = 1.0 + magVal * (100 - defud.work.CalcJ010[0]) / (DOUBLE)100;
                panelEnv.Add("K000;" + ((double)retd).ToString("0.0"));
                if (defud.work.CalcJ010[0] > 0)
                {
                    panelDef.Add("J010");
                }
            }
            // I015 is reported on the attacker panel with its value whenever it is positive.
            if (this.work.CalcI015[0] > 0)
            {
                panelAtt.Add("I015;" + this.work.CalcI015[0].ToString());
            }

            CDebug.Logx(CDEnum.DATASET, "【" + this.unique + "】 反撃倍加＋特攻最終倍率＝" + (retd + (double)(this.work.CalcI015[0])) + " /攻撃側特攻防御＝" + defud.work.CalcJ010[0] + " /特攻倍率＝" + magVal + " /反撃倍率＝" + this.work.CalcI015[0]);
            // I015 is added to the multiplier as a whole number: 1.0 with I015 1 doubles the
            // damage.
            return dmg * (retd + (double)(this.work.CalcI015[0]));
        }

        /// <summary>
        ///　全力攻撃（Ｉ020）
        /// </summary>
        public DOUBLE BTL_GetZenryokuDamage(DOUBLE dmg, ref List<string> panel)
        {
            CDebug.Logx(CDEnum.DATASET, "BTL_GetZenryokuDamage()    全力攻撃");
            // The I020 panel entry is added once per list.
            if (this.work.CalcI020[0] > 0)
            {
                if (panel.FindIndex(a => a == "I020") == -1) panel.Add("I020");
            }
            // Unlike the 80 cap inside BTL_GetDamage, I020 is not capped here: I020 30 gives 1.3
            // times the damage.
            DOUBLE ret = dmg + dmg * this.work.CalcI020[0] / 100d;
            CDebug.Logx(CDEnum.DATASET, "ret = dmg + dmg * work.CalcI020[0] / 100");
            CDebug.Logx(CDEnum.DATASET, ret + " = " + dmg + " + " + dmg + " * " + this.work.CalcI020[0] + "(全力攻撃) / 100");

            return ret;
        }

        /// <summary>
        /// 多段攻撃
        /// </summary>
        public DOUBLE BTL_GetMultiAttack(DOUBLE dmg, ref List<string> panel)
        {
            CDebug.Logx(CDEnum.DATASET, "BTL_GetMultiAttack()    多段攻撃");
            // Each I022 count adds 35%: I022 2 gives 1.7 times.
            DOUBLE ret = dmg * (1 + work.CalcI022[0] * 0.35d);
            CDebug.Logx(CDEnum.DATASET, "ret = dmg * (1 + work.CalcI022[0] * .35d)");
            CDebug.Logx(CDEnum.DATASET, ret + " = " + dmg + " * (1 + " + this.work.CalcI022[0] + "(多段攻撃) * .35d)");
            // The panel shows I022 + 1, so I022 2 is shown as I022;3, and it is added once.
            if (work.CalcI022[0] > 0 && panel.FindIndex(a => a == "I022;" + (work.CalcI022[0]+ 1)) == -1)
            {
                panel.Add("I022;" + (work.CalcI022[0] + 1));
            }
            return ret;
        }

        /// <summary>
        /// 反撃量を減少
        /// </summary>
        public DOUBLE BTL_GetResistDamageCounter(DOUBLE dmg, ref List<string> panel)
        {
            // I021 is added to the panel on every call where it is positive, without a duplicate
            // check.
            if (work.CalcI021[0] > 0)
            {
                panel.Add("I021");
            }
            // I021 30 cuts the counter damage to 70%.
            return dmg - dmg * work.CalcI021[0] / 100d;
        }

        /// <summary>
        /// 陣営反転時のダメージ
        /// </summary>
        public DOUBLE BTL_GetLoyaltyDamage()
        {
            // A fixed amount from DataSetDef, independent of both units.
            return (DOUBLE)DataSetDef.DAMAGE_LOYALTY;
        }

        /// <summary>
        /// 体躯系全般
        /// 堅守体躯・神魔体躯の合計値から堅守体躯減算値を引き、矮小体躯の回避・増加を判定する
        /// hunt:堅守体躯減算値
        /// </summary>
        public DOUBLE BTL_GetDiffBody(int hunt, DOUBLE dmg, ref List<string> panel)
        {
            // Called on the defender; hunt comes from the attacker.
            CDebug.Logx(CDEnum.DATASET, "【" + this.unique + "】体躯系ダメージ差分　(堅守体躯減算値：" + hunt + ")");
            CDebug.Logx(CDEnum.DATASET, "堅守体躯：" + work.CalcJ017[0] + "    神魔体躯：" + work.CalcJ034[0]);

            // diffsub is J017 plus J034.
            int diffsub = work.CalcJ017[0] + work.CalcJ034[0];
            CDebug.Logx(CDEnum.DATASET, "j017 = " + diffsub);
            // hunt is subtracted (floored at 0) only when J034 is 0: J017 30 with hunt 10 gives
            // 20.
            if (diffsub > 0 && work.CalcJ034[0] == 0)
            {
                diffsub = (diffsub - hunt < 0) ? 0 : (diffsub - hunt);
            }
            CDebug.Logx(CDEnum.DATASET, "堅守体躯(" + hunt + ")減算後（神魔体躯があると減算されない）　　j017 = " + diffsub);

            int diffadd = 0;
            int flg_J19 = work.CalcJ019[0];
            CDebug.Logx(CDEnum.DATASET, "diffadd = work.CalcJ019[0](矮小体躯：" + work.CalcJ019[0] + ")    = " + flg_J19);
            bool flgJ19 = (flg_J19 > 0) ? true : false;
            CDebug.Logx(CDEnum.DATASET, "矮小体躯回避フラグ    flg_J19 = " + flgJ19);

            DOUBLE retd = 0D;
            bool endflg = false;
            // Any remaining reduction is kept in diffadd and reported as J017.
            if (diffsub > 0)
            {
                diffadd = diffsub;
                CDebug.Logx(CDEnum.DATASET, "(diffsub(" + diffadd + ") = j017(" + diffsub + ") - diffadd(" + flg_J19 + ")) >= 0    矮小体躯との差分で堅守体躯の方が大きい");
                panel.Add("J017");
            }

            if (flgJ19)
            {
                CDebug.Logx(CDEnum.DATASET, "矮小体躯回避チェックあり    flg_J19 = " + flgJ19 + "    " + flg_J19 + "%で回避");

                // With J019 positive, a 0 to 99 roll below J019 cancels the damage entirely.
                if (DataSetDef.Rand100() < flg_J19)
                {
                    //回避（ダメージ倍率）
                    retd = 0.0D;
                    endflg = true;
                    panel.Add("J019");
                    CDebug.Logx(CDEnum.DATASET, "回避成功    retd = " + retd);
                }
                else
                {
                    //失敗
                    CDebug.Logx(CDEnum.DATASET, "回避失敗");

                    // A failed J019 roll raises the damage only when there is no reduction: J019
                    // 25 turns 100 into 125. With a reduction, the reduction path below applies
                    // instead.
                    if (diffadd == 0)
                    {
                        CDebug.Logx(CDEnum.DATASET, "堅守体躯なし    diffsub = " + diffadd);
                        //ダメージ増加
                        retd = dmg + dmg * flg_J19 / 100d;
                        CDebug.Logx(CDEnum.DATASET, "ダメージ増加    retd(" + retd + ") = dmg(" + dmg + ") + dmg(" + dmg + ") * diffadd(" + flg_J19 + ") / 100");
                        endflg = true;
                    }
                }
            }


            //回避も増加もしていない場合は減算
            if (!endflg)
            {
                CDebug.Logx(CDEnum.DATASET, "矮小体躯なし    endflg = " + endflg);
                // Reduction path: diffadd 20 turns 100 damage into 80; diffadd 0 leaves it
                // unchanged.
                retd = dmg * ((100 - diffadd) / 100d);
                CDebug.Logx(CDEnum.DATASET, "ダメージ減算    retd(" + retd + ") = dmg(" + dmg + ") * (100 - diffsub(" + diffadd + ")) / 100d");
            }
            CDebug.Logx(CDEnum.DATASET, "体躯系ダメージ：" + retd + " 元ダメージ=" + dmg + " 体躯減算割合=" + ((100 - diffadd) / 100d));
            return retd;
        }

        /// <summary>
        /// 専守防衛
        /// </summary>
        /// <param name="dmg"></param>
        /// <param name="panel"></param>
        /// <param name="panel2"></param>
        /// <param name="flgP010">優先判定</param>
        /// <returns></returns>
        public DOUBLE BTL_ExclusiveDefense(DOUBLE dmg, ref List<string> panel, ref List<string> panel2, bool flgP010)
        {
            // Only J014 on this unit matters; flgP010 decides which panel reports it.
            CDebug.Logx(CDEnum.DATASET, "BTL_ExclusiveDefense()    専守防衛  一つでもあればダメージ半減");
            DOUBLE ret = dmg;
            CDebug.Logx(CDEnum.DATASET, "work.CalcJ014[0](専守防衛) = " + work.CalcJ014[0]);
            // When flgP010 is set, P010 goes to panel2 and the damage is not halved.
            if (work.CalcJ014[0] > 0)
            {
                if (!flgP010)
                {
                    panel.Add("J014");
                    ret /= 2d;
                }
                else
                {
                    panel2.Add("P010");
                }
            }
            CDebug.Logx(CDEnum.DATASET, "ret = " + ret);
            return ret;
        }

        /// <summary>
        /// 職業補正値を返す
        /// </summary>
        /// <returns>補正値（doubleで返す）</returns>
        public DOUBLE BTL_JobCorrect(UnitData defud, DOUBLE dmg, ref List<string> panel)
        {
            CDebug.Logx(CDEnum.DATASET, "BTL_JobCorrect()    職相性補正");
            DOUBLE dd;
            // The matchups form a cycle: ブレイダー beats デストロイヤー, ランサー beats ブレイダー, シューター beats ランサー,
            // キャスター beats シューター, ガーダー beats キャスター, and デストロイヤー beats ガーダー. Only the attacker's
            // advantage applies; there is no penalty branch.
            switch ((DataSetDef.ENUM_JOB)job)
            {
                case DataSetDef.ENUM_JOB.ブレイダー:
                    dd = (defud.job == (int)DataSetDef.ENUM_JOB.デストロイヤー) ? DataSetDef.MAX_JOB_CORRECT
                                                                                : DataSetDef.NON_JOB_CORRECT;
                    break;
                case DataSetDef.ENUM_JOB.ランサー:
                    dd = (defud.job == (int)DataSetDef.ENUM_JOB.ブレイダー) ? DataSetDef.MAX_JOB_CORRECT
                                                                            : DataSetDef.NON_JOB_CORRECT;
                    break;
                case DataSetDef.ENUM_JOB.シューター:
                    dd = (defud.job == (int)DataSetDef.ENUM_JOB.ランサー) ? DataSetDef.MAX_JOB_CORRECT
                                                                          : DataSetDef.NON_JOB_CORRECT;
                    break;
                case DataSetDef.ENUM_JOB.キャスター:
                    dd = (defud.job == (int)DataSetDef.ENUM_JOB.シューター) ? DataSetDef.MAX_JOB_CORRECT
                                                                            : DataSetDef.NON_JOB_CORRECT;
                    break;
                case DataSetDef.ENUM_JOB.ガーダー:
                    dd = (defud.job == (int)DataSetDef.ENUM_JOB.キャスター) ? DataSetDef.MAX_JOB_CORRECT
                                                                            : DataSetDef.NON_JOB_CORRECT;
                    break;
                case DataSetDef.ENUM_JOB.デストロイヤー:
                    dd = (defud.job == (int)DataSetDef.ENUM_JOB.ガーダー) ? DataSetDef.MAX_JOB_CORRECT
                                                                          : DataSetDef.NON_JOB_CORRECT;
                    break;
                default:
                    dd = DataSetDef.NON_JOB_CORRECT;
                    break;
            }

            // V002 is added to the panel only when the advantage applied.
            if (dd == DataSetDef.MAX_JOB_CORRECT)
            {
                panel.Add("V002");
            }

            CDebug.Logx(CDEnum.DATASET, "　攻撃側：" + this.unique + " ⇨ 防御側：" + defud.unique + "＝　職相性補正値：" + dd + "    職相性補正ダメージ = " + dmg * dd);

            return dmg * dd;
        }

        //自爆系
        public DOUBLE BTL_DestructDamage(UnitData defud)
        {
            // Damage is based on this unit's current HP and I019, reduced by the target's J027_2.
            DOUBLE retd = 0.0D;

            // HP 80, I019 50 and J027_2 25 give 40 * 0.75 = 30.
            retd = HP * work.CalcI019[0] / 100 * ((100 - defud.work.CalcJ027_2[0]) / 100d);
            CDebug.Logx(CDEnum.DATASET, defud.unique + ".自爆障壁結界値=" + defud.work.CalcJ027_2[0] + " HP=" + HP + "  ダメージ値：" + retd);

            return retd;
        }

        /// <summary>
        /// フォース増加値算出
        /// </summary>
        /// <param name="defud"></param>
        /// <param name="defDiv"></param>
        /// <param name="avoid"></param>
        /// <returns></returns>
        public List<int> BTL_ForceUp(UnitData defud, DivisionData defDiv, bool avoid)
        {
            // Three values: attacker gain, defender gain, and a defender reduction.
            List<int> ret = DataSetDef.SetInitialize<int>(3, 0);

            // floor(sqrt(WIS / 4) + WIS / 6 + 3): WIS 36 gives 3 + 6 + 3 = 12.
            ret[0] = (int)(((((DOUBLE)this.WIS / 4).Sqrt + (DOUBLE)this.WIS / 6 + 3)));
            // The same formula on the defender's WIS, divided by 3: WIS 36 gives 4.
            ret[1] = (int)((((((DOUBLE)defud.WIS / 4).Sqrt + (DOUBLE)defud.WIS / 6 + 3) / 3)));

            List<int> skill = defDiv.GetDeffenceSkillAll(this);
            // With I010 active, no first defence skill in the defending division, and no evade,
            // the defender gains nothing and loses half of the attacker's I010 instead.
            if (this.skills.skills.GetSkillIdActiveCount("I010") > 0 && skill[0] == 0 && !avoid)
            {
                ret[1] = 0;
                ret[2] = this.work.CalcI010[0] / 2;
            }
            // I020 scales the attacker gain by 1 + I020 * 0.005, capped at 3: I020 40 turns 12
            // into 14.
            if (this.work.CalcI020[0] > 0)
            {
                ret[0] = (int)((DOUBLE)ret[0] * Math.Min(3, (1 + (this.work.CalcI020[0] * 0.005))));
            }
            CDebug.Logx(CDEnum.DATASET, "【フォース増加値(回避：" + avoid + ")】　/側面攻撃値：" + this.work.CalcI010[0] + " /攻撃側上昇値：" + ret[0] + " /防御側上昇値：" + ret[1] + " /防御側削減値：" + ret[2]);
            return ret;
        }

        /// <summary>
        /// 竜鱗守護
        /// </summary>
        /// <param name="unit">相対ユニット</param>
        /// <param name="att">攻撃側与ダメージ</param>
        /// <param name="def">防御側与ダメージ</param>
        /// <param name="panel">J020の加工済みパネル</param>
        /// <param name="mode">行動（攻撃/防御）</param>
        /// <returns>ダメージ</returns>
        public DOUBLE BTL_DragonScaleProtection(UnitData unit, DOUBLE att, DOUBLE def, ref List<string> panel, string mode)
        {
            // Called on the defender with J020; unit is the other side, att the damage to check
            // and def the reference value.
            CDebug.Logx(CDEnum.DATASET, "BTL_DragonScaleProtection(unit(相対ユニット)：" + unit.unique + ", att(攻撃側与ダメージ)：" + att + ", def(防御側与ダメージ)：" + def + ", ref List<string> panel, mode(行動(攻撃/防御))：" + mode + ")    竜鱗守護");

            DOUBLE ret = att;

            // When attacking, a unit with I016 active ignores the protection completely.
            if (unit.skills.skills.GetSkillIdActiveCount("I016") > 0 && mode == "att")
            {
                CDebug.Logx(CDEnum.DATASET, "攻撃時、I016(次元斬撃)があると竜鱗守護は無効");
                return ret;
            }
            DOUBLE skillVar = work.CalcJ020[0];
            CDebug.Logx(CDEnum.DATASET, "work.CalcJ020[0](竜鱗守護) = " + work.CalcJ020[0]);
            // J020 is halved when the other unit's special matches 竜 or its CalcKSpecial[20] is
            // positive.
            if (work.CalcJ020[0] > 0)
            {
                // A zero J020 skips the halving and, in the check below, cancels only damage of 0
                // or less.
                if (unit.special.NTCompareStr("竜") || unit.work.CalcKSpecial[20] > 0)
                {
                    CDebug.Logx(CDEnum.DATASET, "work.CalcJ020[0] > 0    unit.special = " + unit.special + "    unit.work.CalcKSpecial[竜] = " + unit.work.CalcKSpecial[20]);
                    CDebug.Logx(CDEnum.DATASET, "竜特攻があればスキル値を半減");
                    skillVar = work.CalcJ020[0] / 2d;
                    CDebug.Logx(CDEnum.DATASET, "J020 = " + work.CalcJ020[0] + " / 2d    = " + skillVar);
                }
            }

            // All or nothing: def 50 with J020 40 gives 20, so an attack of 15 becomes 0 and one
            // of 25 stays 25. Halved to 20, the threshold drops to 10.
            ret = ((def * skillVar / 100 >= att) ? 0 : att);
            CDebug.Logx(CDEnum.DATASET, "ダメージ無効化チェック    ret = def * J020 / 100 >= att ? 0d : att");
            CDebug.Logx(CDEnum.DATASET, "ダメージ無効化チェック    ret = " + def + " * " + skillVar + " / 100 >= " + att + " ? 0d : " + att);
            if (ret == 0)
            {
                panel.Add("J020");
            }
            CDebug.Logx(CDEnum.DATASET, "最終ダメージ    ret = " + ret);
            return ret;
        }

        /// <summary>
        /// Sets work.Convergence from attSkill flags at positions 4 to 8; the highest flagged
        /// position wins.
        /// </summary>
        public void BTL_SetConvergence(List<int> attSkill)
        {
            // Positions 4 and 5 both set together count as position 6; with none of them set,
            // CONVERGENCE[10] is used.
            if (attSkill[8] > 0)
                work.Convergence = ExtraConstants.CONVERGENCE[8];
            else if (attSkill[7] > 0)
                work.Convergence = ExtraConstants.CONVERGENCE[7];
            else if (attSkill[6] > 0 || (attSkill[5] > 0 && attSkill[4] > 0))
                work.Convergence = ExtraConstants.CONVERGENCE[6];
            else if (attSkill[5] > 0)
                work.Convergence = ExtraConstants.CONVERGENCE[5];
            else if (attSkill[4] > 0)
                work.Convergence = ExtraConstants.CONVERGENCE[4];
            else
                work.Convergence = ExtraConstants.CONVERGENCE[10];
        }

        /// <summary>
        /// 体力吸収　ダメージ値計算
        /// </summary>
        public DOUBLE BTL_DamageHeal(UnitData defud, ref List<string> panel)
        {
            // Returns 0 unless every condition below holds.
            DOUBLE ret = 0;
            // Draining needs a target whose tribe does not match 死 or 器, a positive own H013, and
            // a target without an active skill named 異常耐性. HP 60 with H013 20 gives 12.
            if (!defud.tribe.NTCompareStr("死", "器") && work.CalcH013[0] > 0 && defud.skills.skills.GetSkillNameActiveCount("異常耐性") == 0)
            {
                ret = HP * work.CalcH013[0] / 100;
                if (panel.FindIndex(a => a == "H013") == -1) panel.Add("H013");
            }
            return ret;
        }

        #endregion ● ダメージ計算

        #region ● その他



        /// <summary>
        /// 支払い金額計算
        /// </summary>
        /// <returns></returns>
        public int Payment(int R005)
        {
            // One rarity per equip slot, looked up in itemDC by the slot's item index; empty or
            // unknown slots stay 0.
            List<int> tmpRareList = DataSetDef.SetInitialize<int>(equips.Count, 0);
            for (int i = 0; i < this.equips.Count; i++)
            {
                ItemData itd = itemDC.Find(a => a.index == this.equips[i].index);
                if (itd != null) tmpRareList[i] = itd.rare;
            }

            // Base pay = cost * LEVEL + square of slot 0 rarity + square of slot 1 rarity + 10.
            // Cost 5, level 4 and rarities 2 and 3 give 20 + 4 + 9 + 10 = 43.
            FLOAT pay = (FLOAT)(this.cost * this.LEVEL + (tmpRareList[0] * tmpRareList[0]) + (tmpRareList[1] * tmpRareList[1]) + 10);
            CDebug.Logx(CDEnum.DATASET, "payBase【" + pay + " = " + this.cost + "*" + this.LEVEL + "+ (" + tmpRareList[0] + "*" + tmpRareList[0] + " ) + (" + tmpRareList[1] + "*" + tmpRareList[1] + ") +" + 10);

            // Scaled by (125 - loyalty)% and by (100 - R005)%: 43 with loyalty 75 and R005 20
            // gives 43 * 0.5 * 0.8 = 17.2.
            FLOAT payment = (FLOAT)(pay * (125 - loyalty) * 0.01f * (100 - R005) / 100f);
            CDebug.Logx(CDEnum.DATASET, "payment【" + payment + "= (" + pay + "* (" + 125 + " -" + this.loyalty + " ) *" + 0.01f + ") * (" + 100 + "-" + R005 + ") /" + 100f);

            // With R002 active the payment is halved: 17.2 becomes 8.6, which the final int cast
            // truncates to 8.
            payment = (skills.skills.GetSkillIdActiveCount("R002") > 0) ? payment * 0.5f : payment;
            payment = (100 * payment) / 100;
            // A pay of -1 on the template means the unit is never paid.
            if (this.pay == -1)
            {
                payment = 0;
            }
            CDebug.Logx(CDEnum.DATASET, "" + unique + "のお給料：" + payment);

            return (int)payment;
        }

        /// <summary>
        /// 攻撃スキルを設定
        /// </summary>
        public void SetAttackSkill(int dominion)
        {
            // Every rebuild starts with skill Y001, set up with power 0 and MAXCOUNT.
            SkillConfig.SkillBase sb = skills.AddSkillsId("Y001");
            if (sb != null)
            {
                DivisionData dd = null;
                List<UnitData> ud = new List<UnitData>() { this };
                // A division is bound only when the unit belongs to one and the caller passed a
                // dominion above -1; otherwise dd stays null.
                if (division > DataSetDef.NONINDEX && dominion > -1)
                {
                    if (PLAYER)
                    {
                        dd = divisionD.player.Find(a => a.index == division);
                    }
                    else
                    {
                        dd = divisionD.enemy.Find(a => a.index == division);
                    }
                }
                // The division list always contains dd, even when dd is null.
                sb.setBase(dd, new List<DivisionData>() { dd }, this, ud, SkillConfig.SkillBase.MAXCOUNT, 0);
                if (dominion > -1)
                    sb.SetDominion(dominion);
                sb.SetMode(SkillConfig.SkillBase.SkillMode.Skill);
                sb.SetTiming(SkillConfig.SkillBase.SkillTiming.ラウンド);
            }
        }

        /// <summary>
        /// スキルを設定
        /// </summary>
        public SkillConfig.SkillBase SetSkillData(SkillData sd, int dominion, int md, int tm)
        {
            // Returns the added skill, or null when neither the id nor the name resolves.
            SkillConfig.SkillBase sb = null;
            if (sd.id != DataSetDef.NULL)
            {
                sb = skills.AddSkillsId(sd.id);
            }
            // The name is used when the id is NULL or when adding by id fails.
            if (sb == null && sd.name != DataSetDef.NULL)
            {
                sb = skills.AddSkillsName(sd.name);
            }

            // md and tm of -1 leave the skill's own mode and timing. The numbers used by the
            // callers (0, 1, 2, 3, 4, 12) are also passed to DelSkill as the second key element,
            // so additions and removals must use the same number.
            if (sb != null)
            {
                DivisionData dd = null;
                List<UnitData> ud = new List<UnitData>() { this };
                // Same division binding rule as SetAttackSkill; dominion -1 leaves the skill
                // without a division.
                if (division > DataSetDef.NONINDEX && dominion > -1)
                {
                    if (PLAYER)
                    {
                        dd = divisionD.player.Find(a => a.index == division);
                    }
                    else
                    {
                        dd = divisionD.enemy.Find(a => a.index == division);
                    }
                }
                sb.setBase(dd, new List<DivisionData>() { dd }, this, ud, SkillConfig.SkillBase.MAXCOUNT, sd.power);
                if (dominion > -1)
                    sb.SetDominion(dominion);
                if (md > -1)
                    sb.SetMode((SkillConfig.SkillBase.SkillMode)md);
                if (tm > -1)
                    sb.SetTiming((SkillConfig.SkillBase.SkillTiming)tm);

                CDebug.Logx(CDEnum.DATASET, "SetSkillData 追加したスキル  " + sb.id + ":" + sb.name + "  mode = " + sb.mode + "  power = " + sb.power);
            }

            return sb;
        }

        /// <summary>
        /// 基礎スキル１ー？を設定
        /// </summary>
        public void SetBaseSkillBase(List<SkillData> sdList, int dominion)
        {
            // Template base skills are added with mode 2, the same as leader skills.
            foreach (SkillData i in sdList)
            {
                SetSkillData(i, dominion, 2, -1);
            }
        }

        /// <summary>
        /// 基礎スキル４ー？を設定
        /// </summary>
        public void SetBaseAssist(List<SkillData> sdList, int dominion)
        {
            // Assist skills are added with mode 12.
            foreach (SkillData i in sdList)
            {
                SetSkillData(i, dominion, 12, -1);
            }
        }

        /// <summary>
        /// 指定した装備インデックスの装備スキルを設定
        /// </summary>
        public void SetSkillEquip(int idx, EquipData ed)
        {
            // Item indices outside itemDS are ignored, so an empty slot adds nothing.
            if (ed.index > DataSetDef.NONINDEX && ed.index < itemDS.Count)
            {
                foreach (SkillData i in itemDS[ed.index].status)
                {
                    SetSkillData(i, -1, 1, -1);
                }
                // Attach skills go in with mode 4, status skills with mode 1; DelSkillEquip
                // removes them with the same numbers.
                for (int i2 = 0; i2 < itemDS[ed.index].attach.Count; i2++)
                {
                    if (itemDS[ed.index].attach[i2].name != DataSetDef.NULL)
                    {
                        SetSkillData(itemDS[ed.index].attach[i2], -1, 4, -1);
                        // Each equip slot owns two skillItem entries: slot 1 fills skillItem[2]
                        // and [3]. An attach with a NULL name clears its entry.
                        this.skillItem[idx * 2 + i2] = itemDS[ed.index].attach[i2];
                    }
                    else
                    {
                        this.skillItem[idx * 2 + i2] = new SkillData();
                    }

                }
            }
        }

        /// <summary>
        /// Adds skills for every equip slot in order; SetBaseSkill calls this after the skills are
        /// cleared.
        /// </summary>
        public void SetSkillEquipAll()
        {
            for (int ii = 0; ii < equips.Count; ii++)
            {
                SetSkillEquip(ii, equips[ii]);
            }
        }

        /// <summary>
        /// Removes the slot's status and attach skills using the key {unit index, mode, power} they
        /// were added with, and clears both of the slot's skillItem entries. Nothing happens for an
        /// empty slot.
        /// </summary>
        public void DelSkillEquip(int itemidx)
        {
            if (equips[itemidx].index > DataSetDef.NONINDEX)
            {
                foreach (SkillData i in itemDS[equips[itemidx].index].status)
                {
                    // The key has to match what SetSkillEquip added: unit index, mode 1 and the
                    // skill's power.
                    skills.DelSkill(i.id, new int[] { index, 1, i.power });
                }
                for (int i2 = 0; i2 < itemDS[equips[itemidx].index].attach.Count; i2++)
                {
                    skills.DelSkill(itemDS[equips[itemidx].index].attach[i2].id, new int[] { index, 4, itemDS[equips[itemidx].index].attach[i2].power });
                    // Both skillItem entries of the slot are reset whatever the attach names were.
                    this.skillItem[itemidx * 2 + i2] = new SkillData();
                }
            }
        }

        /// <summary>
        /// Runs DelSkillEquip for every slot, including empty ones, which it skips itself.
        /// </summary>
        public void DelSkillEquipAll()
        {
            for (int ii = 0; ii < equips.Count; ii++)
            {
                DelSkillEquip(ii);
            }
        }

        /// <summary>
        /// 称号をつけてるか
        /// </summary>
        public bool IsTitles()
        {
            // Only the first two title slots are checked.
            for (int i = 0; i < 2; i++)
            {
                if (!string.IsNullOrEmpty(titles[i].name)) return true;
            }
            return false;
        }

        /// <summary>
        /// 指定した師団セットインデックスのユニットの称号に称号を設定
        /// </summary>
        public void SetSkillTitleSkill(int idx, int titleIndex, TitleDataSet tds)
        {
            // Removes the slot's current title before adding the new one.
            SetSkillTitleSkill(idx, titleIndex, tds, true);
        }

        /// <summary>
        /// 指定した師団セットインデックスのユニットの称号に称号を設定
        /// </summary>
        public void SetSkillTitleSkill(int idx, int titleIndex, TitleDataSet tds, bool delFlg)
        {
            // An explicit tds wins; otherwise the title is looked up by titleIndex. Slot changes
            // happen only with a valid idx and a found title.
            TitleDataSet tds2 = (tds == null) ? titleDS.Find(a => a.index == titleIndex) : tds;
            if (idx > -1 && tds2 != null && idx < titles.Count)
            {
                // delFlg false is used by SetSkillTitleAll, right after SetBaseSkill cleared all
                // skills, so there is nothing to remove.
                if (delFlg)
                {
                    if (titles[idx].index > DataSetDef.NONINDEX && titles[idx].name != DataSetDef.NULL)
                    {
                        DelSkillTitleSkill(idx, titles[idx].index, null);
                    }
                }

                // Index and name are stored before the skills, and DelSkillTitleSkill compares
                // them later.
                titles[idx].index = tds2.index;
                titles[idx].name = tds2.name;

                // Status skills use mode 0 and the attach skill mode 3, matching the keys used in
                // DelSkillTitleSkill.
                foreach (SkillData i2 in tds2.status)
                {
                    SetSkillData(i2, -1, 0, -1);
                }
                SetSkillData(tds2.attach, -1, 3, -1);
                skillTitle[idx].Set(tds2.attach);
            }
            // special and divine are recalculated from all titles even when idx was invalid and
            // nothing changed.
            AddTitleSpecial();
            ChangeDivine();
        }

        /// <summary>
        /// 指定した師団セットインデックスのユニットの称号に称号を削除
        /// </summary>
        public void DelSkillTitleSkill(int idx, int titleIndex, TitleDataSet tds)
        {
            // The lookup by titleIndex is replaced below unless it matches the slot's stored
            // title.
            TitleDataSet tds2 = (tds == null) ? titleDS.Find(a => a.index == titleIndex) : tds;
            if (idx > -1 && idx < titles.Count)
            {
                if (titles[idx].index > DataSetDef.NONINDEX && titles[idx].name != DataSetDef.NULL)
                {
                    // The given title is used only when both index and name match the slot;
                    // otherwise the slot's own index is looked up.
                    tds2 = (tds2 != null && tds2.index == titles[idx].index && tds2.name == titles[idx].name) ? tds2 : titleDS.Find(a => a.index == titles[idx].index);

                    // The slot is cleared before its skills are removed; the removal keys use the
                    // title data, not the slot.
                    titles[idx].index = DataSetDef.NONINDEX;
                    titles[idx].name = DataSetDef.NULL;
                    foreach (SkillData i2 in tds2.status)
                    {
                        skills.DelSkill(i2.id, new int[] { index, 0, i2.power });
                    }
                    if (tds2 != null) skills.DelSkill(tds2.attach.id, new int[] { index, 3, tds2.attach.power });
                    skillTitle[idx].Init();
                }
            }
            AddTitleSpecial();
            ChangeDivine();
        }

        /// <summary>
        /// 指定したインデックスの称号を設定・削除　mode = 1 で削除
        /// </summary>
        public void SetDelSkillTitleAll(int mode, int idx)
        {
            // mode 1 removes the slot's title; any other value adds it again without removing it
            // first.
            if (mode == 1)
            {
                DelSkillTitleSkill(idx, titles[idx].index, null);
            }
            else
            {
                SetSkillTitleSkill(idx, titles[idx].index, null, false);
            }
        }

        /// <summary>
        /// 指定した師団セットインデックスのユニットの称号に称号を設定
        /// </summary>
        public void SetSkillTitleAll()
        {
            // Adds every slot's current title again. A slot whose index matches no TitleDataSet
            // only triggers the special and divine recalculation.
            for (int ii = 0; ii < titles.Count; ii++)
            {
                SetDelSkillTitleAll(0, ii);
            }
        }

        /// <summary>
        /// 指定した師団セットインデックスのユニットの称号に称号を削除
        /// </summary>
        public void DelSkillTitleAll()
        {
            // Removes every slot's title and its skills.
            for (int ii = 0; ii < titles.Count; ii++)
            {
                SetDelSkillTitleAll(1, ii);
            }
        }

        /// <summary>
        /// Collects up to two title specials normalized against STR_SPECIAL; titles without a
        /// special add an empty NULL part.
        /// </summary>
        public void AddTitleSpecial()
        {
            List<string> tmpTitleList = DataSetDef.SetInitialize<string>(DataSetDef.UNITDATA_TITLES, DataSetDef.NULL);
            for (int i = 0; i < titles.Count; i++)
            {
                TitleDataSet tds = titleDS.Find(a => a.index == titles[i].index);
                if (tds != null && tds.special != DataSetDef.NULL)
                {
                    tmpTitleList[i] = tds.special.NTCheckStr(DataSetDef.STR_SPECIAL);
                }
            }
            // Only slots 0 and 1 reach the special string.
            AddTitleSpecial(tmpTitleList[0], tmpTitleList[1]);
        }

        /// <summary>
        /// The special string is rebuilt from the template each time, so earlier title parts never
        /// build up. Nothing happens when the template is unresolvable.
        /// </summary>
        public void AddTitleSpecial(string s1,string s2)
        {
            if (unitDatas != null)
            {
                this.special = this.unitDatas.special + s1 + s2;
            }
        }

        /// <summary>
        /// -1 marks a slot whose title gives no divine value.
        /// </summary>
        public void ChangeDivine()
        {
            // A title whose divine is -1 behaves like having no title.
            List<int> tmpTitleList = DataSetDef.SetInitialize<int>(DataSetDef.UNITDATA_DIVINE, -1);
            for (int i = 0; i < titles.Count; i++)
            {
                TitleDataSet tds = titleDS.Find(a => a.index == titles[i].index);
                if (tds != null)
                {
                    tmpTitleList[i] = tds.divine;
                }
            }
            ChangeDivine(tmpTitleList[0], tmpTitleList[1]);
        }

        /// <summary>
        /// 神格を称号のもので上書き
        /// </summary>
        public void ChangeDivine(int d1, int d2)
        {
            // For slots 0 and 1, a title value replaces the template's divine and -1 restores it.
            // The writes go into the backing list returned by divine.
            if (unitDatas != null)
            {
                if (d1 == -1)
                {
                    divine[0] = unitDatas.divine[0];
                }
                else
                {
                    divine[0] = d1;
                }
                if (d2 == -1)
                {
                    divine[1] = unitDatas.divine[1];
                }
                else
                {
                    divine[1] = d2;
                }
            }
            else
            {
                CDebug.Logx(CDEnum.DATASET, "index = " + this.index + "    unitDatas Null");
            }

        }

        /// <summary>
        /// 戦果により、忠誠値を変化
        /// </summary>
        /// <param name="result">戦果</param>
        /// <param name="member">敵の人数</param>
        /// <returns>勝敗による変化値</returns>
        public int CalcLoyalty(int result, int member)
        {
            int a = 0;      //勝敗による変化値
            int b = 0;      //補正値

            // Changes by result: 完勝 +2 (+1 more with R006 active), 勝利 +1, 完敗 member - 10, 撤退 -2,
            // and anything else 0.
            switch ((DataSetDef.ENUM_RESULT)result)
            {
                case DataSetDef.ENUM_RESULT.完勝:
                    a = 2;
                    if (this.skills.skills.GetSkillIdActiveCount("R006") > 0)
                    {
                        b = 1;                  //心服している
                    }
                    break;
                case DataSetDef.ENUM_RESULT.勝利:
                    a = 1;
                    break;
                case DataSetDef.ENUM_RESULT.完敗:
                    // A 完敗 against 6 enemies gives -4 and against 12 gives +2.
                    a = member - 10;            //敵の人数で不満度が変わる
                    break;
                case DataSetDef.ENUM_RESULT.撤退:
                    a = -2;                     //撤退は不満度溜める
                    break;
            }
            // The setter stores the sum raw and the loyalty getter clamps it when ForcedReject
            // reads it.
            this.loyalty += a + b;

            //忠誠値が下限なら離反
            ForcedReject();

            // Returns only the result part; the R006 bonus is not included.
            return a;
        }

        /// <summary>
        /// スコア計算
        /// </summary>
        /// <param name="result">戦果</param>
        /// <param name="cost">力量</param>
        /// <returns>ポイント</returns>
        public int CalcFeatsOfArms(int result, int cost)
        {
            int a = 0;
            // Only 完勝 scores by formula, and skip勝利, 完敗 and 撤退 score 0; any other result, such as
            // 勝利, scores 1. For 完勝, cost 16 with difficulties 2 and 1 gives 4 + 1 + 1 = 6. The
            // parameter cost hides the cost property.
            switch ((DataSetDef.ENUM_RESULT)result)
            {
                case DataSetDef.ENUM_RESULT.完勝:
                    //戦争補正値＋難易度による補正値
                    a += (int)((((DOUBLE)cost).Sqrt) + (gameD.difficulty + gameD.difficulty2) / 3 + 1d);
                    break;
                case DataSetDef.ENUM_RESULT.skip勝利:
                    break;
                case DataSetDef.ENUM_RESULT.完敗:
                    break;
                case DataSetDef.ENUM_RESULT.撤退:
                    break;
                default:
                    a = 1;
                    break;
            }
            // Added to the raw field; the valor getter clamps it on read.
            _valor += a;
            return a;
        }

        /// <summary>
        /// 固有スキルを設定
        /// </summary>
        /// <param name="udSet">UnitDataSetデータ</param>
        /// <param name="dominion">陣営</param>
        public void SetBaseSkill(UnitDataSet udSet, int dominion)
        {
            // Base stats are reset first so that the final StatusExecCalcBase starts from template
            // values.
            SetStatusBasic();
            // Clearing first means titles and equipment can be added again without DelSkill calls
            // and without duplicates.
            this.skills.Clear();
            SetAttackSkill(dominion);
            SetBaseSkillBase(udSet.skillBase, dominion);
            SetBaseAssist(udSet.assist, dominion);
            // Titles and then equipment are added after the template's skills.
            SetSkillTitleAll();
            SetSkillEquipAll();
            // These two run after every addition so that they see the complete skill set.
            this.skills.SetSkillBaseAll();
            this.skills.SetSkillTypeAll();
            this.skills.skills.StatusExecCalcBase(this);
        }

        /// <summary>
        /// 指揮官スキルを設定
        /// </summary>
        public void SetLeaderSkill(int dominion)
        {
            // Uses mode 2 like base skills. SetBaseSkill does not add leader skills, so a rebuild
            // removes them until this is called again.
            foreach (SkillData i in unitDatas.leader)
            {
                SetSkillData(i, dominion, 2, -1);
            }
        }

        /// <summary>
        /// 忠誠値から情報テキストを返します
        /// </summary>
        public string GetInfoScript()
        {
            // Loyalty 75 or more picks script[4], 55 to 74 script[3], 35 to 54 script[2], 15 to 34
            // script[1], and below 15 script[0].
            int n = 4;
            if (loyalty < 75) n = 3;
            if (loyalty < 55) n = 2;
            if (loyalty < 35) n = 1;
            if (loyalty < 15) n = 0;
            return script[n];
        }

        /// <summary>
        /// アイテムをセットします
        /// </summary>
        /// <param name="equipIndex">兵器の装備インデックス</param>
        /// <param name="ids">ItemDataSetデータ</param>
        public void SetEquip(int equipIndex, ItemDataSet ids)
        {
            // Writes the slot directly and adds its skills through SetSkillEquip. SetEquip(int,
            // int) instead goes through FunctionSet's equip handler.
            if (equips.Count > equipIndex && ids != null)
            {
                EquipData ei = new EquipData();
                ei.Set(ids);
                this.equips[equipIndex] = ei;
                SetSkillEquip(equipIndex, ei);
            }
        }

        /// <summary>
        /// アイテムをセットします　元の装備インデックスを返します
        /// </summary>
        /// <param name="equipIndex">兵器の装備インデックス</param>
        /// <param name="itemIndex">ItemDataSetインデックス</param>
        public int SetEquip(int equipIndex, int itemIndex)
        {
            int oldIndex = DataSetDef.NONINDEX;
            // Nothing changes, and NONINDEX is returned, when itemIndex is out of range; SetSwitch
            // relies on this to skip empty slots.
            if (itemIndex > DataSetDef.NONINDEX && itemIndex < itemDS.Count)
            {
                oldIndex = SetEquipItem(equipIndex, itemDC[itemIndex]);
            }
            return oldIndex;
        }
        /// <summary>
        /// 敵のアイテムをセットします　元の装備インデックスを返します
        /// </summary>
        /// <param name="equipIndex">兵器の装備インデックス</param>
        /// <param name="itemIndex">ItemDataSetインデックス</param>
        public int SetEquipEnemy(int equipIndex, int itemIndex)
        {
            int oldIndex = DataSetDef.NONINDEX;
            // Same as SetEquip, but passes enemy true to the equip handler.
            if (itemIndex > DataSetDef.NONINDEX && itemIndex < itemDS.Count)
            {
                oldIndex = SetEquipItem(equipIndex, itemDC[itemIndex],true);
            }
            return oldIndex;
        }


        /// <summary>
        /// 装備を装着
        /// </summary>
        public int SetEquipItem(int equipIndex, ItemData im ,bool enemy = false)
        {
            // The previous index is read before the handler replaces the slot.
            int retIndex = this.equips[equipIndex].index;
            FunctionSet.Instance.equip.SetEquipItem(this, equipIndex, im, enemy);

            return retIndex;
        }

        /// <summary>
        /// 装備を削除
        /// </summary>
        public int RemoveEquip(int equipIndex)
        {
            // Returns the removed item index; RemoveEquipItem does the same removal without a
            // return value.
            int retIndex = this.equips[equipIndex].index;
            FunctionSet.Instance.equip.RemoveEquipItem(this, equipIndex);
            return retIndex;
        }

        /// <summary>
        /// 　外す
        /// </summary>
        public void RemoveEquipItem(int equipIndex)
        {
            // Removes the slot through the equip handler without reporting the old index.
            FunctionSet.Instance.equip.RemoveEquipItem(this, equipIndex);
        }

        /// <summary>
        /// 装備を全部外す
        /// </summary>
        public List<int> RemoveEquipAll()
        {
            CDebug.Logx(CDEnum.DATASET, "RemoveEquipAll  " + unique);

            // One default ItemData per slot and NONINDEX for each returned index, so empty slots
            // report NONINDEX.
            List<ItemData> equips2 = DataSetDef.SetInitialize<ItemData>(DataSetDef.UNITDATA_EQUIPS);
            List<int> retIndex = DataSetDef.SetInitialize<int>(equips2.Count, DataSetDef.NONINDEX);

            // Occupied slots are recorded from itemDC before OnRejectUnitEquip removes them, and
            // the returned list lets callers such as SetSwitch equip them again elsewhere.
            for (int i = 0; i < equips2.Count; i++)
            {
                if (equips[i] != null && equips[i].index != DataSetDef.NONINDEX)
                {
                    equips2[i] = this.itemDC[this.equips[i].index];
                    retIndex[i] = this.equips[i].index;
                }
            }
            CDebug.Logx(CDEnum.DATASET, "equips[0].index = " + equips2[0].index + "    id = " + equips2[0].id + "    name = " + equips2[0].name + "    max = " + equips2[0].max + "    equips = " + equips2[0].equips);
            CDebug.Logx(CDEnum.DATASET, "equips[1].index = " + equips2[1].index + "    id = " + equips2[1].id + "    name = " + equips2[1].name + "    max = " + equips2[1].max + "    equips = " + equips2[1].equips);
            CDebug.Logx(CDEnum.DATASET, "equips[2].index = " + equips2[2].index + "    id = " + equips2[2].id + "    name = " + equips2[2].name + "    max = " + equips2[2].max + "    equips = " + equips2[2].equips);

            // The actual removal of every slot happens in the equip handler; the lines around it
            // only log.
            FunctionSet.Instance.equip.OnRejectUnitEquip(this);

            CDebug.Logx(CDEnum.DATASET, "装備を外した後");
            CDebug.Logx(CDEnum.DATASET, "equips[0].index = " + equips2[0].index );
            CDebug.Logx(CDEnum.DATASET, "equips[1].index = " + equips2[1].index );
            CDebug.Logx(CDEnum.DATASET, "equips[2].index = " + equips2[2].index );
            CDebug.Logx(CDEnum.DATASET, "equips[0].index = " + equips2[0].index + "    id = " + equips2[0].id + "    name = " + equips2[0].name + "    max = " + equips2[0].max + "    equips = " + equips2[0].equips);
            CDebug.Logx(CDEnum.DATASET, "equips[1].index = " + equips2[1].index + "    id = " + equips2[1].id + "    name = " + equips2[1].name + "    max = " + equips2[1].max + "    equips = " + equips2[1].equips);
            CDebug.Logx(CDEnum.DATASET, "equips[2].index = " + equips2[2].index + "    id = " + equips2[2].id + "    name = " + equips2[2].name + "    max = " + equips2[2].max + "    equips = " + equips2[2].equips);
            return retIndex;
        }

        /// <summary>
        ///　待機・出陣状態を設定する
        /// </summary>
        /// <param name="no">0:通常 1:出陣 2:療養 3:負傷・治療　それ以外</param>
        public void SetStandby(int no)
        {
            // Out-of-range values are stored raw and clamped when standby is read.
            this.standby = no;
        }

        /// <summary>
        ///　雇用状態を設定する　0:フリー　1:解雇　2:雇用
        /// </summary>
        /// <param name="no">0:フリー 1:解雇 2:雇用　それ以外</param>
        public void SetRelease(int no)
        {
            // Out-of-range values are stored raw and clamped when release is read.
            this.release = no;
        }

        /// <summary>
        /// 現在のランク
        /// </summary>
        public string GetUnitRankString(int n = -1)
        {
            // -1 means the unit's current rank.
            n = (n == -1) ? this.levelData.rank : n;

            //一番上を与えておく
            string ret = DataSetDef.STR_UNITDATASET_RANK[8];


            // Every threshold in LIST_UNITDATASET_RANK[8..1] that n is below overwrites ret with
            // the label one index lower. The loop runs downward, so the lowest such i decides; if
            // n is below none of them, label 8 stays. LIST_UNITDATASET_RANK[0] is never compared.
            for (int i = 8, ii = 7; i > 0; i--, ii--)
            {
                if (n < DataSetDef.LIST_UNITDATASET_RANK[i])
                {
                    ret = DataSetDef.STR_UNITDATASET_RANK[ii];
                }
            }
            return ret;
        }

        /// <summary>
        /// Formats "type rank name" from the template and the rank label.
        /// </summary>
        public string GetUnitRank(int n = -1)
        {
            string ret = GetUnitRankString(n);
            // Category 武将兵 shows no rank; every other category gets 級 after the rank label.
            if (unitDatas.category == "武将兵")
            {
                ret = "";
            }
            else
            {
                ret += "級";
            }
            return StringExtensions.Params("{0} {1} {2}", unitDatas.type, ret, unitDatas.name);
        }

        /// <summary>
        /// Maps the template's first movement skill id to a land type.
        /// </summary>
        public int GetLandType()
        {
            int ret = 0;
            // T002, T003 and T004 map to 1, 2 and 3; any other id gives 0.
            switch (unitDatas.movement[0].id)
            {
                case "T002": ret = 1; break;
                case "T003": ret = 2; break;
                case "T004": ret = 3; break;
                default: ret = 0; break;
            }
            return ret;
        }

        /// <summary>
        /// 　出陣状態を返す　0:通常　1:出陣　2:療養　3:負傷・治療　それ以外
        /// </summary>
        public int GetStandby()
        {
            // The state comes from the saved division data by _index, not from _standby or
            // divisionD.
            DivisionData dd = UserDataSet.Save.divisions.FindUnitDivisionData(this._index);
            int num = 0;
            if (dd != null)
            {
                // No division gives 0, a disabled division 3, a division with IsPosition 2, and
                // any other division 1.
                num = (!dd.enable) ? 3 : ((dd.IsPosition) ? 2 : 1);
            }
            return num;
        }

        /// <summary>
        /// 　出陣状態を返す　0:通常　1:出陣　2:療養　3:負傷・治療　それ以外
        /// </summary>
        public bool GetStandby(int n)
        {
            // True when the state computed from the division equals n.
            return (GetStandby() == n);
        }

        /// <summary>
        /// True for states 0 and 1. Each GetStandby call repeats the division lookup.
        /// </summary>
        public bool IsStandbyEnable
        {
            get { return GetStandby() == 0 || GetStandby() == 1; }
        }

        /// <summary>
        /// Like IsStandbyEnable, but also accepts state 2.
        /// </summary>
        public bool IsStandbyPosEnable
        {
            get { return GetStandby() == 0 || GetStandby() == 1 || GetStandby() == 2; }
        }

        /// <summary>
        /// 装備を含めたスキル名のリスト
        /// </summary>
        public string GetSkillNames()
        {
            // A semicolon-separated list built from fixed template positions, so the template
            // lists must be at least as long as the indexes used.
            string ret = "";
            // Always reads the first 8 base skills, then movement[0] and leader[0] and [1].
            for (int ii = 0; ii < 8; ii++)
            {
                ret += unitDatas.skillBase[ii].name + ";";
            }
            ret += unitDatas.movement[0].name + ";";
            ret += unitDatas.leader[0].name + ";";
            ret += unitDatas.leader[1].name + ";";
            for (int i = 0; i < this._skillTitle.Count; i++)
            {
                if (_skillTitle[i] != null)
                {
                    ret += this.skillTitle[i].name + ";";
                }
            }
            for (int i2 = 0; i2 < this.skillItem.Count; i2++)
            {
                if (skillItem[i2] != null)
                {
                    ret += this.skillItem[i2].name + ";";
                }
            }
            ret += unitDatas.assist[0].name + ";";
            ret += unitDatas.administration[0].name + ";";

            // Only the first five tactics are checked, and each is listed only when LEVEL reaches
            // the level of the matching LDTacticsDataSet entry.
            for (int ii = 0; ii < 5; ii++)
            {
                if (unitDatas.tactics[ii] != null)
                {
                    TacticsDataSet tds = LDDataSetBase<LDTacticsDataSet, TacticsDataSet>.Instance.Find(a => a.id == unitDatas.tactics[ii].id);
                    if (tds != null && this.LEVEL >= tds.level)
                        ret += unitDatas.tactics[ii].name + ";";
                }
            }
            return ret;
        }

        /// <summary>
        /// 忠誠値が下限の武将を離反させる
        /// </summary>
        public void ForcedReject()
        {
            // Only units whose category index is above 0 can leave; an unmatched category (-1) and
            // the first category never do. The employ handler runs when loyalty has reached its
            // minimum.
            if (this.category > 0 && this.loyalty <= DataSetDef.MIN_UNITDATA_LOYALTY)
            {
                FunctionSet.Instance.employ.OnRejectUnitProc(this);
            }
        }

        #endregion ● その他

        #endregion ■ メソッド
    }
}
