// Stand-in for the saved scenes at the end of a map (FinalResultView, MissionClearScene): their root objects and
// what the scene file puts on the objects the components reference (the texts, lists and row prefabs). Data only.
using UnityEngine.UI;
using TMPro;
using BattleSystem;
using CoreSystem.RootManager;

namespace Player
{
    static class FinalScenes
    {
        const string Vs = "FinalResultControl/vsDataPrefab";
        const string VsRow = Vs + "/vsDivisionPlafab";

        public static readonly object[] FinalResult =
        {
            typeof(FinalResultControl), typeof(FinalResultView),
            new Program.Holds("FinalResultView/fadePanel", typeof(Image)),
            new Program.Holds("FinalResultControl/paymentText", typeof(TextMeshProUGUI)),
            new Program.Holds("FinalResultControl/clash", typeof(TextMeshProUGUI)),
            new Program.Many("FinalResultControl.payment", 6, typeof(TextMeshProUGUI)),
            // 戦闘一件の行（プレハブ）と、その中の師団一組の行（プレハブ）
            new Program.Holds(Vs, typeof(VsDivisionDataControl)),
            new Program.Holds(Vs + "/battleField", typeof(TextMeshProUGUI)),
            new Program.Holds(Vs + "/battleCount", typeof(TextMeshProUGUI)),
            new Program.Holds(Vs + "/winlose", typeof(TextMeshProUGUI)),
            new Program.Holds(Vs + "/image", typeof(Image)),
            new Program.Many(Vs + ".resultImage", 3),
            new Program.Holds(VsRow, typeof(VsDivisionPrefabControl)),
            new Program.Many(VsRow + ".names", 2, typeof(TextMeshProUGUI)),
            new Program.Many(VsRow + ".damages", 2, typeof(TextMeshProUGUI)),
            new Program.Many(VsRow + ".hps", 2, typeof(TextMeshProUGUI)),
            new Program.Many(VsRow + ".gauges", 2, typeof(Image)),
            new Program.Many(VsRow + ".icons", 12, typeof(Image)),
            // 入手品一件の行（プレハブ）
            new Program.Holds("FinalResultControl/treasureDataPrefab", typeof(VsTreasureDataControl)),
        };

        const string Clear = "MissionClearControl/";

        public static readonly object[] MissionClear =
        {
            typeof(MissionClearControl), typeof(MissionClearView),
            new Program.Holds("MissionClearView/fadePanel", typeof(Image)),
            new Program.Holds(Clear + "backGround", typeof(Image)),
            new Program.Holds(Clear + "windowTitle", typeof(TextMeshProUGUI)),
            new Program.Holds(Clear + "missionName", typeof(TextMeshProUGUI)),
            new Program.Holds(Clear + "difficulty1", typeof(TextMeshProUGUI)),
            new Program.Holds(Clear + "difficulty2", typeof(TextMeshProUGUI)),
            new Program.Holds(Clear + "clearTurn", typeof(TextMeshProUGUI)),
            new Program.Holds(Clear + "clash", typeof(TextMeshProUGUI)),
            new Program.Holds(Clear + "occupation", typeof(TextMeshProUGUI)),
            new Program.Holds(Clear + "wins", typeof(TextMeshProUGUI)),
            new Program.Holds(Clear + "Lose", typeof(TextMeshProUGUI)),
            new Program.Holds(Clear + "score", typeof(TextMeshProUGUI)),
            new Program.Holds(Clear + "rate", typeof(TextMeshProUGUI)),
            new Program.Holds(Clear + "evaluation", typeof(TextMeshProUGUI)),
            new Program.Many("MissionClearControl.toggles", 3, typeof(Toggle)),
            new Program.Many("MissionClearControl.labels", 3, typeof(TextMeshProUGUI)),
            new Program.Many("MissionClearControl.rewards", 4, typeof(TextMeshProUGUI)),
            // 報酬一件の行（プレハブ）
            new Program.Holds(Clear + "rewardItemParent", typeof(VsTreasureDataControl)),
        };
    }
}
