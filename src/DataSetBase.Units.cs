using System.Runtime.Serialization;
using DataSet;

/// ////////////////////////////////////////////////////////////////////////
/// データセットの基底クラス : 師団・ユニットが読む定義表への近道（units担当分）
/// ////////////////////////////////////////////////////////////////////////
public partial class DataSetBase
{
    /// <summary>戦術マスター</summary>
    [IgnoreDataMember]
    public LDTacticsDataSet tacticsDS { get { return LDTacticsDataSet.Instance; } }
}
