// Stand-in for the saved scenes of the base's screens (EmployScene, EquipScene, MissionScene, OperationScene):
// their root objects and what the scene file puts on objects that no script field points at (the unit list's
// partner, the skill and title info spots, the buttons' calls and indexes, the fav button's image), and the
// picture tables (*ImageObject) with blank art. Data only.
// Counts the code only bounds are chosen here: 32 pictures per table array (the callers only index them by
// element, job, land, evaluation, ...), 16 rows of the mission list (enough for LDMissionDataSet's rows).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using CoreSystem.Expander;
using CoreSystem.RootManager;

namespace Player
{
    static class BaseScenes
    {
        const int Pictures = 32;

        /// <summary>The scene's entries, with runs of like entries (an object[], nested or not) spread in place.</summary>
        static object[] Entries(params object[] entries)
        {
            return entries.SelectMany(Spread).ToArray();
        }

        static IEnumerable<object> Spread(object entry)
        {
            return entry is object[] run ? run.SelectMany(Spread) : new[] { entry };
        }

        /// <summary>Entries for the indexes 0 .. count-1.</summary>
        static object[] Each(int count, Func<int, object> entry)
        {
            return Enumerable.Range(0, count).Select(entry).ToArray();
        }

        /// <summary>The picture tables the screens' components refer to (blank art).</summary>
        static readonly object[] Art =
        {
            new Program.Asset(typeof(DivineImageObject), "sprites", Pictures),
            new Program.Asset(typeof(EquipImageObject), "sprites", Pictures),
            new Program.Asset(typeof(EquipImageObject), "sprites2", Pictures),
            new Program.Asset(typeof(EvaluationImageObject), "sprites", Pictures),
            new Program.Asset(typeof(JobImageObject), "sprites", Pictures),
            new Program.Asset(typeof(LandImageObject), "sprites", Pictures),
            new Program.Asset(typeof(PaysImageObject), "sprites", Pictures),
            new Program.Asset(typeof(RegImageObject), "policy", Pictures),
            new Program.Asset(typeof(RegImageObject), "alignment", Pictures),
            new Program.Asset(typeof(MissionListCatesImageObject), "sprites", Pictures),
        };

        /// <summary>The unit info canvas under a screen's control: the info spots of skills, titles, tactics and
        /// regulations (InfoEventHandler, taken by GetComponent), and the fav button drawn by its image.</summary>
        static object[] UnitInfo(string control)
        {
            string skills = control + "/UnitInfoCanvas/info/panel/unitskills/";
            string fav = control + "/UnitInfoCanvas/info/panel/unitimage/Fav";
            return new object[]
            {
                new Program.Holds(skills + "skill{0}", typeof(InfoEventHandler)) { each = 8 },
                new Program.Holds(skills + "skillTitle{0}", typeof(InfoEventHandler)) { each = 2 },
                new Program.Holds(skills + "skillItem{0}", typeof(InfoEventHandler)) { each = 5 },
                new Program.Holds(skills + "tactics{0}", typeof(InfoEventHandler)) { each = 5 },
                new Program.Holds(skills + "movement", typeof(InfoEventHandler)),
                new Program.Holds(skills + "assist", typeof(InfoEventHandler)),
                new Program.Holds(skills + "leader{0}", typeof(InfoEventHandler)) { each = 2 },
                new Program.Holds(skills + "disleader{0}", typeof(InfoEventHandler)) { each = 2 },
                new Program.Holds(control + "/UnitInfoCanvas/info/panel/unitstatus/nskill", typeof(InfoEventHandler)),
                new Program.Holds(skills + "reg{0}", typeof(InfoEventHandler)) { each = 2 },
                new Program.Holds(fav, typeof(Button), typeof(Image)),
                new Program.Refers(fav + ".targetGraphic", fav),
            };
        }

