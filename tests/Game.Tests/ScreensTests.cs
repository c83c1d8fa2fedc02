using System;
using System.Linq;
using _ExtensionMethods;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;
using Assert = Xunit.Assert;

namespace Game.Tests
{
	/// <summary>The base's screens (employ, equip, mission select, operation) built as the Player builds their scenes.</summary>
	[Collection("PlayerLoop")]
	public class ScreensTests : FreshStart
	{
		// the state the title's new game makes (units, heroines, items from the shipped tables), reached through the root flow
		static void NewGame()
		{
			CoreSystem.RootManager.RootManager.isStart = true;
			TitleScene.TitleControl.CreateNewGameData();
			GameDataSaveSet.Instance.userControlDataSet.Flg["lastMainScenario"] = "s0000"; // the opening scenario was seen
		}

		/// <summary>
		/// Five frames after each load or click give the screen's start-up or the click's follow-up
		/// time to run; longer motions pass a larger n.
		/// </summary>
		static void Frames(int n = 5)
		{
			for (int i = 0; i < n; i++) PlayerLoop.Frame();
		}

		static T Open<T>(string scene) where T : Component
		{
			// Set on every open, before Load, so the scene is built by the Player's builder
			// whatever an earlier step left there.
			SceneManager.sceneBuilder = Player.SceneBuilder.Build;
			SceneManager.Load(scene, LoadSceneMode.Single);
			Frames();
			// Null when the loaded scene holds no T; callers use the result directly.
			return UnityEngine.Object.FindObjectOfType<T>();
		}

