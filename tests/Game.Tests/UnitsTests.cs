/*
 * Checks units, divisions and the save slot against the shipped tables. The tests cover the level
 * and experience conversion, a new game hero's status growth, and HP loss through a field barrier
 * on an enemy division built from the shipped division table. They also write a save slot, load it
 * into an empty UserDataSet and write it again. All of them share the static UserDataSet.Save, so
 * they run in a collection with parallel runs turned off.
 */
using System.Collections.Generic;
using System.IO;
using DataSet;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Classes marked with this collection name do not run alongside one another, because each one
    /// replaces or mutates UserDataSet.Save.
    /// </summary>
    [CollectionDefinition("UserDataSet", DisableParallelization = true)]
    public class UserDataSetCollection { }

    /// <summary>
    /// ユニット・師団・戦闘ワーク・ゲーム進行とその保存（UserDataSet.Save を使うので順に実行する）
    /// </summary>
    [Collection("UserDataSet")]
    public class UnitsTests : FreshStart
    {
        private static DivisionData CreateEnemyDivision()
        {
            // This reads the shipped division table, takes the first legion whose dominion is not
            // the player's and creates its division. As the next test checks, its units go into
            // UserDataSet.Save.unitData.enemy.
            UserDataSet.enemyDivisions = CoreSystem.AssetLoad.ReadDataSet<LDDivisionDataSet>("dataset/LDDivisionDataSet_0");
            int legion = UserDataSet.enemyDivisions.FindIndex(a => a.dominion != DataSetDef.DOMINION_PLAYER);
            return UserDataSet.Save.divisions.CreateDivisionData(0, legion, 0, true);
        }

        [Fact]
        public void LevelAndExperienceRoundTrip()
        {
            // LevelData.GetLevel: (int)((DOUBLE)(float)(ex / 10)).Sqrt + 1、GetExp: (lv-1)^2 × 10
            var ld = new LevelData();
            // GetExp(5) = (5-1)^2 × 10 = 160. For 160, 160/10 = 16, sqrt 4, + 1 = 5. For 159,
            // integer division gives 15, sqrt about 3.87 truncates to 3, + 1 = 4. For 0, the level
            // is 1.
            Assert.Equal(160, ld.GetExp(5));
            Assert.Equal(5, ld.GetLevel(160));
            Assert.Equal(4, ld.GetLevel(159));
            Assert.Equal(1, ld.GetLevel(0));
        }

        [Fact]
        public void AUnitOfTheNewGamesArmy_StatusGrowsWithLevelAndKeepsEquipment()
        {
            TitleNewGame();
            UnitData ud = UserDataSet.Save.divisions.player[0].unit[0]; // the hero
            List<int> before = ud.CalcStatus();
            ud.SetEquip(0, LDItemDataSet.Instance[1]);
            int level = ud.LEVEL;
            // The test adds a large amount of experience to force at least one level-up. It then
            // asserts that the first four status values all rise and that slot 0 still holds item
            // 1.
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
            // A barrier of 30 on field 1 absorbs the first 30 of 50 damage. SubHP returns 30, the
            // barrier drops to 0 and only 20 reaches HP.
            UserDataSet.Save.divisionField[1].barrier = 30;
            int absorbed = dd.SubHP(loc, 50, new List<DivisionData> { dd });
            Assert.Equal(30, absorbed);
            Assert.Equal(0, UserDataSet.Save.divisionField[1].barrier);
            Assert.Equal(max - 20, dd.unit[loc].HP);
            dd.FullAll();
            Assert.Equal(max, dd.unit[loc].HP);

            dd.leader = DataSetDef.NONINDEX;
            // With the leader cleared, AutoLeaderSet picks loc, the first occupied slot of divs.
            dd.AutoLeaderSet();
            Assert.Equal(loc, dd.leader);
        }

        [Fact]
        public void SaveSlot_LoadsBackEqual()
        {
            TitleNewGame();
            DivisionData dd = CreateEnemyDivision();
            // The turn, the flag and the map position are marker values, so after the load the
            // asserts can tell restored data from defaults.
            UserDataSet.Save.gameData.turn = 7;
            CoreSystem.GameDataSaveSet.Instance.userControlDataSet.Flg["fb_LvPlus"] = 1;
            UserDataSet.Save.mapData.position = new UnityEngine.Vector3(1f, 2f, 3f);
            List<string> skillIds = UserDataSet.Save.unitData.player[0].skills.skills.skill.ConvertAll(a => a.id + ":" + a.power + ":" + a.count);
            Assert.NotEmpty(skillIds);
            CoreSystem.GameDatas.Instance.SaveUserDatasCall(99, "thumsave/test.jpg");
            string saved = File.ReadAllText(CoreSystem.GameDatas.GetSaveFilePath(99));
            Assert.False(CoreSystem.GameDatas.isLoaded);

            // An empty UserDataSet ensures the values checked below can only have come from the
            // file.
            UserDataSet.Save = new UserDataSet();
            Assert.True(CoreSystem.GameDatas.LoadUserDatas(99));
            Assert.True(CoreSystem.GameDatas.isLoaded);
            Assert.Equal(7, UserDataSet.Save.gameData.turn);
            Assert.Equal(dd.unique, UserDataSet.Save.divisions.enemy[0].unique);
            Assert.Equal(1, (int)CoreSystem.GameDataSaveSet.Instance.userControlDataSet.Flg["fb_LvPlus"]);
            Assert.Equal(new UnityEngine.Vector3(1f, 2f, 3f), UserDataSet.Save.mapData.position); // マップの位置（Vector3）も戻る
            // スキルは種類名と保存文字列から作り直され、持ち主のユニットに結び直される
            UnitData loaded = UserDataSet.Save.unitData.player[0];
            Assert.Equal(skillIds, loaded.skills.skills.skill.ConvertAll(a => a.id + ":" + a.power + ":" + a.count));
            Assert.All(loaded.skills.skills.skill, a => Assert.Same(loaded, a.unitFrom));
            Assert.All(UserDataSet.Save.divisions.enemy[0].GetUnitData(), u => Assert.All(u.skills.skills.skill, a => Assert.Same(u, a.unitFrom)));

            CoreSystem.GameDatas.Instance.SaveUserDatasCall(99, "thumsave/test.jpg");
            string again = File.ReadAllText(CoreSystem.GameDatas.GetSaveFilePath(99));
            // Only the text from the "save" key onward must match between the two writes. A load
            // followed by a save then reproduces the saved data.
            Assert.Equal(saved.Substring(saved.IndexOf("\"save\"")), again.Substring(again.IndexOf("\"save\"")));
            // Slot 98 was never written by this test, and loading it returns false.
            Assert.False(CoreSystem.GameDatas.LoadUserDatas(98));
        }
    }
}
