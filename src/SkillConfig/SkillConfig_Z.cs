/*
 * Defines a set of assist-mode skills, each a SkillBase subclass whose setInfo fills fixed
 * metadata and whose execCalac acts only after a supporting division location has been put in
 * assistDiv. Most of them share one path: check execActive and assistDiv, fetch the battle
 * calculator, store power in the supporting division's CalcZ work slot, add the square root of its
 * WISALIVE, and clamp the sum to the DataSetDef Z total range. Z030–Z032 and Z043 then apply the
 * value to the supporting division's own side, Z033–Z037 to the opposite side, and Z040–Z042 to
 * unitFrom's work counters. Z044–Z047 instead attach a G-series skill to each accepted leader.
 * Each execCalac that checks execActive ends by resetting assistDiv to NONINDEX, so one assignment
 * of assistDiv yields at most one application.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DataSet;
using System;

namespace SkillConfig
{
  /// <summary>
  /// Assist skill that adds a clamped bonus to each accepted division on the supporting division's
  /// own side through SkillExecM2 with selector 1.
  /// </summary>
  [Serializable]
  [SkillClassSetup()]
  public class Skill_Z030 : SkillBase
  {
    /// <summary>
    /// power starts at 0 here and is the value execCalac reads as the skill value; dominion -1 is
    /// what execCalac passes to CheckAssistSkillExec for each target.
    /// </summary>
    public override void setInfo()
    {
      id = "Z030";
      type = SkillType.Passive1;
      mode = SkillMode.Assist;
      name = "防御指揮";
      power = 0;
      hierarchy = Hierarchy;
      // Z030–Z037 use オール timing, Z040–Z047 use 初期 and Z038–Z039 use 報酬.
      timing = SkillTiming.オール;
      comment = "(スキル値＋√支援師団知力合計※上限25)を【防御指揮】として攻撃師団全員に付与する。";
      count = MAXCOUNT;
      dominion = -1;
      index = -1;
    }

    public override List<string> execCalac()
    {
      // execActive gates the whole run, including the reset of assistDiv, so an inactive skill
      // keeps any pending assistDiv for a later call.
      if (execActive)
      {
        // 支援師団が存在する場合
        if(assistDiv > DataSetDef.NONINDEX)
        {
          // Called before btlCalc is read below.
          GetBattleCalcObj();
          // power is written to the supporting division's CalcZ030 slot and read straight back on
          // the next lines, so the sum starts from power.
          divFrom.work.CalcZ030[0] = power;
          DOUBLE knowSqrt = (DOUBLE)divFrom.WISALIVE;
          // Adds the square root of WISALIVE cast to int; for example, power 5 with WISALIVE 49
          // gives 5 + 7 = 12.
          int calc = divFrom.work.CalcZ030[0] + (int)knowSqrt.Sqrt;
          // Max first raises a sum below MIN_BATTLESKILLWORK_Z_TOTAL to that minimum, then Min
          // lowers a sum above MAX_BATTLESKILLWORK_Z_TOTAL to that maximum.
          calc = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, calc));
          // PLAYER picks the supporting division's own side, so this bonus goes to its allies.
          List<DivisionData> btls = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
          for(int i = 0; i < btls.Count; i++)
          {
            // Disabled divisions are skipped before CheckAssistSkillExec, which receives this
            // skill's dominion, the candidate division and assistDiv.
            if (btls[i].ENABLE && btlCalc.CheckAssistSkillExec(dominion, btls[i], assistDiv))
            {
              // Selector 1 sets this skill apart from Z031 (2) and Z032 (3); calc and value are
              // passed on unchanged.
              btlCalc.SkillExecM2(btls[i], unitFrom, 1, calc, value);
            }
          }
        }
        // The reset also runs when no supporting division was set, so the next run needs assistDiv
        // assigned again.
        assistDiv = DataSetDef.NONINDEX;
      }
      return null;
    }
  }
  /// <summary>
  /// Same flow as Z030, using the CalcZ031 slot and selector 2.
  /// </summary>
  [Serializable]
  [SkillClassSetup()]
  public class Skill_Z031 : SkillBase
  {
    public override void setInfo()
    {
      id = "Z031";
      type = SkillType.Passive1;
      mode = SkillMode.Assist;
      name = "速度指揮";
      power = 0;
      hierarchy = Hierarchy;
      timing = SkillTiming.オール;
      comment = "(スキル値＋√支援師団知力合計※上限25)を【速度指揮】として攻撃師団全員に付与する。";
      count = MAXCOUNT;
      dominion = -1;
      index = -1;
    }

    public override List<string> execCalac()
    {
      if (execActive)
      {
        if (assistDiv > DataSetDef.NONINDEX)
        {
          GetBattleCalcObj();
          divFrom.work.CalcZ031[0] = power;
          DOUBLE knowSqrt = (DOUBLE)divFrom.WISALIVE;
          // With power 0 and WISALIVE 16, the sum is 0 + 4 = 4 before clamping.
          int calc = divFrom.work.CalcZ031[0] + (int)knowSqrt.Sqrt;
          calc = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, calc));
          // Own side again: a player-side supporting division targets BTL_Player.
          List<DivisionData> btls = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
          for (int i = 0; i < btls.Count; i++)
          {
            if (btls[i].ENABLE && btlCalc.CheckAssistSkillExec(dominion, btls[i], assistDiv))
            {
              btlCalc.SkillExecM2(btls[i], unitFrom, 2, calc, value);
            }
          }
        }
        // Cleared on every active run, whether or not any target passed the check.
        assistDiv = DataSetDef.NONINDEX;
      }
      return null;
    }
  }
  /// <summary>
  /// Same flow as Z030, using the CalcZ032 slot and selector 3.
  /// </summary>
  [Serializable]
  [SkillClassSetup()]
  public class Skill_Z032 : SkillBase
  {
    public override void setInfo()
    {
      id = "Z032";
      type = SkillType.Passive1;
      mode = SkillMode.Assist;
      name = "知力指揮";
      power = 0;
      hierarchy = Hierarchy;
      timing = SkillTiming.オール;
      comment = "(スキル値＋√支援師団知力合計※上限25)を【知力指揮】として攻撃師団全員に付与する。";
      count = MAXCOUNT;
      dominion = -1;
      index = -1;
    }

    public override List<string> execCalac()
    {
      if (execActive)
      {
        if (assistDiv > DataSetDef.NONINDEX)
        {
          GetBattleCalcObj();
          divFrom.work.CalcZ032[0] = power;
          DOUBLE knowSqrt = (DOUBLE)divFrom.WISALIVE;
          // The clamp on the next line bounds this sum however large WISALIVE grows.
          int calc = divFrom.work.CalcZ032[0] + (int)knowSqrt.Sqrt;
          calc = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, calc));
          List<DivisionData> btls = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
          for (int i = 0; i < btls.Count; i++)
          {
            if (btls[i].ENABLE && btlCalc.CheckAssistSkillExec(dominion, btls[i], assistDiv))
            {
              // Selector 3 is the only difference from the Z030 and Z031 calls.
              btlCalc.SkillExecM2(btls[i], unitFrom, 3, calc, value);
            }
          }
        }
        assistDiv = DataSetDef.NONINDEX;
      }
      return null;
    }
  }
  /// <summary>
  /// First of the opposite-side skills: the target list is swapped, so a player-side supporting
  /// division affects BTL_Enemy, and an enemy-side one affects BTL_Player.
  /// </summary>
  [Serializable]
  [SkillClassSetup()]
  public class Skill_Z033 : SkillBase
  {
    public override void setInfo()
    {
      id = "Z033";
      type = SkillType.Passive1;
      mode = SkillMode.Assist;
      name = "師団弱体";
      power = 0;
      hierarchy = Hierarchy;
      timing = SkillTiming.オール;
      comment = "(スキル値＋√支援師団知力合計※上限25)を【師団弱体】として敵師団全員に付与する。";
      count = MAXCOUNT;
      dominion = -1;
      index = -1;
    }

    public override List<string> execCalac()
    {
      // answer is never filled; Z033–Z037 return this empty list where the own-side skills return
      // null.
      List<string> answer = new List<string>();
      if (execActive)
      {
        if (assistDiv > DataSetDef.NONINDEX)
        {
          GetBattleCalcObj();
          divFrom.work.CalcZ033[0] = power;
          DOUBLE knowSqrt = (DOUBLE)divFrom.WISALIVE;
          int calc = divFrom.work.CalcZ033[0] + (int)knowSqrt.Sqrt;
          calc = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, calc));
          // Swapped compared with Z030–Z032, so the effect lands on the other side.
          List<DivisionData> btls = divFrom.PLAYER ? btlCalc.BTL_Enemy : btlCalc.BTL_Player;
          for (int i = 0; i < btls.Count; i++)
          {
            if (btls[i].ENABLE && btlCalc.CheckAssistSkillExec(dominion, btls[i], assistDiv))
            {
              // Uses SkillExecN1 with DataSetDef.NULL as its selector, while Z034–Z037 use
              // SkillExecN2 with selectors 0 to 3.
              btlCalc.SkillExecN1(btls[i], unitFrom, DataSetDef.NULL, calc, value);
            }
          }
        }
        assistDiv = DataSetDef.NONINDEX;
      }
      return answer;
    }
  }
  /// <summary>
  /// Opposite-side skill that uses SkillExecN2 with selector 0.
  /// </summary>
  [Serializable]
  [SkillClassSetup()]
  public class Skill_Z034 : SkillBase
  {
    public override void setInfo()
    {
      id = "Z034";
      type = SkillType.Passive1;
      mode = SkillMode.Assist;
      name = "攻撃弱体";
      power = 0;
      hierarchy = Hierarchy;
      timing = SkillTiming.オール;
      comment = "(スキル値＋√支援師団知力合計※上限25)を【攻撃弱体】として敵師団全員に付与する。";
      count = MAXCOUNT;
      dominion = -1;
      index = -1;
    }

    public override List<string> execCalac()
    {
      List<string> answer = new List<string>();
      if (execActive)
      {
        if (assistDiv > DataSetDef.NONINDEX)
        {
          GetBattleCalcObj();
          divFrom.work.CalcZ034[0] = power;
          DOUBLE knowSqrt = (DOUBLE)divFrom.WISALIVE;
          int calc = divFrom.work.CalcZ034[0] + (int)knowSqrt.Sqrt;
          calc = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, calc));
          // Enemy list for a player-side supporting division, player list otherwise.
          List<DivisionData> btls = divFrom.PLAYER ? btlCalc.BTL_Enemy : btlCalc.BTL_Player;
          for (int i = 0; i < btls.Count; i++)
          {
            if (btls[i].ENABLE && btlCalc.CheckAssistSkillExec(dominion, btls[i], assistDiv))
            {
              // Selector 0; Z035, Z036 and Z037 pass 1, 2 and 3 to the same method.
              btlCalc.SkillExecN2(btls[i], unitFrom, 0, calc, value);
            }
          }
        }
        assistDiv = DataSetDef.NONINDEX;
      }
      return answer;
    }
  }
  /// <summary>
  /// Opposite-side skill that uses SkillExecN2 with selector 1.
  /// </summary>
  [Serializable]
  [SkillClassSetup()]
  public class Skill_Z035 : SkillBase
  {
    public override void setInfo()
    {
      id = "Z035";
      type = SkillType.Passive1;
      mode = SkillMode.Assist;
      name = "防御弱体";
      power = 0;
      hierarchy = Hierarchy;
      timing = SkillTiming.オール;
      comment = "(スキル値＋√支援師団知力合計※上限25)を【防御弱体】として敵師団全員に付与する。";
      count = MAXCOUNT;
      dominion = -1;
      index = -1;
    }

    public override List<string> execCalac()
    {
      List<string> answer = new List<string>();
      if (execActive)
      {
        if (assistDiv > DataSetDef.NONINDEX)
        {
          GetBattleCalcObj();
          divFrom.work.CalcZ035[0] = power;
          DOUBLE knowSqrt = (DOUBLE)divFrom.WISALIVE;
          // Same formula as the other Z03x skills, reading the CalcZ035 slot just written.
          int calc = divFrom.work.CalcZ035[0] + (int)knowSqrt.Sqrt;
          calc = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, calc));
          List<DivisionData> btls = divFrom.PLAYER ? btlCalc.BTL_Enemy : btlCalc.BTL_Player;
          for (int i = 0; i < btls.Count; i++)
          {
            if (btls[i].ENABLE && btlCalc.CheckAssistSkillExec(dominion, btls[i], assistDiv))
            {
              // Selector 1 in SkillExecN2.
              btlCalc.SkillExecN2(btls[i], unitFrom, 1, calc, value);
            }
          }
        }
        assistDiv = DataSetDef.NONINDEX;
      }
      return answer;
    }
  }
  /// <summary>
  /// Opposite-side skill that uses SkillExecN2 with selector 2.
  /// </summary>
  [Serializable]
  [SkillClassSetup()]
  public class Skill_Z036 : SkillBase
  {
    public override void setInfo()
    {
      id = "Z036";
      type = SkillType.Passive1;
      mode = SkillMode.Assist;
      name = "速度弱体";
      power = 0;
      hierarchy = Hierarchy;
      timing = SkillTiming.オール;
      comment = "(スキル値＋√支援師団知力合計※上限25)を【速度弱体】として敵師団全員に付与する。";
      count = MAXCOUNT;
      dominion = -1;
      index = -1;
    }

    public override List<string> execCalac()
    {
      List<string> answer = new List<string>();
      if (execActive)
      {
        if (assistDiv > DataSetDef.NONINDEX)
        {
          GetBattleCalcObj();
          divFrom.work.CalcZ036[0] = power;
          DOUBLE knowSqrt = (DOUBLE)divFrom.WISALIVE;
          int calc = divFrom.work.CalcZ036[0] + (int)knowSqrt.Sqrt;
          calc = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, calc));
          List<DivisionData> btls = divFrom.PLAYER ? btlCalc.BTL_Enemy : btlCalc.BTL_Player;
          for (int i = 0; i < btls.Count; i++)
          {
          // CheckAssistSkillExec decides each target, with the same arguments as the sibling
          // skills.
          if (btls[i].ENABLE && btlCalc.CheckAssistSkillExec(dominion, btls[i], assistDiv))
            {
              btlCalc.SkillExecN2(btls[i], unitFrom, 2, calc, value);
            }
          }
        }
        assistDiv = DataSetDef.NONINDEX;
      }
      return answer;
    }
  }
  /// <summary>
  /// Opposite-side skill that uses SkillExecN2 with selector 3.
  /// </summary>
  [Serializable]
  [SkillClassSetup()]
  public class Skill_Z037: SkillBase
  {
    public override void setInfo()
    {
      id = "Z037";
      type = SkillType.Passive1;
      mode = SkillMode.Assist;
      name = "知力弱体";
      power = 0;
      hierarchy = Hierarchy;
      timing = SkillTiming.オール;
      comment = "(スキル値＋√支援師団知力合計※上限25)を【知力弱体】として敵師団全員に付与する。";
      count = MAXCOUNT;
      dominion = -1;
      index = -1;
    }

    public override List<string> execCalac()
    {
      List<string> answer = new List<string>();
      if (execActive)
      {
        if (assistDiv > DataSetDef.NONINDEX)
        {
          GetBattleCalcObj();
          divFrom.work.CalcZ037[0] = power;
          DOUBLE knowSqrt = (DOUBLE)divFrom.WISALIVE;
          int calc = divFrom.work.CalcZ037[0] + (int)knowSqrt.Sqrt;
          calc = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, calc));
          List<DivisionData> btls = divFrom.PLAYER ? btlCalc.BTL_Enemy : btlCalc.BTL_Player;
          for (int i = 0; i < btls.Count; i++)
          {
            if (btls[i].ENABLE && btlCalc.CheckAssistSkillExec(dominion, btls[i], assistDiv))
            {
              // Selector 3 in SkillExecN2.
              btlCalc.SkillExecN2(btls[i], unitFrom, 3, calc, value);
            }
          }
        }
        assistDiv = DataSetDef.NONINDEX;
      }
      // Returns the empty answer list.
      return answer;
    }
  }

  /// <summary>
  /// Reward-timing assist skill: only its metadata is set, and execCalac changes nothing and
  /// returns null.
  /// </summary>
  [Serializable]
  [SkillClassSetup()]
  public class Skill_Z038: SkillBase
  {
    public override void setInfo()
    {
      id = "Z038";
      type = SkillType.Passive1;
      mode = SkillMode.Assist;
      name = "トレハン";
      power = 0;
      hierarchy = Hierarchy;
      // 報酬 timing, unlike the battle-time オール and 初期 skills in this set.
      timing = SkillTiming.報酬;
      comment = "支援師団のトレハン[R003]の合計のスキル値をトレハン値として適用する。※合算せず、支援師団値の方が大きい場合のみ適用される。";
      count = MAXCOUNT;
      dominion = -1;
      index = -1;
    }
    public override List<string> execCalac()
    {
      return null;
    }
  }
  /// <summary>
  /// Reward-timing assist skill like Z038: only metadata is set, and execCalac returns null.
  /// </summary>
  [Serializable]
  [SkillClassSetup()]
  public class Skill_Z039: SkillBase
  {
    public override void setInfo()
    {
      id = "Z039";
      type = SkillType.Passive1;
      mode = SkillMode.Assist;
      name = "撃破金運";
      power = 0;
      hierarchy = Hierarchy;
      // 報酬 timing, the same as Z038.
      timing = SkillTiming.報酬;
      comment = "支援師団の撃破金運[R004]の各スキル値を撃破金運として適用する。";
      count = MAXCOUNT;
      dominion = -1;
      index = -1;
    }
    public override List<string> execCalac()
    {
      return null;
    }
  }

  /// <summary>
  /// Adds the clamped value to unitFrom's CalcD001 counter instead of looping over divisions.
  /// </summary>
  [Serializable]
  [SkillClassSetup()]
  public class Skill_Z040: SkillBase
  {
    public override void setInfo()
    {
      id = "Z040";
      // Passive0 is used by Z040–Z043; the other skills here are Passive1.
      type = SkillType.Passive0;
      mode = SkillMode.Assist;
      name = "城壁崩し";
      power = 0;
      hierarchy = Hierarchy;
      timing = SkillTiming.初期;
      comment = "(スキル値＋√支援師団知力合計※上限25)を【城壁崩し】として師団に加算。";
      count = MAXCOUNT;
      dominion = -1;
      index = -1;
    }

    public override List<string> execCalac()
    {
      if (execActive)
      {
        if (assistDiv > DataSetDef.NONINDEX)
        {
          GetBattleCalcObj();
          divFrom.work.CalcZ040[0] = power;
          DOUBLE knowSqrt = (DOUBLE)divFrom.WISALIVE;
          int calc = divFrom.work.CalcZ040[0] + (int)knowSqrt.Sqrt;
          calc = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, calc));
          // Only unitFrom changes, and neither a side list nor CheckAssistSkillExec is involved;
          // SetList2Val receives list 2, slot 0, 加算 mode, calc and value.
          unitFrom.work.CalcD001.SetList2Val(2, 0, DataSetDef.ENUM_SETPOWVAL.加算, calc, value);
        }
        assistDiv = DataSetDef.NONINDEX;
      }
      return null;
    }
  }
  /// <summary>
  /// Same as Z040, but the clamped value goes to unitFrom's CalcD002 counter.
  /// </summary>
  [Serializable]
  [SkillClassSetup()]
  public class Skill_Z041 : SkillBase
  {
    public override void setInfo()
    {
      id = "Z041";
      type = SkillType.Passive0;
      mode = SkillMode.Assist;
      name = "城壁構築";
      power = 0;
      hierarchy = Hierarchy;
      timing = SkillTiming.初期;
      comment = "(スキル値＋√支援師団知力合計※上限25)を【城壁構築】として師団に加算。";
      count = MAXCOUNT;
      dominion = -1;
      index = -1;
    }

    public override List<string> execCalac()
    {
      if (execActive)
      {
        if (assistDiv > DataSetDef.NONINDEX)
        {
          GetBattleCalcObj();
          divFrom.work.CalcZ041[0] = power;
          DOUBLE knowSqrt = (DOUBLE)divFrom.WISALIVE;
          int calc = divFrom.work.CalcZ041[0] + (int)knowSqrt.Sqrt;
          calc = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, calc));
          // The same SetList2Val arguments as Z040, on a different counter.
          unitFrom.work.CalcD002.SetList2Val(2, 0, DataSetDef.ENUM_SETPOWVAL.加算, calc, value);
        }
        assistDiv = DataSetDef.NONINDEX;
      }
      return null;
    }
  }

  /// <summary>
  /// Builds the value the same way as Z040, then scales the clamped result by the supporting
  /// division's LEVELAVERAGEBARRIER plus 50 before adding it to unitFrom's CalcD003.
  /// </summary>
  [Serializable]
  [SkillClassSetup()]
  public class Skill_Z042: SkillBase
  {
    public override void setInfo()
    {
      id = "Z042";
      type = SkillType.Passive0;
      mode = SkillMode.Assist;
      name = "バリアー";
      power = 0;
      hierarchy = Hierarchy;
      timing = SkillTiming.初期;
      comment = "戦闘開始時に、(使用者レベル+50)×スキル性能値のバリアを展開する";
      count = MAXCOUNT;
      dominion = -1;
      index = -1;
    }

    public override List<string> execCalac()
    {
      if (execActive)
      {
        if (assistDiv > DataSetDef.NONINDEX)
        {
          GetBattleCalcObj();
          divFrom.work.CalcZ042[0] = power;
          DOUBLE knowSqrt = (DOUBLE)divFrom.WISALIVE;
          int calc = divFrom.work.CalcZ042[0] + (int)knowSqrt.Sqrt;
          calc = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, calc));
          // For example, a clamped calc of 7 with LEVELAVERAGEBARRIER 30 becomes 7 × 80 = 560;
          // this product goes to CalcD003 on the next call together with power.
          calc *= divFrom.LEVELAVERAGEBARRIER + 50;
          // ↑上限なし
          unitFrom.work.CalcD003.SetList2Val(2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, calc);
        }
        assistDiv = DataSetDef.NONINDEX;
      }
      return null;
    }
  }
  /// <summary>
  /// Own-side loop like Z030, but it writes directly into each accepted division's LEADER CalcD004
  /// counter.
  /// </summary>
  [Serializable]
  [SkillClassSetup()]
  public class Skill_Z043 : SkillBase
  {
    public override void setInfo()
    {
      id = "Z043";
      type = SkillType.Passive0;
      mode = SkillMode.Assist;
      name = "戦意高揚";
      power = 0;
      hierarchy = Hierarchy;
      timing = SkillTiming.初期;
      comment = "(スキル値＋√支援師団知力合計※上限25)を【戦意高揚】として師団に加算。";
      count = MAXCOUNT;
      dominion = -1;
      index = -1;
    }

    public override List<string> execCalac()
    {
      if (execActive)
      {
        if (assistDiv > DataSetDef.NONINDEX)
        {
          GetBattleCalcObj();
          divFrom.work.CalcZ043[0] = power;
          DOUBLE knowSqrt = (DOUBLE)divFrom.WISALIVE;
          int calc = divFrom.work.CalcZ043[0] + (int)knowSqrt.Sqrt;
          calc = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, calc));
          // Own side, chosen by the supporting division's PLAYER flag.
          List<DivisionData> btls = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
          for (int i = 0; i < btls.Count; i++)
          {
            if (btls[i].ENABLE && btlCalc.CheckAssistSkillExec(dominion, btls[i], assistDiv))
            {
              // Only the leader of each accepted division receives the addition, with the same
              // SetList2Val arguments as Z040.
              btls[i].LEADER.work.CalcD004.SetList2Val(2, 0, DataSetDef.ENUM_SETPOWVAL.加算, calc, value);
            }
          }
        }
        assistDiv = DataSetDef.NONINDEX;
      }
      return null;
    }
  }

  /// <summary>
  /// Instead of a numeric bonus, attaches skill G001 to the leader of each accepted own-side
  /// division; no square root or clamp is used.
  /// </summary>
  [Serializable]
  [SkillClassSetup()]
  public class Skill_Z044: SkillBase
  {
    public override void setInfo()
    {
      id = "Z044";
      type = SkillType.Passive1;
      mode = SkillMode.Assist;
      name = "解毒治療";
      power = 0;
      hierarchy = Hierarchy;
      timing = SkillTiming.初期;
      comment = "【解毒治療】を師団に付与。";
      count = MAXCOUNT;
      dominion = -1;
      index = -1;
    }

    public override List<string> execCalac()
    {
      if (execActive)
      {
        if (assistDiv > DataSetDef.NONINDEX)
        {
          // Debug log marking the start of the grant.
          CDebug.Logx(CDEnum.SKILL, "解毒治療実行！！");
          GetBattleCalcObj();
          // The stored skill value becomes the power of each granted skill.
          divFrom.work.CalcZ044[0] = power;
          List<DivisionData> btls = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
          for (int i = 0; i < btls.Count; i++)
          {
            if (btls[i].ENABLE && btlCalc.CheckAssistSkillExec(dominion, btls[i], assistDiv))
            {
              // AddSkillsId receives the id, the stored power, 0, the leader's index, the
              // supporting division's dominion and MAXCOUNT, and returns the new skill set up on
              // the next lines.
              SkillBase skill = btls[i].LEADER.skills.AddSkillsId("G001", divFrom.work.CalcZ044[0], 0, btls[i].LEADER.index, divFrom.dominion, MAXCOUNT);
              // Binds the granted skill to the same divisions and source unit, with unitFrom as
              // its only listed unit.
              skill.setBase(divFrom, divTo, unitFrom, new List<UnitData> { unitFrom });
              // The granted skill keeps the supporting division's location and the source unit's
              // location as its own assistDiv and assistUnit.
              skill.assistDiv = btlCalc.GetDivisionLocation(divFrom);
              skill.assistUnit = unitFrom.location;
              // Logs each leader that received the grant.
              CDebug.Logx(CDEnum.SKILL, btls[i].LEADER.unique + "へ解毒治療付与！！");
            }
          }
        }
        assistDiv = DataSetDef.NONINDEX;
      }
      return null;
    }
  }
  /// <summary>
  /// Same grant flow as Z044 with skill G002, without the debug logging.
  /// </summary>
  [Serializable]
  [SkillClassSetup()]
  public class Skill_Z045: SkillBase
  {
    public override void setInfo()
    {
      id = "Z045";
      type = SkillType.Passive1;
      mode = SkillMode.Assist;
      name = "解呪治療";
      power = 0;
      hierarchy = Hierarchy;
      timing = SkillTiming.初期;
      comment = "【解呪治療】を師団に付与。";
      count = MAXCOUNT;
      dominion = -1;
      index = -1;
    }

    public override List<string> execCalac()
    {
      if (execActive)
      {
        if (assistDiv > DataSetDef.NONINDEX)
        {
          GetBattleCalcObj();
          divFrom.work.CalcZ045[0] = power;
          List<DivisionData> btls = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
          for (int i = 0; i < btls.Count; i++)
          {
            if (btls[i].ENABLE && btlCalc.CheckAssistSkillExec(dominion, btls[i], assistDiv))
            {
              // G002 gets the power stored in CalcZ045.
              SkillBase skill = btls[i].LEADER.skills.AddSkillsId("G002", divFrom.work.CalcZ045[0], 0, btls[i].LEADER.index, divFrom.dominion, MAXCOUNT);
              skill.setBase(divFrom, divTo, unitFrom, new List<UnitData> { unitFrom });
              skill.assistDiv = btlCalc.GetDivisionLocation(divFrom);
              // Records the source unit's location on the granted skill.
              skill.assistUnit = unitFrom.location;
            }
          }
        }
        assistDiv = DataSetDef.NONINDEX;
      }
      return null;
    }
  }
  /// <summary>
  /// Same grant flow as Z044 with skill G003.
  /// </summary>
  [Serializable]
  [SkillClassSetup()]
  public class Skill_Z046: SkillBase
  {
    public override void setInfo()
    {
      id = "Z046";
      type = SkillType.Passive1;
      mode = SkillMode.Assist;
      name = "麻痺治療";
      power = 0;
      hierarchy = Hierarchy;
      timing = SkillTiming.初期;
      comment = "【麻痺治療】を師団に付与。";
      count = MAXCOUNT;
      dominion = -1;
      index = -1;
    }

    public override List<string> execCalac()
    {
      if (execActive)
      {
        if (assistDiv > DataSetDef.NONINDEX)
        {
          GetBattleCalcObj();
          divFrom.work.CalcZ046[0] = power;
          List<DivisionData> btls = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
          for (int i = 0; i < btls.Count; i++)
          {
            if (btls[i].ENABLE && btlCalc.CheckAssistSkillExec(dominion, btls[i], assistDiv))
            {
              // G003 gets the power stored in CalcZ046.
              SkillBase skill = btls[i].LEADER.skills.AddSkillsId("G003", divFrom.work.CalcZ046[0], 0, btls[i].LEADER.index, divFrom.dominion, MAXCOUNT);
              skill.setBase(divFrom, divTo, unitFrom, new List<UnitData> { unitFrom });
              skill.assistDiv = btlCalc.GetDivisionLocation(divFrom);
              skill.assistUnit = unitFrom.location;
            }
          }
        }
        assistDiv = DataSetDef.NONINDEX;
      }
      return null;
    }
  }
  /// <summary>
  /// Same grant flow as Z044 with skill G004.
  /// </summary>
  [Serializable]
  [SkillClassSetup()]
  public class Skill_Z047 : SkillBase
  {
    public override void setInfo()
    {
      id = "Z047";
      type = SkillType.Passive1;
      mode = SkillMode.Assist;
      name = "削減治療";
      power = 0;
      hierarchy = Hierarchy;
      timing = SkillTiming.初期;
      comment = "【削減治療】を師団に付与。";
      count = MAXCOUNT;
      dominion = -1;
      index = -1;
    }

    public override List<string> execCalac()
    {
      if (execActive)
      {
        if (assistDiv > DataSetDef.NONINDEX)
        {
          GetBattleCalcObj();
          divFrom.work.CalcZ047[0] = power;
          List<DivisionData> btls = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
          for (int i = 0; i < btls.Count; i++)
          {
            if (btls[i].ENABLE && btlCalc.CheckAssistSkillExec(dominion, btls[i], assistDiv))
            {
              // G004 gets the power stored in CalcZ047, the leader's index and the supporting
              // division's dominion.
              SkillBase skill = btls[i].LEADER.skills.AddSkillsId("G004", divFrom.work.CalcZ047[0], 0, btls[i].LEADER.index, divFrom.dominion, MAXCOUNT);
              skill.setBase(divFrom, divTo, unitFrom, new List<UnitData> { unitFrom });
              skill.assistDiv = btlCalc.GetDivisionLocation(divFrom);
              skill.assistUnit = unitFrom.location;
            }
          }
        }
        // As in every active skill here, assistDiv goes back to NONINDEX after the grants.
        assistDiv = DataSetDef.NONINDEX;
      }
      return null;
    }
  }
}
