/*
 * Active skill that, when execActive is set, fetches the battle calculator and calls
 * TacticsAilment with the source division and unit, id, name, power, target, index and timing,
 * plus the two tags "氷" and "超". The call's string is returned as the list's only entry.
 */
using DataSet;
using System;
using System.Collections.Generic;

namespace SkillConfig
{
  [Serializable]
  [SkillClassSetup]
  public class Skill_TCS067 : SkillBase
  {
    public override void setInfo()
    {
      this.id = "TCS067";
      this.type = SkillBase.SkillType.Active0;
      this.mode = SkillBase.SkillMode.Skill;
      this.name = "凍結付与";
      this.power = 0;
      this.hierarchy = this.Hierarchy;
      this.timing = SkillBase.SkillTiming.チャージ後即発動;
      this.comment = "対象に凍結の状態異常を付与する。異常耐性で無効化可能。";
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
        stringList.Add(this.btlCalc.TacticsAilment(this.divFrom, this.unitFrom, this.id, this.name, this.power, this.target, this.index, this.timing, new string[2]
        {
          "氷",
          "超"
        }));
      }
      return stringList;
    }
  }
}
