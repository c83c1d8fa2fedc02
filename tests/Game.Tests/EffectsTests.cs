using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;
using Assert = Xunit.Assert;

namespace Game.Tests
{
	/// <summary>The visual effect components as the Player's scenes hold them: the map's route lines and its day and
	/// night light (MapScene reached from the title), the battle's weather filters and effect objects (BattleScene).</summary>
	[Collection("PlayerLoop")]
	public class EffectsTests : FreshStart
	{
		static void Frames(int n)
		{
			for (int i = 0; i < n; i++) PlayerLoop.Frame();
		}

		static void Click(string path, int frames)
		{
			ExecuteEvents.Execute(GameObject.Find(path), new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
			Frames(frames);
		}

		static T Field<T>(object o, string name)
		{
			// GetField with NonPublic does not return a base class's private fields, hence the
			// walk up. The field must exist somewhere in the hierarchy; otherwise t becomes null
			// and the next GetField throws.
			for (System.Type t = o.GetType(); ; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
				if (f != null) return (T)f.GetValue(o);
			}
		}

		[Fact]
		public void TheMapsRouteLinesFollowTheTownsAndItsLightTheTimeOfDay()
		{
			// a new game from the title through the prologue and the first mission to its map (README's sequence)
			TitleNewGame();
			ReadThePrologue();
			GoToTheFirstMission();

			// by day (weekTime.time 0) the stage's light is the day light
			Light light = Object.FindObjectOfType<Light>();
			Assert.Equal(0, UserDataSet.Save.gameData.weekTime.time);
			Assert.Equal((Color.white, 1f), (light.color, light.intensity));

			// the routes between the towns: 王都–東の砦 both the player's, 東の砦–峠 a front line, at its middle
			LineDrawer drawer = Object.FindObjectOfType<LineDrawer>();
			Assert.Equal(1, drawer.GetSpriteLine(0, 1).lineData.number);
			SpriteLine2 line = (SpriteLine2)drawer.GetSpriteLine(1, 3);
			Assert.Equal(3, line.lineData.number);
			Assert.True(Vector3.Distance(new Vector3(-34.8f, -50.2f, 0f), line.transform.position) < 0.001f);

			// attacking the forest fort from the west village: its route's move arrow runs from the village, frame by frame
			Click("MapSceneControl/_list/target_4/town", 60);
			Click("MapSceneControl/DivStatusCanvas/playerstatus/paneldivs/dpdivs0", 10);
			SpriteRenderer move = Field<SpriteRenderer>(drawer.GetSpriteLine(2, 4), "_move");
			Assert.True(move.gameObject.activeSelf);
			var block = new MaterialPropertyBlock();
			move.GetPropertyBlock(block);
			// The z of _MainTex_ST is the texture's x offset. A change after one frame means the
			// arrow's texture scrolls.
			float first = block.GetVector("_MainTex_ST").z;
			Frames(1);
			move.GetPropertyBlock(block);
			Assert.NotEqual(first, block.GetVector("_MainTex_ST").z);

			// the turn ends: the enemy's turn, then night, and the stage's light is a dimmer night light
			Click("MapSceneControl/BottomCanvas/menu/Turn", 1200);
			Assert.Equal(1, UserDataSet.Save.gameData.weekTime.time);
			light = Object.FindObjectOfType<Light>(); // the map stage is loaded anew for the new turn
			Assert.NotEqual(Color.white, light.color);
			Assert.True(light.intensity > 0f && light.intensity < 1f);
		}

		[Fact]
		public void TheBattleShowsOnlyItsWeathersFilterAndItsEffectsMove()
		{
			// the direct start's field is 城塞 (晴れ;小雨): this seed draws 小雨
			Random.InitState(1);
			// Set after the seed and before the load, so the scene's weather draw uses seed 1.
			SceneManager.sceneBuilder = Player.SceneBuilder.Build;
			SceneManager.Load("BattleScene", LoadSceneMode.Single);
			Frames(300);
			GameObject camera = GameObject.Find("BattleView/mainCamera");
			Assert.True(camera.GetComponent<CameraFilterPack_Atmosphere_Rain_Pro>().enabled);
			Assert.False(camera.GetComponent<CameraFilterPack_3D_Snow>().enabled);
			Assert.False(camera.GetComponent<CameraFilterPack_Blizzard>().enabled);

			// the effect objects move frame by frame
			Transform pingpong = GameObject.Find("Effects/easyPingpong").transform, rotating = GameObject.Find("Effects/Rotating").transform;
			float y = pingpong.position.y;
			Quaternion turn = rotating.rotation;
			Frames(1);
			Assert.False(float.IsNaN(pingpong.position.y));
			Assert.NotEqual(y, pingpong.position.y);
			Assert.NotEqual(turn, rotating.rotation);

			// Space swaps the terrain's first texture layer for the overwrite texture
			SplatPrototype[] layers = Terrain.activeTerrain.terrainData.splatPrototypes;
			Texture2D overwrite = Object.FindObjectOfType<ChangeTerrTexture>().overwriteTexture;
			Input.SetKey(KeyCode.Space, true);
			Frames(1);
			Input.SetKey(KeyCode.Space, false);
			SplatPrototype[] swapped = Terrain.activeTerrain.terrainData.splatPrototypes;
			Assert.NotNull(overwrite);
			Assert.Same(overwrite, swapped[0].texture);
			// Only layer 0 is replaced; layer 1 keeps its original texture.
			Assert.Same(layers[1].texture, swapped[1].texture);
		}
	}
}
