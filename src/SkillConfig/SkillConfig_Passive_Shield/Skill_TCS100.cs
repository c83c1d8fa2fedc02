/*
 * Active skill set up with id TCS100 and zero power. execCalac makes the same single TacticsStatus
 * call as the other status skills, passing the source division, id and power. It returns the
 * resulting string in a one-item list, or an empty list when execActive is false.
 */
using DataSet;
using System;
using System.Collections.Generic;

namespace SkillConfig
{
  [Serializable]
  [SkillClassSetup]
  public class Skill_TCS100 : SkillBase
  {
    public override void setInfo()
    {
      this.id = "TCS100";
      this.type = SkillBase.SkillType.Active0;
      this.mode = SkillBase.SkillMode.Skill;
      this.name = "全種強化";
      this.power = 0;
      this.hierarchy = this.Hierarchy;
      this.timing = SkillBase.SkillTiming.チャージ後即発動;
      this.comment = "対象陣営の能力値を威力値分％分減少させる。";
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
        stringList.Add(this.btlCalc.TacticsStatus(this.divFrom, this.id, this.power));
      }
      return stringList;
    }
  }
}