        /// <summary>The unit list (UnitListHandler) under a screen's control: its rows (_block), 12, two lines of the 6
        /// a line holds (SetMaxHight's 6), and its page slider (unitlist/Slider); the screen's item list (EquipListHandler)
        /// has its own (panel/Slider). Its six mode buttons (buttonplate/...: buttonIndex is the UnitListHandler.MenuMode)
        /// all call SetMenuSwitch; in the division and store views the rows go by division, and each division's number
        /// (divbutton/stor0..5) holds the DrugExpander that UnitListHandler takes by GetComponent.</summary>
        static object[] UnitList(string control, string items)
        {
            string list = control + "/UnitListCanvas";
            string[] modes = { "Sub0", "Sub1", "Sub2", "favorite", "Division", "Stor" };
            return new object[]
            {
                new Program.Many(list + "._block", 12, typeof(UnitBlockHandler)) { at = "./" + list + "/unitlist/block{0}" },
                Pages(list + "._slider", list + "/unitlist/Slider"),
                Pages(items + ".EquipListHandler._slider", items + "/panel/Slider"),
                Each(modes.Length, i => new Program.Sets(list + "/buttonplate/" + modes[i] + ".buttonIndex", i)),
                Each(modes.Length, i => new Program.Calls(list + "/buttonplate/" + modes[i] + ".onClick", list, typeof(UnitListHandler), "SetMenuSwitch")),
                new Program.Holds(list + "/unitlist/divbutton/stor{0}", typeof(DrugExpander)) { each = 6 },
            };
        }

        /// <summary>A list's page slider (ValuePagesSlider2Control) at the path, driving the Slider there.</summary>
        static object[] Pages(string field, string path)
        {
            return new object[] { new Program.Holds(path, typeof(Slider), typeof(ValuePagesSlider2Control)), new Program.Refers(field, path) };
        }

        const string Employ = "EmpolyControl";
        const string Medals = Employ + "/MedalCanvas";
        const string Titles = Medals + "/panel/titlelist";
        /// <summary>Rows of an item list (EquipListHandler._block): two lines of the 6 a page line holds.</summary>
        const int Blocks = 12;

        public static readonly object[] EmployScene = Entries(
            typeof(GameStarter), typeof(EmployScene.EmpolyControl), Art, UnitInfo(Employ),
            // 登用・称号・母体のボタン
            new Program.Holds(Employ + "/EmpolyCanvas/unit/panel/Done", typeof(ButtonExpander)),
            new Program.Calls(Employ + "/EmpolyCanvas/unit/panel/Done.onClick", Employ, typeof(EmployScene.EmpolyControl), "OnCreateUnit"),
            new Program.Holds(Employ + "/EmpolyCanvas/buttonplate/medalbutton", typeof(ButtonExpander)),
            new Program.Calls(Employ + "/EmpolyCanvas/buttonplate/medalbutton.onClick", Employ, typeof(EmployScene.EmpolyControl), "OnShowMedal"),
            new Program.Holds(Employ + "/EmpolyCanvas/buttonplate/mother", typeof(ButtonExpander)),
            new Program.Calls(Employ + "/EmpolyCanvas/buttonplate/mother.onClick", Employ, typeof(EmployScene.EmpolyControl), "OnShowMother"),
            // ユニット一覧の相手（UnitListHandler が GetComponent で取る IUnitListHandler）
            new Program.Holds(Employ + "/UnitListCanvas", typeof(EmployScene.UnitListEmployHandler)),
            new Program.Holds(Employ + "/MedalCanvas/panel/itemInfo/panel/skillItem{0}", typeof(InfoEventHandler)) { each = 2 },
            // 支払いの資源の絵（SetAssets の 4 枚）
            new Program.Many(Employ + "/EmpolyCanvas._unit_pay_sprite", 4),
            // the medal canvas's equip list: the employ scene has no equip screen, its control field is saved empty
            new Program.Sets(Employ + "/MedalCanvas.EquipListHandler._ctrl", null),
            // 登用の演出：押すと閉じる
            new Program.Holds(Employ + "/EmployUnitEventCanvas/Panel/Mask", typeof(ButtonExpander)),
            new Program.Calls(Employ + "/EmployUnitEventCanvas/Panel/Mask.onClick", Employ + "/EmployUnitEventCanvas", typeof(EmployUnitEventControl), "OnHide"),
            // 退役
            new Program.Calls(Employ + "/EmpolyCanvas/unit/panel/Delete.onClick", Employ, typeof(EmployScene.EmpolyControl), "OnRejectUnit"),
            // 母体の行（MotherCanvasHandler が開く時に母体を結び、行の EmployUnitInfoHandler が描く）
            new Program.Holds(Employ + "/MotherCanvas/panel/mother{0}", typeof(EmployScene.EmployUnitInfoHandler)) { each = 13 },
            Each(13, i => new Program.Calls(Employ + "/MotherCanvas/panel/mother" + i + ".onClick", Employ, typeof(EmployScene.EmpolyControl), "OnSetMother")),
            // ユニット一覧の行：押すと情報に固定し、登用するユニットに選ぶ
            UnitList(Employ, Medals),
            new Program.Holds(Employ + "/UnitListCanvas/unitlist/block{0}", typeof(EmployUnitInfoReceiver)) { each = 12 },
            Each(12, i => new Program.Refers(Employ + "/UnitListCanvas/unitlist/block" + i + ".infoHandlerBase", Employ + "/UnitInfoCanvas")),
            Each(12, i => new Program.Calls(Employ + "/UnitListCanvas/unitlist/block" + i + ".onClick", Employ, typeof(EmployScene.EmpolyControl), "OnSetUnit")),
            // 勲章の一覧の行（EquipListHandler._block）：押すと選択中の枠に勲章を置く（TitlelistsReceiver）
            new Program.Holds(Medals + "/_block[{0}]/Button", typeof(EmployScene.TitlelistsReceiver)) { each = Blocks },
            new Program.Many(Medals + "._block", Blocks, typeof(EquipScene.EquipListBlockHandler)),
            Each(Blocks, i => new Program.Sets(Medals + "/_block[" + i + "]._medalMode", true)),
            Each(Blocks, i => new Program.Refers(Medals + "/_block[" + i + "]/Button._ExpanderData", Medals + "/_block[" + i + "]/Button")),
            // 勲章の枠（選ぶ・外す、buttonIndex が枠の番号）と称号の行（buttonIndex は行が描く称号の番号）
            Each(2, i => new Program.Sets(Titles + "/medal" + i + "/Button.buttonIndex", i)),
            Each(2, i => new Program.Calls(Titles + "/medal" + i + "/Button.onClick", Medals, typeof(EmployScene.MedalCanvasControl), "OnSelectMedal")),
            new Program.Holds(Titles + "/medal{0}/Delete", typeof(ButtonExpander)) { each = 2 },
            Each(2, i => new Program.Sets(Titles + "/medal" + i + "/Delete.buttonIndex", i)),
            Each(2, i => new Program.Calls(Titles + "/medal" + i + "/Delete.onClick", Medals, typeof(EmployScene.MedalCanvasControl), "OnDeleteMedal")),
            Each(14, i => new Program.Calls(Titles + "/plate_list/list/title" + i + "/panel/Button.onClick", Titles + "/plate_list/list/title" + i, typeof(EmployScene.TitlelistsBlockHandler), "OnSetButton")));

