/*
 * Modal editor for a division's tactic settings: one-use or permanent, timing, target, which
 * member's tactic is used, the assist unit, the leader and the name. SetData chooses the division
 * list and page. OnOpen then calls DrawUpdateInit to copy the division into the working fields
 * _tdata, _assist and _leader, and DrawUpdate to redraw the six member slots and menus from them.
 * Button handlers change the working fields and call DrawUpdate again. ApplyButton writes them
 * back to the division, and paging applies the current page before loading the next. The target is
 * the exception: OnEskill writes it straight to the division.
 */
namespace OperationScene {
  using CoreSystem;
  using CoreSystem.Expander;
  using MapScene;
  using System.Collections;
  using System.Collections.Generic;
  using TMPro;
  using UnityEngine;
  using UnityEngine.UI;
  using Assert = CoreSystem.Assert;
  using Debug = UnityEngine.Debug;

  public class OperationTacSkillControl : ControlBase, IModalStartDelay {

    [SerializeField]
    [SetComponent("panel")]
    private RectTransform _panel = null;

    [SerializeField]
    [SetComponent("panel/Menu/Comment")]
    private TextMeshProUGUI _comment;
    /// <summary>
    /// Exposed so the block handlers can write their hover comments into the same text.
    /// </summary>
    public TextMeshProUGUI comment { get { return _comment; } }

    [SerializeField]
    [SetComponent("panel/Menu/Permanency{0}", 2)]
    private ButtonExpander[] _Permanency = null;

    [SerializeField]
    [SetComponent("panel/Menu/Timing{0}", 3)]
    private ButtonExpander[] _Timing = null;

    [SerializeField]
    [SetComponent("panel/Menu/Eskill{0}", 3)]
    private ButtonExpander[] _Eskill = null;

    /// <summary>
    /// _UnitList and _UnitData are bound to the same six paths, so index n of both belongs to the
    /// same member slot.
    /// </summary>
    [SerializeField]
    [SetComponent("panel/SkillSelecter/UnitList{0}", 6)]
    private OperationTacSkillBlockHandler[] _UnitList;

    [SerializeField]
    [SetComponent("panel/SkillSelecter/UnitList{0}", 6)]
    private ExpanderData[] _UnitData = null;

    [SerializeField]
    [SetComponent("panel/Menu/UnitIcon/face{0}", 6)]
    private ButtonExpander[] _Assists;

    /// <summary>
    /// Not auto-bound, and entries may be null, which DrawUpdate checks before use. The same holds
    /// for _Leaderss.
    /// </summary>
    [SerializeField]
    private ButtonExpander[] _Assistss;

    [SerializeField]
    [SetComponent("panel/Menu/UnitIcon/assist")]
    private Image _assistImage;

    [SerializeField]
    [SetComponent("panel/Menu/LeaderIcon/face{0}", 6)]
    private ButtonExpander[] _Leaders;

    [SerializeField]
    private ButtonExpander[] _Leaderss;

    [SerializeField]
    [SetComponent("panel/Menu/LeaderIcon/mark")]
    private Image _LeaderImage;

    [SerializeField]
    [SetComponent("panel/Menu/InputField")]
    private InputField _inputField;

    [SerializeField]
    [SetComponent("panel/Menu/Leader/reg{0}", 2)]
    private Image[] _regs;

    [SerializeField]
    [SetAsset("RegImageObjects")]
    private RegImageObject _regImage;

    [SerializeField]
    private MapDivisionsHealHandler _DivisionsHeal;

    List<DataSet.DivisionData> _datas;
    /// <summary>
    /// Division for the current page. page must be a valid index into _datas.
    /// </summary>
    DataSet.DivisionData _data { get { return _datas[page]; } }

    /// <summary>
    /// Working copy of the tactic settings, filled by DrawUpdateInit and written back by
    /// ApplyButton.
    /// </summary>
    DataSet.TacticalData _tdata;

    /// <summary>
    /// -1 means no assist unit is chosen.
    /// </summary>
    private int _assist = -1;
    private int _leader;

    public int page;
    public int pagemax;
    [SerializeField]
    bool _lockname = false;

