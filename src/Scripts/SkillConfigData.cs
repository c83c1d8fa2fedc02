/*
 * Defines skill classes in the SkillConfig namespace, each pairing a setInfo that fills fixed
 * metadata with an execCalac that does nothing unless execActive is true. The U skills and Y001
 * call GetBattleCalcObj first and then act through btlCalc or btlExec on divisions taken from
 * divFrom, divTo or btlCalc.battleDivision. The X skills skip the battle calculator and only add
 * power and value into the caster division's own work.CalcX accumulator. The Z skills are assist
 * skills: they act only while assistDiv is above NONINDEX, and they set assistDiv back to NONINDEX
 * before returning, so each activation by the caller produces one run. State passes between skills
 * and the calculator through the work arrays on divisions and units, such as CalcZ007 and
 * CalcJ010, and through assistDiv.
 */
using System;
using System.Collections.Generic;

//追加スキル
namespace SkillConfig
{
    //陸生支配
    [Serializable]
    [SkillClassSetup]
    public class Skill_U100 : SkillBase
    {
        /// <summary>
        /// Every setInfo in this file sets power to 0, count to MAXCOUNT, and dominion and index to
        /// -1; only id, type, mode, name, timing and the description text differ. The description
        /// string is display text and is not read by execCalac.
        /// </summary>
        public override void setInfo()
        {
            id = "U100";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "陸生支配";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.オール;
            comment = "自軍師団に『陸生活性』の効果と敵軍師団に『陸生弱体』の効果を発動させる。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Always returns an empty list. The whole effect happens through the btlCalc calls as side
        /// effects.
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> tmp = new List<string>();

            if (execActive)
            {
                // Each method in this file that touches btlCalc or btlExec calls this first, and
                // the lines that follow read btlCalc straight away.
                GetBattleCalcObj(null);
                // The caster's own division, divFrom, gets the full power, filtered by the tribe
                // entry STR_TRIBE[7].
                btlCalc.SkillExecL1(divFrom, unitFrom, DataSetDef.STR_TRIBE[7], power, value);
                // The caster unit's DIVISION is looked up to get an index into divTo. A result of
                // NONINDEX or below means no opposing division is found, and the second call is
                // skipped.
                int num = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
                if (num > DataSetDef.NONINDEX)
                {
                    // The opposing division receives half the power with integer division. For
                    // example, power 7 passes 3 and power 1 passes 0, so a power of 1 has no
                    // weakening strength.
                    btlCalc.SkillExecN1(divTo[num], unitFrom, DataSetDef.STR_TRIBE[7], power / 2, value);
                }
            }

            return tmp;
        }
    }

    //軍団支配
    [Serializable]
    [SkillClassSetup]
    public class Skill_U101 : SkillBase
    {
        public override void setInfo()
        {
            id = "U101";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "軍団支配";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.オール;
            comment = "自軍レギオンに『師団活性』の効果と敵軍レギオンに『師団弱体』の効果を発動させる。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Applies to every occupied slot on both sides of the battle, not just the caster's own
        /// division. Returns an empty list.
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> tmp = new List<string>();

            if (execActive)
            {
                GetBattleCalcObj(null);
                int num;
                int num2;
                // Picks the base offsets into battleDivision so that num always starts the
                // caster's side and num2 the other side. A player caster uses the player base for
                // num; an enemy caster gets the two swapped.
                if (divFrom.PLAYER)
                {
                    num = DataSetDef.MIN_BATTLECALC_BATTLEDIVISION_PLAYER;
                    num2 = DataSetDef.MIN_BATTLECALC_BATTLEDIVISION_ENEMY;
                }
                else
                {
                    num = DataSetDef.MIN_BATTLECALC_BATTLEDIVISION_ENEMY;
                    num2 = DataSetDef.MIN_BATTLECALC_BATTLEDIVISION_PLAYER;
                }
                // Each side has BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE slots from its base, and
                // the same i walks both sides together. For example, with a player base of 0, an
                // enemy base of 4 and 4 slots per side, i = 2 visits slots 2 and 6. Empty slots
                // are null and are skipped separately on each side.
                for (int i = 0; i < DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE; i++)
                {
                    if (btlCalc.battleDivision[num + i] != null)
                    {
                        // Passes DataSetDef.NULL as the tribe argument, whereas U100 passes a
                        // tribe entry, so this call is not limited to one tribe entry.
                        btlCalc.SkillExecL1(btlCalc.battleDivision[num + i], unitFrom, DataSetDef.NULL, power, value);
                    }
                    if (btlCalc.battleDivision[num2 + i] != null)
                    {
                        // The opposing side again gets power / 2, truncated toward zero.
                        btlCalc.SkillExecN1(btlCalc.battleDivision[num2 + i], unitFrom, DataSetDef.NULL, power / 2, value);
                    }
                }
            }

            return tmp;
        }
    }

