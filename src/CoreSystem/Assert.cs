namespace CoreSystem
{
	/// <summary>
	/// コアライブラリの検査の窓口（作戦画面が別名 Assert で取り込むだけで、呼ぶ物は無い）。
	/// </summary>
	public static class Assert
	{
	}
}
