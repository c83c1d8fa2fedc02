using System.Linq;
using GameDataSaveSet = CoreSystem.GameDataSaveSet;
using SystemDataSet = CoreSystem.SystemDataSet;
using DataSet;
using FunctionSets;
using Xunit;

namespace Game.Tests
{
	[CollectionDefinition("FunctionsState", DisableParallelization = true)]
	public class FunctionsStateCollection { }

	/// <summary>The game's rules as the screens reach them: FunctionSet.Instance / FunctionDataSet.Instance on shipped tables.</summary>
	[Collection("FunctionsState")]
	public class FunctionsTests : FreshStart
	{
		// a new game on the shipped tables: roster, items and heroines from the masters, resources at hand
		static UserDataSet NewGame(int resources = 100000)
		{
			var save = new UserDataSet();
			UserDataSet.Save = save;
			save.unitData.CreateUnitData(LDUnitDataSet.Instance);
			save.itemData = new ItemDataControl(LDItemDataSet.Instance);
			save.heroineData = new HeroineDataControl(LDHeroineDataSet.Instance);
			foreach (var r in save.forceData.resource) { r.now = resources; }
			return save;
		}

		static UnitData Employed(UserDataSet save, string id)
		{
			var ud = save.unitData.player.Find(u => u.id == id);
			ud.release = 1;
			return ud;
		}

		[Fact]
		public void EmployCostsMedalsAndFoodRefusesAShortPurseAndCreatesTheUnit()
		{
			var save = NewGame();
			var employ = FunctionSet.Instance.employ;
			var ud = save.unitData.player.Find(u => u.id == "u001");
			ud.release = 0;
			employ.employData.Clear();
			employ.employData.heroineData = save.heroineData[1];
			employ.employData.selectUnit = ud;
			employ.employData.titles[0] = LDTitleDataSet.Instance[1];
			// the recipe of u001 asks 1 x E17-01 and 2 x E17-02
			save.itemData.Find(i => i.id == "E17-01").max = 5;
			save.itemData.Find(i => i.id == "E17-02").max = 2;
			employ.UpdateEmployData();

			// cost: (10 + title ranks + 5) * (unit cost + 2)^2, paid in the unit's pay resource
			int expected = (10 + LDTitleDataSet.Instance[1].rank + 5) * (ud.cost + 2) * (ud.cost + 2);
			Assert.Equal(expected, employ.employData.cost.addpay);
			Assert.Equal(expected, employ.employData.status.cost);
			int[] lost = employ.employData.cost.GetTotal();
			Assert.Equal(expected, lost[ud.unitDatas.pay]);

			save.forceData.resource[ud.unitDatas.pay].now = expected - 1;
			Assert.False(employ.ErrorPreCheck());
			Assert.Equal(TextResource.Get("scene_employ", "error005", false), employ.ErrorCheck());

			save.forceData.resource[ud.unitDatas.pay].now = expected;
			Assert.True(employ.ErrorPreCheck());
			int count = save.heroineData[1].spawns.count;
			employ.CreatePayed();
			employ.OnCreateUnit();
			Assert.Equal(0, save.forceData.resource[ud.unitDatas.pay].now);
			Assert.Equal(count + 1, save.heroineData[1].spawns.count);
			Assert.Equal(1, ud.release);
			Assert.Equal(0, save.itemData.Find(i => i.id == "E17-02").max);
		}

		[Fact]
		public void EmployGrowthLetterBoundsTheMedalRarity()
		{
			NewGame();
			var employ = FunctionSet.Instance.employ;
			var e = UserDataSet.Save.unitData.player.Find(u => u.unitDatas.growth == "E");
			var rare2 = UserDataSet.Save.itemData.Find(i => i.rare == 2);
			var rare3 = UserDataSet.Save.itemData.Find(i => i.rare == 3);
			Assert.True(employ.GetEmployGrowth(e, rare2));
			Assert.False(employ.GetEmployGrowth(e, rare3));
			var f = UserDataSet.Save.unitData.player.Find(u => u.unitDatas.growth == "F");
			Assert.True(employ.GetEmployGrowth(f, rare3));
		}

		[Fact]
		public void EquipBuySellUseAndRemoveMoveItemsAndGold()
		{
			var save = NewGame(1000);
			var equip = FunctionSet.Instance.equip;
			equip.parIndex = 0;
			var im = save.itemData.Find(i => i.dataset.sale && string.IsNullOrEmpty(i.material) && i.limit > 1 && i.equipType.id != 15);
			int held = im.max;
			Assert.Equal("", equip.ErrorCheckBuy(im));
			equip.OnEquipBay(im);
			Assert.Equal(held + 1, im.max);
			Assert.Equal(1000 - im.price, save.forceData.resource[3].now);

			var ud = Employed(save, save.unitData.player.First(u => u.unitDatas.equipID.Contains(im.equipType.id)).id);
			int slot = ud.unitDatas.equipID.IndexOf(im.equipType.id);
			equip.OnDropEquip(slot, ud, im);
			Assert.Equal(im.index, ud.equips[slot].index);
			Assert.Equal(1, im.equips);
			Assert.Equal("個数が足りません。", equip.ErrorCheckSale(im));   // the only one is worn
			equip.OnEjectEquip(slot, ud);
			Assert.Equal(-1, ud.equips[slot].index);
			Assert.Equal(0, im.equips);

			equip.OnEquipSale(im);
			Assert.Equal(held, im.max);
			Assert.Equal(1000 - im.price + im.saleprice, save.forceData.resource[3].now);

			im.max = 1;
			Assert.Equal("", equip.ErrorCheckUse(im));
			equip.OnEquipUse(im);
			Assert.Equal(0, im.max);
			Assert.Equal("個数が足りません。", equip.ErrorCheckUse(im));
		}

