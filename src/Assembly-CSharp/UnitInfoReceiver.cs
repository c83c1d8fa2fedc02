/*
 * Receiver that, on pointer enter, passes its DivUnitData to the linked info handler and shows it.
 * Update runs the base UpdateCheck every frame. CheckEqualsStack treats two entries as equal only
 * when both hold units with the same index.
 */
using DG.Tweening;
using CoreSystem;
using UnityEngine;
using UnityEngine.EventSystems;

public class UnitInfoReceiver : InfoReceiverBase
{
	void Awake()
	{
	}

	void Start()
	{
	}

	void Update()
	{
		UpdateCheck();
	}

	public override bool CheckEqualsStack(object stack, object data)
	{
		var value1 = (FunctionSets.DivUnitData)stack;
		var value2 = (FunctionSets.DivUnitData)data;
		var result = false;
		// A null entry, or one without a unit, never compares equal, even to another such entry.
		if(value1 != null && value2 != null) {
			if(value1.IsUnit && value2.IsUnit) {
				result = value1.unit.index == value2.unit.index;
			}
		}
		return result;
	}

	//--------------------------------------------------------------------------
	// 操作
	//--------------------------------------------------------------------------

	public override void OnPointerEnter(PointerEventData ev)
	{
		// Ignored when there is no data or the data holds no unit.
		if(_ExpanderData.Data != null && _ExpanderData.Get<FunctionSets.DivUnitData>().unit != null) {
			infoHandlerBase.SetData(_ExpanderData.Data);
			infoHandlerBase.OnShow();
		}
	}
}
