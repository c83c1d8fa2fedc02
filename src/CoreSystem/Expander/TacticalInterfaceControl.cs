using System.Collections;
using UnityEngine;

namespace CoreSystem.Expander
{
	/// <summary>
	/// 戦術選択パネル。View(n) で師団 n（-1 は全師団）の戦術を選ぶパネルをモーダルとして開き、右クリックで閉じる。
	/// </summary>
	public class TacticalInterfaceControl : ControlBase
	{
		[SerializeField]
		[SetComponent("Window")]
		private GameObject _window;

		/// <summary>選んでいる師団（-1 は全師団）</summary>
		public int division { get; private set; }

		public void View(int n)
		{
			this.division = n;
			CoreModalControl.Instance.ActiveModal(this.gameObject);
		}

		public override IEnumerator OnOpen()
		{
			if (!this.IsShow)
			{
				this.IsShow = true;
				this._window.SetActive(true);
			}
			this.OnUnlockInput();
			yield break;
		}

		public override IEnumerator OnClose()
		{
			this.IsShow = false;
			this.OnlockInput();
			this._window.SetActive(false);
			yield break;
		}

		public override void OnRightClick()
		{
			CoreModalControl.Instance.RestorModal(this.gameObject);
		}
	}
}
