/*
 * Gives scenario functions the save data by reading UserDataSet.Save anew on every access.
 */
namespace CoreSystem.AdvSystem
{
	/// <summary>
	/// シナリオ・ノードの関数が読み書きするゲームの状態
	/// </summary>
	public partial class AdvEventUserBase
	{
		/// <summary>今のセーブデータ</summary>
		protected UserDataSet _userData
		{
			get { return UserDataSet.Save; }
		}
	}
}
