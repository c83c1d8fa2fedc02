/*
 * Sets up skill B012. When execActive holds, execCalac sends its settings to SkillExecEndDawnTeam
 * with the flag set to true and three races, and returns null.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
  [Serializable]
  [SkillClassSetup]
  public class Skill_B012 : SkillBase
  {
    public override void setInfo()
    {
      id = "B012";
      type = SkillType.Passive2;
      mode = SkillMode.Skill;
      name = "大毒気陣";
      //効果の強さ初期値
      power = 0;
      //階層の初期値
      hierarchy = this.Hierarchy;
      //トリガー時期
      timing = SkillTiming.継続;
      comment = "敵師団に毒属性の継続ダメージ。種族「毒・死・器」は効果がない。障壁、結界、吸収、反射で効果が軽減されない";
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
      // The flag is true here, where B008 to B011 pass false. This skill's comment text says that
      // reduction skills do not apply, and it lists these three races as unaffected.
      this.btlCalc.SkillExecEndDawnTeam(this.divFrom, this.index, this.timing, this.unitFrom, this.id, this.name, this.power, true, new string[3]
      {
        "毒",
        "死",
        "器"
      });
      return null;
    }
  }
}
