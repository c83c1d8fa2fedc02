/*
 * Resets the battle-skill working state held by this partial class, largely the paired `_Calc…`
 * values that skill calculations read and write. `Init2` is the end-of-battle reset. It clears
 * both status blocks, the skill-control object, the critical coefficient and both DEF values. It
 * then writes each timed-link list in place through its `Calc…` property with `SetList2Val`, and
 * afterwards calls the H, H050, H100 and J clear methods plus `ClearTimingCalc`, `ClearJ` and
 * `ClearK`. Each Clear method reassigns backing fields from `SetInitialize`, normally two slots
 * holding a group- or skill-specific minimum. `BackUpInit` and `BattleDamagesInit` reset target
 * selection and per-damage accumulators separately from these.
 */
using System;
using System.Collections.Generic;
using SkillConfig;
using static SkillConfig.SkillsControl;
using static DataSetDef;

namespace DataSet
{
    public partial class BattleSkillWork : BSW
    {
    /// <summary>
        /// 変数[_]の値初期化
        /// 　内部変数初期化（戦闘終了時用）
        /// </summary>
        public void Init2()
        {
            //ステータス初期化
            ClearStatus();
            // Only `itemStatus` is reset here. The call above also restores `encMag`, so base and
            // item status are always cleared together at battle end.
            ClearItemStatus();
            //スキル管理情報初期化
            roundSkills = new SkillConfig.SkillsControl();
            //大アタリ補正初期化
            criticalExpect = INIT_COEFF_START;

            // Both DEF values go back to 0. No other step of this reset touches them, so a later
            // change to either field must be mirrored here.
            attDEF = 0;
            defDEF = 0;

            // 時限連携初期化
            SetList2Val(CalcC001, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_C);
            // Like the line above, each call writes 2 slots starting at index 0 in assign mode
            // with the group minimum. For example, both slots of `CalcC001_2` become
            // `MIN_BATTLESKILLWORK_C`, the same minimum `CalcC001` uses.
            SetList2Val(CalcC001_2, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_C);
            SetList2Val(CalcC002, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_C);
            SetList2Val(CalcC003, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_C);
            SetList2Val(CalcC003_2, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_C);
            // Only the E001–E004 pairs are reset at battle end. E005–E008 are reset only by
            // `ClearE`.
            SetList2Val(CalcE001, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_E);
            SetList2Val(CalcE001_2, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_E);
            SetList2Val(CalcE002, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_E);
            SetList2Val(CalcE002_2, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_E);
            SetList2Val(CalcE003, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_E);
            SetList2Val(CalcE003_2, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_E);
            SetList2Val(CalcE004, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_E);
            SetList2Val(CalcE004_2, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_E);
            // F001–F003 and F005–F007 get the F minimum here. F004, F008 and F009 are reset only
            // through `ClearF`.
            SetList2Val(CalcF001, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_F);
            SetList2Val(CalcF002, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_F);
            SetList2Val(CalcF003, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_F);
            SetList2Val(CalcF005, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_F);
            SetList2Val(CalcF006, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_F);
            SetList2Val(CalcF007, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_F);
            // G006 is the only G entry reset at battle end. `ClearG` covers G001–G006.
            SetList2Val(CalcG006, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_G);
            SetList2Val(CalcH051, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_H051);
            SetList2Val(CalcI010, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_I010);
            SetList2Val(CalcI014_, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_I014);
            SetList2Val(CalcI015, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_I015);
            SetList2Val(CalcI016, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_I016);
            SetList2Val(CalcI017, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_I017);
            SetList2Val(CalcI018, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_I018);
            SetList2Val(CalcI019, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_I019);
            SetList2Val(CalcI020, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_I020);
            SetList2Val(CalcI021, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_I021);
            SetList2Val(CalcI022, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_I022);
            SetList2Val(CalcI023, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_I023);
            SetList2Val(CalcI024, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_I024);
            SetList2Val(CalcI025_, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_I025);
            SetList2Val(CalcI026, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_I026);
            SetList2Val(CalcI027, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_I027);
            SetList2Val(CalcI028, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_I028);
            // Z049–Z054 all share the generic Z minimum.
            SetList2Val(CalcZ049, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_Z);
            SetList2Val(CalcZ050, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_Z);
            SetList2Val(CalcZ051, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_Z);
            SetList2Val(CalcZ052, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_Z);
            SetList2Val(CalcZ053, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_Z);
            SetList2Val(CalcZ054, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_Z);

            // 時限クリア処理
            ClearTimingCalc();
            // The clear calls run after the in-place writes. They reassign whole H, H050, H100 and
            // J field sets from `SetInitialize` rather than writing slots.
            ClearH();
            ClearJ();
            ClearK();
            ClearH050();
            ClearH100();
            // This runs last, so its two log lines show the J010 value before and after the J
            // reset.
            ClearTimingCalcJ();
        }

