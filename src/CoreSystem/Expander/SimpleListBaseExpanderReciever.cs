using UnityEngine;

namespace CoreSystem.Expander
{
	/// <summary>
	/// SimpleListBaseExpander の一行に付き、その行が表すデータの番号を持つ。
	/// （CoreSystem.Detail.Compress からも using で届く。）
	/// </summary>
	public class SimpleListBaseExpanderReciever : MonoBehaviour
	{
		/// <summary>データ（SetDatas の並び）の番号、空き行は -1</summary>
		public int listIndex = -1;
	}
}
