/*
 * Drives a debug overlay for the battle scene that shows live state read from BattleView,
 * BattleCalc and BattleControl, toggles its own panels by keyboard, and enters or leaves the
 * effect and damage test modes. Each test button hides the debug panel and the standby objects,
 * shows its test panel, and writes a new battleProc with procWaitSwitch set to 実行待機. Each return
 * call restores the panels, hides the battle objects and sets battleProc back to 戦闘前会話. The test
 * buttons are enabled only while effectTestButton is true and the battle is in コマンド入力.
 */
using CoreSystem;
using DataSet;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using System.Text;
using TMPro;
using UnityEngine.EventSystems;

namespace BattleSystem
{
	public class TagTestController : MonoBehaviour {

		public EffectTestController ETC;
		public BattleView _view;
		public BattleCalc _calc;
		public BattleControl _ctrl;
		[Header("UI Information")]
		public Canvas	canvas;
		public GameObject	debugPanel;
		public GameObject	effectTestPanel;
		public GameObject	damageTestPanel;
		public Toggle	consoleLog;
		public TextMeshProUGUI	isSurprise;
		public TextMeshProUGUI	isAction;
		public TextMeshProUGUI	isProc;
		public TextMeshProUGUI	isWaitSwitch;
		public TextMeshProUGUI	isSkip;
		public TextMeshProUGUI	isCutin;
		public TextMeshProUGUI	isAuto;
		public TextMeshProUGUI	isP2E;
		public TextMeshProUGUI	isE2P;
		public TextMeshProUGUI initiativeView;
		public Button	effTest;
		public Button	damTest;
		[HideInInspector] public int	range;
		[HideInInspector] public int side;
		[HideInInspector] public int multi;

		[HideInInspector] public StringBuilder	builder = new StringBuilder();

		[HideInInspector] public bool	effectTestButton = true;

		private bool isView;

		[HideInInspector] public bool initiative = true;

		[HideInInspector] public int type;

		private bool	isPlay;
		private bool	display = true;
		private bool	panel = true;
		private bool	info = true;
		/// <summary>
		/// These are true while a test panel is open. effectTestMode also stops the Insert key from
		/// toggling the debug panel.
		/// </summary>
		private bool effectTestMode, damageTestMode;

		protected UserDataSet _userData => UserDataSet.Save;

		/// <summary>
		/// Holds the battleDivision that BattleCalc had when the damage test began, which
		/// OnDamageTestReturn puts back.
		/// </summary>
		private List<DivisionData>	divisionBackup;

		// Use this for initialization
		void Start () {
			// Both test panels start hidden and their buttons disabled until Update sees the
			// command input phase. The whole overlay switches itself off when RootManager.isStart
			// is set.
			effectTestPanel.SetActive(false);
			damageTestPanel.SetActive(false);
			effTest.interactable = false;
			damTest.interactable = false;
			if(CoreSystem.RootManager.RootManager.isStart) this.gameObject.SetActive(false);
		}

		/// <summary>
		/// ユニットデータの全表示（ソート前も表示）
		/// </summary>
		public void	ViewUnitData() {
			// Logs every player and enemy unit, then every division with its unit slots, where an
			// empty slot prints as <None>.
			CDebug.Logx(CDEnum.BTL, "--- unitdata.player:" + _userData.unitData.player.Count + " -----------------------------------");
			foreach(UnitData a in _userData.unitData.player) {
				CDebug.Logx(CDEnum.BTL, "・UnitData["+ a.unique + "(Lv:" + a.levelData.level + "/Rank:" + a.levelData.rank + ")] type=" +a.unitDatas.type+ "  HP=" + a.hp.now +"/" + a.hp.max);
			}
			CDebug.Logx(CDEnum.BTL, "--- unitdata.enemy:" + _userData.unitData.enemy.Count + " -----------------------------------");
			foreach(UnitData a in _userData.unitData.enemy) {
				CDebug.Logx(CDEnum.BTL, "・UnitData[" + a.unique + "(Lv:" + a.levelData.level + "/Rank:" + a.levelData.rank + ")] type=" + a.unitDatas.type  +"  HP=" + a.hp.now +"/" + a.hp.max);
			}
			CDebug.Logx(CDEnum.BTL, "--- divisions.player:" + _userData.divisions.player.Count + " -----------------------------------");
			foreach(DivisionData a in _userData.divisions.player) {
				CDebug.Logx(CDEnum.BTL, "[" + a.unique + "] unit=" + string.Join("/", a.unit.ConvertAll(b => b == null ? "<None>" : b.unique).ToArray()));
			}
			CDebug.Logx(CDEnum.BTL, "--- divisions.enemy:" + _userData.divisions.enemy.Count + " -----------------------------------");
			foreach(DivisionData a in _userData.divisions.enemy) {
				CDebug.Logx(CDEnum.BTL, "[" +a.unique + "] unit=" + string.Join("/", a.unit.ConvertAll(b => b == null ? "<None>" : b.unique).ToArray()));
			}
		}

		/// <summary>
		/// パネルの不透明度を変更
		/// </summary>
		public void	SetOpactiy(float val) {
			// Only the alpha comes from the caller; the color channels stay fixed.
			debugPanel.GetComponent<Image>().color = new Color(255.0f/255.0f, 100.0f/255.0f, 240.0f/255.0f, val);
		}

