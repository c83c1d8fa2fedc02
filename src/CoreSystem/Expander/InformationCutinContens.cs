namespace CoreSystem.Expander
{
	/// <summary>
	/// InformationCutinControl の案内の番号（画面ごと）。
	/// 1:ミッション 2:マップ 3:作戦 5:装備 6:雇用 は各画面が数字で使う。残る 4 をマップの師団画面に当てる。
	/// </summary>
	public static class InformationCutinContens
	{
		public const int MapDialog = 4;
	}
}
