using System;
using System.Reflection;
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
	public class ScreensTests : IDisposable
	{
		static readonly MethodInfo build = typeof(Player.Program).Assembly.GetType("Player.SceneBuilder").GetMethod("Build", BindingFlags.Static | BindingFlags.NonPublic);

		// the state a new game holds (units, heroines, items from the shipped tables)
		static void NewGame()
		{
			var save = new UserDataSet();
			save.unitData.CreateUnitData(LDUnitDataSet.Instance);
			save.heroineData.Set(LDHeroineDataSet.Instance);
			save.itemData.Set(LDItemDataSet.Instance);
			save.mapData = new MapDataControl();
			UserDataSet.Save = save;
			GameDataSaveSet.Reset();
			GameDataSaveSet.Instance.userControlDataSet.Flg["lastMainScenario"] = "s0000"; // the opening scenario was seen
		}

		// the other tests start from an empty game and no scene builder
		public void Dispose()
		{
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
			SceneManager.sceneBuilder = s => (bool)build.Invoke(null, new object[] { s });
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
	}
}
