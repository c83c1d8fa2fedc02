/*
 * Builds battle skills Z048 to Z062, each a SkillBase subclass whose setInfo fills fixed identity,
 * timing and count fields and whose execCalac applies the effect when triggered. For Z048 to Z059,
 * execCalac acts only when execActive is set and assistDiv is above NONINDEX. It then stores power
 * in the source division's work slot and walks the source side's division list. For every enabled
 * division that CheckAssistSkillExec accepts, it either attaches a new skill to the leader or to
 * alive units, or feeds a value into each alive unit's work list. Z060 to Z062 instead pass their
 * power to btlCalc.SkillExecZ1. Whenever execActive is set, execCalac clears assistDiv to NONINDEX
 * afterwards, so a later call does nothing until assistDiv is set again.
 */
using System;
using System.Collections.Generic;
using DataSet;
using ENUM_SETPOWVAL = DataSetDef.ENUM_SETPOWVAL;
using SkillConfig;

namespace SkillConfig
{
    /// <summary>
    /// 絶対治療
    /// [Z048]各師団のリーダーに【絶対治療】を付与する
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z048 : SkillBase
    {
        /// <summary>
        /// Sets the fixed identity of the skill. power starts at 0 here, so CalcZ048[0] later
        /// receives whatever power holds when execCalac runs, not this initial zero.
        /// </summary>
        public override void setInfo()
        {
            id = "Z048";
            type = SkillType.Passive1;
            mode = SkillMode.Assist;
            name = "絶対治療";        // スキル名
            power = 0;          // スキル進化合計時の攻撃力
            hierarchy = Hierarchy;        // スキル階層：デフォルト１
            timing = SkillTiming.初期;      // 実行タイミング

            // スキル説明取得
            comment = "【絶対治療】を師団に付与。";
            count = MAXCOUNT;             // 有効カウントMAX
            dominion = -1;              // 支配（-1:初期設定）
            index = -1;                 // 管理番号（データベースに入っているIndex値）
        }
        /// <summary>
        /// Grants G005 to the leader of each eligible division on the source's own side. It passes
        /// the power unchanged, with no wisdom term, unlike Z049 to Z058.
        /// </summary>
        public override List<string> execCalac()
        {
            // Both guards must pass before anything is granted: execActive enables the skill, and
            // an assistDiv above NONINDEX is the trigger set before this call.
            if (execActive)
            {
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    // Called before any btlCalc access in this method, so keep it first if the
                    // steps are reordered.
                    GetBattleCalcObj();
                    // 作戦連携（支援師団配置）
                    divFrom.work.CalcZ048[0] = this.power;

                    // PLAYER picks the source division's own side, so the grant goes to allies. A
                    // player-side source walks BTL_Player, and any other source walks BTL_Enemy.
                    List<DivisionData> div = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int i = 0; i < div.Count; i++)
                    {
                        // A disabled division is skipped before CheckAssistSkillExec is asked. The
                        // check receives this skill's dominion, which is -1 unless changed since
                        // setInfo, and the trigger index held in assistDiv.
                        if (div[i].ENABLE && btlCalc.CheckAssistSkillExec(dominion, div[i], assistDiv))
                        {
                            // The array carries, in order, the stored power, a zero, the leader's
                            // index, the source division's dominion and MAXCOUNT. Only the leader
                            // receives G005; the other units of the division get nothing from this
                            // skill.
                            SkillBase skill = div[i].LEADER.skills.AddSkillsId("G005", new int[] { divFrom.work.CalcZ048[0], 0, div[i].LEADER.index, divFrom.dominion, MAXCOUNT });
                            // Binds the new skill to the source division and unit as its origin,
                            // and to this one division and its leader as the only targets.
                            skill.setBase(divFrom, new List<DivisionData> { div[i] }, unitFrom, new List<UnitData> { div[i].LEADER });
                            // The granted skill records where its support came from: the source
                            // division's location as btlCalc reports it, and the source unit's
                            // location.
                            skill.assistDiv = btlCalc.GetDivisionLocation(divFrom);
                            skill.assistUnit = unitFrom.location;
                        }
                    }
                }
                // The reset runs even when the inner block was skipped, so while execActive is
                // set, a single call consumes each trigger.
                assistDiv = NONINDEX;
            }
            // No list of strings is built; callers get null on every path.
            return null;
        }
    }

    /// <summary>
    /// 側面攻撃
    /// [Z049]師団内全員に【側面攻撃】を付与する。
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z049 : SkillBase
    {
        /// <summary>
        /// Same fixed fields as Z048. Only id, name and the description differ, and power again
        /// starts at 0.
        /// </summary>
        public override void setInfo()
        {
            id = "Z049";
            type = SkillType.Passive1;
            mode = SkillMode.Assist;
            name = "側面攻撃";        // スキル名
            power = 0;          // スキル進化合計時の攻撃力
            hierarchy = Hierarchy;        // スキル階層：デフォルト１
            timing = SkillTiming.初期;      // 実行タイミング

            // スキル説明取得
            comment = "(スキル値＋√支援師団知力合計※上限25)を【側面攻撃】として師団に加算。";
            count = MAXCOUNT;             // 有効カウントMAX
            dominion = -1;              // 支配（-1:初期設定）
            index = -1;                 // 管理番号（データベースに入っているIndex値）
        }
        /// <summary>
        /// Grants I010 to every alive unit of each eligible own-side division. The strength is
        /// power plus the square root of the source division's WISALIVE, kept within the Z total
        /// limits.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj();
                    // 作戦連携（支援師団配置）
                    divFrom.work.CalcZ049[0] = this.power;
                    // WISALIVE is converted to the DOUBLE type so its Sqrt member can be used, and
                    // that root is cast to int before it is added.
                    DOUBLE i_wisalive = (DOUBLE)divFrom.WISALIVE;
                    // The stored power is read back from CalcZ049[0], so the work slot must be
                    // written first. Example: power 3 and WISALIVE 49 give a root of 7 and a
                    // posval of 10 before the clamp.
                    int posval = divFrom.work.CalcZ049[0] + (int)i_wisalive.Sqrt;
                    // Clamps posval between MIN_BATTLESKILLWORK_Z_TOTAL and
                    // MAX_BATTLESKILLWORK_Z_TOTAL, so a large power or wisdom total cannot exceed
                    // the maximum. Every unit granted below receives this same value.
                    posval = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, posval));

                    // Own side only: the source division's PLAYER flag picks BTL_Player or
                    // BTL_Enemy.
                    List<DivisionData> div = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int i = 0; i < div.Count; i++)
                    {
                        if (div[i].ENABLE && btlCalc.CheckAssistSkillExec(dominion, div[i], assistDiv))
                        {
                            // Only alive units are taken, so units already down when this runs get
                            // no I010 from this trigger.
                            var unit = div[i].GetAliveUnitData();
                            for (int j = 0; j < unit.Count; j++)
                            {
                                // Same array layout as Z048's grant, but it leads with the clamped
                                // posval and carries each unit's own index in the third slot.
                                SkillBase skill = unit[j].skills.AddSkillsId("I010", new int[] { posval, 0, unit[j].index, divFrom.dominion, MAXCOUNT });
                                // Each new skill targets exactly one division and one unit, while
                                // the source division and unit stay the origin.
                                skill.setBase(divFrom, new List<DivisionData> { div[i] }, unitFrom, new List<UnitData> { unit[j] });
                                skill.assistDiv = btlCalc.GetDivisionLocation(divFrom);
                                skill.assistUnit = unitFrom.location;
                            }
                        }
                    }
                }
                // Clears the trigger so repeated calls add no further copies until assistDiv is
                // set again.
                assistDiv = NONINDEX;
            }
            return null;
        }
    }

    /// <summary>
    /// 遠隔攻撃
    /// [Z050]師団内全員に【遠隔攻撃】を付与する。
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z050 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z050";
            type = SkillType.Passive1;
            mode = SkillMode.Assist;
            name = "遠隔攻撃";        // スキル名
            power = 0;          // スキル進化合計時の攻撃力
            hierarchy = Hierarchy;        // スキル階層：デフォルト１
            timing = SkillTiming.初期;      // 実行タイミング

            // スキル説明取得
            comment = "【遠隔攻撃】として師団に加算。";
            count = MAXCOUNT;             // 有効カウントMAX
            dominion = -1;              // 支配（-1:初期設定）
            index = -1;                 // 管理番号（データベースに入っているIndex値）
        }
        /// <summary>
        /// Same flow as Z049 but grants I011. The clamped power-plus-root value is computed once,
        /// before the loops, and shared by all targets.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj();
                    // 作戦連携（支援師団配置）
                    divFrom.work.CalcZ050[0] = this.power;
                    DOUBLE i_wisalive = (DOUBLE)divFrom.WISALIVE;
                    // Example: power 0 and WISALIVE 100 give a root of 10 and a posval of 10. With
                    // WISALIVE 0 the root is 0 and posval equals power, before the clamp.
                    int posval = divFrom.work.CalcZ050[0] + (int)i_wisalive.Sqrt;
                    posval = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, posval));

                    List<DivisionData> div = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int i = 0; i < div.Count; i++)
                    {
                        if (div[i].ENABLE && btlCalc.CheckAssistSkillExec(dominion, div[i], assistDiv))
                        {
                            // Units returned here are the only ones touched; a division with no
                            // alive units gets nothing, and no error is raised.
                            var unit = div[i].GetAliveUnitData();
                            for (int j = 0; j < unit.Count; j++)
                            {
                                // I011 receives the clamped posval, a zero, the unit's index, the
                                // source division's dominion and MAXCOUNT.
                                SkillBase skill = unit[j].skills.AddSkillsId("I011", new int[] { posval, 0, unit[j].index, divFrom.dominion, MAXCOUNT });
                                skill.setBase(divFrom, new List<DivisionData> { div[i] }, unitFrom, new List<UnitData> { unit[j] });
                                skill.assistDiv = btlCalc.GetDivisionLocation(divFrom);
                                // The origin location is stamped on each granted skill, so each
                                // copy carries the source division and unit it came from.
                                skill.assistUnit = unitFrom.location;
                            }
                        }
                    }
                }
                // Reset to NONINDEX so the next call without a fresh trigger returns immediately.
                assistDiv = NONINDEX;
            }
            return null;
        }
    }
    /// <summary>
    /// 確率追撃
    /// [Z051]師団内全員に【確率追撃】を付与する。
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z051 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z051";
            type = SkillType.Passive1;
            mode = SkillMode.Assist;
            name = "確率追撃";        // スキル名
            power = 0;          // スキル進化合計時の攻撃力
            hierarchy = Hierarchy;        // スキル階層：デフォルト１
            timing = SkillTiming.初期;      // 実行タイミング

            // スキル説明取得
            comment = "(スキル値＋√支援師団知力合計※上限25)を【確率追撃】として師団に加算。";
            count = MAXCOUNT;             // 有効カウントMAX
            dominion = -1;              // 支配（-1:初期設定）
            index = -1;                 // 管理番号（データベースに入っているIndex値）
        }
        /// <summary>
        /// Same pattern as Z049, granting I013 to each alive unit. It is the only skill in this
        /// group that logs its grants.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj();
                    // 作戦連携（支援師団配置）
                    divFrom.work.CalcZ051[0] = this.power;
                    DOUBLE i_wisalive = (DOUBLE)divFrom.WISALIVE;
                    // Power from CalcZ051[0] plus the root of WISALIVE. Example: power 5 and
                    // WISALIVE 16 give 5 + 4 = 9 before clamping.
                    int posval = divFrom.work.CalcZ051[0] + (int)i_wisalive.Sqrt;
                    posval = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, posval));

                    List<DivisionData> div = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int i = 0; i < div.Count; i++)
                    {
                        // Both the ENABLE flag and the CheckAssistSkillExec result must hold
                        // before any unit of the division is touched.
                        if (div[i].ENABLE && btlCalc.CheckAssistSkillExec(dominion, div[i], assistDiv))
                        {
                            var unit = div[i].GetAliveUnitData();
                            for (int j = 0; j < unit.Count; j++)
                            {
                                // Grants I013 carrying the clamped posval and this unit's own
                                // index.
                                SkillBase skill = unit[j].skills.AddSkillsId("I013", new int[] { posval, 0, unit[j].index, divFrom.dominion, MAXCOUNT });
                                skill.setBase(divFrom, new List<DivisionData> { div[i] }, unitFrom, new List<UnitData> { unit[j] });
                                skill.assistDiv = btlCalc.GetDivisionLocation(divFrom);
                                skill.assistUnit = unitFrom.location;
                                // Writes one SKILL-category log line per granted unit, naming the
                                // unit and the support's division and unit locations taken from
                                // the new skill.
                                CDebug.Logx(CDEnum.SKILL, $"{unit[j].unique}.確率追撃付与[{skill.assistDiv}組{skill.assistUnit}番]");
                            }
                        }
                    }
                }
                // Trigger is consumed here whether or not any unit was granted.
                assistDiv = NONINDEX;
            }
            return null;
        }
    }
    /// <summary>
    /// 必殺増加
    /// [Z052]師団内全員に【必殺増加】を付与する。
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z052 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z052";
            type = SkillType.Passive1;
            mode = SkillMode.Assist;
            name = "必殺増加";        // スキル名
            power = 0;          // スキル進化合計時の攻撃力
            hierarchy = Hierarchy;        // スキル階層：デフォルト１
            timing = SkillTiming.初期;      // 実行タイミング

            // スキル説明取得
            comment = "(スキル値＋√支援師団知力合計※上限25)を【必殺増加】として師団に加算。";
            count = MAXCOUNT;             // 有効カウントMAX
            dominion = -1;              // 支配（-1:初期設定）
            index = -1;                 // 管理番号（データベースに入っているIndex値）
        }
        /// <summary>
        /// Same pattern as Z049 with I014 as the granted id. The clamped posval is shared by all
        /// alive units of every accepted division.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj();
                    // 作戦連携（支援師団配置）
                    divFrom.work.CalcZ052[0] = this.power;
                    DOUBLE i_wisalive = (DOUBLE)divFrom.WISALIVE;
                    // Example: power 2 and WISALIVE 25 give 2 + 5 = 7, which is then held inside
                    // the Z total limits.
                    int posval = divFrom.work.CalcZ052[0] + (int)i_wisalive.Sqrt;
                    posval = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, posval));

                    List<DivisionData> div = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int i = 0; i < div.Count; i++)
                    {
                        if (div[i].ENABLE && btlCalc.CheckAssistSkillExec(dominion, div[i], assistDiv))
                        {
                            var unit = div[i].GetAliveUnitData();
                            for (int j = 0; j < unit.Count; j++)
                            {
                                // Grants I014 with the array layout used throughout this group:
                                // value, zero, unit index, source dominion, MAXCOUNT.
                                SkillBase skill = unit[j].skills.AddSkillsId("I014", new int[] { posval, 0, unit[j].index, divFrom.dominion, MAXCOUNT });
                                skill.setBase(divFrom, new List<DivisionData> { div[i] }, unitFrom, new List<UnitData> { unit[j] });
                                skill.assistDiv = btlCalc.GetDivisionLocation(divFrom);
                                skill.assistUnit = unitFrom.location;
                            }
                        }
                    }
                }
                // Cleared so a second call in the same stage adds no duplicate I014 grants.
                assistDiv = NONINDEX;
            }
            return null;
        }
    }
    /// <summary>
    /// 次元斬撃
    /// [Z053]師団内全員に【次元斬撃】を付与する。
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z053 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z053";
            type = SkillType.Passive1;
            mode = SkillMode.Assist;
            name = "次元斬撃";        // スキル名
            power = 0;          // スキル進化合計時の攻撃力
            hierarchy = Hierarchy;        // スキル階層：デフォルト１
            timing = SkillTiming.初期;      // 実行タイミング

            // スキル説明取得
            comment = "(スキル値＋√支援師団知力合計※上限25)を【次元斬撃】として師団に加算。";
            count = MAXCOUNT;             // 有効カウントMAX
            dominion = -1;              // 支配（-1:初期設定）
            index = -1;                 // 管理番号（データベースに入っているIndex値）
        }
        /// <summary>
        /// Same pattern as Z049 with I016 as the granted id and the same power-plus-root value.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj();
                    // 作戦連携（支援師団配置）
                    divFrom.work.CalcZ053[0] = this.power;
                    DOUBLE i_wisalive = (DOUBLE)divFrom.WISALIVE;
                    // Example: power 1 and WISALIVE 64 give 1 + 8 = 9 before the clamp.
                    int posval = divFrom.work.CalcZ053[0] + (int)i_wisalive.Sqrt;
                    posval = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, posval));

                    List<DivisionData> div = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int i = 0; i < div.Count; i++)
                    {
                        if (div[i].ENABLE && btlCalc.CheckAssistSkillExec(dominion, div[i], assistDiv))
                        {
                            var unit = div[i].GetAliveUnitData();
                            for (int j = 0; j < unit.Count; j++)
                            {
                                // Grants I016. The source division and unit are recorded on the
                                // new skill by the next three lines.
                                SkillBase skill = unit[j].skills.AddSkillsId("I016", new int[] { posval, 0, unit[j].index, divFrom.dominion, MAXCOUNT });
                                skill.setBase(divFrom, new List<DivisionData> { div[i] }, unitFrom, new List<UnitData> { unit[j] });
                                skill.assistDiv = btlCalc.GetDivisionLocation(divFrom);
                                skill.assistUnit = unitFrom.location;
                            }
                        }
                    }
                }
                // Reset to NONINDEX after the grants.
                assistDiv = NONINDEX;
            }
            return null;
        }
    }
    /// <summary>
    /// 致命必殺
    /// [Z054]師団内全員に【致命必殺】を付与する。
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z054 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z054";
            type = SkillType.Passive1;
            mode = SkillMode.Assist;
            name = "致命必殺";        // スキル名
            power = 0;          // スキル進化合計時の攻撃力
            hierarchy = Hierarchy;        // スキル階層：デフォルト１
            timing = SkillTiming.初期;      // 実行タイミング

            // スキル説明取得
            comment = "(スキル値＋√支援師団知力合計※上限25)を【致命必殺】として師団に加算。";
            count = MAXCOUNT;             // 有効カウントMAX
            dominion = -1;              // 支配（-1:初期設定）
            index = -1;                 // 管理番号（データベースに入っているIndex値）
        }
        /// <summary>
        /// Same pattern as Z049 with I017 as the granted id. Targets are the alive units of
        /// accepted own-side divisions.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj();
                    // 作戦連携（支援師団配置）
                    divFrom.work.CalcZ054[0] = this.power;
                    DOUBLE i_wisalive = (DOUBLE)divFrom.WISALIVE;
                    // Example: power 4 and WISALIVE 36 give 4 + 6 = 10 before the clamp.
                    int posval = divFrom.work.CalcZ054[0] + (int)i_wisalive.Sqrt;
                    posval = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, posval));

                    List<DivisionData> div = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int i = 0; i < div.Count; i++)
                    {
                        if (div[i].ENABLE && btlCalc.CheckAssistSkillExec(dominion, div[i], assistDiv))
                        {
                            var unit = div[i].GetAliveUnitData();
                            for (int j = 0; j < unit.Count; j++)
                            {
                                // Grants I017 carrying the clamped value and the unit's index.
                                SkillBase skill = unit[j].skills.AddSkillsId("I017", new int[] { posval, 0, unit[j].index, divFrom.dominion, MAXCOUNT });
                                skill.setBase(divFrom, new List<DivisionData> { div[i] }, unitFrom, new List<UnitData> { unit[j] });
                                skill.assistDiv = btlCalc.GetDivisionLocation(divFrom);
                                skill.assistUnit = unitFrom.location;
                            }
                        }
                    }
                }
                // Trigger cleared so this assist applies once per setting of assistDiv.
                assistDiv = NONINDEX;
            }
            return null;
        }
    }
    /// <summary>
    /// カブト割
    /// [Z055]師団内全員に【カブト割】を付与する。
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z055 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z055";
            type = SkillType.Passive1;
            mode = SkillMode.Assist;
            name = "カブト割";        // スキル名
            power = 0;          // スキル進化合計時の攻撃力
            hierarchy = Hierarchy;        // スキル階層：デフォルト１
            timing = SkillTiming.初期;      // 実行タイミング

            // スキル説明取得
            comment = "(スキル値＋√支援師団知力合計※上限25)を【カブト割】として師団に加算。";
            count = MAXCOUNT;             // 有効カウントMAX
            dominion = -1;              // 支配（-1:初期設定）
            index = -1;                 // 管理番号（データベースに入っているIndex値）
        }
        /// <summary>
        /// Same pattern as Z049 with I018 as the granted id.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj();
                    // 作戦連携（支援師団配置）
                    divFrom.work.CalcZ055[0] = this.power;
                    DOUBLE i_wisalive = (DOUBLE)divFrom.WISALIVE;
                    // Example: power 6 and WISALIVE 9 give 6 + 3 = 9 before the clamp.
                    int posval = divFrom.work.CalcZ055[0] + (int)i_wisalive.Sqrt;
                    posval = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, posval));

                    List<DivisionData> div = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int i = 0; i < div.Count; i++)
                    {
                        if (div[i].ENABLE && btlCalc.CheckAssistSkillExec(dominion, div[i], assistDiv))
                        {
                            var unit = div[i].GetAliveUnitData();
                            for (int j = 0; j < unit.Count; j++)
                            {
                                // Grants I018 with the clamped value; the following lines bind its
                                // origin and targets as in the other grants.
                                SkillBase skill = unit[j].skills.AddSkillsId("I018", new int[] { posval, 0, unit[j].index, divFrom.dominion, MAXCOUNT });
                                skill.setBase(divFrom, new List<DivisionData> { div[i] }, unitFrom, new List<UnitData> { unit[j] });
                                skill.assistDiv = btlCalc.GetDivisionLocation(divFrom);
                                skill.assistUnit = unitFrom.location;
                            }
                        }
                    }
                }
                // Reset so the next call waits for a fresh trigger.
                assistDiv = NONINDEX;
            }
            return null;
        }
    }
    /// <summary>
    /// 自決自爆
    /// [Z056]師団内全員に【自決自爆】を付与する。
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z056 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z056";
            type = SkillType.Passive1;
            mode = SkillMode.Assist;
            name = "自決自爆";        // スキル名
            power = 0;          // スキル進化合計時の攻撃力
            hierarchy = Hierarchy;        // スキル階層：デフォルト１
            // 計算 timing differs from the 初期 used by Z048 to Z055, so this skill runs at another
            // stage of the battle flow.
            timing = SkillTiming.計算;      // 実行タイミング

            // スキル説明取得
            comment = "(スキル値＋√支援師団知力合計※上限25)を【自決自爆】として師団に加算。";
            count = MAXCOUNT;             // 有効カウントMAX
            dominion = -1;              // 支配（-1:初期設定）
            index = -1;                 // 管理番号（データベースに入っているIndex値）
        }
        /// <summary>
        /// Unlike Z049 to Z055, no skill object is attached. The clamped value is fed straight into
        /// each alive unit's CalcI019 work list.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj();
                    // 作戦連携（支援師団配置）
                    divFrom.work.CalcZ056[0] = this.power;
                    DOUBLE i_wisalive = (DOUBLE)divFrom.WISALIVE;
                    // Example: power 3 and WISALIVE 4 give 3 + 2 = 5 before the clamp.
                    int posval = divFrom.work.CalcZ056[0] + (int)i_wisalive.Sqrt;
                    posval = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, posval));

                    List<DivisionData> div = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int i = 0; i < div.Count; i++)
                    {
                        if (div[i].ENABLE && btlCalc.CheckAssistSkillExec(dominion, div[i], assistDiv))
                        {
                            var unit = div[i].GetAliveUnitData();
                            for (int j = 0; j < unit.Count; j++)
                            {
                                // Passes the unit's CalcI019 list, the numbers 2 and 0, the 加算
                                // mode and the pair of posval with the inherited value field. As
                                // no skill is attached, nothing records assistDiv or assistUnit
                                // for this effect.
                                DataSetDef.SetList2Val(unit[j].work.CalcI019, 2, 0, ENUM_SETPOWVAL.加算, new int[] { posval, value });
                            }
                        }
                    }
                }
                // The trigger is cleared as in the grant-based skills.
                assistDiv = NONINDEX;
            }
            return null;
        }
    }
    /// <summary>
    /// 全力攻撃
    /// [Z057]師団内全員に【全力攻撃】を付与する。
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z057 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z057";
            type = SkillType.Passive1;
            mode = SkillMode.Assist;
            name = "全力攻撃";        // スキル名
            power = 0;          // スキル進化合計時の攻撃力
            hierarchy = Hierarchy;        // スキル階層：デフォルト１
            // ラウンド timing, so this skill runs at the round stage rather than the initial one.
            timing = SkillTiming.ラウンド;      // 実行タイミング

            // スキル説明取得
            comment = "(スキル値＋√支援師団知力合計※上限25)を【全力攻撃】として師団に加算。";
            count = MAXCOUNT;             // 有効カウントMAX
            dominion = -1;              // 支配（-1:初期設定）
            index = -1;                 // 管理番号（データベースに入っているIndex値）
        }
        /// <summary>
        /// Same direct-write form as Z056, but the target is each alive unit's CalcI020 list.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj();
                    // 作戦連携（支援師団配置）
                    divFrom.work.CalcZ057[0] = this.power;
                    DOUBLE i_wisalive = (DOUBLE)divFrom.WISALIVE;
                    // Example: power 0 and WISALIVE 81 give 0 + 9 = 9 before the clamp.
                    int posval = divFrom.work.CalcZ057[0] + (int)i_wisalive.Sqrt;
                    posval = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, posval));

                    List<DivisionData> div = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int i = 0; i < div.Count; i++)
                    {
                        if (div[i].ENABLE && btlCalc.CheckAssistSkillExec(dominion, div[i], assistDiv))
                        {
                            var unit = div[i].GetAliveUnitData();
                            for (int j = 0; j < unit.Count; j++)
                            {
                                // Writes posval and value into CalcI020 through SetList2Val with
                                // the same 2, 0 and 加算 arguments as Z056.
                                DataSetDef.SetList2Val(unit[j].work.CalcI020, 2, 0, ENUM_SETPOWVAL.加算, new int[] { posval, value });
                            }
                        }
                    }
                }
                // Cleared so each setting of assistDiv feeds the work lists once.
                assistDiv = NONINDEX;
            }
            return null;
        }
    }
    /// <summary>
    /// 反撃耐性
    /// [Z058]師団内全員に【反撃耐性】を付与する。
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z058 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z058";
            type = SkillType.Passive1;
            mode = SkillMode.Assist;
            name = "反撃耐性";        // スキル名
            power = 0;          // スキル進化合計時の攻撃力
            hierarchy = Hierarchy;        // スキル階層：デフォルト１
            // ラウンド timing, as with Z057.
            timing = SkillTiming.ラウンド;      // 実行タイミング

            // スキル説明取得
            comment = "(スキル値＋√支援師団知力合計※上限25)を【反撃耐性】として師団に加算。";
            count = MAXCOUNT;             // 有効カウントMAX
            dominion = -1;              // 支配（-1:初期設定）
            index = -1;                 // 管理番号（データベースに入っているIndex値）
        }
        /// <summary>
        /// Same direct-write form as Z056, targeting each alive unit's CalcI021 list.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj();
                    // 作戦連携（支援師団配置）
                    divFrom.work.CalcZ058[0] = this.power;
                    DOUBLE i_wisalive = (DOUBLE)divFrom.WISALIVE;
                    // Example: power 7 and WISALIVE 1 give 7 + 1 = 8 before the clamp.
                    int posval = divFrom.work.CalcZ058[0] + (int)i_wisalive.Sqrt;
                    posval = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, posval));

                    List<DivisionData> div = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int i = 0; i < div.Count; i++)
                    {
                        if (div[i].ENABLE && btlCalc.CheckAssistSkillExec(dominion, div[i], assistDiv))
                        {
                            var unit = div[i].GetAliveUnitData();
                            for (int j = 0; j < unit.Count; j++)
                            {
                                // Feeds posval and value into CalcI021 with the same SetList2Val
                                // arguments as Z056 and Z057.
                                DataSetDef.SetList2Val(unit[j].work.CalcI021, 2, 0, ENUM_SETPOWVAL.加算, new int[] { posval, value });
                            }
                        }
                    }
                }
                // Trigger reset after the writes.
                assistDiv = NONINDEX;
            }
            return null;
        }
    }
    /// <summary>
    /// 心核穿ち
    /// [Z059]師団内全員に【心核穿ち】を付与する。
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z059 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z059";
            type = SkillType.Passive1;
            mode = SkillMode.Assist;
            name = "心核穿ち";        // スキル名
            power = 0;          // スキル進化合計時の攻撃力
            hierarchy = Hierarchy;        // スキル階層：デフォルト１
            // 計算 timing, as with Z056.
            timing = SkillTiming.計算;      // 実行タイミング

            // スキル説明取得
            comment = "【心核穿ち】として師団に加算。";
            count = MAXCOUNT;             // 有効カウントMAX
            dominion = -1;              // 支配（-1:初期設定）
            index = -1;                 // 管理番号（データベースに入っているIndex値）
        }
        /// <summary>
        /// Direct-write form targeting CalcI023, but with no wisdom term and no clamp: each unit
        /// receives the raw power stored in CalcZ059[0].
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj();
                    // 作戦連携（支援師団配置）
                    divFrom.work.CalcZ059[0] = this.power;
                    // Division list chosen by the source's PLAYER flag, as in the other assist
                    // skills.
                    List<DivisionData> div = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int i = 0; i < div.Count; i++)
                    {
                        if (div[i].ENABLE && btlCalc.CheckAssistSkillExec(dominion, div[i], assistDiv))
                        {
                            var unit = div[i].GetAliveUnitData();
                            for (int j = 0; j < unit.Count; j++)
                            {
                                // The value written is CalcZ059[0] itself, so a power of 12 feeds
                                // 12 into every alive unit's CalcI023, whatever the Z total
                                // limits.
                                DataSetDef.SetList2Val(unit[j].work.CalcI023, 2, 0, ENUM_SETPOWVAL.加算, new int[] { divFrom.work.CalcZ059[0], value });
                            }
                        }
                    }
                }
                // Trigger cleared after the writes.
                assistDiv = NONINDEX;
            }
            return null;
        }
    }
   

    /// <summary>
    /// 開幕強酸
    /// [Z060]開幕時、師団全体にダメージを与える。
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z060 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z060";
            // Passive2 with 開幕 timing, unlike the Passive1 assist skills above.
            type = SkillType.Passive2;
            mode = SkillMode.Assist;
            name = "開幕強酸";        // スキル名
            power = 0;          // スキル進化合計時の攻撃力
            hierarchy = Hierarchy;        // スキル階層：デフォルト１
            timing = SkillTiming.開幕;      // 実行タイミング

            // スキル説明取得
            comment = "開幕時、師団全体にダメージを与える。";
            count = MAXCOUNT;             // 有効カウントMAX
            dominion = -1;              // 支配（-1:初期設定）
            index = -1;                 // 管理番号（データベースに入っているIndex値）
        }
        /// <summary>
        /// Fires the effect through btlCalc.SkillExecZ1 instead of walking division lists or
        /// attaching skills.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj();
                    // Replaces the incoming trigger with the source division's own location before
                    // the call, so this field holds that location while SkillExecZ1 runs. The
                    // reset below clears it again.
                    assistDiv = btlCalc.GetDivisionLocation(divFrom);
                    // Power is stored in CalcZ060[0] and the call reads it back from there, along
                    // with index, timing, unitFrom, id, name, a true flag and two string tags.
                    divFrom.work.CalcZ060[0] = this.power;
                    // スキル効果発生
                    btlCalc.SkillExecZ1(divFrom, index, timing, unitFrom, id, name, divFrom.work.CalcZ060[0], true, new string[] { "海", "蟲" });
                }
                // Reset even if the guarded block did not run, so a later call needs a new
                // trigger.
                assistDiv = NONINDEX;
            }
            // No strings are returned; the effect is carried out entirely inside SkillExecZ1.
            return null;
        }
    }
    /// <summary>
    /// 強酸放射
    /// [Z061]継続時、ターゲットにダメージを与える。
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z061 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z061";
            type = SkillType.Passive2;
            mode = SkillMode.Assist;
            name = "強酸放射";        // スキル名
            power = 0;          // スキル進化合計時の攻撃力
            hierarchy = Hierarchy;        // スキル階層：デフォルト１
            // 継続 timing, so this runs at the continuation stage rather than the opening.
            timing = SkillTiming.継続;      // 実行タイミング

            // スキル説明取得
            comment = "継続時、ターゲットにダメージを与える。";
            count = MAXCOUNT;             // 有効カウントMAX
            dominion = -1;              // 支配（-1:初期設定）
            index = -1;                 // 管理番号（データベースに入っているIndex値）
        }
        /// <summary>
        /// Same call sequence as Z060: the trigger is replaced with the source location, the power
        /// is stored, and SkillExecZ1 is invoked with the same flag and tags.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj();
                    // assistDiv holds the source division's location during the SkillExecZ1 call
                    // below.
                    assistDiv = btlCalc.GetDivisionLocation(divFrom);
                    // CalcZ061[0] receives the power and is passed as the strength argument.
                    divFrom.work.CalcZ061[0] = this.power;
                    // スキル効果発生
                    btlCalc.SkillExecZ1(divFrom, index, timing, unitFrom, id, name, divFrom.work.CalcZ061[0], true, new string[] { "海", "蟲" });
                }
                // Trigger reset after the effect call.
                assistDiv = NONINDEX;
            }
            return null;
        }
    }
    /// <summary>
    /// 大強酸陣
    /// [Z062]継続時、師団全体にダメージを与える。
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z062 : SkillBase
    {
        public override void setInfo()
        {
            id = "Z062";
            type = SkillType.Passive2;
            mode = SkillMode.Assist;
            name = "大強酸陣";        // スキル名
            power = 0;          // スキル進化合計時の攻撃力
            hierarchy = Hierarchy;        // スキル階層：デフォルト１
            // 継続 timing, as with Z061.
            timing = SkillTiming.継続;      // 実行タイミング

            // スキル説明取得
            comment = "継続時、師団全体にダメージを与える。";
            count = MAXCOUNT;             // 有効カウントMAX
            dominion = -1;              // 支配（-1:初期設定）
            index = -1;                 // 管理番号（データベースに入っているIndex値）
        }
        /// <summary>
        /// Same call sequence as Z060 and Z061, with this skill's id, name and CalcZ062 slot.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (assistDiv > DataSetDef.NONINDEX)
                {
                    GetBattleCalcObj();
                    // Source division location placed in assistDiv for the duration of the call.
                    assistDiv = btlCalc.GetDivisionLocation(divFrom);
                    // Stored power becomes the strength passed to SkillExecZ1.
                    divFrom.work.CalcZ062[0] = this.power;
                    // スキル効果発生
                    btlCalc.SkillExecZ1(divFrom, index, timing, unitFrom, id, name, divFrom.work.CalcZ062[0], true, new string[] { "海", "蟲" });
                }
                // Trigger cleared so the next continuation stage needs assistDiv set again.
                assistDiv = NONINDEX;
            }
            return null;
        }
    }
}
