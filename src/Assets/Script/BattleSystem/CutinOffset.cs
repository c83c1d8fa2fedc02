/*
 * Looks up a unit's cut-in offset by id in the user unit data set. It returns a two-element list:
 * the X offset unchanged and the Y offset lowered by 150.
 */
using System.Collections.Generic;
using UnityEngine;
using DataSet;

namespace BattleSystem
{
    public static class CutinOffset
    {
        /// <summary>
        /// カットインオフセット取得
        /// </summary>
        public static List<int> GetOffset(string fn)
        {
            List<int> list = DataSetDef.SetInitialize<int>(2);
            UnitDataSet unitc = UserDataSet.unitDataSet.Find(a => (a.id == fn));

            list[0] = unitc.offset[0];
            // For a unit whose offset[1] is 100, the stored value is -50.
            list[1] = unitc.offset[1] - 150;    // キャラクター高さ調整 -150
            return list;
        }
    }
}
