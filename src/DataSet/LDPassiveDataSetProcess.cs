/*
 * A post-decode hook tagged for LDPassiveDataSet. It reads obj as a PassiveDataSet and returns
 * that same object. Any other input makes dat null, and reading dat.name then throws.
 */
namespace DataSet
{
	/// <summary>
	/// 【パッシブスキル】本体用のデータ定義 (シリアライズ)
	/// </summary>
	[CsvPostDecoderEvent("LDPassiveDataSet")]
	public class PassiveDataSetProcess : CsvPrePostProcessBass 
	{
		#region [ Method ]

		/// <summary>
		/// CsvPrePostProcessクラス用のProcessメソッドの継承定義
		/// </summary>
		public override object OnProcess( object obj, char spliter )
		{
			PassiveDataSet dat = obj as PassiveDataSet;
			string.IsNullOrEmpty( dat.name );
			return dat;
		}
		#endregion
	}
}
