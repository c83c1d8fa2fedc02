/*
 * Fills and places a two-unit versus panel from a VersusPanelCode, or hides it by moving it to a
 * second position. setpos is built in Start, so CreatePanel and HidePanel depend on Start having
 * run.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DataSet;
using CoreSystem;
using TMPro;
using static CDebug.CDebugger;

using static BattleSystem.BattleControl;

namespace BattleSystem {
  public class VersusPanelControl : MonoBehaviour {

    public List<Sprite> vsPanelSprite;
    public List<Sprite> jobSprite;

    //ユニット情報部分
    public Image vsPanel;
    public List<Image> job;
    public List<Image> hpGauge;
    public List<TextMeshProUGUI> hpText;
    public List<TextMeshProUGUI> status;
    public List<TextMeshProUGUI> unique;

    private List<Vector3> setpos;
    void Start() {
      // Index 0 is the shown local position and index 1 the hidden one, higher up.
      setpos = new List<Vector3> {
        new Vector3(0, 315, 0),
        new Vector3(0, 600, 0)
      };
    }

    void Update() {

    }

    //生成＆移動
    public void CreatePanel(VersusPanelCode _v) {
      // A delete code only hides the panel; otherwise side picks the frame sprite, unit data fills
      // both halves and the panel moves into view.
      if (_v.delete) {
        HidePanel();
        Logx(CDEnum.BTL, "VSパネル消去");
        return;
      } else {
        SetPanelFlame(_v.side);
        SetParams(_v.units);
        SetPanelPosition(0);
      }
    }
    //非表示
    public void HidePanel() {
      SetPanelPosition(1);
    }

    //座標移動
    private void SetPanelPosition(int n) {
      gameObject.GetComponent<RectTransform>().localPosition = setpos[n];
    }

    private void SetPanelFlame(int d) {
      vsPanel.sprite = vsPanelSprite[d];
    }

    //パラメータ設定
    private void SetParams(List<VersusPanelCode.VsUnitInfo> info) {
      for (int i = 0; i < 2; i++) {
        job[i].sprite = jobSprite[info[i].job];
        hpGauge[i].fillAmount = (float)info[i].hp[0] / (float)info[i].hp[1];
        // Under the "####" pattern a value of 0 prints as an empty string.
        hpText[i].text = info[i].hp[0].ToString("####");
        for (int n = 0; n < 4; n++) {
          // Each unit has four stats: unit 0 uses status texts 0 to 3 and unit 1 uses 4 to 7.
          status[(i * 4) + n].text = info[i].status[n].ToString("###");
        }

        unique[i].text = info[i].unique;
      }
    }

  }

}
