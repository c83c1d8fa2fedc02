using System.Collections.Generic;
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

		/// <summary>A map in progress of mission m000 (mode: 0 a mission, else the main game) after two battles.</summary>
		static GameData FinishedMap(int mode, int result)
		{
			UserDataSet.Save = new UserDataSet();
			UserDataSet.Save.itemData.Set(LDItemDataSet.Instance);
			UserDataSet.Save.mapData = new MapDataControl();
			UserDataSet.Save.mapData.headData = new MapHeadData { mode = mode };
			UserDataSet.Save.mapData.result = result;
			GameData gamedata = UserDataSet.Save.gameData;
			gamedata.missionData = LDMissionDataSet.Instance.Find(a => a.uid == "m000");
			RootManager.isStart = true;
			for (int i = 0; i < 2; i++)
			{
				var battle = new FinalResultBattleCode { index = i + 1, field = "平原", invader = "敵軍", result = -1 };
				battle.players.Add(new FinalResultBattleCode.Divisions { name = "第1大隊", damage = 300, hp = 700, percent = 0.7f });
				battle.enemys.Add(new FinalResultBattleCode.Divisions { name = "敵大隊", damage = 500, hp = 0 });
				gamedata.finalViewList.Add(battle.Encode());
				var code = new ResultCode { result = 500, damage = 300, reward = new List<int> { 10, 20, 30, 40, 0 } };
				code.materials.Add("E14-03");
				FinalResultTotals.Add(gamedata, code);
				gamedata.missionBattleDatas[0]++;
				gamedata.missionBattleDatas[1]++;
			}
			return gamedata;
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
