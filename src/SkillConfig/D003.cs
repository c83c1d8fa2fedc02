/*
 * Sets up skill D003. When execActive holds, execCalac adds power to CalcD003[0] and (LEVEL + 50)
 * × power to CalcD003[1], so each run adds on top of earlier ones, and it returns null.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
  [Serializable]
  [SkillClassSetup]
  public class Skill_D003 : SkillBase
  {
    public override void setInfo()
    {
      id = "D003";
      type = SkillType.InitPassive;
      mode = SkillMode.Skill;
      name = "バリアー";
      //効果の強さ初期値
      power = 0;
      //階層の初期値
      hierarchy = this.Hierarchy;
      //トリガー時期
      timing = SkillTiming.初期;
      comment = "戦闘開始時に、(使用者レベル+50)×スキル性能値のバリアを展開する";
      //発動回数定義
      count = SkillBase.MAXCOUNT;
      //指揮率
      dominion = -1;
      index = -1;
    }

    public override List<string> execCalac()
    {
      if (execActive)
      {
        this.unitFrom.work.CalcD003[0] += this.power;
        // For example, with LEVEL 30 and power 10 this adds 80 × 10 = 800; with power 0 it adds
        // nothing.
        this.unitFrom.work.CalcD003[1] += (this.unitFrom.LEVEL + 50) * this.power;
      }
      return null;
    }
  }
}
