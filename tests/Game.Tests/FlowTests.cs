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
			AdvScenario s = AdvScenario.Load("s0000", t => false, () => { });
			s.Run();
			s.Next();
			s.Next();
			s.Next();
			s.Select(1); // the prologue's chaos route: set route 2, AddParam chaos, IsRoute law fails
			Assert.Equal("混沌の道を行きましょう。まずは任務を選びます。", s.stage.window.text);
			for (int i = 0; i < 3; i++) Flow.EndNode("next"); // EndAdv(s0000) opens the heroines' scenarios; osystem, s0204_2; Chapter0 autosaves and passes on
			Assert.Equal("MissionSelect", Current);
			Assert.True(UserDataSet.Save.heroineData.Find(h => h.advId == "b").scenarioSelectable);

			ChooseMission("M02");
			Assert.Equal("M02", Current); // the mission's opening scenario
			Assert.True(Flow.OnTag("startJump;")); // ends it: on to the mission's display node, the map
			Flow.EndNode("next");
			Assert.Equal("sM02", Current);
			Assert.NotEmpty(UserDataSet.Save.mapData.GetEnable()); // the map node loaded the mission's map

			CoreModalControl.Instance.ModalGoNode("win"); // MissionClear, SlgSave, ChkRoute: route 2 selects chaos
			Assert.Equal("chaos", Current);
			Assert.True(System.IO.File.Exists(GameDatas.GetSaveFilePath(110)));

			NewGame();
			for (int i = 0; i < 3; i++) Flow.EndNode("next");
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
			for (int i = 0; i < 3; i++) Flow.EndNode("next"); // osystem, s0204_2, then Chapter0: ActAutoSave writes slot 100 + chapter
			string path = GameDatas.GetSaveFilePath(100 + UserDataSet.Save.gameData.chapter);
			System.DateTime saved = System.IO.File.GetLastWriteTimeUtc(path);
			ChooseMission("M01");

			FreshStart.Reset(); // a second start of the program
			SceneManager.sceneBuilder = Player.SceneBuilder.Build;
			SceneManager.Load("TitleScene", LoadSceneMode.Single);
			Frames(240);
			string[] saves = System.IO.Directory.GetFiles(System.IO.Path.GetDirectoryName(path));
			foreach (string save in saves) System.IO.File.Move(save, save + ".away"); // no save to load: the title opens again
			Click("TitleControl/Menu/Continue");
			Frames(360);
			foreach (string save in saves) System.IO.File.Move(save + ".away", save);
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

		static string Text(string path)
		{
			return GameObject.Find(path).GetComponent<TMPro.TMP_Text>().text;
		}

		static void Read(params string[] buttons)
		{
			foreach (string b in buttons) Click("AdvPlayer/" + b);
		}

		[Fact]
		public void TheTitlesNewGameOnTheLawRouteReachesTheFlowsHooks()
		{
			SceneManager.sceneBuilder = Player.SceneBuilder.Build;
			SceneManager.Load("TitleScene", LoadSceneMode.Single);
			Frames(240);
			Click("TitleControl/Menu/NewGame");
			Frames(200);
			UserDataSet save = UserDataSet.Save;
			UnitData gina = save.unitData.player.Find(u => u.id == "u006");
			DivisionData ginas = gina.DIVISION; // the first army's division she is in
			Read("Next", "Next", "Next", "Next"); // the route's choice waits for a select
			Assert.Equal("どちらの道を進みますか？", Text("AdvPlayer/Window/Text"));
			Read("Select0"); // the law route: set route 1, AddParam law, IsRoute law
			Assert.Equal("法の道を行きましょう。まずは任務を選びます。", Text("AdvPlayer/Window/Text"));
			Read("Next");
			Assert.Equal((1, 1, 0), (save.gameData.route, save.gameData.law, save.gameData.chaos));
			Assert.True(save.heroineData[1].joinedAdv); // AddSlgUnit b
			Frames(60);

			// osystem: ConfigAdvSelect shows the difficulty setDifficulty gave, the top two only when they are it
			Assert.Equal("現在の難易度はふつうです。", Text("AdvPlayer/Window/Text"));
			Assert.NotNull(GameObject.Find("AdvPlayer/Select3"));
			Assert.Null(GameObject.Find("AdvPlayer/Select4"));
			Read("Select1"); // ふつう: the map's win button is there up to it
			Assert.Equal(1, save.gameData.difficulty);
			Frames(60);

			// s0204_2: ChkHeroine sees Bell, AddUnitTitle, AddSlgUnit g1 takes Gina's place (ChangeSlgUnit), AddBonusUnit
			Read("Next", "Next", "Next", "Next", "Next");
			UnitData bell = save.unitData.player.Find(u => u.id == "u001");
			Assert.Equal(("若き", "の乙女"), (bell.titles[0].name, bell.titles[1].name));
			Assert.Same(ginas, save.unitData.player.Find(u => u.id == "m1021").DIVISION);
			Assert.Equal(2, gina.release);
			Assert.Equal(1, save.unitData.player.Find(u => u.id == "m1048").release);
			Assert.Equal(1, save.heroineData[8].love);
			Frames(120);

			// the node's end (EndAdv) joins Dorothy and Iris; Iris shows in the mission select's lover list
			Assert.Equal("MissionSelect", Current);
			Assert.True(save.heroineData[3].joinedAdv && save.heroineData[8].joinedAdv);
			Assert.Equal(1, save.unitData.player.Find(u => u.id == "m1024").release);
			Click("MissionControl/LoveCanvas/lovers/bottom/Button1");
			Assert.Equal("イリス", Text("MissionControl/LoveCanvas/lovers/List/block0/panel/name/Text"));
			Assert.True(System.IO.File.Exists(GameDatas.GetSaveFilePath(100))); // Chapter0: ActAutoSave, then SetSaveName
			Assert.Equal("魔王復活編", GameDataSaveSet.Instance.rootNode.SaveSubName);

			// the first mission, won from its map: MissionClear raises the progress by the mission's situation
			Click("MissionControl/EventCanvas/eventlist/plate_list/List/row0");
			Click("MissionControl/EventCanvas/info/platetop/Button");
			Frames(120);
			Read("Next");
			Frames(600);
			Click("MapSceneControl/BottomCanvas/menu/Win");
			Frames(600);
			Click("FinalResultControl/close");
			Frames(600);
			Input.SetKey(KeyCode.Return, true);
			Frames(1);
			Input.SetKey(KeyCode.Return, false);
			Frames(600);
			Assert.Equal((20, "ui_story_m000"), (save.gameData.progress, save.gameData.storyLog));
			Assert.True(System.IO.File.Exists(GameDatas.GetSaveFilePath(110))); // SlgAutoSave

			// ChkRoute: the law ending, RemoveSlgUnit and SetClearData, then EventAutoSave and the title
			Assert.Equal("law", Current);
			Read("Next", "Next", "Next", "Next");
			Frames(300);
			Assert.True((bool)GameDataSaveSet.Instance.userControlDataSet.Flg["clearLaw"]);
			Assert.Equal(1, save.gameData.clear);
			Assert.True(System.IO.File.Exists(GameDatas.GetSaveFilePath(109)));
			Assert.Equal("Title", Current);
		}
	}
}
