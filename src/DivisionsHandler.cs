/*
 * Renders one division block: a header with number, name, HP, costs, land mark, gauge, leader
 * name, portrait, tactic and target labels, plus six unit slots. DivisionsListHandler passes
 * SetData a list of six DivUnitData, one per slot, all sharing one division. So _data[0].division
 * stands for the whole division, while each entry feeds the matching DivisionUnitHandler. ISetData
 * redraws everything from that list; UpdateData reruns it, and so does each recovery event. Button
 * and drag events are forwarded to the parent list handler, and recovery clicks are raised through
 * the two serialized UnityEvents.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
using CoreSystem.Expander;

public class DivisionsHandler : CoreMonoBehaviour, IStatusHandler
{
    [SerializeField]
    DivisionsListHandler _parent;

    [SerializeField]
    [SetComponent("panel")]
    GameObject _Panel;

    [SerializeField]
    [SetComponent("panel/icon")]
    Image _icon;

    [SerializeField]
    [SetComponent("panel/unique")]
    ValueControl _unique;

    [SerializeField]
    [SetComponent("panel/status")]
    GameObject _status;

    [SerializeField]
    [SetComponent("panel/status/hp")]
    ValueControl _hp;

    [SerializeField]
    [SetComponent("panel/status/cost")]
    ValueControl _cost;

    /// <summary>
    /// ISetData reads _resource at three indices and _unit and _unitrecover at six, matching the
    /// counts given in these attributes.
    /// </summary>
    [SerializeField]
    [SetComponent("panel/status/pay/resource{0}", 3)]
    ValueControl[] _resource;

    [SerializeField]
    [SetComponent("panel/units/unit{0}", 6)]
    DivisionUnitHandler[] _unit;

    [SerializeField]
    [SetComponent("panel/info")]
    ButtonExpander _infobt;

    [SerializeField]
    [SetComponent("panel/details")]
    GameObject _details;

    [SerializeField]
    [SetComponent("panel/details/info")]
    ValueControl _info;

    [SerializeField]
    [SetComponent("panel/number")]
    ButtonExpander _number;

    [SerializeField]
    [SetComponent("panel/land")]
    Image _land;

    /// <summary>
    /// ISetData picks the land image with div.land as the index into _marks.sprites.
    /// </summary>
    [SerializeField]
    [SetAsset("LandImageObject")]
    LandImageObject _marks;

    /// <summary>
    /// _index names the same path as _number; ISetData writes the one-based division number into
    /// it.
    /// </summary>
    [SerializeField]
    [SetComponent("panel/number")]
    ValueControl _index;

    [SerializeField]
    [SetComponent("panel/divspanel")]
    GameObject _divspanel;

    [SerializeField]
    [SetComponent("panel/divspanel/delete")]
    ButtonExpander _divdelete;

    [SerializeField]
    [SetComponent("panel/divspanel/stor")]
    ButtonExpander _divstor;

    /// <summary>
    /// ISetData fills _storsdata with a DivUnitData that carries only the division's list index and
    /// the token divs, unlike the per-slot entries built by the list handler, whose token is
    /// divunit.
    /// </summary>
    [SerializeField]
    [SetComponent("this")]
    ExpanderData _storsdata;

    [SerializeField]
    [SetComponent("panel/recover")]
    ButtonExpander _recover;

    [SerializeField]
    [SetComponent("panel/units/unit{0}/recover", 6)]
    ButtonExpander[] _unitrecover;

    [SerializeField] 
    Image _image;
    
    [SerializeField] 
    Image _face;
    
    [SerializeField] 
    ValueControl _statusselect;
    
    [SerializeField] 
    ButtonExpander _targetselect;
    
    [SerializeField] 
    ButtonExpander _skillselect;
    
    [SerializeField] 
    ButtonExpander _detailselect;

    [SerializeField]
    TMPro.TextMeshProUGUI _targetselectt;
    [SerializeField]
    TMPro.TextMeshProUGUI _skillselectt;
    [SerializeField]
    Image _skillselecti;

    [SerializeField]
    [SetAsset("DivineImageObjects")]
    DivineImageObject _divines;

    [SerializeField]
    [SetAsset("JobImageObjects")]
    JobImageObject _jobImage;

    [SerializeField]
    ValueControl _production;

    [SerializeField]
    [SetComponent("panel/GaugeSp")]
    ValueControl _GaugeSp;
    [SerializeField]
    [SetComponent("panel/GaugeSp/Count")]
    ValueControl _GaugeSpCnt;

    /// <summary>
    /// Selects how ISetData tints unit slots: when true, only division.enable counts; when false,
    /// the division must also not be positioned.
    /// </summary>
    [SerializeField]
    bool _divisionEnable;

    [System.Serializable] public class OnUnitRecoveryEvent : UnityEngine.Events.UnityEvent<DataSet.UnitData> { }
    [System.Serializable] public class OnDivisionRecoveryEvent : UnityEngine.Events.UnityEvent<DataSet.DivisionData> { }

    [SerializeField] 
    OnUnitRecoveryEvent _OnUnitRecovery;
    [SerializeField] 
    OnDivisionRecoveryEvent _OnDivisionRecovery;

    /// <summary>
    /// Holds the six slot entries from the last SetData. ClearData sets it to null, and ISetData
    /// then draws nothing.
    /// </summary>
    List<FunctionSets.DivUnitData> _data;
    /// <summary>
    /// When true, portraits are looked up in the enemy unit list instead of the player list, and
    /// the flag is handed to each unit slot. It keeps its previous value when SetData gets only one
    /// argument.
    /// </summary>
    bool _faceside = false;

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
        ISetData();
    }

    public void SetData(params object[] obj)
    {
        // obj[0] must be the slot list, and obj[1], when present, must be a bool. The panel is
        // shown before drawing so that a block hidden by ClearData reappears.
        _data = (List<FunctionSets.DivUnitData>)obj[0];
        if (obj.Length > 1)
        {
            _faceside = (bool)obj[1];
        }
        _Panel.SetActive(true);
        

        ISetData();
    }

    public void ClearData()
    {
        _data = null;
        _Panel.SetActive(false);
    }

    void ISetData()
    {
        if (_data != null)
        {
            // Every entry carries the same division, so the first one supplies all header fields.
            var div = _data[0].division;  

            if (_index != null)
            {
                // num is the division's zero-based index in the player list and is shown
                // one-based, so 0 displays as 1.
                _index.value1 = _data[0].num + 1;
            }

            if (_unique != null)
            {
                if (CoreSystem.GameDatas.debugSwitch[1])
                {
                    // With debug switch 1 on, the name is replaced by index, unique, id and
                    // position; for example index 3, id d1 and position 5 give "3:<unique> d1/5".
                    _unique.text = "{0}:{1} {2}/{3}".Params(div.index, div.unique, div.id, div.position);
                }
                else
                {

                    _unique.text = div.unique;
                }
            }

            _hp.value1 = div.HP;
            _hp.max1 = div.MAXHP;

            if (_cost != null)
            {
                // The heal cost comes from the recovery service, while the three pay amounts below
                // come from the division service.
                _cost.value1 = FunctionSet.Instance.recovery.GetDivisionCost(div);
            }

            var res = FunctionSet.Instance.division.GetDivisionCost(div);
            
            for (int i = 0; i < 3; i++ )
            {
                if (_resource[i] != null)
                {
                    _resource[i].value1 = res[i];
                    
                }
            }
            
            if (_storsdata != null)
            {
                var divUnitData = new FunctionSets.DivUnitData();
                divUnitData.num = _data[0].num;
                divUnitData.token = "divs";
                _storsdata.Set(divUnitData);
            }

            if (_divstor != null)
            {
                _divstor.buttonIndex = _data[0].num;
                // Store is enabled only for a division that has a leader and is not
                // position-enabled; the drag component is switched on under the same condition.
                _divstor.SetInteractable(!div.IsPositionEnable & div.IsLeader,true,true);
                _divstor.GetComponent<DrugExpander>().enabled = !div.IsPositionEnable & div.IsLeader;
            }

            if (_divdelete != null)
            {
                _divdelete.buttonIndex = _data[0].num;
                _divdelete.SetInteractable(!div.IsPositionEnable && div.IsLeader, true, true);
            }

            if (_land != null)
            {
                _land.sprite = _marks.sprites[div.land];
            }

            if (_GaugeSp != null)
            {
                // At force 600 the bar is set to 0 of 0. Otherwise it shows force modulo 100 out
                // of 100, so force 250 fills 50 of 100.
                if (div.force == 600)
                {
                    _GaugeSp.value1 = 0;
                    _GaugeSp.max1 = 0;
                }
                else
                {
                    _GaugeSp.value1 = div.force%100;
                    _GaugeSp.max1 = 100;
                }

            }
            if (_GaugeSpCnt != null)
            {
                // The counter shows whole hundreds of force against a maximum of 6, so 250 shows 2
                // and 600 shows 6.
                _GaugeSpCnt.value1 = div.force / 100;
                _GaugeSpCnt.max1 = 6;
            }


            if (_statusselect != null)
            {
                string name = "";
                
                // Only a division with a leader shows a name, taken from the leader unit's first
                // administration entry when that entry is set; otherwise the label is blank.
                if (div.IsLeader)
                {
                    var unit = div.GetLeaderUnit();
                    if (unit.unitDatas.administration[0] != null)
                        name = unit.unitDatas.administration[0].name;
                }

                _statusselect.text = name;
            }


            if (_image != null)
            {
                // assistUnitPosition[0] is a slot number, and div.divs maps it to a unit index,
                // which is then searched in the enemy or player list according to _faceside. The
                // same lookup feeds _face below, with the ic resource here and the bc resource
                // there.
                if (div.assistUnitPosition[0] != -1)
                {
                    int index = div.divs[div.assistUnitPosition[0]];

                    DataSet.UnitData unit = (_faceside ? UserDataSet.Save.unitData.enemy : UserDataSet.Save.unitData.player).Find(a => a.index == index);

                    _image.sprite = AssetLoad.Load<Sprite>("unitresource@bfs{0}:ic{0}".Params(unit.unitDatas.image1[0]));
                    _image.enabled=true;
                } else {
                    _image.enabled = false;
                }
            }

            if (_face != null)
            {
                if (div.assistUnitPosition[0] != -1)
                {
                    int index = div.divs[div.assistUnitPosition[0]];

                    DataSet.UnitData unit = (_faceside ? UserDataSet.Save.unitData.enemy : UserDataSet.Save.unitData.player).Find(a => a.index == index);

                    _face.sprite = AssetLoad.Load<Sprite>("unitresource@bfs{0}:bc{0}".Params(unit.unitDatas.image1[0]));
                    _face.enabled = true;
                }
                else
                {
                    _face.enabled = false;
                }
            }

            if (_detailselect != null)
            {
                _detailselect.buttonIndex = div.index;
            }

            if (_skillselect != null)
            {
                _skillselect.buttonIndex = div.index;
                // A tactic is shown when its user is zero or more and its id is found in
                // tacticsDataSet. If the id is not found, the label and icon keep what the
                // previous draw left.
                if (div.tactics != null && div.tactics.user>=0)
                {
                    var tactics = UserDataSet.tacticsDataSet.Find(a => a.id == div.tactics.id);
                    if(tactics != null)
                    {
                        _skillselect.MLabelTarget.text = "Lv{0} {1}".Params(tactics.USELEVEL, tactics.name);
                        _skillselect.IconTarget.sprite = _jobImage.sprites[tactics.icon];
                        _skillselect.IconTarget.enabled = true;
                    }
                }
                else
                {
                    _skillselect.MLabelTarget.text = "";
                    _skillselect.IconTarget.enabled = false;
                }
            }

            if(_skillselectt != null)
            {
                // This text-only variant is cleared first, so a missing tactic or a failed lookup
                // leaves it blank.
                _skillselectt.text = "";
                _skillselecti.enabled = false;
                if (div.tactics != null && div.tactics.user >= 0)
                {
                    var tactics = UserDataSet.tacticsDataSet.Find(a => a.id == div.tactics.id);
                    if (tactics != null)
                    {
                        _skillselectt.text = "Lv{0} {1}".Params(tactics.USELEVEL, tactics.name);
                        _skillselecti.sprite = _jobImage.sprites[tactics.icon];
                        _skillselecti.enabled = true;
                    }
                }
            }

            for (int i = 0; i < 6; i++)
            {
                // Each slot gets its own entry, so _data must hold at least six entries.
                _unit[i].SetData(_data[i], _faceside);
                if (_divisionEnable)
                {
                    _unit[i].SetColor(_data[i].division.enable);
                }else
                {
                    _unit[i].SetColor(!_data[i].division.IsPosition & _data[i].division.enable);
                }

                if (_unitrecover[i] != null)
                {
                    // A slot's recover button is enabled only when the slot holds a unit whose
                    // current HP is below its max; an empty slot leaves it disabled.
                    bool f = _data[i].unit == null ? false : _data[i].unit.hp.now< _data[i].unit.hp.max;
                    _unitrecover[i].SetInteractableText(f);
                }
            }


            if (_recover != null)
            {
                // Division recovery is enabled while the division's total HP is below MAXHP.
                bool f = div == null ? false : div.HP < div.MAXHP;
                _recover.SetInteractableText(f);
            }

            // lf is true when a leader slot is set, meaning leader is not -1. It gates the info
            // button, the status group and the target selector.
            bool lf = div.leader == -1 ? false : true;

            if(_infobt != null) { _infobt.SetInteractableAll(lf); }

            if (_status != null)
            {
                _status.SetActive(lf);
            }
                

            if(_production!=null)
            {
                _production.value1 = FunctionSet.Instance.domestic.GetDivisionPproduction(div);
            }


            if (_targetselect != null)
            {
                // A division whose id contains the letter e gets a blank, disabled target
                // selector. Others show the target name indexed by div.target, but only when a
                // leader exists.
                if(div.id.Contains("e")){
                    _targetselect.MLabelTarget.text = "";
                    _targetselect.SetInteractableText(false);
                }else
                {
                    if (lf)
                    {
                        _targetselect.buttonIndex = div.index;
                        _targetselect.MLabelTarget.text = DataSetDef.STR_DIVISIONDATA_TARGET_STR[div.target];
                    }
                    else
                    {
                        _targetselect.MLabelTarget.text = "";
                    }
                    _targetselect.SetInteractableText(lf);
                }                
            }

            if (_targetselectt != null)
            {
                _targetselectt.text = "";
                // Mirrors the selector without interaction: the text stays blank unless the id
                // lacks e and a leader exists.
                if(!div.id.Contains("e"))
                {                
                    if (lf)
                    {
                        _targetselectt.text = DataSetDef.STR_DIVISIONDATA_TARGET_STR[div.target];
                    }
                }                
            }
            
        }
    }



    /// <summary>
    /// Called by DivisionsListHandler.SetMenuMode. It shows or hides the heal cost, the division
    /// recover button and each slot's cost view together, and does nothing when _cost is not set.
    /// </summary>
    public void SetViewCost(bool b)
    {
        if(_cost!=null){
            _cost.gameObject.SetActive(b);
            _recover.gameObject.SetActive(b);

            for (int i = 0; i < 6; i++)
            {
                _unit[i].SetViewCost(b);
                _recover.gameObject.SetActive(b);
            }
            _recover.gameObject.SetActive(b);
        }
    }

    /// <summary>
    /// Drag, click, leader, store and restore events go to the parent list, which raises its own
    /// events and, for some of them, redraws every block.
    /// </summary>
    public void OnDrop(ButtonEventData e)
    {
        _parent.OnDrop(e);
    }

    public void OnEndDrug(ButtonEventData e)
    {
        Debug.Log(StringExtensions.Red("OnEndDrup"));
        _parent.OnEndDrug(e);
    }

    public void OnDoubleClick(ButtonEventData e)
    {
        _parent.OnDoubleClick(e);
    }

    public void OnSetLeader(ButtonEventData e)
    {
        _parent.OnSetLeader(e);
    }

    public void OnStor(ButtonEventData e)
    {
        _parent.OnStor(e);
    }
    public void OnRestor(ButtonEventData e)
    {
        _parent.OnRestor(e);
    }

    public void SetDrug(bool b)
    {
        // Needs SetData first, since it reads _data[0]. When b is true, dragging is enabled on
        // every slot unless the division is position-enabled; when b is false, it is disabled on
        // every slot.
        if (_data[0].division.IsPositionEnable & b)
        {
            for (int i = 0; i < _unit.Length; i++)
            {
                _unit[i].SetDrugDrop(false);
            }
        }
        else
        {
            for (int i = 0; i < _unit.Length; i++)
            {
                _unit[i].SetDrugDrop(b);
            }
        }
    }

    public void SetMode(bool b = false)
    {

    }

    public void OnClearDivision(ButtonEventData e)
    {
        _parent.OnClearDivision(e);
    }

    public void OnSetSkill(ButtonEventData e)
    {
        _parent.OnSetSkill(e);
    }

    public void OnUnitRecovery(ButtonEventData e)
    {
        // The slot's DivUnitData comes from the event's first expander data. The event is raised
        // before ISetData so the redraw shows the changed HP and button states.
        var data = e.expanderData[0].Get <FunctionSets.DivUnitData>();
        _OnUnitRecovery.Invoke(data.unit);
        ISetData();
    }
    public void OnDivisionRecovery(ButtonEventData e)
    {
        // Raises the event with this block's division, then redraws.
        _OnDivisionRecovery.Invoke(_data[0].division);
        ISetData();
    }
}
