/*
 * Drives the unit list's filter and sort panel. Every setting lives in the static
 * UnitListHandler.switchs, so the values are shared with the list and outlast this panel being
 * closed. Each button handler follows the same order: change the switch, refresh that button group
 * through its matching Update method, then call _parent.UpdateData(true). SetMenu refreshes every
 * group at once. The _fil buttons on the list screen mirror which filters are active: index 0
 * search, 1 job, 2 type, 3 divine, 4 mother, 5 equip, and 6 shows the division choice as text.
 */
using CoreSystem;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;


using CoreSystem.Expander;
using UnityEngine.EventSystems;


public class UnitListFilterHandler : CoreMonoBehaviour
{
    

    /// <summary>
    /// Owning list, told to refresh after every change.
    /// </summary>
    [SerializeField] UnitListHandler _parent;

    [SerializeField][SetComponent("panel/searchs/search{0}", 4)] ButtonExpander[] _search;
    [SerializeField][SetComponent("panel/searchs/InputField")] InputField _InputField;


    [SerializeField][SetComponent("panel/jobs/job{0}", 7)] ButtonExpander[] _job;
    [SerializeField][SetComponent("panel/jobs/reset")] ButtonExpander _jobreset;
    [SerializeField][SetComponent("panel/types/type{0}", 13)] ButtonExpander[] _type;
    [SerializeField][SetComponent("panel/types/reset")] ButtonExpander _typereset;


    [SerializeField][SetComponent("panel/divines/divine{0}", 6)] ButtonExpander[] _divine;
    [SerializeField][SetComponent("panel/divines/reset")] ButtonExpander _divinereset;
    [SerializeField][SetComponent("panel/mothers/mother{0}", 14)] ButtonExpander[] _mother;
    [SerializeField][SetComponent("panel/mothers/reset")] ButtonExpander _motherreset;
    [SerializeField][SetComponent("panel/equips/equip{0}", 14)] ButtonExpander[] _equip;
    [SerializeField][SetComponent("panel/equips/reset")] ButtonExpander _equipreset;
    [SerializeField][SetComponent("panel/sorts/updown")] ButtonExpander _sortupdown;
    [SerializeField][SetComponent("panel/sorts/sort{0}", 6)] ButtonExpander[] _sort;

    /// <summary>
    /// Category buttons on the unit list screen, whose sprites follow the job switches.
    /// </summary>
    [SerializeField][SetComponent("./UnitListCanvas/buttonplate/subpanel/Cate{0}", 7)] ButtonExpander[] _Cate;
    [SerializeField][SetComponent("./UnitListCanvas/unitlist/listbuton/fil{0}", 7)] ButtonExpander[] _fil;
    /// <summary>
    /// Filled in the inspector; null entries are skipped when refreshed.
    /// </summary>
    [SerializeField] ButtonExpander[] _employ;
    [SerializeField] ButtonExpander[] _compti;

    [SerializeField][SetComponent("panel/divs/div{0}", 3)] ButtonExpander[] _divs;


    /// <summary>
    /// Labels the 13 type buttons with localized text keyed by the type names, restores the search
    /// text, and syncs the category buttons with the job switches. The type loop needs at least 13
    /// entries in both _type and the names.
    /// </summary>
    void Start()
    {
        var names = DataSetDef.STR_UNITDATASET_TYPE;
        for (int i = 0; i < 13; i++)
        {
            _type[i].MLabelTarget.text = TextResource.Get("scene_division", names[i], false);
        }

        _InputField.text = UnitListHandler.switchs.search;

        OnSetJobOptUpdate(IsSetEnabled2(UnitListHandler.switchs.jobs));
    }

    void Update()
    {

    }

    /// <summary>
    /// Refreshes every button group from the current switches without changing any switch or
    /// telling the parent.
    /// </summary>
    public void SetMenu()
    {
        OnSetSearchUpdate();
        OnSetJobUpdate();
        OnSetTypeUpdate();
        OnSetDivineUpdate();
        OnSetMotherUpdate();
        OnSetEquipUpdate();
        OnSetSortUpdate();
        OnSetDivsUpdate();
        OnSetCompatiUpdate();
        OnSetEmployUpdate();
    }

