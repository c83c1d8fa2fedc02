/*
 * Keeps the party data with the user data. An empty PartyDataControl is created on first read when
 * none was assigned or loaded.
 */
using DataSet;

/// <summary>
/// ユーザーデータ：パーティ（部隊セット）の保存対象（functions担当分）
/// </summary>
public partial class UserDataSet
{
    private PartyDataControl _partyData;

    /// <summary>パーティ（部隊セット：プレイヤー・敵）</summary>
    public PartyDataControl partyData
    {
        get { return _partyData = _partyData ?? new PartyDataControl(); }
        set { _partyData = value; }
    }
}
