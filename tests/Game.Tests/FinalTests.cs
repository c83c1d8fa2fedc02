using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BattleSystem;
using CoreSystem.RootManager;
using DataSet;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Assert = Xunit.Assert;

namespace Game.Tests
{
	/// <summary>The end of a map: FinalResultControl (totals of the map's battles) and MissionClearControl (the mission's
	/// rewards), built as the Player builds their scenes, and their hand-over to the next scene or root node.</summary>
	[Collection("PlayerLoop")]
	public class FinalTests : FreshStart
	{
		static readonly MethodInfo build = typeof(Player.Program).Assembly.GetType("Player.SceneBuilder").GetMethod("Build", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);

		static void Frames(int n)
		{
			for (int i = 0; i < n; i++) PlayerLoop.Frame();
		}

		static string Text(string path)
		{
			return GameObject.Find(path).GetComponent<TextMeshProUGUI>().text;
		}

		static void Press(KeyCode key)
		{
			Input.SetKey(key, true);
			PlayerLoop.Frame();
			Input.SetKey(key, false);
			PlayerLoop.Frame();
		}

		/// <summary>Runs the scene(s) loaded from sceneName on; returns the root nodes handed over to.</summary>
		static List<string> Run(string sceneName, System.Action body)
		{
			var nodes = new List<string>();
			var builder = SceneManager.sceneBuilder;
			var onGoNode = CoreModalControl.OnGoNode;
			SceneManager.sceneBuilder = s => (bool)build.Invoke(null, new object[] { s });
			CoreModalControl.OnGoNode = nodes.Add;
			try
			{
				SceneManager.LoadScene(sceneName);
				Frames(3);
				body();
			}
			finally
			{
				SceneManager.sceneBuilder = builder;
				CoreModalControl.OnGoNode = onGoNode;
				RootManager.isStart = false;
			}
			return nodes;
		}

		/// <summary>A map in progress of mission 1 (M01; mode: 0 a mission, else the main game) after two battles.</summary>
		static GameData FinishedMap(int mode, int result)
		{
			UserDataSet.Save = new UserDataSet();
			UserDataSet.Save.itemData.Set(LDItemDataSet.Instance);
			UserDataSet.Save.mapData = new MapDataControl();
			UserDataSet.Save.mapData.headData = new MapHeadData { mode = mode };
			UserDataSet.Save.mapData.result = result;
			GameData gamedata = UserDataSet.Save.gameData;
			gamedata.missionData = LDMissionDataSet.Instance.Find(a => a.uid == "1");
			RootManager.isStart = true;
			for (int i = 0; i < 2; i++)
			{
				var battle = new FinalResultBattleCode { index = i + 1, field = "平原", invader = "敵軍", result = -1 };
				battle.players.Add(new FinalResultBattleCode.Divisions { name = "第1大隊", damage = 300, hp = 700, percent = 0.7f });
				battle.enemys.Add(new FinalResultBattleCode.Divisions { name = "敵大隊", damage = 500, hp = 0 });
				gamedata.finalViewList.Add(battle.Encode());
				// what each battle adds to the totals (BattleExec.FinalBattleTag): payments, damage dealt and taken, loot
				for (int r = 0; r < 4; r++) gamedata.finalRewardList[r] += (r + 1) * 10;
				gamedata.finalRewardList[4] += 500;
				gamedata.finalRewardList[5] += 300;
				gamedata.finalItemList.Add(new FinalResultTreasureCode { id = "E14-03", count = 1 }.Encode());
				gamedata.missionBattleDatas[0]++;
				gamedata.missionBattleDatas[1]++;
			}
			return gamedata;
		}

		[Fact]
		public void AMapsBattleAddsItsResultToTheFinalTotals()
		{
			// the map started on its own (DummyData): the forest fort attacked by clicks, the battle fought with the
			// round's start button, then the map won with its Win button
			ResultCode code = null;
			Run("MapScene", () =>
			{
				Frames(300);
				foreach (string path in new[] { "MapSceneControl/_list/target_4/town", "MapSceneControl/DivStatusCanvas/playerstatus/paneldivs/dpdivs0", "MapSceneControl/DivStatusCanvas/playerstatus/paneldivs/_buttomMode[1]/apply" })
				{
					CoreModalControl.ExecuteEventClick(path);
					Frames(60);
				}
				for (int f = 0; f < 30000 && (code == null || Object.FindObjectOfType<MapScene.MapSceneControl>() == null); f++)
				{
					PlayerLoop.Frame();
					ResultControl result = Object.FindObjectOfType<ResultControl>();
					if (f % 10 != 0 || result == null) continue;
					CoreModalControl.ExecuteEventClick("BattleControl/next");
					if (Object.FindObjectOfType<BattleUiHandler>().ButtonStatus) CoreModalControl.ExecuteEventClick("BattleUiHandler/menuButtons[0]");
					if (result.isViewStart && code == null) { code = result.resultCode; CoreModalControl.ExecuteEventClick("ResultControl/close"); }
				}
				Frames(600);
				CoreModalControl.ExecuteEventClick("MapSceneControl/BottomCanvas/menu/Win");
				Frames(600);
				List<int> paid = new List<int>(code.reward.GetRange(0, 4)) { code.result, code.damage };
				for (int i = 0; i < paid.Count; i++) Assert.Equal(paid[i].ToString("#,0"), Text("FinalResultControl/payment[" + i + "]"));
				List<string> loot = new List<string>(code.materials);
				loot.AddRange(code.equips);
				Assert.Equal(loot.Distinct().Count(), GameObject.Find("FinalResultControl/treasureDataParent").transform.childCount);
			});
			Assert.True(code.result > 0);
		}

