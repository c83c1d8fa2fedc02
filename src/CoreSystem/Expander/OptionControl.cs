using System.Collections;
using UnityEngine;

namespace CoreSystem.Expander
{
	/// <summary>
	/// 設定画面。OnShow でモーダルとして開き、右クリックで閉じる。
	/// </summary>
	public class OptionControl : ControlBase
	{
		private static OptionControl _instance;

		[SerializeField]
		[SetComponent("panel")]
		private GameObject _panel;

		private void Awake()
		{
			_instance = this;
		}

		/// <summary>シーンの設定画面を開く</summary>
		public static void OnShow()
		{
			if (_instance == null)
			{
				Debug.LogWarning("OptionControl.OnShow: 設定画面がシーンにありません");
				return;
			}
			CoreModalControl.Instance.ActiveModal(_instance.gameObject);
		}

		public override IEnumerator OnOpen()
		{
			if (!this.IsShow)
			{
				this.IsShow = true;
				this._panel.SetActive(true);
			}
			this.OnUnlockInput();
			yield break;
		}

		public override IEnumerator OnClose()
		{
			this.IsShow = false;
			this.OnlockInput();
			this._panel.SetActive(false);
			yield break;
		}

		public override void OnRightClick()
		{
			CoreModalControl.Instance.RestorModal(this.gameObject);
		}
	}
}
