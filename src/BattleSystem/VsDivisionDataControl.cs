/*
 * Builds one battle row of the final result screen. It sizes itself to the larger side's division
 * count, creates one division prefab per row and starts each prefab's setup coroutine with that
 * row's player and enemy division. Header texts, the verdict word and the result image come from
 * the FinalResultBattleCode passed to Init.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using CoreSystem;
using DataSet;
using static CDebug.CDebugger;
using static BattleSystem.BattleControl;

namespace BattleSystem {
  public class VsDivisionDataControl : MonoBehaviour {
    //戦場名、戦争表示
    public TextMeshProUGUI battleField;
    public TextMeshProUGUI battleCount;
    public TextMeshProUGUI winlose;
    public Image image;
    public GameObject vsDivisionPlafab;
    public GameObject panel;
    public GameObject side;


    public List<Sprite> resultImage;    //0:WIN 1:DRAW 2:LOSE
    private List<GameObject> vsDivisionObj;
    private FinalResultControl ctrl;
    private FinalResultBattleCode code;

    /// <summary>
    /// Row heights and y offsets by division count; index count minus 1 is used, so counts run from
    /// 1 to 3.
    /// </summary>
    readonly List<int> vsDataSize =
      new List<int>() { 100, 160, 220 };
    readonly List<int> vsDataPos =
      new List<int>() { -64, -128, -192 };

    void Start() { }

    public void Init(FinalResultControl ctrl, FinalResultBattleCode code) {
      this.ctrl = ctrl;
      this.code = code;

      vsDivisionObj = new List<GameObject>();

      // E.g. 2 player and 3 enemy divisions give 3 rows, a height of 220 and rows at y -64, -128
      // and -192.
      var _count = Math.Max(code.players.Count, code.enemys.Count);
      base.GetComponent<RectTransform>().sizeDelta =
        new Vector2(base.GetComponent<RectTransform>().sizeDelta.x,
          vsDataSize[_count - 1]);
      panel.GetComponent<RectTransform>().sizeDelta =
        base.GetComponent<RectTransform>().sizeDelta;

      // Side 1 resets the side marker scale to 1; for any other side the prefab's own scale stays.
      if (code.side == 1) side.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

      for (var en = 0; en < _count; en++) {
        Logx(CDEnum.BTL, "--師団作成：" + en + "番");
        var _obj = Instantiate(vsDivisionPlafab, this.transform);
        var _pos = _obj.GetComponent<RectTransform>().anchoredPosition;
        _pos.y = vsDataPos[en];
        _obj.GetComponent<RectTransform>().anchoredPosition = _pos;


        battleCount.text = string.Format("第{0}戦", code.index);
        // Full-width equals signs in the field and invader names are shown as ASCII "=".
        battleField.text = string.Format("【{0}】に『{1}』が侵攻！", code.field.Replace("＝", "="), code.invader.Replace("＝", "="));
        var a = new List<FinalResultBattleCode.Divisions>();
        // When one side has fewer divisions it passes null for that row, so the prefab's Init
        // receives one null argument.
        if (code.players.Count > en)
          a.Add(code.players[en]);
        else
          a.Add(null);

        if (code.enemys.Count > en)
          a.Add(code.enemys[en]);
        else
          a.Add(null);

        base.StartCoroutine(_obj.gameObject.GetComponent<VsDivisionPrefabControl>().Init(a[0], a[1]));
      }
      winlose.text = GetResult();
      // A positive result picks LOSE, zero picks DRAW and a negative result picks WIN.
      image.sprite = resultImage[code.result > 0 ? 2 : code.result == 0 ? 1 : 0];
    }
    private string GetResult() {
      // Side 0 and side 1 word the same result codes differently; negative codes read as wins,
      // positive ones as losses, and any other value, including 0, reads as a draw.
      if (code.side == 0) {
        switch (code.result) {
          case -1: return "完勝";
          case -2: return "優勢";
          case -3: return "勝利s";
          case 1: return "全滅";
          case 2: return "敗走";
          case 3: return "撤退";
          default: return "引分";
        }
      } else {
        switch (code.result) {
          case -1: return "完勝";
          case -2: return "防衛";
          case -3: return "勝利s";
          case 1: return "陥落";
          case 2: return "防衛";
          case 3: return "撤退";
          default: return "引分";
        }
      }
    }
    void Update() { }
  }
}
