/*
 * Shows one unit slot in a unit list. SetData stores a DivUnitData in the attached ExpanderData
 * and switches drag and drop from its lock flags. When the slot holds a unit, ISetData fills in
 * the portrait, HP, job, divine and equip icons. ISetData always ends in UpdateStatus, which tints
 * the portrait from the unit's standby value and the current _viewmode and shows the lock icon.
 * Drop, end-of-drag and double-click events are passed on to the owning UnitListHandler, so
 * _parent must be assigned for them to work.
 */
using CoreSystem;
using UnityEngine;
using FunctionSets;
using CoreSystem.Expander;
using UnityEngine.UI;
using TMPro;

public class UnitBlockHandler : CoreMonoBehaviour
{
   
    /// <summary>
    /// Owning list. Its menuMode decides the tint override in UpdateStatus, and it receives the
    /// forwarded input events.
    /// </summary>
    [SerializeField] UnitListHandler _parent;


    [SerializeField][SetComponent("panel")] GameObject _panel;

    [SerializeField][SetComponent("panel/Lock")] Image _Lock;

    [SerializeField][SetComponent("panel/image")] Image _image;
    [SerializeField][SetComponent("panel/hp")] ValueControl _hp;
    [SerializeField][SetComponent("panel/equips{0}", 3)] Image[] _equips;
    [SerializeField][SetAsset("EquipImageObjects")] EquipImageObject _equipsId;
    [SerializeField][SetComponent("panel/job")] Image _job;
    [SerializeField][SetAsset("JobImageObjects")] JobImageObject _jobs;
    [SerializeField][SetComponent("panel/divine{0}", 2)] Image[] _divine;
    [SerializeField][SetAsset("DivineImageObjects")] DivineImageObject _divines;
    [SerializeField][SetComponent("panel/mother")] Image _mother;
    [SerializeField][SetAsset("EvaluationImageObjects")] EvaluationImageObject _mothers;

    [SerializeField][SetComponent("this")] ExpanderData _exData;
    [SerializeField][SetComponent("this")] DrugExpander _DrugExpander;
    [SerializeField][SetComponent("this")] DropReciever _DropReciever;

    [SerializeField] int _lockCount;

