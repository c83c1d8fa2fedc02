/*
 * Active skill that lowers a wall value held in divisionF. execCalac sets the calculator's target
 * side, asks the source division for its ordered target candidates, then applies the effect to the
 * first candidate that resolves to a usable division. That division is recorded in targetDivision
 * and CalcO003004 runs on it. The wall at divisionF[divLocation] then drops by GetWallDestruct's
 * result, and the division's work record is marked with D001 and a debuff flag.
 */
using DataSet;
using System;
using System.Collections.Generic;

namespace SkillConfig
{
  [Serializable]
  [SkillClassSetup]
  public class Skill_TCS070 : SkillBase
  {
    public override void setInfo()
    {
      this.id = "TCS070";
      this.type = SkillBase.SkillType.Active0;
      this.mode = SkillBase.SkillMode.Skill;
      this.name = "城壁破壊";
      this.power = 0;
      this.hierarchy = this.Hierarchy;
      this.timing = SkillBase.SkillTiming.チャージ後即発動;
      this.comment = "対象陣営の城壁を減少させる。";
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
        this.btlCalc.Set2Target(this.divFrom.DOMINIONS == 1 ? DataSetDef.ENUM_BATTLE_SIDE.PLAYER : DataSetDef.ENUM_BATTLE_SIDE.ENEMY, this.btlCalc.GetDivisionLocation(this.divFrom));
        List<BattleSelectTarget> battleSelectTargetList = this.divFrom.SetSelectTarget(this.divFrom.dominion == 0 ? this.btlCalc.BTL_Enemy : this.btlCalc.BTL_Player, this.divFrom.dominion == 0 ? this.btlCalc.BTL_Enemy : this.btlCalc.BTL_Player, this.target, this.btlCalc.GetDivisionLocation(this.divFrom), this.divFrom.GetUnitLocation(this.index), this.divFrom.dominion == 0 ? this.btlCalc.Player2EnemyTarget[0] : this.btlCalc.Enemy2PlayerTarget[0], this.divFrom.dominion == 0 ? this.btlCalc.Player2EnemyTarget[1] : this.btlCalc.Enemy2PlayerTarget[1], this.timing);
        List<DivisionData> divisionDataList1;
        List<DivisionData> bd;
        DivisionData tardd;
        int index = DataSetDef.NONINDEX;
        int divLocation;
        // divLocation picks the opposing side's slot: a source with dominion 0 reduces
        // divisionF[1], and any other dominion reduces divisionF[0].
        if (this.divFrom.dominion == 0)
        {
          divisionDataList1 = this.btlCalc.BTL_Player;
          bd = this.btlCalc.BTL_Enemy;
          divLocation = 1;
        }
        else
        {
          divisionDataList1 = this.btlCalc.BTL_Enemy;
          bd = this.btlCalc.BTL_Player;
          divLocation = 0;
        }
        // The break after the first match means at most one division is hit per execution. If no
        // candidate qualifies, nothing changes, and in every case the returned list is empty.
        for (int index1 = 0; index1 < battleSelectTargetList.Count; ++index1)
        {
          if (battleSelectTargetList[index1].GetTargetUnitData(divisionDataList1, bd, out tardd).Count != 0 && tardd.index != DataSetDef.NONINDEX && tardd.index != index && tardd != null)
          {
            this.btlCalc.targetDivision.Add(this.btlCalc.GetDivisionLocation(tardd, false));
            index = tardd.index;
            this.btlCalc.CalcO003004(tardd);
            this.divisionF[divLocation].wall -= this.btlCalc.GetWallDestruct(this.unitFrom, tardd, this.attribute, this.power);
            tardd.work.divTacticsD001 = "D001";
            tardd.work.debuff = true;
            break;
          }
        }
      }
      return stringList;
    }
  }
}
