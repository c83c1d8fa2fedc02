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
        };

        public static readonly object[] Selecter =
        {
            typeof(BattleSelecter),
        };
    }
}
