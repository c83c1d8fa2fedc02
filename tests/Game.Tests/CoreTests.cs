using System.Collections.Generic;
using CoreSystem.Expander;
using DataSet;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	[CollectionDefinition("PlayerLoop", DisableParallelization = true)]
	public class PlayerLoopCollection { }

	/// <summary>The screen stack (CoreModalControl) and the dialog, through TempControl, the first commit's bare modal screen.</summary>
	[Collection("PlayerLoop")]
	public class CoreTests : FreshStart
	{
		// TempControl with its right-click counted (TempControl's own is empty)
		class Screen : TempControl
		{
			public int rightClicks;
			public override void OnRightClick() { this.rightClicks++; }
		}

		static Screen Open(string name)
		{
			var s = new GameObject(name).AddComponent<Screen>();
			PlayerLoop.Frame(); // TempControl.Start: CoreModalControl.Instance.ActiveModal(gameObject)
			return s;
		}

		static void Frames(int n = 3)
		{
			for (int i = 0; i < n; i++) PlayerLoop.Frame();
		}

		static void RightClick()
		{
			Input.SetKey(KeyCode.Mouse1, true);
			PlayerLoop.Frame();
			Input.SetKey(KeyCode.Mouse1, false);
			PlayerLoop.Frame();
		}

		static void Close(params Component[] screens)
		{
			foreach (var s in screens) Object.DestroyImmediate(s.gameObject);
		}

		[Fact]
		public void OpeningLocksTheScreenBelowAndRestoringGivesItBack()
		{
			var a = Open("A");
			Assert.True(a.IsShow && a.IsInput);
			Assert.Same(a.gameObject, CoreModalControl.Instance.avtiveGameObject);

			var b = Open("B");
			Assert.False(a.IsInput);
			Assert.True(a.IsShow);
			Assert.True(b.IsShow && b.IsInput);

			CoreModalControl.Instance.RestorModal();
			Frames();
			Assert.False(b.IsShow);
			Assert.True(a.IsInput);
			Assert.Same(a.gameObject, CoreModalControl.Instance.avtiveGameObject);
			Close(a, b);
		}

		[Fact]
		public void RestoringWithoutReopenLeavesTheScreenBelowLocked()
		{
			var a = Open("A");
			var b = Open("B");
			CoreModalControl.Instance.RestorModal(b.gameObject, false);
			Frames();
			Assert.False(b.IsShow);
			Assert.False(a.IsInput);
			Close(a, b);
		}

		[Fact]
		public void InputGoesToTheTopScreenOnlyAndNotWhenLocked()
		{
			var a = Open("A");
			var b = Open("B");
			RightClick();
			Assert.Equal(1, b.rightClicks);
			Assert.Equal(0, a.rightClicks);

			CoreModalControl.Instance.SetLock(true);
			RightClick();
			Assert.Equal(1, b.rightClicks);
			Close(a, b);
		}

		[Fact]
		public void DialogAnswersYesAndNoThroughItsButtonsInQueueOrder()
		{
			var a = Open("A");
			var answers = new List<string>();
			DialogControl.QueueDialog("Q1", "first", r => answers.Add("1:" + r), DialogControl.Mode.YesNo);
			DialogControl.QueueDialog("Q2", "second", r => answers.Add("2:" + r), DialogControl.Mode.YesNo);
			Frames();
			Assert.True(DialogControl.isDialog);
			Assert.False(a.IsInput);

			CoreModalControl.ExecuteEventClick("DialogCanvas/Panel/Yes");
			Frames();
			Assert.Equal(new[] { "1:True" }, answers);
			Assert.False(a.IsInput); // the second dialog is open now

			CoreModalControl.ExecuteEventClick("DialogCanvas/Panel/No");
			Frames();
			Assert.Equal(new[] { "1:True", "2:False" }, answers);
			Assert.False(DialogControl.isDialog);
			Assert.True(a.IsInput);
			Close(a);
		}

		[Fact]
		public void CheckDialogHasOnlyOkAndAnswersTrue()
		{
			var a = Open("A");
			bool? answer = null;
			DialogControl.QueueDialog("", "note", r => answer = r, DialogControl.Mode.Check);
			Frames();
			Assert.Null(GameObject.Find("DialogCanvas/Panel/Yes"));
			CoreModalControl.ExecuteEventClick("DialogCanvas/Panel/OK");
			Frames();
			Assert.True(answer);
			Assert.True(a.IsInput);
			Close(a);
		}
	

		[Fact]
		public void ScreenGuidesWaitForTheirScreenAndAreReadWithNext()
		{
			var a = Open("A");
			bool read = false;
			InformationCutinControl.QueueInfo(3, "bg,icon,Guide,page one", "cutwin");
			InformationCutinControl.QueueInfo(3, "bg,icon,Guide,page two", "cutwin");
			Assert.Equal(2, InformationCutinControl.Instance.IsDialogingCount(3));
			Assert.Equal(0, InformationCutinControl.Instance.IsDialogingCount(5));

			InformationCutinControl.Instance.SetDialogId(3, () => read = true);
			Frames();
			Assert.False(a.IsInput);
			CoreModalControl.ExecuteEventClick("InformationCutinCanvas/Panel/Next");
			Frames();
			Assert.False(read);
			CoreModalControl.ExecuteEventClick("InformationCutinCanvas/Panel/Next");
			Frames();
			Assert.True(read);
			Assert.True(a.IsInput);
			Assert.Equal(0, InformationCutinControl.Instance.IsDialogingCount(3));

			bool none = false;
			InformationCutinControl.Instance.SetDialogId(3, () => none = true);
			Assert.True(none);
			Close(a);
		}
	}
}
