using UnityEngine;

namespace CoreSystem.Expander
{
	/// <summary>
	/// 画面下のメニュー。ボタン（buttonIndex）ごとに移る先のシーンをシーン側で決め、押すと今の画面を閉じてそこへ移る。
	/// 勝利ボタン（WinLock）とターン終了ボタン（TurnLock）は止められる。
	/// </summary>
	public class BottomMenuHandler : CoreMonoBehaviour
	{
		[SerializeField]
		[SetComponent("menu/Command")]
		private ButtonExpander _command;

		[SerializeField]
		[SetComponent("menu/Turn")]
		private ButtonExpander _turn;

		[SerializeField]
		[SetComponent("menu/Win")]
		private ButtonExpander _win;

		/// <summary>メニューの buttonIndex ごとの移り先のシーン名（シーンで設定）</summary>
		[SerializeField]
		public string[] menuScenes = new string[0];

		/// <summary>勝利ボタンを止めるか</summary>
		public bool WinLock { get; set; }

		/// <summary>ターン終了ボタンを止めるか</summary>
		public bool TurnLock { get; set; }

		/// <summary>ボタンの状態を描き直す</summary>
		public void UpdateData()
		{
			if (this._win != null)
			{
				this._win.SetInteractable(!this.WinLock);
			}
			if (this._turn != null)
			{
				this._turn.SetInteractable(!this.TurnLock);
			}
			if (this._command != null)
			{
				this._command.SetInteractable(this.menuScenes.Length > this._command.buttonIndex && !string.IsNullOrEmpty(this.menuScenes[this._command.buttonIndex]));
			}
		}

		/// <summary>メニューのボタン：今の画面を閉じて buttonIndex のシーンへ</summary>
		public void OnMenu(ButtonEventData e)
		{
			if (e.buttonIndex < 0 || e.buttonIndex >= this.menuScenes.Length || string.IsNullOrEmpty(this.menuScenes[e.buttonIndex]))
			{
				return;
			}
			this.PlaySound(this.soundResources.Click);
			CoreModalControl.Instance.RestorModalGoScene(this.menuScenes[e.buttonIndex]);
		}
	}
}
