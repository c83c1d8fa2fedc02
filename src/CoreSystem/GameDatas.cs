namespace CoreSystem
{
	/// <summary>
	/// ゲーム全体の情報（版・デバッグ設定）。セーブ・ロードは別の partial ファイルが持つ。
	/// </summary>
	public partial class GameDatas
	{
		private static GameDatas _instance;

		public static GameDatas Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new GameDatas();
				}
				return _instance;
			}
		}

		/// <summary>デバッグ表示の段階（0:なし）</summary>
		public static int debugLevel = 0;

		/// <summary>
		/// デバッグの切り替え（0:ID表示 1,2:制限解除 など）。
		/// 呼び出し側は 0..2 を読む。数は 8 とした。
		/// </summary>
		public static bool[] debugSwitch = new bool[8];

		/// <summary>システム（コアライブラリ）の版：このビルドの版</summary>
		public string systemVersion = typeof(GameDatas).Assembly.GetName().Version.ToString();

		/// <summary>ゲームの版：このビルドの版</summary>
		public string gameVersion = typeof(GameDatas).Assembly.GetName().Version.ToString();

		/// <summary>版に添える文字（体験版などの印、無ければ空）</summary>
		public string AppendVersion = "";
	}
}
