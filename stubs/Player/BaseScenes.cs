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

        const string Employ = "EmpolyControl";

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
            new Program.Holds(Employ + "/UnitListCanvas", typeof(UnitListDivisionHandler)),
            new Program.Holds(Employ + "/MedalCanvas/panel/itemInfo/panel/skillItem{0}", typeof(InfoEventHandler)) { each = 2 },
            // 支払いの資源の絵（SetAssets の 4 枚）
            new Program.Many(Employ + "/EmpolyCanvas._unit_pay_sprite", 4),
            // the medal canvas's equip list: the employ scene has no equip screen, its control field is saved empty
            new Program.Sets(Employ + "/MedalCanvas.EquipListHandler._ctrl", null));

        const string Equip = "EquipControl";

        public static readonly object[] EquipScene = Entries(
            typeof(GameStarter), typeof(EquipScene.EquipControl), Art, UnitInfo(Equip),
            new Program.Holds(Equip + "/UnitListCanvas", typeof(EquipScene.UnitListEquipHandler)),
            new Program.Holds(Equip + "/EquipCanvas/panel/itemInfo/panel/skillItem{0}", typeof(InfoEventHandler)) { each = 2 });

        const string Mission = "MissionControl";
        const string Rows = Mission + "/EventCanvas/eventlist/plate_list/List/row{0}";

        public static readonly object[] MissionScene = Entries(
            typeof(GameStarter), typeof(MissionScene.MissionControl), Art,
            // ミッション一覧の行（行番号と、選ぶボタン）
            new Program.Holds(Rows, typeof(MissionScene.ListButtonHandler), typeof(SimpleListBaseExpanderReciever), typeof(ButtonExpander)) { each = 16 },
            Each(16, i => new Program.Calls(string.Format(Rows, i) + ".onClick", Mission, typeof(MissionScene.MissionControl), "OnSelectSet")),
            // 出撃
            new Program.Holds(Mission + "/EventCanvas/info/platetop/Button", typeof(ButtonExpander)),
            new Program.Calls(Mission + "/EventCanvas/info/platetop/Button.onClick", Mission, typeof(MissionScene.MissionControl), "OnDone"),
            // 恋人の切り替え（buttonIndex 0, 1）
            new Program.Holds(Mission + "/LoveCanvas/lovers/bottom/Button{0}", typeof(ButtonExpander)) { each = 2 },
            Each(2, i => new Program.Sets(Mission + "/LoveCanvas/lovers/bottom/Button" + i + ".buttonIndex", i)),
            Each(2, i => new Program.Calls(Mission + "/LoveCanvas/lovers/bottom/Button" + i + ".onClick", Mission, typeof(MissionScene.MissionControl), "OnLoverSwicth")));

        const string Operation = "OperationControl";
        const string Investments = Operation + "/OperationCanvas/panel/controlplate/resource{0}";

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
            // 師団の枠の選択ボタン・表示：この画面の枠には無い（保存は空、DivisionsHandler は null を確かめて飛ばす）
            Each(6, i => Blank(Operation + "/DivisionCanvas/divinfo/divblock" + i)),
            Blank("MapDivisionsHealHandler/divmapblock0"));

        /// <summary>A division block (DivisionsHandler) whose selection buttons and texts the scene file saved empty.</summary>
        static object[] Blank(string block)
        {
            return new[] { "_statusselect", "_targetselect", "_skillselect", "_detailselect", "_production" }
                .Select(f => (object)new Program.Sets(block + "." + f, null)).ToArray();
        }
    }
}
