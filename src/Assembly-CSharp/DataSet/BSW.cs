/*
 * Holds per-combatant battle working values as properties over backing fields, each marked
 * IgnoreDataMember so data-contract serialization skips them and they exist only at run time.
 * Object-valued members such as status, roundSkills, permanentStatus and the divTacticsStatus
 * lists are created on first read when their field is null, so those reads never yield null.
 * PanelAtt and the Check lists are returned exactly as stored. The CalcA, CalcB, CalcC and CalcD
 * lists clamp both elements into their group's MIN/MAX range on every read and write the clamped
 * values back, while their setters store a list untouched. BattleDamages is capped on write, HP
 * mirrors backUpHP, and CalcC002003 is rebuilt from CalcC002 and CalcC003_2 on each read.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
public partial class BSW
{
  /// <summary>
  /// The null-coalescing assignment in the getter creates an AbilityBase on the first read, so
  /// assigning null through the setter only makes the next read build a fresh empty one.
  /// </summary>
  [IgnoreDataMember]
  public AbilityBase status { get => this._status = this._status ?? new AbilityBase(); set => this._status = value; }
  /// <summary>
  /// encMag is stored and returned unchanged, with no lazy creation, unlike status and itemStatus
  /// around it.
  /// </summary>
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
  /// <summary>
  /// This is the same lazy-creation rule as status, written as an explicit null check. The field
  /// keeps the created instance, so changes a caller makes to the returned SkillsControl persist.
  /// </summary>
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
  /// <summary>
  /// backUpHP is the only writable store for hit points, because HP below has no setter.
  /// </summary>
  [IgnoreDataMember]
  public int backUpHP { get => this._backUpHP; set => this._backUpHP = value; }
  /// <summary>
  /// This is a read-only alias: HP returns whatever backUpHP holds at the moment of reading.
  /// </summary>
  [IgnoreDataMember]
  public int HP { get => this.backUpHP; }
  [IgnoreDataMember]
  public int attDEF { get => this._attDEF; set => this._attDEF = value; }
  [IgnoreDataMember]
  public int defDEF { get => this._defDEF; set => this._defDEF = value; }
  /// <summary>
  /// Unlike the lazily created members, PanelAtt, PanelDef, PanelEnv, CheckAttackSkill,
  /// CheckDefenceSkill and trickAbility return their field directly. They stay null until something
  /// assigns them, so callers must check before indexing.
  /// </summary>
  [IgnoreDataMember]
  public List<string> PanelAtt { get => this._panelAtt; set => this._panelAtt = value; }
  [IgnoreDataMember]
  public List<string> PanelDef { get => this._panelDef; set => this._panelDef = value; }
  [IgnoreDataMember]
  public List<string> PanelEnv { get => this._panelEnv; set => this._panelEnv = value; }
  [IgnoreDataMember]
  public int Absorption { get => this._absorption; set => this._absorption = value; }
  /// <summary>
  /// Writes above 2,147,000,000 are cut to that value, which is below int.MaxValue (2,147,483,647);
  /// for example, setting 2,147,400,000 stores 2,147,000,000. Only the upper side is limited:
  /// negative values are stored unchanged, and the getter applies no check.
  /// </summary>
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
  /// <summary>
  /// On first read baseStatus becomes the list SetInitialize builds from 6 and 0. A list passed to
  /// the setter is stored as given, with no length check.
  /// </summary>
  [IgnoreDataMember]
  public List<int> baseStatus { get { if (this._baseStatus == null) { this._baseStatus = DataSetDef.SetInitialize<int>(6, 0); } return this._baseStatus; } set => this._baseStatus = value; }
  [IgnoreDataMember]
  public int enableTacticsSkill
  {
    get
    {
      // Reading clamps the stored value into the range from MIN_BATTLESKILLWORK_ENABLETACTICSSKILL
      // to MAX_BATTLESKILLWORK_ENABLETACTICSSKILL and writes it back, so the setter accepts any
      // int while reads stay in range. For example, a stored value above the maximum is replaced
      // by the maximum on the next read.
      this._enableTacticsSkill = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_ENABLETACTICSSKILL, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_ENABLETACTICSSKILL, this._enableTacticsSkill));
      return this._enableTacticsSkill;
    }
    set => this._enableTacticsSkill = value;
  }
  /// <summary>
  /// An AbilityData is created on first read when the field is null; the setter stores any value,
  /// including null, which the next read replaces.
  /// </summary>
  [IgnoreDataMember]
  public AbilityData permanentStatus { get { this._permanentStatus = this._permanentStatus ?? new AbilityData(); return this._permanentStatus; } set => this._permanentStatus = value; }
  [IgnoreDataMember]
  public int shiftCount { get => this._shiftCount; set => this._shiftCount = value; }
  /// <summary>
  /// divTacticsStatus, divTacticsStatusAdd and divTacticsStatusSub each start from SetInitialize
  /// with BATTLESKILLWORK_DIVTACTICSSTATUS and 0, and each is created separately on its first read.
  /// The three never share one list unless a caller assigns the same instance to several of them.
  /// </summary>
  [IgnoreDataMember]
  public List<int> divTacticsStatus { get => this._divTacticsStatus = this._divTacticsStatus ?? DataSetDef.SetInitialize<int>(DataSetDef.BATTLESKILLWORK_DIVTACTICSSTATUS, 0); set => this._divTacticsStatus = value; }
  [IgnoreDataMember]
  public List<int> divTacticsStatusAdd { get => this._divTacticsStatusAdd = this._divTacticsStatusAdd ?? DataSetDef.SetInitialize<int>(DataSetDef.BATTLESKILLWORK_DIVTACTICSSTATUS, 0); set => this._divTacticsStatusAdd = value; }
  [IgnoreDataMember]
  public List<int> divTacticsStatusSub { get => this._divTacticsStatusSub = this._divTacticsStatusSub ?? DataSetDef.SetInitialize<int>(DataSetDef.BATTLESKILLWORK_DIVTACTICSSTATUS, 0); set => this._divTacticsStatusSub = value; }
  /// <summary>
  /// divTacticsD001 to divTacticsD003 are plain auto-properties with no lazy creation, so they read
  /// as null until assigned.
  /// </summary>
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
      // Each read passes the field through SetList with 2 and stores the result, then indexes
      // elements 0 and 1. The getter therefore depends on that result holding at least two
      // elements.
      this._CalcA001 = DataSetDef.SetList<int>(this._CalcA001, 2); 
      // Both elements are clamped into the range MIN_BATTLESKILLWORK_A to MAX_BATTLESKILLWORK_A
      // and written back into the same list. If the bounds were 0 and 100, stored values of -5 and
      // 250 would read back as 0 and 100 and stay that way in the field.
      this._CalcA001[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A, this._CalcA001[0]));
      this._CalcA001[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A, this._CalcA001[1]));
      // The caller receives the stored list itself. Values it writes into that list after this
      // read stay unclamped until the next read clamps them again.
      return this._CalcA001; 
    }
	
	// The setter keeps the given reference without clamping or copying, so out-of-range values sit
	// in the field until a getter normalizes them.
	set => this._CalcA001 = value; }

  /// <summary>
  /// CalcA002 through CalcA007 repeat the CalcA001 pattern exactly, each on its own field and each
  /// bounded by the A group's MIN and MAX.
  /// </summary>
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
    
    /// <summary>
    /// CalcA006 and CalcA007 behave like the other A lists despite their compressed layout: two
    /// elements, A bounds, clamp on read.
    /// </summary>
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

  /// <summary>
  /// CalcB001 to CalcB014 use the same read, clamp and write-back steps, but with
  /// MIN_BATTLESKILLWORK_B and MAX_BATTLESKILLWORK_B. B values therefore obey a range separate from
  /// the A group, and changing one group's constants leaves the other alone.
  /// </summary>
  [IgnoreDataMember]
  public List<int> CalcB001 { get
    {
      this._CalcB001 = DataSetDef.SetList<int>(this._CalcB001, 2); 
      this._CalcB001[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, this._CalcB001[0]));
      this._CalcB001[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, this._CalcB001[1]));
      // As in the A group, the returned list is the stored instance, now holding clamped elements
      // 0 and 1.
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

    /// <summary>
    /// CalcB006 and CalcB007 follow the same B-bounded clamp as their neighbours.
    /// </summary>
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

  /// <summary>
  /// CalcB008 through CalcB013 keep the B bounds and the two-element clamp.
  /// </summary>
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

    /// <summary>
    /// CalcB014 is the last of the B group and clamps with the same B bounds.
    /// </summary>
    [IgnoreDataMember] public List<int> CalcB014 { get
    {
      this._CalcB014 = DataSetDef.SetList<int>(this._CalcB014, 2); 
      this._CalcB014[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, this._CalcB014[0]));
      this._CalcB014[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, this._CalcB014[1]));
      return this._CalcB014;
    }

    set => this._CalcB014 = value; }

  /// <summary>
  /// The C group, CalcC001, CalcC001_2, CalcC002, CalcC003 and CalcC003_2, clamps both elements
  /// into MIN_BATTLESKILLWORK_C to MAX_BATTLESKILLWORK_C on read.
  /// </summary>
  [IgnoreDataMember]
  public List<int> CalcC001 { get
    {
      this._CalcC001 = DataSetDef.SetList<int>(this._CalcC001, 2); 
      this._CalcC001[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_C, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_C, this._CalcC001[0]));
      this._CalcC001[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_C, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_C, this._CalcC001[1]));
      return this._CalcC001;
    }
    
    set => this._CalcC001 = value; }

  /// <summary>
  /// CalcC001_2 has its own field, so its values are independent of CalcC001 even though both share
  /// the C bounds.
  /// </summary>
  [IgnoreDataMember]
  public List<int> CalcC001_2 { get
    {
      this._CalcC001_2 = DataSetDef.SetList<int>(this._CalcC001_2, 2);
      this._CalcC001_2[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_C, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_C, this._CalcC001_2[0]));
      this._CalcC001_2[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_C, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_C, this._CalcC001_2[1]));
      return this._CalcC001_2; 
    }

    set => this._CalcC001_2 = value; }

  /// <summary>
  /// CalcC002 clamps its field on read, but CalcC002003 below reads that field directly and does
  /// not go through this getter.
  /// </summary>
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
      // Element 0 is recomputed on every read as the stored _CalcC002[0] plus the clamped
      // CalcC003_2[0]. For example, 40 in _CalcC002[0] and 25 from CalcC003_2 give 65. The sum
      // itself is not clamped, element 1 is left as SetList returned it, and _CalcC002 must
      // already hold a list with an element 0 when this runs.
      this._CalcC002003[0] = this._CalcC002[0] + this.CalcC003_2[0];
      return this._CalcC002003;
    }

    // The setter is private, so outside code can only read the derived value, and any list stored
    // here has element 0 overwritten on the next read.
    private set => this._CalcC002003 = value; }

  /// <summary>
  /// CalcC003 is clamped with the C bounds like the rest of its group; CalcC002003 uses CalcC003_2,
  /// not this list.
  /// </summary>
  [IgnoreDataMember]
  public List<int> CalcC003 { get
    {
	    this._CalcC003 = DataSetDef.SetList<int>(this._CalcC003, 2);
      this._CalcC003[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_C, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_C, this._CalcC003[0]));
      this._CalcC003[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_C, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_C, this._CalcC003[1]));
      return this._CalcC003;
    }

    set => this._CalcC003 = value; }

  /// <summary>
  /// Because CalcC002003 reads this property through its getter, CalcC003_2's element 0 is clamped
  /// before it enters that sum.
  /// </summary>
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
      // CalcD001 is the only D-group list shown. It uses the same two-element SetList step as the
      // other groups.
      this._CalcD001 = DataSetDef.SetList<int>(this._CalcD001, 2);
      // Both elements are clamped into MIN_BATTLESKILLWORK_D to MAX_BATTLESKILLWORK_D and written
      // back, so D values follow their own range.
      this._CalcD001[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_D, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_D, this._CalcD001[0]));
      this._CalcD001[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_D, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_D, this._CalcD001[1]));
      return this._CalcD001;
    }

    // As with every Calc list, the setter stores the reference as given, and clamping waits for
    // the next read.
    set => this._CalcD001 = value; }
}
}
