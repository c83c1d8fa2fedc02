using System;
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
	public class ScreensTests : FreshStart, IDisposable
	{
		bool started = CoreSystem.RootManager.RootManager.isStart;

		// the state the title's new game makes (units, heroines, items from the shipped tables), reached through the root flow
		static void NewGame()
		{
			CoreSystem.RootManager.RootManager.isStart = true;
			TitleScene.TitleControl.CreateNewGameData();
			GameDataSaveSet.Instance.userControlDataSet.Flg["lastMainScenario"] = "s0000"; // the opening scenario was seen
		}

		// the other tests start from an empty game and no scene builder
		public void Dispose()
		{
			CoreSystem.RootManager.RootManager.isStart = this.started;
			SceneManager.sceneBuilder = null;
			UserDataSet.Save = new UserDataSet();
			GameDataSaveSet.Reset();
		}

		static void Frames(int n = 5)
		{
			for (int i = 0; i < n; i++) PlayerLoop.Frame();
		}

		static T Open<T>(string scene) where T : Component
		{
			SceneManager.sceneBuilder = Player.SceneBuilder.Build;
			SceneManager.Load(scene, LoadSceneMode.Single);
			Frames();
			return UnityEngine.Object.FindObjectOfType<T>();
		}

		static void Click(string path)
		{
			GameObject go = GameObject.Find(path);
			Assert.NotNull(go);
			ExecuteEvents.Execute(go, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
			Frames();
		}

		static string Text(string path)
		{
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
			var first = (MissionDataSet)LDMissionDataSet.Instance.Find(m => !m.ident.IsEmpty());
			Assert.Equal(first.name, Text("MissionControl/EventCanvas/eventlist/plate_list/List/row0/Panel/name"));

			Click("MissionControl/EventCanvas/eventlist/plate_list/List/row0");
			Assert.Equal(0, MissionScene.MissionControl.selectMission);

			string node = null;
			var old = CoreModalControl.OnGoNode;
			CoreModalControl.OnGoNode = n => node = n;
			try
			{
				// a mission that costs more moves than are left
				int cost = first.moved;
				first.moved = -UserDataSet.Save.gameData.moved - 1;
				Click("MissionControl/EventCanvas/info/platetop/Button");
				first.moved = cost;
				AssertDialog("行動力が足りません。");
				Assert.Null(node);
				Assert.True(UserDataSet.Save.gameData.mission.IsEmpty());

				int moved = UserDataSet.Save.gameData.moved;
				Click("MissionControl/EventCanvas/info/platetop/Button");
				Frames(30); // the screen's closing motion, then the hand-over
				Assert.Equal(first.ident, node);
				Assert.Equal(first.ident, UserDataSet.Save.gameData.mission);
				Assert.Equal(moved + first.moved, UserDataSet.Save.gameData.moved);
			}
			finally { CoreModalControl.OnGoNode = old; }
		}
	
		[Fact]
		public void OperationInvestsInATownAndGoldPaysTheRecovery()
		{
			NewGame();
			var control = Open<OperationScene.OperationControl>("OperationScene");
			Assert.True(control.IsShow);
			var force = UserDataSet.Save.forceData;
			var domestic = FunctionSet.Instance.domestic;
			BaseInfo farm = force.domestic.city[0];
			int rank = farm.rank, production = domestic.GetAllPproduction()[0];

			force.resource[0].now = farm.next - 1; // food short of the next rank
			Click("OperationControl/OperationCanvas/panel/controlplate/resource0");
			AssertDialog("コストが足りません。");
			Assert.Equal(rank, farm.rank);

			force.resource[0].now = farm.next;
			Click("OperationControl/OperationCanvas/panel/controlplate/resource0");
			Assert.Equal(rank + 1, farm.rank);
			Assert.Equal(0, force.resource[0].now);
			Assert.True(domestic.GetAllPproduction()[0] > production);

			UnitData unit = UserDataSet.Save.unitData.player[0];
			unit.release = 1; // a unit the player holds, wounded
			unit.hp.now = unit.hp.max / 2;
			FunctionSet.Instance.recovery.parIndex = 0; // recover in full (the rate the health button switches)
			int cost = FunctionSet.Instance.recovery.GetAllUnitCost();
			Assert.True(cost > 0);
			force.resource[3].now = cost - 1; // gold short of the cost
			Click("OperationControl/OperationCanvas/button/units");
			AssertDialog("コストが足りません。");
			Assert.Equal(unit.hp.max / 2, unit.hp.now);

			force.resource[3].now = cost;
			Click("OperationControl/OperationCanvas/button/units");
			Assert.Equal(unit.hp.max, unit.hp.now);
			Assert.Equal(0, force.resource[3].now);
		}
	
		[Fact]
		public void EmployCreatesAUnitThatAppearsInTheUnitList()
		{
			NewGame();
			var control = Open<EmployScene.EmpolyControl>("EmployScene");
			Assert.True(control.IsShow);
			var employ = FunctionSet.Instance.employ;
			var save = UserDataSet.Save;
			UnitData unit = save.unitData.player.Find(u => u.category != 0 && u.IsStandbyEnable);
			unit.release = 0; // unlocked by its recipe (EmployFunction.OnOpenCheck), not yet employed
			control.OnSetUnit((object)new FunctionSets.DivUnitData { unit = unit }); // a row of the unit list
			Assert.Same(unit, employ.employData.selectUnit);
			// the medals its recipe asks for are known and held
			foreach (var m in employ.employData.cost.medals)
			{
				ItemData medal = save.itemData.Find(e => e.id == m.id);
				medal.open = true;
				medal.max = m.pay;
			}
			employ.UpdateEmployData();
			int[] cost = employ.employData.cost.GetTotal();

			for (int i = 0; i < 4; i++) save.forceData.resource[i].now = 0;
			control.OnCreateUnit(null); // what the Done button calls
			AssertDialog("資源が足りません");
			Assert.Equal(0, unit.release);

			for (int i = 0; i < 4; i++) save.forceData.resource[i].now = cost[i];
			control.UpdateButtons();
			Click("EmpolyControl/EmpolyCanvas/unit/panel/Done");
			Assert.Equal(1, unit.release);
			for (int i = 0; i < 4; i++) Assert.Equal(0, save.forceData.resource[i].now);
			Assert.Equal(1, GameObject.Find("EmpolyControl/UnitListCanvas/unitlist/count/count2").GetComponent<ValueControl>().value1);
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
			Assert.Equal(1, sword.max);
			Assert.Equal(now - sword.price, gold.now);
			Click(I + "sale");
			Assert.Equal(0, sword.max);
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
			for (int i = 0; ; i++)
				if (GameObject.Find(list + "/_block[" + i + "]").GetComponent<EquipScene.EquipListBlockHandler>()._data == item) return list + "/_block[" + i + "]/Button";
		}

		[Fact]
		public void EmployRowsSetTheMotherMedalAndTitle()
		{
			NewGame();
			var control = Open<EmployScene.EmpolyControl>("EmployScene");
			var employ = FunctionSet.Instance.employ;
			var save = UserDataSet.Save;
			const string E = "EmpolyControl/";
			Click(E + "EmpolyCanvas/buttonplate/mother");
			HeroineData hd = save.heroineData.GetHeroineEnableIndex().FindLast(h => h != null);
			Click(E + "MotherCanvas/panel/mother" + hd.mother);
			Assert.Same(hd, employ.employData.heroineData);

			UnitData unit = save.unitData.player.Find(u => u.category != 0 && u.IsStandbyEnable);
			unit.release = 1; // employed: it may also be rejected
			control.OnSetUnit((object)new FunctionSets.DivUnitData { unit = unit }); // a row of the unit list
			ItemData medal = save.itemData.Find(i => i.equipType.id == 17 && employ.GetEmployGrowth(unit, i)
				&& LDTitleDataSet.Instance.Exists(t => t.medal[0] == FunctionSets.EmployData.GetMedalId(i) && t.pos <= 1));
			medal.open = true;
			medal.max = 1;
			Click(E + "EmpolyCanvas/buttonplate/medalbutton"); // the medal list, the first slot chosen
			Click(Row(E + "MedalCanvas", medal));
			Assert.Same(medal, employ.employData.tmedal[0]);
			Click(E + "MedalCanvas/panel/titlelist/plate_list/list/title0/panel/Button");
			Assert.Same(medal, employ.employData.medal[0]);
			Assert.Equal(FunctionSets.EmployData.GetMedalId(medal), employ.employData.titles[0].medal[0]);
			Click(E + "MedalCanvas/panel/titlelist/medal0/Delete");
			Assert.Null(employ.employData.medal[0]);
			Assert.Null(employ.employData.titles[0]);

			Click(E + "EmpolyCanvas/unit/panel/Delete"); // asks first
			Assert.Equal("退役させますか？", Text("DialogCanvas/Panel/Text"));
			Click("DialogCanvas/Panel/No");
			Assert.False(DialogControl.isDialog);
		}

		[Fact]
		public void EquipSlotsAndTheDropPopupEquipAndEjectAUnit()
		{
			NewGame();
			var save = UserDataSet.Save;
			UnitData unit = save.unitData.player[0];
			unit.release = 1; // a unit the player holds, the only one in the list
			var control = Open<EquipScene.EquipControl>("EquipScene");
			const string Q = "EquipControl/EquipCanvas", U = "EquipControl/UnitListCanvas/unitlist/", P = "EquipControl/UnitListCanvas/unitequip/panel/";
			Click(U + "block1"); // an empty row holds nothing: its slot buttons do nothing
			Click(Q + "/panel/equip0/Button");
			Assert.Equal(-1, control.EquipMode);

			Click(U + "block0"); // the unit, held in the info
			Click(Q + "/panel/equip0/Button"); // its first slot: the list shows what fits it
			Assert.Equal(3, control.EquipMode);
			ItemData item = GameObject.Find(Q + "/_block[0]").GetComponent<EquipScene.EquipListBlockHandler>()._data;
			Assert.Equal(unit.unitDatas.equipID[0], item.equipType.id);
			Click(Row(Q, item)); // the first click only chooses
			Click(Q + "/panel/itemInfo/panel/bay"); // no gold
			AssertDialog("コストが足りません。");
			Assert.Equal(0, item.max);
			save.forceData.resource[3].now = item.price;
			Click(Q + "/panel/itemInfo/panel/bay");
			Assert.Equal(1, item.max);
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
			Player.Program.Command("drag " + Row(Q, item) + " " + U + "block0"); // let go on the row: the slots stay
			Click(P + "item0");
			Assert.Equal(-1, unit.equips[0].index);
			Assert.Equal(0, item.equips);
		}

		[Fact]
		public void OperationTacticsSetTheDivisionsAssistAndLeader()
		{
			FromTheMap("Button3");
			DivisionData div = UserDataSet.Save.divisions.player[0];
			const string O = "OperationControl/", T = O + "TacticsSelectCanvas/panel/";
			Click(O + "DivisionCanvas/divinfo/divblock0/panel/status/skill");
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
			NewGame();
			var save = UserDataSet.Save;
			// a unit that can use its first tactics
			UnitData unit = save.unitData.player.Find(u => UserDataSet.tacticsDataSet.Exists(t => t.id == u.unitDatas.tactics[0].id && u.LEVEL >= t.level));
			unit.release = 1;
			save.divisions.player[0].SetUnitPlayer(0, unit); // the first division, led by the unit
			FunctionSet.Instance.division.SetLeaderIntegrity(save.divisions.player[0]);
			Open<OperationScene.OperationControl>("OperationScene");
			DivisionData div = save.divisions.player[0];
			const string O = "OperationControl/";
			int target = div.target;
			Click(O + "DivisionCanvas/divinfo/divblock0/panel/status/target");
			Assert.Equal((target + 1) % 3, div.target);
			Click(O + "OperationCanvas/button/target2");
			Assert.Equal(2, div.target);

			Click(O + "DivisionCanvas/divinfo/divblock0/panel/status/skill"); // the tactics of the division's units
			Click(O + "TacticsSelectCanvas/panel/SkillSelecter/UnitList" + div.divs.IndexOf(unit.index) + "/panel/skill0");
			Click(O + "TacticsSelectCanvas/panel/Menu/Apply");
			Assert.Equal(unit.unitDatas.tactics[0].id, div.tactics.id);

			var recovery = FunctionSet.Instance.recovery;
			int par = recovery.parIndex;
			Click(O + "OperationCanvas/button/paradd");
			Assert.Equal((par + recovery.parVal.Length - 1) % recovery.parVal.Length, recovery.parIndex);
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
