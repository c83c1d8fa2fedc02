/*
 * Active skill with after-charge timing that, when execActive is set, asks the battle calculator
 * to reset the round through ResetRound. It returns that call's string as the list's single entry.
 * Its power stays at 0 and is not passed anywhere.
 */
using DataSet;
using System;
using System.Collections.Generic;

namespace SkillConfig
{
  [Serializable]
  [SkillClassSetup]
  public class Skill_TCS200 : SkillBase
  {
    public override void setInfo()
    {
      this.id = "TCS200";
      this.type = SkillBase.SkillType.Active0;
      this.mode = SkillBase.SkillMode.Skill;
      this.name = "Ｒ終了";
      this.power = 0;
      this.hierarchy = this.Hierarchy;
      this.timing = SkillBase.SkillTiming.チャージ後即発動;
      this.comment = "発動時以降、ラウンド戦闘の行動順をリセットして次のラウンドへ進む。";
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
        stringList.Add(this.btlCalc.ResetRound());
      }
      return stringList;
    }
  }
}