        const string Equip = "EquipControl";
        const string Items = Equip + "/EquipCanvas";
        const string UnitEquip = Equip + "/UnitListCanvas/unitequip";

        public static readonly object[] EquipScene = Entries(
            typeof(GameStarter), typeof(EquipScene.EquipControl), Art, UnitInfo(Equip),
            new Program.Holds(Equip + "/UnitListCanvas", typeof(EquipScene.UnitListEquipHandler)),
            new Program.Holds(Equip + "/EquipCanvas/panel/itemInfo/panel/skillItem{0}", typeof(InfoEventHandler)) { each = 2 },
            // 購入・売却・使用の切り替え（buttonIndex 0, 1, 2）、ユニットの装備枠の選択（3 + 枠）と外す（枠）
            Each(3, i => new Program.Sets(Items + "/panel/buttonplate/mode" + i + ".buttonIndex", i)),
            Each(3, i => new Program.Calls(Items + "/panel/buttonplate/mode" + i + ".onClick", Equip, typeof(EquipScene.EquipControl), "OnModeSet")),
            Each(3, i => new Program.Sets(Items + "/panel/equip" + i + "/Button.buttonIndex", 3 + i)),
            Each(3, i => new Program.Calls(Items + "/panel/equip" + i + "/Button.onClick", Equip, typeof(EquipScene.EquipControl), "OnUnitSelect")),
            Each(3, i => new Program.Sets(Items + "/panel/Reject" + i + ".buttonIndex", i)),
            Each(3, i => new Program.Calls(Items + "/panel/Reject" + i + ".onClick", Equip, typeof(EquipScene.EquipControl), "OnUnitEjectEquip")),
            // 装備枠に落とす（DropReciever）
            new Program.Holds(Items + "/panel/equip{0}/Button", typeof(DropReciever)) { each = 3 },
            Each(3, i => new Program.Calls(Items + "/panel/equip" + i + "/Button.onDrop", Equip, typeof(EquipScene.EquipControl), "OnDropEquip" + i)),
            // 品物の一覧の行：押すと情報に固定し、同じ品をもう一度押すと今の切り替え（購入・売却・使用・装備）を行う。
            // 行が指す情報パネル（EquipListHandler.itemInfo）は行より先に置かれている
            new Program.Holds(Items + "/panel/itemInfo", typeof(EquipScene.EquipInfoHandler)),
            new Program.Holds(Items + "/_block[{0}]/Button", typeof(EquipScene.EquipInfoReceiver), typeof(DrugExpander)) { each = Blocks },
            new Program.Many(Items + "._block", Blocks, typeof(EquipScene.EquipListBlockHandler)),
            Each(Blocks, i => new Program.Refers(Items + "/_block[" + i + "]/Button.infoHandlerBase", Items + "/panel/itemInfo")),
            Each(Blocks, i => new Program.Calls(Items + "/_block[" + i + "]/Button.InfoReceiverBase.onClick", Equip, typeof(EquipScene.EquipControl), "OnSetEquip")),
            // 情報に固定した品の購入・売却・使用
            new Program.Holds(Items + "/panel/itemInfo/panel/bay", typeof(ButtonExpander)),
            new Program.Holds(Items + "/panel/itemInfo/panel/sale", typeof(ButtonExpander)),
            new Program.Holds(Items + "/panel/itemInfo/panel/use", typeof(ButtonExpander)),
            new Program.Calls(Items + "/panel/itemInfo/panel/bay.onClick", Equip, typeof(EquipScene.EquipControl), "OnEquipBay"),
            new Program.Calls(Items + "/panel/itemInfo/panel/sale.onClick", Equip, typeof(EquipScene.EquipControl), "OnEquipSale"),
            new Program.Calls(Items + "/panel/itemInfo/panel/use.onClick", Equip, typeof(EquipScene.EquipControl), "OnEquipUse"),
            // 品の種類の絞り込み（buttonIndex が種類の番号）
            Each(18, i => new Program.Sets(Items + "/panel/buttonplate/plate/fil" + i + ".buttonIndex", i)),
            Each(18, i => new Program.Calls(Items + "/panel/buttonplate/plate/fil" + i + ".onClick", Items, typeof(EquipScene.EquipListHandler), "OnFilter")),
            // ユニット一覧の行：押すと情報に固定し、装備の枠を出す
            UnitList(Equip, Items),
            new Program.Holds(Equip + "/UnitListCanvas/unitlist/block{0}", typeof(UnitInfoReceiver)) { each = 12 },
            Each(12, i => new Program.Refers(Equip + "/UnitListCanvas/unitlist/block" + i + ".infoHandlerBase", Equip + "/UnitInfoCanvas")),
            Each(12, i => new Program.Calls(Equip + "/UnitListCanvas/unitlist/block" + i + ".onClick", Equip, typeof(EquipScene.EquipControl), "SetUnitStack")),
            // 品をドラッグしてユニットの行に重ねると出る装備の窓（UnitEquipHandler、保存は非表示）：枠に落とすと装備、枠を押すと外す
            new Program.Holds(Equip + "/UnitListCanvas/unitlist/block{0}", typeof(EquipScene.UnitEquipReceiver), typeof(ButtonExpander)) { each = 12 },
            Each(12, i => new Program.Refers(Equip + "/UnitListCanvas/unitlist/block" + i + "._ExpanderData", Equip + "/UnitListCanvas/unitlist/block" + i)),
            Each(12, i => new Program.Calls(Equip + "/UnitListCanvas/unitlist/block" + i + ".onEnter", Equip + "/UnitListCanvas/unitlist/block" + i, typeof(EquipScene.UnitEquipReceiver), "OnPointerEnter")),
            new Program.Holds(UnitEquip, typeof(EquipScene.UnitEquipHandler)) { prefab = true },
            new Program.Holds(UnitEquip + "/panel/item{0}", typeof(DropReciever), typeof(ButtonExpander)) { each = 3 },
            Each(3, i => new Program.Calls(UnitEquip + "/panel/item" + i + ".onDrop", UnitEquip, typeof(EquipScene.UnitEquipHandler), "OnDropEquip" + i)),
            Each(3, i => new Program.Calls(UnitEquip + "/panel/item" + i + ".onClick", UnitEquip, typeof(EquipScene.UnitEquipHandler), "OnEjectEquip" + i)),
            // 師団の一括装備・一括解除（師団表示の行、buttonIndex は UnitListHandler が師団の番号にする）、全ユニットの解除
            Each(6, i => new Program.Calls(Equip + "/UnitListCanvas/unitlist/divbutton/set" + i + ".onClick", Equip, typeof(EquipScene.EquipControl), "OnDivisionSetEquip")),
            Each(6, i => new Program.Calls(Equip + "/UnitListCanvas/unitlist/divbutton/delete" + i + ".onClick", Equip, typeof(EquipScene.EquipControl), "OnDivisionEjectEquip")),
            new Program.Holds(Equip + "/UnitListCanvas/buttonplate/allreject", typeof(ButtonExpander)),
            new Program.Calls(Equip + "/UnitListCanvas/buttonplate/allreject.onClick", Equip, typeof(EquipScene.EquipControl), "OnUnitAllEjectEquip"));

