/*
 * Sets up skill E005, which differs from E001 only in having timing 開幕 rather than 継続 and in
 * writing to CalcE005. execCalac otherwise uses the same three-part guard, the SetList2Val call
 * and the one-time PanelEnv entry, and returns null.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
  [Serializable]
  [SkillClassSetup]
  public class Skill_E005 : SkillBase
  {
    public override void setInfo()
    {
      id = "E005";
      type = SkillType.Passive1;
      mode = SkillMode.Skill;
      name = "砲撃障壁";
      //効果の強さ初期値
      power = 0;
      //階層の初期値
      hierarchy = this.Hierarchy;
      //トリガー時期
      timing = SkillTiming.開幕;
      comment = "自分への毒以外の開幕ダメージスキルの威力を性能値％軽減する。対術結界との累積は積算で可能";
      //発動回数定義
      count = SkillBase.MAXCOUNT;
      //指揮率
      dominion = -1;
      index = -1;
    }

    public override List<string> execCalac()
    {
      // Returning before SetList2Val leaves CalcE005 and PanelEnv as they were.
      if (!execActive || this.unitFrom.skills.skills.GetAilment()[5] == 1 || this.unitFrom.work.CHECK_H106_2)
        return null;
      DataSetDef.SetList2Val(this.unitFrom.work.CalcE005, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[2]
      {
        this.power,
        this.value
      });
      if (this.unitFrom.work.PanelEnv.FindIndex(a => a == this.id) == -1)
        this.unitFrom.work.PanelEnv.Add(this.id);
      return null;
    }
  }
}
