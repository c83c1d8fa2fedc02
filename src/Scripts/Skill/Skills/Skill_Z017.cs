/*
 * Gives every living unit of the qualifying allied divisions its own J021 skill instance. Its
 * strength is the clamped sum of power and the square root of divFrom.WISALIVE. Unlike the
 * SetList2Val variants, this builds skills: each is created through AddSkillsId, bound with
 * setBase to that single division and unit, and tagged with the assisting division's location and
 * unit. It uses Passive0 and the 初期 timing. The same execActive and assistDiv gates and the final
 * NONINDEX reset apply.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

namespace SkillConfig
{
    /// <summary>
    /// 【アシスト】
    /// ・スキル値と支援師団知力
    /// ・味方全体にリカバリ付与
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_Z017 : SkillBase
    {
        /// <summary>
        /// Differs from the SetList2Val siblings by using Passive0 and the 初期 timing; dominion and
        /// index are -1 until assigned.
        /// </summary>
        public override void setInfo()
        {
            id = "Z017";
            type = SkillType.Passive0;
            mode = SkillMode.Assist;
            name = "リカバリ";
            power = 0;
            hierarchy = Hierarchy;
            //初期化
            timing = SkillTiming.初期;
            comment = "(スキル値＋√支援師団知力合計※上限25)を【リカバリ】として攻撃師団全員に付与する。";
            //カウント
            count = MAXCOUNT;
            //あとからセットする値
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Returns null; the result is the J021 skills added to unit skill lists.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    // Must run before btlCalc is read for the side choice, the checks and
                    // GetDivisionLocation.
                    GetBattleCalcObj();
                    //スキル値
                    divFrom.work.CalcZ017[0] = power;
                    DOUBLE val = divFrom.WISALIVE;
                    // Example: power 0 and WISALIVE 16 give 4, then the clamp to the DataSetDef
                    // range; this value becomes the first element of the J021 parameter array.
                    var value = divFrom.work.CalcZ017[0] + (int)val.Sqrt;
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
                                //リカバリ
                                SkillBase skill = unitList[j].skills.AddSkillsId("J021", new int[]
                                {
                                    //スキルの強さ
                                    value,
                                    //遅延時間
                                    0,
                                    //付与されるユニットのインデックス
                                    unitList[j].index,
                                    //付与されるユニットの支配者
                                    divFrom.dominion,
                                    //count
                                    MAXCOUNT
                                });
                                // Binds the new skill to just this division and this unit, with
                                // divFrom and unitFrom as its source, so each unit's J021 instance
                                // targets only itself.
                                skill.setBase(divFrom,
                                    new List<DataSet.DivisionData>() { player[i] },
                                    unitFrom,
                                    new List<DataSet.UnitData>() { unitList[j] });
                                //支援師団情報格納
                                skill.assistDiv = btlCalc.GetDivisionLocation(divFrom);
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
