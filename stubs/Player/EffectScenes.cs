// Stand-in for what the saved map and battle scenes hold for the visual effect components (added to the map's and
// the battle's entries through Program.Parts): the map's route line prefab; the battle's effect objects (the
// code names no place for these: they sit on the battle's effect objects, gathered here under "Effects", each with
// the renderer it drives; values not set here keep the component's defaults). Data only.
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

        public static readonly object[] Battle =
        {
            new Program.Holds("Effects/wing", typeof(wing)),
            new Program.Holds("Effects/easyPingpong", typeof(easyPingpong)),
            new Program.Holds("Effects/Rotating", typeof(ParticleFX03.Rotating)),
            new Program.Holds("Effects/SlideAnim", typeof(SpriteRenderer), typeof(SlideAnim)),
            new Program.Holds("Effects/WaterAnim", typeof(SpriteRenderer), typeof(WaterAnim)),
            new Program.Holds("Effects/UvMoves", typeof(SpriteRenderer), typeof(UvMoves)),
            new Program.Holds("Effects/SortingLayer", typeof(SpriteRenderer), typeof(Cyvotor.SortingLayer)),
            new Program.Holds("Effects/SpriteFade", typeof(SpriteFade)),
            new Program.Holds("Effects/SpriteAnims", typeof(Image), typeof(SpriteAnims)),
            new Program.Holds("Effects/SpriteAnims/TextAB", typeof(Text)),
            new Program.Many("Effects/SpriteAnims.image", 2),
            new Program.Holds("Effects/Terrain", typeof(Terrain), typeof(ChangeTerrTexture)),
        };
    }
}
