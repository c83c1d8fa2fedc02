/*
 * Computes per-division skill percentages for a battle and runs each side's tactics. Most Calc
 * methods merge the chances of several units as independent events, 100 × (1 − Π(1 − p/100)). They
 * track this as an integer product c of the complements over a power-of-100 denominator d, then
 * write the truncated result into unit work fields, sometimes merging it again with a unit's own
 * value by the same rule. The attribute helpers turn opposing attribute pairs into signed
 * corrections, summed over a target's divine list or checked against the week value.
 * SetEnemyTactics and SetPlayerTactics pick or clear tactics, InitTactics fills the cost and user
 * arrays, and SkillBattleTacticsExec reads those arrays and the CalcO001/CalcO002 totals that
 * TacticsO001O004ExecCalc resets before its skill pass.
 */
using System.Collections.Generic;
using UnityEngine;
using CoreSystem;
using SkillConfig;
using static DataSetDef;
using DataSet;

namespace BattleSystem
{
    public partial class BattleCalc : MonoBehaviour
    {
        /// <summary>
        /// Merges the CalcE007 chances of every unit that passes CheckUnit into one percentage and
        /// gives that same value to each such unit as CalcE007_2; CalcE007 is the variant where
        /// each unit keeps only its own value.
        /// </summary>
        public void CalcE007M()
        {
            for (int bd = 0; bd < battleDivision.Count; bd++)
            {
                if (battleDivision[bd].ENABLE)
                {
                    // c holds the product of (100 − p) over the contributing units and d the
                    // matching power of 100, so c/d/100 is the chance that none of them triggers;
                    // both stay 0 until the first unit with a positive value.
                    ulong c = 0;
                    ulong d = 0;
                    for (int u = 0; u < battleDivision[bd].divs.Count; u++)
                    {
                        if (battleDivision[bd].CheckUnit(u) && battleDivision[bd].unit[u].work.CalcE007[0] > 0)
                        {
                            // The first contributor sets c to 100 − p with d = 1; each later one
                            // multiplies c by its own 100 − p while d grows by a factor of 100.
                            // Example with 30 and 50: c = 70, d = 1, then c = 3500, d = 100.
                            c = (ulong)((d == 0 ? (100 - battleDivision[bd].unit[u].work.CalcE007[0]) : (long)c * (100 - battleDivision[bd].unit[u].work.CalcE007[0])));
                            d = d == 0 ? (ulong)1 : d * 100;
                        }
                    }
                    // final = (100·d − c)/d, the chance that at least one unit triggers. For the
                    // 30/50 example this is (10000 − 3500)/100 = 65; a single unit of 30 gives
                    // (100 − 70)/1 = 30; with no contributors d is 0 and the result is 0.
                    DOUBLE final = d == 0 ? 0 : (DOUBLE)(float)(d * 100 - c) / (DOUBLE)(float)d;
                    for (int u = 0; u < battleDivision[bd].divs.Count; u++)
                    {
                        if (battleDivision[bd].CheckUnit(u))
                        {
                            // The cast truncates, so three units of 10 give 27.1 and store 27.
                            battleDivision[bd].unit[u].work.CalcE007_2[0] = (int)final;
                        }
                    }
                    // Logging walks unit.Count rather than divs.Count and skips only entries where
                    // IsNull is true, so it may report units the calculation above did not touch.
                    for (int u = 0; u < battleDivision[bd].unit.Count; u++)
                    {
                        if (!battleDivision[bd].unit[u].IsNull())
                        {
                            CDebug.Logx(MSG.BTL, "【" + battleDivision[bd].unit[u].unique + "の対砲スキル】　反射：" + battleDivision[bd].unit[u].work.CalcE007[0] + " 最終：" + battleDivision[bd].unit[u].work.CalcE007_2[0]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives each unit that passes CheckUnit its own CalcE007 unchanged as CalcE007_2, with no
        /// merging across the division.
        /// </summary>
        public void CalcE007()
        {
            // 計算式：常時成功なので、計算してしまう
            for (int bd = 0; bd < battleDivision.Count; bd++)
            {
                if (battleDivision[bd].ENABLE)
                {
                    for (int u = 0; u < battleDivision[bd].divs.Count; u++)
                    {
                        if (battleDivision[bd].CheckUnit(u))
                        {
                            battleDivision[bd].unit[u].work.CalcE007_2[0] = battleDivision[bd].unit[u].work.CalcE007[0];
                        }
                    }
                    for (int u = 0; u < battleDivision[bd].unit.Count; u++)
                    {
                        if (!battleDivision[bd].unit[u].IsNull())
                        {
                            CDebug.Logx(MSG.BTL, "【" + battleDivision[bd].unit[u].unique + "の対砲スキル】　反射：" + battleDivision[bd].unit[u].work.CalcE007[0] + " 最終：" + battleDivision[bd].unit[u].work.CalcE007_2[0]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same merge as CalcE007M to CalcE008, writing CalcE008_2.
        /// </summary>
        public void CalcE008M()
        {
            for (int bd = 0; bd < battleDivision.Count; bd++)
            {
                if (battleDivision[bd].ENABLE)
                {
                    // The division-level CalcE008 is zeroed on every call, while the unit-level
                    // values that feed the merge are left as they are.
                    battleDivision[bd].work.CalcE008[0] = 0;
                    ulong c = 0;
                    ulong d = 0;
                    for (int u = 0; u < battleDivision[bd].divs.Count; u++)
                    {
                        if (battleDivision[bd].CheckUnit(u) && battleDivision[bd].unit[u].work.CalcE008[0] > 0)
                        {

                            c = (ulong)((d == 0 ? (100 - battleDivision[bd].unit[u].work.CalcE008[0]) : (long)c * (100 - battleDivision[bd].unit[u].work.CalcE008[0])));
                            d = d == 0 ? (ulong)1 : d * 100;
                        }
                    }
                    DOUBLE final = d == 0 ? 0 : (DOUBLE)(float)(d * 100 - c) / (DOUBLE)(float)d;
                    for (int u = 0; u < battleDivision[bd].divs.Count; u++)
                    {
                        if (battleDivision[bd].CheckUnit(u))
                        {
                            battleDivision[bd].unit[u].work.CalcE008_2[0] = (int)final;
                        }
                    }
                    for (int u = 0; u < battleDivision[bd].unit.Count; u++)
                    {
                        if (!battleDivision[bd].unit[u].IsNull())
                        {
                            CDebug.Logx(MSG.BTL, "【" + battleDivision[bd].unit[u].unique + "の対術スキル】　吸収：" + battleDivision[bd].unit[u].work.CalcE008[0] + " 吸収：" + battleDivision[bd].unit[u].work.CalcE008_2[0]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies each CheckUnit-passing unit's CalcE008 to CalcE008_2 without merging.
        /// </summary>
        public void CalcE008()
        {
            for (int bd = 0; bd < battleDivision.Count; bd++)
            {
                if (battleDivision[bd].ENABLE)
                {
                    for (int u = 0; u < battleDivision[bd].divs.Count; u++)
                    {
                        if (battleDivision[bd].CheckUnit(u))
                        {
                                battleDivision[bd].unit[u].work.CalcE008_2[0] = battleDivision[bd].unit[u].work.CalcE008[0];
                        }
                    }
                    for (int u = 0; u < battleDivision[bd].unit.Count; u++)
                    {
                        if(!battleDivision[bd].unit[u].IsNull())
                        {
                            CDebug.Logx(MSG.BTL, "【" + battleDivision[bd].unit[u].unique + "の対術スキル】　吸収：" +  battleDivision[bd].unit[u].work.CalcE008[0] + " 吸収：" + battleDivision[bd].unit[u].work.CalcE008_2[0]);
                        }
                    }
                }
            }
        }
		// -割合解除値と障壁をそれぞれ追加
		public void CalcE005006()
		{
			// Merges the CalcE006 values of alive units (CheckAlive, not CheckUnit) into final,
			// then folds final into each alive unit's own CalcE005.
			for (int bd = 0; bd < battleDivision.Count; bd++)
			{
				if (battleDivision[bd].ENABLE)
				{
					ulong c = 0;
					ulong d = 0;
					for(int u=0; u<battleDivision[bd].divs.Count; u++)
					{
						if (battleDivision[bd].CheckAlive(u) && battleDivision[bd].unit[u].work.CalcE006[0] > 0)
						{

							c = (ulong)((d == 0 ? (100-battleDivision[bd].unit[u].work.CalcE006[0]) : (long)c * (100-battleDivision[bd].unit[u].work.CalcE006[0])));
							d = d == 0 ? (ulong)1 : d * 100;
						}
					}
					DOUBLE final = d == 0 ? 0 : (DOUBLE)(float)(d * 100 - c) / (DOUBLE)(float)d;

					for (int u = 0; u < battleDivision[bd].divs.Count; u++)
					{
						if (battleDivision[bd].CheckAlive(u))
						{
                            if (battleDivision[bd].unit[u].work.CalcE005[0] > 0)
                            {
                                if (final > 0)
                                {
                                    // The unit's own CalcE005 and the division-wide final are
                                    // merged by the same rule as independent chances, after final
                                    // is truncated. Example: final 65 and own 20 give (10000 −
                                    // 35·80)/100 = 72.
                                    battleDivision[bd].unit[u].work.CalcE005_2[0] = (int)((10000 - (100 - (int)final) * (100 - battleDivision[bd].unit[u].work.CalcE005[0])) / 100);
                                }
                                else
                                {
                                    // When no unit contributed CalcE006, a unit keeps its own
                                    // CalcE005.
                                    battleDivision[bd].unit[u].work.CalcE005_2[0] = battleDivision[bd].unit[u].work.CalcE005[0];
                                }
                            }
                            else
                            {
                                // A unit without its own CalcE005 takes the division-wide value,
                                // which is 0 when nobody contributed.
                                battleDivision[bd].unit[u].work.CalcE005_2[0] = (int)final;
                            }
						}
					}

					for (int r = 0; r < battleDivision[bd].unit.Count; r++)
					{
						if (!battleDivision[bd].unit[r].IsNull())
						{
							CDebug.Logx(MSG.BTL, "【" + battleDivision[bd].unit[r].unique + "の対砲スキル】　障壁：" + battleDivision[bd].unit[r].work.CalcE005[0] + " 結界：" + battleDivision[bd].unit[r].work.CalcE006[0] + " 最終：" + battleDivision[bd].unit[r].work.CalcE005_2[0]);
						}
					}
				}
			}
			// Set after every division is processed, even when none is ENABLE.
			flgCalcE001002 = true;
		}

    /// <summary>
    /// リバイブ判定
    /// 累積で処理するのでLoop禁止
    /// </summary>
        public void CalcJ022(DataSet.DivisionData dd, DataSet.UnitData targetUnit)
        {
            // Merges the power of every J022 skill held by units passing CheckUnit and writes the
            // result to targetUnit.work.CalcJ022_2; targetUnit does not have to belong to dd.
            ulong c = 0;
            ulong d = 0;
            bool flg = false;
            DOUBLE final;
            for (int u = 0; u < dd.divs.Count; u++)
            {
                // The CalcJ022 work value only decides whether the merge runs at all; the merged
                // numbers come from skill power.
                if (dd.CheckUnit(u) && dd.unit[u].work.CalcJ022[0] > 0)
                {
                    CDebug.Logx(MSG.BTL, "リバイブあり");
                    flg = true;
                }
            }
            // When no unit has a positive CalcJ022, c and d stay 0 and targetUnit gets 0.
            if (flg)
            {
                SkillsControl x = new SkillsControl();
                for (int u = 0; u < dd.divs.Count; u++)
                {
                    if (dd.CheckUnit(u))
                    {
                        // Every J022 skill of every unit passing CheckUnit is merged, including
                        // units whose own CalcJ022 is 0.
                        x.skill = dd.unit[u].skills.skills.GetSkillId("J022");
                        for(int s=0; s<x.skill.Count; s++)
                        {
                            CDebug.Logx(MSG.BTL, dd.unit[u].unique + "    " + s + "    J022  power = " + x.skill[s].power);
                            // Merged like the work values: two skills with power 40 and 40 give c
                            // = 60·60 = 3600, d = 100, final = 64.
                            c = (ulong)(d == 0 ? (100 - x.skill[s].power) : (long)c * (100 - x.skill[s].power));
                            d = d == 0 ? (ulong)1 : d * 100;
                            // Each merged skill has its count set to 0 and LockExecActive called,
                            // so the call changes skill state as well as writing the result.
                            x.skill[s].count = 0;
                            x.skill[s].LockExecActive();
                        }
                    }
                }
            }
            final = d == 0 ? 0 : (DOUBLE)(float)(d * 100 - c) / (DOUBLE)(float)d;
            targetUnit.work.CalcJ022_2[0] = (int)final;
            CDebug.Logx(MSG.BTL, "リバイブ最終値 = " + targetUnit.work.CalcJ022_2[0]);
        }

        /// <summary>
        /// 自爆結界判定
        /// </summary>
        public void CalcJ027028()
        {
            // Merges CalcJ028 of alive units per division, then combines the result with each
            // alive unit's CalcJ027 plus CalcJ017 into CalcJ027_2.
            for (int bd = 0; bd < battleDivision.Count; bd++)
            {
                if (battleDivision[bd].ENABLE)
                {
                    ulong c = 0;
                    ulong d = 0;
                    DOUBLE final;
                    for (int u = 0; u < battleDivision[bd].divs.Count; u++)
                    {
                        if (battleDivision[bd].CheckAlive(u) && battleDivision[bd].unit[u].work.CalcJ028[0] > 0)
                        {
                            c = (ulong)(d == 0 ? (100 - battleDivision[bd].unit[u].work.CalcJ028[0]) : (long)c * (100 - battleDivision[bd].unit[u].work.CalcJ028[0]));
                            d = d == 0 ? (ulong)1 : d * 100;
                        }
                    }
                    // Stores the raw product of complements, not the percentage: one unit with 30
                    // stores 70, and units with 30 and 50 store 3500.
                    battleDivision[bd].work.CalcJ028[0] = (int)c;
                    final = d == 0 ? 0 : (DOUBLE)(float)(d * 100 - c) / (DOUBLE)(float)d;
                    CDebug.Logx(MSG.BTL, "自爆結界最終減算値=" + final);
                    for (int u = 0; u < battleDivision[bd].divs.Count; u++)
                    {
                        if (battleDivision[bd].CheckAlive(u))
                        {
                            if(battleDivision[bd].unit[u].work.CalcJ027[0] > 0 || battleDivision[bd].unit[u].work.CalcJ017[0] > 0)
                            {
                                // The unit's two values are summed and capped at 100 before
                                // merging, so 70 and 50 give a = 100.
                                int a = battleDivision[bd].unit[u].work.CalcJ027[0] + battleDivision[bd].unit[u].work.CalcJ017[0] > 100 ? 100 : battleDivision[bd].unit[u].work.CalcJ027[0] + battleDivision[bd].unit[u].work.CalcJ017[0];
                                if (final > 0)
                                {
                                    // With a = 100 the result is 100 whatever final is, since (100
                                    // − a) is 0.
                                    battleDivision[bd].unit[u].work.CalcJ027_2[0] = (int)((10000 - (100 - (int)final) * (100 - a)) / 100);
                                }
                                else
                                {
                                    battleDivision[bd].unit[u].work.CalcJ027_2[0] = a;
                                }
                            }
                            else
                            {
                                battleDivision[bd].unit[u].work.CalcJ027_2[0] = (int)final;
                            }
                        }
                    }
                }
            }
            // Set once the loop over all divisions has finished.
            flgCalcJ027028 = true;
        }
        /// <summary>
        /// Merges CalcO004 over the alive units of the defending division, folds it into each
        /// unit's own CalcO003 as CalcO003_2, and returns the truncated division-wide value.
        /// </summary>
        public int CalcO003004(DataSet.DivisionData defdd)
        {
            DOUBLE final = 0;
            CDebug.Logx(MSG.BTL, "＋＋戦術防御スキル判定＋＋");
            // A division that is not ENABLE returns 0 and leaves every unit's CalcO003_2
            // untouched.
            if (defdd.ENABLE)
            {
                ulong c = 0;
                ulong d = 0;
                for (int u = 0; u < defdd.divs.Count; u++)
                {
                    if (defdd.CheckAlive(u) && defdd.unit[u].work.CalcO004[0] > 0)
                    {
                        c = (ulong)(d == 0 ? (100 - defdd.unit[u].work.CalcO004[0]) : (long)c * (100 - defdd.unit[u].work.CalcO004[0]));
                        d = d == 0 ? (ulong)1 : d * 100;
                    }
                }
                final = d == 0 ? 0 : (DOUBLE)(float)(d * 100 - c) / (DOUBLE)(float)d;
                for (int u = 0; u < defdd.divs.Count; u++)
                {
                    if (defdd.CheckAlive(u))
                    {
                        if (defdd.unit[u].work.CalcO003[0] > 0)
                        {
                            if (final > 0)
                            {
                                // Same rule as in CalcE005006: final 50 and own 20 give (10000 −
                                // 50·80)/100 = 60.
                                defdd.unit[u].work.CalcO003_2[0] = (int)((10000 - (100 - (int)final) * (100 - defdd.unit[u].work.CalcO003[0])) / 100);
                            }
                            else
                            {
                                defdd.unit[u].work.CalcO003_2[0] = defdd.unit[u].work.CalcO003[0];
                            }
                        }
                        else
                        {
                            defdd.unit[u].work.CalcO003_2[0] = (int)final;
                        }
                    }
                }
            }
            // Returns only the CalcO004 merge, not any unit's combined value.
            return (int)final;
        }
        /// <param name="effectAtr">効果元データの属性が入る</param>
        /// <param name="divineAtr">比較したい神格属性が入る</param>
        /// <param name="sameval">同属性だった場合の補正値</param>
        /// <param name="otherval">逆属性だった場合の補正値</param>
        public int GetAttributeCorrection(int effectAtr, int divineAtr, int sameval, int otherval)
        {
            int ret = 0;
            switch ((ENUM_EFFECT_ATTRIBUTE)effectAtr)
            {
                case ENUM_EFFECT_ATTRIBUTE.火:
                    if (divineAtr == (int)ENUM_EFFECT_ATTRIBUTE.火)
                    {
                        ret = sameval;
                    }
                    else if (divineAtr == (int)ENUM_EFFECT_ATTRIBUTE.水)
                    {
                        ret = otherval;
                    }
                    else
                    {
                        ret = 0;
                    }
                    break;
                case ENUM_EFFECT_ATTRIBUTE.水:
                    if (divineAtr == (int)ENUM_EFFECT_ATTRIBUTE.水)
                    {
                        ret = sameval;
                    }
                    else if (divineAtr == (int)ENUM_EFFECT_ATTRIBUTE.火)
                    {
                        ret = otherval;
                    }
                    else
                    {
                        ret = 0;
                    }
                    break;
                case ENUM_EFFECT_ATTRIBUTE.風:
                    if (divineAtr == (int)ENUM_EFFECT_ATTRIBUTE.風)
                    {
                        ret = sameval;
                    }
                    else if (divineAtr == (int)ENUM_EFFECT_ATTRIBUTE.土)
                    {
                        ret = otherval;
                    }
                    else
                    {
                        ret = 0;
                    }
                    break;
                case ENUM_EFFECT_ATTRIBUTE.土:
                    if (divineAtr == (int)ENUM_EFFECT_ATTRIBUTE.土)
                    {
                        ret = sameval;
                    }
                    else if (divineAtr == (int)ENUM_EFFECT_ATTRIBUTE.風)
                    {
                        ret = otherval;
                    }
                    else
                    {
                        ret = 0;
                    }
                    break;
                case ENUM_EFFECT_ATTRIBUTE.光:
                    if (divineAtr == (int)ENUM_EFFECT_ATTRIBUTE.光)
                    {
                        ret = sameval;
                    }
                    else if (divineAtr == (int)ENUM_EFFECT_ATTRIBUTE.闇)
                    {
                        ret = otherval;
                    }
                    else
                    {
                        ret = 0;
                    }
                    break;
                case ENUM_EFFECT_ATTRIBUTE.闇:
                    if (divineAtr == (int)ENUM_EFFECT_ATTRIBUTE.闇)
                    {
                        ret = sameval;
                    }
                    else if (divineAtr == (int)ENUM_EFFECT_ATTRIBUTE.光)
                    {
                        ret = otherval;
                    }
                    else
                    {
                        ret = 0;
                    }
                    break;
            }
            return ret;
        }

        /// <summary>
        /// 攻撃側の戦術威力補正値算出
        /// 神格補正の攻撃値使用
        /// </summary>
        public int GetAttackCorrection(ENUM_EFFECT_ATTRIBUTE atr, UnitData targetud)
        {
            // Sums the correction over every entry in targetud.divine, so each matching entry adds
            // −75 and each opposite one adds 50. Entries 火 and 水 against a 火 effect give −75 + 50
            // = −25, and an empty list gives 0.
            int ret = 0;
            int same = -75;
            int other = 50;

            for (int i = 0; i < targetud.divine.Count; i++)
            {
                ret += GetAttributeCorrection((int)atr, targetud.divine[i], same, other);
            }
            return ret;
        }

        /// <summary>
        /// 攻撃側の戦術威力補正値算出
        /// 神格補正の攻撃値使用
        /// </summary>
        public int GetRecoveryCorrection(ENUM_EFFECT_ATTRIBUTE atr, UnitData targetud)
        {
            // Mirrors GetAttackCorrection with the signs swapped: a same-attribute entry adds 50
            // and an opposite one adds −75.
            int ret = 0;
            int same = 50;
            int other = -75;

            for (int i = 0; i < targetud.divine.Count; i++)
            {
                ret += GetAttributeCorrection((int)atr, targetud.divine[i], same, other);
            }
            return ret;
        }

        /// <summary>
        /// 攻撃側の戦術威力補正値算出
        /// 週曜補正の攻撃値使用
        /// </summary>
        public int GetRecoveryCorrectionWall(ENUM_EFFECT_ATTRIBUTE atr)
        {
            int ret = 0;
            int same = 50;
            int other = -75;
            // The current week value is cast to int and compared as if it were an effect
            // attribute, so the week enum and ENUM_EFFECT_ATTRIBUTE must line up by number for a
            // match.
            ret = GetAttributeCorrection((int)atr, (int)gamedata.weekTime.week, same, other);
            CDebug.Logx(MSG.BTL, "  戦術威力補正=" + ret);
            return ret;
        }
        /// <summary>
        /// Uses the same numbers and comparison as GetRecoveryCorrectionWall, without the log line.
        /// </summary>
        public int GetDestroyCorrectionWall(ENUM_EFFECT_ATTRIBUTE atr)
        {
            int same = 50;
            int other = -75;

            return GetAttributeCorrection((int)atr, (int)gamedata.weekTime.week, same, other);
        }


        /// <summary>
        /// 戦術実行による各スキル効果計算
        /// </summary>
        public void TacticsO001O004ExecCalc()
        {
            // The first pass clears every division's O001/O002 totals and damage records, plus the
            // O values of alive units in enabled divisions; disabled divisions are still zeroed at
            // division level.
            for (int bidx = 0; bidx < battleDivision.Count; bidx++)
            {
                battleDivision[bidx].work.CalcO001[0] = 0;
                battleDivision[bidx].work.CalcO002[0] = 0;
                battleDivision[bidx].BattleDamagesInit();
                for (int u = 0; u < battleDivision[bidx].unit.Count; u++)
                {
                    if (battleDivision[bidx].ENABLE && battleDivision[bidx].CheckAlive(u))
                    {
                        battleDivision[bidx].unit[u].work.ClearO();
                    }
                }
            }

            // Skills run only after every reset above has finished, so no reset can come after a
            // skill calculation within the same call.
            for (int bidx = 0; bidx < battleDivision.Count; bidx++)
            {
                for (int u = 0; u < battleDivision[bidx].unit.Count; u++)
                {
                    if (battleDivision[bidx].ENABLE && battleDivision[bidx].CheckAlive(u))
                    {
                        // DOMINIONS chooses the opposing division. A value of 0 takes BTL_Enemy at
                        // the same index, and any other value takes BTL_Player at bidx − 3, so
                        // such divisions are expected at positions 3 and up.
                        battleDivision[bidx].unit[u].skills.skills.BattleO001004SkillExecCalc(battleDivision[bidx], (battleDivision[bidx].DOMINIONS == 0 ? BTL_Enemy[bidx] : BTL_Player[bidx - 3]));
                    }
                }
            }
        }

        /// <summary>
        /// 戦術データ初期化
        /// </summary>
        public void InitTactics()
        {
            // Both arrays are rebuilt with six slots and indexed by battleDivision position; slots
            // for divisions without a usable tactics entry keep what SetInitialize put there.
            tacticsUD = SetInitialize<UnitData>(6);
            tacticsCost = SetInitialize<int>(6);
            for (int i = 0; i < battleDivision.Count; i++)
            {
                CDebug.Logx(MSG.BTL, battleDivision[i].unique + ".tactics.id=" + battleDivision[i].tactics.id + "/ .tactics.user=" + battleDivision[i].tactics.user);
                TacticsDataSet tmpt = tactics.Find(a => a.id == battleDivision[i].tactics.id);
                // Needs both a matching tactics entry and a user index of 0 or more.
                if (tmpt != null && battleDivision[i].tactics.user > -1)
                {
                    // Builds a new UnitData from the tactics user; SkillBattleTacticsExec runs
                    // skills on this object rather than on the division's unit.
                    tacticsUD[i] = new UnitData(battleDivision[i].unit[battleDivision[i].tactics.user]);
                    tacticsCost[i] = tmpt.cost;
                    CDebug.Logx(MSG.BTL, "使用データ[" + i + "]：" + tacticsUD[i].unique + "(isClone)");
                    CDebug.Logx(MSG.BTL, "使用コスト[" + i + "]：" + tacticsCost[i]);
                }
            }
        }

        /// <summary>
        /// Returns false when the unit is not alive or when any of the listed ailment flags is set,
        /// and true otherwise; every flag leads to the same result.
        /// </summary>
        private bool CheckAilmentTactics(DivisionData d, int u)
        {
            bool ret = true;
            if (d.CheckAlive(u))
            {
                UnitData tmpud = d.unit[u];
                CDebug.Logx(MSG.BTL, "ud.work.CHECK_M048=" + tmpud.work.CHECK_M048.ToString());
                if (tmpud.work.CHECK_H104_2)
                {
                    ret = false;
                }
                else if (tmpud.work.CHECK_H107)
                {
                    ret = false;
                }
                else if (tmpud.work.CHECK_H106)
                {
                    ret = false;
                }
                else if (tmpud.work.CHECK_H114)
                {
                    ret = false;
                }
                else if (tmpud.work.CHECK_H115)
                {
                    ret = false;
                }
                else if (tmpud.work.CHECK_M048)
                {
                    ret = false;
                }
            }
            else {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// 戦術発動のスキル実行
        /// </summary>
        /// <param name="att"></param>
        /// <param name="def"></param>
        /// <param name="tdst"></param>
        public List<string> SkillBattleTacticsExec(int att, int def, DataSetDef.ENUM_TACTICALDATA_TIMING tdst)
        {
            List<string> panelList = new List<string>();
            // The tactics cost grows by CalcO001 and shrinks by CalcO002. Example: cost 30,
            // CalcO001 10 and CalcO002 15 give 25 taken from force.
            int useValue = tacticsCost[att] + battleDivision[att].work.CalcO001[0] - battleDivision[att].work.CalcO002[0];
            CDebug.Logx(MSG.BTL, "減算フォース値:" + useValue + " = 戦術コスト:" + tacticsCost[att] + " + 戦術妨害:" + battleDivision[att].work.CalcO001[0] + " - 戦術補助:" + battleDivision[att].work.CalcO002[0]);
            CDebug.Logx(MSG.BTL, "＋＋【" + battleDivision[att].unique + "】戦術発動＋＋");
            // A zero or negative result leaves force untouched, so CalcO002 can waive the cost but
            // never add force.
            if (useValue > 0)
            {
                battleDivision[att].force -= useValue;
                CDebug.Logx(MSG.BTL, "　現在フォース値：" + battleDivision[att].force);
            }
            CDebug.Logx(MSG.BTL, ">>> 戦術発動タイミング：" + tdst);
            // Round-start and round-end timings each get their own call, and every other timing
            // value falls to the charged call. Each call receives the attacker and a one-item list
            // holding the defender.
            switch (tdst)
            {
                case DataSetDef.ENUM_TACTICALDATA_TIMING.ラウンド開始時のみ:
                    panelList.AddRange(tacticsUD[att].skills.skills.BattleRoundStartSkillExecCalc(battleDivision[att], new List<DataSet.DivisionData> { battleDivision[def] }));
                    break;
                case DataSetDef.ENUM_TACTICALDATA_TIMING.ラウンド終了時のみ:
                    panelList.AddRange(tacticsUD[att].skills.skills.BattleRoundEndSkillExecCalc(battleDivision[att], new List<DataSet.DivisionData> { battleDivision[def] }));
                    break;
                default:
                    panelList.AddRange(tacticsUD[att].skills.skills.BattleRoundChargedSkillExecCalc(battleDivision[att], new List<DataSet.DivisionData> { battleDivision[def] }));
                    break;
            }
            // Runs after the skills, on every path through the switch.
            battleDivision[att].SetEnableTacticsSkill();
            return panelList;
        }


        /// <summary>
        /// バトル開始時の敵戦術選定
        /// </summary>
        public void SetEnemyTactics()
        {
            // With gamedata.atheist set, every enemy division loses its tactics. Otherwise a
            // division whose tactics user is not alive is cleared, and any division whose id
            // equals DataSetDef.NULL afterwards picks tactics from both sides' lists.
            for (int bidx = 0; bidx < BTL_Enemy.Count; bidx++)
            {
                if (!gamedata.atheist)
                {
                    if (!BTL_Enemy[bidx].CheckAlive(BTL_Enemy[bidx].tactics.user))
                    {
                        BTL_Enemy[bidx].ClearTacticsData();
                    }
                    if (BTL_Enemy[bidx].tactics.id == DataSetDef.NULL)
                    {
                        BTL_Enemy[bidx].SetSelectTactics(BTL_Enemy, BTL_Player);
                    }
                }
                else
                {
                    BTL_Enemy[bidx].ClearTacticsData();
                }
            }
        }

        public void SetPlayerTactics()
        {
            // Skips divisions where CheckUnit() returns 0; for the rest, the atheist rule and the
            // dead-user clearing match SetEnemyTactics.
            for (int bidx = 0; bidx < BTL_Player.Count; bidx++)
            {
                if (BTL_Player[bidx].CheckUnit() != 0)
                {
                    if (!gamedata.atheist)
                    {
                        if (!BTL_Player[bidx].CheckAlive(BTL_Player[bidx].tactics.user))
                        {
                            BTL_Player[bidx].ClearTacticsData();
                        }
                        // Player tactics are not chosen here. An existing id is looked up in
                        // UserDataSet.tacticsDataSet, and its index and name are copied before
                        // SetTactics.
                        if (BTL_Player[bidx].tactics != null && !BTL_Player[bidx].tactics.id.IsEmpty())
                        {
                            TacticsDataSet tmpt = UserDataSet.tacticsDataSet.Find(a => a.id == BTL_Player[bidx].tactics.id);
                            CDebug.Logx(MSG.BTL, "BTL_Player[" + bidx + "].tactics.id=" + (BTL_Player[bidx].tactics.id.IsEmpty()).ToString());
                            // The target list for this division is converted, and its first two
                            // values are passed to SetTactics.
                            List<int> loc = ConvertLocalLocation(Player2EnemyTargetList[bidx]);
                            BTL_Player[bidx].tactics.index = tmpt.index;
                            BTL_Player[bidx].tactics.name = tmpt.name;
                            BTL_Player[bidx].SetTactics(BTL_Player, BTL_Enemy, loc[0], loc[1]);
                        }
                    }
                    else
                    {
                        BTL_Player[bidx].ClearTacticsData();
                    }
                }
            }
        }

        /// <summary>
        ///パネルリスト初期化
        /// </summary>
        public void ResetPanelLists()
        {
            // Replaces both lists with new empty ones rather than clearing them, so anything
            // holding the old lists keeps their contents.
            panelLists = new List<string>[2] { new List<string>(), new List<string>() };
        }
    }
}
