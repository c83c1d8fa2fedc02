using System.Collections.Generic;
using System.Reflection;
using BattleSystem;
using DataSet;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Assert = Xunit.Assert;

namespace Game.Tests
{
	/// <summary>The visual effect components: the map's route lines (LineDrawer with the map scene's line prefab) and
	/// the battle stage's weather (StageData).</summary>
	[Collection("PlayerLoop")]
	public class EffectsTests : FreshStart
	{
		static readonly MethodInfo build = typeof(Player.Program).Assembly.GetType("Player.SceneBuilder").GetMethod("Build", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);

		static MapData Town(int id, float x, int dominion, int link)
		{
			var m = new MapData { id = id, posX = x, posY = 0f, posZ = 0f, dominion = dominion };
			m.link[0] = link;
			return m;
		}

		static T Field<T>(object o, string name)
		{
			for (System.Type t = o.GetType(); ; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
				if (f != null) return (T)f.GetValue(o);
			}
		}

		[Fact]
		public void ARouteLineJoinsTwoTownsInTheColourOfTheirSidesAndScrollsItsMoveArrow()
		{
			// MapSceneControl's LineDrawer with the map scene's line prefab (Player.EffectScenes.MapLines)
			var scene = new List<object> { new Player.Program.On("MapSceneControl", typeof(LineDrawer)), new Player.Program.Prefab("MapSceneControl.LineDrawer._prefab", "line", typeof(SpriteLine2)) };
			scene.AddRange(Player.EffectScenes.MapLines);
			Player.Program.Scenes["RouteLines"] = scene.ToArray();
			var builder = SceneManager.sceneBuilder;
			SceneManager.sceneBuilder = s => (bool)build.Invoke(null, new object[] { s });
			try
			{
				SceneManager.LoadScene("RouteLines");
				PlayerLoop.Frame();
			}
			finally
			{
				SceneManager.sceneBuilder = builder;
				Player.Program.Scenes.Remove("RouteLines");
			}
			LineDrawer drawer = Object.FindObjectOfType<LineDrawer>();
			MapData own = Town(0, 0f, DataSetDef.PLYER_DOMINION, 1), enemy = Town(1, 10f, 1, 0);
			drawer.DrawLines(new List<MapData> { own, enemy });
			PlayerLoop.Frame(); // the lines' Start

			SpriteLine2 line = (SpriteLine2)drawer.GetSpriteLine(1, 0);
			Assert.Equal("line_0", line.name);
			Assert.Equal(new Vector3(5f, 0f, 0f), line.transform.position);
			Assert.Equal(3, line.lineData.number); // towns of two sides: the front line's sprite
			SpriteRenderer sprite = Field<SpriteRenderer>(line, "_object");
			Assert.Equal(10f, sprite.size.x);

			enemy.dominion = DataSetDef.PLYER_DOMINION;
			drawer.DrawLinesUpdate();
			Assert.Equal(1, line.lineData.number); // both the player's

			// the move arrow from the selected town runs along the line, frame by frame
			SpriteRenderer move = Field<SpriteRenderer>(line, "_move");
			drawer.SetLineActive(0, new List<int> { 1 }, 0);
			Assert.True(move.gameObject.activeSelf);
			Assert.True(move.flipX);
			var block = new MaterialPropertyBlock();
			PlayerLoop.Frame();
			move.GetPropertyBlock(block);
			float first = block.GetVector("_MainTex_ST").z;
			PlayerLoop.Frame();
			move.GetPropertyBlock(block);
			Assert.NotEqual(first, block.GetVector("_MainTex_ST").z);
			drawer.SetLineActive(0, new List<int> { 1 }, 1);
			Assert.False(move.flipX);
			drawer.SetLineActiveAll();
			Assert.False(move.gameObject.activeSelf);
			Object.Destroy(drawer.gameObject);
		}

		static StageData Stage()
		{
			var stage = new GameObject("Scenery").AddComponent<StageData>();
			stage.Scenery = new GameObject("bg");
			stage.Scenery.AddComponent<SpriteRenderer>();
			stage.snowEffect = stage.gameObject.AddComponent<CameraFilterPack_3D_Snow>();
			stage.rainEffect = stage.gameObject.AddComponent<CameraFilterPack_Atmosphere_Rain_Pro>();
			stage.blizzardEffect = stage.gameObject.AddComponent<CameraFilterPack_Blizzard>();
			return stage;
		}

		static void Terrain(string name)
		{
			UserDataSet.Save = new UserDataSet();
			UserDataSet.Save.gameData.battleData.battleField = UserDataSet.geographDataSet.Find(a => a.name == name).id;
		}

		[Fact]
		public void TheStageWeatherIsOneOfTheTerrainsAndChangesToANeighbourOverTime()
		{
			var sprite = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), Vector2.zero);
			StageData stage = Stage();
			Terrain("雪原"); // 雪 only
			stage.CreateStage(sprite, "bg_d16_12_00");
			Assert.True(stage.snowEffect.enabled);
			Assert.Equal(0.5f, stage.snowEffect.Intensity);
			Assert.Equal(0.25f, stage.snowEffect.Speed);
			Assert.Same(sprite, stage.Scenery.GetComponent<SpriteRenderer>().sprite);

			stage.StageWeatherControl(); // 小雪, 雪 or 大雪
			Assert.True(stage.snowEffect.enabled);
			Assert.Contains(stage.snowEffect.Speed, new[] { 0.125f, 0.25f, 0.4f });

			Terrain("荒野"); // 晴れ only
			stage.CreateStage(sprite, "bg_d16_06_00");
			Assert.False(stage.snowEffect.enabled);
			Assert.False(stage.rainEffect.enabled);
			Assert.False(stage.blizzardEffect.enabled);
			Object.Destroy(stage.gameObject);
		}
	}
}