    /// <summary>
    /// True only when every entry is on. An empty array also gives true, because 0 equals its
    /// length.
    /// </summary>
    public bool IsSetEnabled(bool[] bs)
    {
        int num = 0;
        for (int i = 0; i < bs.Length; i++)
        {
            if (bs[i] == true)
            {
                num++;
            }
        }
        return (num == bs.Length);
    }
    /// <summary>
    /// Same test as IsSetEnabled(bool[]).
    /// </summary>
    public bool IsSetEnabled3(bool[] bs)
    {
        int num = 0;
        for (int i = 0; i < bs.Length; i++)
        {
            if (bs[i] == true)
            {
                num++;
            }
        }
        return  (num == bs.Length);
    }

    /// <summary>
    /// True only when exactly one entry is on and it sits at index n. Example: {false, true, false}
    /// gives true with n 1 and false with n 0.
    /// </summary>
    public bool IsSetEnabled(bool[] bs,int n)
    {
        List<int> a = new();
        for(int i = 0; i<bs.Length; i++)
        {
            if (bs[i]) a.Add(i);
        }
        return (a.Count == 1 && a[0] == n);
    }

    /// <summary>
    /// Index of the only entry that is on, or -1 when none or several are on. Example: {false,
    /// true, false} gives 1, and {true, true} gives -1.
    /// </summary>
    public int IsSetEnabled2(bool[] bs)
    {
        List<int> a = new();
        for (int i = 0; i < bs.Length; i++)
        {
            if (bs[i]) a.Add(i);
        }


        if (a.Count != 1)
        {
            return -1;
        }
        return a[0];
    }

    /// <summary>
    /// Label for a group's reset button: the first string while any entry is off, the second once
    /// all are on.
    /// </summary>
    public string IsSetEnabledName(bool[] bs)
    {
        if(IsSetEnabled(bs) == false)
        {
            return "解除";
        }
        else
        {
            return "一括";
        }
    }

    /// <summary>
    /// Resets all switches, then clears the input box, because SetMenu does not rewrite the box
    /// text.
    /// </summary>
    public void OnSetResetSet(ButtonEventData e)
    {
        UnitListHandler.switchs.Reset();
        _InputField.text = "";
        SetMenu();
        OnSetDivsUpdate();
        _parent.UpdateData(true);
    }

    public void OnSetDivsSet(ButtonEventData e)
    {
        // buttonIndex is stored directly, so the division buttons must use indexes 0 to 2.
        UnitListHandler.switchs.divs = e.buttonIndex;
        OnSetDivsUpdate();
        _parent.UpdateData(true);
    }

    /// <summary>
    /// The current choice's button is made non-interactable, which marks it as selected.
    /// switchs.divs indexes a three-entry label array, so it must stay between 0 and 2.
    /// </summary>
    public void OnSetDivsUpdate()
    {
        for (int i=0;i< _divs.Length; i++)
        {
            _divs[i].interactable = (UnitListHandler.switchs.divs != i);
        }
        string[] strs = new string[] { "全","済","未" };
        _fil[6].MLabelTarget.text = strs[UnitListHandler.switchs.divs];
    }

    /// <summary>
    /// Cycles 0, 1, 2 and back to 0 from a single button.
    /// </summary>
    public void OnSetDivsSetOpt(ButtonEventData e)
    {
        int n = UnitListHandler.switchs.divs;
        n++;
        if(n >= 3)
        {
            n = 0;
        }
        UnitListHandler.switchs.divs = n;
        OnSetDivsUpdate();
        _parent.UpdateData(true);
    }




    /// <summary>
    /// Clears the text and the switch together so the box and the filter agree.
    /// </summary>
    public void OnSetSearchReset(ButtonEventData e)
    {
        _InputField.text = "";
        UnitListHandler.switchs.search = "";
        OnSetSearchUpdate();
        _parent.UpdateData(true);
    }

