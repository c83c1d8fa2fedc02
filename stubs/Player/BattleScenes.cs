// Stand-in for the saved battle scenes (BattleScene, BattleSelecter): their root objects and what the scene file
// puts on the objects the components reference. Data only.
using UnityEngine.UI;
using TMPro;
using BattleSystem;

namespace Player
{
    static class BattleScenes
    {
        public static readonly object[] Battle =
        {
            typeof(BattleControl), typeof(BattleView), typeof(BattleUiHandler),
            new Program.On(DataSetDef.STR_BATTLECALC, typeof(BattleCalc), typeof(BattleExec)),
            typeof(MainPanelControl), typeof(FieldPanelControl), typeof(EncountPanelControl), typeof(UnitSpriteControl), typeof(ResultControl),
            new Program.Holds("BattleControl/auto", typeof(Image)),
            new Program.Holds("BattleControl/auto/Text", typeof(TextMeshProUGUI)),
            new Program.Holds("BattleView/fadePanel", typeof(Image)),
            new Program.Many("MainPanelControl.unitStatusParent", 6),
            new Program.Many("BattleUiHandler.menuButtons", 5, typeof(Button)),
            new Program.Holds("BattleView/Scenery", typeof(StageData)),
            new Program.Holds("BattleView/Scenery/Scenery", typeof(UnityEngine.SpriteRenderer)),
            // 部隊ステータス（自軍・敵軍のプレハブ、36 枠）
            new Program.Many("MainPanelControl.statusUnitPrefab", 2, typeof(UnitStatusControl)) { prefab = true },
            new Program.Many("MainPanelControl/prefabs/statusUnitPrefab[0].jobImage", 7), new Program.Many("MainPanelControl/prefabs/statusUnitPrefab[1].jobImage", 7),
            new Program.Many("MainPanelControl/prefabs/statusUnitPrefab[0].divineImage", 8), new Program.Many("MainPanelControl/prefabs/statusUnitPrefab[1].divineImage", 8),
            new Program.Many("MainPanelControl/prefabs/statusUnitPrefab[0].divine", 2, typeof(Image)), new Program.Many("MainPanelControl/prefabs/statusUnitPrefab[1].divine", 2, typeof(Image)),
            new Program.Many("MainPanelControl/prefabs/statusUnitPrefab[0].status", 4, typeof(TextMeshProUGUI)), new Program.Many("MainPanelControl/prefabs/statusUnitPrefab[1].status", 4, typeof(TextMeshProUGUI)),
            new Program.Many("MainPanelControl/prefabs/statusUnitPrefab[0].target", 6, typeof(Image)), new Program.Many("MainPanelControl/prefabs/statusUnitPrefab[1].target", 6, typeof(Image)),
            new Program.Holds("MainPanelControl/prefabs/statusUnitPrefab[0]/button", typeof(Button)), new Program.Holds("MainPanelControl/prefabs/statusUnitPrefab[1]/button", typeof(Button)),
            new Program.Many("MainPanelControl.statusUnitPanels", 36) { blank = true },
            // 立ち絵（待機・戦闘、36 枠）
            new Program.Many("UnitSpriteControl.standby", 36, typeof(UnitMotionControl)),
            new Program.Many("UnitSpriteControl.battles", 36, typeof(UnitMotionControl)),
            new Program.Many("UnitSpriteControl.shederMaterialList", 10),
        };

        public static readonly object[] Selecter =
        {
            typeof(BattleSelecter),
        };
    }
}
