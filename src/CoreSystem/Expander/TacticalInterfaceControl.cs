/*
 * Tactics picker for one division. View records the division and opens this screen as a modal. On
 * first open it lists every usable tactic of each unit in that division and shows one button per
 * entry. A click sets that tactic on the division, refreshes the battle costs and name displays,
 * then closes the screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BattleSystem;
using DataSet;

namespace CoreSystem.Expander
{
	/// <summary>
	/// 戦術選択パネル。View(n) で師団 n（-1 は選んでいる自軍師団）の戦術を選ぶパネルをモーダルとして開き、右クリックで閉じる。
	/// 窓の行に師団の隊員が使える戦術（レベルの届く物）を並べ、行のクリック（OnSelect）でその戦術を師団に設定して閉じる。
	/// </summary>
	public class TacticalInterfaceControl : ControlBase
	{
		[SerializeField]
		[SetComponent("Window")]
		private GameObject _window;

		/// <summary>戦術の行（ボタンの番号が行の番号）</summary>
		[SerializeField]
		[SetComponent("Window/row{0}", 6)]
		private ButtonExpander[] _rows;

		[SerializeField]
		private BattleCalc _calc;

		[SerializeField]
		private MainPanelControl _main;

		/// <summary>選んでいる師団（-1 は全師団）</summary>
		public int division { get; private set; }

		// 行ごとの（隊員の位置, 戦術）
		private readonly List<KeyValuePair<int, TacticsData>> _list = new List<KeyValuePair<int, TacticsData>>();

		private void Awake()
		{
			// 閉じた状態で始まる
			this._window.SetActive(false);
		}

		public void View(int n)
		{
			// Stored before ActiveModal so that OnOpen builds the list for this division.
			this.division = n;
			CoreModalControl.Instance.ActiveModal(this.gameObject);
		}

		private DivisionData Division
		{
			// A negative division means the first entry of currentDivision; for example, View(-1)
			// with currentDivision[0] = 2 edits battleDivision[2].
			get { return this._calc.battleDivision[this.division < 0 ? this._calc.currentDivision[0] : this.division]; }
		}

		public override IEnumerator OnOpen()
		{
			if (!this.IsShow)
			{
				this.IsShow = true;
				this._list.Clear();
				DivisionData dd = this.Division;
				for (int u = 0; u < dd.divs.Count; u++)
				{
					foreach (TacticsData td in dd.GetTacticsData(u, true))
					{
						// Each entry keeps the unit index u so that the label and SetTacticsData
						// can name the unit that owns the tactic.
						this._list.Add(new KeyValuePair<int, TacticsData>(u, td));
					}
				}
				for (int i = 0; i < this._rows.Length; i++)
				{
					this._rows[i].buttonIndex = i;
					// Only the first _rows.Length entries get a button; extra entries stay in the
					// list but cannot be picked.
					this._rows[i].gameObject.SetActive(i < this._list.Count);
					if (i < this._list.Count)
					{
						this._rows[i].MLabelTarget.text = dd.unit[this._list[i].Key].unique + "：" + this._list[i].Value.name;
					}
				}
				this._window.SetActive(true);
			}
			this.OnUnlockInput();
			yield break;
		}

		/// <summary>行の戦術を師団に設定して閉じる</summary>
		public void OnSelect(ButtonEventData e)
		{
			DivisionData dd = this.Division;
			// buttonIndex equals the row index set in OnOpen, which is also the list index.
			KeyValuePair<int, TacticsData> row = this._list[e.buttonIndex];
			// Maps the picked tactic to its position in the division's tacticsDS by id.
			int tdi = dd.tacticsDS.FindIndex(a => a.id == row.Value.id);
			dd.SetTacticsData(row.Key, tdi, DataSetDef.ENUM_TACTICSDATASET_TIMING.チャージ後, false, this._calc.BTL_Player, this._calc.BTL_Enemy, DataSetDef.NONINDEX, DataSetDef.NONINDEX);
			// 戦術のコストはラウンドの初めに読まれている：設定した戦術のコストで読み直す
			this._calc.InitTactics();
			int p = this._calc.GetDivisionLocation(dd);
			if (this._main.divisionNamePanels[p] != null)
			{
				this._main.divisionNamePanels[p].GetComponent<DivisionPlateControl>().SetSkill(dd.tactics.name);
			}
			this._main.UpdateDiviStatus(p, dd.tactics.name);
			CoreModalControl.Instance.RestorModal(this.gameObject);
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
