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
		/// <summary>
		/// Looks Build up by name, whether public or not. Run invokes it as the scene builder.
		/// </summary>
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
			// The previous builder and OnGoNode hook are saved here. The finally block restores
			// them, so a failing body does not carry over into the next test.
			var builder = SceneManager.sceneBuilder;
			var onGoNode = CoreModalControl.OnGoNode;
			SceneManager.sceneBuilder = s => (bool)build.Invoke(null, new object[] { s });
			// Every root node the screens hand over to is recorded instead of followed.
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
				// This is reset so the next test's scenes start their root handling anew.
				RootManager.isStart = false;
			}
			return nodes;
		}

		[Fact]
		public void AMapsBattleAddsItsResultToTheFinalTotals()
		{
			// a new game's map (README): the first turn ended (its level-ups raise the units' MAXHP, not their HP), then
			// div003 attacks the forest fort, the battle fought by clicks, and the map won with its Win button; the damage
			// is the HP the division had when the battle began less the HP the battle left
			TitleNewGame();
			ReadThePrologue();
			GoToTheFirstMission();
			Type("click MapSceneControl/BottomCanvas/menu/Turn");
			// Bounded wait that stops as soon as the result's close button exists, or after 3000
			// frames.
			for (int f = 0; f < 3000 && GameObject.Find("FinalResultControl/close") == null; f++) PlayerLoop.Frame();
			Type("click FinalResultControl/close", "frames 1200", "click MapSceneControl/_list/target_4/town", "frames 60",
				"click MapSceneControl/DivStatusCanvas/playerstatus/paneldivs/dpdivs0", "frames 60",
				"click MapSceneControl/DivStatusCanvas/playerstatus/paneldivs/_buttomMode[1]/apply", "frames 300");
			ResultControl result = Object.FindObjectOfType<ResultControl>();
			DivisionData div = Object.FindObjectOfType<BattleCalc>().BTL_Player[0];
			int before = div.HP;
			// HP below MAXHP shows that the level-ups raised MAXHP and left HP as it was.
			Assert.True(before < div.MAXHP);
			// At most 30000 frames. Every 10th frame advances the battle, and clicks the first
			// menu button only while the handler shows its buttons.
			for (int f = 0; f < 30000 && !result.isViewStart; f++)
			{
				PlayerLoop.Frame();
				if (f % 10 == 0) Type("click BattleControl/next", Object.FindObjectOfType<BattleUiHandler>().ButtonStatus ? "click BattleUiHandler/menuButtons[0]" : "frames 0");
			}
			ResultCode code = result.resultCode;
			Type("click ResultControl/close", "frames 600", "click MapSceneControl/BottomCanvas/menu/Win", "frames 600");
			// payment[0..5] shows the first four rewards, then the result, then the damage, in
			// that order.
			List<int> paid = new List<int>(code.reward.GetRange(0, 4)) { code.result, code.damage };
			// "#,0" adds thousands separators, for example 12345 becomes "12,345".
			for (int i = 0; i < paid.Count; i++) Assert.Equal(paid[i].ToString("#,0"), Text("FinalResultControl/payment[" + i + "]"));
			List<string> loot = new List<string>(code.materials);
			loot.AddRange(code.equips);
			// Distinct because an item appearing twice, or in both lists, shows as one child.
			Assert.Equal(loot.Distinct().Count(), GameObject.Find("FinalResultControl/treasureDataParent").transform.childCount);
			VsDivisionPrefabControl row = GameObject.Find("FinalResultControl/vsDataParent").GetComponentInChildren<VsDivisionPrefabControl>();
			// AllowThousands lets "1,234" parse as 1234.
			int after = int.Parse(row.hps[0].text, System.Globalization.NumberStyles.AllowThousands);
			Assert.Equal((div.unique, (before - after).ToString("#,0")), (row.names[0].text, row.damages[0].text));
			Assert.Equal(before - after, code.damage);
			Assert.True(code.result > 0);
		}

		[Fact]
		public void AWonMissionShowsItsBattleThenPaysTheMissionRewards()
		{
			// a new game's first mission: the enemy's castle made the player's by hand (the campaign's last capture),
			// then the forest fort taken by a battle (win skip) wins the map
			TitleNewGame();
			ReadThePrologue();
			GoToTheFirstMission();
			UserDataSet.Save.mapData.GetID(7).TownShift(0);
			const string P = "click MapSceneControl/DivStatusCanvas/playerstatus/paneldivs/";
			Type("click MapSceneControl/_list/target_4/town", "frames 60", P + "dpdivs0", "frames 10", P + "_buttomMode[1]/apply", "frames 600");
			// 24 rounds. In round 13 (i 12) the menu's fifth button replaces next. Every round
			// answers a possible dialog with Yes.
			for (int i = 0; i < 24; i++) Type(i == 12 ? "click BattleUiHandler/menuButtons[4]" : "click BattleControl/next", "frames 300", "click DialogCanvas/Panel/Yes");
			Type("click ResultControl/close", "frames 600");
			Assert.Equal(1, GameObject.Find("FinalResultControl/vsDataParent").transform.childCount);
			VsDivisionDataControl vs = GameObject.Find("FinalResultControl/vsDataParent").GetComponentInChildren<VsDivisionDataControl>();
			Assert.Same(vs.resultImage[0], vs.image.sprite); // the won battle's row shows the win picture (0:WIN 1:DRAW 2:LOSE)
			Type("click FinalResultControl/close");
			// Waits at most 60 frames for the clear scene to become active.
			for (int i = 0; i < 60 && SceneManager.GetActiveScene().name != "MissionClearScene"; i++) PlayerLoop.Frame();
			int food = UserDataSet.Save.forceData.resource[0].now; // after the map's end (OnMapSceneEnd), before the rewards
			Frames(600);
			string reward = Text("MissionClearControl/rewards[0]"); // the mission's food, paid as it shows (a won map only)
			Assert.NotEqual("0", reward);
			// The shown food reward is added exactly once to the food held before the rewards.
			Assert.Equal(food + int.Parse(reward), UserDataSet.Save.forceData.resource[0].now);
			Type("key Return", "frames 60");
			// The clear screen's Return leaves exactly one mission recorded.
			Assert.Single(UserDataSet.Save.forceData.missions);
		}

		[Fact]
		public void ALostMapGoesToTheLoseNodeAndAFailedMissionPaysNothing()
		{
			// the map started on its own: DummyData's mission has provision 0, so the first turn's end loses it
			int food = 0;
			var nodes = Run("MapScene", () =>
			{
				Frames(300);
				CoreModalControl.ExecuteEventClick("MapSceneControl/BottomCanvas/menu/Turn");
				Frames(1200);
				CoreModalControl.ExecuteEventClick("FinalResultControl/close");
				for (int i = 0; i < 60 && SceneManager.GetActiveScene().name != "MissionClearScene"; i++) PlayerLoop.Frame();
				food = UserDataSet.Save.forceData.resource[0].now; // before the rewards
				Frames(600);
				Assert.Equal("Mission Failed", Text("MissionClearControl/windowTitle"));
				Assert.StartsWith("G", Text("MissionClearControl/evaluation"));
				Assert.Equal("0", Text("MissionClearControl/rewards[0]"));
				Press(KeyCode.Mouse0);
				Frames(60);
			});
			// The lost map hands over to the lose node and to no other.
			Assert.Equal(new List<string> { "lose" }, nodes);
			// Food equal to its value before the rewards shows the failed mission paid nothing.
			Assert.Equal(food, UserDataSet.Save.forceData.resource[0].now);
		}
	}
}
