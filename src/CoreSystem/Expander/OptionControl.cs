/*
 * Settings screen for battle options. Awake wires each toggle or slider so every change is written
 * straight into the current battle options. OnShow pushes the screen onto the modal stack, OnOpen
 * loads the stored values into the controls the first time the screen is shown, and a right click
 * pops it again.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
	/// <summary>
	/// 設定画面。OnShow でモーダルとして開き、右クリックで閉じる。
	/// 戦闘の設定（OptionSaveSet.Save.battleOption）ごとに部品が一つ：真偽はトグル、数はスライダー（整数の設定は丸める）。
	/// 部品を動かすとその設定に書く。開く時に今の設定を部品に出す。
	/// </summary>
	public class OptionControl : ControlBase
	{
		/// <summary>
		/// Set by Awake, so OnShow works only after a scene instance has woken; a later instance
		/// replaces it.
		/// </summary>
		private static OptionControl _instance;

		[SerializeField]
		[SetComponent("panel")]
		private GameObject _panel;

		[SerializeField] [SetComponent("panel/auto")] private Toggle _auto;
		[SerializeField] [SetComponent("panel/click")] private Toggle _click;
		[SerializeField] [SetComponent("panel/clickWait")] private Slider _clickWait;
		[SerializeField] [SetComponent("panel/waitTime")] private Slider _waitTime;
		[SerializeField] [SetComponent("panel/tooltip")] private Slider _tooltip;
		[SerializeField] [SetComponent("panel/statusMode")] private Slider _statusMode;
		[SerializeField] [SetComponent("panel/particle")] private Toggle _particle;
		[SerializeField] [SetComponent("panel/viewVersus")] private Toggle _viewVersus;
		[SerializeField] [SetComponent("panel/viewPlate")] private Toggle _viewPlate;
		[SerializeField] [SetComponent("panel/viewCutin")] private Toggle _viewCutin;
		[SerializeField] [SetComponent("panel/script")] private Slider _script;
		[SerializeField] [SetComponent("panel/hoarseness")] private Toggle _hoarseness;
		[SerializeField] [SetComponent("panel/collective")] private Toggle _collective;

		/// <summary>
		/// Read anew on every access, so writes go to whatever OptionSaveSet.Save holds at that
		/// moment, even if the save was replaced after Awake.
		/// </summary>
		private static OptionDataSet.BattleOption Battle
		{
			get { return OptionSaveSet.Save.battleOption; }
		}

		private void Awake()
		{
			_instance = this;
			this._auto.onValueChanged.AddListener(b => Battle.auto = b);
			this._click.onValueChanged.AddListener(b => Battle.click = b);
			this._clickWait.onValueChanged.AddListener(v => Battle.clickWait = v);
			this._waitTime.onValueChanged.AddListener(v => Battle.waitTime = v);
			this._tooltip.onValueChanged.AddListener(v => Battle.tooltip = v);
			// Integer settings round the slider value: 2.6 stores 3 and 2.4 stores 2.
			this._statusMode.onValueChanged.AddListener(v => Battle.statusMode = Mathf.RoundToInt(v));
			this._particle.onValueChanged.AddListener(b => Battle.particle = b);
			this._viewVersus.onValueChanged.AddListener(b => Battle.viewVersus = b);
			this._viewPlate.onValueChanged.AddListener(b => Battle.viewPlate = b);
			this._viewCutin.onValueChanged.AddListener(b => Battle.viewCutin = b);
			this._script.onValueChanged.AddListener(v => Battle.script = Mathf.RoundToInt(v));
			this._hoarseness.onValueChanged.AddListener(b => Battle.hoarseness = b);
			this._collective.onValueChanged.AddListener(b => Battle.collective = b);
			// 閉じた状態で始まる
			this._panel.SetActive(false);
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
			// When returning from a screen stacked above, IsShow is still true, so the controls
			// are not reloaded and only input is unlocked.
			if (!this.IsShow)
			{
				this.IsShow = true;
				// 部品ごとに自分の設定だけを書くので、出すだけなら設定は変わらない
				OptionDataSet.BattleOption o = Battle;
				this._auto.isOn = o.auto;
				this._click.isOn = o.click;
				this._clickWait.value = o.clickWait;
				this._waitTime.value = o.waitTime;
				this._tooltip.value = o.tooltip;
				this._statusMode.value = o.statusMode;
				this._particle.isOn = o.particle;
				this._viewVersus.isOn = o.viewVersus;
				this._viewPlate.isOn = o.viewPlate;
				this._viewCutin.isOn = o.viewCutin;
				this._script.value = o.script;
				this._hoarseness.isOn = o.hoarseness;
				this._collective.isOn = o.collective;
				this._panel.SetActive(true);
			}
			this.OnUnlockInput();
			yield break;
		}

		public override IEnumerator OnClose()
		{
			// Clearing IsShow makes the next OnOpen reload the controls from the settings.
			this.IsShow = false;
			this.OnlockInput();
			this._panel.SetActive(false);
			yield break;
		}

		public override void OnRightClick()
		{
			// Popping goes through the modal stack so that OnClose runs and the screen below can
			// regain input.
			CoreModalControl.Instance.RestorModal(this.gameObject);
		}
	}
}