    //死の軍勢
    [Serializable]
    [SkillClassSetup]
    public class Skill_U102 : SkillBase
    {
        /// <summary>
        /// Unlike U100 and U101, this skill's type is LegionPassive0. It walks the same two slot
        /// ranges but calls the L2 variants of the exec helpers.
        /// </summary>
        public override void setInfo()
        {
            id = "U102";
            type = SkillType.LegionPassive0;
            mode = SkillMode.Skill;
            name = "死の軍勢";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.オール;
            comment = "自軍レギオンに『死者活性』の効果と敵軍レギオンの「死・器以外の種族」に『師団弱体』の効果を発動させる。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            List<string> tmp = new List<string>();

            if (execActive)
            {
                GetBattleCalcObj(null);
                int num;
                int num2;
                if (divFrom.PLAYER)
                {
                    num = DataSetDef.MIN_BATTLECALC_BATTLEDIVISION_PLAYER;
                    num2 = DataSetDef.MIN_BATTLECALC_BATTLEDIVISION_ENEMY;
                }
                else
                {
                    num = DataSetDef.MIN_BATTLECALC_BATTLEDIVISION_ENEMY;
                    num2 = DataSetDef.MIN_BATTLECALC_BATTLEDIVISION_PLAYER;
                }
                for (int i = 0; i < DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE; i++)
                {
                    if (btlCalc.battleDivision[num + i] != null)
                    {
                        // Own-side slots get SkillExecL1L2 with tribe entry STR_TRIBE[11] and the
                        // final flag false.
                        btlCalc.SkillExecL1L2(btlCalc.battleDivision[num + i], unitFrom, DataSetDef.STR_TRIBE[11], power, value, false);
                    }
                    if (btlCalc.battleDivision[num2 + i] != null)
                    {
                        // Opposing slots get half the power, plus an array holding the two tribe
                        // strings "死" and "器". The description text names those two as the tribes
                        // the weakening leaves out.
                        btlCalc.SkillExecN1L2(btlCalc.battleDivision[num2 + i], unitFrom, power / 2, value, new string[]
                        {
                            "死",
                            "器"
                        });
                    }
                }
            }

            return tmp;
        }
    }

    //農家
    [Serializable]
    [SkillClassSetup]
    public class Skill_X001 : SkillBase
    {
        /// <summary>
        /// The mode is Internal rather than Skill. The X skills differ from each other only in
        /// their metadata and in which CalcX accumulator execCalac writes.
        /// </summary>
        public override void setInfo()
        {
            id = "X001";
            type = SkillType.Passive0;
            mode = SkillMode.Internal;
            name = "農業従事";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.オール;
            comment = "食料生産を向上";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Writes [power, value] into divFrom.work.CalcX001 through SetList2Val in 加算 mode. Nothing
        /// here uses btlCalc, so there is no GetBattleCalcObj call, and the method returns null
        /// rather than a list.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive) 
            {
                DataSetDef.SetList2Val(divFrom.work.CalcX001, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]
                {
                    power,
                    value
                });
            }

