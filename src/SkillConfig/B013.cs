/*
 * Sets up skill B013. When execActive holds, execCalac passes its settings with a false flag and
 * an empty race list to SkillExecEndDawnTeam, and returns null.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
  [Serializable]
  [SkillClassSetup]
  public class Skill_B013 : SkillBase
  {
    public override void setInfo()
    {
      id = "B013";
      type = SkillType.Passive2;
      mode = SkillMode.Skill;
      name = "大神術陣";
      //効果の強さ初期値
      power = 0;
      //階層の初期値
      hierarchy = this.Hierarchy;
      //トリガー時期
      timing = SkillTiming.継続;
      comment = "敵師団に光属性の継続ダメージ。障壁、結界、吸収、反射で効果が軽減される";
      //発動回数定義
      count = SkillBase.MAXCOUNT;
      //指揮率
      dominion = -1;
      index = -1;
    }

    public override List<string> execCalac()
    {
      if (!execActive)
        return null;
      this.GetBattleCalcObj(null);
      // The race list is empty, and the comment text names no race as unaffected.
      this.btlCalc.SkillExecEndDawnTeam(this.divFrom, this.index, this.timing, this.unitFrom, this.id, this.name, this.power, false, Array.Empty<string>());
      return null;
    }
  }
}
