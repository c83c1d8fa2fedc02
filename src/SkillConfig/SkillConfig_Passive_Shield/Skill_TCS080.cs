/*
 * Active skill that sets a barrier on the caster's side in divisionF. It resolves targets the same
 * way as the wall skills, choosing divLocation 0 for a dominion-0 source and 1 otherwise, but logs
 * every candidate and every unit slot through CDebug before testing them. The first candidate that
 * returns units and a usable, non-NONINDEX division is recorded in targetDivision, gets work
 * marker D003 and a buff flag, and supplies the barrier amount. The loop then stops, and the
 * returned list is always empty.
 */
using DataSet;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SkillConfig
{
  [Serializable]
  [SkillClassSetup]
  public class Skill_TCS080 : SkillBase
  {
    public override void setInfo()
    {
      this.id = "TCS080";
      this.type = SkillBase.SkillType.Active0;
      this.mode = SkillBase.SkillMode.Skill;
      this.name = "バリア";
      this.power = 0;
      this.hierarchy = this.Hierarchy;
      this.timing = SkillBase.SkillTiming.チャージ後即発動;
      this.comment = "自軍陣営のバリアを増加させる。";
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
        // Logging covers each candidate's resolved division (null, -1, or index plus unique) and
        // each returned unit slot, so a trace shows why a candidate was accepted or skipped.
        CDebug.Logx(CDEnum.SKILL, "btlCalc.targetDivision セット", new object[0]);
        for (int index1 = 0; index1 < battleSelectTargetList.Count; ++index1)
        {
          // GetTargetUnitData returns the unit list and, through tardd, the division that list
          // belongs to; both are logged before the check.
          List<UnitData> uldl = battleSelectTargetList[index1].GetTargetUnitData(divisionDataList1, bd, out tardd);
          if (tardd == null)
            CDebug.Logx(CDEnum.SKILL, "bst[" + (object) index1 + "]    tardd = null", new object[0]);
          else if (tardd.index == DataSetDef.NONINDEX)
            CDebug.Logx(CDEnum.SKILL, "bst[" + (object) index1 + "]    tardd = -1", new object[0]);
          else
            CDebug.Logx(CDEnum.SKILL, "bst[" + (object) index1 + "]    tardd = " + (object) tardd.index + "  " + tardd.unique, new object[0]);
          for (int index2 = 0; index2 < uldl.Count; ++index2)
          {
            if (uldl[index2] == null)
              CDebug.Logx(CDEnum.SKILL, "　udf[" + (object) index2 + "] = null", new object[0]);
            else if (uldl[index2].index == DataSetDef.NONINDEX)
              CDebug.Logx(CDEnum.SKILL, "　udf[" + (object) index2 + "] = -1", new object[0]);
            else
              CDebug.Logx(CDEnum.SKILL, "　udf[" + (object) index2 + "] = " + (object) uldl[index2].index + "  " + uldl[index2].unique, new object[0]);
          }
          // tardd is checked for null before its index is read, so a candidate that resolves to no
          // division is skipped rather than dereferenced.
          if (uldl.Count != 0 && tardd != null && tardd.index != DataSetDef.NONINDEX && tardd.index != index)
          {
            this.btlCalc.targetDivision.Add(this.btlCalc.GetDivisionLocation(tardd, false));
            index = tardd.index;
            int tacticsRecovery = this.btlCalc.GetTacticsRecovery(this.unitFrom, tardd, this.attribute, this.power);
            // Math.Max means barriers do not stack: with a barrier of 30, a recovery of 20 leaves
            // 30, while a recovery of 50 raises it to 50.
            this.divisionF[divLocation].barrier = Math.Max(tacticsRecovery, this.divisionF[divLocation].barrier);
            tardd.work.divTacticsD003 = "D003";
            tardd.work.buff = true;
            break;
          }
        }
      }
      return stringList;
    }
  }
}
