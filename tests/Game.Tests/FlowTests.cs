using System.Collections.Generic;
using CoreSystem;
using CoreSystem.AdvSystem;
using CoreSystem.RootManager;
using Newtonsoft.Json;
using UnityEngine;
using Xunit;
using Assert = Xunit.Assert;

namespace Game.Tests
{
	/// <summary>The root flow over the shipped flow data (src/Resources/adv/rootnode), and the scenario player.</summary>
	[Collection("PlayerLoop")]
	public class FlowTests
	{
		static RootManager Flow { get { return RootManager.Instance; } }

		static string Current { get { return Flow.GetCurrentNode().Name; } }

		// A node's scene load waits for the next frame: run it so that no load is left for the other tests
		static void Flush() { PlayerLoop.Frame(); }

		static void NewGame()
		{
			GameDataSaveSet.Reset();
			Flow.StartFlow();
		}

		[Fact]
		public void NewGameStartsAtTheFirstNodeAndTheScreensChooseTheExits()
		{
			NewGame();
			Assert.True(RootManager.isStart);
			Assert.Equal("s0000", Current);
			Flow.EndNode("next"); // the opening scenario ends; Chapter0 (autosave) passes on by itself
			Assert.Equal("MissionSelect", Current);
			CoreModalControl.Instance.ModalGoNode("M02"); // MissionControl.OnDone hands over the mission's ident
			Assert.Equal("M02", Current);
			CoreModalControl.Instance.ModalGoNode("lose"); // FinalResultControl / MissionClearControl on a defeat
			Assert.Equal("gameover", Current);
			Assert.Equal(RootManager.GetNameToGuid("gameover"), GameDataSaveSet.Instance.rootNode.guid);
			Flush();
		}

		[Fact]
		public void ReservedNodesAndExitOverridesComeBeforeTheExitTaken()
		{
			NewGame();
			Flow.EndNode("next");
			CoreModalControl.Instance.ModalGoNode("M01");
			Flow.SetSelectGoNode("lose", "win");
			CoreModalControl.Instance.ModalGoNode("win");
			Assert.Equal("gameover", Current);

			NewGame();
			Flow.EndNode("next");
			CoreModalControl.Instance.ModalGoNode("M01");
			GameDataSaveSet.Instance.rootNode.over = "lose";
			CoreModalControl.Instance.ModalGoNode("win");
			Assert.Equal("gameover", Current);

			NewGame();
			Flow.SetGoNode("law", "rootnode");
			Flow.EndNode("next");
			Assert.Equal("law", Current);
			Flush();
		}

		[Fact]
		public void ContinueResumesAtTheSavedNodeWithTheSavedFlags()
		{
			NewGame();
			Flow.EndNode("next");
			CoreModalControl.Instance.ModalGoNode("M03");
			GameDataSaveSet.Instance.userControlDataSet.Flg["clearMaxDiff"] = 3;
			GameDataSaveSet.Instance.advDataControlUser.SetSceneLog("S_s0000;saveTagControl");
			string saved = JsonConvert.SerializeObject(GameDataSaveSet.Instance);

			NewGame();
			Assert.Equal("s0000", Current);
			GameDataSaveSet.Restore(JsonConvert.DeserializeObject<GameDataSaveSet>(saved));
			Flow.ContinueFlow();
			Assert.Equal("M03", Current);
			Assert.Equal(3, (int)GameDataSaveSet.Instance.userControlDataSet.Flg["clearMaxDiff"]);
			Assert.True(GameDataSaveSet.Instance.advDataControlUser.CheckSceneLog("S_s0000;saveTagControl;"));
			Flush();
		}

		// The scenario's calls reach this class's public methods; its parameters are the route
		class User : AdvEventUserBase
		{
			public int route;
			public List<string> joined = new List<string>();

			public int Join(string id) { this.joined.Add(id); return -1; }
			public int IsRoute(int r) { return this.route == r ? 0 : -1; }
			public override void ParameterSetter(Dictionary<string, object> pam) { pam.Add("route", this.route); }
			public override void ParameterGetter(string name, object value) { if (name == "route") this.route = (int)value; }
		}

		const string Scenario = @"
# test
text A|zero
call Join b
text A|one
select law -> law
select chaos -> chaos
label law
set route 1
jump go
label chaos
set route 2
label go
call IsRoute 2 -> chaosline
text A|law
tag EoS;
text A|after
label chaosline
if route 2 -> end
text A|never
label end
text A|chaos";

		[Fact]
		public void ScenarioLinesCallTheUserClassAndBranch()
		{
			GameDataSaveSet.Reset();
			var user = new User();
			var tags = new List<string>();
			int ends = 0;
			var s = new AdvScenario("test", Scenario, user, t => { tags.Add(t); return true; }, () => ends++);
			s.Run();
			Assert.Equal("zero", s.stage.window.text);
			Assert.Empty(user.joined);
			Assert.False(s.HasSelect);
			s.Next();
			Assert.Equal(new[] { "b" }, user.joined);
			Assert.Equal("one", s.stage.window.text);
			Assert.True(s.HasSelect);
			s.Next(); // a select waits for its choice
			Assert.True(s.IsWaiting);
			s.Select(1);
			Assert.Equal(2, user.route);
			Assert.Equal("chaos", s.stage.window.text);
			s.Next();
			Assert.True(s.IsEnd);
			Assert.Equal(1, ends);
			Assert.Empty(tags);
			Assert.True(GameDataSaveSet.Instance.advDataControlUser.CheckSceneLog("S_test;saveTagControl;"));

			var law = new AdvScenario("test", Scenario, new User(), t => { tags.Add(t); return true; }, () => ends++);
			law.Run();
			law.Next();
			law.Select(0);
			Assert.Equal("law", law.stage.window.text);
			law.Next(); // the node event takes the tag and ends the scenario there
			Assert.Equal(new[] { "EoS;" }, tags);
			Assert.True(law.IsEnd);
			Assert.Equal(2, ends);
		}
	}
}
