/*
 * Drives one division panel. SetData takes a DivisionData and writes its number, land mark, name,
 * stats and special gauge to child controls. It then looks up the division's unit slots in the
 * saved player or enemy unit list and shows one icon per filled slot. Finally it places the leader
 * marker and sets the lock and reinforcement displays. The division is kept in data so UpdateData
 * can redraw it while the panel is visible, and ClearData hides the panel. Several child controls
 * are null-checked, so panel layouts that omit them still work.
 */
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using FunctionSets;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UnitGroupHandler : StatusHandlerBase
{
    [SerializeField]
    [SetComponent("panel/num")]
    private Text _num;
    [SerializeField]
    [SetComponent("panel/land")]
    private Image _land;
    [SerializeField]
    [SetAsset("LandImageObject")]
    private LandImageObject _marks;
    [SerializeField]
    [SetComponent("panel/unique")]
    private TextMeshProUGUI _unique;

    [SerializeField]
    [SetComponent("panel/Pow")]
    private ValueControl _Pow;
    [SerializeField]
    [SetComponent("panel/Def")]
    private ValueControl _Def;
    [SerializeField]
    [SetComponent("panel/Spd")]
    private ValueControl _Spd;
    [SerializeField]
    [SetComponent("panel/Wis")]
    private ValueControl _Wis;
    [SerializeField]
    [SetComponent("panel/Life")]
    private ValueControl _Life;
    [SerializeField]
    [SetComponent("panel/GaugeSp")]
    private ValueControl _GaugeSp;
    [SerializeField]
    [SetComponent("panel/GaugeSp/Count")]
    private ValueControl _GaugeSpCnt;
    [SerializeField]
    [SetComponent("panel/APar")]
    private ValueControl _APar;
    [SerializeField]
    [SetComponent("panel/leader")]
    private RectTransform _LeaderImage;
    private int _Leader;

    [SerializeField]
    [SetComponent("panel/TCost")]
    private ValueControl _TCost;
    [SerializeField]
    [SetComponent("panel/Lock")]
    private Image _Lock;
    [SerializeField]
    [SetComponent("panel/Rein")]
    private ValueControl _Rein;

    [SerializeField]
    [SetComponent("panel/UnitIcon/face{0}/Icon", 6)]
    private Image[] _Icons;
    [SerializeField]
    [SetComponent("panel/UnitIcon/face{0}", 6)]
    private ExpanderData[] _IconsEx;

    [SerializeField]
    [SetComponent("panel")]
    private GameObject _panel;

    [SerializeField]
    [SetComponent("panel/skill")]
    private ButtonExpander _skillselect;
    [SerializeField]
    private UnitInfoHandler _showInfo;
    [SerializeField]
    private viewCallbackEvent _viewCallback;
    [SerializeField]
    private bool _revLeader;

    [System.Serializable]
    public class viewCallbackEvent : UnityEvent<int> { }

    /// <summary>
    /// The last division given to SetData, and null after ClearData. SetData with a null first
    /// argument leaves both this and the panel untouched.
    /// </summary>
    public DivisionData data { get; private set; }

    /// <summary>
    /// Filled by GetUnit with one entry per slot, null where a slot is empty. The icon loop reads
    /// six of them.
    /// </summary>
    public List<UnitData> unitdata { get; private set; }
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ClearData()
    {
        data = null;
        _panel.SetActive(false);
    }

    public void UpdateData()
    {
        // A hidden panel has nothing to redraw.
        if(_panel.activeSelf)
        {
            SetData(data);
        }
    }

    public override void SetData(params object[] obj)
    {
        if(obj[0] != null)
        {
            data = (DivisionData)obj[0];

            if (_num != null)
            {
                // index is zero-based, so it is shown starting from 1.
                _num.text = (data.index + 1).ToString();
            }

            if(_land != null)
                _land.sprite = _marks.sprites[data.land];

            if (GameDatas.debugSwitch[1])
            {
                // Debug switch 1 shows index, unique, id and position instead of only the unique
                // text.
                _unique.text = StringExtensions.Params("{0}:{1} {2}/{3}",data.index,data.unique,data.id,data.position);
            }
            else
            {
                _unique.text = data.unique;
            }

            _Life.value1 = data.HP;
            _Life.max1 = data.MAXHP;
            _Pow.value1 = data.POW;
            _Def.value1 = data.DEF;
            _Spd.value1 = data.SPD;
            _Wis.value1 = data.WIS;

            _skillselect.buttonIndex = data.index;

            // force packs a count and a part. For example, 250 shows the gauge at 50/100 and the
            // counter at 2 of 6. At 600 the gauge is emptied to 0/0 while the counter shows 6.
            if (data.force == 600)
            {
                _GaugeSp.value1 = 0;
                _GaugeSp.max1 = 0;
            }
            else
            {
                _GaugeSp.value1 = data.force % 100;
                _GaugeSp.max1 = 100;
            }
            if(_GaugeSpCnt != null)
            {
                _GaugeSpCnt.value1 = data.force / 100;
                _GaugeSpCnt.max1 = 6;
            }

            // Any dominion other than the player's reads its units from the enemy list.
            unitdata = GetUnit(data.divs, data.dominion != DataSetDef.PLYER_DOMINION);

            for (int i=0;i< 6;i++)
            {
                // Each slot is hidden and cleared first, so a slot that has become empty does not
                // keep its previous icon.
                _Icons[i].gameObject.SetActive(false);
                if(_IconsEx[i] != null)
                    _IconsEx[i].Clear();

                if (unitdata[i] != null)
                {
                    // The icon key is built from the first entry of the unit's image1.
                    var s = StringExtensions.Params("unitresource@bfs{0}:ic{0}", unitdata[i].image1[0]);
                    AssetLoad.UpdateImage(_Icons[i], s);
                    _Icons[i].gameObject.SetActive(true);
                    if (_IconsEx[i] != null)
                    {
                        var avm = new DivUnitData(unitdata[i]);
                        _IconsEx[i].Set(avm);
                    }
                }
            }

            // -1 means no leader, and the marker then stays where it was.
            if(data.leader != -1)
            {
                // Non-player slots are counted from the other end, 30 units per slot. For example,
                // leader 2 puts the marker at x=60 for the player and at x=90 (5-2=3) otherwise.
                int s = data.dominion == DataSetDef.PLYER_DOMINION ? data.leader : 5-data.leader;
                var v = _LeaderImage.localPosition;
                v.x = 30 * s;
                _LeaderImage.localPosition = v;
            }
            if(_Lock != null)
            {
                // The lock image is shown when data.enable is true.
                _Lock.enabled = data.enable;
            }
            if(_Rein != null)
            {
                // With an opposing division, zero reinforcements shows 0/0; otherwise the gauge
                // shows this division's count over the opposing division's count. Without one it
                // shows a fixed 1/2.
                if(data.enemyDivision != null)
                {
                    if (data.reinforcements == 0)
                    {
                        _Rein.value1 = 0;
                        _Rein.max1 = 0;
                    }
                    else
                    {
                        _Rein.value1 = data.reinforcements;
                        _Rein.max1 = data.enemyDivision.reinforcements;
                    }
                }
                if (data.enemyDivision == null)
                {
                    _Rein.value1 = 1;
                    _Rein.max1 = 2;
                }
            }

            // The panel is shown last, so a visible panel has had every field above written.
            _panel.SetActive(true);
        }
    }

    /// <summary>
    /// Returns one entry per division slot (DIVISIONDATASET_DIVS) from the unit list chosen by b,
    /// where true means enemy. An index equal to or below NONINDEX, or at or past the list's end,
    /// gives null. divs must have at least that many entries.
    /// </summary>
    public List<UnitData> GetUnit(List<int> divs, bool b)
    {
        var dlist = b ? UserDataSet.Save.unitData.enemy : UserDataSet.Save.unitData.player;

        var l = new List<UnitData>();
        for (int i = 0; i < DataSetDef.DIVISIONDATASET_DIVS; i++)
        {
            if (divs[i] > DataSetDef.NONINDEX && divs[i] < dlist.Count)
            {
                l.Add(dlist[divs[i]]);
            }
            else
            {
                l.Add(null);
            }
        }
        return l;
    }

    // ユニット情報表示
    public void OnUnitInfoView(ButtonEventData e)
    {
        var d = unitdata[e.buttonIndex];
    }

    // 選択
    public void OnSelect(ButtonEventData e)
    {
        Debug.Log(StringExtensions.Field("OnSelect", e));
        var d = unitdata[e.buttonIndex];
    }
    // 詳細
    public void OnView(ButtonEventData e)
    {

    }
    public void OnViewRecall(ButtonEventData e)
    {

    }
}