    /// <summary>
    /// Picks the standby tint rules in UpdateStatus: 1, 2, or any other value for the default
    /// rules.
    /// </summary>
    [SerializeField] int _viewmode;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }


    /// <summary>
    /// Re-tints the portrait from the unit's standby value. Example for standby 2: mode 1 gives
    /// grey, mode 2 gives the darker tint, and the default rules also give the darker tint. A
    /// standby of 0 or below stays white in every mode.
    /// </summary>
    public void UpdateStatus()
    {
        if (!_exData.IsNull)
        {
            var unit = _exData.Get<DivUnitData>().unit;
            if(unit!=null)
            {
                int standby = unit.GetStandby();
                // The darker tint is quarter brightness and grey is half brightness; both keep
                // full alpha.
                var sr = new Color(0.25f, 0.25f, 0.25f, 1f);
                var grey = new Color(0.5f, 0.5f, 0.5f, 1f);
                switch (_viewmode)
                {
                    case 1:
                        // Mode 1 darkens standby 1 and greys everything from 2 up.
                        if (standby == 1)
                        {
                            _image.color = sr;
                        }
                        else if (standby == 2)
                        {
                            _image.color = grey;
                        }
                        else if (standby >= 3)
                        {
                            _image.color = grey;
                        }
                        else
                        {
                            _image.color = Color.white;
                        }
                        break;
                    case 2:
                        // Mode 2 leaves standby 1 white and only darkens from 2.
                        if (standby == 2)
                        {
                            _image.color = sr;
                        }
                        else if (standby >= 3)
                        {
                            _image.color = grey;
                        }
                        else
                        {
                            _image.color = Color.white;
                        }
                        break;
                    default:
                        // The default rules darken standby 1 and 2 alike.
                        if (standby == 1)
                        {
                            _image.color = sr;
                        }
                        else if (standby == 2)
                        {
                            _image.color = sr;
                        }
                        else if (standby >= 3)
                        {
                            _image.color = grey;
                        }
                        else
                        {
                            _image.color = Color.white;
                        }
                        break;
                }

                // In the division menu every portrait ends up white whatever its standby, because
                // this runs after the switch above.
                if (_parent!=null && _parent.menuMode == UnitListHandler.MenuMode.division)
                {
                    _image.color = Color.white;
                }

                // The lock icon depends only on standby, shown from 3 up, in every view mode
                // including the division menu.
                if (_Lock != null)
                {
                    _Lock.enabled = standby >= 3;
                }
            }
        }
    }


    /// <summary>
    /// Refills the slot from the data already stored, without changing the drag/drop flags or the
    /// panel visibility.
    /// </summary>
    public void UpdateData()
    {
        ISetData();
    }


    /// <summary>
    /// The data is stored and the drag/drop flags are applied even for an empty slot, so an empty
    /// slot can still receive drops when numLock allows it. numLock needs at least two entries.
    /// </summary>
    public void SetData(DivUnitData dv)
    {
        _exData.Data = dv;
        SetDrugDrop(dv.numLock);
        if (dv.unit!=null)
        {
            _exData.Data = dv;
            ISetData();
            _panel.SetActive(true);
        }
        else
        {
            _exData.Data = dv;
            _panel.SetActive(false);
        }
    }


    /// <summary>
    /// Null-checks the ExpanderData before clearing it; the panel is hidden either way.
    /// </summary>
    public void ClearData()
    {
        if(_exData != null)
        {
            _exData.Clear();
        }
        _panel.SetActive(false);
    }


    /// <summary>
    /// When the slot holds no data or no unit, only the tint refresh at the end runs.
    /// </summary>
    public void ISetData()
    {
        if (!_exData.IsNull)
        {
            var unit = _exData.Get<DivUnitData>().unit;
            if (unit!=null)
            {
                // Both placeholders take the unit's first image id.
                string str = "unitresource@bfs{0}:ic{0}".Params(unit.image1[0]);
                AssetLoad.UpdateImage(_image, str);
                _image.enabled = true;
                _hp.value1 = unit.hp.now;
                _hp.max1 = unit.hp.max;
                _job.sprite = _jobs.sprites[unit.unitDatas.job];

                // The second divine icon is hidden first. It is shown again only when the unit's
                // first divine entry is set and its second is not -1.
                _divine[0].gameObject.SetActive(unit.unitDatas.divine[0] != -1);
                _divine[1].gameObject.SetActive(false);
                if (unit.unitDatas.divine[0] != -1)
                {
                    _divine[0].sprite = _divines.sprites[unit.divine[0]];
                    if (unit.divine[1] != -1)
                    {
                        _divine[1].sprite = _divines.sprites[unit.divine[1]];
                    }
                    _divine[1].gameObject.SetActive(unit.divine[1] != -1);
                }

                // Example for the three equip slots, with equipID {2, -1, 99} and ten sprites:
                // slot 0 shows sprite 2, while slots 1 and 2 are hidden because -1 and
                // out-of-range ids are skipped.
                for (int i = 0; i<3;i++)
                {
                    int n = unit.unitDatas.equipID[i];
                    if (n != -1 && n < _equipsId.sprites.Length)
                    {
                        _equips[i].sprite = _equipsId.sprites[unit.unitDatas.equipID[i]];
                        // The icon is grey when that slot's equip index is -1 and white otherwise.
                        _equips[i].color = (unit.equips[i].index == -1) ? Color.gray : Color.white;
                        _equips[i].enabled = true;
                    }
                    else
                    {
                        _equips[i].enabled = false;
                    }
                }
            }

        }
        // Runs last so the tint is applied after the portrait has been assigned.
        UpdateStatus();
    }

    /// <summary>
    /// Entry 0 switches dragging and entry 1 switches dropping; components that are not present are
    /// skipped.
    /// </summary>
    public void SetDrugDrop(bool[] b)
    {
        if(_DrugExpander != null)
        {
            _DrugExpander.enabled = b[0];
        }

        if (_DropReciever != null)
        {
            _DropReciever.enabled = b[1];
        }

    }

    public void OnDrop(ButtonEventData e)
    {
        _parent.OnDrop(e);
    }

    public void OnEndDrug(ButtonEventData e)
    {
        // Re-tints the slot before the parent handles the end of the drag.
        UpdateStatus();
        _parent.OnEndDrug(e);
    }

    public void OnDoubleClick(ButtonEventData e)
    {
        _parent.OnDoubleClick(e);
    }
}
