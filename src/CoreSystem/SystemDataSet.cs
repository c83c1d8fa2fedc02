namespace CoreSystem
{
	/// <summary>
	/// システムの保存データ（ゲームをまたぐフラグ）。Save が今のデータ。
	/// </summary>
	public class SystemDataSet
	{
		public static SystemDataSet Save = new SystemDataSet();

		/// <summary>フラグ（名前 → 値）</summary>
		public DataFlagSet Flg = new DataFlagSet();
	}
}