    /// <summary>
    /// Hides and centres the panel, labels the three timing buttons, and creates _datas, which
    /// SetData relies on.
    /// </summary>
    private void Awake() {

      _panel.gameObject.SetActive(false);
      _panel.anchoredPosition = Vector2.zero;

      for (int n = 0; n < 3; n++) {
        _Timing[n].MLabelTarget.text = DataSetDef.STR_TACTICALDATA_TIMING[n];
      }

      _datas = new List<DataSet.DivisionData>();
    }

    private void Start() {

      Debug.Log("OperationTacSkillControl.Start()".Red());

    }

    private void Update() {

    }

    /// <summary>
    /// A single division gives one page, so the page buttons do nothing.
    /// </summary>
    public void SetData(DataSet.DivisionData d) {
      _datas.Clear();
      _datas.Add(d);
      page = 0;
      pagemax = _datas.Count;
    }

    /// <summary>
    /// Keeps only leader divisions and opens on the one whose index equals p. For example, if the
    /// leaders have index 10, 12 and 15 and p is 12, then page is 1 and pagemax is 3.
    /// </summary>
    public void SetData(List<DataSet.DivisionData> d, int p) {
      _datas.Clear();
      for (int n = 0; n < d.Count; n++) {
        if (d[n].IsLeader) {
          _datas.Add(d[n]);
        }
      }
      page = _datas.FindIndex((DataSet.DivisionData a) => {
        return a.index == p;
      }
      );
      pagemax = _datas.Count;
    }

    /// <summary>
    /// Only redraws. The working values are not reloaded from the new page.
    /// </summary>
    public void SetPage(int p) {

      page = p;
      DrawUpdate();
    }

    /// <summary>
    /// A second open while shown only unlocks input. The first open loads the working values before
    /// drawing and showing.
    /// </summary>
    public override IEnumerator OnOpen() {
      if (IsShow) {

        OnUnlockInput();

      } else {

        DrawUpdateInit();

        DrawUpdate();

        IsShow = true;
        _panel.gameObject.SetActive(true);


        OnUnlockInputFirst();
      }

      yield break;
    }

    public override IEnumerator OnClose() {
      IsShow = false;
      OnlockInput();


      _panel.gameObject.SetActive(false);

      yield break;
    }


