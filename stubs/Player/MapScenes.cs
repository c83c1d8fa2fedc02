// Stand-in for the saved map scene (MapScene): its root objects and what the scene file puts on the objects the
// components reference (the town and line prefabs, the canvas of the map's mover, the dialog of a town's divisions,
// the tactics selection it opens, the unit info, the buttons' calls). Art stays blank. Data only.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using CoreSystem.Expander;
using CoreSystem.RootManager;
using MapScene;
using OperationScene;

namespace Player
{
    /// <summary>
    /// Lists the map scene's contents as one static object array, built once when the class is
    /// first used. Each entry is a component type, an object path carrying components, a reference
    /// between objects, a field value or a button hookup to a named method. Paths are joined from
    /// the constants, so renaming a constant moves every entry built from it. `DialogButtons`
    /// yields the repeated entries from loops: one pass for the player list and one for the enemy
    /// list, the nine unit slots, the six tactics rows and the heal panel. `Concat` and `ToArray`
    /// then add those entries to the end of `Map`.
    /// </summary>
    static class MapScenes
    {
        const string Control = "MapSceneControl";
        const string Town = Control + "/prefabs/town";
        const string Dialog = Control + "/DivStatusCanvas";
        const string Players = Dialog + "/playerstatus";
        const string Enemies = Dialog + "/enemystatus";
        const string Modes = Players + "/paneldivs/_buttomMode"; // 一覧（_panel）の中：一覧を隠すと（窓を閉じても）隠れる

        const string Tactics = "TacticsSelectCanvas";
        const string Heal = Tactics + "/panel/heal/divmapblock0";
        const string UnitInfo = Control + "/UnitInfoCanvas";
        const string Fav = UnitInfo + "/info/panel/unitimage/Fav";

        public static readonly object[] Map = new object[]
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
            new Program.Holds(Dialog + "/Return", typeof(ButtonExpander)) { prefab = true }, // 開くと出る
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
            new Program.Many(Players + "._buttomMode", 3) { at = "./" + Modes + "[{0}]" },
            new Program.Many(Players + "._buttomModeApply", 3, typeof(ButtonExpander)) { at = "./" + Modes + "[{0}]/apply" },
            new Program.Calls(Modes + "[0]/apply.onClick", Dialog, typeof(DivStatusControl), "ApplyDivisionClose"),
            new Program.Calls(Modes + "[1]/apply.onClick", Dialog, typeof(DivStatusControl), "ApplyDivisionBattle"),
            new Program.Calls(Modes + "[2]/apply.onClick", Dialog, typeof(DivStatusControl), "ApplyDivisionHeld"),
            new Program.Holds(Players + "/paneldivs/_buttomModeLose", typeof(ButtonExpander)),
            new Program.Refers(Players + "._buttomModeLose", Players + "/paneldivs/_buttomModeLose"),
            new Program.Calls(Players + "/paneldivs/_buttomModeLose.onClick", Control, typeof(MapSceneControl), "OnLose"),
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
        }.Concat(DialogButtons()).ToArray();

