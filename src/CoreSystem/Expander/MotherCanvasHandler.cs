using UnityEngine;

namespace CoreSystem.Expander
{
	/// <summary>
	/// 開閉するパネル（母体選択リストなど）。
	/// </summary>
	public class MotherCanvasHandler : MonoBehaviour
	{
		[SerializeField]
		[SetComponent("panel")]
		private GameObject _panel;

		public bool IsPanelShow
		{
			get { return this._panel != null && this._panel.activeSelf; }
		}

		public void Show()
		{
			this._panel.SetActive(true);
		}

		public void Hide()
		{
			this._panel.SetActive(false);
		}
	}
}
