/*
 * Sets up skill C002. When execActive and CHECK_NoSeal both hold, execCalac writes power and value
 * into the unit's CalcC002 list through SetList2Val in 加算 mode and returns null; unlike C001, it
 * does not touch PanelEnv.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
  [Serializable]
  [SkillClassSetup]
  public class Skill_C002 : SkillBase
  {
    public override void setInfo()
    {
      id = "C002";
      type = SkillType.Passive0;
      mode = SkillMode.Skill;
      name = "運命改変";
      //効果の強さ初期値
      power = 0;
      //階層の初期値
      hierarchy = this.Hierarchy;
      //トリガー時期
      timing = SkillTiming.開幕継続;
      comment = "自身が所持する確率効果の確率部分をスキル性能値％増幅させる。同ユニット所持加算、他ユニット所持積算。対象スキル：凍結攻撃・停止攻撃・強制異常・確率追撃・必殺増加・無効喰い・暴走攻撃・パリング・ブロック・イベイド・矮小体躯・必殺耐性・無形体躯・次元障壁・至高の盾";
      //発動回数定義
      count = SkillBase.MAXCOUNT;
      //指揮率
      dominion = -1;
      index = -1;
    }

    public override List<string> execCalac()
    {
      // A false CHECK_NoSeal skips the write in the same way a false execActive does.
      if (!execActive || !this.unitFrom.work.CHECK_NoSeal)
        return null;
      DataSetDef.SetList2Val(this.unitFrom.work.CalcC002, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[2]
      {
        this.power,
        this.value
      });
      return null;
    }
  }
}
