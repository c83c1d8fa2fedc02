/*
 * Sets up skill B022. When execActive holds, execCalac passes its settings with the flag set to
 * true and two races to SkillExecEndDawnRadiation, the same call B006 and B007 use, and returns
 * null.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
  [Serializable]
  [SkillClassSetup]
  public class Skill_B022 : SkillBase
  {
    public override void setInfo()
    {
      id = "B022";
      type = SkillType.Passive2;
      mode = SkillMode.Skill;
      name = "強酸放射";
      //効果の強さ初期値
      power = 0;
      //階層の初期値
      hierarchy = this.Hierarchy;
      //トリガー時期
      timing = SkillTiming.継続;
      comment = "敵目標に酸属性の継続ダメージ。種族「海・蟲」は効果がない。障壁、結界、吸収、反射無効。削減治療でダメージ半減";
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
      // The flag is true, and the comment text says reduction skills have no effect here; the two
      // races are the ones it names as unaffected.
      this.btlCalc.SkillExecEndDawnRadiation(this.divFrom, this.index, this.timing, this.unitFrom, this.id, this.name, this.power, true, new string[2]
      {
        "海",
        "蟲"
      });
      return null;
    }
  }
}
