using BattleSystem;
using DataSet;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	/// <summary>BattleSelecter's settings and battles in a row, and the test tools of a directly started battle, through the
	/// scenes the Player builds: clicks and the values a user's `set` puts into the controls.</summary>
	[Collection("PlayerLoop")]
	public class SelecterTests : FreshStart
	{
		static void Load(string scene)
		{
			SceneManager.sceneBuilder = Player.SceneBuilder.Build;
			SceneManager.Load(scene, LoadSceneMode.Single);
		}

		static GameObject At(string path)
		{
			string[] parts = path.Split(new[] { '/' }, 2);
			return GameObject.Find(parts[0]).transform.Find(parts[1]).gameObject;
		}

		static void Click(string path)
		{
			ExecuteEvents.Execute(At(path), new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
		}

		// frames, with a click on the battle's "next" every tenth, until done
		static bool RunUntil(System.Func<bool> done, int frames = 20000)
		{
			for (int f = 0; f < frames && !done(); f++)
			{
				PlayerLoop.Frame();
				if (f % 10 == 0 && GameObject.Find("BattleControl") != null) Click("BattleControl/next");
			}
			return done();
		}

		// the player's first divisions and the enemy's div011 chosen from the dropdowns, then start
		static void PickAndStart(int players)
		{
			for (int i = 1; i <= players; i++)
			{
				Click("BattleSelecter/divisionSelector[0]");
				Click("BattleSelecter/divisionSelector[0]/Dropdown List/Viewport/Content/Item " + i + ": [00" + (i - 1) + "]div00" + (i - 1));
			}
			Click("BattleSelecter/divisionSelector[1]");
			Click("BattleSelecter/divisionSelector[1]/Dropdown List/Viewport/Content/Item 1: [011]div011");
			PlayerLoop.Frame();
			Click("BattleSelecter/StartButton");
		}

		// one selecter battle: the divisions chosen, start, win skip at the command input, result closed
		static void SelecterBattle(int players, int battles)
		{
			PickAndStart(players);
			BattleUiHandler ui = null;
			Assert.True(RunUntil(() => (ui = Object.FindObjectOfType<BattleUiHandler>()) != null && ui.ButtonStatus));
			BattleCalc calc = Object.FindObjectOfType<BattleCalc>();
			Assert.Equal(players, calc.BTL_Player.FindAll(d => d.ENABLE).Count);
			Click("BattleUiHandler/menuButtons[4]");                 // 勝利スキップ（難度 1 で見える）
			Assert.True(RunUntil(() => GameObject.Find("DialogCanvas/Panel/Yes") != null, 300));
			Click("DialogCanvas/Panel/Yes");
			Assert.True(RunUntil(() => Object.FindObjectOfType<ResultControl>().isViewStart));
			Click("ResultControl/close");
			Assert.True(RunUntil(() => Object.FindObjectOfType<BattleControl>() == null && Object.FindObjectOfType<BattleSelecter>() != null));
			Assert.Equal(battles, UserDataSet.Save.gameData.countBattle);
			for (int f = 0; f < 200; f++) PlayerLoop.Frame();       // 戦場の一覧を読み終えるまで
		}

		/// <summary>Settings set on the selecter reach the battle; a second battle with fewer player divisions than the first
		/// starts on the divisions chosen (the first battle's third entry does not stay), and both come back.</summary>
		[Fact]
		public void TwoSelecterBattlesInARowWithFewerDivisions()
		{
			float step = PlayerLoop.step;
			PlayerLoop.step = 0.1f;
			Load("BattleSelecter");
			try
			{
				for (int f = 0; f < 200; f++) PlayerLoop.Frame();
				At("BattleSelecter/difficulty").GetComponent<Slider>().value = 1;
				At("BattleSelecter/berserk").GetComponent<Slider>().value = 3;
				At("BattleSelecter/week").GetComponent<Slider>().value = 2;
				At("BattleSelecter/time").GetComponent<Slider>().value = 1;
				InputField level = At("BattleSelecter/addPlayerLevel").GetComponent<InputField>();
				level.text = "5";
				level.onEndEdit.Invoke(level.text);
				for (int f = 0; f < 10; f++) PlayerLoop.Frame();
				int battles = UserDataSet.Save.gameData.countBattle;
				SelecterBattle(3, battles + 1);
				GameData game = UserDataSet.Save.gameData;
				Assert.Equal((1, 3, 2, 1), (game.difficulty, game.difficulty2, game.weekTime.week, game.weekTime.time));
				Assert.Equal(6, UserDataSet.Save.divisions.player[0].unit[0].levelData.level); // SetExp(1 + 補正 5)
				SelecterBattle(2, battles + 2);
			}
			finally { PlayerLoop.step = step; }
		}

		/// <summary>An encounter (the selecter's encount toggle) plays by itself; its field panel shows the round it is in.</summary>
		[Fact]
		public void AnEncounterShowsTheRoundItIsIn()
		{
			Load("BattleSelecter");
			for (int f = 0; f < 200; f++) PlayerLoop.Frame();
			At("BattleSelecter/encount").GetComponent<Toggle>().isOn = true;
			PickAndStart(2);
			GameData game = UserDataSet.Save.gameData;
			Assert.True(RunUntil(() => Object.FindObjectOfType<FieldPanelControl>() != null && game.battleCount == 3));
			var shown = new System.Collections.Generic.HashSet<string>();
			for (int f = 0; f < 20000 && game.battleCount == 3; f++)
			{
				PlayerLoop.Frame();
				if (f % 10 == 0) Click("BattleControl/next");
				shown.Add(Object.FindObjectOfType<FieldPanelControl>().round[0].text);
			}
			Assert.False(game.battleData.mode);
			Assert.Equal(new[] { "", "1" }, shown); // the first of its 3 rounds, not the 3 rounds left
		}

		/// <summary>A selecter battle on the shipped tables (div000 and div001 against div011, whose ザイン holds リバイブ 50),
		/// fought by clicks: an enemy unit an ordinary attack strikes down (no player tactic goes off at force 0) is raised
		/// at half its HP, and its action shows it (life=Recovery, read from the game's debug log).</summary>
		[Fact]
		public void AUnitAnAttackStrikesDownIsRaisedByItsDivisionsRevive()
		{
			using var log = new GameLog();
			Load("BattleSelecter");
			for (int f = 0; f < 200; f++) PlayerLoop.Frame();
			PickAndStart(2);
			Assert.True(RunUntil(() =>
			{
				BattleUiHandler ui = Object.FindObjectOfType<BattleUiHandler>();
				if (ui != null && ui.ButtonStatus) Click("BattleUiHandler/menuButtons[0]");
				return ui != null && Object.FindObjectOfType<ResultControl>().isViewStart;
			}));
			ActionCode revived = null;
			foreach (string[] tag in log.Tags())
			{
				if (tag[0] == "action" && System.Array.IndexOf(tag, "life=Recovery") > 0 && System.Array.IndexOf(tag, "division=3") > 0) (revived = new ActionCode()).Decode(tag);
			}
			Assert.NotNull(revived);
			Assert.Equal(("Hit", false), (revived.mode, revived.cutin));
			Assert.Equal(revived.hp[1] / 2, revived.hp[0]);
		}

		/// <summary>Above difficulty 2 the enemy units draw their equipment by the mission's ranks: a direct start has the
		/// first mission set (GameStarter), and the battle starts.</summary>
		[Fact]
		public void ADirectStartAtDifficulty3StartsItsBattle()
		{
			Load("BattleSelecter");
			for (int f = 0; f < 200; f++) PlayerLoop.Frame();
			At("BattleSelecter/difficulty").GetComponent<Slider>().value = 3;
			for (int f = 0; f < 10; f++) PlayerLoop.Frame();
			PickAndStart(1);
			BattleUiHandler ui = null;
			Assert.True(RunUntil(() => (ui = Object.FindObjectOfType<BattleUiHandler>()) != null && ui.ButtonStatus));
			Assert.Contains(UserDataSet.Save.unitData.enemy, u => u.equips[0].index != DataSetDef.NONINDEX);
		}

		/// <summary>The tag test's effect test in a directly started battle: the panel lists the shipped particle placeholders,
		/// and its play runs the test round (テスト入力 → エフェクトテスト) with the chosen particle, range and display: with
		/// 「足元」 only the first of the two targets shows it.</summary>
		[Fact]
		public void EffectTestPlaysTheChosenParticleOnTheChosenTargets()
		{
			Random.InitState(7);
			float step = PlayerLoop.step;
			PlayerLoop.step = 0.1f;
			Load("BattleScene");
			try
			{
				BattleUiHandler ui = Object.FindObjectOfType<BattleUiHandler>();
				Assert.True(RunUntil(() => ui.ButtonStatus));
				Click("TagTestController/effTest");
				for (int f = 0; f < 10; f++) PlayerLoop.Frame();
				Dropdown effects = At("EffectTestController/effectSelecter").GetComponent<Dropdown>();
				Assert.Equal(new[] { "000.KYME_healCircle.prefab" }, effects.options.ConvertAll(o => o.text));
				At("EffectTestController/rangeTarget[0]").GetComponent<Toggle>().isOn = true;   // 範囲 2
				At("EffectTestController/displayType[1]").GetComponent<Toggle>().isOn = true;   // 足元：先頭の目標だけ
				// テストの攻撃・目標の位置は乱数：敵師団の空き（難度 2 では 4 番）に当たらない種
				Random.InitState(1);
				Click("EffectTestController/play");
				var shown = new System.Collections.Generic.HashSet<string>();
				RunUntil(() =>
				{
					foreach (Transform t in Object.FindObjectsOfType<Transform>())
						if (t.name == "KYME_healCircle(Clone)") shown.Add(t.parent.name);
					return Object.FindObjectOfType<BattleControl>().battleProc == BattleControl.BattleProc.初期設定;
				}, 3000);
				Assert.Equal(2, shown.Count);                        // 攻撃側 1 人と、防御側は 2 人のうち先頭だけ
				Assert.Single(shown, n => int.Parse(n.Substring(8, n.Length - 9)) >= 6);
			}
			finally { PlayerLoop.step = step; }
		}
	}
}