		[Fact]
		public void EquipBuyRefusesAtTheLimitAndOnAShortPurse()
		{
			var save = NewGame(0);
			var equip = FunctionSet.Instance.equip;
			equip.parIndex = 0;
			var im = save.itemData.Find(i => i.price > 0 && string.IsNullOrEmpty(i.material) && i.limit > 1 && i.equipType.id != 15);
			Assert.Equal("コストが足りません。", equip.ErrorCheckBuy(im));
			im.max = im.limit;
			Assert.Equal("所持上限です。", equip.ErrorCheckBuy(im));
		}

		[Fact]
		public void RecoverAUnitAndADivisionPayingGold()
		{
			var save = NewGame(0);
			var recovery = FunctionSet.Instance.recovery;
			recovery.parIndex = 0;
			var ud = Employed(save, "u000");
			ud.hp.now = ud.hp.max - 10;
			int cost = recovery.GetUnitCost(ud);
			Assert.True(cost > 0);
			Assert.Equal("コストが足りません。", recovery.ErrorCheck(RecoveryFunction.CheckType.UnitRecovery, ud, null));

			save.forceData.resource[3].now = cost;
			Assert.Equal("", recovery.ErrorCheck(RecoveryFunction.CheckType.UnitRecovery, ud, null));
			recovery.UnitRecovery(ud);
			Assert.Equal(0, save.forceData.resource[3].now);
			Assert.Equal(ud.hp.max, ud.hp.now);

			var dd = save.divisions.player[0];
			dd.dominion = 0;   // as SetUnitPlayer forms a player division
			dd.divs[0] = ud.index;
			dd.leader = 0;
			ud.hp.now = ud.hp.max - 10;
			save.forceData.resource[3].now = 10000;
			Assert.Equal(cost, recovery.GetDivisionCost(dd));
			Assert.Equal(cost, recovery.GetAllDivisionCost());
			recovery.DivisionRecovery(dd);
			Assert.Equal(10000 - cost, save.forceData.resource[3].now);
			Assert.Equal(ud.hp.max, ud.hp.now);
		}

		[Fact]
		public void InvestInATownAndProduceAtTurnEnd()
		{
			var save = NewGame(100000);
			var domestic = FunctionSet.Instance.domestic;
			var city = save.forceData.domestic.city[0];
			int rank = city.rank, next = city.next;
			Assert.Equal("", domestic.ErrorCheck(0));
			domestic.Investment(0);
			Assert.Equal(rank + 1, city.rank);
			Assert.Equal(100000 - next, save.forceData.resource[0].now);

			// the towns held come from the mission's shipped map
			save.mapData = new MapDataControl();
			FunctionSet.Instance.gameloop.SetMission(LDMissionDataSet.Instance[0].uid);
			FunctionSet.Instance.gameloop.SetMapdata(0);
			int food = save.forceData.resource[0].now;
			var production = domestic.GetProduction();
			domestic.TurnEndProc();
			double[] time = save.gameData.GetTime;
			Assert.Equal(production[0] * ExtraConstants.WEEK_RATE[(int)time[0]][(int)time[1]], save.forceData.resource[0].add);
			Assert.Equal(food + save.forceData.resource[0].add, save.forceData.resource[0].now);
			Assert.True(save.forceData.resource[0].add > 0);
		}

		[Fact]
		public void MissionIsSetFromTheShippedTableAndItsRewardBoostedByDifficulty()
		{
			var save = NewGame();
			var m = LDMissionDataSet.Instance[1];
			FunctionSet.Instance.gameloop.SetMission(m.uid);
			Assert.Same(m, save.gameData.missionData);
			Assert.Equal(m.ident, save.gameData.mission);
			Assert.Equal(m.moved, save.gameData.moved);
			Assert.NotNull(FunctionSet.Instance.gamedata.GetGameInfoData().mission);

			save.gameData.difficulty = 0;
			save.gameData.difficulty2 = 0;
			Assert.Equal(100, FunctionSet.Instance.mission.GetRewardBoost(100));
			save.gameData.difficulty = 3;
			save.gameData.difficulty2 = 2;
			Assert.Equal(200, FunctionSet.Instance.mission.GetRewardBoost(100));
		}

