using System.Collections.Generic;
using DataSet;
using UnityEngine;

namespace CoreSystem.Expander
{
	/// <summary>
	/// 開閉するパネル（母体選択リストなど）。
	/// 開く時、母体の行（母体の番号ごとのボタン）に居る母体のデータを結ぶ（押すと EmpolyControl.OnSetMother が読む）。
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
				HeroineData d = (i < datas.Count) ? datas[i] : null;
				this._mother[i].buttonIndex = i;
				this._mother[i].expanderData.Set(d);
				this._mother[i].interactable = d != null;
			}
		}

		public void Hide()
		{
			this._panel.SetActive(false);
		}
	}
}