    /// <summary>
    /// Chooses which search option applies; the search text itself is set by OnSetSearch.
    /// </summary>
    public void OnSetSearchSet(ButtonEventData e)
    {
        UnitListHandler.switchs.searchs = e.buttonIndex;
        OnSetSearchUpdate();
        _parent.UpdateData(true);
    }

    /// <summary>
    /// Stores the typed string as is, and every call tells the parent to refresh.
    /// </summary>
    public void OnSetSearch(string s)
    {
        UnitListHandler.switchs.search = s;
        OnSetSearchUpdate();
        _parent.UpdateData(true);
    }

    public void OnSetSearchUpdate()
    {
        for (int i = 0; i < _search.Length; i++)
        {
            _search[i].interactable = (UnitListHandler.switchs.searchs != i);
        }
        // _fil[0] is highlighted only while the search text is non-empty.
        _fil[0].SetInteractableText(!UnitListHandler.switchs.search.IsEmpty());
    }

    //job
    public void OnSetJobSet(ButtonEventData e)
    {
        // All-on/all-off toggle: when every job is on, all are turned off; otherwise all are
        // turned on. Example: {true, false} becomes {true, true}, and {true, true} becomes {false,
        // false}. Every category button is also made clickable again.
        bool b = IsSetEnabled(UnitListHandler.switchs.jobs);
        for(int i = 0; i < UnitListHandler.switchs.jobs.Length; i++)
        {
            UnitListHandler.switchs.jobs[i] = ((b) ? false : true);
        }

        for (int i = 0; i < _Cate.Length; i++)
        {
            _Cate[i].interactable = true;
        }


        OnSetJobUpdate();
        _parent.UpdateData(true);
    }

    /// <summary>
    /// Turns every job on, unlike OnSetJobSet, which can turn them all off.
    /// </summary>
    public void OnSetJobReset(ButtonEventData e)
    {
        for (int i = 0; i < UnitListHandler.switchs.jobs.Length; i++)
        {
            UnitListHandler.switchs.jobs[i] = true;
        }
        OnSetJobUpdate();
        _parent.UpdateData(true);
    }

    public void OnSetJob(ButtonEventData e)
    {
        // Flips one job, chosen by the button's buttonIndex.
        UnitListHandler.switchs.jobs[e.buttonIndex] = !UnitListHandler.switchs.jobs[e.buttonIndex];
        OnSetJobUpdate();
        _parent.UpdateData(true);
    }

    /// <summary>
    /// Leaves only the pressed job on.
    /// </summary>
    public void OnSetJobOpt(ButtonEventData e)
    {
        for (int i = 0; i < UnitListHandler.switchs.jobs.Length; i++)
        {
            UnitListHandler.switchs.jobs[i] = (i == e.buttonIndex);
        }
        OnSetJobUpdate();
        _parent.UpdateData(true);
    }

    /// <summary>
    /// Each category button takes its sprite state from the job at the same index, so jobs needs at
    /// least as many entries as _Cate.
    /// </summary>
    public void OnSetJobOptUpdate(int n)
    {
        for (int i = 0;i<_Cate.Length;i++)
        {
            _Cate[i].SetSwapSpriteDisble(UnitListHandler.switchs.jobs[i]);
        }
    }

    public void OnSetJobUpdate()
    {
        for (int i = 0; i < _job.Length; i++)
        {
            // The disabled sprite shows while the job is off.
            _job[i].SetSwapSpriteDisble(!UnitListHandler.switchs.jobs[i]);
            _job[i].SetInteractableIconText(UnitListHandler.switchs.jobs[i]);
        }
        _jobreset.MLabelTarget.text = IsSetEnabledName(UnitListHandler.switchs.jobs);
        // _fil[1] lights up while any job is filtered out.
        _fil[1].SetInteractableText(!IsSetEnabled(UnitListHandler.switchs.jobs));

        OnSetJobOptUpdate(IsSetEnabled2(UnitListHandler.switchs.jobs));
    }
    
    

