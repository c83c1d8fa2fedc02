using System.Collections.Generic;
using CoreSystem;
using CoreSystem.AdvSystem;
using CoreSystem.RootManager;
using DataSet;
using ExtraScene;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;
using Assert = Xunit.Assert;

namespace Game.Tests
{
	/// <summary>The root flow over the shipped flow data (src/Resources/adv/rootnode) with the game's node events
	/// (DefaultNodeEventClass), the scenario player with the game's event user (AdvEventUser), and save / continue.</summary>
	[Collection("PlayerLoop")]
	public class FlowTests : FreshStart
	{
		static RootManager Flow { get { return RootManager.Instance; } }

		static string Current { get { return Flow.GetCurrentNode().Name; } }

		// The title's "new game": the state from the tables, then the flow's first node
		static void NewGame()
		{
			TitleScene.TitleControl.CreateNewGameData();
			Flow.StartFlow();
		}

		// Mission select hands the chosen mission's ident over as the exit (MissionControl.OnDone)
		static void ChooseMission(string ident)
		{
			FunctionSet.Instance.gameloop.SetMission(LDMissionDataSet.Instance.Find(m => m.ident == ident));
			CoreModalControl.Instance.ModalGoNode(ident);
		}

		[Fact]
		public void MissionsRunToTheRouteTheNodeEventsSelect()
		{
			NewGame();
			Assert.Equal("s0000", Current);
			UserDataSet.Save.gameData.route = 1; // the prologue's choice (set route 1)
			Flow.EndNode("next"); // EndAdv(s0000) opens the heroines' scenarios; Chapter0 autosaves and passes on
			Assert.Equal("MissionSelect", Current);
			Assert.True(UserDataSet.Save.heroineData.Find(h => h.advId == "b").scenarioSelectable);

			ChooseMission("M02");
			Assert.Equal("M02", Current); // the mission's opening scenario
			Assert.True(Flow.OnTag("startJump;")); // ends it: on to the mission's display node, the map
			Flow.EndNode("next");
			Assert.Equal("sM02", Current);
			Assert.NotEmpty(UserDataSet.Save.mapData.GetEnable()); // the map node loaded the mission's map

			CoreModalControl.Instance.ModalGoNode("win"); // MissionClear, SlgSave, ChkRoute: route 1 selects law
			Assert.Equal("law", Current);
			Assert.True(System.IO.File.Exists(GameDatas.GetSaveFilePath(110)));

			NewGame();
			Flow.EndNode("next");
			ChooseMission("M01");
			Flow.OnTag("startJump;");
			Flow.EndNode("next");
			CoreModalControl.Instance.ModalGoNode("lose"); // GameOver: route 4 and the gameover exit
			Assert.Equal("gameover", Current);
			Assert.Equal(4, UserDataSet.Save.gameData.route);
		}

		[Fact]
		public void ScenarioTagsEndTheScenarioWhereTheNodeEventsSaySo()
		{
			NewGame();
			Assert.False(Flow.OnTag("skipRMode;")); // a game in play reads every line
			UserDataSet.Save.mapData.mapstate = UIMapState.standby;
			Assert.False(Flow.OnTag("missionReset;"));
			Assert.Equal(UIMapState.first, UserDataSet.Save.mapData.mapstate);
			Assert.True(Flow.OnTag("returnEnd;"));
			Flow.EndNode("next");
			Assert.Equal("SubEnd", Current);

			NewGame();
			GameDataSaveSet.Instance.advDataControlUser.RecollectionMode = true; // watched again from the extras
			ExtraControl.Extramode = ExtraMode.ETC;
			Assert.True(Flow.OnTag("skipRMode;"));
			Assert.False(Flow.OnTag("EoS;"));
			Assert.True(Flow.OnTag("EoE;"));
			Flow.EndNode("next");
			Assert.Equal("Special", Current);
		}

		[Fact]
		public void ThePrologueCallsTheGamesEventUser()
		{
			TitleScene.TitleControl.CreateNewGameData();
			UnitData bell = UserDataSet.Save.unitData.player.Find(u => u.unitDatas.id == "u001");
			Assert.NotEqual(1, bell.release);
			var tags = new List<string>();
			int ends = 0;
			AdvScenario s = AdvScenario.Load("s0000", t => { tags.Add(t); return false; }, () => ends++);
			s.Run();
			s.Next();
			s.Next(); // call AddSlgUnit b: Bell joins
			Assert.Equal(1, bell.release);
			Assert.Equal(0, bell.standby);
			s.Next();
			Assert.True(s.HasSelect);
			s.Select(1); // the chaos route: set route 2, setDifficulty 1, IsRoute law fails
			Assert.Equal(2, UserDataSet.Save.gameData.route);
			Assert.Equal(1, UserDataSet.Save.gameData.difficulty);
			Assert.Equal("混沌の道を行きましょう。まずは任務を選びます。", s.stage.window.text);
			s.Next();
			Assert.True(s.IsEnd);
			Assert.Equal(1, ends);
			Assert.Empty(tags);
			Assert.True(GameDataSaveSet.Instance.advDataControlUser.CheckSceneLog("S_s0000;saveTagControl;"));
		}

