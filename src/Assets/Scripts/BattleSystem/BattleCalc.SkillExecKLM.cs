/*
 * Resolves skill effects at battle end and records them as accumulated totals rather than changing
 * HP directly. The two area-damage methods take a stat-difference coefficient clamped to
 * MIN_COEFF_START..MAX_COEFF_START, scale it by caster HP and skill power, amplify by CalcC001_2,
 * then apply the target's reflect, absorb and reduction percentages and a block check that
 * quarters damage. The results are added to work.BattleDamages, and reflected damage goes to a
 * unit chosen on the opposite side. Healing methods subtract from the same BattleDamages total.
 * The K, L and M methods add pow/val pairs into per-unit or per-division work lists that are
 * summed later.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DataSet;
using BattleSkill;
using SkillConfig;
using static DataSetDef;

namespace BattleSystem
{
    /// <summary>
    /// 戦闘中の計算処理
    /// </summary>
    public partial class BattleCalc : MonoBehaviour
    {
        /// <summary>
        /// 開幕＆継続陣形効果処理　戦闘終了時に使用する
        /// </summary>
        /// <param name="divFrom"></param>
        /// <param name="index"></param>
        /// <param name="timing"></param>
        /// <param name="unitFrom"></param>
        /// <param name="power"></param>
        /// <param name="str"></param>
        public void SkillExecEndDawnTeam(DivisionData divFrom, int index, SkillBase.SkillTiming timing
                        , UnitData unitFrom, string id, string name, int power, bool invalid, params string[] str)
        {
            // Hits every live unit in the division that the first SetSelectTarget call resolves
            // to. Any reflection for each hit goes to the single unit tudS[0], chosen from the
            // opposite side. The method returns at once if the caster has CHECK_H107 or
            // CHECK_H106_2 set, so nothing is recorded, not even the PanelEnv entry.
            CDebug.CDebug.Logx(CDebug.CDEnum.BTL, "開幕＆継続(陣系)スキル効果【" + unitFrom.unique + "】in【" + divFrom.unique + "】");
            //=================発動者チェック=G
            //威圧阻害($H107)状態
            if (unitFrom.work.CHECK_H107) return;
            //幻惑無効(H106_2)状態
            if (unitFrom.work.CHECK_H106_2) return;
            //=======================================G
            List<DivisionData> div1 = divFrom.PLAYER ? BTL_Player : BTL_Enemy;
            // div1 is the caster's own side and div2 the opposing side. The reflection selection
            // below swaps them, so tudS is picked from the side opposite divTarget.
            List<DivisionData> div2 = divFrom.PLAYER ? BTL_Enemy : BTL_Player;
            //移譲対象の味方部隊位置
            int p = GetDivisionLocation(divFrom);
            //移譲対象から見た発動者の部隊/班位置
            int m = (p > NONINDEX) ? div1[p].GetDivsIndex(unitFrom.index) : NONINDEX;

            //発動部隊の前列、後列を調べる
            int targetPly1 = NONINDEX;
            // All four positions start as NONINDEX and are only overwritten by the side-specific
            // branch below.
            int targetPly2 = NONINDEX;
            int rearPly1 = NONINDEX;
            int rearPly2 = NONINDEX;
            // The two branches mirror each other. Front targets come from this side's own target
            // array, and rear positions come from the other side's target list, converted for
            // division p.
            if (divFrom.PLAYER)
            {
                // Player2EnemyTarget is read only after Set2Target has run for this side and
                // location p, so its two entries belong to the current division.
                Set2Target(ENUM_BATTLE_SIDE.プレイヤー側, p);
                targetPly1 = Player2EnemyTarget[0];
                targetPly2 = Player2EnemyTarget[1];

                // Starts as two -1 entries, so rearPly1 and rearPly2 stay -1 when p is at or past
                // the end of Enemy2PlayerTargetList. For example, with 3 entries and p = 4 the
                // conversion is skipped.
                List<int> collision2 = SetInitialize<int>(2, -1);
                if (p < Enemy2PlayerTargetList.Count)
                {
                    // ConvertLocalLocation(…, true) turns the enemy side's entry for p into the
                    // pair of positions used as the rear targets for reflection.
                    collision2 = ConvertLocalLocation(Enemy2PlayerTargetList[p], true);
                }
                rearPly1 = collision2[0];
                rearPly2 = collision2[1];
            }
            else
            {
                // Enemy-side counterpart of the branch above, with the roles of the two target
                // arrays and lists exchanged.
                Set2Target(ENUM_BATTLE_SIDE.敵側, p);
                targetPly1 = Enemy2PlayerTarget[0];
                targetPly2 = Enemy2PlayerTarget[1];

                // Same -1 default as the player branch, used when p has no entry in
                // Player2EnemyTargetList.
                List<int> collision2 = SetInitialize<int>(2, -1);
                if (p < Player2EnemyTargetList.Count)
                {
                    collision2 = ConvertLocalLocation(Player2EnemyTargetList[p], true);
                }
                rearPly1 = collision2[0];
                rearPly2 = collision2[1];
            }

            //自分の情報を取得
            List<UnitData> tud = divFrom.SetSelectTarget(div1, div2, STR_EFFECT_TARGET[0]
                    , p, m, targetPly1, targetPly2, timing)[0].GetTargetUnitData(div1, div2, out DivisionData divTarget);
            //反射用

            List<UnitData> tudS = divFrom.SetSelectTarget(div2, div1, STR_EFFECT_TARGET[0]
                                        , GetDivisionLocation(divTarget), divTarget.GetDivsIndex(tud[0].index)
                                        , rearPly1, rearPly2, timing)[0].GetTargetUnitData(div2, div1, out DivisionData div1S);
            //対象はターゲット
            for (int i = 0; i < divTarget.divs.Count; i++)
            {
                // Dead slots are skipped, so they get neither damage nor any reflection to
                // tudS[0].
                if (!divTarget.CheckAlive(i)) continue;
                // A unit whose tribe satisfies NTCompareStr(str) is excluded. The params strings
                // therefore act as an exclusion filter.
                if (divTarget.unit[i].tribe.NTCompareStr(str)) continue;
                //パネル発動用一時記憶
                if (unitFrom.work.PanelEnv.FindIndex(c => c == id) == -1)
                    unitFrom.work.PanelEnv.Add(id);
                //効果記述
                int val = 0;
                // The opening hit compares caster POW with target DEF. Every other timing compares
                // WIS with WIS.
                if (timing == SkillBase.SkillTiming.開幕)
                    val = unitFrom.POW - divTarget.unit[i].DEF;
                else
                    val = unitFrom.WIS - divTarget.unit[i].WIS;
                // Integer division truncates toward zero before clamping. For example, val 80
                // gives 140, and val -5 gives 100 + (-2) = 98.
                int sttdmgcoef = (100 + val / 2);
                sttdmgcoef = Math.Min(MAX_COEFF_START, Math.Max(MIN_COEFF_START, sttdmgcoef));

                CDebug.CDebug.Logx(CDEnum.BTL, $"ダメージ係数:{sttdmgcoef} = 100 + (unitFrom.POW:{unitFrom.POW} - divTo.unit[{i}].DEF:{divTarget.unit[i].DEF}) / 2");

                // Integer arithmetic evaluated left to right truncates at each step. For example,
                // HP 999 and power 30 give 29970 / 100 = 299, then 299 * 140 / 100 = 418.
                int dmg = unitFrom.HP * power / 100 * sttdmgcoef / 100;
                CDebug.CDebug.Logx(CDEnum.BTL, $"基礎ダメージ:{dmg} = unitFrom.HP:{unitFrom.HP} * power:{power} / 100 * sttdmgcoef:{sttdmgcoef} / 100");
                //増幅計算
                dmg = (int)((float)dmg * (1f + (float)unitFrom.work.CalcC001_2[0] / 100.0));
                CDebug.CDebug.Logx(CDEnum.BTL, "増幅効果　ダメージ：" + dmg + " unitFrom.work.CalcC001_2[0]:" + unitFrom.work.CalcC001_2[0]);

                //低減計算
                int ref_dmg = 0;//反射ダメージ
                // When invalid is true, reflection, absorption and reduction are all skipped. The
                // only change left is the possible halving below, so ref_dmg stays 0.
                if (!invalid)//解消を含めて解消が効いてない
                {
                    //開幕と継続
                    if (timing == SkillBase.SkillTiming.開幕)
                    {
                        // The opening timing reads the E005 to E008 slots of the target. The
                        // continuous branch reads E001 to E004 instead.
                        CDebug.CDebug.Logx(CDEnum.BTL, "ー開幕軽減効果");

                        //反射演算
                        ref_dmg = (int)((float)dmg * ((float)divTarget.unit[i].work.CalcE007_2[0] / 100.0));
                        CDebug.CDebug.Logx(CDEnum.BTL, "反射効果　ダメージ：" + ref_dmg + " 反射値:" + divTarget.unit[i].work.CalcE007_2[0]);

                        //吸収は防御側
                        int absorption = (int)((float)dmg * ((float)divTarget.unit[i].work.CalcE008_2[0] / 100.0));
                        divTarget.unit[i].work.Absorption += absorption;
                        divTarget.work.Absorption += absorption;
                        CDebug.CDebug.Logx(CDEnum.BTL, "吸収効果　　(累計吸収量：" + divTarget.work.Absorption + ")吸収量：" + divTarget.unit[i].work.Absorption + " 吸収値:" + divTarget.unit[i].work.CalcE008_2[0]);

                        //他低減
                        dmg = (int)((float)dmg * (1f - (float)divTarget.unit[i].work.CalcE005_2[0] / 100.0) * (1f - (float)divTarget.unit[i].work.CalcE006_2[0] / 100.0) * (1f - (float)divTarget.unit[i].work.CalcE007_2[0] / 100.0) * (1f - (float)divTarget.unit[i].work.CalcE008_2[0] / 100.0));
                        CDebug.CDebug.Logx(CDEnum.BTL, "低減効果　ダメージ：" + dmg + " 対砲値:" + divTarget.unit[i].work.CalcE005_2[0] + " 対砲アシスト:" + divTarget.unit[i].work.CalcE006_2[0] + " 反射値:" + divTarget.unit[i].work.CalcE007_2[0] + " 吸収値:" + divTarget.unit[i].work.CalcE008_2[0]);
                    }
                    else
                    {
                        CDebug.CDebug.Logx(CDEnum.BTL, "ー継続軽減効果");
                        //反射演算
                        ref_dmg = (int)((float)dmg * ((float)divTarget.unit[i].work.CalcE003_2[0] / 100.0));
                        CDebug.CDebug.Logx(CDEnum.BTL, "反射効果　ダメージ：" + ref_dmg + " 反射値:" + divTarget.unit[i].work.CalcE003_2[0]);

                        //吸収は防御側
                        int absorption = (int)((float)dmg * ((float)divTarget.unit[i].work.CalcE004_2[0] / 100.0));
                        divTarget.unit[i].work.Absorption += absorption;
                        divTarget.work.Absorption += absorption;
                        CDebug.CDebug.Logx(CDEnum.BTL, "吸収効果　　(累計吸収量：" + divTarget.work.Absorption + ")吸収量：" + divTarget.unit[i].work.Absorption + " 吸収値:" + divTarget.unit[i].work.CalcE008_2[0]);

                        //他低減
                        dmg = (int)((float)dmg * (1f - (float)divTarget.unit[i].work.CalcE001_2[0] / 100.0) * (1f - (float)divTarget.unit[i].work.CalcE002_2[0] / 100.0) * (1f - (float)divTarget.unit[i].work.CalcE003_2[0] / 100.0) * (1f - (float)divTarget.unit[i].work.CalcE004_2[0] / 100.0));
                        CDebug.CDebug.Logx(CDEnum.BTL, "低減効果　ダメージ：" + dmg + " 対術値:" + divTarget.unit[i].work.CalcE001_2[0] + " 対術アシスト:" + divTarget.unit[i].work.CalcE002_2[0] + " 反射値:" + divTarget.unit[i].work.CalcE003_2[0] + " 吸収値:" + divTarget.unit[i].work.CalcE004_2[0]);
                    }
                }
                else
                {
                    //解毒治療
                    if (divTarget.GetActiveSkills("解毒治療") > 0)
                    {
                        // Halving happens only on the invalid path and only when divTarget has an
                        // active 解毒治療 skill. Integer division drops the remainder, so 361 becomes
                        // 180.
                        dmg /= 2; CDebug.CDebug.Logx(CDEnum.BTL, "解毒治療による半減:" + dmg);
                    }
                }

                //解消は必中
                if (dmg > 0)
                {
                    // The block check runs only when damage is positive. It receives the caster's
                    // active I027 count. On a block the damage is quartered and J012 is added once
                    // to the defender's PanelDef.
                    if (divTarget.unit[i].BTL_CheckBlock(unitFrom.skills.skills.GetSkillIdActiveCount("I027"), 0))
                    {
                        dmg = (int)(dmg / 4f);
                        if (divTarget.unit[i].work.PanelDef.FindIndex(c => c == "J012") == -1)
                            divTarget.unit[i].work.PanelDef.Add("J012");
                    }
                }
                // Reflection can be blocked by tudS[0] using the hit unit's I027 count. The
                // quartering truncates, so 50 becomes 12.
                if (ref_dmg > 0 && tudS[0].BTL_CheckBlock(divTarget.unit[i].skills.skills.GetSkillIdActiveCount("I027"), 0))
                {
                    ref_dmg = (int)(ref_dmg / 4f);
                    if (tudS[0].work.PanelDef.FindIndex(c => c == "J012") == -1)
                        tudS[0].work.PanelDef.Add("J012");
                }



                // Damage is only accumulated here. tudS[0] receives reflection from every unit in
                // the loop, so with several targets the reflections stack on that one unit.
                divTarget.unit[i].work.BattleDamages += dmg;
                tudS[0].work.BattleDamages += ref_dmg;
                CDebug.CDebug.Logx(CDEnum.BTL, "【" + divTarget.unit[i].unique + "】" + ".継続ダメージ値：" + divTarget.unit[i].work.BattleDamages);
                CDebug.CDebug.Logx(CDEnum.BTL, "【" + tudS[0].unique + "】" + ".反射ダメージ値：" + tudS[0].work.BattleDamages);
            }
        }

        /// <summary>
        /// 開幕＆継続放射効果処理　戦闘終了時に使用する
        /// </summary>
        /// <param name="divFrom"></param>
        /// <param name="index"></param>
        /// <param name="timing"></param>
        /// <param name="unitFrom"></param>
        /// <param name="power"></param>
        /// <param name="str"></param>
        public void SkillExecEndDawnRadiation(DivisionData divFrom, int index, SkillBase.SkillTiming timing
                , UnitData unitFrom, string id, string name, int power, bool invalid, params string[] str)
        {
            // A single-target variant. Only the first selected unit tud[0] is hit, the coefficient
            // always compares WIS, and the method returns early when no target unit is found or
            // the target's tribe is excluded.
            CDebug.CDebug.Logx(CDebug.CDEnum.BTL, "継続(放射)スキル効果");
            //=================発動者チェック=G
            //威圧阻害($H107)状態
            if (unitFrom.work.CHECK_H107) return;
            //幻惑無効(H106_2)状態
            if (unitFrom.work.CHECK_H106_2) return;
            //=======================================G
            List<DivisionData> div1 = divFrom.PLAYER ? BTL_Player : BTL_Enemy;
            List<DivisionData> div2 = divFrom.PLAYER ? BTL_Enemy : BTL_Player;
            //移譲対象の味方部隊位置
            int p = GetDivisionLocation(divFrom);
            //移譲対象から見た発動者の部隊/班位置
            int m = (p > NONINDEX) ? div1[p].GetDivsIndex(unitFrom.index) : NONINDEX;

            //発動部隊の前列、後列を調べる
            int targetPly1 = NONINDEX;
            int targetPly2 = NONINDEX;
            int rearPly1 = NONINDEX;
            int rearPly2 = NONINDEX;
            // Chooses which side's target array gives the front positions and which list gives the
            // rear ones.
            if (divFrom.PLAYER)
            {
                Set2Target(ENUM_BATTLE_SIDE.プレイヤー側, p);
                targetPly1 = Player2EnemyTarget[0];
                targetPly2 = Player2EnemyTarget[1];

                List<int> collision2 = SetInitialize<int>(2, -1);
                if (p < Enemy2PlayerTargetList.Count)
                {
                    collision2 = ConvertLocalLocation(Enemy2PlayerTargetList[p], true);
                }
                rearPly1 = collision2[0];
                rearPly2 = collision2[1];
            }
            else
            {
                Set2Target(ENUM_BATTLE_SIDE.敵側, p);
                targetPly1 = Enemy2PlayerTarget[0];
                targetPly2 = Enemy2PlayerTarget[1];

                List<int> collision2 = SetInitialize<int>(2, -1);
                if (p < Player2EnemyTargetList.Count)
                {
                    collision2 = ConvertLocalLocation(Player2EnemyTargetList[p], true);
                }
                rearPly1 = collision2[0];
                rearPly2 = collision2[1];
            }

            //自分の情報を取得
            List<UnitData> tud = divFrom.SetSelectTarget(div1, div2, STR_EFFECT_TARGET[0]
                    , p, m, targetPly1, targetPly2, timing)[0].GetTargetUnitData(div1, div2, out DivisionData divTarget);
            //反射用
            if (tud.Count == 0) return;
            // The reflection receiver is resolved only after the empty-target return, because its
            // location comes from tud[0].
            List<UnitData> tudS = divFrom.SetSelectTarget(div2, div1, STR_EFFECT_TARGET[0]
                                        , GetDivisionLocation(divTarget), divTarget.GetDivsIndex(tud[0].index)
                                        , rearPly1, rearPly2, timing)[0].GetTargetUnitData(div2, div1, out DivisionData div1S);

            if (tud.Count > 0)
            {
                // With a single target, a tribe match ends the whole method and no PanelEnv entry
                // is recorded.
                if (tud[0].tribe.NTCompareStr(str)) { return; }
                //パネル発動用一時記憶
                if (unitFrom.work.PanelEnv.FindIndex(c => c == id) == -1)
                    unitFrom.work.PanelEnv.Add(id);
                //効果記述
                int sttdmgcoef = (100 + (unitFrom.WIS - tud[0].WIS) / 2);

                // The clamp keeps the coefficient between MIN_COEFF_START and MAX_COEFF_START
                // whatever the WIS gap.
                sttdmgcoef = Math.Min(MAX_COEFF_START, Math.Max(MIN_COEFF_START, sttdmgcoef));

                CDebug.CDebug.Logx(CDEnum.BTL, $"ダメージ係数:{sttdmgcoef} = 100 + (unitFrom.WIS:{unitFrom.WIS} - tud[0].WIS:{tud[0].WIS}) / 2");

                // Floating-point math keeps the fractions until the final cast. HP 999, power 30
                // and coefficient 140 give 419.58, which becomes 419, where the integer version
                // above gives 418.
                int dmg = (int)(((float)unitFrom.HP * (double)power / 100.0) * (double)sttdmgcoef / 100.0);

                CDebug.CDebug.Logx(CDEnum.BTL, $"基礎ダメージ:{dmg} = unitFrom.HP:{unitFrom.HP} * power:{power} / 100 * sttdmgcoef:{sttdmgcoef} / 100");

                //増幅計算
                dmg = (int)((float)dmg * (1f + (float)unitFrom.work.CalcC001_2[0] / 100.0));

                CDebug.CDebug.Logx(CDEnum.BTL, "増幅効果　ダメージ：" + dmg + " unitFrom.work.CalcC001_2[0]:" + unitFrom.work.CalcC001_2[0]);

                //低減計算
                int ref_dmg = 0;//反射ダメージ

                // Reflection uses E003. Absorption is added into divTarget.work.CalcE004[0] rather
                // than into the Absorption fields. Reduction multiplies only the E001, E003 and
                // E004 factors; there is no E002 term here.
                if (!invalid)//解消を含めて解消が効いてない
                {
                    //反射計算
                    ref_dmg = (int)((float)dmg * ((float)tud[0].work.CalcE003_2[0] / 100.0));//反射演算順序調整
                    CDebug.CDebug.Logx(CDEnum.BTL, "反射効果　ダメージ：" + ref_dmg + " 反射値:" + tud[0].work.CalcE003_2[0]);

                    //吸収計算 吸収は1つ前の部隊にあるよ
                    divTarget.work.CalcE004[0] += (int)((float)dmg * ((float)tud[0].work.CalcE004_2[0] / 100.0));
                    CDebug.CDebug.Logx(CDEnum.BTL, "吸収効果　　吸収量：" + divTarget.work.CalcE004[0] + " 吸収値:" + tud[0].work.CalcE004_2[0]);

                    //他低減
                    dmg = (int)((float)dmg * (1f - (float)tud[0].work.CalcE001_2[0] / 100.0) * (1f - (float)tud[0].work.CalcE003_2[0] / 100.0) * (1f - (float)tud[0].work.CalcE004_2[0] / 100.0));

                    CDebug.CDebug.Logx(CDEnum.BTL, "低減効果　ダメージ：" + dmg + " 対術値:" + tud[0].work.CalcE001_2[0] + " 反射値:" + tud[0].work.CalcE003_2[0] + " 吸収値:" + tud[0].work.CalcE004_2[0]);
                }
                else
                {
                    //解毒治療
                    if (divTarget.GetActiveSkills("解毒治療") > 0) { dmg /= 2; }
                }

                //解消は必中
                if (tud[0].BTL_CheckBlock(unitFrom.skills.skills.GetSkillIdActiveCount("I027"), 0))
                {
                    // Unlike the team version, this block check is not gated on damage being
                    // positive.
                    dmg = (int)(dmg / 4f);
                    if (tud[0].work.PanelDef.FindIndex(c => c == "J012") == -1)
                        tud[0].work.PanelDef.Add("J012");
                }
                // This check runs even when ref_dmg is 0. In that case quartering leaves 0, but
                // J012 can still be recorded on tudS[0].
                if (tudS[0].BTL_CheckBlock(tud[0].skills.skills.GetSkillIdActiveCount("I027"), 0))
                {
                    ref_dmg = (int)(ref_dmg / 4f);
                    if (tudS[0].work.PanelDef.FindIndex(c => c == "J012") == -1)
                        tudS[0].work.PanelDef.Add("J012");
                }


                // Both totals are accumulated, with the same deferred application as the team
                // variant.
                tud[0].work.BattleDamages += dmg;
                tudS[0].work.BattleDamages += ref_dmg;
            }
        }

        /// <summary>
        /// 継続回復スキル処理
        /// </summary>
        /// <param name="unitFrom">発動側</param>
        /// <param name="unitTo">モーション対象側</param>
        /// <param name="power"></param>
        /// <param name="name">パッシブ名</param>
        public void SkillHeeling(UnitData unitFrom, UnitData unitTo, int power, string name)
        {
            // Heals one unit by recording the caster's heal as negative damage on unitTo. It is
            // blocked when the caster has the 封魔 ailment or an H106 power value above 1, or when
            // the target has 回復阻害.
            CDebug.CDebug.Logx(CDEnum.BTL, "継続回復スキル効果 受動者：" + unitTo.unique + " 発動者：" + unitFrom.unique);

            if (unitFrom.skills.skills.GetAilment()[(int)Ailment.封魔] == 1 || unitFrom.skills.skills.GetSkillIdPowerValue("H106")[0] > 1)
            {
                //非パネル対象($H106)通常は発動させる
                return;
            }
            if (unitTo.skills.skills.GetAilment()[(int)Ailment.回復阻害] == 1)
            {
                return;
            }

            // The passive is looked up by display name only to record its id in the caster's
            // PanelDef once. An unknown name skips the record but the heal still applies.
            PassiveDataSet data = UserDataSet.passiveDataSet.Find(a => a.name == name);
            if (data != null)
            {
                if (unitFrom.work.PanelDef.FindIndex(a => a == data.id) == -1) unitFrom.work.PanelDef.Add(data.id);
            }

            //回復量を計算する
            int heal = CalcSkillHeeling(unitFrom, power);

            //戦闘中の自らに与えているダメージから回復量を差し引いて記録する
            unitTo.work.BattleDamages -= heal;

            // This logs the running BattleDamages total after the heal, not the heal amount
            // itself.
            CDebug.CDebug.Logx(CDEnum.BTL, unitTo.unique + "の回復値：" + unitTo.work.BattleDamages);
        }
        /// <summary>
        /// 継続回復スキル処理
        /// </summary>
        /// <param name="unitFrom"></param>
        /// <param name="power"></param>
        /// <param name="name"></param>
        public void SkillHeelingF006(UnitData unitFrom, int power, string name)
        {
            // Heals every living unit on the caster's side by the same amount, which
            // CalcSkillHeeling computes once. Only the caster-side ailment checks can cancel the
            // whole effect.
            CDebug.CDebug.Logx(CDEnum.BTL, "軍団治癒：power値加算用");

            if (unitFrom.skills.skills.GetAilment()[(int)Ailment.封魔] == 1 || unitFrom.skills.skills.GetSkillIdPowerValue("H106")[0] > 1)
            {
                //非パネル対象($H106)通常は発動させる
                return;
            }

            // Same PanelDef record as SkillHeeling, keyed by the passive found under name.
            PassiveDataSet data = UserDataSet.passiveDataSet.Find(a => a.name == name);
            if (data != null)
            {
                if (unitFrom.work.PanelDef.FindIndex(a => a == data.id) == -1) unitFrom.work.PanelDef.Add(data.id);
            }

            //回復量を計算する
            int heal = CalcSkillHeeling(unitFrom, power);


            //==========戦闘中の自軍全員のダメージから回復量を差し引いて記録する
            List<DivisionData> div = unitFrom.dominion == (int)ENUM_UNIT_SIDE.プレイヤー側 ? BTL_Player : BTL_Enemy;
            // Each division on the caster's side is processed. Which side is used depends on
            // whether the caster's dominion equals the player side.
            for (int i = 0; i < div.Count; i++)
            {
                CDebug.CDebug.Logx(CDEnum.BTL, "軍団回復：" + div[i].unique);

                // The pair {heal, 0} is added to the division's CalcF006 even when the division
                // has no living units left.
                div[i].work.CalcF006 = SetList2List(div[i].work.CalcF006, new List<int>() { heal, 0 }, ENUM_SETPOWVAL.加算);
                List<UnitData> tud = div[i].GetAliveUnitData();
                for (int j = 0; j < tud.Count; j++)
                {
                    // 回復阻害 is checked per unit. A blocked unit is skipped but the others in the
                    // same division are still healed.
                    if (tud[j].skills.skills.GetAilment()[(int)Ailment.回復阻害] != 1)
                    {
                        tud[j].work.BattleDamages -= heal;

                        CDebug.CDebug.Logx(CDEnum.BTL, tud[j].unique + ".回復適用：" + tud[j].work.BattleDamages);
                    }
                }
            }
        }

        /// <summary>
        /// 継続回復処理内の回復量計算。計算過程の値はDOUBLE のまま維持するが小数点は切り捨てる。
        /// </summary>
        /// <param name="unitFrom">発動側</param>
        /// <param name="power">スキル威力</param>
        /// <returns></returns>
        private int CalcSkillHeeling(UnitData unitFrom, int power)
        {

            //回復量計算式　回復量＝最大HP×回復率(威力×治癒値補正÷100)÷100 ×増幅効果
            //治癒値補正＝100＋自知力値
            //治癒値補正には上限と下限の概念がある

            int recoverycoef = 100 + unitFrom.WIS;
            // The correction is 100 plus WIS, clamped to MIN_COEFF_RECOVERY..MAX_COEFF_RECOVERY.
            recoverycoef = Math.Min(MAX_COEFF_RECOVERY, Math.Max(MIN_COEFF_RECOVERY, recoverycoef));
            // The inner product is truncated to int before amplification. For example, HP 1000,
            // power 20 and WIS 50 give a correction of 150 and a base of 300; with CalcC001_2[0]
            // at 10 the result is (int)(300 * 1.1) = 330. The base is unitFrom.HP.
            int heal = (int)((float)(int)((float)unitFrom.HP * (double)power / 100.0 * (double)recoverycoef / 100.0) * (1f + (float)unitFrom.work.CalcC001_2[0] / 100.0));

            return heal;
        }

        /// <summary>
        /// 回帰治癒
        /// 防御側にのみ反映される
        /// </summary>
        /// <param name="unitFrom">発動側</param>
        /// <param name="unitTo">モーション対象側</param>
        /// <param name="power"></param>
        /// <param name="name">パッシブ名</param>
        public void RegressionHealing(UnitData unitFrom, UnitData unitTo, int power, string name)
        {
            // Raises the target to power percent of its battle maximum HP when it is below that
            // level. The caster and target ailment checks are the same as in SkillHeeling.
            CDebug.CDebug.Logx(CDEnum.BTL, "**************************************** 回帰治癒スキル効果");

            if (unitFrom.skills.skills.GetAilment()[(int)Ailment.封魔] == 1 || unitFrom.skills.skills.GetSkillIdPowerValue("H106")[0] > 1)
            {
                //非パネル対象($H106)通常は発動させる
                return;
            }
            if (unitTo.skills.skills.GetAilment()[(int)Ailment.回復阻害] == 1)
            {
                return;
            }

            // Nothing happens once hp.PER is already at or above power. For example, PER 40 with
            // power 60 proceeds.
            if (unitTo.hp.PER >= power)
            {
                return;
            }
            PassiveDataSet data = UserDataSet.passiveDataSet.Find(a => a.name == name);
            // The passive id is recorded in PanelDef once, and only when a passive with that name
            // exists.
            if (data != null && unitFrom.work.PanelDef.FindIndex(a => a == data.id) == -1) unitFrom.work.PanelDef.Add(data.id);

            // The integer product is formed before dividing by 100.0. For example, MAXHPBATTLE
            // 2000 and power 60 give 1200.
            double heal = (unitTo.MAXHPBATTLE * power / 100.0);
            CDebug.CDebug.Logx(CDEnum.BTL, "回復値：" + heal);
            // BattleDamages is lowered by the gap between the target level and current HP. For
            // example, 1200 - 800 takes 400 off the total.
            unitTo.work.BattleDamages -= (int)(heal - unitTo.HP);
        }
        /// <summary>
        /// K：条件評価～発動補正値加算
        /// </summary>
        /// <param name="divFrom"></param>
        /// <param name="unitFrom"></param>
        /// <param name="str"></param>
        /// <param name="pow"></param>
        /// <param name="val"></param>
        public void SkillExecK(DataSet.DivisionData divFrom, DataSet.UnitData unitFrom, string str, int pow, int val)
        {

            // Delegates the whole effect to SetSpecialPowVal on the caster's CalcKSpecial list.
            // The division argument is not consulted.
            unitFrom.work.SetSpecialPowVal(unitFrom.work.CalcKSpecial, str, pow, val);
        }

        /// <summary>
        /// L：クラスに集計された加算効果の計算
        /// </summary>
        /// <param name="divFrom"></param>
        /// <param name="unitFrom"></param>
        /// <param name="str"></param>
        /// <param name="pow"></param>
        /// <param name="val"></param>
        public void SkillExecL1(DivisionData divFrom, UnitData unitFrom, string str, int pow, int val)
        {
            // This overload passes allFlg false, so the caster itself is never among the units
            // that receive the pair.
            SkillExecL1(divFrom, unitFrom, str, pow, val, false);
        }
        /// <summary>
        /// L：クラスに集計された加算効果の計算
        /// </summary>
        /// <param name="divFrom"></param>
        /// <param name="unitFrom"></param>
        /// <param name="str"></param>
        /// <param name="pow"></param>
        /// <param name="val"></param>
        /// <param name="allFlg">true:自身を起点とした効果（天啓）</param>
        public void SkillExecL1(DivisionData divFrom, UnitData unitFrom, string str, int pow, int val, bool allFlg)
        {

            // Slots are walked by position. Null slots, the caster (unless allFlg), CHECK_H108
            // units and dead units are all skipped.
            for (int i = 0; i < divFrom.unit.Count; i++)
            {
                int power = 0;
                if (divFrom.unit[i] != null)
                {
                    if (allFlg || divFrom.unit[i].index != unitFrom.index)
                    {
                        if (!divFrom.unit[i].work.CHECK_H108 && !divFrom.unit[i].DEATH)
                        {
                            // power equals pow only for units with flg_M055 set, a tribe matching
                            // str, or str null or equal to NULL. Any other unit still gets its val
                            // added, with power 0.
                            if (divFrom.unit[i].work.flg_M055 ||
                                divFrom.unit[i].tribe.NTCountStr(str) > 0 || str == null || str == NULL)
                            {
                                power = pow;
                            }

                            // The {power, val} pair is added into CalcL1_ in 加算 mode, so repeated
                            // calls accumulate.
                            SetList2Val(divFrom.unit[i].work.CalcL1_, 2, 0, ENUM_SETPOWVAL.加算, new int[] { power, val });
                        }
                    }
                }
            }
        }
        /// <summary>
        /// L2：集計時クラスの加算効果の計算
        /// </summary>
        /// <param name="divFrom"></param>
        /// <param name="unitFrom"></param>
        /// <param name="typ"></param>
        /// <param name="pow"></param>
        /// <param name="val"></param>
        public void SkillExecL2(DivisionData divFrom, UnitData unitFrom, int typ, int pow, int val)
        {
            //加算対象判定人数
            if (divFrom.CheckAlive() > 3)
            {
                // Runs only when CheckAlive() reports more than 3. Dead units are then included;
                // only CHECK_H108 excludes a unit.
                for (int i = 0; i < divFrom.unit.Count; i++)
                {
                    if (divFrom.unit[i] != null)
                    {
                        if (!divFrom.unit[i].work.CHECK_H108)
                        {
                            // The offset typ * 2 puts each status's pair in its own slot, so typ 2
                            // writes at position 4.
                            SetList2Val(divFrom.unit[i].work.CalcL03Status, 2, typ * 2, ENUM_SETPOWVAL.加算, new int[] { pow, val });
                        }
                    }
                }
            }
        }
        /// <summary>
        /// L3：集計時クラスの加算効果の計算
        /// </summary>
        /// <param name="divFrom"></param>
        /// <param name="unitFrom"></param>
        /// <param name="typ"></param>
        /// <param name="pow"></param>
        /// <param name="val"></param>
        public void SkillExecL3(DivisionData divFrom, UnitData unitFrom, int typ, int pow, int val)
        {
            // Excludes the caster and CHECK_H108 units. Dead units are not filtered here.
            for (int i = 0; i < divFrom.unit.Count; i++)
            {
                if (divFrom.unit[i] != null && divFrom.unit[i].index != unitFrom.index)
                {
                    if (!divFrom.unit[i].work.CHECK_H108)
                    {
                        for (int j = 0; j < divFrom.unit[i].divine.Count; j++)
                        {
                            // The pair is added once per matching divine entry, so a unit listing
                            // typ twice receives it twice.
                            if (divFrom.unit[i].divine[j] == typ)
                            {
                                SetList2Val(divFrom.unit[i].work.CalcL1_, 2, 0, ENUM_SETPOWVAL.加算, new int[] { pow, val });
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// L4：集計時クラスの加算効果の計算
        /// </summary>
        /// <param name="divFrom"></param>
        /// <param name="unitFrom"></param>
        /// <param name="typ"></param>
        /// <param name="pow"></param>
        /// <param name="val"></param>
        public void SkillExecL4(DivisionData divFrom, UnitData unitFrom, int typ, int pow, int val)
        {
            // The logs record the caster, whether it is alive, the chosen status and pow. Any typ
            // other than 攻撃, 知力 or 防御 is logged as 速度.
            CDebug.CDebug.Logx(CDEnum.BTL, "******************** SkillExecL4 ********************");
            CDebug.CDebug.Logx(CDEnum.BTL, unitFrom.unique);
            CDebug.CDebug.Logx(CDEnum.BTL, (unitFrom.DEATH) ? "死亡" : "生存");

            CDebug.CDebug.Logx(CDEnum.BTL, (typ == (int)ENUM_STATUS.攻撃) ? "攻撃" : (typ == (int)ENUM_STATUS.知力) ? "知力" : (typ == (int)ENUM_STATUS.防御) ? "防御" : "速度");
            CDebug.CDebug.Logx(CDEnum.BTL, "pow = " + pow);

            // A dead caster contributes nothing.
            if (!unitFrom.DEATH)
            {
                //基礎デバフ率算出用コピーデータ
                UnitData copy = new UnitData(unitFrom);
                // The base stat is read from a copy that GetStatusRefresh recomputes with
                // DOMINIONS, not from the live unit's current values.
                copy.GetStatusRefresh(copy.DOMINIONS);
                //演算ステータスの決定
                int powbase = (typ == (int)ENUM_STATUS.攻撃) ? copy.POW :
                                (typ == (int)ENUM_STATUS.知力) ? copy.WIS :
                                (typ == (int)ENUM_STATUS.防御) ? copy.DEF : copy.SPD;
                CDebug.CDebug.Logx(CDEnum.BTL, "powbase = " + powbase);
                // Adds powbase * pow / RATE100 in integer math to the division's CalcL04Status
                // entry for this status. Enum.Parse on typ's number string maps it back to
                // ENUM_STATUS.
                divFrom.work.CalcStatusPowVal(divFrom.work.CalcL04Status,
                    (ENUM_STATUS)Enum.Parse(typeof(ENUM_STATUS), typ.ToString(), true),
                ENUM_SETPOWVAL.加算, powbase * pow / DataSetDef.RATE100, val);
            }
        }


        /// <summary>
        /// L1L系の加算効果の計算
        /// </summary>
        /// <param name="divFrom"></param>
        /// <param name="unitFrom"></param>
        /// <param name="str"></param>
        /// <param name="pow"></param>
        /// <param name="val"></param>
        /// <param name="allFlg">true:自身を起点とした効果（天啓）</param>
        public void SkillExecL1L(DivisionData divFrom, UnitData unitFrom, string str, int pow, int val, bool allFlg = false)
        {

            // Same filtering and power rule as SkillExecL1, but the pair goes into CalcL1L. allFlg
            // defaults to false.
            for (int i = 0; i < divFrom.unit.Count; i++)
            {
                int power = 0;
                if (divFrom.unit[i] != null)
                {
                    if (allFlg || divFrom.unit[i].index != unitFrom.index)
                    {
                        if (!divFrom.unit[i].work.CHECK_H108 && !divFrom.unit[i].DEATH)
                        {
                            if (divFrom.unit[i].work.flg_M055 ||
                                divFrom.unit[i].tribe.NTCountStr(str) > 0 || str == null || str == NULL)
                            {
                                power = pow;
                            }

                            SetList2Val(divFrom.unit[i].work.CalcL1L, 2, 0, ENUM_SETPOWVAL.加算, new int[] { power, val });
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Differs from SkillExecL1L only in the bypass test: it asks the skill list for M055
        /// through CheckSkillId instead of reading flg_M055.
        /// </summary>
        public void SkillExecL1L2(DivisionData divFrom, UnitData unitFrom, string str, int pow, int val, bool allFlg = false)
        {

            for (int i = 0; i < divFrom.unit.Count; i++)
            {
                int power = 0;
                if (divFrom.unit[i] != null)
                {
                    if (allFlg || divFrom.unit[i].index != unitFrom.index)
                    {
                        if (!divFrom.unit[i].work.CHECK_H108 && !divFrom.unit[i].DEATH)
                        {
                            // A unit holding M055 gets full power regardless of tribe.
                            if (divFrom.unit[i].skills.skills.CheckSkillId("M055") ||
                                divFrom.unit[i].tribe.NTCountStr(str) > 0 || str == null || str == NULL)
                            {
                                power = pow;
                            }

                            SetList2Val(divFrom.unit[i].work.CalcL1L, 2, 0, ENUM_SETPOWVAL.加算, new int[] { power, val });
                        }
                    }
                }
            }
        }


        /// <summary>
        /// L5系の加算効果の計算
        /// </summary>
        /// <param name="divFrom"></param>
        /// <param name="unitFrom"></param>
        /// <param name="pow"></param>
        /// <param name="val"></param>
        public void SkillExecL5(DivisionData divFrom, UnitData unitFrom, int pow, int val)
        {
            // Every non-null unit, including the caster, dead units and CHECK_H108 units, has the
            // pair added to CalcL050.
            for (int i = 0; i < divFrom.unit.Count; i++)
            {
                if (divFrom.unit[i] != null)
                {
                    SetList2Val(divFrom.unit[i].work.CalcL050, 2, 0, ENUM_SETPOWVAL.加算, new int[] { pow, val });
                }
            }
        }


        /// <summary>
        /// M系の加算効果の計算
        /// </summary>
        /// <param name="divFrom"></param>
        /// <param name="unitFrom"></param>
        /// <param name="str"></param>
        /// <param name="pow"></param>
        /// <param name="val"></param>
        public void SkillExecM1(DataSet.DivisionData divFrom, DataSet.UnitData unitFrom, string str, int pow, int val)
        {
            // The allFlg false default excludes the caster.
            SkillExecM1(divFrom, unitFrom, str, pow, val, false);
        }

        /// <summary>
        /// M系の加算効果の計算
        /// </summary>
        /// <param name="divFrom"></param>
        /// <param name="unitFrom"></param>
        /// <param name="str"></param>
        /// <param name="pow"></param>
        /// <param name="val"></param>
        /// <param name="allFlg">true:自身を起点とした効果（天啓）</param>
        public void SkillExecM1(DataSet.DivisionData divFrom, DataSet.UnitData unitFrom, string str, int pow, int val, bool allFlg)
        {
            // Unlike SkillExecL1, dead units are not skipped. Only null slots, the caster (unless
            // allFlg) and CHECK_H108 units are left out.
            for (int i = 0; i < divFrom.unit.Count; i++)
            {
                int power = 0;
                if (divFrom.unit[i] != null)
                {
                    if (allFlg || divFrom.unit[i].index != unitFrom.index)
                    {
                        if (!divFrom.unit[i].work.CHECK_H108 )
                        {
                            // Non-matching units still receive val with power 0, and flg_M055
                            // grants full power.
                            if (divFrom.unit[i].work.flg_M055 ||
                                divFrom.unit[i].tribe.NTCountStr(str) > 0 || str == null || str == NULL)
                            {
                                power = pow;
                            }

                            SetList2Val(divFrom.unit[i].work.CalcM1_, 2, 0, ENUM_SETPOWVAL.加算, new int[] { power, val });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Differs from SkillExecM1 in three ways: the caster is always excluded, there is no M055
        /// bypass, and units that fail the tribe test receive nothing at all instead of a
        /// zero-power pair.
        /// </summary>
        public void SkillExecM1_M046(DataSet.DivisionData divFrom, DataSet.UnitData unitFrom, string str, int pow, int val)
        {
            for (int i = 0; i < divFrom.unit.Count; i++)
            {

                if (divFrom.unit[i] != null &&  divFrom.unit[i].index != unitFrom.index)
                {
                    if (!divFrom.unit[i].work.CHECK_H108)
                    {
                        // Only a tribe match, or str being null or NULL, lets the full {pow, val}
                        // pair through.
                        if ( divFrom.unit[i].tribe.NTCountStr(str) > 0 || str == null || str == NULL)
                        {
                            SetList2Val(divFrom.unit[i].work.CalcM1_, 2, 0, ENUM_SETPOWVAL.加算, new int[] { pow, val });
                        }
                    }
                }
            }
        }
    }

}