		[Fact]
		public void MissionConditionsFollowTheLastMainScenarioFlag()
		{
			NewGame();
			// MissionControl lists the missions whose conditions hold (the class is internal to the game)
			var cond = (CoreSystem.Conditions.ConditionsBase)System.Activator.CreateInstance(
				typeof(CoreSystem.Conditions.ConditionsBase).Assembly.GetType("CoreSystem.Conditions.MissionConditions"));
			var flg = GameDataSaveSet.Instance.userControlDataSet.Flg;
			var main = new MissionDataSet { ident = "M01", display = "sMAIN01", preScenario = "s0101_0" };
			flg.Clear();
			Assert.False(cond.GetConditions(main));
			flg["lastMainScenario"] = "s0100_0";
			Assert.False(cond.GetConditions(main));
			flg["lastMainScenario"] = "s0101_0";
			Assert.True(cond.GetConditions(main));
			Assert.False(cond.GetConditions(new MissionDataSet { ident = "M01", display = "" }));
			flg.Clear();
		}

		[Fact]
		public void RankingReadsTheGameValuesAndSortsTheRoster()
		{
			var save = NewGame();
			save.gameData.chaos = 3;
			save.gameData.law = 4;
			var ranking = FunctionSet.Instance.ranking;
			Assert.Equal(3, ranking.GetValue0());
			Assert.Equal(4, ranking.GetValue1());
			Employed(save, "u000").ranking.attack = 5;
			Employed(save, "u001").ranking.attack = 9;
			var top = ranking.GetAttackRanking();
			Assert.Equal(new[] { save.unitData.player[1], save.unitData.player[0] }, top.Take(2));
		}

		[Fact]
		public void MapVoiceIsChosenForAWinByLevelAndForALoss()
		{
			var voice = FunctionSet.Instance.mapvoice;
			Assert.Contains(voice.GetWinVoice("m1002", 10), new[] { "cv_AA8521_a", "cv_AA8521_b" });
			Assert.Contains(voice.GetWinVoice("m1002", 76), new[] { "cv_AA8522_a", "cv_AA8522_b" });
			Assert.Contains(voice.GetLoseVoice("m1002"), new[] { "cv_AA8523_a", "cv_AA8523_b" });
			Assert.Equal("", voice.GetLoseVoice("nobody"));
		}

		[Fact]
		public void GameStartFlagsComeFromTheGameAndSystemFlagSets()
		{
			var start = FunctionSet.Instance.gamestart;
			var flg = GameDataSaveSet.Instance.userControlDataSet.Flg;
			var sflg = SystemDataSet.Save.Flg;
			flg.Clear();
			sflg.Clear();
			Assert.False(start.GetGameSettingDeusMode());
			Assert.False(start.GetGameSettingTrueClear());
			Assert.False(start.GetGameSettingNightMare());
			flg["unitUnchanging"] = true;
			sflg["sysClearChaos"] = true;
			sflg["sysClearMaxDiff"] = 4;
			sflg["sysClearMaxBerserk"] = 4;
			Assert.True(start.GetGameSettingDeusMode());
			Assert.True(start.GetGameSettingTrueClear());
			Assert.True(start.GetGameSettingNightMare());
			Assert.True(start.GetGameSettingBerserkOpen(5));
			Assert.False(start.GetGameSettingBerserkOpen(6));
			flg.Clear();
			sflg.Clear();
		}

		[Fact]
		public void RecoveryCheckTypesPickTheCostOfEachCommand()
		{
			var save = NewGame(0);
			var recovery = FunctionSet.Instance.recovery;
			recovery.parIndex = 0;
			Assert.Equal("", recovery.ErrorCheck(RecoveryFunction.CheckType.AllUnitRecovery, null, null));
			Assert.Equal("", recovery.ErrorCheck(RecoveryFunction.CheckType.AllDivisionRecovery, null, null));
			Assert.Equal("", recovery.ErrorCheck(RecoveryFunction.CheckType.DivisionRecovery, null, null));
			var ud = Employed(save, "u000");
			ud.hp.now = ud.hp.max - 10;
			Assert.Equal("コストが足りません。", recovery.ErrorCheck(RecoveryFunction.CheckType.AllUnitRecovery, null, null));
			Assert.Equal("", recovery.ErrorCheck(RecoveryFunction.CheckType.AllDivisionRecovery, null, null));
			recovery.parIndex = 2;   // 25%: a quarter of the gap costs a quarter
			Assert.Equal((int)(10 * 0.25 * ud.cost), recovery.GetAllUnitCost());
		}

		[Fact]
		public void InvestmentIsRefusedAtTheRankLimitAndOnAShortPurse()
		{
			var save = NewGame(0);
			var domestic = FunctionSet.Instance.domestic;
			Assert.Equal("コストが足りません。", domestic.ErrorCheck(0));
			save.forceData.domestic.city[0].rank = ExtraConstants.BASEINFO_RANKLIMIT[save.gameData.difficulty];
			Assert.Equal("この難易度でのランクが上限です。", domestic.ErrorCheck(0));
		}
	}
}
