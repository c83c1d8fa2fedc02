/*
 * Names one attack or skill target by side, division index and unit slots, and turns it into unit
 * objects from two division lists. GetTargetUnitData picks the list for the stored side,
 * range-checks the division index and keeps only the slots that the division's CheckUnit accepts.
 * SetToBattleSelectTarget maps the caller's dominion onto the attack and defence lists and appends
 * the result to the caller's output lists.
 */
using System;
using System.Collections.Generic;

namespace DataSet
{
    /// <summary>
    /// スキル・攻撃の対象選択結果：どちら側の何組（師団）の何番（配置）か
    /// DivisionData.SetSelectTarget() が作り、BattleCalc / SkillBase が対象ユニットに変換する。
    /// </summary>
    public class BattleSelectTarget
    {
        /// <summary> 攻撃側か防御側か </summary>
        public DataSetDef.ENUM_BATTLE_SIDE_ATTDEF side;
        /// <summary> 師団の位置（組） </summary>
        public int divNo;
        /// <summary> 師団内の配置（番） </summary>
        public List<int> unitNo;
        /// <summary> 効果対象（DataSetDef.STR_EFFECT_TARGET） </summary>
        public string target;
        /// <summary> 防御側が使う攻撃スキル（DataSetDef.STR_CHECKATTACKSKILL） </summary>
        public string attackSkill;
        /// <summary> Ｊ００７（身代わり）で対象が変わったか </summary>
        public bool flgJ007;
        /// <summary> Ｊ０３１（別師団への対象変更）か </summary>
        public bool flgJ031;

        public BattleSelectTarget(DataSetDef.ENUM_BATTLE_SIDE_ATTDEF side, int divNo, int unitNo, string target)
            : this(side, divNo, unitNo, target, DataSetDef.NULL, false, false)
        {
        }

        public BattleSelectTarget(DataSetDef.ENUM_BATTLE_SIDE_ATTDEF side, int divNo, int unitNo, string target, string attackSkill, bool flgJ007, bool flgJ031)
        {
            this.side = side;
            this.divNo = divNo;
            this.unitNo = new List<int>();
            // A unitNo at or below NONINDEX leaves the list empty, so later lookups return no
            // units even when the division exists.
            if (unitNo > DataSetDef.NONINDEX)
            {
                this.unitNo.Add(unitNo);
            }
            this.target = target;
            this.attackSkill = attackSkill;
            this.flgJ007 = flgJ007;
            this.flgJ031 = flgJ031;
        }

        /// <summary>
        /// 対象のユニットを返す
        /// </summary>
        /// <param name="attdd">攻撃側の師団</param>
        /// <param name="defdd">防御側の師団</param>
        /// <param name="dd">対象の師団（無ければnull）</param>
        public List<UnitData> GetTargetUnitData(List<DivisionData> attdd, List<DivisionData> defdd, out DivisionData dd)
        {
            List<UnitData> ret = new List<UnitData>();
            List<DivisionData> divs = side == DataSetDef.ENUM_BATTLE_SIDE_ATTDEF.攻撃側 ? attdd : defdd;
            // A null list, or an index not above NONINDEX or not below Count, gives dd = null
            // rather than an out-of-range error; with 3 divisions, divNo 3 yields null.
            dd = (divs != null && divNo > DataSetDef.NONINDEX && divNo < divs.Count) ? divs[divNo] : null;
            if (dd != null)
            {
                foreach (int no in unitNo)
                {
                    // Slots that fail CheckUnit are skipped rather than indexed, so the result can
                    // be shorter than unitNo.
                    if (dd.CheckUnit(no))
                    {
                        ret.Add(dd.unit[no]);
                    }
                }
            }
            return ret;
        }

        public List<UnitData> GetTargetUnitData(List<DivisionData> attdd, List<DivisionData> defdd)
        {
            DivisionData dd;
            return GetTargetUnitData(attdd, defdd, out dd);
        }

        /// <summary>
        /// 対象を toDiv / to に設定する
        /// </summary>
        /// <param name="dominion">実行側の陣営（自軍勢力ならプレイヤー側が攻撃側）</param>
        /// <param name="clear">先に toDiv / to を空にするか</param>
        public void SetToBattleSelectTarget(int dominion, List<DivisionData> player, List<DivisionData> enemy, ref List<DivisionData> toDiv, ref List<UnitData> to, bool clear)
        {
            // With clear false the results accumulate across calls; a null list is still replaced,
            // so the Add calls below never hit null.
            if (clear || toDiv == null) { toDiv = new List<DivisionData>(); }
            if (clear || to == null) { to = new List<UnitData>(); }
            bool playerSide = dominion == DataSetDef.PLYER_DOMINION;
            DivisionData dd;
            // When dominion is the player's, the player divisions fill the attack-side role,
            // otherwise the enemy's do, so a target marked 攻撃側 resolves into the acting dominion's
            // own divisions.
            List<UnitData> units = GetTargetUnitData(playerSide ? player : enemy, playerSide ? enemy : player, out dd);
            if (dd != null)
            {
                // dd is added only when found; a found division with no matching units still adds
                // dd to toDiv while adding nothing to to.
                toDiv.Add(dd);
                to.AddRange(units);
            }
        }
    }
}
