/*
 * Drives battles the way a user would, inside scenes built by the Player's scene table: each step
 * clicks an object found by its hierarchy path, then advances PlayerLoop frames. The waiting loops
 * poll a condition every frame and click the battle's "next" button every tenth frame. Each loop
 * has a frame cap, so a stuck flow ends the loop and the following assertion fails instead of
 * hanging. AttackTheForestFort must start from the map and leaves a BattleControl behind.
 * PlayBattle then runs until a MapSceneControl exists again, after which the tests check the
 * result and map state written into UserDataSet.Save.
 */
using System.Linq;
using BattleSystem;
using CoreSystem;
using DataSet;
using MapScene;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;
using Assert = Xunit.Assert;

namespace Game.Tests
{
	/// <summary>
	/// 戦闘を利用者の手順で：マップから攻めて撤退する、敵の手番の攻撃で戦闘になりマップに戻る（Player のシーン表で組み、クリックで進める）
	/// </summary>
	[Collection("PlayerLoop")]
	public class BattleMenuTests : FreshStart
	{
		/// <summary>
		/// Read from the live save on each access, so after a battle it shows what the battle wrote
		/// back to the map.
		/// </summary>
		static MapDataControl Map { get { return UserDataSet.Save.mapData; } }

		static void Frames(int n)
		{
			for (int i = 0; i < n; i++) PlayerLoop.Frame();
		}

		// 利用者のクリック（その物が有って表に出ている時だけ）
		static bool Click(string path)
		{
			GameObject go = GameObject.Find(path);
			// An absent or hidden object gives false instead of an exception, which lets
			// PlayBattle click "next", "Yes" and "close" blindly whether or not they are showing.
			if (go == null || !go.activeInHierarchy) return false;
			// The left button is set on the event, because a default PointerEventData would not
			// say which button was pressed.
			ExecuteEvents.Execute(go, new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left }, ExecuteEvents.pointerClickHandler);
			return true;
		}

		static void ClickFrames(string path, int n)
		{
			// The path is the assertion message, so a failed click names the object that was
			// missing.
			Assert.True(Click(path), path);
			Frames(n);
		}

		// マップの攻撃：森の砦を選び、西の村の第四師団を加えて戦闘へ
		static void AttackTheForestFort()
		{
			const string list = "MapSceneControl/DivStatusCanvas/playerstatus";
			ClickFrames("MapSceneControl/_list/target_4/town", 60);
			ClickFrames(list + "/paneldivs/dpdivs0", 60);
			// Apply gets 300 frames, enough for the battle scene to load before the BattleControl
			// check that follows.
			ClickFrames(list + "/paneldivs/_buttomMode[1]/apply", 300);
			Assert.NotNull(Object.FindObjectOfType<BattleControl>());
		}

		/// <summary>演出の待ちを画面のクリックで進めながら、done まで（3000 フレームまで）</summary>
		static void NextUntil(System.Func<bool> done)
		{
			// Clicks land on frames 0, 10, 20 and so on; if done is already true on entry, no
			// frame runs at all.
			for (int f = 0; f < 3000 && !done(); f++) { PlayerLoop.Frame(); if (f % 10 == 0) Click("BattleControl/next"); }
		}

		// タイトルの新しいゲームからマップへ、手番を一度終える：配置中の師団はフォースを 100 得る（新しいゲームでは 0 から）
		static void ToTheMapsSecondTurn()
		{
			TitleNewGame();
			ReadThePrologue();
			GoToTheFirstMission();
			ClickFrames("MapSceneControl/BottomCanvas/menu/Turn", 1);
			// The turn's result window appears only after the turn plays out, so the loop waits
			// for its close button before clicking it.
			for (int f = 0; f < 3000 && GameObject.Find("FinalResultControl/close") == null; f++) PlayerLoop.Frame();
			ClickFrames("FinalResultControl/close", 1200);
		}

