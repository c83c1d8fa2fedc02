/*
 * Attaches a J024 skill to every living unit in the qualifying divisions on the assisting side.
 * The strength comes straight from power, copied into divFrom.work.CalcZ019[0], with no square
 * root or clamp. Each instance comes from AddSkillsId, is bound to a single division and unit
 * through setBase, and records the supporting division's location and the supporting unit's
 * location. execActive and an assistDiv above NONINDEX gate the work, and assistDiv is set back to
 * NONINDEX afterwards.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SkillConfig
{
    /// <summary>
    /// 【アシスト】
    /// ・味方全体に地形無効付与
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_Z019 : SkillBase
    {
        /// <summary>
        /// Passive0, 初期 timing; power 0 flows unchanged into J024's strength. dominion and index
        /// wait at -1 for assignment.
        /// </summary>
        public override void setInfo()
        {
            id = "Z019";
            type = SkillType.Passive0;
            mode = SkillMode.Assist;
            name = "地形無効";
            power = 0;
            hierarchy = Hierarchy;
            //初期化
            timing = SkillTiming.初期;
            comment = "【地形無効】を攻撃師団に付与する。";
            //カウント
            count = MAXCOUNT;
            //あとからセットする値
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Returns null whether or not anything was attached.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    // Required before btlCalc is touched below.
                    GetBattleCalcObj();
                    //スキル値
                    divFrom.work.CalcZ019[0] = power;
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
                                //地形無効
                                SkillBase skill = unitList[j].skills.AddSkillsId("J024", new int[]
                                {
                                    //スキルの強さ
                                    divFrom.work.CalcZ019[0],
                                    //遅延時間
                                    0,
                                    //付与されるユニットのインデックス
                                    unitList[j].index,
                                    //付与されるユニットの支配者
                                    divFrom.dominion,
                                    //count
                                    MAXCOUNT
                                });
                                // Each unit gets its own J024 instance scoped to itself and its
                                // division, sourced from divFrom and unitFrom.
                                skill.setBase(divFrom,
                                    new List<DataSet.DivisionData>() { player[i] },
                                    unitFrom,
                                    new List<DataSet.UnitData>() { unitList[j] });
                                //支援師団情報格納
                                skill.assistDiv = btlCalc.GetDivisionLocation(divFrom);
                                // Records where the supporter sits on the new skill. This is
                                // distinct from this skill's assistDiv, which is reset below.
                                skill.assistUnit = unitFrom.location;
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
