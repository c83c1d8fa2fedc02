// Stand-in for the saved map scene (MapScene): its root objects and what the scene file puts on the objects the
// components reference (the town and line prefabs, the canvas of the map's mover, the dialog of a town's divisions,
// the buttons' calls). Art stays blank. Data only.
using UnityEngine;
using UnityEngine.UI;
using CoreSystem.Expander;
using CoreSystem.RootManager;
using MapScene;

namespace Player
{
    static class MapScenes
    {
        const string Control = "MapSceneControl";
        const string Town = Control + "/prefabs/town";
        const string Dialog = Control + "/DivStatusCanvas";
        const string Players = Dialog + "/playerstatus";

        public static readonly object[] Map =
        {
            typeof(GameStarter), typeof(DummyData), typeof(MapSceneControl),
            new Program.Holds("Main Camera", typeof(Camera)),
            // マップの移動（キャンバスの下）
            new Program.Holds("MapCanvas", typeof(Canvas), typeof(CanvasScaler), typeof(GraphicRaycaster)),
            new Program.Holds("MapCanvas/MapMove2Handler", typeof(MapMove2Handler)),
            // 町のプレハブ：町をクリックで選ぶ
            new Program.Prefab(Control + ".TargetDrawer._prefab", "town", typeof(MapTargetHandler)),
            new Program.Holds(Town + "/town", typeof(TargetEventHandler)),
            new Program.Many(Town + "._flagss", 2), // 首都の旗（自軍・敵軍）
            new Program.Many(Town + "._parti", 1), // 前線の印
            new Program.Calls(Town + "/town._OnPointerClick", Town, typeof(MapTargetHandler), "OnSelectTown"),
            new Program.Calls(Town + "/town._OnPointerEnter", Town, typeof(MapTargetHandler), "OnShowTown"),
            new Program.Calls(Town + "/town._OnPointerExit", Town, typeof(MapTargetHandler), "OnHideTown"),
            // 道のプレハブ
            new Program.Prefab(Control + ".LineDrawer._prefab", "line", typeof(SpriteLineBase)),
            // 下のメニュー：ターン終了・勝利・放棄
            new Program.Calls(Control + "/BottomCanvas/menu/Turn.onClick", Control, typeof(MapSceneControl), "OnTurn"),
            new Program.Calls(Control + "/BottomCanvas/menu/Win.onClick", Control, typeof(MapSceneControl), "OnWin"),
            // 町の師団の窓（ActiveModal("DivStatusCanvas") が開く）
            new Program.Holds(Dialog, typeof(DivStatusControl)),
            new Program.Refers(Dialog + ".DivStatusControl._func", Control),
        };
    }
}
