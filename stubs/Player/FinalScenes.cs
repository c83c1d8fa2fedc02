// Stand-in for the saved scenes at the end of a map (FinalResultView, MissionClearScene): their root objects and
// what the scene file puts on the objects the components reference (lists, images and row prefabs). Data only.
using UnityEngine.UI;
using TMPro;
using BattleSystem;
using CoreSystem.RootManager;

namespace Player
{
    static class FinalScenes
    {
        const string Vs = "FinalResultControl/prefabs/vsDataPrefab";
        const string VsRow = Vs + "/prefabs/vsDivisionPlafab";

        public static readonly object[] FinalResult =
        {
            typeof(FinalResultControl), typeof(FinalResultView),
            new Program.Calls("FinalResultControl/close", typeof(FinalResultControl), "Close"),
            new Program.Holds("FinalResultView/fadePanel", typeof(Image)),
            new Program.Many("FinalResultControl.payment", 6, typeof(TextMeshProUGUI)),
            // 戦闘一件の行（プレハブ）と、その中の師団一組の行（プレハブ）
            new Program.Prefab("FinalResultControl.vsDataPrefab", "vsDataPrefab", typeof(VsDivisionDataControl)),
            new Program.Many(Vs + ".resultImage", 3),
            new Program.Prefab(Vs + ".vsDivisionPlafab", "vsDivisionPlafab", typeof(VsDivisionPrefabControl)),
            new Program.Many(VsRow + ".names", 2, typeof(TextMeshProUGUI)),
            new Program.Many(VsRow + ".damages", 2, typeof(TextMeshProUGUI)),
            new Program.Many(VsRow + ".hps", 2, typeof(TextMeshProUGUI)),
            new Program.Many(VsRow + ".gauges", 2, typeof(Image)),
            new Program.Many(VsRow + ".icons", 12, typeof(Image)),
            // 入手品一件の行（プレハブ）
            new Program.Prefab("FinalResultControl.treasureDataPrefab", "treasureDataPrefab", typeof(VsTreasureDataControl)),
        };

        const string Clear = "MissionClearControl/";

        public static readonly object[] MissionClear =
        {
            typeof(MissionClearControl), typeof(MissionClearView),
            new Program.Holds("MissionClearView/fadePanel", typeof(Image)),
            new Program.Holds(Clear + "backGround", typeof(Image)),
            new Program.Many("MissionClearControl.toggles", 3, typeof(Toggle)),
            new Program.Many("MissionClearControl.labels", 3, typeof(TextMeshProUGUI)),
            new Program.Many("MissionClearControl.rewards", 4, typeof(TextMeshProUGUI)),
            // 報酬一件の行（プレハブ）
            new Program.Prefab("MissionClearControl.rewardItemParent", "rewardItemParent", typeof(VsTreasureDataControl)),
        };
    }
}
