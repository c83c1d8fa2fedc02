using System.Collections.Generic;
using DataSet;

namespace BattleSystem;

/// <summary>
/// 最終結果画面(FinalResultControl)の集計：戦闘が終わるたびに、その戦闘の支払い・戦果・被害を
/// gamedata.finalRewardList (ENUM_FINALREWARDLIST 順) に足し、戦利品を "finalTreasure" タグで gamedata.finalItemList に積む
/// </summary>
public static class FinalResultTotals
{
    public static void Add(GameData gamedata, ResultCode resultCode)
    {
        List<int> total = gamedata.finalRewardList;
        for (int i = (int)DataSetDef.ENUM_FINALREWARDLIST.食料; i <= (int)DataSetDef.ENUM_FINALREWARDLIST.資金; i++)
        {
            total[i] += resultCode.reward[i];
        }
        total[(int)DataSetDef.ENUM_FINALREWARDLIST.戦果ダメージ累計] += resultCode.result;
        total[(int)DataSetDef.ENUM_FINALREWARDLIST.被害ダメージ累計] += resultCode.damage;

        List<string> items = new List<string>(resultCode.materials);
        items.AddRange(resultCode.equips);
        foreach (string id in items)
        {
            ItemDataSet item = UserDataSet.itemDataSet.Find(a => a.id == id);
            FinalResultTreasureCode treasure = new FinalResultTreasureCode();
            treasure.id = id;
            treasure.count = 1;
            treasure.name = item == null ? id : item.name;
            gamedata.finalItemList.Add(treasure.Encode());
        }
    }
}
