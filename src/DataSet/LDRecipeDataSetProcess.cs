/*
 * A post-decode hook tagged for LDRecipeDataSet. It returns the same object it receives. A
 * non-RecipeDataSet input throws when dat.index is read.
 */
namespace DataSet
{
	/// <summary>
	/// 【レシピ】本体用のデータ定義 (シリアライズ)
	/// </summary>
	[CsvPostDecoderEvent("LDRecipeDataSet")]
	public class RecipeDataSetPostProcess : CsvPrePostProcessBass
	{
		#region [ Method ]

		/// <summary>
		/// CsvPrePostProcessクラス用のProcessメソッドの継承定義
		/// </summary>
		public override object OnProcess( object obj, char spliter )
		{
			RecipeDataSet dat = obj as RecipeDataSet;
			int idx = dat.index;
			return dat;
		}
		#endregion
	}
}
