/*
 * Shows the player's divisions six at a time through six DivisionsHandler blocks, along with a
 * count of divisions that have a leader. ISetData reads the save data, builds a list of six
 * per-slot entries for each block, hands it to that block and then applies the drag setting.
 * Blocks forward their events here, and this class raises the matching serialized event before
 * redrawing, so listeners change the data first. The slider, when present, sets the first division
 * shown and triggers redraws.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;
using CoreSystem;
using CoreSystem.Expander;

public class DivisionsListHandler : CoreMonoBehaviour, IStatusHandler, IValuePagesSlider2Control
{
    public enum MenuMode
    {
        opration,
        healcost,
        division,
    }

    [SerializeField]
    MenuMode _menuMode;
    /// <summary>
    /// Assigning menuMode goes through SetMenuMode so the cost views change with it.
    /// </summary>
    public MenuMode menuMode{ get { return _menuMode; } set { SetMenuMode(value); } }

    [SerializeField]
    [SetComponent("divinfo/divblock{0}", 6)]
    DivisionsHandler[] _divs;

    [SerializeField]
    [SetComponent("divinfo/pages")]
    ValueControl _pages;

    int _page = 0;

    [SerializeField]
    protected ExpanderButtonEvent _OnSelect;

    [SerializeField]
    [SetComponent("divinfo/Count")]
    ValueControl _count;

    [SerializeField]
    ExpanderButtonEvent _OnDrop;
    [SerializeField]
    ExpanderButtonEvent _OnEndDrug;
    [SerializeField]
    ExpanderButtonEvent _OnDoubleClick;
    [SerializeField]
    ExpanderButtonEvent _OnSetLeader;
    [SerializeField]
    ExpanderButtonEvent _OnStor;
    [SerializeField]
    ExpanderButtonEvent _OnRestor;
    [SerializeField]
    ExpanderButtonEvent _OnClearDivision;
    [SerializeField]
    ExpanderButtonEvent _OnSetSkill;

    [SerializeField]
    UnitInfoHandler _UnitInfoHandler;

    /// <summary>
    /// Passed to every block's SetDrug after each rebuild.
    /// </summary>
    [SerializeField]
    bool drugEnable;

    [SerializeField]
    ValuePagesSlider2Control _slider;


    List<DataSet.DivisionData> _datas {
        get{
            return UserDataSet.Save.divisions.player;
        }
    }

    private void Awake()
    {
        // Registering with the slider lets it call OnPageSlider, which redraws.
        if(_slider != null){ _slider.SetEvent(this); }
	}

    private void Start()
    {
        
	}

    private void Update()
    {
        
	}

    /// <summary>
    /// Redraws each block from the entries it already holds, without rebuilding them from save
    /// data.
    /// </summary>
    public void UpdateStatus()
    {
        for (int i = 0; i < 6; i++)
        {
            _divs[i].UpdateData();
        }
        Debug.Log("UpdateStatus = " + _divs.Length);
    }

    public void UpdateData()
    {
        ISetData();
    }


    public void SetData(params object[] obj)
    {

        ISetData();
    }

    public void ClearData()
    {
        
    }

    void ISetData()
    {
        int id = 0;
        if (_slider != null)
        {
            // The slider receives the division count and a page size of 6, and its page value is
            // then used as the index of the first division shown.
            _slider.SetMax(UserDataSet.Save.divisions.player.Count, 6);
            id = _slider.page;
        }


        // Block i shows division page+i, so a page value of 2 fills the blocks with divisions 2
        // through 7; the player list must hold that many.
        for (int i = 0,p=id;i<6;i++,p++)
        {
            var b = new List<FunctionSets.DivUnitData>();

            var div = UserDataSet.Save.divisions.player[p];

            for(int n=0; n < 6; n++)
            {
                var c = new FunctionSets.DivUnitData();
                c.division = div;
                // A slot value of -1 means empty and yields a null unit; any other value is a unit
                // index looked up among the player's units.
                c.unit = div.divs[n] != -1 ?  UserDataSet.Save.unitData.GetPlayer(div.divs[n]) : null;
                c.num = p;
                c.pos = n;
                // Only the entry whose slot equals div.leader is flagged, so with leader 2 only
                // entry 2 is the leader.
                c.leader = (div.leader == n);
                c.token = "divunit";

                b.Add(c);
            }
            _divs[i].SetData(b);
            _divs[i].SetDrug(drugEnable);

        }


        if (_count != null)
        {
            _count.value1 = GetEnableDivision();
        }
    }


    /// <summary>
    /// Counts the player divisions that have a leader; for example, 3 of 8 gives 3.
    /// </summary>
    public int GetEnableDivision()
    {
        int r = 0;
        for (int i=0; i < UserDataSet.Save.divisions.player.Count; i++)
        {
            if (UserDataSet.Save.divisions.player[i].IsLeader)
            {
                r++;
            }
        }
        return r;
    }

    public void SetMenuMode(MenuMode m)
    {
        _menuMode = m;
        // Only healcost shows heal costs; opration and division both hide them.
        switch (_menuMode)
        {
            case MenuMode.opration:
                for (int i = 0; i < 6; i++) { _divs[i].SetViewCost(false); };                
                break;
            case MenuMode.healcost:
                for (int i = 0; i < 6; i++) { _divs[i].SetViewCost(true); };
                break;
            case MenuMode.division:
                for (int i = 0; i < 6; i++) { _divs[i].SetViewCost(false); };
                break;
            default:
                break;
        }
    }

    public void OnDrop(ButtonEventData e)
    {
        _OnDrop.Invoke(e);
    }
    public void OnEndDrug(ButtonEventData e)
    {
        _OnEndDrug.Invoke(e);
    }
    public void OnDoubleClick(ButtonEventData e)
    {
        _OnDoubleClick.Invoke(e);
    }

    /// <summary>
    /// A leader change only redraws the existing blocks, while store, restore, clear and skill
    /// changes rebuild the entries from save data.
    /// </summary>
    public void OnSetLeader(ButtonEventData e)
    {
        _OnSetLeader.Invoke(e);
        UpdateStatus();
    }
    public void OnStor(ButtonEventData e)
    {
        _OnStor.Invoke(e);
        UpdateData();
    }

    public void OnRestor(ButtonEventData e)
    {
        _OnRestor.Invoke(e);
        UpdateData();
    }

    public void OnClearDivision(ButtonEventData e)
    {
        _OnClearDivision.Invoke(e);
        UpdateData();
    }

    public void OnSetSkill(ButtonEventData e)
    {
        _OnSetSkill.Invoke(e);
        UpdateData();
    }
    

    public void OnPageAdd(ButtonEventData e)
    {
        // _page cycles through 0 to 4 and wraps. SetData does not read its arguments, so the
        // redraw follows the slider position.
        _page++;
        _page = _page > 4 ? 0 : _page;
        SetData(_page,null);
    }

    public void OnPageSub(ButtonEventData e)
    {
        _page--;
        _page = _page < 0 ? 4 : _page;
        SetData(_page, null);
    }

    public void OnPageSlider(float f)
    {
        UpdateData();
    }
    
}
