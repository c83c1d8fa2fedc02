/*
 * Sets up skill C001. Each time execCalac runs with execActive and CHECK_NoSeal both true, it adds
 * its power and value into the unit's CalcC001 list through SetList2Val and records the skill id
 * once in PanelEnv; every path returns null.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
  [Serializable]
  [SkillClassSetup]
  public class Skill_C001 : SkillBase
  {
    public override void setInfo()
    {
      id = "C001";
      type = SkillType.Passive0;
      mode = SkillMode.Skill;
      name = "術式増幅";
      //効果の強さ初期値
      power = 0;
      //階層の初期値
      hierarchy = this.Hierarchy;
      //トリガー時期
      timing = SkillTiming.開幕継続;
      comment = "師団の開幕効果と継続効果をスキル性能値％増幅させる。同ユニット所持加算、他ユニット所持積算";
      //発動回数定義
      count = SkillBase.MAXCOUNT;
      //指揮率
      dominion = -1;
      index = -1;
    }

    public override List<string> execCalac()
    {
      if (!execActive || !this.unitFrom.work.CHECK_NoSeal)
        return null;
      DataSetDef.SetList2Val(this.unitFrom.work.CalcC001, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[2]
      {
        this.power,
        this.value
      });
      // The FindIndex check keeps a second C001 entry out of PanelEnv when this runs again.
      if (this.unitFrom.work.PanelEnv.FindIndex(a => a == this.id) == -1)
        this.unitFrom.work.PanelEnv.Add(this.id);
      return null;
    }
  }
}
