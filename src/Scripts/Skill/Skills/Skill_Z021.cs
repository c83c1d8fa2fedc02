/*
 * Accumulates a clamped bonus into the CalcJ026 damage slot for every living unit of the
 * qualifying divisions on the assisting side. The bonus is power plus the square root of
 * divFrom.WISALIVE. Divisions qualify when ENABLE is true and CheckAssistSkillExec accepts them
 * for this dominion and assistDiv. The work is gated by execActive and an assistDiv above
 * NONINDEX, which is reset at the end.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

namespace SkillConfig
{
    /// <summary>
    /// 【アシスト】
    /// ・スキル値と支援師団知力
    /// ・味方全体に致命耐性付与
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_Z021 : SkillBase
    {
        /// <summary>
        /// Fills fixed fields; dominion and index are -1 until set from outside.
        /// </summary>
        public override void setInfo()
        {
            id = "Z021";
            type = SkillType.Passive1;
            mode = SkillMode.Assist;
            name = "致命耐性";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "(スキル値＋√支援師団知力合計※上限25)を【致命耐性】として攻撃師団全員に付与する。";
            //カウント
            count = MAXCOUNT;
            //あとからセットする値
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Always yields null; the effect lives in each unit's CalcJ026.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    // Has to run before btlCalc is used.
                    GetBattleCalcObj();
                    //スキル値
                    divFrom.work.CalcZ021[0] = power;
                    DOUBLE val = divFrom.WISALIVE;
                    // Example: power 0 and WISALIVE 49 yield 7, which the following clamp keeps in
                    // the DataSetDef range; this.value below is the field hidden by this local.
                    var value = divFrom.work.CalcZ021[0] + (int)val.Sqrt;
                    //範囲内に収める
                    value = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, value));
                    //師団群
                    var player = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    //師団ごとの処理
                    for (int i = 0; i < player.Count; i++)
                    {
                        //有効であれば
                        if (player[i].ENABLE && btlCalc.CheckAssistSkillExec(dominion, player[i], assistDiv))
                        {
                            //生きている師団員群
                            var unitList = player[i].GetAliveUnitData();
                            //師団員ごとの処理
                            for (int j = 0; j < unitList.Count; j++)
                            {
                                //致命耐性
                                DataSetDef.SetList2Val(unitList[j].work.CalcJ026, (int)IND_CalcJ026.damage,
                                    0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { value, this.value });
                            }
                        }
                    }
                }
                //実施したらNONINDEXにする
                assistDiv = DataSetDef.NONINDEX;
            }
            return null;
        }
    }
}
