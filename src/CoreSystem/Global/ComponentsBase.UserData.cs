/// <summary>
/// ComponentsBase のユーザーデータの窓口（UserDataSet と共に入る部分）。
/// </summary>
public partial class ComponentsBase
{
	/// <summary>ユーザーデータ（現在のセーブデータ）</summary>
	protected UserDataSet _userData
	{
		get { return UserDataSet.Save; }
	}
}
