namespace ShopCalc
{
	/// <summary>
	/// ショップ計算（BattleCalc が using static で取り込む。呼ばれるメンバーはない）
	/// </summary>
	public static class ShopCalc
	{
	}
}
