/*
 * Shows one division slot. SetData stores the slot data on ExpanderData, hides the panel when
 * there is no unit, and otherwise fills in name, HP and cost. The other setters tint the name,
 * show or hide the cost, and turn drag and drop on or off.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using FunctionSets;

namespace CoreSystem.Expander
{
	/// <summary>
	/// 師団の1枠（ユニット1人）の表示：名前・HP・コスト。使えない枠は灰色。
	/// </summary>
	public class DivisionUnitHandler : MonoBehaviour
	{
		[SerializeField]
		[SetComponent("panel")]
		private GameObject _panel;

		[SerializeField]
		[SetComponent("panel/name")]
		private TextMeshProUGUI _name;

		[SerializeField]
		[SetComponent("panel/hp")]
		private ValueControl _hp;

		[SerializeField]
		[SetComponent("panel/cost")]
		private ValueControl _cost;

		// 同じオブジェクトの部品（無ければ null）
		private ExpanderData _expanderData
		{
			get { return this.GetComponent<ExpanderData>(); }
		}

		private DrugExpander _drug
		{
			get { return this.GetComponent<DrugExpander>(); }
		}

		private DropReciever _drop
		{
			get { return this.GetComponent<DropReciever>(); }
		}

		/// <summary>敵側の表示か</summary>
		public bool faceside { get; private set; }

		public void SetData(DivUnitData d, bool faceside)
		{
			this.faceside = faceside;
			if (this._expanderData != null)
			{
				// Data is stored before the empty check, so an empty slot still carries its data,
				// even null.
				this._expanderData.Set(d);
			}
			bool act = (d != null && d.IsUnit);
			if (this._panel != null)
			{
				this._panel.SetActive(act);
			}
			// An empty slot's text and values keep their old contents and are only hidden with the
			// panel.
			if (!act)
			{
				return;
			}
			if (this._name != null)
			{
				this._name.text = d.unit.unique;
			}
			if (this._hp != null)
			{
				this._hp.max1 = d.unit.hp.max;
				this._hp.value1 = d.unit.hp.now;
			}
			if (this._cost != null)
			{
				this._cost.value1 = d.unit.cost;
			}
		}

		/// <summary>使える枠は白、使えない枠は灰色</summary>
		public void SetColor(bool b)
		{
			if (this._name != null)
			{
				this._name.color = b ? Color.white : Color.gray;
			}
		}

		/// <summary>コストを見せるか</summary>
		public void SetViewCost(bool b)
		{
			if (this._cost != null)
			{
				this._cost.SetActive(b);
			}
		}

		/// <summary>ドラッグ・ドロップを受け付けるか</summary>
		public void SetDrugDrop(bool b)
		{
			// Drag and drop are toggled separately, so a slot missing one component still has the
			// other switched.
			if (this._drug != null)
			{
				this._drug.enabled = b;
			}
			if (this._drop != null)
			{
				this._drop.enabled = b;
			}
		}
	}
}
