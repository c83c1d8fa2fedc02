/*
 * Draws a list of data onto the child rows that carry an ISimpleListExpander, in child order.
 */
using System.Collections.Generic;
using UnityEngine;
using CoreSystem.Expander;

namespace CoreSystem.Detail.Compress
{
	/// <summary>
	/// データの並びを子の行（ISimpleListExpander）に描く一覧。
	/// 行 i は i 番目のデータ（無ければ null）を描き、SimpleListBaseExpanderReciever に番号を持つ。
	/// </summary>
	public class SimpleListBaseExpander : MonoBehaviour
	{
		private List<object> _datas = new List<object>();

		/// <summary>行が押せるか</summary>
		[SerializeField]
		private bool _enable = true;

		public void SetDatas(List<object> datas)
		{
			this._datas = datas ?? new List<object>();
			this.UpdateViewDatas();
		}

		/// <summary>全ての行を描き直す</summary>
		public void UpdateViewDatas()
		{
			int row = 0;
			// Children without a row component do not use up a data index, so row counts only
			// drawable rows.
			for (int i = 0; i < this.transform.childCount; i++)
			{
				Transform child = this.transform.GetChild(i);
				ISimpleListExpander line = child.GetComponent<ISimpleListExpander>();
				if (line == null)
				{
					continue;
				}
				SimpleListBaseExpanderReciever rec = child.GetComponent<SimpleListBaseExpanderReciever>();
				object dat = (row < this._datas.Count) ? this._datas[row] : null;
				if (rec != null)
				{
					// Rows past the data, or holding a null entry, get index -1. For example, 5
					// rows and 3 items leave rows 3 and 4 at -1.
					rec.listIndex = (dat != null) ? row : -1;
				}
				line.OnDrawData(dat, this._enable, row);
				row++;
			}
		}
	}
}