        const string Mission = "MissionControl";
        const string Rows = Mission + "/EventCanvas/eventlist/plate_list/List/row{0}";

        public static readonly object[] MissionScene = Entries(
            typeof(GameStarter), typeof(MissionScene.MissionControl), Art,
            // デバッグ表示（混沌・秩序・行動力・進行）の四つ
            new Program.Many(Mission + "._addvalue", 4, typeof(ValueControl)),
            // ミッション一覧の行（行番号と、選ぶボタン）
            new Program.Holds(Rows, typeof(MissionScene.ListButtonHandler), typeof(SimpleListBaseExpanderReciever), typeof(ButtonExpander)) { each = 16 },
            Each(16, i => new Program.Calls(string.Format(Rows, i) + ".onClick", Mission, typeof(MissionScene.MissionControl), "OnSelectSet")),
            // 行に乗るとその任務の情報、離れると選んだ任務の情報
            Each(16, i => new Program.Calls(string.Format(Rows, i) + ".onEnter", Mission, typeof(MissionScene.MissionControl), "OnInfoView")),
            Each(16, i => new Program.Calls(string.Format(Rows, i) + ".onExit", Mission, typeof(MissionScene.MissionControl), "OnSelectView")),
            // 出撃
            new Program.Holds(Mission + "/EventCanvas/info/platetop/Button", typeof(ButtonExpander)),
            new Program.Calls(Mission + "/EventCanvas/info/platetop/Button.onClick", Mission, typeof(MissionScene.MissionControl), "OnDone"),
            // 恋人の切り替え（buttonIndex 0, 1）
            new Program.Holds(Mission + "/LoveCanvas/lovers/bottom/Button{0}", typeof(ButtonExpander)) { each = 2 },
            Each(2, i => new Program.Sets(Mission + "/LoveCanvas/lovers/bottom/Button" + i + ".buttonIndex", i)),
            Each(2, i => new Program.Calls(Mission + "/LoveCanvas/lovers/bottom/Button" + i + ".onClick", Mission, typeof(MissionScene.MissionControl), "OnLoverSwicth")));

