/*
 * Lets code reach each master-data table through UserDataSet. Every getter forwards to that
 * table's Instance, and LDGeographDataSet, for example, loads its rows on the first read.
 */
using DataSet;

/// <summary>
/// 定義表（読み込み済みのデータセット）への参照
/// </summary>
public partial class UserDataSet
{
    public static LDPassiveDataSet passiveDataSet { get { return LDPassiveDataSet.Instance; } }
    public static LDTacticsDataSet tacticsDataSet { get { return LDTacticsDataSet.Instance; } }
    public static LDItemDataSet itemDataSet { get { return LDItemDataSet.Instance; } }
    public static LDGeographDataSet geographDataSet { get { return LDGeographDataSet.Instance; } }
    public static LDUnitDataSet unitDataSet { get { return LDUnitDataSet.Instance; } }
    public static LDTitleDataSet titleDataSet { get { return LDTitleDataSet.Instance; } }
    public static LDMissionDataSet missionDataSet { get { return LDMissionDataSet.Instance; } }
    /// <summary>
    /// Only the medal table can be replaced here. The setter writes Instance directly, so later
    /// reads get the assigned list without loading.
    /// </summary>
    public static LDMedalDataSet medalDataSet { get { return LDMedalDataSet.Instance; } set { LDMedalDataSet.Instance = value; } }
}
