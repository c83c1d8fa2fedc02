/*
 * Drives one unit's status panel: HP gauge and text, four stat numbers, death material, selection
 * cursor and target markers. SetProperty must run first, since the update and click handlers read
 * the unit data, calculator, main panel and view it stores. StatusUpdata takes an update code and
 * animates HP and stats with DOTween through the property setters, so each tween step also
 * rewrites the bound text. Pointer handlers show the information card and tooltip. Clicking an
 * enemy panel passes the target to the calculator and then to the main panel.
 */
using System.Collections.Generic;
using CoreSystem;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using static CDebug.CDebugger;
using DG.Tweening;
using Newtonsoft.Json;
using static DataSet.UnitData;
using static BattleSystem.BattleControl;
using static DataSetDef;

namespace BattleSystem {
  public class UnitStatusControl : MonoBehaviour {
    private DataSet.UnitData unitdata;
    int divi, unit;
    //ビュー
    [SerializeField] private BattleCalc calc;
    [SerializeField] private MainPanelControl main;
    [SerializeField] private BattleView view;
    
    //参照
    public UnitInformationCardControl info;
    public UnitMotionControl motion;
    //各獲得画像
    public List<Sprite> jobImage;
    public List<Sprite> divineImage;
    //表示物
    public Image backPlate;
    public Image unitImage;
    public Image hpGauge;
    public TextMeshProUGUI hpText;
    public Image job;
    public Image leader;
    public List<Image> divine;
    public List<TextMeshProUGUI> status;
    public TextMeshProUGUI unique;
    public GameObject button;
    public List<Image> target;
    public Image cursor;
    /// <summary>
    /// Cursor colors as HTML strings with alpha; index 0 is used for cursor code 1 and index 1 for
    /// cursor code 0.
    /// </summary>
    List<string> cursorColor = new List<string> {
      "#EFF2007E", "#F200007E"
    };
    //showProperty
    public int _maxhp;
    public int _hp;
    /// <summary>
    /// Writing hp also redraws the text with _maxhp, both right-aligned to width 4, e.g. 85 of 120
    /// gives "  85/ 120"; _maxhp must be set before hp for the new maximum to show.
    /// </summary>
    public int hp {
      set {
        _hp = value;
        hpText.text = string.Format(
          "{0,4}/{1,4}", _hp, _maxhp);
      }
      get { return _hp; }
    }
    public int _pow;
    /// <summary>
    /// pow, def, spd and wis each write into status slots 0 to 3, so the status list needs at least
    /// four texts.
    /// </summary>
    public int pow {
      set {
        _pow = value;
        status[0].text = _pow.ToString();
      }
      get { return _pow; }
    }
    public int _def;
    public int def {
      set {
        _def = value;
        status[1].text = _def.ToString();
      }
      get { return _def; }
    }
    public int _spd;
    public int spd {
      set {
        _spd = value;
        status[2].text = _spd.ToString();
      }
      get { return _spd; }
    }
    public int _wis;
    public int wis {
      set {
        _wis = value;
        status[3].text = _wis.ToString();
      }
      get { return _wis; }
    }


    void Start() {
      // The cursor starts hidden until an update code or a pointer enter turns it on.
      cursor.enabled = false;
    }

    void Update() {
    }

    //ユニットのモーションコントロールを組み込む
    public void SetMotionControl(UnitMotionControl _m) {
      Logx(CDEnum.BTL, "ステータスにモーションを紐付け：" + unitdata.unique);
      motion = _m;
    }

    //メインパネルから呼び出して布陣情報並びに操作系を組み込む  
    public void SetProperty(DataSet.UnitData ud, BattleCalc bc, BattleView bv, MainPanelControl mp, UnitInformationCardControl info) {
      unitdata = ud;
      calc = bc;
      main = mp;
      view = bv;
      this.info = info;
    }

    //状態による変更を加え、東的な変更を加える
    public void UpdataHpText(List<int> hps) {
      // hps holds current then max HP, and an empty list leaves the panel unchanged; e.g. [85,120]
      // fills the gauge to about 0.708 over 0.5 times view.xWait seconds.
      if (hps.Count > 0) {
        hpGauge.DOFillAmount(hps[0] * 1f / hps[1] * 1f, 0.5f * view.xWait).SetEase(Ease.OutExpo);
        // _maxhp is set before the hp tween starts, so every intermediate text frame shows the new
        // maximum.
        _maxhp = hps[1];
        DOTween.To(() => hp, n => hp = n, hps[0], 0.5f * view.xWait)
          .SetEase(Ease.Linear);
      }
    }
    public void UpdataStatus(List<int> status) {
      // Each stat is capped at 999 before tweening, so 1200 is shown as 999; status must hold at
      // least four values.
      DOTween.To(() => pow, n => pow = n, status[0] > 999 ? 999 : status[0], 0.25f * view.xWait)
        .SetEase(Ease.Linear);
      DOTween.To(() => def, n => def = n, status[1] > 999 ? 999 : status[1], 0.25f * view.xWait)
        .SetEase(Ease.Linear);
      DOTween.To(() => spd, n => spd = n, status[2] > 999 ? 999 : status[2], 0.25f * view.xWait)
        .SetEase(Ease.Linear);
      DOTween.To(() => wis, n => wis = n, status[3] > 999 ? 999 : status[3], 0.25f * view.xWait)
        .SetEase(Ease.Linear);
    }