    /// <summary>
    /// Same all-on/all-off toggle as for jobs, applied to types.
    /// </summary>
    public void OnSeTypeSet(ButtonEventData e)
    {
        bool b = IsSetEnabled(UnitListHandler.switchs.types);
        for (int i = 0; i < UnitListHandler.switchs.types.Length; i++)
        {
            UnitListHandler.switchs.types[i] = ((b) ? false : true);
        }
        OnSetTypeUpdate();
        _parent.UpdateData(true);
    }

    public void OnSeTypeReset(ButtonEventData e)
    {
        for (int i = 0; i < UnitListHandler.switchs.types.Length; i++)
        {
            UnitListHandler.switchs.types[i] = true;
        }
        OnSetTypeUpdate();
        _parent.UpdateData(true);
    }

    public void OnSetType(ButtonEventData e)
    {
        // Flips one type, chosen by the button's buttonIndex.
        UnitListHandler.switchs.types[e.buttonIndex] = !UnitListHandler.switchs.types[e.buttonIndex];
        OnSetTypeUpdate();
        _parent.UpdateData(true);
    }

    public void OnSetTypeUpdate()
    {
        for (int i = 0; i < _type.Length; i++)
        {
            _type[i].SetSwapSpriteDisble(!UnitListHandler.switchs.types[i]);
            _type[i].SetInteractableIconText(UnitListHandler.switchs.types[i]);
        }
        _typereset.MLabelTarget.text = IsSetEnabledName(UnitListHandler.switchs.types);
        // _fil[2] lights up while any type is off.
        _fil[2].SetInteractableText(!IsSetEnabled(UnitListHandler.switchs.types));
    }

    /// <summary>
    /// All-on/all-off toggle for divines.
    /// </summary>
    public void OnSeDivineSet(ButtonEventData e)
    {
        bool b = IsSetEnabled(UnitListHandler.switchs.divines);
        for (int i = 0; i < UnitListHandler.switchs.divines.Length; i++)
        {
            UnitListHandler.switchs.divines[i] = ((b) ? false : true);
        }
        OnSetDivineUpdate();
        _parent.UpdateData(true);
    }

    public void OnSeDivineReset(ButtonEventData e)
    {
        for (int i = 0; i < UnitListHandler.switchs.divines.Length; i++)
        {
            UnitListHandler.switchs.divines[i] = true;
        }
        OnSetDivineUpdate();
        _parent.UpdateData(true);
    }

    public void OnSetDivine(ButtonEventData e)
    {
        UnitListHandler.switchs.divines[e.buttonIndex] = !UnitListHandler.switchs.divines[e.buttonIndex];
        OnSetDivineUpdate();
        _parent.UpdateData(true);
    }

    public void OnSetDivineUpdate()
    {
        for (int i = 0; i < _divine.Length; i++)
        {
            _divine[i].SetSwapSpriteDisble(!UnitListHandler.switchs.divines[i]);
            _divine[i].SetInteractableIconText(UnitListHandler.switchs.divines[i]);
        }
        _divinereset.MLabelTarget.text = IsSetEnabledName(UnitListHandler.switchs.divines);
        // _fil[3] lights up while any divine is off.
        _fil[3].SetInteractableText(!IsSetEnabled(UnitListHandler.switchs.divines));
    }

    /// <summary>
    /// All-on/all-off toggle for the mother switches.
    /// </summary>
    public void OnSetMotherSet(ButtonEventData e)
    {
        bool b = IsSetEnabled(UnitListHandler.switchs.mothers);
        for (int i = 0; i < UnitListHandler.switchs.mothers.Length; i++)
        {
            UnitListHandler.switchs.mothers[i] = ((b) ? false : true);
        }
        OnSetMotherUpdate();
        _parent.UpdateData(true);
    }

    public void OnSetMotherReset(ButtonEventData e)
    {
        for (int i = 0; i < UnitListHandler.switchs.mothers.Length; i++)
        {
            UnitListHandler.switchs.mothers[i] = true;
        }
        OnSetMotherUpdate();
        _parent.UpdateData(true);
    }

