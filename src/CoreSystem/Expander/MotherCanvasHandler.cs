/*
 * Shows a panel with one row per _mother entry, filled in order from the enabled heroine list.
 * Every Show rebuilds all rows, and the panel starts hidden.
 */
using System.Collections.Generic;
using DataSet;
using UnityEngine;

namespace CoreSystem.Expander
{
	/// <summary>
	/// 開閉するパネル（母体選択リストなど）。
	/// 開く時、母体の行（母体の番号ごとのボタン）に居る母体のデータを結び（押すと EmpolyControl.OnSetMother が読む）、行を描く。
	/// </summary>
	public class MotherCanvasHandler : MonoBehaviour
	{
		[SerializeField]
		[SetComponent("panel")]
		private GameObject _panel;

		/// <summary>母体の行（HeroineDataControl.GetHeroineEnableIndex の 13 の母体番号、居ない番号は押せない）</summary>
		[SerializeField]
		[SetComponent("panel/mother{0}", 13)]
		private ButtonExpander[] _mother;

		/// <summary>母体のリストは閉じて始まる（母体ボタンで開く）</summary>
		private void Awake()
		{
			this._panel.SetActive(false);
		}

		public bool IsPanelShow
		{
			get { return this._panel != null && this._panel.activeSelf; }
		}

		public void Show()
		{
			this._panel.SetActive(true);
			List<HeroineData> datas = UserDataSet.Save.heroineData.GetHeroineEnableIndex();
			for (int i = 0; i < this._mother.Length; i++)
			{
				// Rows past the end of the list get null, which clears data left from an earlier
				// Show and makes the row non-interactable. For example, with 4 heroines, rows 4
				// onward are disabled.
				HeroineData d = (i < datas.Count) ? datas[i] : null;
				this._mother[i].buttonIndex = i;
				this._mother[i].expanderData.Set(d);
				this._mother[i].interactable = d != null;
				// 行の表示（名前・顔・出産数・好感度・LP）は行の EmployUnitInfoHandler が描く
				EmployScene.EmployUnitInfoHandler row = this._mother[i].GetComponent<EmployScene.EmployUnitInfoHandler>();
				row.PanelActive(d != null);
				if (d != null)
				{
					// Only filled rows are redrawn, and only after their data has been set.
					row.UpdateDraw();
				}
			}
		}

		public void Hide()
		{
			this._panel.SetActive(false);
		}
	}
}
