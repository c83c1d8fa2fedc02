/*
 * Bottom menu that jumps between menu scenes and returns to the scene it was entered from. Awake
 * numbers and hooks the menu buttons and the command button. UpdateData refreshes the resource
 * values and which buttons can be pressed. The return scene and the in-menu flag are static, so
 * they survive scene loads and each scene's instance reads them.
 */
using System;
using UnityEngine;

namespace CoreSystem.Expander
{
	/// <summary>
	/// 画面下のメニュー。ボタン（buttonIndex）ごとに移る先のシーンをシーン側で決め、押すと今の画面を閉じてそこへ移る。
	/// 勝利ボタン（WinLock）とターン終了ボタン（TurnLock）は止められる。
	/// 画面のボタン（menu/Button0..）で登用・装備・ミッション選択・作戦の画面へ移り、
	/// コマンドボタン（menu/Command）で画面に入る前のシーン（マップ・ミッション選択）へ戻る。
	/// 勢力の資源（食料・魔力・資材・資金）を出し、払った後の UpdateData で描き直す。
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

		/// <summary>画面へのボタン（buttonIndex が menuScenes の番号）</summary>
		[SerializeField]
		[SetComponent("menu/Button{0}", 4)]
		private ButtonExpander[] _menus;

		/// <summary>勢力の資源（forceData.resource の並び：食料・魔力・資材・資金）</summary>
		[SerializeField]
		[SetComponent("resource/value{0}", 4)]
		private ValueControl[] _resources;

		/// <summary>メニューの buttonIndex ごとの移り先のシーン名（シーンで設定、既定は四つの画面）</summary>
		[SerializeField]
		public string[] menuScenes = new string[] { "EmployScene", "EquipScene", "MissionScene", "OperationScene" };

		/// <summary>画面に入る前のシーン（コマンドボタンの戻り先）</summary>
		private static string _homeScene;

		/// <summary>メニューの画面にいるか（戻り先を覚えた後か）</summary>
		private static bool _inMenu;

		private void Awake()
		{
			for (int i = 0; i < this._menus.Length; i++)
			{
				if (this._menus[i] != null)
				{
					// OnMenu picks the scene by this index, so button order must match menuScenes.
					this._menus[i].buttonIndex = i;
					this._menus[i].onClick.AddListener(this.OnMenu);
				}
			}
			if (this._command != null)
			{
				this._command.onClick.AddListener(this.OnCommand);
			}
		}

		/// <summary>勝利ボタンを止めるか</summary>
		public bool WinLock { get; set; }

		/// <summary>ターン終了ボタンを止めるか</summary>
		public bool TurnLock { get; set; }

		/// <summary>このメニューが載るシーン（マップでは追加で読んだ Maps_999 が active なので、それではなくこちら）</summary>
		private string Current
		{
			get { return this.gameObject.scene.name; }
		}

		/// <summary>資源とボタンの状態を描き直す</summary>
		public void UpdateData()
		{
			for (int i = 0; i < this._resources.Length; i++)
			{
				if (this._resources[i] != null)
				{
					// Index i is read for each non-null display, so forceData.resource needs at
					// least as many entries as there are displays.
					this._resources[i].value1 = UserDataSet.Save.forceData.resource[i].now;
				}
			}
			if (this._win != null)
			{
				this._win.SetInteractable(!this.WinLock);
			}
			if (this._turn != null)
			{
				this._turn.SetInteractable(!this.TurnLock);
			}
			string current = this.Current;
			for (int i = 0; i < this._menus.Length; i++)
			{
				if (this._menus[i] != null)
				{
					// A button is disabled when it has no scene or names the current one; button 2
					// is disabled on MissionScene.
					this._menus[i].SetInteractable(i < this.menuScenes.Length && !string.IsNullOrEmpty(this.menuScenes[i]) && this.menuScenes[i] != current);
				}
			}
			if (this._command != null)
			{
				// Usable only after a menu jump has recorded a home scene, and while not already
				// on that scene.
				this._command.SetInteractable(_inMenu && !string.IsNullOrEmpty(_homeScene) && _homeScene != current);
			}
		}

		/// <summary>メニューのボタン：今の画面を閉じて buttonIndex のシーンへ</summary>
		public void OnMenu(ButtonEventData e)
		{
			if (e.buttonIndex < 0 || e.buttonIndex >= this.menuScenes.Length || string.IsNullOrEmpty(this.menuScenes[e.buttonIndex]))
			{
				return;
			}
			string current = this.Current;
			string next = this.menuScenes[e.buttonIndex];
			if (next == current)
			{
				return;
			}
			// Only the first jump out records the home scene, so moving between menu screens keeps
			// the original return point.
			if (!_inMenu)
			{
				_homeScene = current;
			}
			// 戻り先の画面へ移るのは戻ると同じ
			_inMenu = (next != _homeScene);
			this.PlaySound(this.soundResources.Click);
			CoreModalControl.Instance.RestorModalGoScene(next);
		}

		/// <summary>コマンドボタン：画面を閉じて入る前のシーンへ戻る</summary>
		public void OnCommand(ButtonEventData e)
		{
			string current = this.Current;
			if (!_inMenu || string.IsNullOrEmpty(_homeScene) || _homeScene == current)
			{
				return;
			}
			// Clearing the flag first means the next menu jump records a fresh home scene.
			_inMenu = false;
			this.PlaySound(this.soundResources.Close);
			CoreModalControl.Instance.RestorModalGoScene(_homeScene);
		}
	}
}
