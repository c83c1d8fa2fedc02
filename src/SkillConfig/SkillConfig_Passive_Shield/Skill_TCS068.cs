/*
 * Active skill whose execCalac makes the same TacticsAilment call as the other ailment skills,
 * with a one-element tag array holding DataSetDef.NULL. It returns that string in a list, or an
 * empty list when execActive is false, in which case the calculator is never fetched.
 */
using DataSet;
using System;
using System.Collections.Generic;

namespace SkillConfig
{
  [Serializable]
  [SkillClassSetup]
  public class Skill_TCS068 : SkillBase
  {
    public override void setInfo()
    {
      this.id = "TCS068";
      this.type = SkillBase.SkillType.Active0;
      this.mode = SkillBase.SkillMode.Skill;
      this.name = "停止付与";
      this.power = 0;
      this.hierarchy = this.Hierarchy;
      this.timing = SkillBase.SkillTiming.チャージ後即発動;
      this.comment = "対象に停止の状態異常を付与する。異常耐性で無効化可能。";
      this.count = SkillBase.MAXCOUNT;
      this.dominion = -1;
      this.index = -1;
    }

    public override List<string> execCalac()
    {
      List<string> stringList = new List<string>();
      if (this.execActive)
      {
        this.GetBattleCalcObj((ICalculator) null);
        stringList.Add(this.btlCalc.TacticsAilment(this.divFrom, this.unitFrom, this.id, this.name, this.power, this.target, this.index, this.timing, new string[1]
        {
          DataSetDef.NULL
        }));
      }
      return stringList;
    }
  }
}
