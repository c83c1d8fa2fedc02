/*
 * Builds the unit data behind a unit list from the saved user data in UserDataSet.Save, which each
 * method reads afresh on every call. GetUnitCount tallies released units by standby state.
 * GetUnitList builds the list for one menu mode: filtered released units for the favorite and
 * category modes, or six fixed slots per division, with null for empty slots, for the division and
 * stor modes.
 */
using CoreSystem;
using UnityEngine;
using System.Collections.Generic;
using FunctionSets;
using CoreSystem.Expander;
using UnityEngine.UI;
using TMPro;
using DataSet;
public class UnitListDivisionHandler : CoreMonoBehaviour,IUnitListHandler
{
    /// <summary>
    /// Returns the given data unchanged.
    /// </summary>
    public DivUnitData SetDivUnitData(DivUnitData dv)
    {
        return dv;
    }


    /// <summary>
    /// Only units with release 1 are counted. The result is {standby ≥ 1, standby &lt; 1, total}.
    /// For example, released units with standby 0, 2 and 1 plus one unreleased unit give {2, 1, 3},
    /// so a[0] + a[1] always equals a[2].
    /// </summary>
    public int[] GetUnitCount()
    {
        int[] a = new int[3];
        var _DataSet = UserDataSet.Save;
        var unitData = _DataSet.unitData;
        for (int i = 0; i < _DataSet.unitData.player.Count; i++)
        {
            var un = unitData.player[i];
            if (un.release == 1)
            {
                if (un.GetStandby() >= 1)
                {
                    a[0] += 1;
                }
                else
                {
                    a[1] += 1;
                }
                a[2] += 1;
            }
        }
        return a;
    }

    /// <summary>
    /// A mode not handled by the switch below yields an empty list.
    /// </summary>
    public List<UnitData> GetUnitList(UnitListHandler.MenuMode mode)
    {
        var temp = new List<UnitData>();
        var _DataSet = UserDataSet.Save;
        var unitData = _DataSet.unitData;
        switch (mode)
        {
            case UnitListHandler.MenuMode.favorite:
                for (int i = 0;i < unitData.player.Count; i++) {
                    var un = unitData.player[i];
                    if(un.release == 1 && un.favorite)
                    {
                        temp.Add(un);
                    }
                }
                break;
            case UnitListHandler.MenuMode.cate0:
                for (int i = 0; i < unitData.player.Count; i++)
                {
                    var un = unitData.player[i];
                    if (un.release == 1)
                    {
                        temp.Add(un);
                    }
                }
                break;
            case UnitListHandler.MenuMode.cate1:
                for (int i = 0; i < unitData.player.Count; i++)
                {
                    var un = unitData.player[i];
                    // cate1 and cate2 split the released units by category, nonzero versus exactly
                    // 0, so together they contain the same units as cate0.
                    if (un.release == 1 && un.category != 0)
                    {
                        temp.Add(un);
                    }
                }
                break;
            case UnitListHandler.MenuMode.cate2:
                for (int i = 0; i < unitData.player.Count; i++)
                {
                    var un = unitData.player[i];
                    if (un.release == 1 && un.category == 0)
                    {
                        temp.Add(un);
                    }
                }
                break;
            case UnitListHandler.MenuMode.division:
                {
                    List<DivisionData> divs = _DataSet.divisions.player;
                    for (int j = 0; j < divs.Count; j++)
                    {
                        // Each division adds exactly six entries, so entry k belongs to division k
                        // / 6, slot k % 6. A slot value of -1 adds null to keep that alignment.
                        for (int i = 0; i < 6; i++)
                        {
                            if (divs[j].divs[i] != -1)
                            {
                                temp.Add(_DataSet.unitData.GetPlayer(divs[j].divs[i]));
                            }
                            else
                            {
                                temp.Add(null);
                            }
                        }
                    }
                }
                break;
            case UnitListHandler.MenuMode.stor:
                {
                    // Same six-per-entry layout as the division case, taken from the storage list.
                    List<DivisionDataControl.PlayerStor> divs = _DataSet.divisions.playerStor;
                    for (int i = 0; i < divs.Count; i++)
                    {
                        for (int j = 0; j < 6; j++)
                        {
                            if (divs[i].divs[j] != -1)
                            {
                                temp.Add(_DataSet.unitData.GetPlayer(divs[i].divs[j]));
                            }
                            else
                            {
                                temp.Add(null);
                            }
                        }
                    }
                }
                break;
        }
        return temp;
    }
}
