namespace ExtraScene
{
	/// <summary>
	/// おまけ（回想）で見ている種類
	/// </summary>
	public enum ExtraMode
	{
		/// <summary>全シナリオ</summary>
		ALL,
		/// <summary>H シーン</summary>
		H,
		/// <summary>その他のイベント</summary>
		ETC,
	}

	/// <summary>
	/// おまけ（回想）の状態
	/// </summary>
	public static class ExtraControl
	{
		/// <summary>回想で見ている種類（回想モードの時、シナリオの終わりのタグでおまけへ戻る）</summary>
		public static ExtraMode Extramode = ExtraMode.ALL;
	}
}
