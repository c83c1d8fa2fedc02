using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>
    /// バトルスキルワーク：どのパートにも宣言の無かった変数・プロパティ・初期化処理。
    /// プロパティはBSW（同じクラスの別名の写し）と同じ形、リスト項数とMIN/MAXはDataSetDefから隣のメンバと同様に取る。
    /// </summary>
    public partial class BattleSkillWork : DataSetBase
    {
        #region 変数
        [DataMember] private List<int> _CalcA001;
        [DataMember] private List<int> _CalcA002;
        [DataMember] private List<int> _CalcA003;
        [DataMember] private List<int> _CalcA004;
        [DataMember] private List<int> _CalcA005;
        [DataMember] private List<int> _CalcA006;
        [DataMember] private List<int> _CalcA007;
        [DataMember] private List<int> _CalcB001;
        [DataMember] private List<int> _CalcB002;
        [DataMember] private List<int> _CalcB003;
        [DataMember] private List<int> _CalcB004;
        [DataMember] private List<int> _CalcB005;
        [DataMember] private List<int> _CalcB006;
        [DataMember] private List<int> _CalcB007;
        [DataMember] private List<int> _CalcB008;
        [DataMember] private List<int> _CalcB009;
        [DataMember] private List<int> _CalcB010;
        [DataMember] private List<int> _CalcB011;
        [DataMember] private List<int> _CalcB012;
        [DataMember] private List<int> _CalcB013;
        [DataMember] private List<int> _CalcB014;
        [DataMember] private List<int> _CalcC001;
        [DataMember] private List<int> _CalcC001_2;
        [DataMember] private List<int> _CalcC002;
        [DataMember] private List<int> _CalcC002003;
        [DataMember] private List<int> _CalcC003;
        [DataMember] private List<int> _CalcC003_2;
        [DataMember] private List<int> _CalcD001;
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
        [DataMember] private List<int> _CalcH005;
        [DataMember] private List<int> _CalcH006;
        [DataMember] private List<int> _CalcH007;
        [DataMember] private List<int> _CalcH008;
        [DataMember] private List<int> _CalcH013;
        [DataMember] private List<int> _CalcH014;
        [DataMember] private List<int> _CalcH015;
        [DataMember] private List<int> _CalcH050;
        [DataMember] private List<int> _CalcH051;
        [DataMember] private List<int> _CalcH052;
        [DataMember] private List<int> _CalcH101;
        [DataMember] private List<int> _CalcH103;
        [DataMember] private List<int> _CalcH104;
        [DataMember] private List<int> _CalcH105;
        [DataMember] private List<int> _CalcH106;
        [DataMember] private List<int> _CalcH107;
        [DataMember] private List<int> _CalcH108;
        [DataMember] private List<int> _CalcH10Status;
        [DataMember] private List<int> _CalcH114;
        [DataMember] private List<int> _CalcH115;
        [DataMember] private List<int> _CalcHStatus;
        [DataMember] private List<int> _CalcI001;
        [DataMember] private List<int> _CalcI002;
        [DataMember] private List<int> _CalcI003;
        [DataMember] private List<int> _CalcI004;
        [DataMember] private List<int> _CalcI005;
        [DataMember] private List<int> _CalcI010;
        [DataMember] private List<int> _CalcI011;
        [DataMember] private List<int> _CalcI012;
        [DataMember] private List<int> _CalcI013;
        [DataMember] private List<int> _CalcI014;
        [DataMember] private List<int> _CalcI015;
        [DataMember] private List<int> _CalcI016;
        [DataMember] private List<int> _CalcI017;
        [DataMember] private List<int> _CalcI018;
        [DataMember] private List<int> _CalcI019;
        [DataMember] private List<int> _CalcI020;
        [DataMember] private List<int> _CalcI021;
        [DataMember] private List<int> _CalcI022;
        [DataMember] private List<int> _CalcI023;
        [DataMember] private List<int> _CalcI024;
        [DataMember] private List<int> _CalcI025;
        [DataMember] private List<int> _CalcI026;
        [DataMember] private List<int> _CalcI027;
        [DataMember] private List<int> _CalcI028;
        [DataMember] private List<int> _CalcI029;
        [DataMember] private List<int> _CalcI029_2;
        [DataMember] private List<int> _CalcJ001;
        [DataMember] private List<int> _CalcJ001Unit;
        [DataMember] private List<int> _CalcJ002;
        [DataMember] private List<int> _CalcJ002Unit;
        [DataMember] private List<int> _CalcJ003;
        [DataMember] private List<int> _CalcJ003Unit;
        [DataMember] private List<int> _CalcJ004;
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
        [DataMember] private List<int> _CalcTCS080;
        [DataMember] private List<int> _CalcTCS100;
        [DataMember] private List<int> _CalcTCS101;
        [DataMember] private List<int> _CalcTCSStatusDown;
        [DataMember] private List<int> _CalcTCSStatusUp;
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
        [DataMember] private int _CheckAttackPatternMode;
        [DataMember] private List<bool> _CheckAttackSkill;
        [DataMember] private List<int> _CheckDefenceSkill;
        [DataMember] private bool _FlgC002;
        [DataMember] private bool _FlgC003;
        [DataMember] private int _absorption;
        [DataMember] private bool _ailment;
        [DataMember] private int _attDEF;
        [DataMember] private int _backUpHP;
        [DataMember] private List<int> _baseStatus;
        [DataMember] private bool _buff;
        [DataMember] private int _changeTargetSkill;
        [DataMember] private DOUBLE _convergence;
        [DataMember] private int _criticalDamageUP;
        [DataMember] private int _criticalExpect;
        [DataMember] private int _criticalMaxLimit;
        [DataMember] private bool _cure;
        [DataMember] private int _damages;
        [DataMember] private bool _death;
        [DataMember] private bool _debuff;
        [DataMember] private int _defDEF;
        [DataMember] private int _divCure;
        [DataMember] private int _divTacticsForce;
        [DataMember] private List<int> _divTacticsStatus;
        [DataMember] private List<int> _divTacticsStatusAdd;
        [DataMember] private List<int> _divTacticsStatusSub;
        [DataMember] private int _dmgCount;
        [DataMember] private int _enableTacticsSkill;
        [DataMember] private DOUBLE _encMag;
        [DataMember] private bool _flg_M055;
        [DataMember] private bool _friendly;
        [DataMember] private int _initiative;
        [DataMember] private bool _isBlock;
        [DataMember] private AbilityBase _itemStatus;
        [DataMember] private List<string> _panelAtt;
        [DataMember] private List<string> _panelDef;
        [DataMember] private List<string> _panelEnv;
        [DataMember] private AbilityData _permanentStatus;
        [DataMember] private int _recoverys;
        [DataMember] private int _resuscitation;
        [DataMember] private bool _revive;
        [DataMember] private SkillConfig.SkillsControl _roundSkills;
        [DataMember] private int _selectTarget;
        [DataMember] private int _shiftCount;
        [DataMember] private AbilityBase _status;
        [DataMember] private int _targetBackUp;
        [DataMember] private List<AbilityBase> _trickAbility;
        [DataMember] private string _useTactics;
        /// <summary> 動作確認用のリスト（コンストラクタが設定する） </summary>
        [IgnoreDataMember] public List<int> wktest;
        #endregion

        #region プロパティ
        [IgnoreDataMember]
        public AbilityBase status { get => this._status = this._status ?? new AbilityBase(); set => this._status = value; }
        [IgnoreDataMember]
        public DOUBLE encMag { get => this._encMag; set => this._encMag = value; }
        [IgnoreDataMember]
        public AbilityBase itemStatus { get => this._itemStatus = this._itemStatus ?? new AbilityBase(); set => this._itemStatus = value; }
        [IgnoreDataMember]
        public int selectTarget { get => this._selectTarget; set => this._selectTarget = value; }
        [IgnoreDataMember]
        public int targetBackUp { get => this._targetBackUp; set => this._targetBackUp = value; }
        [IgnoreDataMember]
        public int changeTargetSkill { get => this._changeTargetSkill; set => this._changeTargetSkill = value; }
        [IgnoreDataMember]
        public string useTactics { get => this._useTactics; set => this._useTactics = value; }
        [IgnoreDataMember]
        public SkillConfig.SkillsControl roundSkills { get { if (this._roundSkills == null) { this._roundSkills = new SkillConfig.SkillsControl(); } return this._roundSkills; } set => this._roundSkills = value; }
        [IgnoreDataMember]
        public int criticalExpect { get => this._criticalExpect; set => this._criticalExpect = value; }
        [IgnoreDataMember]
        public int criticalDamageUP { get => this._criticalDamageUP; set => this._criticalDamageUP = value; }
        [IgnoreDataMember]
        public int criticalMaxLimit { get => this._criticalMaxLimit; set => this._criticalMaxLimit = value; }
        [IgnoreDataMember]
        public int initiative { get => this._initiative; set => this._initiative = value; }
        [IgnoreDataMember]
        public int backUpHP { get => this._backUpHP; set => this._backUpHP = value; }
        [IgnoreDataMember]
        public int HP { get => this.backUpHP; }
        [IgnoreDataMember]
        public int attDEF { get => this._attDEF; set => this._attDEF = value; }
        [IgnoreDataMember]
        public int defDEF { get => this._defDEF; set => this._defDEF = value; }
        [IgnoreDataMember]
        public List<string> PanelAtt { get => this._panelAtt; set => this._panelAtt = value; }
        [IgnoreDataMember]
        public List<string> PanelDef { get => this._panelDef; set => this._panelDef = value; }
        [IgnoreDataMember]
        public List<string> PanelEnv { get => this._panelEnv; set => this._panelEnv = value; }
        [IgnoreDataMember]
        public int Absorption { get => this._absorption; set => this._absorption = value; }
        [IgnoreDataMember]
        public int BattleDamages { get => this._damages; set => this._damages = (value > 2147000000 ? 2147000000 : value); }
        [IgnoreDataMember]
        public int DamageCount { get => this._dmgCount; set => this._dmgCount = value; }
        [IgnoreDataMember]
        public DOUBLE Convergence { get => this._convergence; set => this._convergence = value; }
        [IgnoreDataMember]
        public bool IsBlock { get => this._isBlock; set => this._isBlock = value; }
        [IgnoreDataMember]
        public int Recoverys { get => this._recoverys; set => this._recoverys = value; }
        [IgnoreDataMember]
        public bool Revive { get => this._revive; set => this._revive = value; }
        [IgnoreDataMember]
        public int Resuscitation { get => this._resuscitation; set => this._resuscitation = value; }
        [IgnoreDataMember]
        public bool Death { get => this._death; set => this._death = value; }
        [IgnoreDataMember]
        public bool ailment { get => this._ailment; set => this._ailment = value; }
        [IgnoreDataMember]
        public bool cure { get => this._cure; set => this._cure = value; }
        [IgnoreDataMember]
        public bool buff { get => this._buff; set => this._buff = value; }
        [IgnoreDataMember]
        public bool debuff { get => this._debuff; set => this._debuff = value; }
        [IgnoreDataMember]
        public bool friendly { get => this._friendly; set => this._friendly = value; }
        [IgnoreDataMember]
        public List<bool> CheckAttackSkill { get => this._CheckAttackSkill; set => this._CheckAttackSkill = value; }
        [IgnoreDataMember]
        public int CheckAttackPatternMode { get => this._CheckAttackPatternMode; set => this._CheckAttackPatternMode = value; }
        [IgnoreDataMember]
        public List<int> CheckDefenceSkill { get => this._CheckDefenceSkill; set => this._CheckDefenceSkill = value; }
        [IgnoreDataMember]
        public List<AbilityBase> trickAbility { get => this._trickAbility; set => this._trickAbility = value; }
        [IgnoreDataMember]
        public List<int> baseStatus { get { if (this._baseStatus == null) { this._baseStatus = DataSetDef.SetInitialize<int>(6, 0); } return this._baseStatus; } set => this._baseStatus = value; }
        [IgnoreDataMember]
        public int enableTacticsSkill
        {
            get
            {
                this._enableTacticsSkill = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_ENABLETACTICSSKILL, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_ENABLETACTICSSKILL, this._enableTacticsSkill));
                return this._enableTacticsSkill;
            }
            set => this._enableTacticsSkill = value;
        }
        [IgnoreDataMember]
        public AbilityData permanentStatus { get { this._permanentStatus = this._permanentStatus ?? new AbilityData(); return this._permanentStatus; } set => this._permanentStatus = value; }
        [IgnoreDataMember]
        public int shiftCount { get => this._shiftCount; set => this._shiftCount = value; }
        [IgnoreDataMember]
        public List<int> divTacticsStatus { get => this._divTacticsStatus = this._divTacticsStatus ?? DataSetDef.SetInitialize<int>(DataSetDef.BATTLESKILLWORK_DIVTACTICSSTATUS, 0); set => this._divTacticsStatus = value; }
        [IgnoreDataMember]
        public List<int> divTacticsStatusAdd { get => this._divTacticsStatusAdd = this._divTacticsStatusAdd ?? DataSetDef.SetInitialize<int>(DataSetDef.BATTLESKILLWORK_DIVTACTICSSTATUS, 0); set => this._divTacticsStatusAdd = value; }
        [IgnoreDataMember]
        public List<int> divTacticsStatusSub { get => this._divTacticsStatusSub = this._divTacticsStatusSub ?? DataSetDef.SetInitialize<int>(DataSetDef.BATTLESKILLWORK_DIVTACTICSSTATUS, 0); set => this._divTacticsStatusSub = value; }
        [IgnoreDataMember]
        public string divTacticsD001 { get; set; }
        [IgnoreDataMember]
        public string divTacticsD002 { get; set; }
        [IgnoreDataMember]
        public string divTacticsD003 { get; set; }
        [IgnoreDataMember]
        public int divCure { get => this._divCure; set => this._divCure = value; }
        [IgnoreDataMember]
        public int divTacticsForce { get => this._divTacticsForce; set => this._divTacticsForce = value; }
        [IgnoreDataMember]
        public List<int> CalcA001 { get
            {
                this._CalcA001 = DataSetDef.SetList<int>(this._CalcA001, 2);
                this._CalcA001[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A, this._CalcA001[0]));
                this._CalcA001[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A, this._CalcA001[1]));
                return this._CalcA001;
            }
            
            set => this._CalcA001 = value; }
        [IgnoreDataMember]
        public List<int> CalcA002 { get
            {
                this._CalcA002 = DataSetDef.SetList<int>(this._CalcA002, 2);
                this._CalcA002[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A, this._CalcA002[0]));
                this._CalcA002[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A, this._CalcA002[1]));
                return this._CalcA002;
            }
            
            set => this._CalcA002 = value; }
        [IgnoreDataMember]
        public List<int> CalcA003 { get
            {
                this._CalcA003 = DataSetDef.SetList<int>(this._CalcA003, 2);
                this._CalcA003[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A, this._CalcA003[0]));
                this._CalcA003[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A, this._CalcA003[1]));
                return this._CalcA003;
            }
            
            set => this._CalcA003 = value; }
        [IgnoreDataMember]
        public List<int> CalcA004 { get
            {
                this._CalcA004 = DataSetDef.SetList<int>(this._CalcA004, 2);
                this._CalcA004[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A, this._CalcA004[0]));
                this._CalcA004[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A, this._CalcA004[1]));
                return this._CalcA004;
            }
            
            set => this._CalcA004 = value; }
        [IgnoreDataMember]
        public List<int> CalcA005 { get
            {
                this._CalcA005 = DataSetDef.SetList<int>(this._CalcA005, 2);
                this._CalcA005[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A, this._CalcA005[0]));
                this._CalcA005[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A, this._CalcA005[1]));
                return this._CalcA005;
            }
            
            set => this._CalcA005 = value; }
        [IgnoreDataMember] public List<int> CalcA006 { get
            {
                this._CalcA006 = DataSetDef.SetList<int>(this._CalcA006, 2);
                this._CalcA006[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A, this._CalcA006[0]));
                this._CalcA006[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A, this._CalcA006[1]));
                return this._CalcA006;
            }
            
            set => this._CalcA006 = value; }
        [IgnoreDataMember] public List<int> CalcA007 { get
            {
                this._CalcA007 = DataSetDef.SetList<int>(this._CalcA007, 2);
                this._CalcA007[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A, this._CalcA007[0]));
                this._CalcA007[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A, this._CalcA007[1]));
                return this._CalcA007;
            }
            
            set => this._CalcA007 = value; }
        [IgnoreDataMember]
        public List<int> CalcB001 { get
            {
                this._CalcB001 = DataSetDef.SetList<int>(this._CalcB001, 2);
                this._CalcB001[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, this._CalcB001[0]));
                this._CalcB001[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, this._CalcB001[1]));
                return this._CalcB001;
            }
            
            set => this._CalcB001 = value; }
        [IgnoreDataMember]
        public List<int> CalcB002 { get
            {
                this._CalcB002 = DataSetDef.SetList<int>(this._CalcB002, 2);
                this._CalcB002[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, this._CalcB002[0]));
                this._CalcB002[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, this._CalcB002[1]));
                return this._CalcB002;
            }
            
            set => this._CalcB002 = value; }
        [IgnoreDataMember]
        public List<int> CalcB003 { get
            {
                this._CalcB003 = DataSetDef.SetList<int>(this._CalcB003, 2);
                this._CalcB003[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, this._CalcB003[0]));
                this._CalcB003[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, this._CalcB003[1]));
                return this._CalcB003;
            }
            
            set => this._CalcB003 = value; }
        [IgnoreDataMember]
        public List<int> CalcB004 { get
            {
                this._CalcB004 = DataSetDef.SetList<int>(this._CalcB004, 2);
                this._CalcB004[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, this._CalcB004[0]));
                this._CalcB004[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, this._CalcB004[1]));
                return this._CalcB004;
            }
            
            set => this._CalcB004 = value; }
        [IgnoreDataMember]
        public List<int> CalcB005 { get
            {
                this._CalcB005 = DataSetDef.SetList<int>(this._CalcB005, 2);
                this._CalcB005[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, this._CalcB005[0]));
                this._CalcB005[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, this._CalcB005[1]));
                return this._CalcB005;
            }
            
            set => this._CalcB005 = value; }
        [IgnoreDataMember] public List<int> CalcB006 { get
            {
                this._CalcB006 = DataSetDef.SetList<int>(this._CalcB006, 2);
                this._CalcB006[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, this._CalcB006[0]));
                this._CalcB006[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, this._CalcB006[1]));
                return this._CalcB006;
            }
            
            set => this._CalcB006 = value; }
        [IgnoreDataMember] public List<int> CalcB007 { get
            {
                this._CalcB007 = DataSetDef.SetList<int>(this._CalcB007, 2);
                this._CalcB007[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, this._CalcB007[0]));
                this._CalcB007[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, this._CalcB007[1]));
                return this._CalcB007;
            }
            
            set => this._CalcB007 = value; }
        [IgnoreDataMember]
        public List<int> CalcB008 { get
            {
                this._CalcB008 = DataSetDef.SetList<int>(this._CalcB008, 2);
                this._CalcB008[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, this._CalcB008[0]));
                this._CalcB008[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, this._CalcB008[1]));
                return this._CalcB008;
            }
            
            set => this._CalcB008 = value; }
        [IgnoreDataMember]
        public List<int> CalcB009 { get
            {
                this._CalcB009 = DataSetDef.SetList<int>(this._CalcB009, 2);
                this._CalcB009[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, this._CalcB009[0]));
                this._CalcB009[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, this._CalcB009[1]));
                return this._CalcB009;
            }
            
            set => this._CalcB009 = value; }
        [IgnoreDataMember]
        public List<int> CalcB010 { get
            {
                this._CalcB010 = DataSetDef.SetList<int>(this._CalcB010, 2);
                this._CalcB010[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, this._CalcB010[0]));
                this._CalcB010[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, this._CalcB010[1]));
                return this._CalcB010;
            }
            
            set => this._CalcB010 = value; }
        [IgnoreDataMember]
        public List<int> CalcB011 { get
            {
                this._CalcB011 = DataSetDef.SetList<int>(this._CalcB011, 2);
                this._CalcB011[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, this._CalcB011[0]));
                this._CalcB011[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, this._CalcB011[1]));
                return this._CalcB011;
            }
            
            set => this._CalcB011 = value; }
        [IgnoreDataMember]
        public List<int> CalcB012 { get
            {
                this._CalcB012 = DataSetDef.SetList<int>(this._CalcB012, 2);
                this._CalcB012[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, this._CalcB012[0]));
                this._CalcB012[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, this._CalcB012[1]));
                return this._CalcB012;
            }
            
            set => this._CalcB012 = value; }
        [IgnoreDataMember]
        public List<int> CalcB013 { get
            {
                this._CalcB013 = DataSetDef.SetList<int>(this._CalcB013, 2);
                this._CalcB013[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, this._CalcB013[0]));
                this._CalcB013[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, this._CalcB013[1]));
                return this._CalcB013;
            }
            
            set => this._CalcB013 = value; }
        [IgnoreDataMember] public List<int> CalcB014 { get
            {
                this._CalcB014 = DataSetDef.SetList<int>(this._CalcB014, 2);
                this._CalcB014[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, this._CalcB014[0]));
                this._CalcB014[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, this._CalcB014[1]));
                return this._CalcB014;
            }
            
            set => this._CalcB014 = value; }
        [IgnoreDataMember]
        public List<int> CalcC001 { get
            {
                this._CalcC001 = DataSetDef.SetList<int>(this._CalcC001, 2);
                this._CalcC001[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_C, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_C, this._CalcC001[0]));
                this._CalcC001[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_C, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_C, this._CalcC001[1]));
                return this._CalcC001;
            }
            
            set => this._CalcC001 = value; }
        [IgnoreDataMember]
        public List<int> CalcC001_2 { get
            {
                this._CalcC001_2 = DataSetDef.SetList<int>(this._CalcC001_2, 2);
                this._CalcC001_2[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_C, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_C, this._CalcC001_2[0]));
                this._CalcC001_2[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_C, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_C, this._CalcC001_2[1]));
                return this._CalcC001_2;
            }
            
            set => this._CalcC001_2 = value; }
        [IgnoreDataMember]
        public List<int> CalcC002 { get
            {
                this._CalcC002 = DataSetDef.SetList<int>(this._CalcC002, 2);
                this._CalcC002[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_C, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_C, this._CalcC002[0]));
                this._CalcC002[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_C, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_C, this._CalcC002[1]));
                return this._CalcC002;
            }
            
            set => this._CalcC002 = value; }
        [IgnoreDataMember]
        public List<int> CalcC002003 { get
            {
                this._CalcC002003 = DataSetDef.SetList<int>(this._CalcC002003, 2);
                this._CalcC002003[0] = this._CalcC002[0] + this.CalcC003_2[0];
                return this._CalcC002003;
            }
            
            private set => this._CalcC002003 = value; }
        [IgnoreDataMember]
        public List<int> CalcC003 { get
            {
                this._CalcC003 = DataSetDef.SetList<int>(this._CalcC003, 2);
                this._CalcC003[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_C, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_C, this._CalcC003[0]));
                this._CalcC003[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_C, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_C, this._CalcC003[1]));
                return this._CalcC003;
            }
            
            set => this._CalcC003 = value; }
        [IgnoreDataMember]
        public List<int> CalcC003_2 { get
            {
                this._CalcC003_2 = DataSetDef.SetList<int>(this._CalcC003_2, 2);
                this._CalcC003_2[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_C, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_C, this._CalcC003_2[0]));
                this._CalcC003_2[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_C, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_C, this._CalcC003_2[1]));
                return this._CalcC003_2;
            }
            
            set => this._CalcC003_2 = value; }
        [IgnoreDataMember]
        public List<int> CalcD001 { get
            {
                this._CalcD001 = DataSetDef.SetList<int>(this._CalcD001, 2);
                this._CalcD001[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_D, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_D, this._CalcD001[0]));
                this._CalcD001[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_D, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_D, this._CalcD001[1]));
                return this._CalcD001;
            }
            
            set => this._CalcD001 = value; }
        [IgnoreDataMember] public List<int> CalcH005 { get { _CalcH005 = DataSetDef.SetList(_CalcH005, 2); _CalcH005[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H005, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H005, _CalcH005[0])); _CalcH005[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H005, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H005, _CalcH005[1])); return (_CalcH005); } set { _CalcH005 = value; } }
        [IgnoreDataMember] public List<int> CalcH006 { get { _CalcH006 = DataSetDef.SetList(_CalcH006, 2); _CalcH006[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H006, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H006, _CalcH006[0])); _CalcH006[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H006, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H006, _CalcH006[1])); return (_CalcH006); } set { _CalcH006 = value; } }
        [IgnoreDataMember] public List<int> CalcH007 { get { _CalcH007 = DataSetDef.SetList(_CalcH007, 2); _CalcH007[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H007, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H007, _CalcH007[0])); _CalcH007[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H007, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H007, _CalcH007[1])); return (_CalcH007); } set { _CalcH007 = value; } }
        [IgnoreDataMember] public List<int> CalcH008 { get { _CalcH008 = DataSetDef.SetList(_CalcH008, 2); _CalcH008[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H008, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H008, _CalcH008[0])); _CalcH008[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H008, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H008, _CalcH008[1])); return (_CalcH008); } set { _CalcH008 = value; } }
        [IgnoreDataMember] public List<int> CalcHStatus { get { _CalcHStatus = DataSetDef.SetList(_CalcHStatus, DataSetDef.STR_STATUS.Count * 2, 0); DataSetDef.CompListInt(_CalcHStatus, 2, DataSetDef.MIN_BATTLESKILLWORK_H, DataSetDef.MAX_BATTLESKILLWORK_H, DataSetDef.MIN_BATTLESKILLWORK_H, DataSetDef.MAX_BATTLESKILLWORK_H); return (_CalcHStatus); } set { _CalcHStatus = value; } }
        [IgnoreDataMember] public List<int> CalcH013 { get { _CalcH013 = DataSetDef.SetList(_CalcH013, 2); _CalcH013[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H013, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H013, _CalcH013[0])); _CalcH013[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H013, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H013, _CalcH013[1])); return (_CalcH013); } set { _CalcH013 = value; } }
        [IgnoreDataMember] public List<int> CalcH014 { get { _CalcH014 = DataSetDef.SetList(_CalcH014, 2); _CalcH014[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H, _CalcH014[0])); _CalcH014[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H, _CalcH014[1])); return (_CalcH014); } set { _CalcH014 = value; } }
        [IgnoreDataMember] public List<int> CalcH015 { get { _CalcH015 = DataSetDef.SetList(_CalcH015, 2); _CalcH015[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H015, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H015, _CalcH015[0])); _CalcH015[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H015, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H015, _CalcH015[1])); return (_CalcH015); } set { _CalcH015 = value; } }
        [IgnoreDataMember] public List<int> CalcH050 { get { _CalcH050 = DataSetDef.SetList(_CalcH050, 2); _CalcH050[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H050, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H050, _CalcH050[0])); _CalcH050[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H050, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H050, _CalcH050[1])); return (_CalcH050); } set { _CalcH050 = value; } }
        [IgnoreDataMember] public List<int> CalcH051 { get { _CalcH051 = DataSetDef.SetList(_CalcH051, 2); _CalcH051[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H051, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H051, _CalcH051[0])); _CalcH051[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H051, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H051, _CalcH051[1])); return (_CalcH051); } set { _CalcH051 = value; } }
        [IgnoreDataMember] public List<int> CalcH052 { get { return (_CalcH052 = DataSetDef.SetList(_CalcH052, 2)); } set { _CalcH052 = value; } }
        [IgnoreDataMember] public List<int> CalcH052_ { get { _CalcH052 = DataSetDef.SetList(_CalcH052, 2); return (_CalcH052); } set { _CalcH052 = value; } }
        [IgnoreDataMember] public List<int> CalcI001 { get { _CalcI001 = DataSetDef.SetList(_CalcI001, 2); _CalcI001[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I, _CalcI001[0])); _CalcI001[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I, _CalcI001[1])); return (_CalcI001); } set { _CalcI001 = value; } }
        [IgnoreDataMember] public List<int> CalcI002 { get { _CalcI002 = DataSetDef.SetList(_CalcI002, 2); _CalcI002[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I, _CalcI002[0])); _CalcI002[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I, _CalcI002[1])); return (_CalcI002); } set { _CalcI002 = value; } }
        [IgnoreDataMember] public List<int> CalcI003 { get { _CalcI003 = DataSetDef.SetList(_CalcI003, 2); _CalcI003[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I, _CalcI003[0])); _CalcI003[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I, _CalcI003[1])); return (_CalcI003); } set { _CalcI003 = value; } }
        [IgnoreDataMember] public List<int> CalcI004 { get { _CalcI004 = DataSetDef.SetList(_CalcI004, 2); _CalcI004[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I, _CalcI004[0])); _CalcI004[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I, _CalcI004[1])); return (_CalcI004); } set { _CalcI004 = value; } }
        [IgnoreDataMember] public List<int> CalcI005 { get { _CalcI005 = DataSetDef.SetList(_CalcI005, 2); _CalcI005[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I005, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I005, _CalcI005[0])); _CalcI005[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I005, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I005, _CalcI005[1])); return (_CalcI005); } set { _CalcI005 = value; } }
        [IgnoreDataMember] public List<int> CalcI010 { get { _CalcI010 = DataSetDef.SetList(_CalcI010, 2); _CalcI010[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I010, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I010, _CalcI010[0])); _CalcI010[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I010, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I010, _CalcI010[1])); return (_CalcI010); } set { _CalcI010 = value; } }
        [IgnoreDataMember] public List<int> CalcI011 { get { _CalcI011 = DataSetDef.SetList(_CalcI011, 2); _CalcI011[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I011, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I011, _CalcI011[0])); _CalcI011[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I011, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I011, _CalcI011[1])); return (_CalcI011); } set { _CalcI011 = value; } }
        [IgnoreDataMember] public List<int> CalcI012 { get { _CalcI012 = DataSetDef.SetList(_CalcI012, 2); _CalcI012[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I012, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I012, _CalcI012[0])); _CalcI012[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I012, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I012, _CalcI012[1])); return (_CalcI012); } set { _CalcI012 = value; } }
        [IgnoreDataMember] public List<int> CalcI013 { get { return (_CalcI013 = DataSetDef.SetList(_CalcI013, 2)); } set { _CalcI013 = value; } }
        [IgnoreDataMember] public List<int> CalcI013_ { get { _CalcI013 = DataSetDef.SetList(_CalcI013, 2); return (_CalcI013); } set { _CalcI013 = value; } }
        [IgnoreDataMember] public List<int> CalcI014 { get { return (_CalcI014 = DataSetDef.SetList(_CalcI014, 2)); } set { _CalcI014 = value; } }
        [IgnoreDataMember] public List<int> CalcI014_ { get { _CalcI014 = DataSetDef.SetList(_CalcI014, 2); return (_CalcI014); } set { _CalcI014 = value; } }
        [IgnoreDataMember] public List<int> CalcI015 { get { _CalcI015 = DataSetDef.SetList(_CalcI015, 2); _CalcI015[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I015, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I015, _CalcI015[0])); _CalcI015[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I015, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I015, _CalcI015[1])); return (_CalcI015); } set { _CalcI015 = value; } }
        [IgnoreDataMember] public List<int> CalcI016 { get { _CalcI016 = DataSetDef.SetList(_CalcI016, 2); _CalcI016[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I016, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I016, _CalcI016[0])); _CalcI016[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I016, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I016, _CalcI016[1])); return (_CalcI016); } set { _CalcI016 = value; } }
        [IgnoreDataMember] public List<int> CalcI017 { get { _CalcI017 = DataSetDef.SetList(_CalcI017, 2); _CalcI017[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I017, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I017, _CalcI017[0])); _CalcI017[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I017, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I017, _CalcI017[1])); return (_CalcI017); } set { _CalcI017 = value; } }
        [IgnoreDataMember] public List<int> CalcI018 { get { _CalcI018 = DataSetDef.SetList(_CalcI018, 2); _CalcI018[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I018, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I018, _CalcI018[0])); _CalcI018[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I018, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I018, _CalcI018[1])); return (_CalcI018); } set { _CalcI018 = value; } }
        [IgnoreDataMember] public List<int> CalcI019 { get { _CalcI019 = DataSetDef.SetList(_CalcI019, 2); _CalcI019[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I019, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I019, _CalcI019[0])); _CalcI019[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I019, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I019, _CalcI019[1])); return (_CalcI019); } set { _CalcI019 = value; } }
        [IgnoreDataMember] public List<int> CalcI020 { get { _CalcI020 = DataSetDef.SetList(_CalcI020, 2); _CalcI020[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I020, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I020, _CalcI020[0])); _CalcI020[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I020, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I020, _CalcI020[1])); return (_CalcI020); } set { _CalcI020 = value; } }
        [IgnoreDataMember] public List<int> CalcI021 { get { _CalcI021 = DataSetDef.SetList(_CalcI021, 2); _CalcI021[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I021, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I021, _CalcI021[0])); _CalcI021[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I021, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I021, _CalcI021[1])); return (_CalcI021); } set { _CalcI021 = value; } }
        [IgnoreDataMember] public List<int> CalcI022 { get { _CalcI022 = DataSetDef.SetList(_CalcI022, 2); _CalcI022[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I022, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I022, _CalcI022[0])); _CalcI022[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I022, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I022, _CalcI022[1])); return (_CalcI022); } set { _CalcI022 = value; } }
        [IgnoreDataMember] public List<int> CalcI023 { get { _CalcI023 = DataSetDef.SetList(_CalcI023, 2); _CalcI023[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I023, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I023, _CalcI023[0])); _CalcI023[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I023, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I023, _CalcI023[1])); return (_CalcI023); } set { _CalcI023 = value; } }
        [IgnoreDataMember] public List<int> CalcI024 { get { _CalcI024 = DataSetDef.SetList(_CalcI024, 2); _CalcI024[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I024, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I024, _CalcI024[0])); _CalcI024[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I024, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I024, _CalcI024[1])); return (_CalcI024); } set { _CalcI024 = value; } }
        [IgnoreDataMember] public List<int> CalcI025 { get { return (_CalcI025 = DataSetDef.SetList(_CalcI025, 2)); } set { _CalcI025 = value; } }
        [IgnoreDataMember] public List<int> CalcI025_ { get { _CalcI025 = DataSetDef.SetList(_CalcI025, 2); return (_CalcI025); } set { _CalcI025 = value; } }
        [IgnoreDataMember] public List<int> CalcI026 { get { _CalcI026 = DataSetDef.SetList(_CalcI026, 2); _CalcI026[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I026, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I026, _CalcI026[0])); _CalcI026[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I026, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I026, _CalcI026[1])); return (_CalcI026); } set { _CalcI026 = value; } }
        [IgnoreDataMember] public List<int> CalcI027 { get { _CalcI027 = DataSetDef.SetList(_CalcI027, 2); _CalcI027[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I027, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I027, _CalcI027[0])); _CalcI027[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I027, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I027, _CalcI027[1])); return (_CalcI027); } set { _CalcI027 = value; } }
        [IgnoreDataMember] public List<int> CalcI028 { get { _CalcI028 = DataSetDef.SetList(_CalcI028, 2); _CalcI028[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I028, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I028, _CalcI028[0])); _CalcI028[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I028, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I028, _CalcI028[1])); return (_CalcI028); } set { _CalcI028 = value; } }
        [IgnoreDataMember] public List<int> CalcI029 { get { return (_CalcI029 = DataSetDef.SetList(_CalcI029, 2)); } set { _CalcI029 = value; } }
        [IgnoreDataMember] public List<int> CalcI029_ { get { _CalcI029 = DataSetDef.SetList(_CalcI029, 2); return (_CalcI029); } set { _CalcI029 = value; } }
        [IgnoreDataMember] public List<int> CalcI029_2 { get { _CalcI029_2 = DataSetDef.SetList(_CalcI029_2, 2); return (_CalcI029_2); } set { _CalcI029_2 = value; } }
        [IgnoreDataMember] public List<int> CalcJ001 { get { _CalcJ001 = DataSetDef.SetList(_CalcJ001, 2); _CalcJ001[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, _CalcJ001[0])); _CalcJ001[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, _CalcJ001[1])); return (_CalcJ001); } set { _CalcJ001 = value; } }
        [IgnoreDataMember] public List<int> CalcJ001Unit { get { _CalcJ001Unit = DataSetDef.SetList(_CalcJ001Unit, DataSetDef.DIVISIONDATASET_DIVS * 2); DataSetDef.CompListInt(_CalcJ001Unit, 2, DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J, DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J); return (_CalcJ001Unit); } set { _CalcJ001Unit = value; } }
        [IgnoreDataMember] public List<int> CalcJ002 { get { _CalcJ002 = DataSetDef.SetList(_CalcJ002, 2); _CalcJ002[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, _CalcJ002[0])); _CalcJ002[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, _CalcJ002[1])); return (_CalcJ002); } set { _CalcJ002 = value; } }
        [IgnoreDataMember]
        public List<int> CalcE003_2
        {
            get
            {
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
                _CalcR004 = DataSetDef.SetList(_CalcR004, DataSetDef.COUNT_BATTLESKILLWORK_R004);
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
                _CalcSStatus = DataSetDef.SetList(_CalcSStatus, DataSetDef.STR_STATUS.Count * 2, DataSetDef.INIT_BATTLESKILLWORK_S);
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
            get { return _CalcG001Unit = _CalcG001Unit ?? new List<int>(); }
            set { _CalcG001Unit = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcG002Unit
        {
            get { return _CalcG002Unit = _CalcG002Unit ?? new List<int>(); }
            set { _CalcG002Unit = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcG003Unit
        {
            get { return _CalcG003Unit = _CalcG003Unit ?? new List<int>(); }
            set { _CalcG003Unit = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcG004Unit
        {
            get { return _CalcG004Unit = _CalcG004Unit ?? new List<int>(); }
            set { _CalcG004Unit = value; }
        }
        [IgnoreDataMember]
        public List<int> CalcG005Unit
        {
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
            _CalcI029_2 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_I029);
        }
        /// <summary>
        /// 機能:Ｊ００１～Ｊ００７（対象インデックス含む）の計算結果初期化
        /// </summary>
        public void ClearJ()
        {
            _CalcJ001 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J);
            _CalcJ002 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J);
            _CalcJ003 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J);
            _CalcJ004 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J);
            _CalcJ005 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J);
            _CalcJ006 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J);
            _CalcJ007 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_J);
            _CalcJ001Unit = DataSetDef.SetInitialize(DataSetDef.DIVISIONDATASET_DIVS * 2, DataSetDef.MIN_BATTLESKILLWORK_J);
            _CalcJ002Unit = DataSetDef.SetInitialize(DataSetDef.DIVISIONDATASET_DIVS * 2, DataSetDef.MIN_BATTLESKILLWORK_J);
            _CalcJ003Unit = DataSetDef.SetInitialize(DataSetDef.DIVISIONDATASET_DIVS * 2, DataSetDef.MIN_BATTLESKILLWORK_J);
            _CalcJ004Unit = DataSetDef.SetInitialize(DataSetDef.DIVISIONDATASET_DIVS * 2, DataSetDef.MIN_BATTLESKILLWORK_J);
            _CalcJ005Unit = DataSetDef.SetInitialize(DataSetDef.DIVISIONDATASET_DIVS * 2, DataSetDef.MIN_BATTLESKILLWORK_J);
            _CalcJ006Unit = DataSetDef.SetInitialize(DataSetDef.DIVISIONDATASET_DIVS * 2, DataSetDef.MIN_BATTLESKILLWORK_J);
            _CalcJ007Unit = DataSetDef.SetInitialize(DataSetDef.DIVISIONDATASET_DIVS * 2, DataSetDef.MIN_BATTLESKILLWORK_J);
            _CalcJ023Unit = DataSetDef.SetInitialize(DataSetDef.DIVISIONDATASET_DIVS * 2, DataSetDef.MIN_BATTLESKILLWORK_J);
            _CalcJ024Unit = DataSetDef.SetInitialize(DataSetDef.DIVISIONDATASET_DIVS * 2, DataSetDef.MIN_BATTLESKILLWORK_J);
        }
        /// <summary>
        /// 機能:Ｊ０１０～の計算結果初期化
        /// </summary>
        public void ClearJ010()
        {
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
            _CalcKSpecial = DataSetDef.SetInitialize(DataSetDef.STR_SPECIAL.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_K);
        }
        /// <summary>
        /// 機能:ＬTribeの計算結果初期化
        /// </summary>
        public void ClearLTribe()
        {
            _CalcLTribe = DataSetDef.SetInitialize(DataSetDef.STR_TRIBE.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_L);
        }
        /// <summary>
        /// 機能:Ｌ１の計算結果初期化
        /// </summary>
        public void ClearL1()
        {
            _CalcL1 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_L);
        }
        /// <summary>
        /// 機能:Ｌ０３０の計算結果初期化
        /// </summary>
        public void ClearL030()
        {
            _CalcL030 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_L);
        }
        /// <summary>
        /// 機能:Ｌ０３Statusの計算結果初期化
        /// </summary>
        public void ClearL03Status()
        {
            _CalcL03Status = DataSetDef.SetInitialize(DataSetDef.STR_STATUS.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_L);
        }
        /// <summary>
        /// 機能:ＬDivineの計算結果初期化
        /// </summary>
        public void ClearLDivine()
        {
            _CalcLDivine = DataSetDef.SetInitialize(DataSetDef.STR_DIVINE.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_L);
        }
        /// <summary>
        /// 機能:Ｌ０４Statusの計算結果初期化
        /// </summary>
        public void ClearL04Status()
        {
            _CalcL04Status = DataSetDef.SetInitialize(DataSetDef.STR_STATUS.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_L);
        }
        /// <summary>
        /// 機能:Ｌ０５０の計算結果初期化
        /// </summary>
        public void ClearL050()
        {
            _CalcL050 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_L);
        }
        /// <summary>
        /// 機能:軍団（Ｌ１Ｌ・Ｍ１Ｌ・Ｎ１Ｌ）の計算結果初期化
        /// </summary>
        public void ClearLegion()
        {
            _CalcL1L = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_L);
            _CalcM1L = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M);
            _CalcN1L = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_N);
        }
        /// <summary>
        /// 機能:Ｍの計算結果初期化
        /// </summary>
        public void ClearM()
        {
            _CalcMTribe = DataSetDef.SetInitialize(DataSetDef.STR_TRIBE.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_L);
            _CalcM1 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M);
            _CalcM030 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M);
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
            _CalcM050 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M);
            _CalcM051 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M);
            _CalcM052 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M);
            _CalcM053 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M);
            _CalcM054 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M);
            _CalcM055 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_M);
            _flg_M055 = false;
        }
        /// <summary>
        /// 機能:Ｍ０６０（昼夜）の計算結果初期化
        /// </summary>
        public void ClearM060()
        {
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
            _CalcP001 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_P);
            _CalcP002 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_P);
            _CalcP010 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_P010);
        }
        /// <summary>
        /// 機能:Ｑの計算結果初期化
        /// </summary>
        public void ClearQ()
        {
            _CalcQ001 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Q);
            _CalcQ002 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_Q);
        }
        /// <summary>
        /// 機能:Ｒの計算結果初期化
        /// </summary>
        public void ClearR()
        {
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
            _CalcSStatus = DataSetDef.SetInitialize(DataSetDef.STR_STATUS.Count * 2, DataSetDef.INIT_BATTLESKILLWORK_S);
        }
        /// <summary>
        /// 機能:Ｔの計算結果初期化
        /// </summary>
        public void ClearT()
        {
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
            _CalcTCSStatusUp = DataSetDef.SetInitialize(DataSetDef.STR_STATUS.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_TCS090);
            _CalcTCSStatusDown = DataSetDef.SetInitialize(DataSetDef.STR_STATUS.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_TCS090);
            _CalcTCS100 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_TCS100);
            _CalcTCS101 = DataSetDef.SetInitialize(2, DataSetDef.MIN_BATTLESKILLWORK_TCS100);
        }
        #endregion
    }
}
