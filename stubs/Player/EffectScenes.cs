// Stand-in for what the saved map and battle scenes hold for the visual effect components (added to the map's and
// the battle's entries through Program.Parts): the map's route line prefab. Data only.

namespace Player
{
    public static class EffectScenes
    {
        /// <summary>LineDrawer (on MapSceneControl) draws each route from its prefab: a SpriteLine2 with one line
        /// sprite per side (0:中立 1:自軍 2:敵軍 3:交戦)</summary>
        public static readonly object[] MapLines =
        {
            new Program.Holds("MapSceneControl/_prefab", typeof(SpriteLine2)),
            new Program.Many("MapSceneControl/_prefab._sprite", 4),
        };
    }
}
