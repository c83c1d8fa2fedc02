namespace CoreSystem
{
	/// <summary>
	/// ゲームデータのセーブセット（ゲームごとに保存される制御データ）
	/// ほかの部が使う要素（advDataControlUser など）はそれぞれの partial ファイルに置く
	/// </summary>
	public partial class GameDataSaveSet
	{
		private static GameDataSaveSet _instance = null;

		/// <summary>シングルトン</summary>
		public static GameDataSaveSet Instance
		{
			get { return _instance = _instance ?? new GameDataSaveSet(); }
		}

		/// <summary>ユーザー制御データ（フラグ）</summary>
		public UserControlDataSet userControlDataSet = new UserControlDataSet();
	}

	/// <summary>
	/// ユーザー制御データ（ゲーム進行のフラグ）
	/// </summary>
	public partial class UserControlDataSet
	{
		/// <summary>フラグデータセット</summary>
		public DataFlagSet Flg = new DataFlagSet();
	}
}
