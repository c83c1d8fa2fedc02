/*
 * A recipe record with public fields and no checks. index and id identify it, open holds a flag
 * value, magna and mother are int lists, and openItem holds a name.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
	/// <summary>
	/// 材料データ定義
	/// </summary>
	[DataContract]
	public class RecipeDataSet : DataSetBase
	{
		/// <summary>アイテムリストのインデックス定数</summary>
		[DataMember]
		public int index;
		/// <summary>アイテムID定数名</summary>
		[DataMember]
		public string id;
		/// <summary>アイテムオープンフラグ</summary>
		[DataMember]
		public int open;
		/// <summary>使用マナ</summary>
		[DataMember]
		public List<int> magna;
		/// <summary>使用材料</summary>
		[DataMember]
		public List<int> mother;
		/// <summary>アイテム名</summary>
		[DataMember]
		public string openItem;
		#region [ Constructor ]

		/// <summary>
		/// コンストラクタ引数なし
		/// </summary>
		public RecipeDataSet()
		{
			index   = DataSetDef.NONINDEX;
			id      = DataSetDef.NULL;
			open    = DataSetDef.NONINDEX;
			// Both lists come from DataSetDef.SetInitialize, called with the MAGNA or MOTHER
			// constant and its minimum.
			magna   = DataSetDef.SetInitialize<int>( DataSetDef.MAGNA, DataSetDef.MIN_MAGNA );
			mother  = DataSetDef.SetInitialize<int>( DataSetDef.MOTHER, DataSetDef.MIN_MOTHER );
			openItem  = DataSetDef.NULL;
		}
		/// <summary>
		/// コンストラクタ引数１
		/// </summary>
		public RecipeDataSet( RecipeDataSet dat )
		{
			Set( dat );
		}

		/// <summary>
		/// set method.
		/// </summary>
		public void Set( RecipeDataSet dat )
		{
			index   = dat.index;
			id      = dat.id;
			open    = dat.open;
			// The lists are assigned by reference, so the copy and dat share the same magna and
			// mother lists. A change made through either one shows in both.
			magna   = dat.magna;
			mother  = dat.mother;
			openItem  = dat.openItem;
		}
		#endregion
	}
}
