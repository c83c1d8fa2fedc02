/*
 * Active skill that raises a wall value in divisionF, using the same target search as TCS070 but
 * with the side choice and the sign reversed. After setting the calculator's target side and
 * building the candidate list, execCalac applies GetTacticsRecovery's result to the first
 * candidate that yields units and a valid index. It then tags that division's work record with
 * D002 and a buff flag, and stops. No string is ever added, so the returned list is always empty.
 */
using DataSet;
using System;
using System.Collections.Generic;

namespace SkillConfig
{
  [Serializable]
  [SkillClassSetup]
  public class Skill_TCS071 : SkillBase
  {
    public override void setInfo()
    {
      this.id = "TCS071";
      this.type = SkillBase.SkillType.Active0;
      this.mode = SkillBase.SkillMode.Skill;
      this.name = "城壁構築";
      this.power = 0;
      this.hierarchy = this.Hierarchy;
      this.timing = SkillBase.SkillTiming.チャージ後即発動;
      this.comment = "対象陣営の城壁を増加させる。";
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
        // Here divLocation matches the source's own side: dominion 0 maps to divisionF[0] and any
        // other value to divisionF[1], so the wall that is built belongs to the caster.
        if (this.divFrom.dominion == 0)
        {
          divisionDataList1 = this.btlCalc.BTL_Player;
          bd = this.btlCalc.BTL_Enemy;
          divLocation = 0;
        }
        else
        {
          divisionDataList1 = this.btlCalc.BTL_Enemy;
          bd = this.btlCalc.BTL_Player;
          divLocation = 1;
        }
        // Candidates are tried in list order, and one that returns no units or resolves to
        // NONINDEX is skipped.
        for (int index1 = 0; index1 < battleSelectTargetList.Count; ++index1)
        {
          if (battleSelectTargetList[index1].GetTargetUnitData(divisionDataList1, bd, out tardd).Count != 0 && tardd.index != DataSetDef.NONINDEX && tardd.index != index && tardd != null)
          {
            this.btlCalc.targetDivision.Add(this.btlCalc.GetDivisionLocation(tardd, false));
            index = tardd.index;
            // The amount is added without a cap here, so a wall of 40 with a recovery of 15
            // becomes 55.
            int tacticsRecovery = this.btlCalc.GetTacticsRecovery(this.unitFrom, tardd, this.attribute, this.power);
            this.divisionF[divLocation].wall += tacticsRecovery;
            tardd.work.divTacticsD002 = "D002";
            tardd.work.buff = true;
            break;
          }
        }
      }
      return stringList;
    }
  }
}
