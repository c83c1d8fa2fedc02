/*
 * Sets up skill D004. When execActive holds, execCalac adds power and value into CalcD004 through
 * SetList2Val in 加算 mode, logs the name with CalcD004[0], and returns null.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
  [Serializable]
  [SkillClassSetup]
  public class Skill_D004 : SkillBase
  {
    public override void setInfo()
    {
      id = "D004";
      type = SkillType.InitPassive;
      mode = SkillMode.Skill;
      name = "戦意高揚";
      //効果の強さ初期値
      power = 0;
      //階層の初期値
      hierarchy = this.Hierarchy;
      //トリガー時期
      timing = SkillTiming.初期;
      comment = "戦闘開始時に、スキル性能値分、フォース値を増加させる。フォースの最大値は600";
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
        // The call has the same shape as in D001 and D002 but targets CalcD004; the log after it
        // reads the updated first entry.
        DataSetDef.SetList2Val(this.unitFrom.work.CalcD004, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[2]
        {
          this.power,
          this.value
        });
        CDebug.Logx(CDEnum.SKILL, this.name + ":" + this.unitFrom.work.CalcD004[0], Array.Empty<object>());
      }
      return null;
    }
  }
}