		/// <summary>戦闘を一つ、利用者として終わりまで：演出の待ちを画面のクリックで進め、コマンド入力では command の
		/// ボタン（null：押さない）を押し、確かめの窓は「はい」、結果の窓は閉じる。マップに戻ると終わる</summary>
		static void PlayBattle(string command)
		{
			// The cap of 30000 frames covers a whole battle, including its cut-ins and result
			// screen, before the map scene returns.
			for (int f = 0; f < 30000 && Object.FindObjectOfType<MapSceneControl>() == null; f++)
			{
				PlayerLoop.Frame();
				// Only every tenth frame runs the round of clicks below; the frames in between let
				// animations advance.
				if (f % 10 != 0) continue;
				Click("BattleControl/next");
				BattleUiHandler ui = Object.FindObjectOfType<BattleUiHandler>();
				// The command is pressed only while the command input is open (ButtonStatus); with
				// null the battle runs without any command.
				if (ui != null && ui.ButtonStatus && command != null) Click(command);
				Click("DialogCanvas/Panel/Yes");
				ResultControl result = Object.FindObjectOfType<ResultControl>();
				// Closing waits for isViewStart, so the click is not spent before the result
				// window is actually showing.
				if (result != null && result.isViewStart) Click("ResultControl/close");
			}
			Assert.NotNull(Object.FindObjectOfType<MapSceneControl>());
			// These extra frames let the map take the battle's outcome before the test asserts on
			// it.
			Frames(600);
		}

		[Fact]
		public void EscapeEndsTheBattleAsARetreatAndTheTownStaysTheEnemys()
		{
			// The builder must be set before LoadScene so that the map scene is built from the
			// Player's table.
			SceneManager.sceneBuilder = Player.SceneBuilder.Build;
			SceneManager.LoadScene("MapScene");
			Frames(300);
			AttackTheForestFort();
			PlayBattle("BattleUiHandler/menuButtons[1]"); // 撤退
			Assert.Equal((int)DataSetDef.ENUM_RESULT.撤退, UserDataSet.Save.gameData.battleData.result);
			Assert.Equal(UIMapState.standby, Map.mapstate);
			Assert.Equal(1, Map.GetID(4).dominion); // 森の砦は敵のまま、第四師団は西の村に残る
			Assert.Equal(new[] { "d015" }, Map.GetID(4).GetCorpsList());
			Assert.Equal(new[] { "p0003" }, Map.GetID(2).GetCorpsList());
		}

		[Fact]
		public void ATacticSetOnTheMapsSecondTurnGoesOff()
		{
			ToTheMapsSecondTurn();
			DivisionData div = UserDataSet.Save.divisions.player.Find(d => d.unique == "div003");
			Assert.Equal(100, div.force);

			// 森の砦を攻め、最初のコマンド入力で戦術の一行目（カイの爆炎陣、コスト 100）を師団に付けて戦闘開始
			AttackTheForestFort();
			BattleCalc calc = Object.FindObjectOfType<BattleCalc>();
			NextUntil(() => Object.FindObjectOfType<BattleUiHandler>().ButtonStatus);
			ClickFrames("BattleUiHandler/menuButtons[2]", 30);
			ClickFrames("TacticalInterfaceControl/Window/row0", 30);
			// Holds the division object itself, so the NextUntil lambda below reads its live force
			// as the battle changes it.
			DivisionData fighting = calc.BTL_Player[0];
			Assert.Equal("T004", fighting.tactics.id);
			Frames(120);
			Click("BattleUiHandler/menuButtons[0]");
			// 最初のラウンドで戦術が出る：フォースを使い切り、カイのカットイン、そのラウンドはＲ終了で終わる
			NextUntil(() => fighting.force != 100);
			Assert.Equal(0, fighting.force);
			Assert.Equal("爆炎陣", fighting.unit[0].work.useTactics);
			Assert.True(calc.theWorld);
			PlayBattle("BattleUiHandler/menuButtons[0]");
		}

		[Fact]
		public void ATacticSetToTheRoundStartOnTheMapGoesOffWithItsEffects()
		{
			ToTheMapsSecondTurn();

			// 西の村の第四師団の戦術：カイの爆炎陣（敵を炎で撃つ）を「開幕」で
			const string P = "MapSceneControl/DivStatusCanvas/playerstatus/paneldivs/", T = "TacticsSelectCanvas/panel/";
			ClickFrames("MapSceneControl/_list/target_2/town", 60);
			ClickFrames(P + "divs0/panel/skill", 60);
			Click(T + "SkillSelecter/UnitList0/panel/skill0");
			Click(T + "Menu/Timing1");
			ClickFrames(T + "Menu/Apply", 60);
			ClickFrames("MapSceneControl/DivStatusCanvas/Return", 60);
			DivisionData div = UserDataSet.Save.divisions.player.Find(d => d.unique == "div003");
			Assert.Equal(("T004", 1), (div.tactics.id, div.tactics.timing));

			AttackTheForestFort();
			BattleCalc calc = Object.FindObjectOfType<BattleCalc>();
			NextUntil(() => Object.FindObjectOfType<BattleUiHandler>().ButtonStatus);
			DivisionData fighting = calc.BTL_Player[0];
			// The enemy HP total taken before battle starts is the baseline that proves the
			// tactic's opening attack did damage.
			int hp = calc.BTL_Enemy.Sum(d => d.HP);
			Click("BattleUiHandler/menuButtons[0]");
			NextUntil(() => fighting.force != 100);
			Assert.Equal(0, fighting.force);
			Assert.True(calc.BTL_Enemy.Sum(d => d.HP) < hp); // ラウンドの始めに戦術の攻撃が出た
			PlayBattle("BattleUiHandler/menuButtons[0]");
		}

