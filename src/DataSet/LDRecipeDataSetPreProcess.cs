/*
 * Checks one raw CSV line of recipe data before decoding and logs any problems to the Unity
 * console. Rows whose first column is empty or contains no '#' are data rows and get checked.
 * Other rows count as comments and pass through.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DataSet
{
	/// <summary>
	/// 【レシピ】本体用のデータ定義 (デシリアライズ)
	/// </summary>
	[CsvPreDecoderEvent("LDRecipeDataSet")]
	public class LDRecipeDataSetPreProcess : CsvPrePostProcessBass
	{
		/// <summary> エラーレベル警告や致命的ではないエラー </summary>
		private string errStr = "<color=red>エラー　_index = {0}</color>";

		#region [ Field ]
		/// <summary> _index = 0,   -1, """#""=は以降はコメント文 </summary>
		private const int CONST_INDEX = 1;
		/// <summary> _index = 1,   HP, "ステータスHP",             </summary>
		private const int CONST_OPEN = 2;
		#endregion

		#region [ Method ]

		/// <summary>
		/// CsvPrePostProcessクラス用のProcessメソッドの継承定義
		/// ここから下はcsv.txtファイルから取得した1行分のobjクラスを後処理する
		/// </summary>
		public override object OnProcess( object obj, char spliter )
		{
			string strData = obj as string;     // 戻り値はバイナリ化する = string
			List<string> list1 = new List<string>();	// 仮置分割Col配列
			List<string> list2 = new List<string>();	// エラー行格納変数
			string returnStr = strData;           		// 処理した戻り値のデフォルトはcsv.txtの1行を入れる。
			// A null or empty line is returned as is. When obj is not a string, strData is null
			// and null is returned.
			if( ! string.IsNullOrEmpty( strData ) ) {
				// csv.txtの1行からColを取得して、list1、list2に格納する。list2に数値が入ってなければパスする。
				list1.AddRange( strData.Split( spliter ) );     // 分割してlist1へ格納
				// Data rows need at least three columns, because columns 1 and 2 are read without
				// a length check.
				if( string.IsNullOrEmpty( list1[0] ) || list1[0].IndexOf( "#" ) == -1 ) {
					list2.Add( string.Format( errStr, list1[1] ) );
					int indexVal;
					// After the header message, one warning is added when the index is blank, not
					// an int, or outside MININDEX..MAXINDEX. Another is added when the open column
					// is blank.
					if( string.IsNullOrEmpty( list1[1] ) || ! int.TryParse( list1[1], out indexVal ) || indexVal < DataSetDef.MININDEX || indexVal > DataSetDef.MAXINDEX )
					{
						list2.Add( "　　　　<color=yellow>_index = " + list1[1] + "　は空白もしくは不正な値です</color>" );
					}
					if( string.IsNullOrEmpty( list1[2] ) )
					{
						list2.Add( "　　　　<color=yellow>_openが空白です</color>" ); 
					}
				}
				//　処理した値をバイナリにして返す
				if( list2.Count > 1 ) {
					// 例外処理
					// エラー行を配列に格納して，別に返しておく
					foreach( string name in list2 ) {
						// Runs only when a warning followed the header. In both branches the
						// returned string equals the input line, because joining the split columns
						// with the same separator rebuilds it.
						Debug.Log( name );
					}
				} else {
					// list1へ格納した値を統合して、returnStrへ戻す。
					returnStr = string.Join( spliter.ToString(), list1.ToArray() );
				}
			}
			// バイナリにして返す
			return returnStr;
		}
		#endregion
	}
}
