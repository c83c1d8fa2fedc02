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
        const string Enemies = Dialog + "/enemystatus";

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
            // 町の三つの師団の枠：それぞれの体力・地形の札
            new Program.Holds(Town + "/units_{0}/info", typeof(TargetInfo2Handler)) { each = 3 },
            new Program.Refers(Town + "/units_0.targetinfo", Town + "/units_0/info"),
            new Program.Refers(Town + "/units_1.targetinfo", Town + "/units_1/info"),
            new Program.Refers(Town + "/units_2.targetinfo", Town + "/units_2/info"),
            new Program.Many(Town + "._flagss", 2), // 首都の旗（自軍・敵軍）
            new Program.Many(Town + "._parti", 1), // 前線の印
            new Program.Calls(Town + "/town._OnPointerClick", Town, typeof(MapTargetHandler), "OnSelectTown"),
            new Program.Calls(Town + "/town._OnPointerEnter", Town, typeof(MapTargetHandler), "OnShowTown"),
            new Program.Calls(Town + "/town._OnPointerExit", Town, typeof(MapTargetHandler), "OnHideTown"),
            new Program.Asset(typeof(LandImageObject), "sprites", 4), // 地形の絵（UnitData.GetLandType の 4 種）
            // 道のプレハブ：EffectScenes.MapLines（Program.Parts）
            // 下のメニュー：ターン終了・勝利・放棄
            new Program.Calls(Control + "/BottomCanvas/menu/Turn.onClick", Control, typeof(MapSceneControl), "OnTurn"),
            new Program.Calls(Control + "/BottomCanvas/menu/Win.onClick", Control, typeof(MapSceneControl), "OnWin"),
            // 町の師団の窓（ActiveModal("DivStatusCanvas") が開く）
            new Program.Holds(Dialog, typeof(DivStatusControl)),
            new Program.Refers(Dialog + ".DivStatusControl._func", Control),
            new Program.Holds(Dialog + "/Return", typeof(ButtonExpander)),
            new Program.Calls(Dialog + "/Return.onClick", Dialog, typeof(DivStatusControl), "CancelDivision"),
            // 師団の一覧：選んだ師団（bdivs：外す）と出せる師団（dpdivs：加える）
            new Program.Sets(Enemies + "._menuMode", MapDivisionsListHandler.MenuMode.enemy),
            new Program.Calls(Players + "/paneldivs/bdivs0.onClick", Dialog, typeof(DivStatusControl), "RemoveDivision"),
            new Program.Calls(Players + "/paneldivs/bdivs1.onClick", Dialog, typeof(DivStatusControl), "RemoveDivision"),
            new Program.Calls(Players + "/paneldivs/bdivs2.onClick", Dialog, typeof(DivStatusControl), "RemoveDivision"),
            new Program.Sets(Players + "/paneldivs/bdivs1.buttonIndex", 1),
            new Program.Sets(Players + "/paneldivs/bdivs2.buttonIndex", 2),
            new Program.Calls(Players + "/paneldivs/dpdivs0.onClick", Dialog, typeof(DivStatusControl), "AddDivision"),
            new Program.Calls(Players + "/paneldivs/dpdivs1.onClick", Dialog, typeof(DivStatusControl), "AddDivision"),
            new Program.Calls(Players + "/paneldivs/dpdivs2.onClick", Dialog, typeof(DivStatusControl), "AddDivision"),
            new Program.Calls(Players + "/paneldivs/dpdivs3.onClick", Dialog, typeof(DivStatusControl), "AddDivision"),
            new Program.Calls(Players + "/paneldivs/dpdivs4.onClick", Dialog, typeof(DivStatusControl), "AddDivision"),
            new Program.Calls(Players + "/paneldivs/dpdivs5.onClick", Dialog, typeof(DivStatusControl), "AddDivision"),
            // 決定のボタン（ButtomMode ごと：0 自軍の町へ配置・1 戦闘・2 駐屯）
            new Program.Many(Players + "._buttomMode", 3),
            new Program.Many(Players + "._buttomModeApply", 3, typeof(ButtonExpander)) { at = "./" + Players + "/_buttomMode[{0}]/apply" },
            new Program.Calls(Players + "/_buttomMode[0]/apply.onClick", Dialog, typeof(DivStatusControl), "ApplyDivisionClose"),
            new Program.Calls(Players + "/_buttomMode[1]/apply.onClick", Dialog, typeof(DivStatusControl), "ApplyDivisionBattle"),
            new Program.Calls(Players + "/_buttomMode[2]/apply.onClick", Dialog, typeof(DivStatusControl), "ApplyDivisionHeld"),
            new Program.Holds(Players + "/_buttomModeLose", typeof(ButtonExpander)),
            new Program.Refers(Players + "._buttomModeLose", Players + "/_buttomModeLose"),
            new Program.Calls(Players + "/_buttomModeLose.onClick", Control, typeof(MapSceneControl), "OnLose"),
            new Program.Holds(Enemies + "/_buttomModeLose", typeof(ButtonExpander)),
            new Program.Refers(Enemies + "._buttomModeLose", Enemies + "/_buttomModeLose"),
            // 表示の切り替え（ズーム・移動済み師団）
            new Program.Holds(Control + "/ZoomSwitch", typeof(ButtonExpander)),
            new Program.Refers(Control + "._ZoomSwitchButton", Control + "/ZoomSwitch"),
            new Program.Calls(Control + "/ZoomSwitch.onClick", Control, typeof(MapSceneControl), "OnZoomSwitch"),
            new Program.Holds(Control + "/DivHidenSwitch", typeof(ButtonExpander)),
            new Program.Refers(Control + "._DivHidenSwitchButton", Control + "/DivHidenSwitch"),
            new Program.Calls(Control + "/DivHidenSwitch.onClick", Control, typeof(MapSceneControl), "OnDivHiden"),
            // 町の情報（左：TownstatusCanvas、右：窓の townstatus2）
            new Program.Holds(Dialog + "/townstatus2", typeof(MapBaseInfoHandler)),
            new Program.Refers(Control + "._townInfo2", Dialog + "/townstatus2"),
            new Program.Many(Control + "/TownstatusCanvas._EffectColor", 2), // 地形効果の色（正・負）
            new Program.Many(Dialog + "/townstatus2._EffectColor", 2),
            new Program.Asset(typeof(FlagImageObject), "sprites", 3), // 勢力の旗（無所属・自軍・敵軍）
        };
    }
}
