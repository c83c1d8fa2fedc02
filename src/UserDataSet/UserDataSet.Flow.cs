/*
 * Exposes the live save set through UserDataSet. Reading returns the current instance, and
 * assigning hands the loaded value to GameDataSaveSet.Restore.
 */
using CoreSystem;

/// <summary>
/// ユーザーデータ：ゲームの進行の制御データ（flow担当分）
/// </summary>
public partial class UserDataSet
{
	/// <summary>
	/// フラグ・ルートの位置・既読の記録。セーブデータと一緒に保存し、読み込むと今のセーブセットになる
	/// </summary>
	public GameDataSaveSet gameDataSaveSet
	{
		get { return GameDataSaveSet.Instance; }
		set { GameDataSaveSet.Restore(value); }
	}
}
