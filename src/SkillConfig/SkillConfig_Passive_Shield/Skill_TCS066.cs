/*
 * Active skill that, like the other ailment skills, calls TacticsAilment once execActive holds.
 * Instead of an attribute name, it passes a one-element tag array containing DataSetDef.NULL.
 */
using DataSet;
using System;
using System.Collections.Generic;

namespace SkillConfig
{
  [Serializable]
  [SkillClassSetup]
  public class Skill_TCS066 : SkillBase
  {
    public override void setInfo()
    {
      this.id = "TCS066";
      this.type = SkillBase.SkillType.Active0;
      this.mode = SkillBase.SkillMode.Skill;
      this.name = "治療付与";
      this.power = 0;
      this.hierarchy = this.Hierarchy;
      this.timing = SkillBase.SkillTiming.チャージ後即発動;
      this.comment = "自軍陣営の全ての異常効果を無効化する。また、同ラウンド中は異常攻撃の全てを無効化する。";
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
        // The call is otherwise identical to the granting skills, so whatever sets this skill
        // apart in battle travels in its id, its name and the NULL tag.
        stringList.Add(this.btlCalc.TacticsAilment(this.divFrom, this.unitFrom, this.id, this.name, this.power, this.target, this.index, this.timing, new string[1]
        {
          DataSetDef.NULL
        }));
      }
      return stringList;
    }
  }
}