        // バックアップ初期化
        public void BackUpInit()
        {
            // ターゲット情報
            selectTarget = NONINDEX;                // ターゲット選択
            // `selectTarget`, `targetBackUp` and `changeTargetSkill` all use `NONINDEX` to mean
            // "none chosen".
            targetBackUp = NONINDEX;                // ターゲットバックアップ
            changeTargetSkill = NONINDEX;           // ターゲット変更スキルフラグ
            // One false flag per entry of `STR_CHECKATTACKSKILL`, so the flag count follows that
            // collection's size.
            CheckAttackSkill = SetInitialize(STR_CHECKATTACKSKILL.Count, false); // 攻撃スキル使用フラグ
            // The attack pattern mode also returns to `NONINDEX` rather than a valid mode.
            CheckAttackPatternMode = NONINDEX;
            // The `(int)0` makes the initial value an int, so the defence marks are integers, one
            // per `STR_CHECKDEFENCESKILL` entry, unlike the bool attack flags.
            CheckDefenceSkill = SetInitialize(STR_CHECKDEFENCESKILL.Count, (int)0); // 防御スキル使用フラグ
        }

        /// <summary>
        /// Resets the per-damage accumulators. The chained assignment sets `BattleDamages`,
        /// `DamageCount`, `Recoverys`, `Absorption` and `Resuscitation` to 0. The flags go false,
        /// and the three panel lists are replaced with new empty lists, so any reference to an old
        /// list keeps its old contents.
        /// </summary>
        public void BattleDamagesInit()
        {
            BattleDamages = DamageCount = Recoverys = Absorption = Resuscitation = 0; //回復と吸収は最終計算でしか使わないから必要ない
            Revive = false;
            // `Convergence` alone restarts at 1, not 0.
            Convergence = 1;
            Death = false;
            IsBlock = false;
            PanelAtt = new List<string>();
            PanelDef = new List<string>();
            PanelEnv = new List<string>();
            // These two flags are cleared here rather than in `ClearC`, which resets only the C
            // calc values.
            _FlgC002 = false;
            _FlgC003 = false;
        }
        #region :Clear
        /// <summary>
        /// Restores the base status and sets `encMag` back to `INIT_ENCMAG`. `Init2` calls this
        /// first.
        /// </summary>
        public void ClearStatus()
        {
            status.Init();
            encMag = INIT_ENCMAG;
        }
        /// <summary>
        /// Resets only `itemStatus`, leaving the base status and `encMag` alone.
        /// </summary>
        public void ClearItemStatus()
        {
            itemStatus.Init();
        }
        /// <summary>
        /// 機能:時限ｽｷﾙの計算結果初期化
        /// </summary>
        public void ClearTimingCalcJ()
        {
            // These logs read through the `CalcJ010` and `CalcJ011` properties, while the reset
            // below assigns the `_CalcJ…` fields.
            CDebug.Logx(CDEnum.DATASET, "Skill_Z012 ClearTimingCalcJ()：" + CalcJ010[0]);
            CDebug.Logx(CDEnum.DATASET, "CalcJ011[0] = " + CalcJ011[0]);
            _CalcJ010 = SetInitialize(2, MIN_BATTLESKILLWORK_J010);
            _CalcJ011 = SetInitialize(2, MIN_BATTLESKILLWORK_J011);
            _CalcJ012 = SetInitialize(2, MIN_BATTLESKILLWORK_J012);
            _CalcJ013 = SetInitialize(2, MIN_BATTLESKILLWORK_J013);
            _CalcJ014 = SetInitialize(2, MIN_BATTLESKILLWORK_J014);
            _CalcJ015 = SetInitialize(2, MIN_BATTLESKILLWORK_J015);
            _CalcJ016 = SetInitialize(2, MIN_BATTLESKILLWORK_J016);
            _CalcJ017 = SetInitialize(2, MIN_BATTLESKILLWORK_J017);
            _CalcJ019 = SetInitialize(2, MIN_BATTLESKILLWORK_J019);
            _CalcJ020 = SetInitialize(2, MIN_BATTLESKILLWORK_J020);
            _CalcJ022 = SetInitialize(2, MIN_BATTLESKILLWORK_J022);
            _CalcJ023 = SetInitialize(2, MIN_BATTLESKILLWORK_J023);
            _CalcJ024 = SetInitialize(2, MIN_BATTLESKILLWORK_J024);
            _CalcJ025 = SetInitialize(2, MIN_BATTLESKILLWORK_J025);
            _CalcJ026 = SetInitialize(2, MIN_BATTLESKILLWORK_J026);
            _CalcJ027 = SetInitialize(2, MIN_BATTLESKILLWORK_J027);
            // `_CalcJ027_2` starts at the J027 minimum, the same value as `_CalcJ027`.
            _CalcJ027_2 = SetInitialize(2, MIN_BATTLESKILLWORK_J027);
            _CalcJ028 = SetInitialize(2, MIN_BATTLESKILLWORK_J028);
            // `_CalcJ028_2` and the combined `_CalcJ027028` both start at the J028 minimum.
            _CalcJ028_2 = SetInitialize(2, MIN_BATTLESKILLWORK_J028);
            _CalcJ027028 = SetInitialize(2, MIN_BATTLESKILLWORK_J028);
            _CalcJ029 = SetInitialize(2, MIN_BATTLESKILLWORK_J029);
            _CalcJ030 = SetInitialize(2, MIN_BATTLESKILLWORK_J030);
            _CalcJ031 = SetInitialize(2, MIN_BATTLESKILLWORK_J031);
            _CalcJ032 = SetInitialize(2, MIN_BATTLESKILLWORK_J032);
            _CalcJ033 = SetInitialize(2, MIN_BATTLESKILLWORK_J032);
            _CalcJ034 = SetInitialize(2, MIN_BATTLESKILLWORK_J034);
            // Logged again after the reset for comparison with the first log line.
            CDebug.Logx(CDEnum.DATASET, "Skill_Z012 ClearTimingCalcJ()：" + CalcJ010[0]);
        }
        /// <summary>
        /// 機能:時限ｽｷﾙの計算結果初期化
        /// </summary>
        public void ClearTimingCalc()
        {
            _CalcI014 = SetInitialize(2, MIN_BATTLESKILLWORK_I014);
            _CalcI015 = SetInitialize(2, MIN_BATTLESKILLWORK_I015);
            _CalcI016 = SetInitialize(2, MIN_BATTLESKILLWORK_I016);
            _CalcI017 = SetInitialize(2, MIN_BATTLESKILLWORK_I017);
            _CalcI019 = SetInitialize(2, MIN_BATTLESKILLWORK_I019);
            _CalcI023 = SetInitialize(2, MIN_BATTLESKILLWORK_I023);
            _CalcI024 = SetInitialize(2, MIN_BATTLESKILLWORK_I024);
            _CalcI025 = SetInitialize(2, MIN_BATTLESKILLWORK_I025);
            _CalcI026 = SetInitialize(2, MIN_BATTLESKILLWORK_I026);
            _CalcI027 = SetInitialize(2, MIN_BATTLESKILLWORK_I027);
            _CalcI028 = SetInitialize(2, MIN_BATTLESKILLWORK_I028);
            _CalcI029 = SetInitialize(2, MIN_BATTLESKILLWORK_I029);
            _CalcP010 = SetInitialize(2, MIN_BATTLESKILLWORK_P010);
            // Z012–Z022 and Z059 share the generic Z minimum, while Z044–Z048 each have their own.
            _CalcZ012 = SetInitialize(2, MIN_BATTLESKILLWORK_Z);
            _CalcZ013 = SetInitialize(2, MIN_BATTLESKILLWORK_Z);
            _CalcZ014 = SetInitialize(2, MIN_BATTLESKILLWORK_Z);
            _CalcZ015 = SetInitialize(2, MIN_BATTLESKILLWORK_Z);
            _CalcZ016 = SetInitialize(2, MIN_BATTLESKILLWORK_Z);
            _CalcZ018 = SetInitialize(2, MIN_BATTLESKILLWORK_Z);
            _CalcZ019 = SetInitialize(2, MIN_BATTLESKILLWORK_Z);
            _CalcZ020 = SetInitialize(2, MIN_BATTLESKILLWORK_Z);
            _CalcZ021 = SetInitialize(2, MIN_BATTLESKILLWORK_Z);
            _CalcZ022 = SetInitialize(2, MIN_BATTLESKILLWORK_Z);
            _CalcZ044 = SetInitialize(2, MIN_BATTLESKILLWORK_Z044);
            _CalcZ045 = SetInitialize(2, MIN_BATTLESKILLWORK_Z045);
            _CalcZ046 = SetInitialize(2, MIN_BATTLESKILLWORK_Z046);
            _CalcZ047 = SetInitialize(2, MIN_BATTLESKILLWORK_Z047);
            _CalcZ048 = SetInitialize(2, MIN_BATTLESKILLWORK_Z048);
            _CalcZ059 = SetInitialize(2, MIN_BATTLESKILLWORK_Z);
        }
        /// <summary>
        /// 機能:Aの計算結果初期化
        /// </summary>
        public void ClearA()
        {
            // All seven A values start at the shared A minimum. `Init2` does not call this.
            _CalcA001 = SetInitialize(2, MIN_BATTLESKILLWORK_A);
            _CalcA002 = SetInitialize(2, MIN_BATTLESKILLWORK_A);
            _CalcA003 = SetInitialize(2, MIN_BATTLESKILLWORK_A);
            _CalcA004 = SetInitialize(2, MIN_BATTLESKILLWORK_A);
            _CalcA005 = SetInitialize(2, MIN_BATTLESKILLWORK_A);
            _CalcA006 = SetInitialize(2, MIN_BATTLESKILLWORK_A);
            _CalcA007 = SetInitialize(2, MIN_BATTLESKILLWORK_A);
        }
        /// <summary>
        /// 機能:Bの計算結果初期化
        /// </summary>
        public void ClearB()
        {
            // All fourteen B values start at the shared B minimum.
            _CalcB001 = SetInitialize(2, MIN_BATTLESKILLWORK_B);
            _CalcB002 = SetInitialize(2, MIN_BATTLESKILLWORK_B);
            _CalcB003 = SetInitialize(2, MIN_BATTLESKILLWORK_B);
            _CalcB004 = SetInitialize(2, MIN_BATTLESKILLWORK_B);
            _CalcB005 = SetInitialize(2, MIN_BATTLESKILLWORK_B);
            _CalcB006 = SetInitialize(2, MIN_BATTLESKILLWORK_B);
            _CalcB007 = SetInitialize(2, MIN_BATTLESKILLWORK_B);
            _CalcB008 = SetInitialize(2, MIN_BATTLESKILLWORK_B);
            _CalcB009 = SetInitialize(2, MIN_BATTLESKILLWORK_B);
            _CalcB010 = SetInitialize(2, MIN_BATTLESKILLWORK_B);
            _CalcB011 = SetInitialize(2, MIN_BATTLESKILLWORK_B);
            _CalcB012 = SetInitialize(2, MIN_BATTLESKILLWORK_B);
            _CalcB013 = SetInitialize(2, MIN_BATTLESKILLWORK_B);
            _CalcB014 = SetInitialize(2, MIN_BATTLESKILLWORK_B);
        }
        /// <summary>
        /// 機能:Cの計算結果初期化
        /// </summary>
        public void ClearC()//時限
        {
            // `Init2` resets these five C values through `SetList2Val` on their properties instead
            // of calling this method.
            _CalcC001 = SetInitialize(2, MIN_BATTLESKILLWORK_C);
            _CalcC001_2 = SetInitialize(2, MIN_BATTLESKILLWORK_C);
            _CalcC002 = SetInitialize(2, MIN_BATTLESKILLWORK_C);
            _CalcC003 = SetInitialize(2, MIN_BATTLESKILLWORK_C);
            _CalcC003_2 = SetInitialize(2, MIN_BATTLESKILLWORK_C);
        }
        /// <summary>
        /// 機能:Dの計算結果初期化
        /// </summary>
        public void ClearD()
        {
            // D001 and D002 share the D minimum, while D003 and D004 each have their own.
            _CalcD001 = SetInitialize(2, MIN_BATTLESKILLWORK_D);
            _CalcD002 = SetInitialize(2, MIN_BATTLESKILLWORK_D);
            _CalcD003 = SetInitialize(2, MIN_BATTLESKILLWORK_D003);
            _CalcD004 = SetInitialize(2, MIN_BATTLESKILLWORK_D004);
        }
        /// <summary>
        /// 機能:Eの計算結果初期化
        /// </summary>
        public void ClearE()//時限
        {
            // Each E value has a `_2` companion with the same E minimum. E005–E008 pairs are reset
            // only here.
            _CalcE001 = SetInitialize(2, MIN_BATTLESKILLWORK_E);
            _CalcE001_2 = SetInitialize(2, MIN_BATTLESKILLWORK_E);
            _CalcE002 = SetInitialize(2, MIN_BATTLESKILLWORK_E);
            _CalcE002_2 = SetInitialize(2, MIN_BATTLESKILLWORK_E);
            _CalcE003 = SetInitialize(2, MIN_BATTLESKILLWORK_E);
            _CalcE003_2 = SetInitialize(2, MIN_BATTLESKILLWORK_E);
            _CalcE004 = SetInitialize(2, MIN_BATTLESKILLWORK_E);
            _CalcE004_2 = SetInitialize(2, MIN_BATTLESKILLWORK_E);
            _CalcE005 = SetInitialize(2, MIN_BATTLESKILLWORK_E);
            _CalcE005_2 = SetInitialize(2, MIN_BATTLESKILLWORK_E);
            _CalcE006 = SetInitialize(2, MIN_BATTLESKILLWORK_E);
            _CalcE006_2 = SetInitialize(2, MIN_BATTLESKILLWORK_E);
            _CalcE007 = SetInitialize(2, MIN_BATTLESKILLWORK_E);
            _CalcE007_2 = SetInitialize(2, MIN_BATTLESKILLWORK_E);
            _CalcE008 = SetInitialize(2, MIN_BATTLESKILLWORK_E);
            _CalcE008_2 = SetInitialize(2, MIN_BATTLESKILLWORK_E);
        }
        /// <summary>
        /// 機能:Fの計算結果初期化
        /// </summary>
        public void ClearF()//時限
        {
            // All nine F values start at the shared F minimum.
            _CalcF001 = SetInitialize(2, MIN_BATTLESKILLWORK_F);
            _CalcF002 = SetInitialize(2, MIN_BATTLESKILLWORK_F);
            _CalcF003 = SetInitialize(2, MIN_BATTLESKILLWORK_F);
            _CalcF004 = SetInitialize(2, MIN_BATTLESKILLWORK_F);
            _CalcF005 = SetInitialize(2, MIN_BATTLESKILLWORK_F);//撃破時効果判定
            _CalcF006 = SetInitialize(2, MIN_BATTLESKILLWORK_F);
            _CalcF007 = SetInitialize(2, MIN_BATTLESKILLWORK_F);
            _CalcF008 = SetInitialize(2, MIN_BATTLESKILLWORK_F);
            _CalcF009 = SetInitialize(2, MIN_BATTLESKILLWORK_F);//自分は次回遷移時FalseにしてInitializeする
        }
        /// <summary>
        /// 機能:Gの計算結果初期化
        /// </summary>
        public void ClearG()//時限
        {
            // All six G values start at the shared G minimum.
            _CalcG001 = SetInitialize(2, MIN_BATTLESKILLWORK_G);
            _CalcG002 = SetInitialize(2, MIN_BATTLESKILLWORK_G);
            _CalcG003 = SetInitialize(2, MIN_BATTLESKILLWORK_G);
            _CalcG004 = SetInitialize(2, MIN_BATTLESKILLWORK_G);
            _CalcG005 = SetInitialize(2, MIN_BATTLESKILLWORK_G);
            _CalcG006 = SetInitialize(2, MIN_BATTLESKILLWORK_G);
        }
        /// <summary>
        /// 機能:Hの計算結果初期化
        /// </summary>
        public void ClearH()
        {
            // Most H values use their own minimum. H002 and H014 use the generic H minimum.
            _CalcH001 = SetInitialize(2, MIN_BATTLESKILLWORK_H001);
            _CalcH002 = SetInitialize(2, MIN_BATTLESKILLWORK_H);
            _CalcH003 = SetInitialize(2, MIN_BATTLESKILLWORK_H003);
            _CalcH004 = SetInitialize(2, MIN_BATTLESKILLWORK_H004);
            _CalcH005 = SetInitialize(2, MIN_BATTLESKILLWORK_H005);
            _CalcH006 = SetInitialize(2, MIN_BATTLESKILLWORK_H006);
            _CalcH007 = SetInitialize(2, MIN_BATTLESKILLWORK_H007);
            _CalcH008 = SetInitialize(2, MIN_BATTLESKILLWORK_H008);
            // Two slots per entry of `STR_STATUS`. For example, 6 status entries give 12 slots,
            // each set to `MIN_BATTLESKILLWORK_H`.
            _CalcHStatus = SetInitialize(STR_STATUS.Count * 2, MIN_BATTLESKILLWORK_H);
            _CalcH013 = SetInitialize(2, MIN_BATTLESKILLWORK_H013);
            _CalcH014 = SetInitialize(2, MIN_BATTLESKILLWORK_H);
            _CalcH015 = SetInitialize(2, MIN_BATTLESKILLWORK_H015);
        }
        /// <summary>
        /// Resets the H050–H052 values, each to its own minimum. `Init2` calls this after writing
        /// `CalcH051` in place.
        /// </summary>
        public void ClearH050()
        {
            _CalcH050 = SetInitialize(2, MIN_BATTLESKILLWORK_H050);
            _CalcH051 = SetInitialize(2, MIN_BATTLESKILLWORK_H051);
            _CalcH052 = SetInitialize(2, MIN_BATTLESKILLWORK_H052);
        }
        /// <summary>
        /// 機能:Hの計算結果初期化
        /// </summary>
        public void ClearH100()
        {
            // Mirrors `ClearH` for the H1xx values, reusing the H0xx minimums. For example,
            // `_CalcH101` takes `MIN_BATTLESKILLWORK_H001` and `_CalcH115` takes H015.
            _CalcH101 = SetInitialize(2, MIN_BATTLESKILLWORK_H001);
            _CalcH103 = SetInitialize(2, MIN_BATTLESKILLWORK_H003);
            _CalcH104 = SetInitialize(2, MIN_BATTLESKILLWORK_H004);
            _CalcH106 = SetInitialize(2, MIN_BATTLESKILLWORK_H006);
            _CalcH107 = SetInitialize(2, MIN_BATTLESKILLWORK_H007);
            _CalcH108 = SetInitialize(2, MIN_BATTLESKILLWORK_H008);
            // Sized like `_CalcHStatus`: `STR_STATUS.Count` times 2 slots, all at the H minimum.
            _CalcH10Status = SetInitialize(STR_STATUS.Count * 2, MIN_BATTLESKILLWORK_H);
            _CalcH114 = SetInitialize(2, MIN_BATTLESKILLWORK_H);
            _CalcH115 = SetInitialize(2, MIN_BATTLESKILLWORK_H015);
        }
        /// <summary>
        /// Resets only H104, writing in place through `CalcH104`. It passes the generic H minimum
        /// twice, whereas `ClearH100` reassigns `_CalcH104` with the H004 minimum.
        /// </summary>
        public void ClearH104()
        {
            SetList2Val(CalcH104, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_H, MIN_BATTLESKILLWORK_H);
        }
        /// <summary>
        /// 機能:Iの計算結果初期化
        /// </summary>
        public void ClearI005()
        {
            // `ClearI` ends by calling this, and it can also be called alone to reset just I005.
            _CalcI005 = SetInitialize(2, MIN_BATTLESKILLWORK_I005);
        }
        public void ClearI()
        {
            _CalcI001 = SetInitialize(2, MIN_BATTLESKILLWORK_I);
            _CalcI002 = SetInitialize(2, MIN_BATTLESKILLWORK_I);
            _CalcI003 = SetInitialize(2, MIN_BATTLESKILLWORK_I);
            _CalcI004 = SetInitialize(2, MIN_BATTLESKILLWORK_I);
            ClearI005();
        }
        public void ClearI013()
        {
            // Resets only I013, to its own minimum.
            _CalcI013 = SetInitialize(2, MIN_BATTLESKILLWORK_I013);
        }
        /// <summary>
        /// 機能:Iの計算結果初期化
        /// </summary>
        public void ClearCalcI()
        {
            // Resets just I014 and I023, a subset of what `ClearTimingCalc` reassigns.
            _CalcI014 = SetInitialize(2, MIN_BATTLESKILLWORK_I014);
            _CalcI023 = SetInitialize(2, MIN_BATTLESKILLWORK_I023);
        }
        public void ClearI018I022()
        {
            // Covers I018 and I020–I022, which `ClearTimingCalc` does not reassign. I019 is left
            // to `ClearTimingCalc`.
            _CalcI018 = SetInitialize(2, MIN_BATTLESKILLWORK_I018);
            _CalcI020 = SetInitialize(2, MIN_BATTLESKILLWORK_I020);
            _CalcI021 = SetInitialize(2, MIN_BATTLESKILLWORK_I021);
            _CalcI022 = SetInitialize(2, MIN_BATTLESKILLWORK_I022);
        }
        #endregion
    }
}