    public void OnSetMother(ButtonEventData e)
    {
        UnitListHandler.switchs.mothers[e.buttonIndex] = !UnitListHandler.switchs.mothers[e.buttonIndex];
        OnSetMotherUpdate();
        _parent.UpdateData(true);
    }

    /// <summary>
    /// Only the first 13 mother buttons are refreshed, each against the enabled heroine entry at
    /// the same index. A null entry, or one whose spawns are not open, leaves its button inactive
    /// with no icon. An open entry gets its face icon loaded and reflects its switch.
    /// </summary>
    public void OnSetMotherUpdate()
    {
        var datas = UserDataSet.Save.heroineData.GetHeroineEnableIndex();
        for (int i = 0; i < 13; i++)
        {
            // buttonIndex is reset to the slot position so clicks address the matching switch
            // entry.
            _mother[i].buttonIndex = i;
            if (datas[i] != null)
            {
                if (datas[i].spawns.open)
                {
                    // The icon is loaded from the heroine's iconImage inside the face chip sprite
                    // resource.
                    _mother[i].IconTarget.sprite = AssetLoad.Resource<Sprite>(("chip_face_mam_L:" + datas[i].iconImage));
                    _mother[i].SetSwapSpriteDisble(!UnitListHandler.switchs.mothers[i]);
                    _mother[i].SetInteractableIconText(UnitListHandler.switchs.mothers[i]);
                    _mother[i].interactable = true;
                    _mother[i].IconTarget.enabled = true;
                }
                else
                {
                    _mother[i].interactable = false;
                    _mother[i].IconTarget.enabled = false;
                }
            }
            else
            {
                _mother[i].interactable = false;
                _mother[i].IconTarget.enabled = false;
            }
        }
        _motherreset.MLabelTarget.text = IsSetEnabledName(UnitListHandler.switchs.mothers);
        // _fil[4] lights up while any mother switch is off.
        _fil[4].SetInteractableText(!IsSetEnabled(UnitListHandler.switchs.mothers));
    }

    public void OnSetMotherOpt(ButtonEventData e)
    {
        OnSetMotherOpt(e.buttonIndex);
    }

    /// <summary>
    /// Leaves only mother n on. OnSetMotherUpdate runs afterwards and sets interactable again for
    /// the first 13 buttons from their open state.
    /// </summary>
    public void OnSetMotherOpt(int n)
    {
        for (int i = 0; i < _mother.Length; i++)
        {
            _mother[i].interactable = (i != n);
        }
        for (int i = 0; i < UnitListHandler.switchs.mothers.Length; i++)
        {
            // Rewrites the whole mothers array, while the loop above covers every entry of
            // _mother.
            UnitListHandler.switchs.mothers[i] = (i == n);
        }
        OnSetMotherUpdate();
        _parent.UpdateData(true);
    }

    public void OnSeEquipSet(ButtonEventData e)
    {
        // All-on/all-off toggle for equips.
        bool b = IsSetEnabled(UnitListHandler.switchs.equips);
        for (int i = 0; i < UnitListHandler.switchs.equips.Length; i++)
        {
            UnitListHandler.switchs.equips[i] = ((b) ? false : true);
        }
        OnSetEquipUpdate();
        _parent.UpdateData(true);
    }

    public void OnSeEquipReset(ButtonEventData e)
    {
        for (int i = 0; i < UnitListHandler.switchs.equips.Length; i++)
        {
            UnitListHandler.switchs.equips[i] = true;
        }
        OnSetEquipUpdate();
        _parent.UpdateData(true);
    }

    public void OnSetEquip(ButtonEventData e)
    {
        UnitListHandler.switchs.equips[e.buttonIndex] = !UnitListHandler.switchs.equips[e.buttonIndex];
        OnSetEquipUpdate();
        _parent.UpdateData(true);
    }

