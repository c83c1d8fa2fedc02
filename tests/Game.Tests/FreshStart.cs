using System;
using CoreSystem;
using CoreSystem.RootManager;
using DataSet;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Game.Tests
{
	/// <summary>
	/// Every test class derives from it: before each test (ahead of the class's own constructor) the engine stand-in and
	/// the game's static state are as a fresh start of the program has them, so that no test reads what another left
	/// (the game keeps its state in statics, as Unity games do), and no save slot is on disk. Reset alone is a second start
	/// of the program (the saves stay). The tests act as the host here, as stubs/Player does.
	/// </summary>
	public abstract class FreshStart
	{
		/// <summary>The seed of UnityEngine.Random at the start of each test.</summary>
		public const int Seed = 1;

		/// <summary>
		/// A base constructor runs before the derived class's constructor, so every test starts
		/// from this state.
		/// </summary>
		protected FreshStart()
		{
			// no save slot from an earlier test or run (the slot numbers have three digits)
			for (int slot = 0; slot < 1000; slot++)
			{
				string path = GameDatas.GetSaveFilePath(slot);
				if (System.IO.File.Exists(path))
				{
					System.IO.File.Delete(path);
				}
			}
			// Reset runs after the deletion, so the fresh state never sees an old save.
			Reset();
		}

		/// <summary>The game's debug log (debugLevel 1) read while a battle plays at a tenth of a second a frame, until
		/// disposed; Tags() are the battle's tags as OptionDecoder logs them ("Tag Encoded").</summary>
		protected sealed class GameLog : IDisposable
		{
			/// <summary>
			/// Field initializers run before the constructor body, so the console and the step kept
			/// here are the ones in force before the constructor changes them.
			/// </summary>
			readonly System.IO.StringWriter log = new System.IO.StringWriter();
			readonly System.IO.TextWriter console = Console.Out;
			readonly float step = PlayerLoop.step;

			public GameLog()
			{
				PlayerLoop.step = 0.1f;
				Console.SetOut(log);
				GameDatas.debugLevel = 1;
			}

			public override string ToString() { return log.ToString(); }

			public System.Collections.Generic.List<string[]> Tags()
			{
				var tags = new System.Collections.Generic.List<string[]>();
				foreach (string line in log.ToString().Split('\n'))
					if (line.StartsWith("[BTL] Tag Encoded [ ")) tags.Add(line.Substring(20).TrimEnd(' ', ']', '\r').Split(' '));
				return tags;
			}

			public void Dispose()
			{
				Console.SetOut(console);
				GameDatas.debugLevel = 0;
				PlayerLoop.step = step;
			}
		}

		/// <summary>Typed commands of the Player (click, frames, ...), as a user gives them.</summary>
		protected static void Type(params string[] commands)
		{
			foreach (string command in commands)
			{
				Player.Program.Command(command);
			}
		}

		/// <summary>The title's new game (README's clicks): the army as the game's own start makes it.</summary>
		protected static void TitleNewGame()
		{
			SceneManager.sceneBuilder = Player.SceneBuilder.Build;
			SceneManager.Load("TitleScene", LoadSceneMode.Single);
			Type("frames 240", "click TitleControl/Menu/NewGame", "frames 200");
		}

		/// <summary>The prologue on the law route, the difficulty (osystem's choice: 1 ふつう), the heroines' scene (s0204_2): on to the mission select.</summary>
		protected static void ReadThePrologue(int difficulty = 1)
		{
			// The Select index is the difficulty button in osystem; the default 1 is ふつう.
			Type("click AdvPlayer/Next", "click AdvPlayer/Next", "click AdvPlayer/Next", "click AdvPlayer/Select0", "click AdvPlayer/Next", "frames 60",
				"click AdvPlayer/Select" + difficulty, "frames 60",
				"click AdvPlayer/Next", "click AdvPlayer/Next", "click AdvPlayer/Next", "click AdvPlayer/Next", "click AdvPlayer/Next", "frames 120");
		}

		/// <summary>The mission select's first mission, its departure scene, on to its map.</summary>
		protected static void GoToTheFirstMission()
		{
			Type("click MissionControl/EventCanvas/eventlist/plate_list/List/row0", "click MissionControl/EventCanvas/info/platetop/Button", "frames 120",
				"click AdvPlayer/Next", "frames 600");
		}

		/// <summary>A start of the program: the saves on disk stay.</summary>
		public static void Reset()
		{
			// a dialog a failed test left open (its queue is static) is answered through its own buttons first
			for (int i = 0; i < 20 && DialogControl.isDialog; i++)
			{
				GameObject button = GameObject.Find("DialogCanvas/Panel/OK") ?? GameObject.Find("DialogCanvas/Panel/No");
				if (button == null)
				{
					break;
				}
				CoreModalControl.ExecuteEventClick("DialogCanvas/Panel/" + button.name);
				// Three frames let the answered dialog close before isDialog is read again.
				for (int f = 0; f < 3; f++)
				{
					PlayerLoop.Frame();
				}
			}

			// the engine: no object (DontDestroyOnLoad ones too), scene load, timer, coroutine or tween; clock at zero
			PlayerLoop.Reset();
			SceneManager.sceneBuilder = null;
			// The same seed in every test gives the same random rolls whatever ran before.
			UnityEngine.Random.InitState(Seed);

			// the game's data: an empty game, as the program starts with (the title's new game makes the rest)
			UserDataSet.Save = new UserDataSet();
			UserDataSet.enemyDivisions = null;
			UserDataSet.skillsStrDic.Clear();
			GameDataSaveSet.Reset();
			GameDatas.isLoaded = false;
			SystemDataSet.Save = new SystemDataSet();
			OptionSaveSet.Save = new OptionDataSet();
			RootManager.isStart = false;
			CoreModalControl.OnGoNode = null;
			ExtraScene.ExtraControl.Extramode = ExtraScene.ExtraMode.ALL;
			MissionScene.MissionControl.selectMission = -1;
			UnitListHandler.switchs = new UnitListHandler.SwitchFlag();
			BattleSystem.EffectData.effectCache.Clear();
			// the bottom menu's way back (no screen entered from it yet)
			const System.Reflection.BindingFlags statics = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static;
			// These are private statics reached by name, so the field names must match the game's.
			typeof(CoreSystem.Expander.BottomMenuHandler).GetField("_homeScene", statics).SetValue(null, null);
			typeof(CoreSystem.Expander.BottomMenuHandler).GetField("_inMenu", statics).SetValue(null, false);

			// the rule sets (FunctionSet / FunctionDataSet) keep settings such as the recovery rate: new ones, made by
			// their own (private) constructors, which install themselves as Instance
			Activator.CreateInstance(typeof(FunctionSet), true);
			Activator.CreateInstance(typeof(FunctionDataSet), true);

			// the master tables are read again from the shipped files on first use (a test may have changed a row)
			foreach (Type t in typeof(LDUnitDataSet).Assembly.GetTypes())
			{
				// The base chain is walked to find LDDataSetBase whose first type argument is the
				// type itself; only those tables are cleared, and the break stops at the first
				// match.
				for (Type b = t.BaseType; b != null; b = b.BaseType)
				{
					if (b.IsGenericType && b.GetGenericTypeDefinition() == typeof(LDDataSetBase<,>) && b.GenericTypeArguments[0] == t)
					{
						// A null Instance makes the next use read the shipped file again.
						b.GetProperty("Instance").SetValue(null, null);
						break;
					}
				}
			}
		}
	}
}
