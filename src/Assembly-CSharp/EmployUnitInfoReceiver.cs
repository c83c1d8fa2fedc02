/*
 * Keeps an info stack that is checked every frame. Two entries count as the same only when both
 * are DivUnitData holding units with an equal unit index; anything else compares unequal.
 */
using CoreSystem;
using FunctionSets;
using DataSet;
using UnityEngine;
using UnityEngine.UI;

public class EmployUnitInfoReceiver : CoreSystem.InfoReceiverBase
{

	private void Awake()
	{
		this.NotClear = false;
	}

	private void Start()
	{
	}

	private void Update()
	{
		this.UpdateCheck();
	}

	public override bool CheckEqualsStack(object stack, object data)
	{
		DivUnitData cs = (DivUnitData)stack;
		DivUnitData ds = (DivUnitData)data;
		bool result = false;
		if (cs != null && ds != null && cs.IsUnit && ds.IsUnit)
		{
			result = (cs.unit.index == ds.unit.index);
		}
		return result;
	}
}