		[Fact]
		public void TheFinalResultsRowShowsTheDamageTheBattleLeft()
		{
			// a new game's map (README): div003 attacks the forest fort, the battle fought by clicks; its units level up
			// after it (their HP rises), the final result's row shows the damage as the battle left it, as the total does
			TitleNewGame();
			ReadThePrologue();
			GoToTheFirstMission();
			Type("click MapSceneControl/_list/target_4/town", "frames 60", "click MapSceneControl/DivStatusCanvas/playerstatus/paneldivs/dpdivs0", "frames 60",
				"click MapSceneControl/DivStatusCanvas/playerstatus/paneldivs/_buttomMode[1]/apply", "frames 300");
			ResultControl result = Object.FindObjectOfType<ResultControl>();
			DivisionData div = Object.FindObjectOfType<BattleCalc>().BTL_Player[0];
			int maxhp = div.MAXHP;
			for (int f = 0; f < 30000 && !result.isViewStart; f++)
			{
				PlayerLoop.Frame();
				if (f % 10 == 0) Type("click BattleControl/next", Object.FindObjectOfType<BattleUiHandler>().ButtonStatus ? "click BattleUiHandler/menuButtons[0]" : "frames 0");
			}
			Assert.True(div.MAXHP > maxhp);
			int damage = result.resultCode.damage;
			Type("click ResultControl/close", "frames 600", "click MapSceneControl/BottomCanvas/menu/Win", "frames 600");
			Assert.Equal(damage.ToString("#,0"), Text("FinalResultControl/payment[5]"));
			VsDivisionPrefabControl row = GameObject.Find("FinalResultControl/vsDataParent").GetComponentInChildren<VsDivisionPrefabControl>();
			Assert.Equal((div.unique, damage.ToString("#,0")), (row.names[0].text, row.damages[0].text));
		}

		[Fact]
		public void AFinishedMissionMapShowsItsTotalsThenTheMissionRewardsAndWins()
		{
			GameData gamedata = FinishedMap(0, 1);
			int food = 0;
			var nodes = Run("FinalResultView", () =>
			{
				Frames(60);
				Assert.Equal("20", Text("FinalResultControl/payment[0]"));
				Assert.Equal("80", Text("FinalResultControl/payment[3]"));
				Assert.Equal("1,000", Text("FinalResultControl/payment[4]"));
				Assert.Equal("600", Text("FinalResultControl/payment[5]"));
				Assert.Equal("2", Text("FinalResultControl/clash"));
				Transform battles = GameObject.Find("FinalResultControl/vsDataParent").transform;
				Assert.Equal(2, battles.childCount);
				Assert.Equal("第2戦", battles.GetChild(1).Find("battleCount").GetComponent<TextMeshProUGUI>().text);
				Transform treasures = GameObject.Find("FinalResultControl/treasureDataParent").transform;
				Assert.Equal(1, treasures.childCount); // the same item from both battles, counted together
				Assert.Equal("×2", treasures.GetChild(0).Find("Count").GetComponent<TextMeshProUGUI>().text);

				Press(KeyCode.Mouse1); // right click: Close
				for (int i = 0; i < 60 && SceneManager.GetActiveScene().name != "MissionClearScene"; i++) PlayerLoop.Frame();
				Assert.Equal("MissionClearScene", SceneManager.GetActiveScene().name);
				Assert.Empty(gamedata.finalViewList);
				food = UserDataSet.Save.forceData.resource[0].now; // after the map's end (OnMapSceneEnd), before the rewards
				Frames(60);
				Assert.Equal("辺境の砦", Text("MissionClearControl/missionName"));
				Assert.Equal("2", Text("MissionClearControl/wins"));
				Assert.Equal("S++", Text("MissionClearControl/evaluation"));
				food += int.Parse(Text("MissionClearControl/rewards[0]"));
				Assert.True(food > 0);
				Press(KeyCode.Return);
				Frames(60);
			});
			Assert.Equal(new List<string> { "win" }, nodes);
			Assert.Equal(food, UserDataSet.Save.forceData.resource[0].now);
			Assert.True(UserDataSet.Save.itemData.Find(a => a.id == "E14-03").max > 0);
			Assert.Single(UserDataSet.Save.forceData.missions);
		}

		[Fact]
		public void ALostMapGoesToTheLoseNodeAndAFailedMissionPaysNothing()
		{
			FinishedMap(1, 2);
			Assert.Equal(new List<string> { "lose" }, Run("FinalResultView", () => { Frames(60); Press(KeyCode.Mouse1); Frames(60); }));

			FinishedMap(0, 2);
			int food = UserDataSet.Save.forceData.resource[0].now;
			var nodes = Run("MissionClearScene", () =>
			{
				Frames(60);
				Assert.Equal("Mission Failed", Text("MissionClearControl/windowTitle"));
				Assert.StartsWith("G", Text("MissionClearControl/evaluation"));
				Assert.Equal("0", Text("MissionClearControl/rewards[0]"));
				Press(KeyCode.Mouse0);
				Frames(60);
			});
			Assert.Equal(new List<string> { "lose" }, nodes);
			Assert.Equal(food, UserDataSet.Save.forceData.resource[0].now);
		}
	}
}
