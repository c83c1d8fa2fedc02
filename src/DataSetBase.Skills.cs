using System.Runtime.Serialization;

/// ////////////////////////////////////////////////////////////////////////
/// データセットの基底クラス : 現在のユーザーデータへの近道 (skills担当分)
/// (SkillsControl の母体補正が userData.heroineData を読む)
/// ////////////////////////////////////////////////////////////////////////
public partial class DataSetBase
{
    /// <summary>現在のユーザーデータ (セーブデータ)</summary>
    [IgnoreDataMember]
    public UserDataSet userData { get { return UserDataSet.Save; } }
}
