/*
 * Supplies unit lists and counts to a unit list screen through IUnitListHandler, reading the saved
 * player units and divisions. The count and the four filter modes include only units whose release
 * equals 1. The division and storage modes instead emit fixed groups of six slots, so list
 * positions line up with slot positions.
 */
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using FunctionSets;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace EquipScene {
    /// <summary>ユニット編成表示ハンドラ.</summary>
    public class UnitListEquipHandler : CoreMonoBehaviour, IUnitListHandler {
        /// <summary>ユニットカードで任意にDivUnitDataを作る.</summary>
        public DivUnitData SetDivUnitData(DivUnitData dv) {
            // Returns the card's data unchanged; no extra data is built here.
            return dv;
        }
        /// <summary>待機中・それ以外・全体のユニット数.</summary>
        public int[] GetUnitCount() {
            int sc = 0;
            int ec = 0;
            int ac = 0;
            for (int a = 0; a < UserDataSet.Save.unitData.player.Count; a++) {
                UnitData ud = UserDataSet.Save.unitData.player[a];
                if (ud.release == 1) {
                    // Released units with standby 1 or more count in the first group and all other
                    // released units in the second; the third entry is their sum. With released
                    // units in states 0, 2 and 1, the result is [2, 1, 3].
                    if (ud.GetStandby() >= 1) {
                        sc++;
                    } else {
                        ec++;
                    }
                    ac++;
                }
            }

            int[] count = new int[3];
            count[0] = sc;
            count[1] = ec;
            count[2] = ac;
            return count;
        }
        /// <summary>編成方法.</summary>
        public List<UnitData> GetUnitList(UnitListHandler.MenuMode mode) {
            List<UnitData> temp = new List<UnitData>();
            switch (mode) {
                case UnitListHandler.MenuMode.favorite:
                    for (int a = 0; a < UserDataSet.Save.unitData.player.Count; a++) {
                        UnitData ud = UserDataSet.Save.unitData.player[a];
                        if (ud.release == 1 && ud.favorite) {
                            temp.Add(ud);
                        }
                    }
                    break;
                case UnitListHandler.MenuMode.cate0:
                    for (int a = 0; a < UserDataSet.Save.unitData.player.Count; a++) {
                        UnitData ud = UserDataSet.Save.unitData.player[a];
                        if (ud.release == 1) {
                            temp.Add(ud);
                        }
                    }
                    break;
                case UnitListHandler.MenuMode.cate1:
                    for (int a = 0; a < UserDataSet.Save.unitData.player.Count; a++) {
                        UnitData ud = UserDataSet.Save.unitData.player[a];
                        // cate1 keeps units with any non-zero category and cate2 keeps only
                        // category 0, so together they split cate0.
                        if (ud.release == 1 && ud.category != 0) {
                            temp.Add(ud);
                        }
                    }
                    break;
                case UnitListHandler.MenuMode.cate2:
                    for (int a = 0; a < UserDataSet.Save.unitData.player.Count; a++) {
                        UnitData ud = UserDataSet.Save.unitData.player[a];
                        if (ud.release == 1 && ud.category == 0) {
                            temp.Add(ud);
                        }
                    }
                    break;
                case UnitListHandler.MenuMode.division:
                    List<DivisionData> pd = UserDataSet.Save.divisions.player;
                    for (int a = 0; a < pd.Count; a++) {
                        // Each division contributes exactly six entries and a -1 slot adds null,
                        // so divs {4, -1, ...} yields the unit GetPlayer returns for 4, followed
                        // by null.
                        for (int b = 0; b < 6; b++) {
                            if (pd[a].divs[b] != -1)
                                temp.Add(UserDataSet.Save.unitData.GetPlayer(pd[a].divs[b]));
                            else
                                temp.Add(null);
                        }
                    }
                    break;
                case UnitListHandler.MenuMode.stor:
                    // Uses the same six-per-entry layout as division mode, taken from playerStor.
                    List<DivisionDataControl.PlayerStor> ps = UserDataSet.Save.divisions.playerStor;
                    for (int a = 0; a < ps.Count; a++) {
                        for (int b = 0; b < 6; b++) {
                            if (ps[a].divs[b] != -1)
                                temp.Add(UserDataSet.Save.unitData.GetPlayer(ps[a].divs[b]));
                            else
                                temp.Add(null);
                        }
                    }
                    break;
            }

            // Any other mode returns an empty list.
            return temp;
        }
    }
}