        /// <summary>師団の窓のボタン（頁送り・表示の切り替え・戦術・交代）と、戦術の選択（回復の枠を持つ）。</summary>
        static IEnumerable<object> DialogButtons()
        {
            foreach (string list in new[] { Players, Enemies })
            {
                // 頁送り（待機師団と自軍の町ごとの師団）
                foreach (string b in new[] { "OnPageAdd", "OnPageSub" })
                {
                    string at = list + "/paneldivs/pages/" + (b == "OnPageAdd" ? "add" : "sub");
                    yield return new Program.Holds(at, typeof(ButtonExpander));
                    yield return new Program.Calls(at + ".onClick", list, typeof(MapDivisionsListHandler), b);
                }
                // 戦闘の決定の横の勝利数（ButtomMode 1）
                yield return new Program.Refers(list + "._buttomCount", list + "/_buttomCount");
                // 一覧の表示（divs）と隠す（status）：窓の町の情報（開くと出て閉じると隠れる）の上、自軍（player）と敵（enemy）
                string side = list == Players ? "" : "Enemy", sw = Dialog + "/townstatus2/panel/" + (list == Players ? "player" : "enemy");
                yield return new Program.Holds(sw + "/divs", typeof(ButtonExpander));
                yield return new Program.Calls(sw + "/divs.onClick", Dialog, typeof(DivStatusControl), "Switch" + side + "Division");
                yield return new Program.Holds(sw + "/status", typeof(ButtonExpander));
                yield return new Program.Calls(sw + "/status.onClick", Dialog, typeof(DivStatusControl), "Switch" + side + "DivisionStatus");
            }
            // 師団の交代（窓を閉じない決定）
            yield return new Program.Holds(Modes + "[0]/change", typeof(ButtonExpander));
            yield return new Program.Calls(Modes + "[0]/change.onClick", Dialog, typeof(DivStatusControl), "ApplyDivision");
            // 師団の枠：戦術ボタン（buttonIndex は UnitGroupHandler が師団の番号にする）、ユニットの顔（重ねるとユニット情報
            // DivStatusFunction._unitInfo に出す）
            yield return new Program.Holds(UnitInfo, typeof(UnitInfoHandler));
            foreach (string slot in new[] { "divs0", "divs1", "divs2", "pdivs0", "pdivs1", "pdivs2", "pdivs3", "pdivs4", "pdivs5" })
            {
                yield return new Program.Calls(Players + "/paneldivs/" + slot + "/panel/skill.onClick", Dialog, typeof(DivStatusControl), "OnSetSkill");
                string face = Players + "/paneldivs/" + slot + "/panel/UnitIcon/face";
                yield return new Program.Holds(face + "{0}", typeof(UnitInfoReceiver)) { each = 6 };
                for (int i = 0; i < 6; i++)
                    yield return new Program.Refers(face + i + ".infoHandlerBase", UnitInfo);
            }
            // ユニット情報：技能・称号・戦術・方針の札（InfoEventHandler、GetComponent で取る）とお気に入りのボタン（画像で描く）
            foreach (var spot in new[] { ("unitskills/skill{0}", 8), ("unitskills/skillTitle{0}", 2), ("unitskills/skillItem{0}", 5), ("unitskills/tactics{0}", 5),
                ("unitskills/leader{0}", 2), ("unitskills/disleader{0}", 2), ("unitskills/reg{0}", 2), ("unitskills/movement", 1), ("unitskills/assist", 1), ("unitstatus/nskill", 1) })
                yield return new Program.Holds(UnitInfo + "/info/panel/" + spot.Item1, typeof(InfoEventHandler)) { each = spot.Item2 };
            yield return new Program.Holds(Fav, typeof(Button), typeof(Image), typeof(ButtonExpander));
            yield return new Program.Refers(Fav + ".targetGraphic", Fav);
            yield return new Program.Calls(Fav + ".onClick", UnitInfo, typeof(UnitInfoHandler), "OnSetFavorite");
            // 戦術の選択とユニット情報の絵（空の絵、コードは職・属性・装備・方針などの番号で引く。32 はその上限に足る数）
            foreach (var art in new[] { (typeof(RegImageObject), "policy"), (typeof(RegImageObject), "alignment"), (typeof(JobImageObject), "sprites"),
                (typeof(DivineImageObject), "sprites"), (typeof(EquipImageObject), "sprites"), (typeof(PaysImageObject), "sprites") })
                yield return new Program.Asset(art.Item1, art.Item2, 32);
            // 戦術の選択（DivStatusControl._TacticsSelectCanvas、行の _parent）：行の戦術ボタン（buttonIndex が戦術の番号）、発動タイミングと決定
            yield return new Program.Holds(Tactics, typeof(OperationTacSkillControl));
            for (int i = 0; i < 6; i++)
            {
                string row = Tactics + "/panel/SkillSelecter/UnitList" + i;
                for (int n = 0; n < 5; n++)
                {
                    yield return new Program.Sets(row + "/panel/skill" + n + ".buttonIndex", n);
                    yield return new Program.Calls(row + "/panel/skill" + n + ".onClick", row, typeof(OperationTacSkillBlockHandler), "OnSetSkill");
                }
                yield return new Program.Holds(row + "/panel/reg{0}", typeof(InfoEventHandler)) { each = 2 };
            }
            yield return new Program.Holds(Tactics + "/panel/Menu/Leader/reg{0}", typeof(InfoEventHandler)) { each = 2 };
            yield return new Program.Many(Tactics + "._Assistss", 6) { blank = true };
            yield return new Program.Many(Tactics + "._Leaderss", 6) { blank = true };
            yield return new Program.Holds(Tactics + "/panel/Menu/Timing{0}", typeof(ButtonExpander)) { each = 3 };
            for (int i = 0; i < 3; i++)
            {
                yield return new Program.Sets(Tactics + "/panel/Menu/Timing" + i + ".buttonIndex", i);
                yield return new Program.Calls(Tactics + "/panel/Menu/Timing" + i + ".onClick", Tactics, typeof(OperationTacSkillControl), "OnTiming");
            }
            yield return new Program.Holds(Tactics + "/panel/Menu/Apply", typeof(ButtonExpander));
            yield return new Program.Calls(Tactics + "/panel/Menu/Apply.onClick", Tactics, typeof(OperationTacSkillControl), "OnApply");
            // 戦術の選択の中の師団の枠（OperationTacSkillControl._DivisionsHeal）：師団と各ユニットの回復ボタンが師団の窓の回復へ
            yield return new Program.Holds(Tactics + "/panel/heal", typeof(MapDivisionsHealHandler));
            yield return new Program.Refers(Tactics + "/panel/heal._pages", Tactics + "/panel/heal/buttom/pages");
            yield return new Program.Holds(Heal + "/panel/divspanel/stor", typeof(DrugExpander));
            foreach (string f in new[] { "_statusselect", "_targetselect", "_skillselect", "_detailselect", "_production" })
                yield return new Program.Sets(Heal + "." + f, null); // 枠に無い表示（保存は空）
            yield return new Program.Calls(Heal + "/panel/recover.onClick", Heal, typeof(DivisionsHandler), "OnDivisionRecovery");
            yield return new Program.Calls(Heal + "._OnDivisionRecovery", Dialog, typeof(DivStatusControl), "OnDivisionRecovery");
            yield return new Program.Holds(Heal + "/panel/units/unit{0}", typeof(ExpanderData)) { each = 6 };
            for (int i = 0; i < 6; i++)
                yield return new Program.Calls(Heal + "/panel/units/unit" + i + "/recover.onClick", Heal, typeof(DivisionsHandler), "OnUnitRecovery");
            yield return new Program.Calls(Heal + "._OnUnitRecovery", Dialog, typeof(DivStatusControl), "OnUnitRecovery");
        }
    }
}