    public void OnSetEquipUpdate()
    {
        for (int i = 0; i < _equip.Length; i++)
        {
            _equip[i].SetSwapSpriteDisble(!UnitListHandler.switchs.equips[i]);
            _equip[i].SetInteractableIconText(UnitListHandler.switchs.equips[i]);
        }
        _equipreset.MLabelTarget.text = IsSetEnabledName(UnitListHandler.switchs.equips);
        // _fil[5] lights up while any equip is off.
        _fil[5].SetInteractableText(!IsSetEnabled(UnitListHandler.switchs.equips));
    }

    public void OnSetSortUpDownSet(ButtonEventData e)
    {
        // Flips the sort direction: false shows the up arrow and true shows the down arrow.
        UnitListHandler.switchs.sortupdown = !UnitListHandler.switchs.sortupdown;
        OnSetSortUpdate();
        _parent.UpdateData(true);
    }

    public void OnSetSortSet(ButtonEventData e)
    {
        // Stores the pressed button's buttonIndex as the active sort.
        UnitListHandler.switchs.sorts = e.buttonIndex;
        OnSetSortUpdate();
        _parent.UpdateData(true);
    }

    public void OnSetSortUpdate()
    {
        for (int i = 0; i < _sort.Length; i++)
        {
            // Compares against each button's own buttonIndex, not its position in the array.
            _sort[i].interactable = (UnitListHandler.switchs.sorts != _sort[i].buttonIndex);
        }
        _sortupdown.MLabelTarget.text = (UnitListHandler.switchs.sortupdown == false) ? "↑" : "↓";
    }

    /// <summary>
    /// Turns every employ switch on. Unlike the groups above, this group has no all-off toggle.
    /// </summary>
    public void OnSetEmployReset(ButtonEventData e)
    {
        for (int i = 0; i < UnitListHandler.switchs.employ.Length; i++)
        {
            UnitListHandler.switchs.employ[i] = true;
        }
        OnSetEmployUpdate();
        _parent.UpdateData(true);
    }

    public void OnSetEmploy(ButtonEventData e)
    {
        UnitListHandler.switchs.employ[e.buttonIndex] = !UnitListHandler.switchs.employ[e.buttonIndex];
        OnSetEmployUpdate();
        _parent.UpdateData(true);
    }

    /// <summary>
    /// Only non-null employ buttons are refreshed. Each button gets the disabled sprite while its
    /// switch is off and passes the switch state to SetActiveText.
    /// </summary>
    public void OnSetEmployUpdate()
    {
        for (int i = 0; i < _employ.Length; i++)
        { 
            if (_employ[i] != null)
            {
                _employ[i].SetSwapSpriteDisble(!UnitListHandler.switchs.employ[i]);
                _employ[i].SetActiveText(UnitListHandler.switchs.employ[i]);
            }
        }
    }

    /// <summary>
    /// Turns every compti switch on.
    /// </summary>
    public void OnSetCompatiReset(ButtonEventData e)
    {
        for (int i = 0; i < UnitListHandler.switchs.compti.Length; i++)
        {
            UnitListHandler.switchs.compti[i] = true;
        }
        OnSetCompatiUpdate();
        _parent.UpdateData(true);
    }

    public void OnSetCompati(ButtonEventData e)
    {
        UnitListHandler.switchs.compti[e.buttonIndex] = !UnitListHandler.switchs.compti[e.buttonIndex];
        OnSetCompatiUpdate();
        _parent.UpdateData(true);
    }

    /// <summary>
    /// Same refresh as for employ, but the switch state goes to SetActiveIcon.
    /// </summary>
    public void OnSetCompatiUpdate()
    {
        for (int i = 0; i < _compti.Length; i++)
        {
            if (_compti[i] != null)
            {
                _compti[i].SetSwapSpriteDisble(!UnitListHandler.switchs.compti[i]);
                _compti[i].SetActiveIcon(UnitListHandler.switchs.compti[i]);
            }
        }
    }
    /// <summary>
    /// Hides the panel; the switches keep their values because they live in
    /// UnitListHandler.switchs.
    /// </summary>
    public void OnClose(ButtonEventData e)
    {
        gameObject.SetActive(false);
    }

}
