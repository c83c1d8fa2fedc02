using System.Collections.Generic;
using System.IO;
using DataSet;
using Xunit;

namespace Game.Tests
{
    [CollectionDefinition("UserDataSet", DisableParallelization = true)]
    public class UserDataSetCollection { }

    /// <summary>
    /// ユニット・師団・戦闘ワーク・ゲーム進行とその保存（UserDataSet.Save を使うので順に実行する）
    /// </summary>
    [Collection("UserDataSet")]
    public class UnitsTests : FreshStart
    {
        public UnitsTests()
        {
            UserDataSet.Save = new UserDataSet();
            UserDataSet.Save.unitData.CreateUnitData(LDUnitDataSet.Instance);
        }

        private static DivisionData CreateEnemyDivision()
        {
            UserDataSet.enemyDivisions = CoreSystem.AssetLoad.ReadDataSet<LDDivisionDataSet>("dataset/LDDivisionDataSet_0");
            int legion = UserDataSet.enemyDivisions.FindIndex(a => a.dominion != DataSetDef.DOMINION_PLAYER);
            return UserDataSet.Save.divisions.CreateDivisionData(0, legion, 0, true);
        }

        [Fact]
        public void UnitFromShippedTable_StatusGrowsWithLevelAndKeepsEquipment()
        {
            LDUnitDataSet table = LDUnitDataSet.Instance;
            List<UnitData> player = UserDataSet.Save.unitData.player;
            Assert.Equal(table.Count, player.Count);
            UnitData ud = player[0];
            Assert.Equal(table[0].id, ud.id);
            Assert.Equal(table[0].basic.hp, ud.MAXHP);

            List<int> before = ud.CalcStatus();
            ud.SetEquip(0, LDItemDataSet.Instance[1]);
            int level = ud.LEVEL;
            ud.AddExp(10000);
            List<int> after = ud.GetStatusRefresh(ud.dominion);

            Assert.Equal(LDItemDataSet.Instance[1].index, ud.equips[0].index);
            Assert.True(ud.LEVEL > level);
            for (int i = 0; i < 4; i++)
            {
                Assert.True(after[i] > before[i], "status " + i);
            }
        }

        [Fact]
        public void EnemyDivisionFromShippedTable_LosesAndRestoresHpAndSetsLeader()
        {
            DivisionData dd = CreateEnemyDivision();
            List<UnitData> units = dd.GetUnitData();
            Assert.NotEmpty(units);
            Assert.Equal(units.Count, UserDataSet.Save.unitData.enemy.Count);
            Assert.All(units, u => Assert.True(u.EnemyDivision));

            int loc = dd.divs.FindIndex(a => a > DataSetDef.NONINDEX);
            int max = dd.unit[loc].MAXHP;
            UserDataSet.Save.divisionField[1].barrier = 30;
            int absorbed = dd.SubHP(loc, 50, new List<DivisionData> { dd });
            Assert.Equal(30, absorbed);
            Assert.Equal(0, UserDataSet.Save.divisionField[1].barrier);
            Assert.Equal(max - 20, dd.unit[loc].HP);
            dd.FullAll();
            Assert.Equal(max, dd.unit[loc].HP);

            dd.leader = DataSetDef.NONINDEX;
            dd.AutoLeaderSet();
            Assert.Equal(loc, dd.leader);
        }

        // 拠点画面の編成：戦闘計算オブジェクトの無い場面でも、計算時パッシブ（u000 の K004）を持つユニットを師団に置ける
        [Fact]
        public void PlaceUnitInDivisionOutsideBattle()
        {
            UnitData ud = UserDataSet.Save.unitData.player[0];
            Assert.NotEmpty(ud.skills.skills.GetSkillId("K004"));
            DivisionData dd = UserDataSet.Save.divisions.player[0];
            dd.SetUnitPlayer(1, ud);

            Assert.Equal(ud.index, dd.divs[1]);
            Assert.Same(dd, ud.skills.skills.GetSkillId("K004")[0].divFrom);
            Assert.True(ud.status.pow > 0);
        }

        [Fact]
        public void SaveSlot_LoadsBackEqual()
        {
            DivisionData dd = CreateEnemyDivision();
            UserDataSet.Save.gameData.turn = 7;
            CoreSystem.GameDataSaveSet.Instance.userControlDataSet.Flg["fb_LvPlus"] = 1;
            List<string> skillIds = UserDataSet.Save.unitData.player[0].skills.skills.skill.ConvertAll(a => a.id + ":" + a.power + ":" + a.count);
            Assert.NotEmpty(skillIds);
            CoreSystem.GameDatas.Instance.SaveUserDatasCall(99, "thumsave/test.jpg");
            string saved = File.ReadAllText(CoreSystem.GameDatas.GetSaveFilePath(99));
            Assert.False(CoreSystem.GameDatas.isLoaded);

            UserDataSet.Save = new UserDataSet();
            Assert.True(CoreSystem.GameDatas.LoadUserDatas(99));
            Assert.True(CoreSystem.GameDatas.isLoaded);
            Assert.Equal(7, UserDataSet.Save.gameData.turn);
            Assert.Equal(dd.unique, UserDataSet.Save.divisions.enemy[0].unique);
            Assert.Equal(1, (int)CoreSystem.GameDataSaveSet.Instance.userControlDataSet.Flg["fb_LvPlus"]);
            // スキルは種類名と保存文字列から作り直され、持ち主のユニットに結び直される
            UnitData loaded = UserDataSet.Save.unitData.player[0];
            Assert.Equal(skillIds, loaded.skills.skills.skill.ConvertAll(a => a.id + ":" + a.power + ":" + a.count));
            Assert.All(loaded.skills.skills.skill, a => Assert.Same(loaded, a.unitFrom));
            Assert.All(UserDataSet.Save.divisions.enemy[0].GetUnitData(), u => Assert.All(u.skills.skills.skill, a => Assert.Same(u, a.unitFrom)));

            CoreSystem.GameDatas.Instance.SaveUserDatasCall(99, "thumsave/test.jpg");
            string again = File.ReadAllText(CoreSystem.GameDatas.GetSaveFilePath(99));
            Assert.Equal(saved.Substring(saved.IndexOf("\"save\"")), again.Substring(again.IndexOf("\"save\"")));
            Assert.False(CoreSystem.GameDatas.LoadUserDatas(98));
        }

        [Fact]
        public void GameData_TimeWeekAndRounds()
        {
            GameData gd = new GameData();
            gd.weekTime.week = (int)DataSetDef.ENUM_WEEK.火;
            Assert.True(gd.Day);
            Assert.Equal(100 + DataSetDef.ENH_WEEK, gd.weekTime.GetWeekCoef(new List<int> { (int)DataSetDef.ENUM_WEEK.火 }));
            Assert.Equal(100 + DataSetDef.DEG_WEEK, gd.weekTime.GetWeekCoef(new List<int> { (int)DataSetDef.ENUM_WEEK.水 }));
            gd.weekTime.IncTime();
            Assert.False(gd.Day);
            gd.weekTime.IncTime();
            Assert.True(gd.Day);
            Assert.Equal((int)DataSetDef.ENUM_WEEK.水, gd.weekTime.week);

            gd.battleRound = 5;
            gd.DecBattleCount();
            Assert.Equal(4, gd.battleCount);
            gd.InitCountBattle();
            gd.IncCountBattle();
            Assert.Equal(DataSetDef.MIN_COUNTBATTLE + 1, gd.countBattle);
        }
    }
}
