/*
 * Carries out tactics skills in battle and writes their results into each division's and unit's
 * work data rather than returning them. TacticsStatus raises or lowers the four stat slots in
 * divTacticsStatusAdd and divTacticsStatusSub, nets the two lists against each other and records
 * the value to show in tacticsEffectPanel. TacticsAilment turns a grant name into an attack name
 * with GetTacticsAilmentName, picks targets through SetSelectTarget and the cross-side target
 * lists, and checks resistances, including GetAntiAilment, before adding skill entries to the
 * target units. SkillExecEndDawnSuper works out damage and reflection against every qualifying
 * enemy unit and adds them to work.BattleDamages. All of these share BTL_Player, BTL_Enemy,
 * tacticsEffectPanel and the Player2EnemyTargetList and Enemy2PlayerTargetList tables.
 */
namespace BattleSystem
{
    using System;
    using System.Collections.Generic;
    using BattleGraphic;
    using Colony;
    using DataSet;
    using DG.Tweening;
    using Modal;
    using Modal.Battle;
    using NCalc;
    using UnityEngine;
    public partial class BattleCalc : MonoBehaviour
    {
        
        /// <summary>
        /// Applies a stat buff or debuff to every enabled division on one side and always returns
        /// null. The id must have three digits at positions 3 to 5, as in "TCS092", or int.Parse
        /// throws. For "TCS092" the skill number is 92, which is a buff on slot 2. For "TCS096" it
        /// is 96, a debuff on slot 2 of the opposing side. "TCS100" is a buff on all four slots and
        /// "TCS101" a debuff on all four.
        /// </summary>
        public string TacticsStatus(DivisionData divFrom, string id, int power)
        {
            CDebug.Logx(CDEnum.BTL, "戦術スキル：強化弱化", new object[0]);
            int skillNo = int.Parse(id.Substring(3, 3));
            // Numbers from 94 up are debuffs, except 100. That makes 90 to 93 and 100 buffs, and
            // 94 to 97 and 101 debuffs.
            bool isadd = !(skillNo >= 94 && skillNo != 100);

            List<int> tarList = new List<int>();
            // Display labels indexed by stat slot, where slot 0 to 3 maps to the four labels in
            // this order. They are used only as tacticsEffectPanel keys for the all-stat ids.
            List<string> target = new List<string>(){ "攻", "防", "速", "知" };
            if (skillNo < 100)
            {
                // Single-stat skills use one slot. Buffs take it from skillNo - 90 and debuffs
                // from skillNo - 94, so 91 and 95 both give slot 1.
                tarList = new List<int>() { skillNo < 94 ? (skillNo - 90) : (skillNo - 94) };
            }
            else
            {
                tarList = new List<int>() { 0, 1, 2, 3 };
            }
            // A buff goes to the caster's own side and a debuff to the other side. Side is chosen
            // by dominion == 0 here, while the panel below is indexed by DOMINIONS.
            List<DivisionData> battleside = isadd ? ((divFrom.dominion == 0) ? this.BTL_Player : this.BTL_Enemy) : ((divFrom.dominion == 0) ? this.BTL_Enemy : this.BTL_Player);
            for (int id2 = 0; id2 < battleside.Count; id2++)
            {
                // Skips divisions with no units (CheckUnit() == 0) and divisions that are not
                // ENABLE.
                if (battleside[id2].CheckUnit() != 0 && battleside[id2].ENABLE)
                {
                    // This alias points at the Add list for buffs and the Sub list for debuffs.
                    // The comparison and assignment below therefore act on whichever side the
                    // skill feeds.
                    List<int> divTacticsStatusAdd = isadd ?
                        battleside[id2].work.divTacticsStatusAdd : battleside[id2].work.divTacticsStatusSub;
                    CDebug.Logx(CDEnum.BTL, "強化値[" + id2 + "]：" +
                    string.Join("/", battleside[id2].work.divTacticsStatusAdd.ConvertAll<string>(delegate(int a)
                    {
                        return a.ToString();
                    }).ToArray()), new object[0]);
                    CDebug.Logx(CDEnum.BTL, "弱化値[" + id2 + "]：" +
                    string.Join("/", battleside[id2].work.divTacticsStatusSub.ConvertAll<string>(delegate(int a)
                    {
                        return a.ToString();
                    }).ToArray()), new object[0]);

                    // Sets the flag that matches the direction, so other code can tell a buff or
                    // debuff happened this action.
                    if (isadd)
                        battleside[id2].work.buff = true;
                    else
                        battleside[id2].work.debuff = true;
                    for (int i = 0; i < tarList.Count; i++)
                    {
                        // With a single slot, slot 3 is stored at four times power and later
                        // divided by 4 for display. In the all-slot case every slot, slot 3
                        // included, stores power unchanged.
                        int addValue = tarList.Count == 1 ? (tarList[i] == 3 ? power * 4 : power) : power;

                        CDebug.Logx(CDEnum.BTL, "tarList[addidx[j:" + i + "]:" + tarList[i] + "]=" + divTacticsStatusAdd[tarList[i]] + " < addval=" + addValue, new object[0]);
                        // Only a stronger value replaces the stored one; an equal or weaker one is
                        // ignored. For example, stored 5 and addValue 10 is written, while stored
                        // 12 and addValue 10 leaves everything untouched, including the panel.
                        if (divTacticsStatusAdd[tarList[i]] < addValue)
                        {
                            divTacticsStatusAdd[tarList[i]] = addValue;

                            // The net effect is Add minus Sub, which can go negative when the
                            // debuff side is larger.
                            int displayValue = battleside[id2].work.divTacticsStatusAdd[tarList[i]] - battleside[id2].work.divTacticsStatusSub[tarList[i]];
                            // Nets the two lists so at most one stays above zero. With Add 10 and
                            // Sub 3, Add becomes 7 and Sub becomes 0. With Add 2 and Sub 6, Add
                            // becomes 0 and Sub becomes 4.
                            int addRest = battleside[id2].work.divTacticsStatusAdd[tarList[i]] - battleside[id2].work.divTacticsStatusSub[tarList[i]];
                            addRest = (addRest < 0) ? 0 : addRest;
                            int subRest = battleside[id2].work.divTacticsStatusSub[tarList[i]] - battleside[id2].work.divTacticsStatusAdd[tarList[i]];
                            subRest = (subRest < 0) ? 0 : subRest;
                            // Both lists are rewritten after displayValue was taken. A later call
                            // therefore compares against the netted value, not the raw power.
                            battleside[id2].work.divTacticsStatusAdd[tarList[i]] = addRest;
                            battleside[id2].work.divTacticsStatusSub[tarList[i]] = subRest;

                            CDebug.Logx(CDEnum.BTL, " 表示値：" + displayValue, new object[0]);
                            // All-stat skills key the panel by each slot's label from target.
                            // Single-stat skills key it by ConvertSAW2Name(id).
                            if (id == "TCS100" || id == "TCS101")
                            {
                                CDebug.Logx(CDEnum.BTL, "アイコン：" + id + " 値：" + displayValue, new object[0]);
                                if (tacticsEffectPanel[battleside[id2].DOMINIONS].ContainsKey(target[tarList[i]]))
                                {
                                    CDebug.Logx(CDEnum.BTL, "全種上書", new object[0]);
                                    // Replaces the existing panel entry for that label on this
                                    // division's dominion. Slot 3 shows a quarter of the net
                                    // value.
                                    tacticsEffectPanel[battleside[id2].DOMINIONS][target[tarList[i]]] = (tarList[i] == 3 ? displayValue / 4 : displayValue);
                                }
                                else
                                {
                                    CDebug.Logx(CDEnum.BTL, "全種新規", new object[0]);
                                    // The first time a label appears for this dominion, the entry
                                    // is added.
                                    tacticsEffectPanel[battleside[id2].DOMINIONS].Add(target[tarList[i]], (tarList[i] == 3 ? displayValue / 4 : displayValue));
                                }
                            }
                            else
                            {
                                if (id == "TCS093" || id == "TCS097")
                                {//知力は÷4
                                    // Matches the storage scale used above, where a single slot 3
                                    // is stored at power * 4. For example, a stored 40 shows as
                                    // 10.
                                    displayValue /= 4;
                                }
                                CDebug.Logx(CDEnum.BTL, "アイコン：" + id + " 値：" + displayValue, new object[0]);
                                // The single-stat panel key comes from ConvertSAW2Name. Both the
                                // buff id and the debuff id for the same slot share one key, so a
                                // buff and a debuff on the same stat overwrite each other's entry.
                                if (tacticsEffectPanel[battleside[id2].DOMINIONS].ContainsKey(ConvertSAW2Name(id)))
                                {
                                    CDebug.Logx(CDEnum.BTL, "個別上書", new object[0]);
                                    tacticsEffectPanel[battleside[id2].DOMINIONS][(ConvertSAW2Name(id))] = displayValue;
                                }
                                else
                                {
                                    CDebug.Logx(CDEnum.BTL, "個別新規", new object[0]);
                                    tacticsEffectPanel[battleside[id2].DOMINIONS].Add(ConvertSAW2Name(id), displayValue);
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        
        /// <summary>
        /// Maps the eight single-stat ids to their slot label: 90 and 94 to the first label, 91 and
        /// 95 to the second, and so on. Any other id maps to an empty string.
        /// </summary>
        private string ConvertSAW2Name(string id)
        {
            switch (id)
            {
                case "TCS090":
                case "TCS094":
                    return "攻";
                case "TCS091":
                case "TCS095":
                    return "防";
                case "TCS092":
                case "TCS096":
                    return "速";
                case "TCS093":
                case "TCS097":
                    return "知";
                default:
                    return "";
            }
        }
        
        /// <summary>
        /// Maps ids TCS020 through TCS040 to one-character labels, one label for each id. Any other
        /// id maps to an empty string.
        /// </summary>
        private string ConvertSpecialID2Name(string id)
        {
            switch (id)
            {
                case "TCS020":
                    return "男";
                case "TCS021":
                    return "女";
                case "TCS022":
                    return "人";
                case "TCS023":
                    return "魔";
                case "TCS024":
                    return "神";
                case "TCS025":
                    return "獣";
                case "TCS026":
                    return "樹";
                case "TCS027":
                    return "海";
                case "TCS028":
                    return "器";
                case "TCS029":
                    return "竜";
                case "TCS030":
                    return "死";
                case "TCS031":
                    return "蟲";
                case "TCS032":
                    return "炎";
                case "TCS033":
                    return "雷";
                case "TCS034":
                    return "氷";
                case "TCS035":
                    return "毒";
                case "TCS036":
                    return "飛";
                case "TCS037":
                    return "騎";
                case "TCS038":
                    return "夜";
                case "TCS039":
                    return "超";
                case "TCS040":
                    return "全";
                default:
                    return "";
            }
        }

        
        /// <summary>
        /// Turns the eight "付与" names into the attack names that TacticsAilment switches on. Any
        /// other name, such as "治療付与", is returned unchanged and handled under that name.
        /// </summary>
        private string GetTacticsAilmentName(string name)
        {
            string result = name;
            switch (name)
            {
                case "毒化付与":
                    result = "毒化攻撃";
                    break;
                case "麻痺付与":
                    result = "麻痺攻撃";
                    break;
                case "呪い付与":
                    result = "呪の一撃";
                    break;
                case "魅了付与":
                    result = "魅了攻撃";
                    break;
                case "封印付与":
                    result = "封印攻撃";
                    break;
                case "解除付与":
                    result = "解除攻撃";
                    break;
                case "凍結付与":
                    result = "凍結攻撃";
                    break;
                case "停止付与":
                    result = "停止攻撃";
                    break;
            }
            return result;
        }

        
        /// <summary>
        /// Gives the target division's resistance value for four of the attack names, taken from
        /// element 0 of CalcG001 to CalcG004. Every other name, including "凍結攻撃", gives 0, so it is
        /// never blocked at this step.
        /// </summary>
        private int GetAntiAilment(string name, BattleSkillWork anti)
        {
            int result = 0;
            switch (name)
            {
                case "毒化攻撃":
                    result = anti.CalcG001[0];
                    break;
                case "呪の一撃":
                    result = anti.CalcG002[0];
                    break;
                case "麻痺攻撃":
                    result = anti.CalcG003[0];
                    break;
                case "解除攻撃":
                    result = anti.CalcG004[0];
                    break;
            }
            return result;
        }
        
        /// <summary>
        /// Inflicts an ailment on selected targets, or cures the caster's side, and returns the
        /// label "異常" or "治療". An unrecognised name changes nothing and still returns "異常". Units
        /// whose tribe matches tribes (per NTCompareStr) are spared in every ailment branch.
        /// </summary>
        public string TacticsAilment(DivisionData divFrom, UnitData unitFrom, string id, string name, int power, string target, int index, SkillConfig.SkillBase.SkillTiming timing, params string[] tribes)
        {
            CDebug.Logx(CDEnum.BTL, "戦術スキル：状態異常付与[" + name + "]", new object[0]);
            // sideFrom is the caster's own side and divsFrom is the opposing side. Both are chosen
            // by DOMINIONS == 0, which means the player.
            List<DivisionData> sideFrom = (divFrom.DOMINIONS == 0) ? this.BTL_Player : this.BTL_Enemy;
            List<DivisionData> divsFrom = (divFrom.DOMINIONS == 0) ? this.BTL_Enemy : this.BTL_Player;
            int divisionLocation = this.GetDivisionLocation(divFrom);
            // Must run before the switch, because the cases test attack names and not the grant
            // names callers may pass.
            name = this.GetTacticsAilmentName(name);
            string result = "異常";
            CDebug.Logx(CDEnum.BTL, "　=>付与異常：" + name, new object[0]);
            List<BattleSelectTarget> targets;
            switch (name)
            {
                case "毒化攻撃":
                case "麻痺攻撃":
                case "呪の一撃":
                case "解除攻撃":
                case "凍結攻撃":
                    // The default target is decoded from the cross-side table: the division is
                    // entry / DIVISIONDATASET_DIVS and the unit is entry % DIVISIONDATASET_DIVS.
                    // The player side also subtracts 3 from the division. For example, with a
                    // divisor of 5, an entry of 17 gives division 17/5 - 3 = 0 and unit 2 for the
                    // player, or division 3 and unit 2 for the enemy.
                    targets = divFrom.SetSelectTarget(sideFrom, divsFrom, target, divisionLocation, index, (divFrom.DOMINIONS == 0) ? (this.Player2EnemyTargetList[divisionLocation] / DataSetDef.DIVISIONDATASET_DIVS - 3) : (this.Enemy2PlayerTargetList[divisionLocation] / DataSetDef.DIVISIONDATASET_DIVS), (divFrom.DOMINIONS == 0) ? (this.Player2EnemyTargetList[divisionLocation] % DataSetDef.DIVISIONDATASET_DIVS) : (this.Enemy2PlayerTargetList[divisionLocation] % DataSetDef.DIVISIONDATASET_DIVS), timing);
                    for (int i = 0; i < targets.Count; i++)
                    {
                        DivisionData targetDivision;
                        List<UnitData> targetUnitData = targets[i].GetTargetUnitData(sideFrom, divsFrom, out targetDivision);
                        // Resistance is read once per target division and applies to every unit in
                        // it.
                        int antiAilment = this.GetAntiAilment(name, targetDivision.work);
                        for (int j = 0; j < targetUnitData.Count; j++)
                        {
                            CDebug.Logx(CDEnum.BTL, string.Concat(new object[]
                            {
                                "ターゲット師団 = ",
                                targetDivision.unique,
                                "  ターゲットユニット = ",
                                targetUnitData[j],
                                "  ",
                                targetUnitData[j].unique,
                                " Pow=",
                                power
                            }), new object[0]);
                            bool berserk = false;
                            // A dispel attack cannot land on a unit with "狂戦士化" active.
                            if (name == "解除攻撃" && targetUnitData[j].skills.skills.GetSkillNameActiveCount("狂戦士化") > 0)
                            {
                                berserk = true;
                            }
                            // All of these must hold for the ailment to stick: the unit's
                            // CalcG006[0] is 0, the division's CalcG005[0] is 0, the division has
                            // no resistance for this ailment, the unit is not exempt through
                            // "狂戦士化", and its tribe is not excluded.
                            if (targetUnitData[j].work.CalcG006[0] == 0 && targetDivision.work.CalcG005[0] == 0 && antiAilment == 0 && !berserk && !MyStringExtensions.NTCompareStr(targetUnitData[j].tribe, tribes))
                            {
                                // The skill id comes from TAGAILMENTNAME keyed by attack name. Its
                                // parameters are power, 0, the caster's location, the caster's
                                // dominion and SkillConfig.SkillBase.MAXCOUNT.
                                targetUnitData[j].skills.AddSkillsId(DataSetDef.TAGAILMENTNAME[name], new int[]
                                {
                                    power,
                                    0,
                                    unitFrom.location,
                                    divFrom.DOMINIONS,
                                    SkillConfig.SkillBase.MAXCOUNT
                                });
                                // Flags the unit for the ailment display. It is set only when the
                                // skill was actually added.
                                targetUnitData[j].work.ailment = true;
                            }
                        }
                    }
                    break;
                case "封印攻撃":
                case "停止攻撃":
                    // Uses the same target decoding as above. These two ailments ignore the
                    // division-level CalcG005 and GetAntiAilment checks.
                    targets = divFrom.SetSelectTarget(sideFrom, divsFrom, target, divisionLocation, index, (divFrom.DOMINIONS == 0) ? (this.Player2EnemyTargetList[divisionLocation] / DataSetDef.DIVISIONDATASET_DIVS - 3) : (this.Enemy2PlayerTargetList[divisionLocation] / DataSetDef.DIVISIONDATASET_DIVS), (divFrom.DOMINIONS == 0) ? (this.Player2EnemyTargetList[divisionLocation] % DataSetDef.DIVISIONDATASET_DIVS) : (this.Enemy2PlayerTargetList[divisionLocation] % DataSetDef.DIVISIONDATASET_DIVS), timing);
                    for (int k = 0; k < targets.Count; k++)
                    {
                        DivisionData targetDivision;
                        List<UnitData> targetUnitData = targets[k].GetTargetUnitData(sideFrom, divsFrom, out targetDivision);
                        for (int j = 0; j < targetUnitData.Count; j++)
                        {
                            // "勇猛果敢" protects against the seal attack only. A stop attack still
                            // lands on such units.
                            if (name != "封印攻撃" || targetUnitData[j].skills.skills.GetSkillNameActiveCount("勇猛果敢") <= 0)
                            {
                                CDebug.Logx(CDEnum.BTL, string.Concat(new object[]
                                {
                                    "ターゲット師団 = ",
                                    targetDivision.unique,
                                    "  ターゲットユニット = ",
                                    targetUnitData[j],
                                    "  ",
                                    targetUnitData[j].unique
                                }), new object[0]);
                                // Apart from the exemption above, only the unit's CalcG006[0] and
                                // the tribe exclusion can stop these ailments.
                                if (targetUnitData[j].work.CalcG006[0] == 0 && !MyStringExtensions.NTCompareStr(targetUnitData[j].tribe, tribes))
                                {
                                    targetUnitData[j].skills.AddSkillsId(DataSetDef.TAGAILMENTNAME[name], new int[]
                                    {
                                        power,
                                        0,
                                        unitFrom.location,
                                        divFrom.DOMINIONS,
                                        SkillConfig.SkillBase.MAXCOUNT
                                    });
                                    targetUnitData[j].work.ailment = true;
                                }
                            }
                        }
                    }
                    break;
                case "魅了攻撃":
                    // Uses the same target decoding. Charm has the most exemptions: units with
                    // "思考停止", "狂戦士化" or "勇猛果敢" active are passed over.
                    targets = divFrom.SetSelectTarget(sideFrom, divsFrom, target, divisionLocation, index, (divFrom.DOMINIONS == 0) ? (this.Player2EnemyTargetList[divisionLocation] / DataSetDef.DIVISIONDATASET_DIVS - 3) : (this.Enemy2PlayerTargetList[divisionLocation] / DataSetDef.DIVISIONDATASET_DIVS), (divFrom.DOMINIONS == 0) ? (this.Player2EnemyTargetList[divisionLocation] % DataSetDef.DIVISIONDATASET_DIVS) : (this.Enemy2PlayerTargetList[divisionLocation] % DataSetDef.DIVISIONDATASET_DIVS), timing);
                    for (int l = 0; l < targets.Count; l++)
                    {
                        DivisionData targetDivision;
                        List<UnitData> targetUnitData = targets[l].GetTargetUnitData(sideFrom, divsFrom, out targetDivision);
                        for (int j = 0; j < targetUnitData.Count; j++)
                        {
                            CDebug.Logx(CDEnum.BTL, string.Concat(new object[]
                            {
                                "ターゲット師団 = ",
                                targetDivision.unique,
                                "  ターゲットユニット = ",
                                targetUnitData[j],
                                "  ",
                                targetUnitData[j].unique
                            }), new object[0]);
                            if (targetUnitData[j].work.CalcG006[0] == 0 && targetUnitData[j].skills.skills.GetSkillNameActiveCount("思考停止") == 0 && targetUnitData[j].skills.skills.GetSkillNameActiveCount("狂戦士化") == 0 && targetUnitData[j].skills.skills.GetSkillNameActiveCount("勇猛果敢") == 0 && !MyStringExtensions.NTCompareStr(targetUnitData[j].tribe, tribes))
                            {
                                // A full charm needs opposite tribes on caster and target, one "男"
                                // and the other "女". Any other pairing, including same-sex or
                                // untyped units, falls to the else branch.
                                if ((MyStringExtensions.NTCompareStr(unitFrom.tribe, new string[]
                                {
                                    "男"
                                }) && MyStringExtensions.NTCompareStr(targetUnitData[j].tribe, new string[]
                                {
                                    "女"
                                })) || (MyStringExtensions.NTCompareStr(unitFrom.tribe, new string[]
                                {
                                    "女"
                                }) && MyStringExtensions.NTCompareStr(targetUnitData[j].tribe, new string[]
                                {
                                    "男"
                                })))
                                {
                                    targetUnitData[j].skills.AddSkillsId(DataSetDef.TAGAILMENTNAME[name], new int[]
                                    {
                                        power,
                                        0,
                                        unitFrom.location,
                                        divFrom.DOMINIONS,
                                        SkillConfig.SkillBase.MAXCOUNT
                                    });
                                    targetUnitData[j].work.ailment = true;
                                }
                                else
                                {
                                    // With no opposite-sex match, H104 is added with the single
                                    // parameter 1 in place of the charm skill. The unit is still
                                    // flagged as ailed.
                                    targetUnitData[j].skills.AddSkillsId("H104", new int[]
                                    {
                                        1
                                    });
                                    targetUnitData[j].work.ailment = true;
                                }
                            }
                        }
                    }
                    break;
                // Heals the caster's own side instead of the target list. For each division that
                // has units, it adds G005 to one unit, clears ailments from every unit and records
                // which units were cured.
                case "治療付与":
                    {
                        List<DivisionData> cureSide = (divFrom.DOMINIONS == 0) ? this.BTL_Player : this.BTL_Enemy;
                        for (int divIdx = 0; divIdx < cureSide.Count; divIdx++)
                        {
                            if (cureSide[divIdx].CheckUnit() != 0)
                            {
                                for (int unitIdx = 0; unitIdx < cureSide[divIdx].unit.Count; unitIdx++)
                                {
                                    // Only the first alive unit of the division gets the G005
                                    // entry; the break stops after one. It is given a count of 1.
                                    if (cureSide[divIdx].CheckAlive(unitIdx))
                                    {
                                        cureSide[divIdx].unit[unitIdx].skills.AddSkillsId("G005", new int[]
                                        {
                                            power,
                                            0,
                                            unitFrom.location,
                                            divFrom.DOMINIONS,
                                            1
                                        }).SetCount(1);
                                        break;
                                    }
                                }
                                // DelAilment2All returns one flag per unit slot, which is read by
                                // index m below. The list is assumed to line up with unit.
                                List<bool> cured = cureSide[divIdx].DelAilment2All();
                                for (int m = 0; m < cureSide[divIdx].unit.Count; m++)
                                {
                                    // Units that fail CheckUnit(m) keep their previous cure flag.
                                    if (cureSide[divIdx].CheckUnit(m))
                                    {
                                        cureSide[divIdx].unit[m].work.cure = cured[m];
                                        CDebug.Logx(CDEnum.BTL, cureSide[divIdx].unit[m].unique + ".work.cure=" + cureSide[divIdx].unit[m].work.cure, new object[0]);
                                    }
                                }
                                // The division-level cure flag is set whether or not any unit
                                // actually had an ailment.
                                cureSide[divIdx].work.cure = true;
                            }
                        }
                        result = "治療";
                        // The cure icon is added once for each dominion with value 1. Later cures
                        // leave the existing entry as it is.
                        if (!tacticsEffectPanel[divFrom.DOMINIONS].ContainsKey("治"))
                        {
                            tacticsEffectPanel[divFrom.DOMINIONS].Add("治", 1);
                            break;
                        }
                        break;
                    }
            }
            return result;
        }
        
        /// <summary>
        /// Pushes initiativeListNo to the end of initiativeList, sets theWorld and returns the
        /// round-end label. Callers are expected to stop processing the remaining turns this round
        /// from these values.
        /// </summary>
        public string ResetRound()
        {
            string result = "Ｒ終了";
            this.initiativeListNo = this.initiativeList.Count;
            this.theWorld = true;
            return result;
        }

        
        /// <summary>
        /// Deals damage from unitFrom to every alive, non-excluded unit on the opposing side, with
        /// reflection and absorption. Results are only added to work.BattleDamages and
        /// work.Absorption. invalid skips the resistance step, and str lists tribes that are passed
        /// over.
        /// </summary>
        public void SkillExecEndDawnSuper(DivisionData divFrom, int index, SkillConfig.SkillBase.SkillTiming timing, UnitData unitFrom, string id, string name, int power, bool invalid,params string[] str)
        {
            List<DivisionData> battleSideFrom;
            List<DivisionData> battleSideTo;
            int divLocation;
            int targetDiv;
            int targetUnit;
            DivisionData targetDivision;
            List<UnitData> unitListTo;
            CDebug.Logx(CDEnum.BTL, "開幕＆継続(超系)スキル効果【" + unitFrom.unique + "】in【" + divFrom.unique + "】", new object[0]);
            // Units with CHECK_H107 or CHECK_H106_2 set do nothing here, not even a PanelEnv
            // entry.
            if (unitFrom.work.CHECK_H107)
            {
                return;
            }
            if (unitFrom.work.CHECK_H106_2)
            {
                return;
            }
            // Sides are chosen by PLAYER here, while TacticsAilment uses DOMINIONS.
            battleSideFrom = ((divFrom.PLAYER) ? this.BTL_Player : this.BTL_Enemy);
            battleSideTo = ((divFrom.PLAYER) ? this.BTL_Enemy : this.BTL_Player);
            divLocation = this.GetDivisionLocation(divFrom);
            if (divLocation > DataSetDef.NONINDEX)
            {
                battleSideFrom[divLocation].GetDivsIndex(unitFrom.index);
            }
            targetDiv = DataSetDef.NONINDEX;
            targetUnit = DataSetDef.NONINDEX;
            if (divFrom.PLAYER)
            {
                this.Set2Target(DataSetDef.ENUM_BATTLE_SIDE.プレイヤー側, divLocation);
                // Defaults to -1 for both parts when divLocation is past the end of the table.
                // These are then passed to SetSelectTarget as the preset division and unit.
                List<int> location = DataSetDef.SetInitialize<int>(2, -1);
                if (divLocation < this.Enemy2PlayerTargetList.Count)
                {
                    // The player side reads Enemy2PlayerTargetList, and the enemy side below reads
                    // Player2EnemyTargetList. The entry is split by ConvertLocalLocation rather
                    // than by the division/modulo used in TacticsAilment.
                    location = this.ConvertLocalLocation(this.Enemy2PlayerTargetList[divLocation], true);
                }
                targetDiv = location[0];
                targetUnit = location[1];
            }
            else
            {
                this.Set2Target(DataSetDef.ENUM_BATTLE_SIDE.敵側, divLocation);
                List<int> location = DataSetDef.SetInitialize<int>(2, -1);
                if (divLocation < this.Player2EnemyTargetList.Count)
                {
                    location = this.ConvertLocalLocation(this.Player2EnemyTargetList[divLocation], true);
                }
                targetDiv = location[0];
                targetUnit = location[1];
            }
            // Gets the single unit list used as the recipient of reflected damage, which is
            // unitListTo[0] further down. The sides are passed in the order (battleSideTo,
            // battleSideFrom), the reverse of TacticsAilment.
            unitListTo = divFrom.SetSelectTarget(battleSideTo, battleSideFrom, DataSetDef.STR_EFFECT_TARGET[0], this.GetDivisionLocation(divFrom), divFrom.GetDivsIndex(unitFrom.index), targetDiv, targetUnit, timing)[0].GetTargetUnitData(battleSideTo, battleSideFrom, out targetDivision);
            // Despite its name, dominion indexes divisions within battleSideTo, and j indexes unit
            // slots up to divs.Count.
            for (int dominion = 0; dominion < battleSideTo.Count; dominion++)
            {
                for (int j = 0; j < battleSideTo[dominion].divs.Count; j++)
                {
                    if (battleSideTo[dominion].CheckAlive(j) && !MyStringExtensions.NTCompareStr(battleSideTo[dominion].unit[j].tribe, str))
                    {
                        // Records this skill id in the caster's PanelEnv once, however many units
                        // are hit.
                        if (unitFrom.work.PanelEnv.FindIndex((string a) => a == id) == -1)
                        {
                            unitFrom.work.PanelEnv.Add(id);
                        }
                        // The opening timing compares the caster's POW with the target's DEF.
                        // Every other timing compares WIS with WIS.
                        int diff = ((timing == SkillConfig.SkillBase.SkillTiming.開幕) ? (unitFrom.POW - battleSideTo[dominion].unit[j].DEF) : (unitFrom.WIS - battleSideTo[dominion].unit[j].WIS));
                        // Half the stat gap is added to 100 and clamped to [MIN_COEFF_START,
                        // MAX_COEFF_START]. For example, POW 80 against DEF 50 gives a diff of 30
                        // and a coefficient of 115, if within the bounds.
                        int coeff = 100 + diff / 2;
                        coeff = Math.Min(DataSetDef.MAX_COEFF_START, Math.Max(DataSetDef.MIN_COEFF_START, coeff));
                        CDebug.Logx(CDEnum.BTL, string.Format("ダメージ係数:{0} = 100 + (unitFrom.POW:{1} - divTo.unit[" + j + "].DEF:{2}) / 2", coeff, unitFrom.POW, battleSideTo[dominion].unit[j].DEF), new object[0]);
                        // Base damage is a percentage of the caster's own HP, truncated at each
                        // integer step. HP 1000 with power 20 gives 1000*20/100 = 200, and
                        // 200*115/100 = 230.
                        int damage = unitFrom.HP * power / 100 * coeff / 100;
                        CDebug.Logx(CDEnum.BTL, string.Format("基礎ダメージ:{0} = unitFrom.HP:{1} * power:{2} / 100 * sttdmgcoef:{3} / 100", new object[]
                        {
                damage,
                unitFrom.HP,
                power,
                coeff
                        }), new object[0]);
                        // Amplified by the caster's CalcC001_2[0] percent. 230 with 10 gives
                        // (int)(230*1.1) = 253.
                        damage = (int)((float)damage * (1f + (float)unitFrom.work.CalcC001_2[0] / 100.0));
                        CDebug.Logx(CDEnum.BTL, "増幅効果　ダメージ：" + damage + " unitFrom.work.CalcC001_2[0]:" + unitFrom.work.CalcC001_2[0], new object[0]);
                        // Stays 0 when invalid is set, so no reflection happens on that path.
                        int reflect = 0;
                        if (!invalid)
                        {
                            if (timing == SkillConfig.SkillBase.SkillTiming.開幕)
                            {
                                CDebug.Logx(CDEnum.BTL, "ー開幕軽減効果", new object[0]);
                                // Opening reflection is CalcE007_2[0] percent of the amplified
                                // damage, taken before any reduction. 253 at 10 gives 25.
                                reflect = (int)((float)damage * ((float)battleSideTo[dominion].unit[j].work.CalcE007_2[0] / 100.0));
                                CDebug.Logx(CDEnum.BTL, "反射効果　ダメージ：" + reflect + " 反射値:" + battleSideTo[dominion].unit[j].work.CalcE007_2[0], new object[0]);
                                // Absorption is the CalcE008_2[0] percent share. It is added to
                                // both the unit's and the division's running Absorption totals.
                                int absorption = (int)((float)damage * ((float)battleSideTo[dominion].unit[j].work.CalcE008_2[0] / 100.0));
                                battleSideTo[dominion].unit[j].work.Absorption += absorption;
                                battleSideTo[dominion].work.Absorption += absorption;
                                CDebug.Logx(CDEnum.BTL, string.Concat(new object[]
                                {
                        "吸収効果　　(累計吸収量：",
                        battleSideTo[dominion].work.Absorption,
                        ")吸収量：",
                        battleSideTo[dominion].unit[j].work.Absorption,
                        " 吸収値:",
                        battleSideTo[dominion].unit[j].work.CalcE008_2[0]
                                }), new object[0]);
                                // The four percentages multiply together instead of adding up. 253
                                // with E005 at 20 and E007 at 10 gives (int)(253*0.8*0.9) = 182.
                                // Any value of 100 brings the damage to 0.
                                damage = (int)((float)damage * (1f - (float)battleSideTo[dominion].unit[j].work.CalcE005_2[0] / 100.0) * (1f - (float)battleSideTo[dominion].unit[j].work.CalcE006_2[0] / 100.0) * (1f - (float)battleSideTo[dominion].unit[j].work.CalcE007_2[0] / 100.0) * (1f - (float)battleSideTo[dominion].unit[j].work.CalcE008_2[0] / 100.0));
                                CDebug.Logx(CDEnum.BTL, string.Concat(new object[]
                                {
                        "低減効果　ダメージ：",
                        damage,
                        " 対砲値:",
                        battleSideTo[dominion].unit[j].work.CalcE005_2[0],
                        " 対砲アシスト:",
                        battleSideTo[dominion].unit[j].work.CalcE006_2[0],
                        " 反射値:",
                        battleSideTo[dominion].unit[j].work.CalcE007_2[0],
                        " 吸収値:",
                        battleSideTo[dominion].unit[j].work.CalcE008_2[0]
                                }), new object[0]);
                            }
                            else
                            {
                                CDebug.Logx(CDEnum.BTL, "ー継続軽減効果", new object[0]);
                                // Continuing damage uses CalcE003_2 for reflection, CalcE004_2 for
                                // absorption and CalcE001_2 to CalcE004_2 for reduction, in the
                                // same way as the opening case.
                                reflect = (int)((float)damage * ((float)battleSideTo[dominion].unit[j].work.CalcE003_2[0] / 100.0));
                                CDebug.Logx(CDEnum.BTL, "反射効果　ダメージ：" + reflect + " 反射値:" + battleSideTo[dominion].unit[j].work.CalcE003_2[0], new object[0]);
                                int absorption = (int)((float)damage * ((float)battleSideTo[dominion].unit[j].work.CalcE004_2[0] / 100.0));
                                battleSideTo[dominion].unit[j].work.Absorption += absorption;
                                battleSideTo[dominion].work.Absorption += absorption;
                                CDebug.Logx(CDEnum.BTL, string.Concat(new object[]
                                {
                        "吸収効果　　(累計吸収量：",
                        battleSideTo[dominion].work.Absorption,
                        ")吸収量：",
                        battleSideTo[dominion].unit[j].work.Absorption,
                        " 吸収値:",
                        battleSideTo[dominion].unit[j].work.CalcE008_2[0]
                                }), new object[0]);
                                damage = (int)((float)damage * (1f - (float)battleSideTo[dominion].unit[j].work.CalcE001_2[0] / 100.0) * (1f - (float)battleSideTo[dominion].unit[j].work.CalcE002_2[0] / 100.0) * (1f - (float)battleSideTo[dominion].unit[j].work.CalcE003_2[0] / 100.0) * (1f - (float)battleSideTo[dominion].unit[j].work.CalcE004_2[0] / 100.0));
                                CDebug.Logx(CDEnum.BTL, string.Concat(new object[]
                                {
                        "低減効果　ダメージ：",
                        damage,
                        " 対術値:",
                        battleSideTo[dominion].unit[j].work.CalcE001_2[0],
                        " 対術アシスト:",
                        battleSideTo[dominion].unit[j].work.CalcE002_2[0],
                        " 反射値:",
                        battleSideTo[dominion].unit[j].work.CalcE003_2[0],
                        " 吸収値:",
                        battleSideTo[dominion].unit[j].work.CalcE004_2[0]
                                }), new object[0]);
                            }
                        }
                        else if (battleSideTo[dominion].GetActiveSkills(new string[]
                        {
                "解毒治療"
                        }) > 0)
                        {
                            // On the invalid path, the only reduction is halving when the target
                            // division has "解毒治療" active. For example, 253 becomes 126.
                            damage /= 2;
                            CDebug.Logx(CDEnum.BTL, "解毒治療による半減:" + damage, new object[0]);
                        }
                        // Blocking is checked only when there is damage. The caster's active I027
                        // count is passed to BTL_CheckBlock. A block cuts damage to a quarter, so
                        // 182 becomes 45, and adds J012 to the target's PanelDef once.
                        if ((float)damage > 0f && battleSideTo[dominion].unit[j].BTL_CheckBlock(unitFrom.skills.skills.GetSkillIdActiveCount("I027"), 0))
                        {
                            damage = (int)((float)damage / 4f);
                            if (battleSideTo[dominion].unit[j].work.PanelDef.FindIndex((string a) => a == "J012") == -1)
                            {
                                battleSideTo[dominion].unit[j].work.PanelDef.Add("J012");
                            }
                        }
                        // Reflection can be blocked the same way by the reflect recipient, using
                        // the hit unit's I027 count.
                        if ((float)reflect > 0f && unitListTo[0].BTL_CheckBlock(battleSideTo[dominion].unit[j].skills.skills.GetSkillIdActiveCount("I027"), 0))
                        {
                            reflect = (int)((float)reflect / 4f);
                            if (unitListTo[0].work.PanelDef.FindIndex((string a) => a == "J012") == -1)
                            {
                                unitListTo[0].work.PanelDef.Add("J012");
                            }
                        }
                        // Damage and reflection accumulate across every unit hit. unitListTo[0]
                        // can therefore gather reflection from several targets in one call.
                        battleSideTo[dominion].unit[j].work.BattleDamages += damage;
                        unitListTo[0].work.BattleDamages += reflect;
                        CDebug.Logx(CDEnum.BTL, string.Concat(new object[]
                        {
                "【",
                battleSideTo[dominion].unit[j].unique,
                "】.継続ダメージ値：",
                battleSideTo[dominion].unit[j].work.BattleDamages
                        }), new object[0]);
                        CDebug.Logx(CDEnum.BTL, string.Concat(new object[]
                        {
                "【",
                unitListTo[0].unique,
                "】.反射ダメージ値：",
                unitListTo[0].work.BattleDamages
                        }), new object[0]);
                    }
                }
            }
        }
    }
}