    public override void OnKeyUpdate() {

    }
    /// <summary>
    /// A fresh TacticalData is made each time. Its fields are copied only when the division has
    /// tactics; otherwise it keeps its defaults.
    /// </summary>
    public void DrawUpdateInit() {

      _tdata = new DataSet.TacticalData();

      if (_data.tactics != null) {
        _tdata.permanency = _data.tactics.permanency;
        _tdata.timing = _data.tactics.timing;
        _tdata.user = _data.tactics.user;
        _tdata.id = _data.tactics.id;
      }

      _assist = _data.assistUnitPosition[0];
      _leader = _data.leader;


      // The name can be edited only when _lockname is off and the division is not IsPosition. The
      // caret turns gray in the IsPosition case.
      if (_inputField != null) {
        _inputField.text = _data.unique;
        _inputField.caretColor = !_data.IsPosition ? Color.white : Color.gray;
        if (_lockname) {
          _inputField.interactable = false;
        }else {
          _inputField.interactable = !_data.IsPosition;
        }
      }

      _comment.text = "";
    }
    /// <summary>
    /// Rebuilds the whole view from the working fields and the current division. Every handler
    /// calls it after a change.
    /// </summary>
    public void DrawUpdate() {

      // The assist marker is moved onto the chosen member's face icon.
      if (_assist != -1) {
        _assistImage.rectTransform.localPosition = _Assists[_assist].GetComponent<RectTransform>().localPosition;
        _assistImage.gameObject.SetActive(true);
      } else {
        _assistImage.gameObject.SetActive(false);
      }

      if (_LeaderImage != null) {
        _LeaderImage.rectTransform.localPosition = _Leaders[_leader].GetComponent<RectTransform>().localPosition;
      }

      _Permanency[0].SetActiveCheck(!_tdata.permanency);
      _Permanency[1].SetActiveCheck(_tdata.permanency);

      for (int n = 0; n < 3; n++) {
        _Timing[n].SetActiveCheck(_tdata.timing == n);
      }

      for (int n = 0; n < 3; n++) {
        _Eskill[n].SetActiveCheck(_data.target == n);
      }


      // Each of the six slots looks up the player unit whose index matches the division's member
      // at that slot. Both icons are hidden first and shown again only for a found unit.
      for (int n = 0; n < 6; n++) {
        DataSet.UnitData ud = UserDataSet.Save.unitData.player.Find((DataSet.UnitData a) => {
          return a.index == _data.divs[n];
        });

        if (_Leaders[n] != null) {
          _Leaders[n].gameObject.SetActive(false);
        }

        _Assists[n].gameObject.SetActive(false);


        if (ud != null) {


          // Only the slot that is the tactic user gets the chosen id. Others get "none", so at
          // most one block shows a checked tactic.
          if (_tdata.user == n) {
            _UnitData[n].Set(ud);
            _UnitList[n].SetData(new object[] { _tdata.id });
          } else {
            _UnitData[n].Set(ud);
            _UnitList[n].SetData(new object[] { "none" });
          }


          string key = "unitresource@bfs{0}:ic{0}".Params(ud.image1[0]);

          CoreSystem.AssetLoad.UpdateImage(_Assists[n].IconTarget, key);
          // A unit with no first assist skill is shown gray and cannot be picked in OnAssiste.
          _Assists[n].IconTarget.color = ud.assist[0].id.IsEmpty() ? Color.gray : Color.white;
          _Assists[n].gameObject.SetActive(true);

          if (_Leaders[n] != null) {

            CoreSystem.AssetLoad.UpdateImage(_Leaders[n].IconTarget, key);
            // In the IsPosition case, leader icons are gray and not interactable.
            _Leaders[n].SetInteractable(!_data.IsPosition);
            _Leaders[n].IconTarget.color = !_data.IsPosition ? Color.white : Color.gray;
            _Leaders[n].gameObject.SetActive(true);
          }

          


          if (_Assistss[n] != null) {

            _Assistss[n].SetInteractable(true);
            _Assistss[n].MLabelTarget.text = GetSkillString(ud.assist[0]);
            _Assistss[n].SetActiveCheck(_assist == n);
          }

          if (_Leaderss[n] != null) {

            _Leaderss[n].IconTarget.enabled = true;
            _Leaderss[n].SetInteractable(true);
            _Leaderss[n].SetActiveCheck(_leader == n);
            _Leaderss[n].SetActiveIcon(_leader == n);
          }

        } else {


          // Empty slots clear their ExpanderData so handlers that check IsNull ignore them.
          _UnitData[n].Clear();
          _UnitList[n].SetData(null);

          if (_Assistss[n] != null) {

            _Assistss[n].MLabelTarget.text = "";
            _Assistss[n].SetInteractable(false);
            _Assistss[n].SetActiveCheck(false);
          }

          if (_Leaderss[n] != null) {

            _Leaderss[n].SetInteractable(false);
            _Leaderss[n].SetActiveCheck(false);
            _Leaderss[n].IconTarget.enabled = false;
          }

        }

        // The leader's slot supplies the policy and alignment icons shown in the menu.
        if (_leader == n) {

          _regs[0].sprite = _regImage.policy[ud.unitDatas.policy];
          _regs[0].GetComponent<InfoEventHandler>().SetID(ud.unitDatas.policy.ToString());

          _regs[1].sprite = _regImage.alignment[ud.unitDatas.alignment];
          _regs[1].GetComponent<InfoEventHandler>().SetID(ud.unitDatas.alignment.ToString());
        }
      }

      if (_DivisionsHeal != null) {
        _DivisionsHeal.SetData(_data);
      }
    }

    public void OnApply(ButtonEventData e) {
      ApplyButton();

      CoreModalControl.Instance.RestorModal(gameObject);
    }

    /// <summary>
    /// Copies the working values back into the division before the leader integrity call, so that
    /// call sees the new leader. The name is written only when the field exists and is not locked.
    /// </summary>
    public void ApplyButton() {
      _data.tactics.permanency = _tdata.permanency;
      _data.tactics.timing = _tdata.timing;
      _data.tactics.user = _tdata.user;
      _data.tactics.id = _tdata.id;

      _data.assistUnitPosition[0] = _assist;

      _data.leader = _leader;

      FunctionSet.Instance.division.SetLeaderIntegrity(_data);

      if (_inputField != null && !_lockname) {
        _data.unique = _inputField.text;
      }
    }


