using DataSet;
using MapScene;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;
using Assert = Xunit.Assert;

namespace Game.Tests
{
	/// <summary>
	/// The tests in this collection share static state (PlayerLoop, SceneManager, Input, the screen
	/// stack). Running them in parallel would mix their frames, so xUnit runs them one after
	/// another.
	/// </summary>
	[CollectionDefinition("PlayerLoop", DisableParallelization = true)]
	public class PlayerLoopCollection { }

	/// <summary>The screen stack (CoreModalControl), the dialog and the screen guides, through the screens the game
	/// opens (the map and its town window, the equip shop, the mission select) built as the Player builds their scenes.</summary>
	[Collection("PlayerLoop")]
	public class CoreTests : FreshStart
	{
		static void Frames(int n = 5)
		{
			for (int i = 0; i < n; i++) PlayerLoop.Frame();
		}

		static void Load(string scene, int frames)
		{
			// This is set before every load so the scene is built the way the Player builds it.
			SceneManager.sceneBuilder = Player.SceneBuilder.Build;
			SceneManager.LoadScene(scene);
			Frames(frames);
		}

		static void Click(string path)
		{
			GameObject go = GameObject.Find(path);
			Assert.NotNull(go);
			// ExecuteEvents.Execute calls the click handlers on the object directly. The following
			// frames let the opened or closed screen settle.
			ExecuteEvents.Execute(go, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
			Frames();
		}

		static void RightClick()
		{
			// The key is held for exactly one frame and released before more frames run, so it
			// reads as one press.
			Input.SetKey(KeyCode.Mouse1, true);
			PlayerLoop.Frame();
			Input.SetKey(KeyCode.Mouse1, false);
			Frames();
		}

		static T Find<T>() where T : Object
		{
			return Object.FindObjectOfType<T>();
		}

		static string Text(string path)
		{
			return GameObject.Find(path).GetComponent<TMP_Text>().text;
		}

		[Fact]
		public void OpeningLocksTheScreenBelowAndInputGoesToTheTopScreenOnly()
		{
			Load("MapScene", 300);
			Click("MapSceneControl/BottomCanvas/menu/Button3"); // the operation screen from the map's bottom menu
			Frames(60);
			var operation = Find<OperationScene.OperationControl>();
			var tactics = Find<OperationScene.OperationTacSkillControl>();
			Assert.True(operation.IsInput);

			Click("OperationControl/DivisionCanvas/divinfo/divblock1/panel/status/skill"); // a division's tactics open over it
			Frames(30);
			Assert.True(tactics.IsShow && tactics.IsInput);
			Assert.False(operation.IsInput);
			Assert.Same(tactics.gameObject, CoreModalControl.Instance.avtiveGameObject);
			RightClick(); // the tactics' (none): the operation's own (back to the map) is not reached
			Assert.Equal("OperationScene", SceneManager.GetActiveScene().name);

			Click("OperationControl/TacticsSelectCanvas/panel/Menu/Apply");
			Frames(30);
			Assert.False(tactics.IsShow);
			Assert.True(operation.IsInput);
			RightClick();
			Frames(30);
			Assert.NotNull(Find<MapSceneControl>());
		}

		[Fact]
		public void RestoringWithoutReopenLeavesTheScreenBelowLocked()
		{
			Load("MapScene", 300);
			var map = Find<MapSceneControl>();
			var town = Find<DivStatusControl>();
			Click("MapSceneControl/_list/target_4/town"); // the town's window over the map
			Frames(60);
			Click("MapSceneControl/BottomCanvas/menu/Turn"); // it closes without giving the map back its input
			Frames(30); // the window's closing (0.5 s), before the enemy's turn takes the map
			Assert.False(town.IsShow);
			Assert.Same(map.gameObject, CoreModalControl.Instance.avtiveGameObject);
			Assert.False(map.IsInput);
		}

		[Fact]
		public void DialogsAnswerThroughTheirButtonsInQueueOrderAndACheckHasOnlyOk()
		{
			Load("MapScene", 60);
			Click("MapSceneControl/BottomCanvas/menu/Button1"); // the equip shop
			Frames(30);
			var shop = Find<EquipScene.EquipControl>();
			const string I = "EquipControl/EquipCanvas/panel/itemInfo/panel/";
			Click("EquipControl/EquipCanvas/_block[0]/Button");
			Click("EquipControl/UnitListCanvas/buttonplate/allreject"); // asks first
			Click(I + "sale"); // an item not held: refused, after the question
			Assert.False(shop.IsInput);
			Assert.Equal("すべてのユニットの装備を;解除しますか？", Text("DialogCanvas/Panel/Text"));
			Click("DialogCanvas/Panel/No");
			Assert.Equal("個数が足りません。", Text("DialogCanvas/Panel/Text"));
			// GameObject.Find returns only active objects, so null here means the button is
			// hidden, not just disabled.
			Assert.Null(GameObject.Find("DialogCanvas/Panel/Yes"));
			Assert.Null(GameObject.Find("DialogCanvas/Panel/No"));
			Click("DialogCanvas/Panel/OK");
			Assert.False(DialogControl.isDialog);
			Assert.True(shop.IsInput);
		}

		[Fact]
		public void ScreenGuidesWaitForTheirScreenAndAreReadWithNext()
		{
			// nothing in the shipped flow queues a guide (DefaultNodeEventClass.SetHowtoQueueInfo has no caller):
			// two for the mission select (1), queued as it would, wait until that screen opens
			InformationCutinControl.QueueInfo(1, "bg,icon,Guide,page one", "cutwin");
			InformationCutinControl.QueueInfo(1, "bg,icon,Guide,page two", "cutwin");
			Load("MissionScene", 120);
			var select = Find<MissionScene.MissionControl>();
			Assert.False(select.IsInput);
			Assert.Equal("page one", Text("InformationCutinCanvas/Panel/Text"));
			Click("InformationCutinCanvas/Panel/Next");
			Assert.Equal("page two", Text("InformationCutinCanvas/Panel/Text"));
			Click("InformationCutinCanvas/Panel/Next");
			Assert.True(select.IsInput);
			// Zero means both guides queued for screen 1 have been read and removed.
			Assert.Equal(0, InformationCutinControl.Instance.IsDialogingCount(1));
		}
	}
}
