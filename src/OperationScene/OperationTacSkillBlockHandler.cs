/*
 * Draws one unit's block in the tactics-selection screen: its face, unique text, land and two reg
 * icons, and five tactic skill buttons. The unit comes from the ExpanderData component on the same
 * object. The parent control calls SetData with the tactic id to show as checked, or null, and
 * that call redraws the block from _data. The parent also owns the comment text the hover handlers
 * write to, and it receives skill clicks through OnSetSkill.
 */
namespace OperationScene {
  using CoreSystem;
  using CoreSystem.Expander;
  using TMPro;
  using UnityEngine;
  using UnityEngine.UI;
  using Assert = CoreSystem.Assert;
  using Debug = UnityEngine.Debug;

  public class OperationTacSkillBlockHandler : CoreMonoBehaviour, IStatusHandler {
    [SerializeField]
    [SetComponent("panel")]
    private GameObject _panel = null;

    [SerializeField]
    [SetComponent("panel/unit/face")]
    private Image _image;

    [SerializeField]
    [SetComponent("panel/unique")]
    private TextMeshProUGUI _unique;

    [SerializeField]
    [SetAsset("JobImageObjects")]
    private JobImageObject _jobs = null;

    [SerializeField]
    [SetComponent("panel/land")]
    private Image _land;

    [SerializeField]
    [SetAsset("LandImageObjects")]
    private LandImageObject _landImage;

    [SerializeField]
    [SetAsset("RegImageObjects")]
    private RegImageObject _regImage;

    [SerializeField]
    [SetComponent("panel/reg{0}", 2)]
    private Image[] _regs;

    [SerializeField]
    [SetComponent("panel/skill{0}/", 5)]
    private ButtonExpander[] _tactics;

    [SerializeField]
    [SetComponent("./TacticsSelectCanvas")]
    private OperationTacSkillControl _parent = null;

    [SerializeField]
    [SetComponent("this")]
    private ExpanderData _data = null;

    /// <summary>
    /// Tactic id whose button is drawn as checked. The parent passes "none" to blocks whose unit is
    /// not the tactic user.
    /// </summary>
    private string _ids;


    private void Awake() {
    }

    private void Start() {
    }

    private void Update() {
    }


    /// <summary>
    /// Redraws with the id already stored, for example after _data changes.
    /// </summary>
    public void UpdateData() {
      SetData(new object[] { _ids });
    }
    /// <summary>
    /// Only obj[0] is read, and it must be a string. A null array stores an empty id.
    /// </summary>
    public void SetData(params object[] obj) {

      if (obj == null) {
        _ids = "";
      } else {
        _ids = (string)obj[0];
      }

      ISetData();
    }

    /// <summary>
    /// Resets the id without redrawing.
    /// </summary>
    public void ClearData() {
      _ids = "";
    }

    /// <summary>
    /// Does nothing when no ExpanderData is bound. An empty ExpanderData blanks every element;
    /// otherwise the unit is read from it.
    /// </summary>
    public void ISetData() {

      if (_data != null) {


        if (_data.IsNull) {

          _image.enabled = false;
          _unique.text = "";

          // _land and each _regs entry may be null, so layouts without them still work. _regs
          // itself must have at least two elements.
          if (_land != null) {
            _land.enabled = false;
          }

          if (_regs[0] != null) {
            _regs[0].enabled = false;
          }

          if (_regs[1] != null) {
            _regs[1].enabled = false;
          }

          // Exactly five tactic buttons are assumed, so _tactics needs five entries.
          for (int n = 0; n < 5; n++) {
            _tactics[n].MLabelTarget.text = "";
            _tactics[n].IconTarget.enabled = false;
            _tactics[n].SetActiveCheck(false);
            _tactics[n].interactable = false;
          }
        } else {

          DataSet.UnitData ud = _data.Get<DataSet.UnitData>();

          // The face sprite key is built from the first image1 value of the unit.
          _image.sprite = AssetLoad.Load<Sprite>("unitresource@bfs{0}:uw{0}".Params(ud.unitDatas.image1[0]));
          _image.enabled = true;
          _unique.text = ud.unique;

          if (_land != null) {
            _land.enabled = true;
            _land.sprite = _landImage.sprites[ud.GetLandType()];
          }

          if (_regs[0] != null) {
            _regs[0].enabled = true;
            _regs[0].sprite = _regImage.policy[ud.unitDatas.policy];
            // The number is stored as a string on the InfoEventHandler, and OnReg0Comment and
            // OnReg1Comment parse it back into an index.
            _regs[0].GetComponent<InfoEventHandler>().SetID(ud.unitDatas.policy.ToString());
          }

          if (_regs[1] != null) {
            _regs[1].enabled = true;
            _regs[1].sprite = _regImage.alignment[ud.unitDatas.alignment];
            _regs[1].GetComponent<InfoEventHandler>().SetID(ud.unitDatas.alignment.ToString());
          }

          // Each slot is first reset to empty and locked. It is filled only when its id is
          // non-empty, exists in tacticsDataSet, and the unit's LEVEL reaches the tactic's level.
          // For example, a level 5 unit whose tactic needs level 8 keeps an empty,
          // non-interactable button.
          for (int n = 0; n < 5; n++) {
            string id = ud.unitDatas.tactics[n].id;
            _tactics[n].MLabelTarget.text = "";
            _tactics[n].IconTarget.enabled = false;
            _tactics[n].interactable = false;
            DataSet.TacticsDataSet tdat = UserDataSet.tacticsDataSet.Find((DataSet.TacticsDataSet a) => {
              return a.id == id;
            });
            if (!string.IsNullOrEmpty(id) && tdat != null && ud.LEVEL >= tdat.level) {
              _tactics[n].MLabelTarget.text = "Lv{0} {1}".Params(tdat.USELEVEL, tdat.name);
              _tactics[n].IconTarget.sprite = _jobs.sprites[tdat.icon];
              _tactics[n].IconTarget.enabled = true;
              _tactics[n].interactable = true;
            }
            // The check mark is set even on locked slots, whenever the slot's id equals _ids.
            _tactics[n].SetActiveCheck(id == _ids);
          }
        }
      }
    }


    /// <summary>
    /// Shows the hovered tactic's comment in the parent's text, with each ';' turned into a line
    /// break. An unknown id leaves the text as it was.
    /// </summary>
    public void OnComment(ButtonEventData e) {
      DataSet.UnitData ud = _data.Get<DataSet.UnitData>();
      string id = ud.unitDatas.tactics[e.buttonIndex].id;
      DataSet.TacticsDataSet tdat = UserDataSet.tacticsDataSet.Find((DataSet.TacticsDataSet a) => {
        return a.id == id;
      });
      if (tdat != null) {
        _parent.comment.text = tdat.comment.Replace(";", "\n");
      }
    }
    /// <summary>
    /// The parent toggles the tactic choice and redraws every block, which updates the check marks.
    /// </summary>
    public void OnSetSkill(ButtonEventData e) {

      DataSet.UnitData ud = _data.Get<DataSet.UnitData>();

      _parent.OnSetSkill(ud, e.buttonIndex);


    }

    /// <summary>
    /// int.Parse throws if the id is not numeric. The parsed value indexes the policy comment
    /// table.
    /// </summary>
    public void OnReg0Comment(string id) {
      int idx = int.Parse(id);
      _parent.comment.text = ExtraConstants.policyComm[idx];
    }

    public void OnReg1Comment(string id) {
      int idx = int.Parse(id);
      _parent.comment.text = ExtraConstants.alignmentComm[idx];
    }
  }
}
