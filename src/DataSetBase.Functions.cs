using System.Runtime.Serialization;
using DataSet;

/// ////////////////////////////////////////////////////////////////////////
/// データセットの基底クラス : パーティデータへの近道 (functions担当分)
/// ////////////////////////////////////////////////////////////////////////
public partial class DataSetBase
{
    /// <summary>パーティデータ (部隊セット：プレイヤー・敵)</summary>
    [IgnoreDataMember]
    public PartyDataControl partyD { get { return UserDataSet.Save.partyData; } }
}
