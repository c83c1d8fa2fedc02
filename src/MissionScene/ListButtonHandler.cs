/*
 * Fills one row of a mission list from a mission data object and keeps the row's button in step
 * with the selected mission. When the row has data, the panel shows the name, the category sprite
 * and the limit text from GetLimitStr. In every case, the button is made non-interactable when
 * this row's list index equals MissionControl.selectMission.
 */
namespace MissionScene {
  using UnityEngine;
  using CoreSystem;
  using CoreSystem.Expander;
  using TMPro;
  using UnityEngine.UI;

  public class ListButtonHandler : CoreMonoBehaviour, ISimpleListExpander {

    [SerializeField]
    [SetComponent("Panel")]
    private GameObject _panel = null;

    [SerializeField]
    [SetComponent("Panel/name")]
    private TextMeshProUGUI _name;

    [SerializeField]
    [SetComponent("Panel/cate")]
    private Image _cate;

    [SerializeField]
    private MissionListCatesImageObject _cates;

    [SerializeField]
    [SetComponent("Panel/value")]
    private TextMeshProUGUI _value;

    [SerializeField]
    [SetComponent("this")]
    private ButtonExpander _button;


    private void Awake() {
    }


    private void Start() {
    }


    private void Update() {
    }


    /// <summary>
    /// A null dat only hides the panel. The button step below still runs, so an empty row still has
    /// its interactable state updated.
    /// </summary>
    public void OnDrawData(object dat, bool en, int ix) {

      bool act = (dat != null);

      _panel.SetActive(act);


      if (act) {

        DataSet.MissionDataSet mdat = (DataSet.MissionDataSet)dat;

        // When the first debug switch is on, the ident is put before the name, separated by a
        // colon.
        if (GameDatas.debugSwitch[0]) {
          _name.text = mdat.ident + ":" + mdat.name;
        } else {
          _name.text = mdat.name;
        }

        // An out-of-range category leaves the Image showing whatever sprite it already had.
        if (mdat.category < _cates.sprites.Length) {
          _cate.sprite = _cates.sprites[mdat.category];
        }
        _value.text = GetLimitStr(mdat.limit, mdat.advanceLimit);
      }

      // Without the receiver component, the row's index is unknown and the button's interactable
      // state is left unchanged.
      CoreSystem.Expander.SimpleListBaseExpanderReciever ren = base.GetComponent<CoreSystem.Expander.SimpleListBaseExpanderReciever>();
      if (ren != null) {
        _button.SetInteractable(!(MissionControl.selectMission == ren.listIndex));
      }
    }

    /// <summary>
    /// A limit of -1 returns ad unchanged and 0 returns the fixed text. Any other value, such as 3,
    /// is passed into the template string.
    /// </summary>
    public string GetLimitStr(int ix, string ad) {

      switch (ix) {
        case -1:

          return ad;

        case 0:
          return "期限無し";

        default:
          return "{0}章終了".Params(ix);
      }

    }

  }
}