    //ユニットのアップデートコードを司る
    public void StatusUpdata(UnitUpdateCode up) {
      Logx(CDEnum.BTL, "DivisionStatusController:ステータスの更新 +" + unitdata.unique);
      UpdataHpText(up.hp);
      UpdataStatus(up.status);
      // A life value of "Death" swaps in the main panel's first material, and any other value
      // restores the default by setting null.
      if (up.life == "Death") {
        unitImage.material = main.materials[0];
      } else {
        unitImage.material = null;
      }
      Color cr1, cr2;
      ColorUtility.TryParseHtmlString(cursorColor[0], out cr1);
      ColorUtility.TryParseHtmlString(cursorColor[1], out cr2);

      // Cursor code 0 shows the cursor in the second color, 1 shows it in the first, and any other
      // value hides it.
      if (up.cursor == 0) {
        cursor.color = cr2;
        cursor.enabled = true;
      } else if (up.cursor == 1) {
        cursor.color = cr1;
        cursor.enabled = true;
      } else {
        cursor.color = cr1;
        cursor.enabled = false;
      }
    }

    public void SetTargetCursor(int i, bool b) {
      target[i].enabled = b;
    }

    //回復イベント用の演出
    public void RecoveryUpdata(UnitUpdateCode up) {
      motion.recoveryEvent = false;
      hpGauge.DOFillAmount(up.recovery[0] * 1f / up.recovery[1] * 1f, 0.5f * view.xWait).SetEase(Ease.OutExpo);
      _maxhp = up.recovery[1];
      DOTween.To(() => hp, n => hp = n, up.recovery[0], 0.5f * view.xWait)
      .SetEase(Ease.Linear);
      // The log reads the unit from the calculator's battleDivision at motion's D and U indices,
      // so motion must first be set through SetMotionControl.
      Logx(CDEnum.BTL, "<color=blue>" + calc.battleDivision[motion.D].unit[motion.U].unique +
        " ＋＋＋再生：[Now:" + up.recovery[0]
        + "/Max" + up.recovery[1] + "]</color>");

    }

    public void OnPushEnemyPanel() {
      Logx(CDEnum.BTL, "！！敵ユニット選択！！　　【" + unitdata.unique + "】　" + unitdata.location + "番");
      // Clicks on dead units are ignored.
      if (unitdata.DEATH) return;
      //最前列座標ユニットを探して対象座標を取得する
      calc.SetEnemyTarget(calc.currentDivision[0], calc.BTL_Position(unitdata), unitdata.location);

      var _i = calc.BTL_Position(unitdata);
      // Positions above 2 fold back by three, so 4 becomes 1.
      _i = _i > 2 ? _i - 3 : _i;

      // The target is set for the player side against the current first division, and then the
      // main panel refreshes its targeting.
      calc.Set2Target(ENUM_BATTLE_SIDE.プレイヤー側, calc.currentDivision[0]);
      main.TargetSetter();
    }


    public void OnEnterPanel() {
      // While the info card is already shown, entering does nothing.
      if (info.isView) return;
      cursor.enabled = true;

      info.Init(unitdata);
      info.Show();

      // Any running tooltip coroutine is stopped first, so only one waits at a time; no new one
      // starts while main.tipView is true.
      if (!CoreSystem.CoreExtensions.IsNull(main.tipCoroutine)) {
        StopCoroutine(main.tipCoroutine);
      }
      if (!main.tipView) {
        main.tipCoroutine = StartCoroutine(main.CreateToolTip(unitdata));
      }
    }
    public void OnExitPanel() {
      cursor.enabled = false;
      info.Hide();
      main.DeleteToolTip();
    }

    public void OnLock() {
      // Lock and unlock only toggle the button's interactable state.
      button.GetComponent<Button>().interactable = false;
    }
    public void OnUnLock() {
      button.GetComponent<Button>().interactable = true;
    }
  }
}