		/// <summary>
		/// パネルを表示するか
		/// </summary>
		public void	Setwindow(bool b) {
			// isView records the shown state alongside the panel's active flag.
			isView = b;
			debugPanel.SetActive(b);
		}

		public void	ConsoleLog() {
			// Follows the console log toggle, switching all Unity logging on or off.
			Debug.unityLogger.logEnabled = consoleLog.isOn;
		}

		public void OnDamageTestButton() {
			//再生前に状態を保存しておく
			//再生後はこの状態からはじめる
			divisionBackup = _calc.battleDivision;
			damageTestMode = true;
			damageTestPanel.SetActive(true);
			debugPanel.SetActive(false);
			for(int i=0 ; i < _view.standby.Count;i++){
				_view.standby[i].SetActive(false);
			}
			_ctrl.battleProc = BattleControl.BattleProc.テスト終了;
			_ctrl.procWaitSwitch = (int)TagExecRequest.実行待機;
		}
		public void OnDamageTestReturn() {
			_calc.battleDivision = divisionBackup;
			damageTestMode = false;
			damageTestPanel.SetActive(false);
			debugPanel.SetActive(true);
			for(int i=0 ; i < _view.standby.Count;i++){
				_view.standby[i].SetActive(true);
			}
			for(int i=0 ; i < _view.battles.Count;i++){
				_view.battles[i].SetActive(false);
			}
			_ctrl.battleProc = BattleControl.BattleProc.戦闘前会話;
			_ctrl.procWaitSwitch = (int)TagExecRequest.実行待機;
		}

		public void	OnEffectTestButton() {
			effectTestMode = true;
			effectTestPanel.SetActive(true);
			debugPanel.SetActive(false);
			for(int i=0 ; i < _view.standby.Count;i++){
				_view.standby[i].SetActive(false);
			}
			// The effect test panel's EffectTestController.Init runs as a coroutine on this
			// component, not on the panel.
			StartCoroutine(effectTestPanel.GetComponent<EffectTestController>().Init());
			_ctrl.battleProc = BattleControl.BattleProc.テスト入力;
			_ctrl.procWaitSwitch = (int)TagExecRequest.実行待機;
		}

		public void	OnEffectTestReturn() {
			effectTestMode = false;
			effectTestPanel.SetActive(false);
			debugPanel.SetActive(true);
			for(int i=0 ; i < _view.standby.Count;i++){
				_view.standby[i].SetActive(true);
			}
			for(int i=0 ; i < _view.battles.Count;i++){
				_view.battles[i].SetActive(false);
			}
			_ctrl.battleProc = BattleControl.BattleProc.戦闘前会話;
			_ctrl.procWaitSwitch = (int)TagExecRequest.実行待機;
		}

		// Update is called once per frame
		void Update () {
			// While info is on, the status labels are rewritten every frame. When it is off, the
			// labels keep their last text and the test buttons keep their last state.
			if(info) {
				if(effectTestButton && _ctrl.battleProc == BattleControl.BattleProc.コマンド入力) {
					effTest.interactable = true;
					damTest.interactable = true;
				}
				else {
					effTest.interactable = false;
					damTest.interactable = false;
				}

				// The StatusMode label is refreshed only when the view has option data.
				if(!_view.optionData.IsNull()) isSurprise.text = $"StatusMode： {_view.statusMode}";
				isAction.text = "行動数： " + _view.isAction;
				isProc.text   = "行動序列：" + _ctrl.battleProc;
				isWaitSwitch.text = "実行制御：" + _ctrl.procWaitSwitch;
				isSkip.text = "クリック(実行待機)：" + _view.isClickSkip + "(" + _ctrl.tagExec + ")";
				isCutin.text = "カットイン：" + _view.isCutin;
				isAuto.text = "自動戦闘：" + _view.isAuto;
				isP2E.text = "";
				isE2P.text = "";
				// The target lists are cleared and rebuilt each frame, with one line per entry and
				// the target shown as two digits, for example P2E[0]=03.
				for(int i=0 ; i < _calc.Player2EnemyTargetList.Count ; i++) {
					isP2E.text += "P2E["+i+"]="+_calc.Player2EnemyTargetList[i].ToString("00")+"\n";
				}
				for(int i=0 ; i < _calc.Enemy2PlayerTargetList.Count ; i++) {
					isE2P.text += "E2P["+i+"]="+_calc.Enemy2PlayerTargetList[i].ToString("00")+"\n";
				}
			}
			// Backspace appears in all four key checks, so one press flips the canvas, the debug
			// panel, the initiative view and info together. Delete, Insert and End each flip only
			// one of these.
			if(Input.GetKeyDown(KeyCode.Delete) || Input.GetKeyDown(KeyCode.Backspace)) {
				display = !display;
				canvas.enabled = display;
			}

			// Insert is ignored during the effect test, so the debug panel is not reopened over
			// the test panel.
			if((Input.GetKeyDown(KeyCode.Insert) && !effectTestMode) || Input.GetKeyDown(KeyCode.Backspace)) {
				panel = !panel;
				debugPanel.SetActive(panel);
			}
			if(Input.GetKeyDown(KeyCode.End) || Input.GetKeyDown(KeyCode.Backspace)) {
				initiative = !initiative;
				initiativeView.gameObject.SetActive(initiative);
			}
			if(Input.GetKeyDown(KeyCode.Backspace)) info = !info;
		}
	}
}
