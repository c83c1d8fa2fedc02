/*
 * Tests the game's rule objects reached through FunctionSet.Instance (employ, equip, recovery,
 * domestic, mission, map voice) and the internal MissionConditions, mostly by calling their
 * methods directly rather than through screens. Each test starts from the reset FreshStart gives
 * it, and most first run the title's new game so that an army, heroines and items exist. The
 * empty-save tests set only the fields they read. Everything they touch is static, so the tests
 * share one collection.
 */
using GameDataSaveSet = CoreSystem.GameDataSaveSet;
using DataSet;
using FunctionSets;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The collection is marked not to run in parallel, because every test here reads and writes
	/// the same static save and rule sets.
	/// </summary>
	[CollectionDefinition("FunctionsState", DisableParallelization = true)]
	public class FunctionsStateCollection { }

	/// <summary>The game's rules as the screens reach them: FunctionSet.Instance / FunctionDataSet.Instance on shipped tables.</summary>
	[Collection("FunctionsState")]
	public class FunctionsTests : FreshStart
	{
		[Fact]
		public void EmployCostsMedalsAndFoodRefusesAShortPurseAndCreatesTheUnit()
		{
			TitleNewGame(); // Bell (u001) joins only in the prologue: free to employ before it
			var save = UserDataSet.Save;
			var employ = FunctionSet.Instance.employ;
			var ud = save.unitData.player.Find(u => u.id == "u001");
			// Clearing first drops any earlier choice. UpdateEmployData then computes the cost
			// from heroine 1, the selected unit and the rank-1 title in the first slot.
			employ.employData.Clear();
			employ.employData.heroineData = save.heroineData[1];
			employ.employData.selectUnit = ud;
			employ.employData.titles[0] = LDTitleDataSet.Instance[1];
			// the recipe of u001 asks 1 x E17-01 and 2 x E17-02 (a new game holds ten of each)
			int medals = save.itemData.Find(i => i.id == "E17-02").max;
			employ.UpdateEmployData();

			// cost: (10 + title ranks + 5) * (unit cost + 2)^2, paid in the unit's pay resource
			int expected = (10 + LDTitleDataSet.Instance[1].rank + 5) * (ud.cost + 2) * (ud.cost + 2);
			Assert.Equal(expected, employ.employData.cost.addpay);
			// GetTotal gives one total per resource, so only the pay resource's index carries the
			// whole cost.
			int[] lost = employ.employData.cost.GetTotal();
			Assert.Equal(expected, lost[ud.unitDatas.pay]);

			// One short of the cost fails the pre-check, and ErrorCheck returns the error005 text
			// of scene_employ.
			save.forceData.resource[ud.unitDatas.pay].now = expected - 1;
			Assert.False(employ.ErrorPreCheck());
			Assert.Equal(TextResource.Get("scene_employ", "error005", false), employ.ErrorCheck());

			// Exactly the cost passes, and paying it leaves zero. Paying comes before creating the
			// unit, which raises the heroine's spawn count and sets release to 1.
			save.forceData.resource[ud.unitDatas.pay].now = expected;
			Assert.True(employ.ErrorPreCheck());
			int count = save.heroineData[1].spawns.count;
			employ.CreatePayed();
			employ.OnCreateUnit();
			Assert.Equal(0, save.forceData.resource[ud.unitDatas.pay].now);
			Assert.Equal(count + 1, save.heroineData[1].spawns.count);
			Assert.Equal(1, ud.release);
			Assert.Equal(medals - 2, save.itemData.Find(i => i.id == "E17-02").max);
		}

		[Fact]
		public void EmployGrowthLetterBoundsTheMedalRarity()
		{
			TitleNewGame();
			var employ = FunctionSet.Instance.employ;
			// Growth E accepts a rarity-2 medal but not a rarity-3 one, while growth F accepts
			// rarity 3.
			var e = UserDataSet.Save.unitData.player.Find(u => u.unitDatas.growth == "E");
			var rare2 = UserDataSet.Save.itemData.Find(i => i.rare == 2);
			var rare3 = UserDataSet.Save.itemData.Find(i => i.rare == 3);
			Assert.True(employ.GetEmployGrowth(e, rare2));
			Assert.False(employ.GetEmployGrowth(e, rare3));
			var f = UserDataSet.Save.unitData.player.Find(u => u.unitDatas.growth == "F");
			Assert.True(employ.GetEmployGrowth(f, rare3));
		}

		[Fact]
		public void EquipBuyRefusesAtTheLimitAndOnAShortPurse()
		{
			TitleNewGame();
			var save = UserDataSet.Save;
			// Every resource is emptied so that any priced item meets a short purse.
			foreach (var r in save.forceData.resource) { r.now = 0; }
			var equip = FunctionSet.Instance.equip;
			equip.parIndex = 0;
			var im = save.itemData.Find(i => i.price > 0 && string.IsNullOrEmpty(i.material) && i.limit > 1 && i.equipType.id != 15);
			Assert.Equal("コストが足りません。", equip.ErrorCheckBuy(im));
			// The purse is still empty here, yet the limit message wins, so the limit is checked
			// before the cost.
			im.max = im.limit;
			Assert.Equal("所持上限です。", equip.ErrorCheckBuy(im));
		}

		[Fact]
		public void RecoveryCostsTheChosenShareOfTheGap()
		{
			TitleNewGame();
			var recovery = FunctionSet.Instance.recovery;
			var ud = UserDataSet.Save.divisions.player[0].unit[0]; // the hero, employed by the new game
			ud.hp.now = ud.hp.max - 10;
			recovery.parIndex = 2;   // 25%: a quarter of the gap costs a quarter
			// For example, with a unit cost of 4 this is (int)(10 * 0.25 * 4) = 10.
			Assert.Equal((int)(10 * 0.25 * ud.cost), recovery.GetAllUnitCost());
		}

		[Fact]
		public void TheTownsHeldProduceAtTurnEnd()
		{
			// the towns held on the map of a new game's first mission
			TitleNewGame();
			ReadThePrologue();
			GoToTheFirstMission();
			var save = UserDataSet.Save;
			var domestic = FunctionSet.Instance.domestic;
			int food = save.forceData.resource[0].now;
			// Production is read before TurnEndProc. The turn's food gain is that production
			// scaled by WEEK_RATE at the current time's two indices, and it is added to the stock.
			var production = domestic.GetProduction();
			domestic.TurnEndProc();
			double[] time = save.gameData.GetTime;
			Assert.Equal(production[0] * ExtraConstants.WEEK_RATE[(int)time[0]][(int)time[1]], save.forceData.resource[0].add);
			Assert.Equal(food + save.forceData.resource[0].add, save.forceData.resource[0].now);
			Assert.True(save.forceData.resource[0].add > 0);
		}

		[Fact]
		public void MissionRewardIsBoostedByDifficulty()
		{
			// No new game is made, and only the two difficulty fields are set on the reset save.
			// Both at zero leave 100 as it is, while 3 and 2 double it.
			var save = UserDataSet.Save;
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
			// MissionControl lists the missions whose conditions hold (the class is internal to the game)
			var cond = (CoreSystem.Conditions.ConditionsBase)System.Activator.CreateInstance(
				typeof(CoreSystem.Conditions.ConditionsBase).Assembly.GetType("CoreSystem.Conditions.MissionConditions"));
			var flg = GameDataSaveSet.Instance.userControlDataSet.Flg;
			var main = new MissionDataSet { ident = "M01", display = "sMAIN01", preScenario = "s0101_0" };
			flg.Clear();
			// With no flag the mission is closed. An earlier scenario keeps it closed, and only a
			// lastMainScenario equal to its preScenario opens it. An empty display is never
			// listed.
			Assert.False(cond.GetConditions(main));
			flg["lastMainScenario"] = "s0100_0";
			Assert.False(cond.GetConditions(main));
			flg["lastMainScenario"] = "s0101_0";
			Assert.True(cond.GetConditions(main));
			Assert.False(cond.GetConditions(new MissionDataSet { ident = "M01", display = "" }));
			flg.Clear();
		}

		[Fact]
		public void MapVoiceIsChosenForAWinByLevelAndForALoss()
		{
			var voice = FunctionSet.Instance.mapvoice;
			// For the same map, level 10 and level 76 draw from different voice pairs, and an
			// unknown id gives an empty lose voice.
			Assert.Contains(voice.GetWinVoice("m1002", 10), new[] { "cv_AA8521_a", "cv_AA8521_b" });
			Assert.Contains(voice.GetWinVoice("m1002", 76), new[] { "cv_AA8522_a", "cv_AA8522_b" });
			Assert.Contains(voice.GetLoseVoice("m1002"), new[] { "cv_AA8523_a", "cv_AA8523_b" });
			Assert.Equal("", voice.GetLoseVoice("nobody"));
		}

		[Fact]
		public void InvestmentIsRefusedOnAShortPurse()
		{
			TitleNewGame();
			foreach (var r in UserDataSet.Save.forceData.resource) { r.now = 0; }
			// With every resource emptied, investing in entry 0 is refused with the short-cost
			// message.
			Assert.Equal("コストが足りません。", FunctionSet.Instance.domestic.ErrorCheck(0));
		}
	}
}
