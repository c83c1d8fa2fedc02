/*
 * Holds one side's wall and barrier amounts; the private fields are what get serialized, and the
 * public properties never let a negative value be read. ExecSkillD adds its units' contributions
 * to these amounts and to each division's force.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>
    /// 陣営ごとの戦場の状態（城壁・バリアー）。UserDataSet.Save.divisionField に [自軍, 敵軍] で持つ。
    /// </summary>
    [DataContract]
    public class DivisionDataField
    {
        [DataMember] private int _wall;
        [DataMember] private int _barrier;

        /// <summary> 城壁値 </summary>
        [IgnoreDataMember]
        public int wall
        {
            // Reading clamps below at zero and stores the result, so a negative written through
            // the setter is corrected on first read; barrier works the same way.
            get { return _wall = Math.Max(0, _wall); }
            set { _wall = value; }
        }

        /// <summary> バリアー値（ダメージを先に引き受ける） </summary>
        [IgnoreDataMember]
        public int barrier
        {
            get { return _barrier = Math.Max(0, _barrier); }
            set { _barrier = value; }
        }

        /// <summary>
        /// 開戦前処理：陣営の隊員のＤスキル（城壁構築・バリアー・戦意高揚）を場に反映する
        /// （Ｄ００１の城壁崩しは相手陣営の場なのでここでは扱わない）
        /// </summary>
        public void ExecSkillD(List<DivisionData> divs)
        {
            // Adds to current totals instead of replacing them, so a second call doubles the
            // contribution; a stored wall of -5 first reads as 0, so adding 30 gives 30. Null
            // divisions are skipped.
            foreach (DivisionData dd in divs)
            {
                if (dd == null) continue;
                foreach (UnitData ud in dd.GetUnitData())
                {
                    if (ud.work.CalcD002[0] > 0) { wall += ud.work.CalcD002[0]; }
                    if (ud.work.CalcD003[0] > 0) { barrier += ud.work.CalcD003[1]; }
                    if (ud.work.CalcD004[0] > 0) { dd.force += ud.work.CalcD004[0]; }
                }
            }
        }
    }
}
