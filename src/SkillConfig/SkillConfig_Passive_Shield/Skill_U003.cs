/*
 * Passive skill whose execCalac pairs two calculator calls on STR_TRIBE[2]. It first runs
 * SkillExecL1 on the source division at full power, then SkillExecN1 at half power on the divTo
 * entry found from the source unit's division. Both calls also receive value, and the returned
 * list stays empty.
 */
using DataSet;
using System;
using System.Collections.Generic;

namespace SkillConfig
{
  [Serializable]
  [SkillClassSetup]
  public class Skill_U003 : SkillBase
  {
    public override void setInfo()
    {
      this.id = "U003";
      this.type = SkillBase.SkillType.Passive0;
      this.mode = SkillBase.SkillMode.Skill;
      this.name = "人間支配";
      this.power = 0;
      this.hierarchy = this.Hierarchy;
      this.timing = SkillBase.SkillTiming.オール;
      this.comment = "自軍師団に『男性活性』の効果と敵軍師団に『男性弱体の』効果を発動させる。";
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
        this.btlCalc.SkillExecL1(this.divFrom, this.unitFrom, DataSetDef.STR_TRIBE[2], this.power, this.value);
        int divisionLocation = this.btlCalc.GetDivisionLocation(this.unitFrom.DIVISION);
        // The location guard keeps divTo from being indexed with NONINDEX or lower; a power of 9
        // yields 4 here.
        if (divisionLocation > DataSetDef.NONINDEX)
          this.btlCalc.SkillExecN1(this.divTo[divisionLocation], this.unitFrom, DataSetDef.STR_TRIBE[2], this.power / 2, this.value);
      }
      return stringList;
    }
  }
}