    /// <summary>
    /// Closes without ApplyButton, so working changes to tactics, assist and leader are dropped.
    /// </summary>
    public void OnCancel(ButtonEventData e) {

      CoreModalControl.Instance.RestorModal(gameObject);
    }
    public void OnPermanencyEnter(ButtonEventData e) {
      switch (e.buttonIndex) {
        case 0:
          _comment.text = TextResource.Get("scene_tactics", "ss１回使用");
          break;
        case 1:
          _comment.text = TextResource.Get("scene_tactics", "ss永続使用");
          break;
      }

    }

    /// <summary>
    /// Button 0 and any index other than 1 or 2 fall into the default case.
    /// </summary>
    public void OnTimingEnter(ButtonEventData e) {

      switch (e.buttonIndex) {
        default:
          _comment.text = TextResource.Get("scene_tactics", "ssチャージ後");
          break;
        case 1:
          _comment.text = TextResource.Get("scene_tactics", "ssラウンド始");
          break;
        case 2:
          _comment.text = TextResource.Get("scene_tactics", "ssラウンド後");
          break;
      }
    }
    public void OnEskillEnter(ButtonEventData e) {

      switch (e.buttonIndex) {
        case 0:
          _comment.text = TextResource.Get("scene_tactics", "ssトドメ狙い");
          break;
        case 1:
          _comment.text = TextResource.Get("scene_tactics", "ssリーダー狙い");
          break;
        case 2:
          _comment.text = TextResource.Get("scene_tactics", "ss高コスト狙い");
          break;
      }
    }

    /// <summary>
    /// Button 1 means permanent; any other index means one-use.
    /// </summary>
    public void OnPermanency(ButtonEventData e) {
      _tdata.permanency = (e.buttonIndex == 1);
      DrawUpdate();
    }
    public void OnTiming(ButtonEventData e) {
      _tdata.timing = e.buttonIndex;
      DrawUpdate();
    }
    /// <summary>
    /// The target is written straight to the division, not to the working copy.
    /// </summary>
    public void OnEskill(ButtonEventData e) {
      _data.target = e.buttonIndex;
      DrawUpdate();
    }

    /// <summary>
    /// Clicking the tactic that is already chosen clears the user and id. Any other tactic makes
    /// the clicked unit, located by its place in the division, the user.
    /// </summary>
    public void OnSetSkill(DataSet.UnitData u, int n) {

      if (_tdata.id == u.unitDatas.tactics[n].id) {
        _tdata.user = DataSetDef.NON_DIVISIONDATASET_POSITION;
        _tdata.id = DataSetDef.NULL;
      } else {
        _tdata.user = _data.GetDivsIndex(u.index);
        _tdata.id = u.unitDatas.tactics[n].id;
      }

      DrawUpdate();
    }

    /// <summary>
    /// Only slots with a unit that has a first assist skill react. Clicking the chosen slot again
    /// resets _assist to -1; choosing a new one also shows its comment.
    /// </summary>
    public void OnAssiste(ButtonEventData e) {
      int n = e.buttonIndex;
      if (!_UnitData[n].IsNull && !_UnitData[n].Get<DataSet.UnitData>().assist[0].id.IsEmpty()) {
        if (_assist != n) {
          _assist = n;

          OnAssistComment(_assist);

        } else {
          _assist = -1;
        }

        DrawUpdate();
      }
    }

    public void OnAssistComment(ButtonEventData e) {
      OnAssistComment(e.buttonIndex);
    }
    /// <summary>
    /// Shows the passive comment with ';' removed. An unknown id shows the id itself.
    /// </summary>
    public void OnAssistComment(int n) {

      if (!_UnitData[n].IsNull) {

        string id = _UnitData[n].Get<DataSet.UnitData>().assist[0].id;

        DataSet.UnitData ud = _UnitData[n].Get<DataSet.UnitData>();

        DataSet.PassiveDataSet pdat = UserDataSet.passiveDataSet.Find((DataSet.PassiveDataSet a) => {
          return a.id == id;
        });

        if (pdat != null) {
          comment.text = pdat.comment.Replace(";", "");

        } else {
          comment.text = "{0}\n".Params(id);
        }
      }
    }

