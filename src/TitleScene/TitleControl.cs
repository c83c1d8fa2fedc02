/*
 * Runs the title screen. On open, the view's open motion plays if the screen is not yet shown, and
 * then the base open runs. New Game and Continue each check and lock input, play a start motion
 * and hand off to RootManager. Continue is clickable only when HasSaveData reports a save.
 */
using System.Collections;
using CoreSystem;
using CoreSystem.RootManager;
using UnityEngine;
using UnityEngine.UI;

namespace TitleScene
{
	/// <summary>
	/// タイトル画面：開くとタイトルの演出（TitleView）。
	/// 「はじめから」で新しいゲームを作ってルートの最初のノードへ、「つづきから」で最後のセーブを読んでそのノードへ。
	/// ゲームの状態を作る・読む処理は別の partial ファイルが持つ。
	/// </summary>
	public partial class TitleControl : ControlBase
	{
		[SerializeField]
		private TitleView _view;

		[SerializeField]
		[SetComponent("Menu/NewGame")]
		private Button _newGame;

		[SerializeField]
		[SetComponent("Menu/Continue")]
		private Button _continue;

		private void Awake()
		{
			this.SetControlComponents();
			this._newGame.onClick.AddListener(this.OnNewGame);
			this._continue.onClick.AddListener(this.OnContinue);
		}

		private void Start()
		{
			this._view.SetInitialize(null);
			this._continue.interactable = HasSaveData();
			CoreModalControl.Instance.ActiveModal(this.gameObject);
		}

		public override IEnumerator OnOpen()
		{
			if (!this.IsShow)
			{
				yield return this._view.OnOpenMotion(null);
			}
			yield return this.StartCoroutine(base.OnOpen());
		}

		/// <summary>はじめから</summary>
		public void OnNewGame()
		{
			if (!this.IsInput)
			{
				return;
			}
			this.OnlockInput();
			this.StartCoroutine(this.NewGame());
		}

		private IEnumerator NewGame()
		{
			yield return this.StartCoroutine(this._view.StartMotion());
			this.CreateNewGame();
			RootManager.Instance.StartFlow();
		}

		/// <summary>つづきから</summary>
		public void OnContinue()
		{
			if (!this.IsInput)
			{
				return;
			}
			this.OnlockInput();
			this.StartCoroutine(this.Continue());
		}

		private IEnumerator Continue()
		{
			yield return this.StartCoroutine(this._view.DirectStartMotion());
			// If LoadLastSave fails, the open motion replays and input is unlocked so the player
			// can choose again. On success, input stays locked while the flow moves on.
			if (LoadLastSave())
			{
				RootManager.Instance.ContinueFlow();
			}
			else
			{
				yield return this._view.OnOpenMotion(null);
				this.OnUnlockInput();
			}
		}
	}
}
