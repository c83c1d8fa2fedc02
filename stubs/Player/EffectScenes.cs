// Stand-in for what the saved map and battle scenes hold for the visual effect components (added to the map's, the
// map stage's and the battle's entries through Program.Parts): the map's route line prefab; the map stage's day and
// night light; the battle's weather filters and effect objects (the code names no place for these: they sit on the
// battle's effect objects, gathered here under "Effects", each with the renderer it drives; values not set here keep
// the component's defaults). The saved values are plain ones the code implies (commented where they stand). Data only.
using UnityEngine;
using UnityEngine.UI;
using BattleSystem;

namespace Player
{
    public static class EffectScenes
    {
        /// <summary>LineDrawer (on MapSceneControl) draws each route from its prefab: a SpriteLine2 with one line
        /// sprite per side (0:中立 1:自軍 2:敵軍 3:交戦)</summary>
        public static readonly object[] MapLines =
        {
            new Program.Prefab("MapSceneControl.LineDrawer._prefab", "line", typeof(SpriteLine2)),
            new Program.Many("MapSceneControl/prefabs/line._sprite", 4),
        };

        /// <summary>MapDayniteHandler (on the map stage Maps_999) lights the stage by the time of day (weekTime.time
        /// 0:昼 1:夜): a white full light by day, a dimmer blue moonlight by night</summary>
        public static readonly object[] Daynite =
        {
            new Program.Sets("MapDayniteHandler._color0", Color.white), new Program.Sets("MapDayniteHandler._intensity0", 1f),
            new Program.Sets("MapDayniteHandler._color1", new Color(0.4f, 0.45f, 0.7f)), new Program.Sets("MapDayniteHandler._intensity1", 0.5f),
        };

        public static readonly object[] Battle =
        {
            // the weather's image effects on the battle camera (StageData), saved switched off: SetStageWeather turns on the one it needs
            new Program.Holds("BattleView/mainCamera", typeof(CameraFilterPack_3D_Snow), typeof(CameraFilterPack_Atmosphere_Rain_Pro), typeof(CameraFilterPack_Blizzard)),
            new Program.Sets("BattleView/mainCamera.CameraFilterPack_3D_Snow.enabled", false),
            new Program.Sets("BattleView/mainCamera.CameraFilterPack_Atmosphere_Rain_Pro.enabled", false),
            new Program.Sets("BattleView/mainCamera.CameraFilterPack_Blizzard.enabled", false),
            new Program.Holds("Effects/wing", typeof(wing)),
            // bobs up and down by half a unit, one unit a second; turns a quarter turn a second about the screen's axis
            new Program.Holds("Effects/easyPingpong", typeof(easyPingpong)),
            new Program.Sets("Effects/easyPingpong.Wave", 0.5f), new Program.Sets("Effects/easyPingpong.speed", 1f),
            new Program.Holds("Effects/Rotating", typeof(ParticleFX03.Rotating)),
            new Program.Sets("Effects/Rotating.rotationSpeed", new Vector3(0f, 0f, 90f)),
            new Program.Holds("Effects/SlideAnim", typeof(SpriteRenderer), typeof(SlideAnim)),
            new Program.Holds("Effects/WaterAnim", typeof(SpriteRenderer), typeof(WaterAnim)),
            new Program.Holds("Effects/UvMoves", typeof(SpriteRenderer), typeof(UvMoves)),
            new Program.Holds("Effects/SortingLayer", typeof(SpriteRenderer), typeof(Cyvotor.SortingLayer)),
            new Program.Holds("Effects/SpriteFade", typeof(SpriteFade)),
            new Program.Holds("Effects/SpriteAnims", typeof(Image), typeof(SpriteAnims)),
            new Program.Holds("Effects/SpriteAnims/TextAB", typeof(Text)),
            new Program.Many("Effects/SpriteAnims.image", 2),
            new Program.Holds("Effects/Terrain", typeof(Terrain), typeof(ChangeTerrTexture)),
            // the terrain's two texture layers (blank art); Space puts the overwrite texture in layer targetpaletNo (0), R puts it back
            new Program.Sets("Effects/Terrain.terrainData.splatPrototypes", new[] { new SplatPrototype { texture = new Texture2D(4, 4) { name = "ground" } }, new SplatPrototype { texture = new Texture2D(4, 4) { name = "grass" } } }),
            new Program.Sets("Effects/Terrain.overwriteTexture", new Texture2D(4, 4) { name = "snow" }),
        };
    }
}