    /// <summary>
    /// Empty slots cannot become leader.
    /// </summary>
    public void OnLeaderSet(ButtonEventData e) {

      int n = e.buttonIndex;
      if (!_UnitData[n].IsNull) {
        _leader = n;
        DrawUpdate();
      }
    }

    public void OnLeaderComment(ButtonEventData e) {
      LeaderComment(e.buttonIndex);
    }

    /// <summary>
    /// Builds rich text with a leader skills heading, the name and comment of each of the two
    /// leader skills, then the first administration skill's name and comment.
    /// </summary>
    public void LeaderComment(int n) {

      if (!_UnitData[n].IsNull) {

        DataSet.UnitData ud = _UnitData[n].Get<DataSet.UnitData>();

        comment.text = "";

        comment.text += "<color=#00A0FFFF>";
        comment.text += "<color=#00FFABFF>";
        comment.text += "リーダースキル\n";
        comment.text += "</color>";

        for (int m = 0; m < 2; m++) {

          comment.text += "<color=#00FFABFF><b>";
          comment.text += "{0}\n".Params(GetSkillString(ud.unitDatas.leader[m]));
          comment.text += "</b></color>";

          comment.text += "<color=#CDC28E>";
          DataSet.PassiveDataSet pdat = UserDataSet.passiveDataSet.Find((DataSet.PassiveDataSet a) => {
            return (a.id == ud.unitDatas.leader[m].id);
          });
          comment.text += "{0}\n\n".Params(pdat != null ? pdat.comment.Replace(";", "") : "");
          comment.text += "</color>";
        }

        comment.text += "<color=#FFFFFFFF>";
        comment.text += "内政スキル\n";
        comment.text += "</color>";

        comment.text += "<color=#FFFFFFFF><b>";
        comment.text += "{0}\n".Params(GetSkillString(ud.unitDatas.administration[0]));
        comment.text += "</b></color>";

        comment.text += "<color=#CDC28E>";
        {
          DataSet.PassiveDataSet pdat = UserDataSet.passiveDataSet.Find((DataSet.PassiveDataSet a) => {
            return (a.id == ud.unitDatas.administration[0].id);
          });
          comment.text += "{0}\n".Params(pdat != null ? pdat.comment.Replace(";", "") : "");
        }
        comment.text += "</color>";
      }
    }

    public void OnReg0Comment(string id) {
      int idx = int.Parse(id);
      comment.text = ExtraConstants.policyComm[idx];
    }

    public void OnReg1Comment(string id) {
      int idx = int.Parse(id);
      comment.text = ExtraConstants.alignmentComm[idx];
    }


    /// <summary>
    /// Returns the raw id when no passive matches. Below 1000 the power is appended, so a power of
    /// 30 gives the name followed by 30. At 1000 or more, only the name is returned.
    /// </summary>
    public string GetSkillString(DataSet.SkillData sk) {

      var id = sk.id;

      var pdat = DataSet.LDDataSetBase<DataSet.LDPassiveDataSet, DataSet.PassiveDataSet>.Instance.Find((DataSet.PassiveDataSet a) => {
        return (a.id == sk.id);
      });
      if (pdat != null) {
        if (sk.power < 1000) {
          id = "{0} {1}".Params(pdat.name, sk.power);
        }
        else {
          id = "{0}".Params(pdat.name);
        }
      }
      
      return id;
    }
    /// <summary>
    /// Applies edits to the current page, then moves forward with wrap-around. With pagemax 3, page
    /// 2 goes to 0.
    /// </summary>
    public void OnPageAdd(ButtonEventData e) {
      if (pagemax > 1) {
        ApplyButton();
        page++;
        page = (page > pagemax - 1) ? 0 : page;

        DrawUpdateInit();
        DrawUpdate();
      }
    }
    /// <summary>
    /// Moving back from page 0 wraps to pagemax - 1.
    /// </summary>
    public void OnPageSub(ButtonEventData e) {

      if (pagemax > 1) {
        ApplyButton();
        page--;
        page = (page < 0) ? pagemax - 1 : page;

        DrawUpdateInit();
        DrawUpdate();
      }

    }

  }
}
