/*
 * Defines the skill classes registered through SkillClassSetup; each one derives from SkillBase,
 * fills fixed metadata in setInfo, and applies its effect in execCalac only while execActive is
 * true. The effects fall into a few groups. Weakening skills hand work to btlCalc. Counter skills
 * feed power and value into Calc lists on the work object of the holder's unit, the holder's
 * division, or an opposing division. Title and item skills add power straight to a status block.
 * The TCS skills resolve targets and change each target unit's BattleDamages. Some execCalac
 * overrides return null and others return a list, so callers must handle both.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DataSet;

namespace SkillConfig
{
    /// <summary>
    /// N100  陸生弱体
    /// 全　パッシブ
    /// 種族属性 陸 を持つ敵の各能力値をスキル値分弱体する。（所持者が生存している限り）
    /// </summary>
    [Serializable()]
    [SkillClassSetup]
    public class Skill_N100 : SkillBase
    {
        /// <summary>
        /// Fills the fixed metadata. power, dominion and index are left at 0, -1 and -1, and
        /// execCalac reads power, so it sees 0 unless power is changed after setInfo. count is
        /// MAXCOUNT here, as in most classes below; only P001, P002 and P010 use 1.
        /// </summary>
        public override void setInfo()
        {
            id = "N100";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "陸生弱体";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.オール;
            comment = "種族属性「陸」を持つ敵の各能力値をスキル値分弱体する。（所持者が生存している限り）";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            var reslog = new List<string>();

            // Every execCalac here is gated on execActive; when it is false nothing is written and
            // the method returns its default, here an empty list.
            if (execActive == true)
            {
                // btlCalc is read on the following lines, so this call has to come first.
                GetBattleCalcObj();
                // Looks up where the holder's division sits; a result not above NONINDEX means no
                // position, and the guard below stops it from being used as an index into divTo.
                int divpos = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
                if(divpos > DataSetDef.NONINDEX)
                {
                    // Hands the weakening to btlCalc for the division found at that position in
                    // divTo, with the holder as source, the tribe string STR_TRIBE[7] as filter,
                    // and power and value as strength.
                    btlCalc.SkillExecN1(this.divTo[divpos], this.unitFrom, DataSetDef.STR_TRIBE[7], this.power, this.value);
                }
            }
            // No log lines are added, so callers always get an empty list from this skill.
            return reslog;
        }
    }

    /// <summary>
    /// N101  軍団弱体
    /// 全　パッシブ
    /// 敵レギオンユニットの能力値を弱化する。（所持者が生存している限り）
    /// </summary>
    [Serializable()]
    [SkillClassSetup]
    public class Skill_N101 : SkillBase
    {
        public override void setInfo()
        {
            id = "N101";
            type = SkillType.LegionPassive0;
            mode = SkillMode.Skill;
            name = "軍団弱体";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.オール;
            comment = "敵レギオンユニットの能力値を弱化する。（所持者が生存している限り）";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            var reslog = new List<string>();

            if (execActive == true)
            {
                GetBattleCalcObj();
                // Picks the first battle-division slot of the opposing side: a holder whose
                // division has PLAYER true starts at MIN_BATTLECALC_BATTLEDIVISION_ENEMY, any
                // other at MIN_BATTLECALC_BATTLEDIVISION_PLAYER.
                int pos =
                    (divFrom.PLAYER == true) ? DataSetDef.MIN_BATTLECALC_BATTLEDIVISION_ENEMY : DataSetDef.MIN_BATTLECALC_BATTLEDIVISION_PLAYER;
                // Visits BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE consecutive slots from pos. For
                // example, with a count of 3 and pos 10, slots 10, 11 and 12 are checked.
                for (int n = 0; n < DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE; n++)
                {
                    // Empty slots are null and are skipped, so a side with fewer divisions than
                    // slots is handled without error.
                    if (btlCalc.battleDivision[pos + n] != null)
                    {
                        // Unlike N100, passes DataSetDef.NULL instead of a tribe string, so no
                        // tribe filter is supplied and every division found on that side is
                        // processed.
                        btlCalc.SkillExecN1L(btlCalc.battleDivision[pos + n], this.unitFrom, DataSetDef.NULL, this.power, this.value);
                    }
                }
            }
            return reslog;
        }
    }

    /// <summary>
    /// O001  戦術妨害
    /// 全　パッシブ
    /// 敵軍師団の戦術スキルのフォース消費量が、スキル性能値の数だけ増加される。（0～500）
    /// </summary>
    [Serializable()]
    [SkillClassSetup]
    public class Skill_O001 : SkillBase
    {
        /// <summary>
        /// Timing is 無し, unlike the オール weakening skills above; the effect is only stored for later
        /// use, not applied to stats here.
        /// </summary>
        public override void setInfo()
        {
            id = "O001";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "戦術妨害";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.無し;
            comment = "敵軍師団の戦術スキルのフォース消費量が、スキル性能値の数だけ増加される。（0～500）";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                // Writes into the work of divTo[0], the first entry of divTo, rather than the
                // holder's own division, passing the pair {power, value} with the 加算 setting.
                DataSetDef.SetList2Val(divTo[0].work.CalcO001, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            // Returns null rather than a list, as the other counter-style skills do.
            return null;
        }
    }

    /// <summary>
    /// O002  戦術補助
    /// 全　パッシブ
    /// 自軍師団の戦術スキルのフォース消費量が、スキル性能値の数だけ軽減される。（0～500）
    /// </summary>
    [Serializable()]
    [SkillClassSetup]
    public class Skill_O002 : SkillBase
    {
        public override void setInfo()
        {
            id = "O002";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "戦術補助";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.無し;
            comment = "自軍師団の戦術スキルのフォース消費量が、スキル性能値の数だけ軽減される。（0～500）";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                // Counterpart to O001: the same call shape, but the pair goes into the holder's
                // own division work (divFrom) under CalcO002.
                DataSetDef.SetList2Val(divFrom.work.CalcO002, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }

    /// <summary>
    /// O003  戦術障壁
    /// 全　パッシブ
    /// 自分への戦術スキルの被害を軽減する。（スキル性能値％分カット）
    /// </summary>
    [Serializable()]
    [SkillClassSetup]
    public class Skill_O003 : SkillBase
    {
        public override void setInfo()
        {
            id = "O003";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "戦術障壁";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.無し;
            comment = "自分への戦術スキルの被害を軽減する。（スキル性能値％分カット）戦術結界との累積は可能";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                // Stored on the holder unit's own work, not on a division. The TCS skills call
                // btlCalc.CalcO003004 on each target division before computing damage or recovery,
                // so values stored here are in place by then.
                DataSetDef.SetList2Val(unitFrom.work.CalcO003, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }

    /// <summary>
    /// O004  戦術結界
    /// 全　パッシブ
    /// 所属する師団への戦術スキルの被害を軽減する。（スキル性能値％分カット）
    /// </summary>
    [Serializable()]
    [SkillClassSetup]
    public class Skill_O004 : SkillBase
    {
        public override void setInfo()
        {
            id = "O004";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "戦術結界";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.無し;
            comment = "所属する師団への戦術スキルの被害を軽減する。（スキル性能値％分カット）戦術障壁との累積は可能";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                // Also stored on the holder unit's work (unitFrom), in CalcO004 beside the
                // CalcO003 list that O003 fills.
                DataSetDef.SetList2Val(unitFrom.work.CalcO004, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }

    // UNIT系パッシブスキル
    [Serializable()]
    [SkillClassSetup()]
    public class Skill_P001 : SkillBase
    {
        /// <summary>
        /// count is 1 and timing is 初期, so this skill is set up for a single use at the initial
        /// phase.
        /// </summary>
        public override void setInfo()
        {
            id = "P001";
            type = SkillType.InitPassive;
            mode = SkillMode.Skill;
            name = "行動増加";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.初期;
            comment = "戦闘ラウンド数を、スキル性能値分増加させる。ラウンドの最大値は10";
            count = 1;
            dominion = -1;
            index = -1; 
        }

        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                // Adds raw power, not value, to slot 0 of CalcP001. For example, two holders with
                // power 2 and 3 add 5 to the slot. This method only adds and applies no bound of
                // its own.
                this.unitFrom.work.CalcP001[0] += power;
            }
            return null;
        }
    }
    /// <summary>
    /// Same shape as P001, but its power goes into CalcP002.
    /// </summary>
    [Serializable()]
    [SkillClassSetup()]
    public class Skill_P002 : SkillBase
    {
        public override void setInfo()
        {
            id = "P002";
            type = SkillType.InitPassive;
            mode = SkillMode.Skill;
            name = "行動阻害";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.初期;
            comment = "戦闘ラウンド数を、スキル性能値分減少させる。ラウンドの最低値は1";
            count = 1;
            dominion = -1;
            index = -1;
         }

        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                // Adds power to slot 0 of CalcP002, the list kept separate from CalcP001, so an
                // increase and a decrease are stored apart.
                this.unitFrom.work.CalcP002[0] += power;
            }
            return null;
        }
    }

    /// <summary>
    /// 挑発行為
    /// </summary>
    [Serializable()]
    [SkillClassSetup()]
    public class Skill_P010 : SkillBase
    {
        public override void setInfo()
        {
            id = "P010";
            type = SkillType.InitPassive;
            mode = SkillMode.Skill;
            name = "挑発行為";
            power = 0;
            hierarchy = Hierarchy;
            // Timing is 計算, unlike the 初期 timing of P001, P002, Q001 and Q002.
            timing = SkillTiming.計算;
            comment = "ターゲットしている敵の専守防衛を無効化する。能動的なターゲットのみ有効。振替によるターゲットの変更では発動しない";
            count = 1;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                // A missing holder ends the method before any work list is touched.
                if (this.unitFrom == null)
                {
                    return null;
                }
                else
                {
                    // Passes the fixed pair {1, 0} whatever power is, so the stored amount does
                    // not depend on the skill's strength.
                    DataSetDef.SetList2Val(unitFrom.work.CalcP010, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { 1, 0 });
                }
            }
            return null;
        }
    }

    /// <summary>
    /// 奇襲戦法
    /// 味方全員のスキル値合計÷奇襲戦法最大所持数
    /// 敵にはそのターンの最初の行動した隊列を変更する
    /// </summary>
    [Serializable()]
    [SkillClassSetup()]
    public class Skill_Q001 : SkillBase
    {
        /// <summary>
        /// count is MAXCOUNT with timing 初期, so several holders can each contribute at the initial
        /// phase.
        /// </summary>
        public override void setInfo()
        {
            id = "Q001";
            type = SkillType.InitPassive;
            mode = SkillMode.Skill;
            name = "奇襲戦法";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.初期;
            comment = "味方全員の奇襲戦法スキル値の合計÷１０の隊列ずらしを敵に発生させる。（戦闘終了時にＳＬＧデータを戻す際には、元の隊列に戻す）";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                // btlCalc is used for the position lookup and for the BTL_Enemy and BTL_Player
                // lists below.
                GetBattleCalcObj();
                // Finds the holder division's position with the extra true argument; that same
                // position is then used to index the opposing side's list.
                int divpos = btlCalc.GetDivisionLocation(divFrom, true);
                // Logs before the position check, so unitFrom and divFrom are dereferenced even
                // when divpos turns out not to be usable.
                Utility.CDebug.Logx
                    (Utility.CDEnum.SKILL, "Q001：奇襲戦法    " + unitFrom.unique + "    divpos = " + divpos + 
                     "    dominion = " + divFrom.dominion + "    power = " + power);
                // A position not above NONINDEX skips the write, so BTL_Enemy and BTL_Player are
                // never indexed with it.
                if (divpos > DataSetDef.NONINDEX)
                {
                    // The division at the same position on the other side receives the pair. A
                    // holder with dominion DOMINION_PLAYER writes into
                    // BTL_Enemy[divpos].work.CalcQ001 and any other into BTL_Player[divpos]; a
                    // player division at position 2 writes into BTL_Enemy[2].
                    DataSetDef.SetList2Val(
                        (divFrom.dominion == DataSetDef.DOMINION_PLAYER) ? 
                            btlCalc.BTL_Enemy[divpos].work.CalcQ001 : btlCalc.BTL_Player[divpos].work.CalcQ001,
                        2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                }
            }
            return null;
        }
    }

    /// <summary>
    /// 奇襲警戒
    /// 味方全員のスキル値合計÷奇襲戦法最大所持数を差し引く
    /// 奇襲戦法のスキルを抑制できる
    /// </summary>
    [Serializable()]
    [SkillClassSetup()]
    public class Skill_Q002 : SkillBase
    {
        public override void setInfo()
        {
            id = "Q002";
            type = SkillType.InitPassive;
            mode = SkillMode.Skill;
            name = "奇襲警戒";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.初期;
            comment = "敵から受けた奇襲戦法のスキル達成値を、奇襲警戒の性能値だけ差し引く";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                // Logs the holder's unique and power; no position lookup is needed because the
                // target is the holder's own division.
                Utility.CDebug.Logx
                    (Utility.CDEnum.SKILL, "Q002：奇襲警戒    " + unitFrom.unique + "    power = " + power);
                // Stored in the holder's own division under CalcQ002. A division's CalcQ001 is
                // filled by Q001 holders from the other side, and its CalcQ002 by its own holders.
                DataSetDef.SetList2Val(divFrom.work.CalcQ002, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }

    // 戦術スキル
    /// <summary>
    /// R001:エリート
    /// 戦闘終了時の取得経験値が二倍になる
    /// </summary>
    [Serializable()]
    [SkillClassSetup]
    public class Skill_R001 : SkillBase
    {
        /// <summary>
        /// Timing is 報酬, the same as R002 to R006.
        /// </summary>
        public override void setInfo()
        {
            id = "R001";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "エリート";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.報酬;
            comment = "戦闘終了時の取得経験値が２倍になる。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            var reslog = new List<string>();

            // The method writes nothing to any work list and returns a new empty list whether
            // execActive is true or false.
            if (execActive == true)
            {
            }
            return reslog;
        }
    }

    /// <summary>
    /// R002:サボリ癖
    /// 戦闘終了時の取得経験値と支払報酬量が半減する
    /// </summary>
    [Serializable()]
    [SkillClassSetup]
    public class Skill_R002 : SkillBase
    {
        public override void setInfo()
        {
            id = "R002";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "サボリ癖";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.報酬;
            comment = "戦闘終了時の取得経験値と支払報酬量が半減する。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            var reslog = new List<string>();

            // As with R001, no work list is written and an empty list is returned either way.
            if (execActive == true)
            {
            }
            return reslog;
        }
    }

    /// <summary>
    /// R003:トレハン
    /// スキル値分だけ敵を撃破した時のドロップレートが上がる
    /// </summary>
    [Serializable()]
    [SkillClassSetup]
    public class Skill_R003 : SkillBase
    {
        public override void setInfo()
        {
            id = "R003";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "トレハン";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.報酬;
            comment = "敵を撃破した際の、獲得ドロップレートがスキル性能値分だけボーナスがかかる。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            // Besides execActive, the holder must still be alive; a dead holder contributes
            // nothing to CalcR003.
            if (execActive == true && unitFrom.DEATH == false)
            {
                DataSetDef.SetList2Val(divFrom.work.CalcR003, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }

    /// <summary>
    /// R004:撃破金運
    /// スキル値分だけ敵を撃破した時に、通常のレートの他に追加で素材を落とすスキル
    /// </summary>
    [Serializable()]
    [SkillClassSetup]
    public class Skill_R004 : SkillBase
    {
        public override void setInfo()
        {
            id = "R004";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "撃破金運";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.報酬;
            comment = "敵を撃破した際に、追加でスキル値と同レベルの素材を落とすようになる。複数所持していても加算されず、所持数分のドロップ判定処理を行う。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                // A power of 0 returns at once, because power - 1 below would be -1 and is not a
                // valid index.
                if (power == 0)
                {
                    return null;
                }
                else if(unitFrom.DEATH == false && power >= 1 && power <= DataSetDef.COUNT_BATTLESKILLWORK_R004)
                {
                    // Counts holders per power level, not a sum: power 3 increments CalcR004[2],
                    // and two living holders with power 3 raise it by 2. Dead holders and powers
                    // above COUNT_BATTLESKILLWORK_R004 or below 1 are ignored.
                    divFrom.work.CalcR004[power-1]++;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// R005:資源工面
    /// 支払い報酬軽減
    /// </summary>
    [Serializable()]
    [SkillClassSetup]
    public class Skill_R005 : SkillBase
    {
        public override void setInfo()
        {
            id = "R005";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "資源工面";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.報酬;
            comment = "戦闘終了後の各ユニットに支払う報酬量をスキル％分軽減する。（最大で75％）";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            // Only living holders add their pair to the division's CalcR005, the same alive rule
            // R003 uses.
            if (execActive == true && unitFrom.DEATH == false)
            {
                DataSetDef.SetList2Val(divFrom.work.CalcR005, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }

    /// <summary>
    /// R006:勇猛果敢
    /// 戦闘終了時士気増加量増加
    /// </summary>
    [Serializable()]
    [SkillClassSetup]
    public class Skill_R006 : SkillBase
    {
        public override void setInfo()
        {
            id = "R006";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "勇猛果敢";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.報酬;
            comment = "戦闘完勝時の士気値増加量が＋１0上昇する。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            var reslog = new List<string>();

            // As with R001, no work list is written and an empty list is returned either way.
            if (execActive == true)
            {
            }
            return reslog;
        }
    }

    ////////////////////////
    // 称号・副官スキル
    [Serializable()]
    [SkillClassSetup]
    public class Skill_S001 : SkillBase
    {
        public override void setInfo()
        {
            id = "S001";
            type = SkillType.Passive0;
            // mode is Title after setInfo, so execCalac below takes the Item branch only if mode
            // is changed to Item afterwards.
            mode = SkillMode.Title;
            name = "攻撃増減";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.オール;
            comment = "称号/装備による攻撃値の増減を行う。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                // Item mode adds to itemStatus and any other mode to status, so equipment and
                // title changes to pow are kept in separate totals.
                if (mode == SkillMode.Item) 
                {
                    unitFrom.work.itemStatus.pow += this.power;
                }
                else
                {
                    // power can lower the value as well as raise it: a power of -5 lowers
                    // status.pow by 5, and 5 raises it by 5.
                    unitFrom.work.status.pow += this.power;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Same pattern as S001, applied to def.
    /// </summary>
    [Serializable()]
    [SkillClassSetup]
    public class Skill_S002 : SkillBase
    {
        public override void setInfo()
        {
            id = "S002";
            type = SkillType.Passive0;
            mode = SkillMode.Title;
            name = "防御増減";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.オール;
            comment = "称号/装備による防御値の増減を行う。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                // Item mode changes itemStatus.def; any other mode, including Title, changes
                // status.def.
                if (mode == SkillMode.Item)
                {
                    unitFrom.work.itemStatus.def += this.power;
                }
                else
                {
                    unitFrom.work.status.def += this.power;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Same pattern as S001, applied to spd.
    /// </summary>
    [Serializable()]
    [SkillClassSetup]
    public class Skill_S003 : SkillBase
    {
        public override void setInfo()
        {
            id = "S003";
            type = SkillType.Passive0;
            mode = SkillMode.Title;
            name = "速度増減";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.オール;
            comment = "称号/装備による速度値の増減を行う。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                // Item mode changes itemStatus.spd; any other mode changes status.spd.
                if (mode == SkillMode.Item)
                {
                    unitFrom.work.itemStatus.spd += this.power;
                }
                else
                {
                    unitFrom.work.status.spd += this.power;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Same pattern as S001, applied to wis.
    /// </summary>
    [Serializable()]
    [SkillClassSetup]
    public class Skill_S004 : SkillBase
    {
        public override void setInfo()
        {
            id = "S004";
            type = SkillType.Passive0;
            mode = SkillMode.Title;
            name = "知力増減";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.オール;
            comment = "称号/装備による知力値の増減を行う。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                // Item mode changes itemStatus.wis; any other mode changes status.wis.
                if (mode == SkillMode.Item)
                {
                    unitFrom.work.itemStatus.wis += this.power;
                }
                else
                {
                    unitFrom.work.status.wis += this.power;
                }
            }
            return null;
        }
    }

    ////////////////////////
    // 移動スキル
    [Serializable()]
    [SkillClassSetup]
    public class Skill_T001 : SkillBase
    {
        public override void setInfo()
        {
            id = "T001";
            type = SkillType.Passive0;
            // mode is Map, unlike the Skill and Title skills above; only the holder's division
            // work is touched.
            mode = SkillMode.Map;
            name = "瞬間移動";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.オール;
            comment = "師団のスキル合計値で移動タイプを決定する。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                // Feeds the holder division's CalcT001. T002 to T004 each use their own list on
                // the same work object, so a division's four movement totals sit side by side.
                DataSetDef.SetList2Val(divFrom.work.CalcT001, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }
    /// <summary>
    /// Same shape as T001, feeding CalcT002.
    /// </summary>
    [Serializable()]
    [SkillClassSetup]
    public class Skill_T002 : SkillBase
    {
        public override void setInfo()
        {
            id = "T002";
            type = SkillType.Passive0;
            mode = SkillMode.Map;
            name = "空路移動";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.オール;
            comment = "師団のスキル合計値で移動タイプを決定する。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                // Adds the pair {power, value} to the holder division's CalcT002.
                DataSetDef.SetList2Val(divFrom.work.CalcT002, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }
    /// <summary>
    /// Same shape as T001, feeding CalcT003.
    /// </summary>
    [Serializable()]
    [SkillClassSetup]
    public class Skill_T003 : SkillBase
    {
        public override void setInfo()
        {
            id = "T003";
            type = SkillType.Passive0;
            mode = SkillMode.Map;
            name = "海路移動";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.オール;
            comment = "師団のスキル合計値で移動タイプを決定する。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                // Adds the pair {power, value} to the holder division's CalcT003.
                DataSetDef.SetList2Val(divFrom.work.CalcT003, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }
    /// <summary>
    /// Same shape as T001, feeding CalcT004.
    /// </summary>
    [Serializable()]
    [SkillClassSetup]
    public class Skill_T004 : SkillBase
    {
        public override void setInfo()
        {
            id = "T004";
            type = SkillType.Passive0;
            mode = SkillMode.Map;
            name = "陸路移動";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.オール;
            comment = "師団のスキル合計値で移動タイプを決定する。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                // Adds the pair {power, value} to the holder division's CalcT004.
                DataSetDef.SetList2Val(divFrom.work.CalcT004, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
    }

    ////////////////////////
    // 戦術スキル T系
    [Serializable()]
    [SkillClassSetup()]
    public class Skill_TCS000 : SkillBase
    {
        public override void setInfo()
        {
            id = "TCS000";
            // Active0 with timing チャージ後即発動, unlike the passive skills above; power is the base
            // amount passed to GetTacticsDamage below.
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.チャージ後即発動;
            comment = "対象にダメージを与える。【単体】でターゲットに、【一列】でターゲットを含む一列、【全体】で師団全員。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            var reslog = new List<string>();

            if (execActive == true)
            {
                Utility.CDebug.Logx(Utility.CDEnum.SKILL, "<b>" + this.name + " ID=" + this.id + " pow=" + this.power + " target=" + this.target +"</b>");
                // btlCalc must be fetched before Set2Target on the next lines, which records the
                // holder side's current target before SetSelectTarget reads it.
                GetBattleCalcObj();
                // BattlePhasePlayer1_AA06_攻撃開始処理_N001_ターゲット決定
                btlCalc.Set2Target
                    (
                      (divFrom.DOMINIONS == DataSetDef.DOMINION_PLAYER) ?
                      DataSetDef.ENUM_BATTLE_SIDE.PLAYER : DataSetDef.ENUM_BATTLE_SIDE.ENEMY,
                      btlCalc.GetDivisionLocation(divFrom)
                    );
                // Builds the list of target selections from the holder's side list, the opposing
                // list, the target string, the holder division's position, the holder unit's
                // position from this.index, and the Player2EnemyTarget or Enemy2PlayerTarget pair
                // that Set2Target just set; the heal skill's log shows that pair as 組 and 番.
                List<BattleSelectTarget> bst = divFrom.SetSelectTarget(
                        (divFrom.dominion == DataSetDef.DOMINION_PLAYER) ? btlCalc.BTL_Player : btlCalc.BTL_Enemy,
                        (divFrom.dominion == DataSetDef.DOMINION_PLAYER) ? btlCalc.BTL_Enemy : btlCalc.BTL_Player,
                        this.target,
                        btlCalc.GetDivisionLocation(divFrom),
                        divFrom.GetUnitLocation(this.index),
                        (divFrom.dominion == DataSetDef.DOMINION_PLAYER) ?
                            btlCalc.Player2EnemyTarget[0] : btlCalc.Enemy2PlayerTarget[0],
                        (divFrom.dominion == DataSetDef.DOMINION_PLAYER) ?
                            btlCalc.Player2EnemyTarget[1] : btlCalc.Enemy2PlayerTarget[1],
                        this.timing
                        );
                // The same side-dependent pair of lists is chosen again, so GetTargetUnitData
                // receives the holder's lists in a fixed from/opposing order.
                List<DivisionData> target_division_data_from;
                List<DivisionData> target_division_data_op;
                if (divFrom.dominion == DataSetDef.DOMINION_PLAYER)
                {
                    target_division_data_from = btlCalc.BTL_Player;
                    target_division_data_op = btlCalc.BTL_Enemy;
                }
                else
                {
                    target_division_data_from = btlCalc.BTL_Enemy;
                    target_division_data_op = btlCalc.BTL_Player;
                }
                // Logs how many target divisions were selected; zero entries means the loop below
                // makes no change.
                Utility.CDebug.Logx(Utility.CDEnum.SKILL, "戦術攻撃-目標師団数：" + bst.Count);
                for (int n = 0; n < bst.Count; n++)
                {
                    // ターゲットリスト取得
                    List<UnitData> udf;//自軍守備エリア
                    DivisionData syndf;//自軍守備師団データ
                    // Resolves one selection into the units to hit and, through the out parameter,
                    // the division they belong to.
                    udf = bst[n].GetTargetUnitData(
                        target_division_data_from,
                        target_division_data_op,
                        out syndf);
                    // Skips the selection when no units came back, the division is null, or its
                    // index is NONINDEX; nothing is recorded or damaged for it.
                    if (udf.Count > 0 && syndf != null && syndf.index != DataSetDef.NONINDEX)
                    {
                        // Records the struck division's position in btlCalc.targetDivision. Each
                        // accepted selection adds one entry, even when two selections resolve to
                        // the same division.
                        btlCalc.targetDivision.Add
                            (
                              btlCalc.GetDivisionLocation(syndf)
                            );

                        // Runs on the target division before any damage is computed in the loop
                        // below.
                        btlCalc.CalcO003004(syndf);
                        Utility.CDebug.Logx(Utility.CDEnum.SKILL, "udf.Count=" + udf.Count);

                        for (int i = 0; i < udf.Count; i++)
                        {
                            // Dead units are passed over, so their BattleDamages is left
                            // unchanged.
                            if (udf[i].DEATH == false)
                            {
                                // Adds to the running total rather than replacing it. For example,
                                // a unit already at 40 that takes 25 ends at 65, and a unit
                                // reached by two selections is hit twice.
                                udf[i].work.BattleDamages += btlCalc.GetTacticsDamage
                                                (
                                                    unitFrom,
                                                    syndf,
                                                    udf[i],
                                                    attribute,
                                                    power
                                                    );
                                Utility.CDebug.Logx(Utility.CDEnum.SKILL, 
                                    "攻撃-師団内位置：" + udf[i].location +
                                    " 名称：" + udf[i].unique + " ダメージ：" + udf[i].work.BattleDamages);
                            }
                        }
                    }
                }
                // Builds the single log entry returned to the caller, either 陣営 or an empty
                // string.
                string ts = "";
                // IndexOf returns -1 when 陣営 is absent and 0 when the target starts with it, so
                // only a target holding 陣営 after its first character produces the entry. For
                // example, 全陣営 gives 1 and adds 陣営.
                if(target.IndexOf("陣営") > 0)
                {
                    ts = "陣営";
                }
                // When active, the returned list always holds exactly one entry; when inactive it
                // is empty.
                reslog.Add(ts);
            }
            return reslog;
        }
    }

    [Serializable()]
    [SkillClassSetup()]
    public class Skill_TCS010 : SkillBase
    {
        public override void setInfo()
        {
            id = "TCS010";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "回復";
            power = 0;
            hierarchy = Hierarchy;
            // Same timing as TCS000; power here is the base amount passed to GetTacticsRecovery.
            timing = SkillTiming.チャージ後即発動;
            comment = "対象を回復する。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override List<string> execCalac()
        {
            var reslog = new List<string>();

            if (execActive == true)
            {
                // Logs whether a holder is set before any member of unitFrom is read.
                if (this.unitFrom != null)
                    Utility.CDebug.Logx(Utility.CDEnum.SKILL, "TCS010    unitFrom = " + this.unitFrom.unique);
                else
                    Utility.CDebug.Logx(Utility.CDEnum.SKILL, "TCS010    unitFrom = null");
                // btlCalc is needed by the Set2Target call that follows, which here passes an
                // extra true argument.
                GetBattleCalcObj();
                // BattlePhasePlayer1_AA06_攻撃開始処理_N001_ターゲット決定
                btlCalc.Set2Target
                    (
                      (divFrom.DOMINIONS == 1) ?
                      DataSetDef.ENUM_BATTLE_SIDE.PLAYER : DataSetDef.ENUM_BATTLE_SIDE.ENEMY,
                      btlCalc.GetDivisionLocation(divFrom), true
                    );
                // Logs the holder's BTL_Position together with the coordinates SetSelectTarget
                // will read below.
                if (divFrom.dominion == DataSetDef.DOMINION_PLAYER)
                {
                    Utility.CDebug.Logx(Utility.CDEnum.SKILL, "自軍回復[" + btlCalc.BTL_Position(this.unitFrom) +
"]-セットターゲット(※敵軍目標参照)【" +
btlCalc.Enemy2PlayerTarget[0] + "組" + btlCalc.Enemy2PlayerTarget[1] + "番】");
                }
                else
                {
                    Utility.CDebug.Logx(Utility.CDEnum.SKILL, "敵軍回復[" + btlCalc.BTL_Position(this.unitFrom) +
"]-セットターゲット(※自軍目標参照)【" +
btlCalc.Player2EnemyTarget[0] + "組" + btlCalc.Player2EnemyTarget[1] + "番】");
                }
                // Same call as in TCS000, except the coordinates are taken from the other pair: a
                // player holder passes Enemy2PlayerTarget[0] and [1], and an enemy holder passes
                // Player2EnemyTarget, as the logs above state.
                List<BattleSelectTarget> bst = divFrom.SetSelectTarget(
                        (divFrom.dominion == DataSetDef.DOMINION_PLAYER) ? btlCalc.BTL_Player : btlCalc.BTL_Enemy,
                        (divFrom.dominion == DataSetDef.DOMINION_PLAYER) ? btlCalc.BTL_Enemy : btlCalc.BTL_Player,
                        this.target,
                        btlCalc.GetDivisionLocation(divFrom),
                        divFrom.GetUnitLocation(this.index),
                        (divFrom.dominion == DataSetDef.DOMINION_PLAYER) ?
                            btlCalc.Enemy2PlayerTarget[0] : btlCalc.Player2EnemyTarget[0],
                        (divFrom.dominion == DataSetDef.DOMINION_PLAYER) ?
                            btlCalc.Enemy2PlayerTarget[1] : btlCalc.Player2EnemyTarget[1],
                        this.timing
                        );
                // Chooses the holder's own list and the opposing list in the same order as TCS000,
                // for GetTargetUnitData.
                List<DivisionData> target_division_data_from;
                List<DivisionData> target_division_data_op;
                if (divFrom.dominion == DataSetDef.DOMINION_PLAYER)
                {
                    target_division_data_from = btlCalc.BTL_Player;
                    target_division_data_op = btlCalc.BTL_Enemy;
                }
                else
                {
                    target_division_data_from = btlCalc.BTL_Enemy;
                    target_division_data_op = btlCalc.BTL_Player;
                }
                for (int n = 0; n < bst.Count; n++)
                {
                    // ターゲットリスト取得
                    List<UnitData> udf;//自軍守備エリア
                    DivisionData syndf;//自軍守備師団データ
                    udf = bst[n].GetTargetUnitData(
                        target_division_data_from,
                        target_division_data_op,
                        out syndf);
                    // The same skip rule as the attack: no units, a null division, or a NONINDEX
                    // index leaves the selection untouched.
                    if (udf.Count > 0 && syndf != null && syndf.index != DataSetDef.NONINDEX)
                    {
                        btlCalc.targetDivision.Add
                            (
                              btlCalc.GetDivisionLocation(syndf)
                            );

                        // Called on the healed division before any recovery is computed, as the
                        // attack does before damage.
                        btlCalc.CalcO003004(syndf);
                        Utility.CDebug.Logx(Utility.CDEnum.SKILL, "udf.Count=" + udf.Count);

                        for (int i = 0; i < udf.Count; i++)
                        {
                            if (udf[i].DEATH == false)
                            {
                                // Recovery is subtracted from the accumulated damage. For example,
                                // 30 damage with 12 recovery leaves 18, and dead units receive
                                // none.
                                udf[i].work.BattleDamages -= btlCalc.GetTacticsRecovery
                                                (
                                                    unitFrom,
                                                    syndf,
                                                    udf[i],
                                                    attribute,
                                                    power
                                                    );
                                Utility.CDebug.Logx(Utility.CDEnum.SKILL, 
                                    "回復-師団内位置：" + udf[i].location +
                                    " 名称：" + udf[i].unique + " ダメージ：" + udf[i].work.BattleDamages);
                            }
                        }
                    }
                }
                // As in TCS000, 陣営 is returned only when it appears after the first character of
                // target.
                string ts = "";
                if (target.IndexOf("陣営") > 0)
                {
                    ts = "陣営";
                }
                // One entry is always added when the skill is active, so callers get either an
                // empty list or a single string.
                reslog.Add(ts);
            }
            return reslog;
        }
    }
}
