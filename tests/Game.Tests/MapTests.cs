/*
 * Tests the strategy map of a new game's first mission, and the map scene launched alone, where
 * DummyData fills the state. Some tests call MapDataControl and GameLoopEvents directly, in the
 * order the map scene's handlers use: move or capture, end check, enemy turn, turn end. Others
 * click through the scene and run frames. Map and Loop read the statics on every use, so they
 * always see the save and rule set the reset made. Result codes in the asserts: 0 goes on, 1 is a
 * win, 2 is a loss.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CoreSystem.RootManager;
using DataSet;
using FunctionSets;
using MapScene;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;
using Assert = Xunit.Assert;

namespace Game.Tests
{
	/// <summary>The strategy map on the shipped map Maps_999h: a new game's first mission, or the map scene started on its own (DummyData).</summary>
	[Collection("PlayerLoop")]
	public class MapTests : FreshStart
	{
		// 他のテストへマップの状態を残さない
		static MapDataControl Map { get { return UserDataSet.Save.mapData; } }

		/// <summary>
		/// FunctionSet.Instance is replaced by each reset, so the rule set is read on every access
		/// rather than kept.
		/// </summary>
		static GameLoopEvents Loop { get { return FunctionSet.Instance.gameloop; } }

		/// <summary>The map of a new game's first mission (the title's new game, the prologue, the mission select).</summary>
		static void StartMap()
		{
			TitleNewGame();
			ReadThePrologue();
			GoToTheFirstMission();
		}

		/// <summary>
		/// Builds a selection of the town with this id, adding the town's divisions at the given
		/// slot numbers, as the division window would.
		/// </summary>
		static UIMapData Select(int town, params int[] slots)
		{
			var ui = new UIMapData();
			MapData m = Map.GetID(town);
			foreach (int n in slots)
			{
				ui.SetUnit(m, n, m.GetDivisions());
			}
			return ui;
		}

		[Fact]
		public void APlayerTurnMovesCapturesAndTheEnemyAnswers()
		{
			StartMap();
			// A new game's first map has eight enabled towns, and the capital (0) holds two
			// divisions.
			Assert.Equal(8, Map.GetEnable().Count);
			Assert.Equal(new[] { "p0000", "p0001" }, Map.GetID(0).GetCorpsList());

			// 移動：王都の第一師団を東の砦へ (MapSceneControl.OnPlayerMove)
			UIMapData ui = Select(0, 0);
			MapData fort = Map.GetID(1);
			Assert.Contains(fort, Map.GetEnablePlayerMove(ui.selectTown, ui));
			// CorpsShift moves the selected division to the fort after the fort's own, and the
			// lock stops it moving again this turn, so slot 1 there is locked.
			fort.CorpsShift(ui.selectTown, new MapDivisions(ui));
			ui.SetLockDivision();
			Assert.Equal(new[] { "p0002", "p0000" }, fort.GetCorpsList());
			Assert.Equal(new[] { "p0001" }, Map.GetID(0).GetCorpsList());
			Assert.Equal(1, UserDataSet.Save.divisions.FindDivision("p0000").position);
			Assert.False(Select(1, 1).IsUnLockDivisions);

			// 制圧：東の砦の師団で空の峠を取る (MapSceneControl.OnPlayerHeld)
			ui = Select(1, 0);
			MapData pass = Map.GetID(3);
			Assert.Contains(pass, Map.GetEnablePlayerMove(ui.selectTown, ui));
			// A capture is the move into the target, then TownShift(0) to give it to the player,
			// then the move event and the PlayerHeld check. Result 0 means the map goes on.
			ui.targetTown = pass;
			pass.CorpsShift(ui.selectTown, new MapDivisions(ui));
			pass.TownShift(0);
			Loop.OnPleyerMove();
			Loop.OnEndCheck(GameLoopEvents.EndState.PlayerHeld);
			Assert.Equal(0, Map.result);
			Assert.Equal(0, pass.dominion);

			// 敵の手番（最初の手番は敵師団が動けない）：控えの竜騎兵団が前線へ増援する
			Loop.OnEnemyTurnStart();
			var cue = new UIMapData();
			// On the first enemy turn there is no attacker, only the reinforcement of d014.
			// Sending it empties the enemy queue.
			Assert.NotNull(Map.GetEnemyCue(cue));
			Assert.Null(cue.selectTown);
			Assert.Equal(new[] { "d014" }, cue.reinDivision.Select(d => d.id));
			List<UIMapData> rein = Loop.EnemyReinforcements(cue.reinDivision);
			Assert.Single(rein);
			Assert.Contains("d014", rein[0].selectTown.corps);
			Assert.False(Map.IsEnemyCue);
			Loop.OnEnemyTurnEnd();

			// 次の手番：峠に接した山賊団が峠へ攻める
			Loop.OnTurnEnd();
			Loop.OnEndCheck(GameLoopEvents.EndState.TrunEnd);
			Assert.Equal(0, Map.result);
			Loop.OnTurnStart();
			Loop.OnEnemyTurnStart();
			Map.GetEnemyCue(cue);
			Assert.Equal(5, cue.selectTown.id);
			Assert.Equal(3, cue.targetTown.id);
			Assert.Equal("d011", cue.selectUnit[0].id);
		}

		[Fact]
		public void FrontLinesAndMovableTowns()
		{
			StartMap();
			// The front lines are keyed by towns 3 and 4, and town 3's entry lists the player's
			// town 1.
			MapDataControl.FrontLines fl = Map.GetFrontLines();
			Assert.Equal(new[] { 3, 4 }, fl.Keys.Select(m => m.id).OrderBy(i => i));
			Assert.Equal(new[] { 1 }, fl[Map.GetID(3)].Select(m => m.id));
			Assert.True(fl.upper); // 前線に接する自軍の町に師団がいる

			// 王都の師団：自分の町と、空きのある味方の町だけ（敵の町とは接していない）
			UIMapData ui = Select(0, 0, 1);
			Assert.Equal(new[] { 0, 1, 2 }, Map.GetEnablePlayerMove(ui.selectTown, ui).Select(m => m.id).OrderBy(i => i));
			// 東の砦の師団：接した敵の峠も。二個師団を選ぶと空きが二つ無い町は外れる
			ui = Select(1, 0);
			Assert.Equal(new[] { 0, 1, 2, 3 }, Map.GetEnablePlayerMove(ui.selectTown, ui).Select(m => m.id).OrderBy(i => i));
			// Putting p0001 into the village leaves it without two free places, so a two-division
			// selection from the capital loses it.
			Map.GetID(2).CorpsAdd(new List<DivisionData> { UserDataSet.Save.divisions.FindDivision("p0001") });
			Assert.DoesNotContain(Map.GetID(2), Map.GetEnablePlayerMove(ui.selectTown, Select(0, 0, 1)));
			// 動いた師団はその手番もう動けない
			ui.SetLockDivision();
			// Once locked, the fort's division can only stay where it is.
			Assert.Equal(new[] { 1 }, Map.GetEnablePlayerMove(ui.selectTown, ui).Select(m => m.id));
		}

		[Fact]
		public void WinAndLoseConditions()
		{
			StartMap();
			UserDataSet.Save.gameData.missionData.provision = 5;

			// 手番終了：補給が尽きれば負け、それまでは続く
			Loop.OnEndCheck(GameLoopEvents.EndState.TrunEnd);
			Assert.Equal(0, Map.result);
			UserDataSet.Save.gameData.missions = 6;
			Loop.OnEndCheck(GameLoopEvents.EndState.TrunEnd);
			Assert.Equal(2, Map.result);

			// ターン制の勝利条件：winData の手番まで持ちこたえれば勝ち
			Map.result = 0;
			// Under win condition 1, reaching the turn in winData wins.
			Map.headData.winCondition = 1;
			UserDataSet.Save.gameData.missions = Map.headData.winData;
			Loop.OnEndCheck(GameLoopEvents.EndState.TrunEnd);
			Assert.Equal(1, Map.result);

			// 戦闘：敵の本拠（魔王城）を落とした勝ちで勝利、自軍の本拠（王都）を失った負けで敗北
			Map.result = 0;
			Map.headData.winCondition = 0;
			UserDataSet.Save.gameData.missions = 1;
			// A battle result of -1 with the demon castle (7) still the enemy's goes on. Once it
			// is taken, the same check wins.
			UserDataSet.Save.gameData.battleData.result = -1;
			Loop.OnEndCheck(GameLoopEvents.EndState.PlayerBattle);
			Assert.Equal(0, Map.result);
			Map.GetID(7).TownShift(0);
			Loop.OnEndCheck(GameLoopEvents.EndState.PlayerBattle);
			Assert.Equal(1, Map.result);

			Map.result = 0;
			// The castle is given back and the capital lost, so a won enemy battle still ends in a
			// loss.
			Map.GetID(7).TownShift(1);
			Map.GetID(0).TownShift(1);
			UserDataSet.Save.gameData.battleData.result = 1;
			Loop.OnEndCheck(GameLoopEvents.EndState.EnemyBattle);
			Assert.Equal(2, Map.result);
		}

		static void Click(string path)
		{
			// The click goes straight to the object's handler. The 120 frames let the scene's
			// motions, dialogs and loads finish before the next step.
			ExecuteEvents.Execute(GameObject.Find(path), new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
			for (int i = 0; i < 120; i++) PlayerLoop.Frame();
		}

		[Fact]
		public void ADirectLaunchSendsADivisionToBattleByClicks()
		{
			// マップシーンを直接起動（Player のシーン表で組む）：新しいゲームを作って DummyData が状態を作る
			MethodInfo build = typeof(Player.Program).Assembly.GetType("Player.SceneBuilder").GetMethod("Build", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			var asked = new List<string>();
			var builder = SceneManager.sceneBuilder;
			// The wrapper records every scene asked for but builds only MapScene, so the battle is
			// only seen as a request.
			SceneManager.sceneBuilder = s => { asked.Add(s); return s == "MapScene" && (bool)build.Invoke(null, new object[] { s }); };
			try
			{
				// With isStart false and an empty save, the map scene starts on its own, and
				// DummyData makes the map's state.
				RootManager.isStart = false;
				UserDataSet.Save = new UserDataSet();
				SceneManager.LoadScene("MapScene");
				for (int i = 0; i < 300; i++) PlayerLoop.Frame();
				Assert.Equal(UIMapState.standby, Map.mapstate);

				// 敵の森の砦を選び、西の村の第四師団を加えて戦闘へ
				const string list = "MapSceneControl/DivStatusCanvas/playerstatus";
				Click("MapSceneControl/_list/target_4/town");
				Click(list + "/paneldivs/dpdivs0");
				Click(list + "/paneldivs/_buttomMode[1]/apply");
				Assert.Equal(UIMapState.battle, Map.mapstate);
				// The battle's first player entry is division index 3, the fourth division added
				// from the village.
				Assert.Equal(3, UserDataSet.Save.gameData.battleData.player[0]);
				Assert.Equal("BattleScene", asked.Last());
			}
			finally
			{
				// The builder and start flag are put back even when an assert fails.
				SceneManager.sceneBuilder = builder;
				RootManager.isStart = false;
			}
		}

		[Fact]
		public void ADivisionMovesBetweenOwnTownsThroughTheDialogAndTheMapStaysAfterABaseScreen()
		{
			SceneManager.sceneBuilder = Player.SceneBuilder.Build;
			try
			{
				SceneManager.LoadScene("MapScene");
				for (int i = 0; i < 300; i++) PlayerLoop.Frame();
				// 東の砦の窓で頁を送り（待機師団 → 王都 → 西の村）、西の村の第四師団を加えて決定
				const string list = "MapSceneControl/DivStatusCanvas/playerstatus";
				Click("MapSceneControl/_list/target_1/town");
				Click(list + "/paneldivs/pages/add");
				Click(list + "/paneldivs/pages/add");
				Click(list + "/paneldivs/dpdivs0");
				Click(list + "/paneldivs/_buttomMode[0]/apply");
				Assert.Null(GameObject.Find(list + "/paneldivs/_buttomMode[0]/change")); // 閉じた窓のボタンは隠れる
				Assert.Equal(new[] { "p0002", "p0003" }, Map.GetID(1).GetCorpsList());
				Assert.Empty(Map.GetID(2).GetCorpsList());
				// The division that moved is disabled for the rest of this turn, and it stays so
				// after the employ screen and the return.
				Assert.False(UserDataSet.Save.divisions.FindDivision("p0003").enable); // この手番はもう動けない

				// 下のメニューから登用の画面へ行き、コマンドで戻るとマップ（同じ状態）
				Click("MapSceneControl/BottomCanvas/menu/Button0");
				Assert.NotNull(Object.FindObjectOfType<EmployScene.EmpolyControl>());
				Click("EmpolyControl/BottomCanvas/menu/Command");
				// The 600 frames cover the closing of the employ screen and the reload of the map
				// scene.
				for (int i = 0; i < 600; i++) PlayerLoop.Frame();
				Assert.NotNull(Object.FindObjectOfType<MapSceneControl>());
				Assert.Equal(UIMapState.standby, Map.mapstate);
				Assert.Equal(new[] { "p0002", "p0003" }, Map.GetID(1).GetCorpsList());
				Assert.False(UserDataSet.Save.divisions.FindDivision("p0003").enable);
			}
			finally
			{
				SceneManager.sceneBuilder = null;
			}
		}
	}
}