		[Fact]
		public void TheTitleStartsANewGameAndASecondStartContinuesTheAutosave()
		{
			SceneManager.sceneBuilder = Player.SceneBuilder.Build;
			SceneManager.Load("TitleScene", LoadSceneMode.Single);
			Frames(240); // the title's opening motion
			Click("TitleControl/Menu/NewGame");
			Frames(200); // the start motion, then the first node: the prologue on the scenario screen
			Assert.Equal("s0000", Current);
			Assert.NotNull(Object.FindObjectOfType<AdvPlayer>());
			Assert.NotEqual(0, UserDataSet.Save.divisions.player[3].CheckUnit()); // the first army, the map's p0003 too
			UserDataSet.Save.gameData.route = 2;
			GameDataSaveSet.Instance.userControlDataSet.Flg["clearMaxDiff"] = 3;
			Flow.EndNode("next"); // Chapter0: ActAutoSave writes slot 100 + chapter
			string path = GameDatas.GetSaveFilePath(100 + UserDataSet.Save.gameData.chapter);
			System.DateTime saved = System.IO.File.GetLastWriteTimeUtc(path);
			ChooseMission("M01");

			FreshStart.Reset(); // a second start of the program
			SceneManager.sceneBuilder = Player.SceneBuilder.Build;
			SceneManager.Load("TitleScene", LoadSceneMode.Single);
			Frames(240);
			Click("TitleControl/Menu/Continue"); // loads the latest save
			Frames(200);
			Assert.Equal(2, UserDataSet.Save.gameData.route);
			Assert.Equal(3, (int)GameDataSaveSet.Instance.userControlDataSet.Flg["clearMaxDiff"]);
			Assert.Equal("MissionSelect", Current); // resumed at Chapter0, which saves not again over the loaded game
			Assert.Equal(saved, System.IO.File.GetLastWriteTimeUtc(path));
			Assert.False(GameDatas.isLoaded); // the next nodes save again
		}

		static void Frames(int n)
		{
			for (int i = 0; i < n; i++) PlayerLoop.Frame();
		}

		static void Click(string path)
		{
			ExecuteEvents.Execute(GameObject.Find(path), new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
		}

		const string Scenario = @"
# test
text A|zero
call Join b
text A|one
select law -> law
select chaos -> chaos
label law
set route 1
jump go
label chaos
set route 2
label go
call IsRoute 2 -> chaosline
text A|law
tag EoS;
text A|after
label chaosline
if route 2 -> end
text A|never
label end
text A|chaos";

		// The scenario's calls reach this class's public methods; its parameters are the route
		class User : AdvEventUserBase
		{
			public int route;
			public List<string> joined = new List<string>();

			public int Join(string id) { this.joined.Add(id); return -1; }
			public int IsRoute(int r) { return this.route == r ? 0 : -1; }
			public override void ParameterSetter(Dictionary<string, object> pam) { pam.Add("route", this.route); }
			public override void ParameterGetter(string name, object value) { if (name == "route") this.route = (int)value; }
		}

		[Fact]
		public void ScenarioLinesBranchOnSelectsCallsAndParameters()
		{
			GameDataSaveSet.Reset();
			var tags = new List<string>();
			int ends = 0;
			var law = new AdvScenario("test", Scenario, new User(), t => { tags.Add(t); return true; }, () => ends++);
			law.Run();
			law.Next();
			law.Next(); // a select waits for its choice
			Assert.True(law.IsWaiting);
			law.Select(0);
			Assert.Equal("law", law.stage.window.text);
			law.Next(); // the node event takes the tag and ends the scenario there
			Assert.Equal(new[] { "EoS;" }, tags);
			Assert.True(law.IsEnd);
			Assert.Equal(1, ends);

			var user = new User();
			var chaos = new AdvScenario("test", Scenario, user, t => true, () => ends++);
			chaos.Run();
			chaos.Next();
			chaos.Select(1);
			Assert.Equal(2, user.route);
			Assert.Equal("chaos", chaos.stage.window.text); // the call's label, then the if's
		}
	}
}
