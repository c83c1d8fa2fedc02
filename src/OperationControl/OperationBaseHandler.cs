/*
 * Fills the operation screen's resource panel with the current per-resource domestic figures and
 * the two recovery totals. UpdateData pulls four parallel arrays from the domestic function and
 * copies their first six entries into four rows of ValueControl cells. It then sets the division
 * and unit cost totals on the buttons. It keeps no state of its own, so each call redraws from the
 * current game data.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using FunctionSets;

namespace OperationScene
{
	public class OperationBaseHandler : CoreMonoBehaviour
	{
		private void Awake()
		{
		}

		private void Start()
		{
		}

		private void Update()
		{
		}

		public void UpdateData()
		{
			FunctionSets.DomesticFunction domestic = FunctionSet.Instance.domestic;
			int[] allPproduction = domestic.GetAllPproduction();
			int[] array = domestic.GetInternalDivisionCount().ToArray<int>();
			int[] nextCost = domestic.GetNextCost();
			int[] allRank = domestic.GetAllRank();
			// Six resources are laid out in each row, so each source array must hold at least six
			// entries or the loop throws IndexOutOfRangeException. Index i refers to the same
			// resource in all four arrays and all four UI rows.
			for (int i = 0; i < 6; i++)
			{
				this._ival[i].value1 = allPproduction[i];
				this._icnt[i].value1 = array[i];
				this._cval[i].value1 = nextCost[i];
				this._ccnt[i].value1 = allRank[i];
			}
			// These two totals come from the recovery function rather than the domestic one. They
			// are refreshed on every call, so the labels follow the selected recovery rate.
			this._divscost.value1 = FunctionSet.Instance.recovery.GetAllDivisionCost();
			this._unitscost.value1 = FunctionSet.Instance.recovery.GetAllUnitCost();
		}

		public void OnApply(ButtonEventData e)
		{
		}

		[SerializeField]
		[SetComponent("panel", null)]
		private GameObject _panel;

		[SerializeField]
		[SetComponent("panel/type{0}", 6)]
		private TextMeshProUGUI[] _type;

		[SerializeField]
		[SetComponent("panel/value{0}", 6)]
		private ValueControl[] _value;

		[SerializeField]
		[SetComponent("panel/infoplate/resource{0}/value", 6)]
		private ValueControl[] _ival;

		[SerializeField]
		[SetComponent("panel/infoplate/resource{0}/count", 6)]
		private ValueControl[] _icnt;

		[SerializeField]
		[SetComponent("panel/controlplate/resource{0}/value", 6)]
		private ValueControl[] _cval;

		[SerializeField]
		[SetComponent("panel/controlplate/resource{0}/count", 6)]
		private ValueControl[] _ccnt;

		[SerializeField]
		[SetComponent("button/divscost", null)]
		private ValueControl _divscost;

		[SerializeField]
		[SetComponent("button/unitscost", null)]
		private ValueControl _unitscost;
	}
}