        const string Operation = "OperationControl";
        const string Investments = Operation + "/OperationCanvas/panel/controlplate/resource{0}";
        const string Divs = Operation + "/DivisionCanvas/divinfo/divblock{0}";
        const string TacRows = Operation + "/TacticsSelectCanvas/panel/SkillSelecter/UnitList{0}";

        public static readonly object[] OperationScene = Entries(
            typeof(GameStarter), typeof(OperationScene.OperationControl), Art, UnitInfo(Operation),
            // 内政の投資ボタン（資源ごと、buttonIndex が資源の番号）
            new Program.Holds(Investments, typeof(ButtonExpander)) { each = 6 },
            Each(6, i => new Program.Sets(string.Format(Investments, i) + ".buttonIndex", i)),
            Each(6, i => new Program.Calls(string.Format(Investments, i) + ".onClick", Operation, typeof(OperationScene.OperationControl), "OnInvestment")),
            // 全ユニット・全師団の回復、回復の割合の切り替え
            new Program.Holds(Operation + "/OperationCanvas/button/units", typeof(ButtonExpander)),
            new Program.Calls(Operation + "/OperationCanvas/button/units.onClick", Operation, typeof(OperationScene.OperationControl), "OnAllUnitRecovery"),
            new Program.Holds(Operation + "/OperationCanvas/button/divs", typeof(ButtonExpander)),
            new Program.Calls(Operation + "/OperationCanvas/button/divs.onClick", Operation, typeof(OperationScene.OperationControl), "OnAllDivisionRecovery"),
            new Program.Holds(Operation + "/OperationCanvas/button/health", typeof(ButtonExpander)),
            new Program.Calls(Operation + "/OperationCanvas/button/health.onClick", Operation, typeof(OperationScene.OperationControl), "SetSwitchPar"),
            // 回復の割合の表示（画面と回復の窓が同じものを持つ）
            new Program.Refers(Operation + "._pagepar", "ValueControl"),
            new Program.Refers("MapDivisionsHealHandler._pages", "ValueControl"),
            // 師団の入れ替えのドラッグ（DivisionsHandler が GetComponent で取る）
            new Program.Holds(Operation + "/DivisionCanvas/divinfo/divblock{0}/panel/divspanel/stor", typeof(DrugExpander)) { each = 6 },
            new Program.Holds("MapDivisionsHealHandler/divmapblock0/panel/divspanel/stor", typeof(DrugExpander)),
            // 師団の枠の選択ボタン・表示：戦術（_skillselect）と行動方針（_targetselect）のほかは、この画面の枠には無い
            // （保存は空）。二つのボタンは状態の枠（panel/status：隊長の居る師団だけ出る）の中、buttonIndex は
            // DivisionsHandler が師団の番号にする
            Each(6, i => Blank(Operation + "/DivisionCanvas/divinfo/divblock" + i, "_skillselect", "_targetselect")),
            new Program.Holds(Divs + "/panel/status/skill", typeof(ButtonExpander)) { each = 6 },
            new Program.Holds(Divs + "/panel/status/target", typeof(ButtonExpander)) { each = 6 },
            Each(6, i => new Program.Refers(string.Format(Divs, i) + "._skillselect", string.Format(Divs, i) + "/panel/status/skill")),
            Each(6, i => new Program.Refers(string.Format(Divs, i) + "._targetselect", string.Format(Divs, i) + "/panel/status/target")),
            Each(6, i => new Program.Calls(string.Format(Divs, i) + "/panel/status/skill.onClick", Operation, typeof(OperationScene.OperationControl), "OnSetSkill")),
            Each(6, i => new Program.Calls(string.Format(Divs, i) + "/panel/status/target.onClick", Operation, typeof(OperationScene.OperationControl), "OnSetStrategy")),
            // 師団の枠の回復（師団と各ユニット：行のデータは枠の DivisionUnitHandler が ExpanderData に置く）は画面の回復へ
            Each(6, i => new Program.Calls(string.Format(Divs, i) + "/panel/recover.onClick", string.Format(Divs, i), typeof(DivisionsHandler), "OnDivisionRecovery")),
            Each(6, i => new Program.Calls(string.Format(Divs, i) + "._OnDivisionRecovery", Operation, typeof(OperationScene.OperationControl), "OnDivisionRecovery")),
            Each(6, i => new Program.Holds(string.Format(Divs, i) + "/panel/units/unit{0}", typeof(ExpanderData)) { each = 6 }),
            Each(36, k => new Program.Calls(string.Format(Divs, k / 6) + "/panel/units/unit" + k % 6 + "/recover.onClick", string.Format(Divs, k / 6), typeof(DivisionsHandler), "OnUnitRecovery")),
            Each(6, i => new Program.Calls(string.Format(Divs, i) + "._OnUnitRecovery", Operation, typeof(OperationScene.OperationControl), "OnUnitRecovery")),
            // 全師団の行動方針（buttonIndex が方針の番号）、回復の割合の頁送り
            new Program.Holds(Operation + "/OperationCanvas/button/target{0}", typeof(ButtonExpander)) { each = 3 },
            Each(3, i => new Program.Sets(Operation + "/OperationCanvas/button/target" + i + ".buttonIndex", i)),
            Each(3, i => new Program.Calls(Operation + "/OperationCanvas/button/target" + i + ".onClick", Operation, typeof(OperationScene.OperationControl), "OnAllDivisionTarget")),
            new Program.Holds(Operation + "/OperationCanvas/button/paradd", typeof(ButtonExpander)),
            new Program.Calls(Operation + "/OperationCanvas/button/paradd.onClick", Operation, typeof(OperationScene.OperationControl), "OnParAdd"),
            new Program.Holds(Operation + "/OperationCanvas/button/parsub", typeof(ButtonExpander)),
            new Program.Calls(Operation + "/OperationCanvas/button/parsub.onClick", Operation, typeof(OperationScene.OperationControl), "OnParSub"),
            // 戦術の選択：行の戦術ボタン（buttonIndex が戦術の番号）、決定。行の親は画面の下の戦術選択（保存された参照）
            Each(6, i => Each(5, n => new Program.Sets(string.Format(TacRows, i) + "/panel/skill" + n + ".buttonIndex", n))),
            Each(6, i => Each(5, n => new Program.Calls(string.Format(TacRows, i) + "/panel/skill" + n + ".onClick", string.Format(TacRows, i), typeof(OperationScene.OperationTacSkillBlockHandler), "OnSetSkill"))),
            Each(6, i => new Program.Refers(string.Format(TacRows, i) + "._parent", Operation + "/TacticsSelectCanvas")),
            Each(6, i => new Program.Holds(string.Format(TacRows, i) + "/panel/reg{0}", typeof(InfoEventHandler)) { each = 2 }),
            new Program.Holds(Operation + "/TacticsSelectCanvas/panel/Menu/Leader/reg{0}", typeof(InfoEventHandler)) { each = 2 },
            // 補佐・隊長の選択（_Assistss / _Leaderss）：ユニットの行ごとのボタン（buttonIndex が師団の中の位置）、
            // 補佐のボタンは補佐スキルの名を出し、選んだ物に印が付く
            new Program.Many(Operation + "/TacticsSelectCanvas._Assistss", 6, typeof(ButtonExpander)) { at = "./" + TacRows + "/panel/assist" },
            new Program.Many(Operation + "/TacticsSelectCanvas._Leaderss", 6, typeof(ButtonExpander)) { at = "./" + TacRows + "/panel/leader" },
            Each(6, i => new Program.Sets(string.Format(TacRows, i) + "/panel/assist.buttonIndex", i)),
            Each(6, i => new Program.Sets(string.Format(TacRows, i) + "/panel/leader.buttonIndex", i)),
            Each(6, i => new Program.Calls(string.Format(TacRows, i) + "/panel/assist.onClick", Operation + "/TacticsSelectCanvas", typeof(OperationScene.OperationTacSkillControl), "OnAssiste")),
            Each(6, i => new Program.Calls(string.Format(TacRows, i) + "/panel/leader.onClick", Operation + "/TacticsSelectCanvas", typeof(OperationScene.OperationTacSkillControl), "OnLeaderSet")),
            new Program.Holds(Operation + "/TacticsSelectCanvas/panel/Menu/Timing{0}", typeof(ButtonExpander)) { each = 3 },
            Each(3, i => new Program.Sets(Operation + "/TacticsSelectCanvas/panel/Menu/Timing" + i + ".buttonIndex", i)),
            Each(3, i => new Program.Calls(Operation + "/TacticsSelectCanvas/panel/Menu/Timing" + i + ".onClick", Operation + "/TacticsSelectCanvas", typeof(OperationScene.OperationTacSkillControl), "OnTiming")),
            new Program.Holds(Operation + "/TacticsSelectCanvas/panel/Menu/Apply", typeof(ButtonExpander)),
            new Program.Calls(Operation + "/TacticsSelectCanvas/panel/Menu/Apply.onClick", Operation + "/TacticsSelectCanvas", typeof(OperationScene.OperationTacSkillControl), "OnApply"),
            Blank("MapDivisionsHealHandler/divmapblock0"));

        /// <summary>A division block (DivisionsHandler) whose selection buttons and texts the scene file saved empty
        /// (but those held).</summary>
        static object[] Blank(string block, params string[] held)
        {
            return new[] { "_statusselect", "_targetselect", "_skillselect", "_detailselect", "_production" }.Except(held)
                .Select(f => (object)new Program.Sets(block + "." + f, null)).ToArray();
        }
    }
}