		[Fact]
		public void ANewGameAtDifficulty3ArmsTheEnemyAndPlaysTheMapsBattle()
		{
			// とてもむずかしい：マップを読むと敵のユニットはミッションの uid のランクで装備を引く（ChoicetRandomEquip）
			TitleNewGame();
			ReadThePrologue(3);
			GoToTheFirstMission();
			Assert.Equal(3, UserDataSet.Save.gameData.difficulty);
			Assert.Contains(UserDataSet.Save.unitData.enemy, u => u.equips[0].index != DataSetDef.NONINDEX);
			AttackTheForestFort();
			PlayBattle("BattleUiHandler/menuButtons[0]");
		}

		[Fact]
		public void TheEnemysAttackFromTheMapRunsABattleAndTheMapAppliesIt()
		{
			// タイトルの新しいゲーム（README の手順）からマップへ
			TitleNewGame();
			ReadThePrologue();
			GoToTheFirstMission();

			// 森の砦を勝利スキップで取る：魔獣の巣（魔獣の群れ）が砦に接する。すぐの「はい」の後に戦闘開始を押してもスキップのまま
			AttackTheForestFort();
			NextUntil(() => Object.FindObjectOfType<BattleUiHandler>().ButtonStatus);
			ClickFrames("BattleUiHandler/menuButtons[4]", 5);
			ClickFrames("DialogCanvas/Panel/Yes", 300);
			Click("BattleUiHandler/menuButtons[0]");
			PlayBattle(null);
			Assert.Equal((int)DataSetDef.ENUM_RESULT.skip勝利, UserDataSet.Save.gameData.battleData.result);
			Assert.Equal(0, Map.GetID(4).dominion);
			Assert.Equal(new[] { "p0003" }, Map.GetID(4).GetCorpsList()); // 攻めた第四師団が入る

			// 手番を終える（一度目の敵の手番は増援だけ）、二度目の敵の手番で魔獣の群れが砦を攻める
			for (int turn = 0; turn < 2 && Map.mapstate != UIMapState.enemybattle; turn++)
			{
				ClickFrames("MapSceneControl/BottomCanvas/menu/Turn", 1);
				for (int f = 0; f < 3000 && Map.mapstate != UIMapState.enemybattle && GameObject.Find("FinalResultControl/close") == null; f++) PlayerLoop.Frame();
				// The result window is closed only when no enemy battle started; otherwise the
				// battle scene has taken over.
				if (Map.mapstate != UIMapState.enemybattle) ClickFrames("FinalResultControl/close", 1200); // 手番の結果を閉じて次の手番
			}
			Assert.Equal(UIMapState.enemybattle, Map.mapstate);
			// The enemy-battle state comes before the battle scene loads, so the test waits for
			// the BattleControl to appear.
			for (int f = 0; f < 3000 && Object.FindObjectOfType<BattleControl>() == null; f++) PlayerLoop.Frame();
			Assert.NotNull(Object.FindObjectOfType<BattleControl>());
			Assert.False(UserDataSet.Save.gameData.battleData.mode); // エンカウント：自動で進む

			// 戦闘はコマンド入力なしに終わり、マップに戻る：守りに負け（完敗）、砦は魔獣の群れの物
			PlayBattle(null);
			Assert.Equal((int)DataSetDef.ENUM_RESULT.完敗, UserDataSet.Save.gameData.battleData.result);
			Assert.NotEqual(UIMapState.enemybattle, Map.mapstate);
			Assert.Equal(1, Map.GetID(4).dominion);
			Assert.Contains("d012", Map.GetID(4).GetCorpsList());
		}
	}
}
