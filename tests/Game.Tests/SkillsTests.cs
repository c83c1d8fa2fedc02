/*
 * Checks that skills given to a unit of the new game's army take effect at their timing. Each test
 * builds a division through TitleNewGame and clears its units' skills. It then adds skills by id
 * with their arguments, runs one timing's exec call on the unit's skill list, and compares a work
 * value with the value read just before the call. Every test reads or replaces UserDataSet.Save,
 * so the class sits in the "UserDataSet" collection and runs apart from other tests that do the
 * same.
 */
using System.Collections.Generic;
using BattleSystem;
using DataSet;
using SkillConfig;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // UserDataSet.Save を差し替えるので、同じくセーブデータを使うテストと並べて走らせない
    [Collection("UserDataSet")]
    public class SkillsTests : FreshStart
    {
        // タイトルの新しいゲームが作る自軍の師団（固有スキルは外し、与えたスキルだけが働く：A001 などは戦闘計算を使う）
        static DivisionData ArmyDivision(int index)
        {
            // TitleNewGame rebuilds UserDataSet.Save, so each call starts from a fresh army.
            // Clearing every unit's skills afterwards leaves only the skills the test adds.
            TitleNewGame();
            DivisionData div = UserDataSet.Save.divisions.player[index];
            div.GetUnitData().ForEach(u => u.skills.Clear());
            return div;
        }

        static SkillBase Give(UnitData ud, string id, params int[] args)
        {
            // The unit is both the skill's owner and its only target. AddSkillsId returns null
            // when the id names no skill, as the next test expects.
            return ud.skills.AddSkillsId(id, true, ud, new List<UnitData> { ud }, args);
        }

        [Fact]
        public void UnknownSkillIdAddsNothing()
        {
            UnitData ud = ArmyDivision(0).unit[0];
            // An unknown skill adds no entry, whether it is looked up by id or by name, so
            // SkillCount stays 0.
            Assert.Null(Give(ud, "NOSUCH"));
            Assert.Null(ud.skills.AddSkillsName("存在しないスキル"));
            Assert.Equal(0, ud.skills.skills.SkillCount);
        }

        // 開幕：砲撃障壁(E005)は開幕ダメージ軽減値を、計算：イベイド(J013)は戦闘計算時に回避率をユニットに積む
        [Fact]
        public void OpeningAndCalcTimingSkillsRaiseTheirWorkValues()
        {
            DivisionData div = ArmyDivision(0);
            UnitData ud = div.unit[0];
            Give(ud, "E005", 30);
            Give(ud, "J013", 40);
            // The baselines are read after BattleDamagesInit, so the asserts measure only what the
            // two exec calls add: 30 from E005 at battle start and 40 from J013 at calc timing.
            div.BattleDamagesInit();
            int opening = ud.work.CalcE005[0];
            int evade = ud.work.CalcJ013_[0];

            ud.skills.skills.BattleStartSkillExecCalc(div, new List<DivisionData> { div });
            ud.skills.skills.BattleCalcTimingSkillExecCalc(div, new List<DivisionData> { div }, ud);

            Assert.Equal(opening + 30, ud.work.CalcE005[0]);
            Assert.Equal(evade + 40, ud.work.CalcJ013_[0]);
        }

        // ラウンド：I010 はラウンドごとに加算、回数付きスキルはラウンド終了で消える
        [Fact]
        public void RoundSkillRunsEachRoundAndCountedSkillExpires()
        {
            DivisionData div = ArmyDivision(0);
            UnitData ud = div.unit[0];
            // I010 adds its first argument (5) once per round. With 1 as its last argument it is
            // gone after one RoundEnd. E005 is given no count, so it survives the round with
            // SkillBase.MAXCOUNT.
            Give(ud, "I010", 5, 0, 0, 0, 1);
            Give(ud, "E005", 10);
            int before = ud.work.CalcI010[0];

            ud.skills.skills.BattleUnitSkillExecCalc(div, null, ud, new List<UnitData> { ud });
            div.RoundEnd();

            Assert.Equal(before + 5, ud.work.CalcI010[0]);
            Assert.Empty(ud.skills.skills.GetSkillId("I010"));
            Assert.Equal(SkillBase.MAXCOUNT, ud.skills.skills.GetSkillId("E005")[0].count);
        }

        // 称号・装備：S001 は称号なら status、装備(Item)なら itemStatus に攻撃値を足す
        [Fact]
        public void TitleAndItemSkillsAddToTheirStatus()
        {
            UnitData ud = ArmyDivision(0).unit[0];
            // The same skill id lands on a different total by its mode. Title power 12 goes to
            // status and Item power 8 goes to itemStatus, and neither is added to the other.
            ud.SetSkillData(new SkillData { id = "S001", power = 12 }, -1, (int)SkillBase.SkillMode.Title, -1);
            ud.SetSkillData(new SkillData { id = "S001", power = 8 }, -1, (int)SkillBase.SkillMode.Item, -1);

            ud.skills.skills.StatusExecCalc(ud);

            Assert.Equal(12, ud.work.status.pow);
            Assert.Equal(8, ud.work.itemStatus.pow);
        }

        // アシスト：支援ユニットの必殺耐性(Z020)が攻撃師団全員に付く
        [Fact]
        public void AssistSkillGivesCriticalResistanceToTheDivision()
        {
            DivisionData div = ArmyDivision(1);
            // Position 1 makes unit[1] the division's assist unit. Its Z020 must reach unit[0] as
            // well.
            div.assistUnitPosition[0] = 1;
            UnitData assist = div.unit[1];
            Give(assist, "Z020", 4);
            // The assist call is given a BattleCalc named STR_BATTLECALC, with both sides'
            // division slots filled and the test division at index 0. The object is destroyed in
            // finally even if the call throws.
            GameObject go = new GameObject(DataSetDef.STR_BATTLECALC);
            BattleCalc calc = go.AddComponent<BattleCalc>();
            calc.battleDivision = new List<DivisionData>();
            for (int i = 0; i < DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE * 2; i++)
            {
                calc.battleDivision.Add(i == 0 ? div : new DivisionData());
            }
            int before = div.unit[0].work.CalcJ025_[0];

            try
            {
                div.AssistSkillExecCalc(SkillBase.SkillHierarchy.Passive1, SkillBase.SkillTiming.計算);
            }
            finally
            {
                Object.Destroy(go);
            }

            // The bonus is 4 plus the whole square root of WISALIVE, capped at
            // MAX_BATTLESKILLWORK_Z_TOTAL. For example, WISALIVE 20 gives 4 + 4 = 8 below the cap.
            // Both units get the same total.
            int expected = before + System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, 4 + (int)System.Math.Sqrt(div.WISALIVE));
            Assert.Equal(expected, div.unit[0].work.CalcJ025_[0]);
            Assert.Equal(expected, div.unit[1].work.CalcJ025_[0]);
        }
    }
}