		static void Click(string path)
		{
			GameObject go = GameObject.Find(path);
			// A wrong path fails here, at the path, rather than as a null inside Execute.
			Assert.NotNull(go);
			// The click goes through EventSystem.current as a pointer-click event, so it reaches
			// the same handler a real click does; the frames after it let its effects show.
			ExecuteEvents.Execute(go, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
			Frames();
		}

		static string Text(string path)
		{
			// An unknown path throws a NullReferenceException here, since Find gives null.
			return GameObject.Find(path).GetComponent<TMP_Text>().text;
		}

		// a check dialog shows the refusal; OK closes it
		static void AssertDialog(string text)
		{
			Assert.True(DialogControl.isDialog);
			Assert.Equal(text, Text("DialogCanvas/Panel/Text"));
			Click("DialogCanvas/Panel/OK");
		}

		[Fact]
		public void MissionSelectChoosesAMissionAndHandsItOver()
		{
			NewGame();
			var control = Open<MissionScene.MissionControl>("MissionScene");
			Assert.True(control.IsShow);
			// Row 0 is expected to show the first table entry that has an ident.
			var first = (MissionDataSet)LDMissionDataSet.Instance.Find(m => !m.ident.IsEmpty());
			Assert.Equal(first.name, Text("MissionControl/EventCanvas/eventlist/plate_list/List/row0/Panel/name"));

			Click("MissionControl/EventCanvas/eventlist/plate_list/List/row0");
			Assert.Equal(0, MissionScene.MissionControl.selectMission);

			string node = null;
			var old = CoreModalControl.OnGoNode;
			// Captures the node instead of moving to it; the finally puts the original back for
			// later tests.
			CoreModalControl.OnGoNode = n => node = n;
			try
			{
				// a mission that costs more moves than are left
				int cost = first.moved;
				// The cost is made one past what is left: with 10 moves left it becomes -11, and
				// 10 + (-11) = -1.
				first.moved = -UserDataSet.Save.gameData.moved - 1;
				Click("MissionControl/EventCanvas/info/platetop/Button");
				// Restored right after the click and before any assert, so a failing assert does
				// not leave the shared table entry changed.
				first.moved = cost;
				AssertDialog("行動力が足りません。");
				Assert.Null(node);
				Assert.True(UserDataSet.Save.gameData.mission.IsEmpty());

				int moved = UserDataSet.Save.gameData.moved;
				Click("MissionControl/EventCanvas/info/platetop/Button");
				Frames(30); // the screen's closing motion, then the hand-over
				Assert.Equal(first.ident, node);
				Assert.Equal(first.ident, UserDataSet.Save.gameData.mission);
				// The mission's value is added to the save's moves.
				Assert.Equal(moved + first.moved, UserDataSet.Save.gameData.moved);
			}
			finally { CoreModalControl.OnGoNode = old; }
		}
	
		[Fact]
		public void OperationInvestsInATownAndGoldPaysTheRecovery()
		{
			// a new game's first mission: after one turn on its map the units' levels rise past their HP
			TitleNewGame();
			ReadThePrologue();
			GoToTheFirstMission();
			Click("MapSceneControl/BottomCanvas/menu/Turn");
			Frames(1200);
			Click("MapSceneControl/BottomCanvas/menu/Button3");
			Frames(30);
			var force = UserDataSet.Save.forceData;
			var domestic = FunctionSet.Instance.domestic;
			BaseInfo farm = force.domestic.city[0];
			// Read before the click, so each assert below compares with the state before the
			// rank-up.
			int rank = farm.rank, next = farm.next, food = force.resource[0].now, production = domestic.GetAllPproduction()[0];

			const string O = "OperationControl/OperationCanvas/";
			Click(O + "panel/controlplate/resource0"); // paid in food
			Assert.Equal(rank + 1, farm.rank);
			// A rank-up is paid with the farm's `next` in food.
			Assert.Equal(food - next, force.resource[0].now);
			Assert.True(domestic.GetAllPproduction()[0] > production);
			// Capped at ten clicks so a limit that is never reached cannot loop forever; the click
			// after it goes past the limit.
			for (int i = 0; i < 10 && farm.rank < farm.rankLimit; i++) Click(O + "panel/controlplate/resource0");
			Click(O + "panel/controlplate/resource0"); // the difficulty's top rank
			AssertDialog("この難易度でのランクが上限です。");
			Assert.Equal(farm.rankLimit, farm.rank);

			// the employed units' recovery, paid in gold
			var units = UserDataSet.Save.unitData.player.Where(u => u.release == 1).ToList();
			// The cost is read from what the screen shows.
			double cost = GameObject.Find(O + "button/unitscost").GetComponent<ValueControl>().value1;
			int gold = force.resource[3].now;
			// Something must need healing, or the recovery asserts below would pass without
			// testing anything.
			Assert.True(cost > 0 && units.Any(u => u.hp.now < u.hp.max));
			Click(O + "button/units");
			Assert.Equal(gold - cost, force.resource[3].now);
			Assert.All(units, u => Assert.Equal(u.hp.max, u.hp.now));
			// With every unit at full HP, the shown cost drops to zero.
			Assert.Equal(0, GameObject.Find(O + "button/unitscost").GetComponent<ValueControl>().value1);
		}

		[Fact]
		public void OperationRecoveryIsRefusedWhenGoldIsShort()
		{
			// the map started on its own: its fourth division hurt in the forest fort's battle, fought round by round
			Open<MapScene.MapSceneControl>("MapScene");
			Frames(300);
			const string P = "MapSceneControl/DivStatusCanvas/playerstatus/";
			Click("MapSceneControl/_list/target_4/town");
			Click(P + "paneldivs/dpdivs0");
			// The chosen division is sent at the town, and the battle scene is expected to follow.
			Click(P + "paneldivs/_buttomMode[1]/apply");
			Frames(300);
			Assert.NotNull(UnityEngine.Object.FindObjectOfType<BattleSystem.BattleControl>());
			// At most 3000 passes of ten frames each; the loop ends as soon as the map scene is
			// back.
			for (int f = 0; f < 3000 && UnityEngine.Object.FindObjectOfType<MapScene.MapSceneControl>() == null; f++)
			{
				Frames(10);
				var ui = UnityEngine.Object.FindObjectOfType<BattleSystem.BattleUiHandler>();
				var result = UnityEngine.Object.FindObjectOfType<BattleSystem.ResultControl>();
				// One button per pass: the command menu's first button when the UI waits for
				// input, otherwise the result's close when it shows, otherwise the battle's next.
				string b = ui != null && ui.ButtonStatus ? "BattleUiHandler/menuButtons[0]" : result != null && result.isViewStart ? "ResultControl/close" : "BattleControl/next";
				// Only clicked when present, since Click asserts the object exists.
				if (GameObject.Find(b) != null) Click(b);
			}
			Frames(600);

			// the gold spent down in the shop (資材箱, the dearest item open)
			Click("MapSceneControl/BottomCanvas/menu/Button1");
			Frames(30);
			const string Q = "EquipControl/EquipCanvas";
			Click(Q + "/panel/buttonplate/plate/fil16");
			Click(Row(Q, UserDataSet.Save.itemData.Find(i => i.id == "E16-03")));
			var gold = UserDataSet.Save.forceData.resource[3];
			int cost = FunctionSet.Instance.recovery.GetAllDivisionCost();
			Assert.True(cost > 0);
			// Buys until gold falls below the recovery cost, capped at 99 buys.
			for (int i = 0; i < 99 && gold.now >= cost; i++) Click(Q + "/panel/itemInfo/panel/bay");
			Click("EquipControl/BottomCanvas/menu/Button3");
			Frames(30);
			DivisionData div = UserDataSet.Save.divisions.player[3];
			// Recorded before the click; the refusal must leave both unchanged.
			int hp = div.HP, now = gold.now;
			Click("OperationControl/OperationCanvas/button/divs");
			AssertDialog("コストが足りません。");
			Assert.Equal((hp, now), (div.HP, gold.now));
		}
	
		// the map started on its own (DummyData: its resources), then a screen of the bottom menu
		static void FromTheMap(string button)
		{
			Open<MapScene.MapSceneControl>("MapScene");
			Frames(60);
			Click("MapSceneControl/BottomCanvas/menu/" + button);
			Frames(30);
		}

		[Fact]
		public void EquipShopBuysSellsAndUsesThroughTheInfoPanel()
		{
			FromTheMap("Button1");
			var save = UserDataSet.Save;
			var gold = save.forceData.resource[3];
			const string Q = "EquipControl/EquipCanvas", I = Q + "/panel/itemInfo/panel/";
			ItemData sword = save.itemData.Find(i => i.id == "E00-00");
			int now = gold.now;
			Click(Row(Q, sword)); // held in the info panel
			Assert.Equal(sword.name, Text(I + "name/Text"));
			Click(I + "bay");
			// One buy is expected to give exactly one held, so none is held before it.
			Assert.Equal(1, sword.max);
			Assert.Equal(now - sword.price, gold.now);
			Click(I + "sale");
			Assert.Equal(0, sword.max);
			// After a buy and a sale the net change is saleprice minus price.
			Assert.Equal(now - sword.price + sword.saleprice, gold.now);

			Click(Q + "/panel/buttonplate/plate/fil16"); // the consumables
			ItemData food = save.itemData.Find(i => i.id == "E16-01");
			int foods = save.forceData.resource[0].now;
			Click(Row(Q, food));
			Click(I + "bay");
			Click(I + "use");
			Assert.Equal(0, food.max);
			Assert.Equal(foods + 5000, save.forceData.resource[0].now);
			Assert.Equal("食料 5000 を手に入れた！", Text("InformationCutinCanvas/Cutin/Text"));
		}
	
		// the block of an item list (EquipListHandler._block) that shows the item
		static string Row(string list, ItemData item)
		{
			// No upper bound: when no block shows the item, Find gives null and GetComponent
			// throws, which ends the search.
			for (int i = 0; ; i++)
				if (GameObject.Find(list + "/_block[" + i + "]").GetComponent<EquipScene.EquipListBlockHandler>()._data == item) return list + "/_block[" + i + "]/Button";
		}

		// the unit a row of the employ list shows
		static UnitData RowUnit(int block)
		{
			return GameObject.Find("EmpolyControl/UnitListCanvas/unitlist/block" + block).GetComponent<ExpanderData>().Get<FunctionSets.DivUnitData>().unit;
		}

		[Fact]
		public void EmployFromANewGameCreatesAUnitPaidFromResourcesRejectsItAndEmploysAnother()
		{
			// the title's new game: the prologue's join brings in a unit the first army left out
			TitleNewGame();
			var save = UserDataSet.Save;
			UnitData bell = save.unitData.player.Find(u => u.id == LDHeroineDataSet.Instance.Find(h => h.advId == "b").unitId);
			// Before the prologue her unit is not released and its standby is -1.
			Assert.Equal((0, -1), (bell.release, bell.standby));
			Assert.Null(bell.DIVISION);
			ReadThePrologue();
			Assert.Equal((1, 0), (bell.release, bell.standby));

			Click("MissionControl/BottomCanvas/menu/Button0");
			Frames(30);
			var employ = FunctionSet.Instance.employ;
			const string E = "EmpolyControl/";
			Click(E + "EmpolyCanvas/buttonplate/mother");
			Click(E + "MotherCanvas/panel/mother0");
			Assert.Equal(employ.employData.heroineData.name, Text(E + "MotherCanvas/panel/mother0/panel/name/Text"));
			// The first of the twelve rows that holds a unit, is not employed (release 0) and has
			// a non-zero category.
			int row = Enumerable.Range(0, 12).First(i => RowUnit(i) != null && RowUnit(i).release == 0 && RowUnit(i).category != 0);
			UnitData unit = RowUnit(row); // free to employ: not in the army
			Click(E + "UnitListCanvas/unitlist/block" + row);
			Assert.Same(unit, employ.employData.selectUnit);
			Click(E + "EmpolyCanvas/buttonplate/medalbutton"); // the medal list, the first slot chosen
			Click(E + "MedalCanvas/_block[0]/Button");
			Click(E + "MedalCanvas/panel/titlelist/plate_list/list/title0/panel/Button");
			Click(E + "EmpolyCanvas/buttonplate/medalbutton");
			ItemData medal = employ.employData.medal[0];
			TitleDataSet title = employ.employData.titles[0];
			Assert.NotNull(title);
			int held = medal.max;
			// Read before Done, since employing may change what is shown.
			int[] cost = employ.employData.cost.GetTotal();
			int[] before = save.forceData.resource.Select(r => r.now).ToArray();
			double employed = GameObject.Find(E + "UnitListCanvas/unitlist/count/count2").GetComponent<ValueControl>().value1;

			Click(E + "EmpolyCanvas/unit/panel/Done");
			Assert.Equal(1, unit.release);
			Assert.Equal(title.index, unit.titles[0].index);
			Assert.True(cost.Sum() > 0);
			// Each of the first four resources falls by its own part of the cost.
			for (int i = 0; i < 4; i++) Assert.Equal(before[i] - cost[i], save.forceData.resource[i].now);
			Assert.True(medal.max < held);
			Assert.Equal(employed + 1, GameObject.Find(E + "UnitListCanvas/unitlist/count/count2").GetComponent<ValueControl>().value1);
			Click(E + "EmployUnitEventCanvas/Panel/Mask");
			Assert.Equal("雇用できません", Text(E + "EmpolyCanvas/Error/Text")); // an employed unit is not made again: Done is off
			Click(E + "EmpolyCanvas/unit/panel/Done");
			// A second Done charges nothing more: the pay resource stays where the first employ
			// left it.
			Assert.Equal(before[unit.unitDatas.pay] - cost[unit.unitDatas.pay], save.forceData.resource[unit.unitDatas.pay].now);

			Click(E + "EmpolyCanvas/unit/panel/Delete"); // asks first
			Assert.Equal("退役させますか？", Text("DialogCanvas/Panel/Text"));
			Click("DialogCanvas/Panel/Yes");
			Assert.Equal(0, unit.release);
			Assert.Equal(employed, GameObject.Find(E + "UnitListCanvas/unitlist/count/count2").GetComponent<ValueControl>().value1);

			// another free unit further down the list, chosen before the second mother of the list still open: her choice
			// reads the unit's recipe (the console shows no exception)
			int next = Enumerable.Range(row + 1, 11 - row).First(i => RowUnit(i) != null && RowUnit(i).release == 0 && RowUnit(i).category != 0);
			UnitData other = RowUnit(next);
			var console = new System.IO.StringWriter();
			var stderr = System.Console.Error;
			// Standard error is captured to look for "[Exception]" and is put back in the finally.
			System.Console.SetError(console);
			try
			{
				Click(E + "UnitListCanvas/unitlist/block" + next);
				Click(E + "MotherCanvas/panel/mother1");
			}
			finally { System.Console.SetError(stderr); }
			Assert.DoesNotContain("[Exception]", console.ToString());
			Assert.Same(other, employ.employData.selectUnit);
			Click(E + "EmpolyCanvas/unit/panel/Done");
			Assert.Equal(1, other.release);
		}

		[Fact]
		public void EquipSlotsAndTheDropPopupEquipAndEjectAUnit()
		{
			const string Q = "EquipControl/EquipCanvas", U = "EquipControl/UnitListCanvas/unitlist/", P = "EquipControl/UnitListCanvas/unitequip/panel/";
			var control = Open<EquipScene.EquipControl>("EquipScene"); // by name: no army, the rows are empty
			// Not an assert: the click on an empty row only has to leave the equip mode at -1.
			Click(U + "block0"); // an empty row holds nothing: its slot buttons do nothing
			Click(Q + "/panel/equip0/Button");
			Assert.Equal(-1, control.EquipMode);

			// a new game's army and its items (ten of each), from the mission select's bottom menu
			TitleNewGame();
			ReadThePrologue();
			Click("MissionControl/BottomCanvas/menu/Button1");
			Frames(30);
			control = UnityEngine.Object.FindObjectOfType<EquipScene.EquipControl>();
			UnitData unit = GameObject.Find(U + "block0").GetComponent<ExpanderData>().Get<FunctionSets.DivUnitData>().unit;
			Click(U + "block0"); // the unit, held in the info
			Click(Q + "/panel/equip0/Button"); // its first slot: the list shows what fits it
			Assert.Equal(3, control.EquipMode);
			ItemData item = GameObject.Find(Q + "/_block[0]").GetComponent<EquipScene.EquipListBlockHandler>()._data;
			Assert.Equal(unit.unitDatas.equipID[0], item.equipType.id);
			// Two clicks on the same row: the first only chooses, the second equips.
			Click(Row(Q, item)); // the first click only chooses
			Assert.Equal(-1, unit.equips[0].index);
			Click(Row(Q, item));
			Assert.Equal(item.index, unit.equips[0].index);
			Assert.Equal(1, item.equips);
			Click(Q + "/panel/Reject0");
			Assert.Equal(-1, unit.equips[0].index);
			Assert.Equal(0, item.equips);

			// dragged over the unit's row, the item opens the unit's slots; dropped on the first, it is equipped
			Player.Program.Command("drag " + Row(Q, item) + " " + U + "block0 " + P + "item0");
			Assert.Equal(item.index, unit.equips[0].index);
			Assert.Null(GameObject.Find(P + "item0")); // the slots close
			// Without a drop target the slots stay open for the click below.
			Player.Program.Command("drag " + Row(Q, item) + " " + U + "block0"); // let go on the row: the slots stay
			Click(P + "item0");
			Assert.Equal(-1, unit.equips[0].index);
			Assert.Equal(0, item.equips);
		}

		[Fact]
		public void EquipDivisionModeEquipsAndEjectsTheSecondDivision()
		{
			// a new game's army and its items, from the mission select's bottom menu; the unit list's division mode
			TitleNewGame();
			ReadThePrologue();
			Click("MissionControl/BottomCanvas/menu/Button1");
			Frames(30);
			const string U = "EquipControl/UnitListCanvas/";
			Click(U + "buttonplate/Division");
			var divs = UserDataSet.Save.divisions.player;
			var first = divs[0].unit.Where(u => u != null).ToList();
			var second = divs[1].unit.Where(u => u != null).ToList();
			Assert.NotEmpty(second);
			Click(U + "unitlist/divbutton/set1");
			Assert.All(second, u => Assert.All(u.equips, e => Assert.NotEqual(-1, e.index)));
			// This holds only because a new game's first division has nothing equipped.
			Assert.All(first, u => Assert.All(u.equips, e => Assert.Equal(-1, e.index))); // the first division stays as it was
			Click(U + "unitlist/divbutton/delete1");
			Assert.All(second, u => Assert.All(u.equips, e => Assert.Equal(-1, e.index)));
		}

		[Fact]
		public void OperationTacticsSetTheDivisionsAssistAndLeader()
		{
			FromTheMap("Button3");
			DivisionData div = UserDataSet.Save.divisions.player[1];
			const string O = "OperationControl/", T = O + "TacticsSelectCanvas/panel/";
			Click(O + "DivisionCanvas/divinfo/divblock1/panel/status/skill");
			// Precondition: unit 1 has an assist skill and unit 0 has none.
			Assert.True(div.unit[1].assist[0].id.Length > 0 && div.unit[0].assist[0].id.Length == 0);
			Click(T + "SkillSelecter/UnitList1/panel/assist");
			Click(T + "SkillSelecter/UnitList0/panel/assist"); // no assist skill: stays on the one chosen
			Assert.True(GameObject.Find(T + "SkillSelecter/UnitList1/panel/assist/Check").activeSelf);
			Click(T + "SkillSelecter/UnitList2/panel/leader");
			Click(T + "Menu/Apply");
			Assert.Equal(1, div.assistUnitPosition[0]);
			Assert.Equal(2, div.leader);
		}

		[Fact]
		public void OperationButtonsSetTheStrategyTacticsAndRecoveryShare()
		{
			TitleNewGame();
			ReadThePrologue();
			Click("MissionControl/BottomCanvas/menu/Button3");
			Frames(30);
			DivisionData div = UserDataSet.Save.divisions.player[1]; // the second division, its leader able to use its first tactics
			const string O = "OperationControl/";
			int target = div.target;
			Click(O + "DivisionCanvas/divinfo/divblock1/panel/status/target");
			// The target cycles through three values, so 2 becomes 0.
			Assert.Equal((target + 1) % 3, div.target);
			Click(O + "OperationCanvas/button/target2");
			Assert.Equal(2, div.target);

			Click(O + "DivisionCanvas/divinfo/divblock1/panel/status/skill"); // the tactics of the division's units
			Click(O + "TacticsSelectCanvas/panel/SkillSelecter/UnitList0/panel/skill0");
			Click(O + "TacticsSelectCanvas/panel/Menu/Apply");
			Assert.Equal(div.unit[0].unitDatas.tactics[0].id, div.tactics.id);

			var recovery = FunctionSet.Instance.recovery;
			int par = recovery.parIndex;
			Click(O + "OperationCanvas/button/paradd");
			// paradd steps the index down with wrap-around: with four values, 0 becomes 3.
			Assert.Equal((par + recovery.parVal.Length - 1) % recovery.parVal.Length, recovery.parIndex);
			// Found by name, so this reads the first object named "ValueControl".
			Assert.Equal(recovery.parStr[recovery.parIndex], GameObject.Find("ValueControl").GetComponent<ValueControl>().text);
		}

		[Fact]
		public void BottomMenuOpensTheScreensAndCommandReturns()
		{
			NewGame();
			Open<MissionScene.MissionControl>("MissionScene");
			Click("MissionControl/BottomCanvas/menu/Button2"); // the scene's own button does nothing
			Assert.Equal("MissionScene", SceneManager.GetActiveScene().name);

			Click("MissionControl/BottomCanvas/menu/Button0");
			Frames(30);
			Assert.Equal("EmployScene", SceneManager.GetActiveScene().name);
			Assert.True(UnityEngine.Object.FindObjectOfType<EmployScene.EmpolyControl>().IsShow);

			Click("EmpolyControl/BottomCanvas/menu/Button3");
			Frames(30);
			Assert.Equal("OperationScene", SceneManager.GetActiveScene().name);

			UnityEngine.Object.FindObjectOfType<OperationScene.OperationControl>().OnRightClick(); // clicks BottomCanvas/menu/Command
			Frames(30);
			Assert.Equal("MissionScene", SceneManager.GetActiveScene().name);
		}
	}
}
