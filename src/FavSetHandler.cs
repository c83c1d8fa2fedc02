/*
 * Clicking toggles the favorite flag on the unit held in the attached expander data and sets the
 * check mark to match; the data must be a DivUnitData with a unit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using CoreSystem;
using CoreSystem.Expander;

public class FavSetHandler : CoreMonoBehaviour , IPointerClickHandler
{
    [SerializeField]
    GameObject _Check;

    [SerializeField]
    protected ExpanderData _ExpanderData;

    public object ExData { get { return _ExpanderData.Data; } }

    public void UpdateData()
    {
        var target = _ExpanderData.Get<FunctionSets.DivUnitData>();
        _Check.SetActive(target.unit.favorite);
    }

    public void OnPointerClick(PointerEventData ev)
    {
        var target = _ExpanderData.Get<FunctionSets.DivUnitData>();
        target.unit.favorite = !target.unit.favorite;
        UpdateData();
    }



}