            return null;
        }
    }
    //魔術従事
    [Serializable]
    [SkillClassSetup]
    public class Skill_X002 : SkillBase
    {
        /// <summary>
        /// Same pattern as X001, but with its own accumulator, CalcX002.
        /// </summary>
        public override void setInfo()
        {
            id = "X002";
            type = SkillType.Passive0;
            mode = SkillMode.Internal;
            name = "魔術従事";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.オール;
            comment = "魔力生産を向上";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Adds [power, value] into CalcX002 in 加算 mode and returns null. The write is skipped when
        /// execActive is false.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                DataSetDef.SetList2Val(divFrom.work.CalcX002, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]
                {
                    power,
                    value
                });
            }

            return null;
        }
    }
    //工業従事
    [Serializable]
    [SkillClassSetup]
    public class Skill_X003 : SkillBase
    {
        /// <summary>
        /// Same pattern as X001; the target is CalcX003.
        /// </summary>
        public override void setInfo()
        {
            id = "X003";
            type = SkillType.Passive0;
            mode = SkillMode.Internal;
            name = "工業従事";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.オール;
            comment = "資材生産を向上";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Adds [power, value] into divFrom.work.CalcX003 and returns null.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                DataSetDef.SetList2Val(divFrom.work.CalcX003, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]
                {
                    power,
                    value
                });
            }

            return null;
        }
    }
    //商業従事
    [Serializable]
    [SkillClassSetup]
    public class Skill_X004 : SkillBase
    {
        /// <summary>
        /// Same pattern as X001; the target is CalcX004.
        /// </summary>
        public override void setInfo()
        {
            id = "X004";
            type = SkillType.Passive0;
            mode = SkillMode.Internal;
            name = "商業従事";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.オール;
            comment = "資金生産を向上";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Adds [power, value] into divFrom.work.CalcX004 and returns null.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                DataSetDef.SetList2Val(divFrom.work.CalcX004, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]
                {
                    power,
                    value
                });
            }

            return null;
        }
    }
    //軍事従事
    [Serializable]
    [SkillClassSetup]
    public class Skill_X005 : SkillBase
    {
        /// <summary>
        /// Same pattern as X001; the target is CalcX005.
        /// </summary>
        public override void setInfo()
        {
            id = "X005";
            type = SkillType.Passive0;
            mode = SkillMode.Internal;
            name = "軍事従事";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.オール;
            comment = "獲得経験値を向上";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Adds [power, value] into divFrom.work.CalcX005 and returns null.
        /// </summary>
        public override List<string> execCalac()
        {

            if (execActive)
            {
                DataSetDef.SetList2Val(divFrom.work.CalcX005, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]
                {
                    power,
                    value
                });
            }

            return null;
        }
    }
    //医療従事
    [Serializable]
    [SkillClassSetup]
    public class Skill_X006 : SkillBase
    {
        /// <summary>
        /// Same pattern as X001; the target is CalcX006.
        /// </summary>
        public override void setInfo()
        {
            id = "X006";
            type = SkillType.Passive0;
            mode = SkillMode.Internal;
            name = "医療従事";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.オール;
            comment = "自然回復力を向上";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Adds [power, value] into divFrom.work.CalcX006 and returns null.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                DataSetDef.SetList2Val(divFrom.work.CalcX006, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]
                {
                    power,
                    value
                });
            }

            return null;
        }
    }

    //Y001
    [Serializable]
    [SkillClassSetup]
    public class Skill_Y001 : SkillBase
    {
        public override void setInfo()
        {
            //固有部分
            id = "Y001";
            // This is the only skill here with type Passive9 and timing ラウンド, and the only one
            // that returns a result list built by the battle executor.
            type = SkillType.Passive9;
            mode = SkillMode.Skill;
            name = "攻撃行動";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド;
            comment = "敵を攻撃する";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Restores saved fields. dat must be a SkillSaveData, or the cast throws
        /// InvalidCastException. The save data is decoded into a throwaway Skill_Y001, and only
        /// power, count, dominion and index are copied from it. id, name, type and the other
        /// metadata keep whatever setInfo assigned on this instance.
        /// </summary>
        public override void LoadSet(object dat)
        {
            SkillBase sav = new Skill_Y001();
            ((SkillSaveData)dat).SBStrToSkillBase(sav);

            //固有要素
            //属性
            power = sav.power;

            //共通要素
            //属性
            count = sav.count;
            // dominion and index are restored together with count, so an assist check or
            // calculator call that reads them after a load sees the saved values, not the -1 from
            // setInfo.
            dominion = sav.dominion;
            index = sav.index;
        }

        /// <summary>
        /// Returns the namespace-qualified runtime type name, "SkillConfig.Skill_Y001" for this
        /// class.
        /// </summary>
        public override string GetTypeName()
        {
            return this.GetType().FullName;
        }

        /// <summary>
        /// Returns whatever SkillExecAttack produces, or an empty list when execActive is false.
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> tmp = new List<string>();

            if (execActive)
            {
                GetBattleCalcObj(null);
                // Only the first opposing division, divTo[0], is attacked, and btlCalc.FlgJ031 is
                // forwarded as the last argument. The attack runs before the two reset lines
                // below, so it still sees any stored target values.
                tmp = btlExec.SkillExecAttack(divFrom, divTo[0], unitFrom, unitTo, btlCalc.FlgJ031);

                //処理終了で戻す
                divTo[0].work.targetBackUp = DataSetDef.NONINDEX;
                // changeTargetSkill is cleared together with targetBackUp, and both resets happen
                // only on the execActive path.
                divTo[0].work.changeTargetSkill = DataSetDef.NONINDEX;
            }

            return tmp;
        }
    }

    //Z001
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z001 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z001";
            // Z001 to Z006 share one body: they copy power into their own CalcZ slot and hand it
            // to SkillExecZ1. They differ in the boolean argument and in the metadata, which
            // SkillExecZ1 also receives through id, name and timing.
            type = SkillType.Passive2;
            mode = SkillMode.Assist;
            name = "開幕砲弾";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.開幕;
            comment = "開幕時、師団全体にダメージを与える。障壁結界で減算可能。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Runs once per activation: assistDiv must be above NONINDEX when called, and it is set
        /// back to NONINDEX whenever execActive is true, so a second call without a new assistDiv
        /// does nothing.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj(null);
                    // assistDiv is overwritten with the caster's own division location before the
                    // damage call, then cleared at the end of the block.
                    assistDiv = btlCalc.GetDivisionLocation(divFrom);
                    // The damage value is passed through CalcZ001[0] rather than power directly,
                    // so that slot holds the last power used after the call.
                    divFrom.work.CalcZ001[0] = power;
                    // Passes false, as Z003 and Z005 do; those are the three whose descriptions
                    // say 障壁結界 can reduce the damage. The empty string array is passed as the
                    // final argument.
                    btlCalc.SkillExecZ1(divFrom, index, timing, unitFrom, id, name, divFrom.work.CalcZ001[0], false, new string[0]);
                }
                // Cleared even when the check above failed, so an out-of-range assistDiv is also
                // normalized to NONINDEX.
                assistDiv = DataSetDef.NONINDEX;
            }

            return null;
        }
    }

    //Z002
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z002 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z002";
            type = SkillType.Passive2;
            mode = SkillMode.Assist;
            name = "開幕毒気";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.開幕;
            comment = "開幕時、師団全体にダメージを与える。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Same flow as Z001, but the flag passed to SkillExecZ1 is true and the value goes through
        /// CalcZ002.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj(null);
                    assistDiv = btlCalc.GetDivisionLocation(divFrom);
                    divFrom.work.CalcZ002[0] = power;
                    // true here, as for Z004 and Z006, whose descriptions mention no barrier
                    // reduction.
                    btlCalc.SkillExecZ1(divFrom, index, timing, unitFrom, id, name, divFrom.work.CalcZ002[0], true, new string[0]);
                }
                // Reset whenever execActive holds, whether or not the damage call ran.
                assistDiv = DataSetDef.NONINDEX;
            }

            return null;
        }
    }

    //Z003
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z003 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z003";
            type = SkillType.Passive2;
            mode = SkillMode.Assist;
            name = "術撃放射";
            power = 0;
            hierarchy = Hierarchy;
            // Timing is 継続 rather than 開幕, and the description speaks of a single target, yet the
            // call below matches Z001's apart from the CalcZ003 slot and the metadata passed in.
            timing = SkillTiming.継続;
            comment = "継続時、ターゲットにダメージを与える。障壁結界＆反射吸収で減算可能。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Same gate and reset as Z001. It runs SkillExecZ1 with false, using CalcZ003[0] as the
        /// value.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj(null);
                    assistDiv = btlCalc.GetDivisionLocation(divFrom);
                    divFrom.work.CalcZ003[0] = power;
                    btlCalc.SkillExecZ1(divFrom, index, timing, unitFrom, id, name, divFrom.work.CalcZ003[0], false, new string[0]);
                }
                // Clearing here means the next 継続 activation must set assistDiv again before this
                // runs.
                assistDiv = DataSetDef.NONINDEX;
            }

            return null;

        }
    }

    //Z004
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z004 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z004";
            type = SkillType.Passive2;
            mode = SkillMode.Assist;
            name = "毒気放射";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.継続;
            comment = "継続時、ターゲットにダメージを与える。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Same flow as Z002, with flag true and slot CalcZ004.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj(null);
                    assistDiv = btlCalc.GetDivisionLocation(divFrom);
                    divFrom.work.CalcZ004[0] = power;
                    btlCalc.SkillExecZ1(divFrom, index, timing, unitFrom, id, name, divFrom.work.CalcZ004[0], true, new string[0]);
                }
                // Reset on every execActive call.
                assistDiv = DataSetDef.NONINDEX;
            }

            return null;
        }
    }

    //Z005
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z005 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z005";
            type = SkillType.Passive2;
            mode = SkillMode.Assist;
            name = "大術撃陣";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.継続;
            comment = "継続時、師団全体にダメージを与える。障壁結界＆反射吸収で減算可能。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Calls SkillExecZ1 exactly like Z003. The description's whole-division area is not set
        /// here: only id and name in the call differ.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj(null);
                    assistDiv = btlCalc.GetDivisionLocation(divFrom);
                    divFrom.work.CalcZ005[0] = power;
                    btlCalc.SkillExecZ1(divFrom, index, timing, unitFrom, id, name, divFrom.work.CalcZ005[0], false, new string[0]);
                }
                // Reset on every execActive call.
                assistDiv = DataSetDef.NONINDEX;
            }

            return null;
        }
    }

    //Z006
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z006 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z006";
            type = SkillType.Passive2;
            mode = SkillMode.Assist;
            name = "大毒気陣";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.継続;
            comment = "継続時、師団全体にダメージを与える。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Same as Z004 apart from id, name and the CalcZ006 slot.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj(null);
                    assistDiv = btlCalc.GetDivisionLocation(divFrom);
                    divFrom.work.CalcZ006[0] = power;
                    btlCalc.SkillExecZ1(divFrom, index, timing, unitFrom, id, name, divFrom.work.CalcZ006[0], true, new string[0]);
                }
                // Reset on every execActive call.
                assistDiv = DataSetDef.NONINDEX;
            }

            return null;
        }
    }

    //Z007
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z007 : SkillBase
    {
        /// <summary>
        /// Z007 and Z008 do not call GetDivisionLocation, so CheckAssistSkillExec sees the
        /// assistDiv the caller set.
        /// </summary>
        public override void setInfo()
        {
            id = "Z007";
            type = SkillType.Passive1;
            mode = SkillMode.Assist;
            name = "砲撃結界";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.開幕;
            comment = "攻撃師団に【砲撃結界】を追加する。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Adds the barrier value into the leader of each qualifying division on the caster's own
        /// side.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj(null);
                    divFrom.work.CalcZ007[0] = power;

                    // The caster's side decides which list is walked: BTL_Player for a player
                    // caster, BTL_Enemy otherwise.
                    List<DataSet.DivisionData> syd = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int s = 0; s < syd.Count; s++)
                    {
                        // A division must be ENABLE and also pass CheckAssistSkillExec with this
                        // skill's dominion and the current assistDiv. Divisions failing either
                        // check get nothing.
                        if (syd[s].ENABLE && btlCalc.CheckAssistSkillExec(dominion, syd[s], assistDiv))
                        {
                            // Only the division's LEADER receives the [CalcZ007[0], value] pair in
                            // CalcE006, not each unit.
                            DataSetDef.SetList2Val(syd[s].LEADER.work.CalcE006, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]
                            {
                                divFrom.work.CalcZ007[0],
                                value
                            });
                        }
                    }
                }
                assistDiv = DataSetDef.NONINDEX;
            }

            return null;
        }
    }

    //Z008
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z008 : SkillBase
    {
        /// <summary>
        /// Same flow as Z007 with timing 継続, writing into the leader's CalcE002 instead of
        /// CalcE006.
        /// </summary>
        public override void setInfo()
        {
            id = "Z008";
            type = SkillType.Passive1;
            mode = SkillMode.Assist;
            name = "対術結界";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.継続;
            comment = "攻撃師団に【対術結界】を追加する。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Adds [CalcZ008[0], value] into each qualifying allied leader's CalcE002.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj(null);
                    divFrom.work.CalcZ008[0] = power;

                    // The caster's own side list is chosen by divFrom.PLAYER.
                    List<DataSet.DivisionData> syd = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int s = 0; s < syd.Count; s++)
                    {
                        if (syd[s].ENABLE && btlCalc.CheckAssistSkillExec(dominion, syd[s], assistDiv))
                        {
                            // Only the leader is written; other units in the division are
                            // untouched.
                            DataSetDef.SetList2Val(syd[s].LEADER.work.CalcE002, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]
                            {
                                divFrom.work.CalcZ008[0],
                                value
                            });
                        }
                    }
                }
                assistDiv = DataSetDef.NONINDEX;
            }

            return null;
        }
    }

    //Z009
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z009 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z009";
            type = SkillType.Passive2;
            mode = SkillMode.Assist;
            name = "全体治癒";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.継続;
            comment = "回復値を継続時に【全体治癒】として加算する。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Heals every living unit, in each qualifying allied division, whose tribe does not match
        /// "死".
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj(null);
                    divFrom.work.CalcZ009[0] = power;

                    List<DataSet.DivisionData> syd = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int s = 0; s < syd.Count; s++)
                    {
                        // Divisions are checked the same way as in Z007 before any unit is healed.
                        if (syd[s].ENABLE && btlCalc.CheckAssistSkillExec(dominion, syd[s], assistDiv))
                        {
                            //割振対象を取得
                            List<DataSet.UnitData> uitles = syd[s].GetAliveUnitData();
                            for (int ut = 0; ut < uitles.Count; ut++)
                            {
                                // The negated NTCompareStr means units matching "死" are skipped
                                // and every other living unit is healed.
                                if (!uitles[ut].tribe.NTCompareStr("死"))
                                {
                                    //割振り側を登録
                                    btlCalc.SkillHeeling(unitFrom, uitles[ut], divFrom.work.CalcZ009[0], name);
                                }
                            }
                        }
                    }
                }
                // Reset on every execActive call, so healing happens once per activation.
                assistDiv = DataSetDef.NONINDEX;
            }

            return null;
        }
    }

    //Z010
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z010 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z010";
            type = SkillType.Passive2;
            mode = SkillMode.Assist;
            name = "魔族医療";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.継続;
            comment = "回復値を継続時に【魔族医療】として加算する。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Same flow as Z009, but the tribe filter is the reverse kind: only matching units are
        /// healed.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj(null);
                    divFrom.work.CalcZ010[0] = power;

                    List<DataSet.DivisionData> syd = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int s = 0; s < syd.Count; s++)
                    {
                        if (syd[s].ENABLE && btlCalc.CheckAssistSkillExec(dominion, syd[s], assistDiv))
                        {
                            //割振対象を取得
                            List<DataSet.UnitData> uitles = syd[s].GetAliveUnitData();
                            for (int ut = 0; ut < uitles.Count; ut++)
                            {
                                // Heals only units for which NTCompareStr("魔", "死") is true. All
                                // other living units in the division are skipped.
                                if (uitles[ut].tribe.NTCompareStr("魔", "死"))
                                {
                                    //割振り側を登録
                                    btlCalc.SkillHeeling(unitFrom, uitles[ut], divFrom.work.CalcZ010[0], name);
                                }
                            }
                        }
                    }
                }
                // Reset on every execActive call.
                assistDiv = DataSetDef.NONINDEX;
            }

            return null;
        }
    }

    //Z011
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z011 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z011";
            type = SkillType.Passive2;
            mode = SkillMode.Assist;
            name = "平等治癒";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.継続;
            comment = "回復値を継続時に【平等治癒】として加算する。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Same as Z009 with no tribe filter: every living unit in each qualifying allied division
        /// is healed by CalcZ011[0].
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj(null);
                    divFrom.work.CalcZ011[0] = power;

                    List<DataSet.DivisionData> syd = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int s = 0; s < syd.Count; s++)
                    {
                        if (syd[s].ENABLE && btlCalc.CheckAssistSkillExec(dominion, syd[s], assistDiv))
                        {
                            //割振対象を取得
                            List<DataSet.UnitData> uitles = syd[s].GetAliveUnitData();
                            // GetAliveUnitData is called per division, so an empty division simply
                            // yields no heals.
                            for (int ut = 0; ut < uitles.Count; ut++)
                            {
                                //割振り側を登録
                                btlCalc.SkillHeeling(unitFrom, uitles[ut], divFrom.work.CalcZ011[0], name);
                            }
                        }
                    }
                }
                // Reset on every execActive call.
                assistDiv = DataSetDef.NONINDEX;
            }

            return null;
        }
    }

    //Z012 [攻撃]
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z012 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z012";
            type = SkillType.Passive1;
            mode = SkillMode.Assist;
            name = "特攻防御";
            power = 0;
            hierarchy = Hierarchy;
            // Timing is 計算. The value given is power plus the root of divFrom.WISALIVE, clamped,
            // and it goes to each living unit rather than to leaders.
            timing = SkillTiming.計算;
            comment = "(スキル値＋√支援師団知力合計※上限25)を【特攻防御】として攻撃師団全員に付与する。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Computes one value and adds it, with value, into CalcJ010 of every living unit in each
        /// qualifying allied division.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj(null);
                    divFrom.work.CalcZ012[0] = power;

                    //知力合計にする
                    var sqr = (DOUBLE)divFrom.WISALIVE;
                    // The root is truncated by the int cast. For example, power 3 and WISALIVE 50
                    // give 3 + 7 = 10, because the root of 50 is about 7.07.
                    int powr = divFrom.work.CalcZ012[0] + (int)sqr.Sqrt;
                    // The clamp applies to the sum, not just the root. With the cap of 25 from the
                    // description, power 20 and WISALIVE 49 give 27, which is cut to 25. It is
                    // computed once, so every receiving unit gets the same value.
                    powr = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, powr));

                    //ここで、味方全員に対して処理する
                    List<DataSet.DivisionData> syd = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    // Same side selection and per-division check as Z007.
                    for (int s = 0; s < syd.Count; s++)
                    {
                        if (syd[s].ENABLE && btlCalc.CheckAssistSkillExec(dominion, syd[s], assistDiv))
                        {
                            // Debug logs record the division, then each unit's CalcJ010[0] before
                            // and after, to trace the addition.
                            CDebug.Logx(CDEnum.SKILL, "Skill_Z012 " + syd[s].unique + " pow = " + powr);

                            //割振対象を取得
                            List<DataSet.UnitData> uitles = syd[s].GetAliveUnitData();
                            for (int ut = 0; ut < uitles.Count; ut++)
                            {
                                //割振り側を登録
                                CDebug.Logx(CDEnum.SKILL, "Skill_Z012 " + uitles[ut].unique +
                                    " 前 CalcJ010[0] = " + uitles[ut].work.CalcJ010[0]);

                                // Each unit's own work.CalcJ010 receives [powr, value] in 加算 mode.
                                DataSetDef.SetList2Val(uitles[ut].work.CalcJ010, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]
                                {
                                    powr,
                                    value
                                });

                                CDebug.Logx(CDEnum.SKILL, "Skill_Z012 " + uitles[ut].unique +
                                    " 後 CalcJ010[0] = " + uitles[ut].work.CalcJ010[0]);
                            }
                        }
                    }
                }
                // Reset on every execActive call.
                assistDiv = DataSetDef.NONINDEX;
            }

            return null;
        }
    }

    //Z013 [守備]
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z013 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z013";
            type = SkillType.Passive1;
            mode = SkillMode.Assist;
            name = "パリング";
            power = 0;
            hierarchy = Hierarchy;
            // Identical to Z012 apart from the CalcZ013 slot, the CalcJ011_ target and the absence
            // of debug logging.
            timing = SkillTiming.計算;
            comment = "(スキル値＋√支援師団知力合計※上限25)を【パリング】として攻撃師団全員に付与する。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Computes the clamped power plus root of WISALIVE and adds it into CalcJ011_ of every
        /// living unit in each qualifying allied division.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj(null);
                    divFrom.work.CalcZ013[0] = power;

                    //知力合計にする
                    var sqr = (DOUBLE)divFrom.WISALIVE;
                    // Truncated root of the caster's WISALIVE, added to power, as in Z012.
                    int powr = divFrom.work.CalcZ013[0] + (int)sqr.Sqrt;
                    // The clamp bounds come from MIN_ and MAX_BATTLESKILLWORK_Z_TOTAL, shared with
                    // Z012.
                    powr = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, powr));

                    //ここで、味方全員に対して処理する
                    List<DataSet.DivisionData> syd = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int s = 0; s < syd.Count; s++)
                    {
                        if (syd[s].ENABLE && btlCalc.CheckAssistSkillExec(dominion, syd[s], assistDiv))
                        {
                            //割振対象を取得
                            List<DataSet.UnitData> uitles = syd[s].GetAliveUnitData();
                            for (int ut = 0; ut < uitles.Count; ut++)
                            {
                                //割振り側を登録
                                DataSetDef.SetList2Val(uitles[ut].work.CalcJ011_, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]
                                {
                                    powr,
                                    value
                                });
                            }
                        }
                    }
                }
                // Reset on every execActive call, whether or not any division qualified.
                assistDiv = DataSetDef.NONINDEX;
            }

            return null;
        }
    }
}
