/*
 * Drives the battle screen from a stream of string tags. OnExecCue decodes each tag's first
 * element into a code object and starts a coroutine that animates units, status panels, plates,
 * cut-ins or modals. The coroutines coordinate through shared counters (isMake, isAction,
 * isSurprise) and flags (isWarfare, isStage, isStandbyMove, startCutin, makeStart). They poll
 * these with WaitForSecondsSkipFunc, whose predicate is the condition to keep waiting on, as the
 * null checks in ViewInit show. Start allocates the tag stores and launches ViewInit, which waits
 * for user data, option data and unit creation, then either shows status or initializes the
 * encounter panel. Tween timing mostly scales with xWait, and the battle-mode flag in user data
 * gates music, surprise plates and the encounter branch.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using DG.Tweening;
using DG.Tweening.Core;
using Newtonsoft.Json;
using NCalc;
using CoreSystem;
using DataSet;
using CoreSystem.SoundManager;

namespace BattleSystem {

	public partial class BattleView : ViewCueBase {

		[SerializeField] private EffectTestController _ETC;

		/// <summary>
		/// Exposed as tagTest. Action appends one ATT or DEF line per action to its builder and
		/// removes that line when the action ends. ViewInit clears its effectTestButton in the
		/// non-battle branch.
		/// </summary>
		[SerializeField] private TagTestController _TTC;

		public EffectTestController effTest{
			get { return _ETC; }
		}

		public TagTestController tagTest{
			get { return _TTC; }
		}

		[SerializeField] private GameObject VersusPanel;

		[SerializeField] private BattleUiHandler uiHandler;
		[SerializeField] private MainPanelControl ctrlMain;
		[SerializeField] private EncountPanelControl ctrlEncount;
		[SerializeField] private FieldPanelControl ctrlField;
		[SerializeField] private TacticsEffectControl ctrlTactics;
		[SerializeField] private VersusPanelControl ctrlVersus;
		[SerializeField] private AssistCutinControl ctrlAssist;
		/// <summary>
		/// Indexed by AssistCutinCode.side in AssistCutin2, so it needs one entry for every side
		/// value an assist2 tag can carry.
		/// </summary>
		[SerializeField] private List<AssistCutinControl2> ctrlAssist2;
		[SerializeField] private CutinControl ctrlCutin;
		[SerializeField] private StanceInterfaceControl ctrlStance;
		[SerializeField] private ResultControl ctrlResult;
		/// <summary>
		/// Made modal by the modal tag and again after every battle script. Released through
		/// CoreModalControl by restore, Delete and BattleScriptEnd.
		/// </summary>
		[SerializeField] private GameObject waitCanvas;

		[SerializeField] private BattleControl ctrl;

		public BattleControl btlCtrl{
			get { return ctrl; }
		}

		[SerializeField] private BattleCalc battleCalc;

		public BattleCalc calc{
			get { return battleCalc; }
		}

		[SerializeField] private BattleExec battleExec;

		public BattleExec exec{
			get { return battleExec; }
		}

		/// <summary>
		/// Owns the standby and battle unit objects, the legion position tables, the layer orders
		/// and the standby-area move flag that isStandbyMove wraps.
		/// </summary>
		[SerializeField] private UnitSpriteControl unitSprite;

		/// <summary>
		/// Start sets it to white so the scene opens covered. BattleInit fades it out and
		/// deactivates it at the end, and BlackIn and BlackOut toggle it for the fade tags.
		/// </summary>
		[SerializeField] private GameObject fadePanel;
		[SerializeField] private UnitControl unitCtrl;
		public UnitControl UnitCtrl{
			get { return unitCtrl; }
		}

		[SerializeField] private GameObject mainCamera;

		public bool isCutin{
			get { return ctrlCutin.isPlay; }
		}

		[SerializeField] private GameObject Scenery;
		[SerializeField] private GameObject battleScript;
		[SerializeField] private GameObject attackerBoardPrefab;
		/// <summary>
		/// Holds only the latest board made by Action: each type-0 action with a script
		/// instantiates a new one and overwrites this reference.
		/// </summary>
		private GameObject attackerBoard;
		[SerializeField] private GameObject damageParent;
		public List<GameObject> damageObjects = new List<GameObject>();
		[SerializeField] private GameObject variousParent;
		public List<GameObject> variousObjects = new List<GameObject>();
		[SerializeField] private GameObject surpriseParent;
		/// <summary>
		/// ShowSurprisePlate uses index 1 for divisions 0-2 and index 0 for divisions 3-5.
		/// </summary>
		[SerializeField] private List<GameObject> surprisePanlePrefab;
		[SerializeField] private GameObject tacticsEffectIconprefab;
		[SerializeField] private List<GameObject> tacticsEffectIconPanel;
		[SerializeField] private GameObject WarfarePanle;
		[SerializeField] private TextMeshProUGUI WarfarePanleText;
		/// <summary>
		/// Indexed by the start time value in ShowWarfarePlate and by the remapped result (0, 2, 3,
		/// 4 or 5) in ShowResultPlate, so it needs at least six entries.
		/// </summary>
		[SerializeField] private List<Sprite> warfarePanleImages;
		/// <summary>
		/// Index 0 serves divisions below 3 and index 1 the rest. Action also passes the matching
		/// transform as the parent for explosion-type particles.
		/// </summary>
		[SerializeField] private List<GameObject> selfExplosion;
		[SerializeField] private GameObject encountExplosion;

		public List<GameObject> standby {
			get { return unitSprite.standby; }
		}

		public List<GameObject> battles {
			get { return unitSprite.battles; }
		}

		public List<GameObject> statusUnitPanels {
			get { return ctrlMain.statusUnitPanels; }
		}

		public List<GameObject> statusDiviPanels {
			get { return ctrlMain.statusDiviPanels; }
		}

		private int _target;

		/// <summary>
		/// True while the opening or result plate is moving. HideWarfarePlate clears it from the
		/// plate tween's final callback, and UnitMoveFirst, ShowSurprisePlate and BattleInit wait
		/// while it stays true.
		/// </summary>
		[HideInInspector] public bool isWarfare = true;
		[HideInInspector] public bool makeEnd;
		[HideInInspector] public bool openEnd;
		[HideInInspector] public bool isWaitModal;
		[HideInInspector] public bool isBattleExec;
		[HideInInspector] public bool isTagExe;
		/// <summary>
		/// Added to waitTime inside xWait, so a waitTime of 0 still gives a positive scale of
		/// 0.0001 for every tween duration multiplied by xWait.
		/// </summary>
		[HideInInspector] public float miniWait = 0.0001f;
		/// <summary>
		/// Public backing counter. Writes through isMake log an error when the count goes negative;
		/// direct writes to this field skip that check.
		/// </summary>
		public int _isMake;
		private int _isMove;
		public int _isAction;
		public int _isPanels;
		/// <summary>
		/// Number of surprise plates still on screen. ShowSurprisePlate raises it once per plate,
		/// HideSurprisePlate lowers it, and ClickSkip forces it to 0.
		/// </summary>
		[HideInInspector] public int isSurprise;

		public UnitSpriteControl unitSpriteCtrl;

		[HideInInspector] public CoreSystem.OptionDataSet optionData;
		[HideInInspector] public List<Vector3> unitDefaultPositions;
		private List<Vector3> statusPosion;

		[HideInInspector] public List<Selectable> selPlayer = new List<Selectable>();
		[HideInInspector] public List<Selectable> selEnemy = new List<Selectable>();

		/// <summary>
		/// Allocated once in Start and filled in place by the regist tag. The open tag passes this
		/// same instance to ShowMotion.
		/// </summary>
		private RegistCode _registTag;
		private List<ActionCode> _actTag;
		private ResultCode _resultTag;
		private GeographicCode _geograpTag;
		/// <summary>
		/// Filled by assist tags and played together by the assistView tag; AssistCutin clears it
		/// after the cut-in ends.
		/// </summary>
		private List<CutinCode> _assistCutinTag;
		private List<AssistCutinCode> _assistCutinTag2;
		/// <summary>
		/// Every make tag's code and every diviPlate code are kept in these lists, so the
		/// diviStatus tag can build the division panels from the full set.
		/// </summary>
		private List<UnitSpriteCode> _unitLegionTags;
		private List<DiviPlateCode> _diviLegionTag;

		public Camera viewCamera {
			get { return mainCamera.GetComponent<Camera>(); }
		}

		[HideInInspector] public bool isClickSkip;
		[HideInInspector] public bool modalMode;

		public UserDataSet userdata{
			get { return UserDataSet.Save; }
		}

		/// <summary>
		/// Counts unit builds in progress. Units raises it on entry and lowers it on exit; UnitMove
		/// and CreateDivisionStatus wait while it is above 0. ViewInit waits until makeStart is set
		/// and it is back to 0.
		/// </summary>
		[HideInInspector] public int isMake
		{
			get { return _isMake; }
			set
			{
				_isMake = value;
				if (_isMake < 0)
				{
					CDebug.SysError("_isMake がマイナスになってるよ！");
				}
			}
		}

		/// <summary>
		/// Proxies StageData.isMove on the Scenery object. UnitMove sets it true before StageMove,
		/// and Action, field, versus, cut-in and update coroutines wait on it.
		/// </summary>
		[HideInInspector] public bool isStage
		{
			get { return Scenery.GetComponent<StageData>().isMove; }
			set { Scenery.GetComponent<StageData>().isMove = value; }
		}

		[HideInInspector] public bool isStandbyMove
		{
			get { return unitSprite.isStandbyAreaMove; }
			set { unitSprite.isStandbyAreaMove = value; }
		}

		[HideInInspector] public int isMove
		{
			get { return _isMove; }
			set
			{
				_isMove = value;
				if (_isMove < 0)
				{
					CDebug.SysError("_isMove がマイナスになってるよ！");
				}
			}
		}

		/// <summary>
		/// Counts running unit actions. Action holds it up for its body, and the first-move tweens
		/// hold it through the backing field. CreateField and BattleScript wait while it is above
		/// 0.
		/// </summary>
		[HideInInspector] public int isAction
		{
			get { return _isAction; }
			set
			{
				_isAction = value;
				if (_isAction < 0)
				{
					CDebug.SysError("_isAction がマイナスになってるよ！(" + _isAction + ")");
				}
			}
		}

		[HideInInspector] public int isPanel
		{
			get { return _isPanels; }
			set
			{
				_isPanels = value;
				if (_isPanels < 0)
				{
					CDebug.SysError("_isPanels がマイナスになってるよ！");
				}
			}
		}

		/// <summary>
		/// These option-backed properties dereference _optoinData.battleOption, which ViewInit
		/// waits to see non-null before it proceeds.
		/// </summary>
		[HideInInspector] public bool isClick
		{
			get { return _optoinData.battleOption.click; }
			set { _optoinData.battleOption.click = value; }
		}

		/// <summary>
		/// RoundBattlingEnd passes this as the wait time when click mode is off.
		/// </summary>
		[HideInInspector] public float zWait
		{
			get { return _optoinData.battleOption.clickWait; }
			set { _optoinData.battleOption.clickWait = value; }
		}

		[HideInInspector] public bool isAuto
		{
			get { return _optoinData.battleOption.auto; }
			set { _optoinData.battleOption.auto = value; }
		}

		[HideInInspector] public float xWait
		{
			get { return _optoinData.battleOption.waitTime + miniWait; }
			set { _optoinData.battleOption.waitTime = value; }
		}

		[HideInInspector] public bool hoarseness
		{
			get { return _optoinData.battleOption.hoarseness; }
		}

		[HideInInspector] public bool particle
		{
			get { return _optoinData.battleOption.particle; }
		}

		[HideInInspector] public bool viewCutin
		{
			get { return _optoinData.battleOption.viewCutin; }
		}

		[HideInInspector] public bool viewPlate
		{
			get { return _optoinData.battleOption.viewPlate; }
		}

		[HideInInspector] public bool viewVersus
		{
			get { return _optoinData.battleOption.viewVersus; }
		}

		[HideInInspector] public bool collective
		{
			get { return _optoinData.battleOption.collective; }
		}

		[HideInInspector] public int scriptEvent
		{
			get { return _optoinData.battleOption.script; }
		}

		/// <summary>
		/// A value of 0 makes BattleInit hide the division status parent. A value of 1 makes Action
		/// bind the acting unit to its division panel as well as its unit panel.
		/// </summary>
		[HideInInspector] public int statusMode
		{
			get { return _optoinData.battleOption.statusMode; }
			set { _optoinData.battleOption.statusMode = value; }
		}

		[HideInInspector] public float tipWait
		{
			get { return _optoinData.battleOption.tooltip; }
			set { _optoinData.battleOption.tooltip = value; }
		}

        #region ゲームフロー管理

        /// <summary>
        /// Every frame, isStandBy is set false while a dialog is open, before UpdateCall runs.
        /// </summary>
        private void Update () {
	        isStandBy = !DialogControl.isDialog;

	        UpdateCall();
        }

        /// <summary>
        /// Re-running setup only calls SetControlComponents, which is empty here.
        /// </summary>
        public override void ResetControlComponents(){
	        SetControlComponents();
        }

        public override void SetControlComponents(){
		}

		public override void SetInitialize(object obj){
		}

		public override void DrawUpdate(){
		}

		/// <summary>
		/// tag[0] selects the handler, and the whole array is handed to each code type's Decode.
		/// The array needs at least one element. Unknown tags reach no case and only produce the
		/// log line above.
		/// </summary>
		public override void OnExecCue(string[] tag){
			CDebug.Logx(CDEnum.BTL, tag[0] + ".タグ処理：tag[" + string.Join("/", tag) + "]");

			switch (tag[0]){
				case "open":
					StartCoroutineSynchronized(ShowMotion(_registTag));
					break;
				case "close":
					StartCoroutineSynchronized(CloseMotion());
					break;
				case "make":
					var usc = new UnitSpriteCode();
					usc.Decode(tag);
					StartCoroutineSynchronized(Units(usc));
					// The code is stored after its coroutine starts; diviStatus later reads the
					// whole list.
					_unitLegionTags.Add(usc);
					CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]ユニット作成</b>");
					break;
				case "diviPlate":
					var dpc = new DiviPlateCode();
					dpc.Decode(tag);
					StartCoroutineSynchronized(CreateDiviOlate(dpc));
					_diviLegionTag.Add(dpc);
					CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]師団プレート作成</b>");
					break;
				case "field":
					var fdc = new FieldDatacode();
					fdc.Decode(tag);
					StartCoroutineSynchronized(CreateField(fdc));
					CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]フィールド情報作成</b>");
					break;
				case "diviStatus":
					// Passes the accumulated make and diviPlate codes, so this tag is only
					// complete after every make and diviPlate tag has arrived.
					StartCoroutineSynchronized(CreateDivisionStatus(_unitLegionTags, _diviLegionTag));
					CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]師団ステータス作成(レギオン表示)</b>");
					break;
				case "makeStart":
					// Setting makeStart lets ViewInit continue once no unit build is still
					// running.
					makeStart = true;
					CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]ユニット情報作成終了[" + makeStart.ToString() + "]</b>");
					break;
				case "tacticsIcons":
					var tec = new TacticsEffectIconCode();
					tec.Decode(tag);
					StartCoroutineSynchronized(CreateTacticsEffectIcon(tec));
					CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]戦術効果アイコン</b>");
					break;
				case "regist":
					// Decodes into the existing _registTag instance instead of creating a new one,
					// so the open tag sees the same values.
					_registTag.Decode(tag);
					StartCoroutineSynchronized(BattleInit(_registTag));
					CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]戦場作成</b>");
					break;
				case "unitUpdate":
					var uuc = new UnitUpdateCode();
					uuc.Decode(tag);
					StartCoroutineSynchronized(EntryUpdateUnit(uuc));
					break;
				case "diviUpdate":
					// Hides every division cursor before the update. Slots are checked with IsNull
					// because a division may have no panel.
					for (var i = 0; i < statusDiviPanels.Count; i++){
						if (!statusDiviPanels[i].IsNull())
							statusDiviPanels[i].GetComponent<DivisionStatusController>().CursorHideAll();
					}
					var duc = new DiviUpdateCode();
					duc.Decode(tag);
					StartCoroutineSynchronized(EntryUpdateDivi(duc));
					break;
				case "assist2":
					// When cut-ins are off, the tag is not decoded and is only logged.
					if (viewCutin){
						var acc = new AssistCutinCode();
						acc.Decode(tag);
						StartCoroutineSynchronized(AssistCutin2(acc));
					}
					CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]新式アシストスキルカットイン開始</b>");
					break;
				case "assist":
					if (viewCutin){
						var asc = new CutinCode();
						asc.Decode(tag);
						// Codes are only queued here; the assistView tag plays the whole queue.
						_assistCutinTag.Add(asc);
					}
					CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]アシストスキルカットイン集計</b>");
					break;
				case "assistView":
					if (viewCutin) StartCoroutineSynchronized(AssistCutin());
					CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]アシストスキルカットイン開始</b>");
					break;
				case "cutin":
					if (viewCutin){
						var cc = new CutinCode();
						cc.Decode(tag);
						StartCoroutineSynchronized(Cutin(cc));
					}
					CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]戦術スキルカットイン</b>");
					break;
				case "vsPanel":
					var vpc = new VersusPanelCode();
					vpc.Decode(tag);
					StartCoroutineSynchronized(CreateVersusPanel(vpc));
					break;
				case "action":
					var ac = new ActionCode();
					ac.Decode(tag);
					StartCoroutineSynchronized(Action(ac));
					break;
				case "tactical":
					break;
				case "delete":
					StartCoroutineSynchronized(Delete());
					break;
				case "viewResult":
					// tag[1] must be an integer result code, because int.Parse throws on anything
					// else.
					StartCoroutineSynchronized(ShowResultPlate(int.Parse(tag[1])));
					break;
				case "modal":
					OnActiveWaitModal();
					break;
				case "restore":
					StartCoroutineSynchronized(OnPassiveWaitModal());
					break;
				case "lastFight":
				// Both tags end the round the same way.
				case "lastAttack":
					StartCoroutineSynchronized(RoundBattlingEnd());
					break;
				case "nextRound":
					// nextRound reuses the unit move-in.
					StartCoroutineSynchronized(UnitMove("in"));
					break;
				case "result":
					_resultTag.Decode(tag);
					StartCoroutineSynchronized(ViewResult());
					break;
				case "script":
					var sc = new ScriptCode();
					sc.Decode(tag);
					StartCoroutineSynchronized(BattleScript(sc));
					break;
				case "scriptEnd":
					StartCoroutineSynchronized(BattleScriptEnd());
					break;
				case "makeGeographic":
					// Replaces the stored geographic code object; no coroutine runs for this tag.
					_geograpTag = new GeographicCode();
					_geograpTag.Decode(tag);
					break;
				case "blackin":
					StartCoroutineSynchronized(BlackIn());
					break;
				case "blackout":
					StartCoroutineSynchronized(BlackOut());
					break;
				case "unitFirst":
					StartCoroutineSynchronized(UnitMoveFirst());
					break;
				case "unitIn":
					StartCoroutineSynchronized(UnitMove("in"));
					break;
				case "unitOut":
					StartCoroutineSynchronized(UnitMove("out"));
					break;
				case "explosion":
					EncuntExplosion();
					break;
				case "theWorld":
					StartCoroutineSynchronized(TheWorld(true));
					break;
				case "standbyUpdata":
					StandByUpdata();
					break;
				case "LastStatusUpdata":
					ctrlEncount.EncountUpdata();
					break;
				case "encountScript":
					EncountScript es = new EncountScript();
					es.Decode(tag);
					this.EncountScript(es);
					break;
			}
		}

		#endregion

		#region 画面初期化

		/// <summary>
		/// The tag stores are only allocated here, at field declaration they are null, so handlers
		/// that add to them depend on Start having run.
		/// </summary>
		private void Start () {
			fadePanel.GetComponent<Image>().color = Color.white;

			_registTag = new RegistCode();

			_resultTag = new ResultCode();

			_geograpTag = new GeographicCode();

			_unitLegionTags = new List<UnitSpriteCode>();
			_diviLegionTag = new List<DiviPlateCode>();

			_assistCutinTag = new List<CutinCode>();
			_assistCutinTag2 = new List<AssistCutinCode>();

			// Replaces the list created by the field initializer with a fresh empty one.
			damageObjects = new List<GameObject>();

			StartCoroutine(ViewInit());
		}

		private List<string> particleCache = new List<string>();
		private List<string> soundCache = new List<string>();

		/// <summary>
		/// Mounts a particle bundle, then waits in turn for user data, option data and the end of
		/// unit creation before copying the options into optionData.
		/// </summary>
		private IEnumerator ViewInit(){
			yield return AssetLoad.AssetBundleMount("particle@KYME_healCircle");

			yield return new WaitForSecondsSkipFunc(-1f, () => _userData.IsNull());
			CDebug.Logx(CDEnum.BTL, "各種データ読込完了：" + _userData);

			yield return new WaitForSecondsSkipFunc(-1f, () => _optoinData.IsNull());
			CDebug.Logx(CDEnum.BTL, "バトルオプション設定完了：" + _optoinData.battleOption);

			CDebug.Logx(CDEnum.BTL, "ユニット情報作成待ち：" + makeStart.ToString() + " / isMake=" + isMake);

			yield return new WaitForSecondsSkipFunc(-1f, () => !makeStart || isMake > 0);

			optionData = _optoinData;

			CDebug.Logx(CDEnum.BTL, "ユニット情報作成待ち終了：" + makeStart.ToString() + " / isMake=" + isMake);

			CDebug.Logx(CDEnum.BTL, "バトルモード：" + userdata.gameData.battleData.mode.ToString());
			// In battle mode the status view is shown at once. Otherwise the branch waits for
			// InitializeEnd, turns off the tag-test button and initializes the encounter panel.
			if (userdata.gameData.battleData.mode)
			{
				ctrlMain.statusView();
			}
			else
			{
				yield return new WaitForSecondsSkipFunc(-1f, () => !InitializeEnd);

				CDebug.Logx(CDEnum.BTL, "初期設定完了：" + InitializeEnd);
				tagTest.effectTestButton = false;
				ctrlEncount.Init();
			}
		}

		#endregion

		#region 味方・敵本体処理

		//味方配置スプライト作製
		private IEnumerator Units(UnitSpriteCode _m){
			// Builds one standby unit. It picks the UnitData by dominion (0 is the player list,
			// any other value the enemy list) and index, binds sprite and control, places the
			// unit, then pushes it sideways. isMake stays raised for the whole body, which has no
			// yield before its end, so waiters see the build as in progress.
			var time = Time.realtimeSinceStartup;

			isMake++;
			UnitData ud;
			if (_m.dominion == 0)
				ud = userdata.unitData.player[_m.index];
			else
				ud = userdata.unitData.enemy[_m.index];

			CDebug.Logx(CDEnum.BTL, "Unit作成開始【"+ud.unique+"】: _m.num=" + _m.num + " _m.dominion=" + _m.dominion + " _m.index=" + _m.index);

			StartCoroutine(ctrlMain.CreateUnitStatus(_m, ud));
			if(_m.remake)
				standby[_m.num].GetComponent<UnitMotionControl>().Stop();

			standby[_m.num].GetComponent<UnitMotionControl>().sprite.sprite = AssetLoad.Load<Sprite>(_m.image);
			var res = calc.ConvertLocalLocation(_m.num, false); //師団番号と番号を求める
			standby[_m.num].GetComponent<UnitMotionControl>().CtrlInit(res[0], ud,
			   standby[_m.num].GetComponent<UnitMotionControl>().sprite.sprite, unitSprite, this, calc);

			// Enemy slots start at 18, so this turns the global number into a per-side index into
			// the legion and layer tables. For example, enemy num 20 gives 2, and player num 5
			// stays 5.
			var n = _m.dominion == 0 ? _m.num : _m.num - 18;

			CDebug.Logx(CDEnum.BTL, "【配置設定】　_m.legion=" + _m.legion + " _m.num=" + _m.num + " _m.dominion ( l )=" + n);

			// legion selects the layout table; any value other than 2 or 3 uses legion1.
			switch (_m.legion)
			{
				case 2:
					// The same position is stored as defaultStandbyPosition, which UnitMoveFirst
					// later tweens back to.
					standby[_m.num].transform.position = standby[_m.num].GetComponent<UnitMotionControl>().defaultStandbyPosition = unitSprite.legion2[n];
					break;
				case 3:
					standby[_m.num].transform.position = standby[_m.num].GetComponent<UnitMotionControl>().defaultStandbyPosition = unitSprite.legion3[n];
					break;
				default:
					standby[_m.num].transform.position = standby[_m.num].GetComponent<UnitMotionControl>().defaultStandbyPosition = unitSprite.legion1[n];
					break;
			}

			// Enemy units are mirrored: the sprite flips on X and PositionFlip is applied with
			// only its first flag set.
			if (_m.dominion == 1)
			{
				standby[_m.num].GetComponent<UnitMotionControl>().sprite.flipX = true;
				standby[_m.num].transform.PositionFlip(true, false, false);
			}

			standby[_m.num].GetComponent<UnitMotionControl>().sprite.sortingOrder = unitSprite.layerOrder[n];
			standby[_m.num].GetComponent<UnitMotionControl>().Normal();
			if(particle)
				standby[_m.num].GetComponent<UnitMotionControl>().SetAilment(_m.ailment, true);
			
			// Shifts the unit 20 units sideways, or 15 on a remake: players to +x and enemies to
			// -x. UnitMoveFirst then slides them back in; for example, a player placed at x = 3
			// starts at x = 23.
			var i = _m.remake ? 15 : 20;
			if (_m.dominion == 0)
				standby[_m.num].transform.position = new Vector3(standby[_m.num].transform.position.x + i,
					standby[_m.num].transform.position.y, standby[_m.num].transform.position.z);
			else
				standby[_m.num].transform.position = new Vector3(standby[_m.num].transform.position.x - i,
					standby[_m.num].transform.position.y, standby[_m.num].transform.position.z);

			if (_m.enable)
			{
				standby[_m.num].GetComponent<UnitMotionControl>().sprite.enabled = true;
			}
			else
			{
				standby[_m.num].GetComponent<UnitMotionControl>().sprite.enabled = false;
			}

			isMake--;

            time = Time.realtimeSinceStartup - time;
            CDebug.Logx(CDEnum.BTL, "--[" + _m.num.ToString("00") + " ユニットオブジェクト作成時間(総合)：" + time.ToString("0.00000") + "] ");

			yield break;
		}

		///初期表示時のユニットの移動
		private IEnumerator UnitMoveFirst(){
			// Waits until the opening plate and all surprise plates are gone, then tweens every
			// standby unit's x back toward its stored default.
			yield return new WaitForSecondsSkipFunc(-1f, () => isWarfare);

			yield return new WaitForSecondsSkipFunc(-1f, () => isSurprise > 0);

			CDebug.Logx(CDEnum.BTL, "初回ユニット移動：" + standby.Count);

			for (int i = 0; i < standby.Count; i++){
				// Units whose D is below 3 tween to the stored x with a 0.02 s stagger per index.
				// The others tween to the negated stored x with an (i - 18) * 0.01 s stagger, so
				// slot 18 starts at once and slot 20 after 0.02 s.
				if (standby[i].GetComponent<UnitMotionControl>().D < 3){
					standby[i].transform.DOMoveX(standby[i].GetComponent<UnitMotionControl>().defaultStandbyPosition.x,
					                            0.5f).SetDelay(i * 0.02f).SetEase(Ease.OutBounce).OnStart(() => {_isAction++;}).OnComplete(() => {_isAction--;});
				}
				else{
					standby[i].transform.DOMoveX(-standby[i].GetComponent<UnitMotionControl>().defaultStandbyPosition.x,
					                            0.5f).SetDelay((i - 18) * 0.01f).SetEase(Ease.OutBounce).OnStart(() => {_isAction++;}).OnComplete(() => {_isAction--;});
				}

				// Slots 0, 6 and 12 map to player divisions 0, 1 and 2. For each occupied one, the
				// leader's first movement id picks sound 14 or sound 0. The 0.1 s pause also
				// delays the tweens of all later slots.
				if(i == 0 || i == 6 || i == 12){
					if(calc.BTL_Player[i == 0 ? 0 : i == 6 ? 1 : 2].CheckUnit() != 0){
						if(calc.BTL_Player[i == 0 ? 0 : i == 6 ? 1 : 2].LEADER.unitDatas.movement[0].id == "T001" ||
						   calc.BTL_Player[i == 0 ? 0 : i == 6 ? 1 : 2].LEADER.unitDatas.movement[0].id == "T002"){
							SoundManager5.Instance.PlaySound("",  "effectaudio/" + DataSetDef.STR_BATTLE_SOUNDS[14]);
						}
						else{
							SoundManager5.Instance.PlaySound("",  "effectaudio/" + DataSetDef.STR_BATTLE_SOUNDS[0]);
						}

						yield return new WaitForSecondsRealtime(0.1f);
					}
				}
			}
		}

		/// <summary>
		/// Moves the stage and then the standby area in the given direction ("in" or "out"). It
		/// first turns off the monotone effect and waits for any unit build to finish.
		/// </summary>
		private IEnumerator UnitMove(string mode){
			isStage = true;

			mainCamera.GetComponent<PostEffectMonoTone>().enabled = false;

			yield return new WaitForSecondsSkipFunc(-1f, () => isMake > 0);

			Scenery.GetComponent<StageData>().StageMove(mode);

			// For "in", division cursors are hidden, and the standby move waits until the stage
			// move clears isStage.
			if (mode == "in"){
				foreach (var _i in ctrlMain.statusDiviPanels)
				{
					if (!_i.IsNull())
						foreach (var _j in _i.GetComponent<DivisionStatusController>().cursor){
							_j.enabled = false;
						}
				}

				yield return new WaitForSecondsSkipFunc(-1f, () => isStage);
			}

			unitSprite.StandbyAreaMove(mode);
		}

		#endregion

		#region ステータス処理

		private IEnumerator CreateDiviOlate(DiviPlateCode dpc){
			ctrlMain.CreateDivisionPanel(dpc);

			yield break;
		}

		///師団ステータス作製
		private IEnumerator CreateDivisionStatus(List<UnitSpriteCode> usc, List<DiviPlateCode> dpc){
			// Six default plate codes, one per legion index; any legion with no diviPlate code
			// keeps its default.
			var divi = DataSetDef.SetInitialize<DiviPlateCode>(6);

			yield return new WaitForSecondsSkipFunc(-1f, () => isMake > 0);

			var lCnt = new List<int>{0, 0}; //0 => the player / 1 => the enemy

			for (var i = 0; i < dpc.Count; i++) lCnt[dpc[i].dominion] = dpc[i].legion + 1;

			var leg0 = new List<UnitSpriteCode>();
			var leg1 = new List<UnitSpriteCode>();
			var leg2 = new List<UnitSpriteCode>();
			var leg3 = new List<UnitSpriteCode>();
			var leg4 = new List<UnitSpriteCode>();
			var leg5 = new List<UnitSpriteCode>();

			// For example, num 14 goes to leg2 and num 25 to leg4.
			for (var i = 0; i < usc.Count; i++){
				if (usc[i].num < 6) leg0.Add(usc[i]);
				else if (usc[i].num < 12) leg1.Add(usc[i]);
				else if (usc[i].num < 18) leg2.Add(usc[i]);
				else if (usc[i].num < 24) leg3.Add(usc[i]);
				else if (usc[i].num < 30) leg4.Add(usc[i]);
				else leg5.Add(usc[i]);
			}

			// If two plate codes share a legion, the later one wins.
			for (var i = 0; i < dpc.Count; i++) divi[dpc[i].legion] = dpc[i];

			CDebug.Logx(CDEnum.BTL, "leg0(" + leg0.Count + ")=" + (leg0.Count == 0 ? "N/A" : string.Join("/", leg0.ConvertAll(a => a.num.ToString()).ToArray())));
			CDebug.Logx(CDEnum.BTL, "leg1(" + leg1.Count + ")=" + (leg1.Count == 0 ? "N/A" : string.Join("/", leg1.ConvertAll(a => a.num.ToString()).ToArray())));
			CDebug.Logx(CDEnum.BTL, "leg2(" + leg2.Count + ")=" + (leg2.Count == 0 ? "N/A" : string.Join("/", leg2.ConvertAll(a => a.num.ToString()).ToArray())));
			CDebug.Logx(CDEnum.BTL, "leg3(" + leg3.Count + ")=" + (leg3.Count == 0 ? "N/A" : string.Join("/", leg3.ConvertAll(a => a.num.ToString()).ToArray())));
			CDebug.Logx(CDEnum.BTL, "leg4(" + leg4.Count + ")=" + (leg4.Count == 0 ? "N/A" : string.Join("/", leg4.ConvertAll(a => a.num.ToString()).ToArray())));
			CDebug.Logx(CDEnum.BTL, "leg5(" + leg5.Count + ")=" + (leg5.Count == 0 ? "N/A" : string.Join("/", leg5.ConvertAll(a => a.num.ToString()).ToArray())));

			// Legions 0 and 3 are always built. Legions 1, 4, 2 and 5 are built only when they
			// have units; otherwise the two-int overload gets index 0 for legions 1 and 2 or 1 for
			// legions 4 and 5, plus the legion number.
			yield return StartCoroutine(ctrlMain.CreateDiviStatus(leg0, divi[0], calc.battleDivision[0]));
			yield return StartCoroutine(ctrlMain.CreateDiviStatus(leg3, divi[3], calc.battleDivision[3]));

			if (leg1.Count > 0) yield return StartCoroutine(ctrlMain.CreateDiviStatus(leg1, divi[1], calc.battleDivision[1]));
			else ctrlMain.CreateDiviStatus(0, 1);
			
			if (leg4.Count > 0) yield return StartCoroutine(ctrlMain.CreateDiviStatus(leg4, divi[4], calc.battleDivision[4]));

			else ctrlMain.CreateDiviStatus(1, 4);

			if (leg2.Count > 0) yield return StartCoroutine(ctrlMain.CreateDiviStatus(leg2, divi[2], calc.battleDivision[2]));
			else ctrlMain.CreateDiviStatus(0, 2);
			if (leg5.Count > 0) yield return StartCoroutine(ctrlMain.CreateDiviStatus(leg5, divi[5], calc.battleDivision[5]));
			else ctrlMain.CreateDiviStatus(1, 5);

			ctrlMain.CreateTargetCursor();

			// Clearing CreateStatus releases BattleInit's final wait, after which the stance
			// window is created.
			ctrlMain.CreateStatus = false;
		}

		#endregion

		#region フィールド処理

		//フィールド作製
		private IEnumerator CreateField(FieldDatacode _f){
			// Waits while a tactic cut-in has started and the stage is moving, then for a running
			// cut-in if the field is flagged for one, then for all actions to end, and only then
			// builds the field.
			yield return new WaitForSecondsSkipFunc(-1f, () => startCutin && isStage);

			if (_f.cutin && viewCutin){
				yield return new WaitForSecondsSkipFunc(-1f, () => isCutin);
			}

			yield return new WaitForSecondsSkipFunc(-1f, () => isAction > 0);

			yield return StartCoroutine(ctrlField.CreateField(_f));
		}

		#endregion

		#region 戦術効果アイコン

		/// <summary>
		/// Clears existing icons each time, so each tag replaces the whole set; entries with an
		/// empty icon are skipped.
		/// </summary>
		private IEnumerator CreateTacticsEffectIcon(TacticsEffectIconCode _t) {
			if (_t.cutin && viewCutin){
				yield return new WaitForSecondsSkipFunc(-1f, () => isCutin);
			}

			ctrlTactics.DeleteAll();

			if (_t.eff.Count > 0){
				foreach (var _e in _t.eff){
					if(!_e.icon.IsEmpty())
						ctrlTactics.CreateTacticsEffectIcon(_e.side, ctrlTactics.GetIcons(_e.icon), _e.text);
				}
			}
		}

		#endregion

		#region 戦場作製

		//戦場作製
		private IEnumerator BattleInit(RegistCode _reg){
			// Builds the battlefield in this order: background sprite, optional music, status
			// layout, fade-out, bundle preloading for every unit's effects and tactics, plates,
			// voice, then the stance window once status panels exist.
			IsShow = true;

			yield return AssetLoad.AssetBundleMount("backimage/" + _reg.scenery);
			var t1 = AssetLoad.Load<Texture2D>("backimage/" + _reg.scenery);
			var sceneryData = Scenery.GetComponent<StageData>();
			sceneryData.CreateStage(Sprite.Create(t1, new Rect(0, 0, t1.width, t1.height), new Vector2(0.5f, 0.5f), 1f), _reg.scenery);
			AssetLoad.AssetBundleUnMount("backimage/" + _reg.scenery, false);
			
			CDebug.Logx(CDEnum.BTL, "音楽ファイル：" + _reg.music + " モード：" + userdata.gameData.battleData.mode.ToString());
			// Music plays only in battle mode and only when a music name is given.
			if (!_reg.music.IsEmpty() && userdata.gameData.battleData.mode){
				yield return AssetLoad.AssetBundleMount("musicaudio/" + _reg.music);
				var music = AssetLoad.Load<AudioClip>("musicaudio/" + _reg.music);
				sceneryData.MusicPlay(music);
			}

			if (statusMode == 0) ctrlMain.SetActiveDivisonParent(false);
			else ctrlMain.SetActiveDivisonParent(true);

			// The fade duration scales with xWait; for example, a waitTime of 1 gives about 0.5 s.
			yield return fadePanel.GetComponent<Image>().DOFade(0, .5f * xWait).WaitForCompletion();

			for (var ii = 0; ii < calc.battleDivision.Count; ii++){
				if (calc.battleDivision[ii].CheckUnit() != 0){
					for (var jj = 0; jj < calc.battleDivision[ii].unit.Count; jj++){
						if (calc.battleDivision[ii].CheckUnit(jj)){
							var ud = calc.battleDivision[ii].unit[jj];
							if (!ud.unitDatas.effects[ 0].IsEmpty()){
								// particleCache and soundCache live on the view, so each particle
								// or sound bundle name is mounted at most once across units,
								// tactics and repeated regist tags.
								if (particleCache.FindIndex(a => a == ud.unitDatas.effects[0]) == -1){
									particleCache.Add(ud.unitDatas.effects[ 0]);
									yield return AssetLoad.AssetBundleMount("Particle@" + ud.unitDatas.effects[0]);
									CDebug.Logx(CDEnum.BTL, "パーティクル読み込み[個人]：" + ud.unitDatas.effects[0]);
								}
							}

							if (!ud.unitDatas.effects[ 1].IsEmpty()){
								if (soundCache.FindIndex(a => a == ud.unitDatas.effects[1]) == -1){
									soundCache.Add(ud.unitDatas.effects[ 1]);
									yield return AssetLoad.AssetBundleMount("effectaudio/" + ud.unitDatas.effects[1]);
									CDebug.Logx(CDEnum.BTL, "効果音読み込み[個人]：" + ud.unitDatas.effects[ 1]);
								}
							}

							foreach (var tac in ud.unitDatas.tactics){
								if (!tac.id.IsEmpty()){
									// Looks up the tactic definition by id; the loops below read
									// its display, sound and voice entries.
									var tc = UserDataSet.tacticsDataSet.Find(a => a.id == tac.id);
									
									for (var i = 0; i < tc.display.Count; i++){
										if (!tc.display[i].IsEmpty()){
											if (particleCache.FindIndex(a => a == tc.display[i]) == -1){
												particleCache.Add(tc.display[i]);
												yield return AssetLoad.AssetBundleMount("Particle@" + tc.display[i]);
												CDebug.Logx(CDEnum.BTL, "パーティクル読み込み[戦術]：" + tc.display[i]);
											}
										}
									}

									for (var i = 0; i < tc.sound.Count; i++){
										if (!tc.sound[i].IsEmpty()){
											if (soundCache.FindIndex(a => a == tc.sound[i]) == -1){
												soundCache.Add(tc.sound[i]);
												yield return AssetLoad.AssetBundleMount("effectaudio/" + tc.sound[i]);
												CDebug.Logx(CDEnum.BTL, "効果音読み込み[戦術]：" + tc.sound[i]);
											}
										}
									}

									// Voice bundles are not put into a cache, so a voice shared by
									// several tactics is mounted once for each tactic.
									if (!tc.voice.IsEmpty()){
										yield return AssetLoad.AssetBundleMount("voiceaudio/" + tc.voice);
										CDebug.Logx(CDEnum.BTL, "音声読み込み[戦術]：" + tc.voice);
									}
								}
							}
						}
					}
				}
			}

			// Mounts every fixed battle sound, including the indices 0, 9 and 14 that
			// UnitMoveFirst and EncuntExplosion play later.
			for (var ii = 0; ii < DataSetDef.STR_BATTLE_SOUNDS.Count; ii++){
				yield return AssetLoad.AssetBundleMount("effectaudio/" + DataSetDef.STR_BATTLE_SOUNDS[ii]);
			}

			yield return AssetLoad.AssetBundleMount("effectaudio/TMA1_click9in2");
			yield return AssetLoad.AssetBundleMount("effectaudio/TN11");
			yield return AssetLoad.AssetBundleMount("effectaudio/TN08");
			
			// The opening plate runs alongside this coroutine. Surprise plates are awaited only in
			// battle mode, and the next wait holds while either the opening plate or any surprise
			// plate is still showing.
			StartCoroutine(ShowWarfarePlate(_reg.time));
			if (userdata.gameData.battleData.mode) yield return StartCoroutine(ShowSurprisePlate(_reg.surprise));

			yield return new WaitForSecondsSkipFunc(-1f, () => isWarfare && isSurprise > 0);

			if (!_reg.voice.IsEmpty()){
				yield return AssetLoad.AssetBundleMount("voiceaudio/" + _reg.voice);
				var voi = AssetLoad.Load<AudioClip>("voiceaudio/" + _reg.voice);
				AssetLoad.AssetBundleUnMount("voiceaudio/" + _reg.voice, false);
				SoundManager5.Instance.PlayVoice(voi, _reg.voice);
			}

			// makeEnd is set once assets and plates are done, before the status wait.
			makeEnd = true;

			yield return new WaitForSecondsSkipFunc(-1f, () => ctrlMain.CreateStatus);

			ctrlStance.CreateWindow();

			fadePanel.SetActive(false);
			CDebug.Logx(CDEnum.BTL, "＋＋戦闘表示準備完了＋＋");
		}

		#endregion

		#region 開戦プレート処理

		public void HideWarfarePlate(){
			CDebug.Logx(CDEnum.BTL, "開戦プレート消去");
			isWarfare = false;
		}

		/// <summary>
		/// time indexes warfarePanleImages and selects the label: 0 gives the first text, and any
		/// other value the second.
		/// </summary>
		private IEnumerator ShowWarfarePlate(int time){
			CDebug.Logx(CDEnum.BTL, "開戦プレート表示");
			WarfarePanle.GetComponent<Image>().sprite = warfarePanleImages[time];

			if (time == 0){
				WarfarePanleText.text = "開戦";
			}
			else{
				WarfarePanleText.text = "夜戦";
			}

			WarfarePanle.SetActive(true);

			MoveWarfarePanle();

			// Returns only after the plate tween's final callback clears isWarfare.
			yield return new WaitForSecondsSkipFunc(-1f, () => isWarfare);
		}
		
        /// <summary>
        /// Resets the plate to x 800 and raises isWarfare. In battle mode it plays one track for a
        /// negative result and another otherwise. It then maps the result to a label and an image
        /// index.
        /// </summary>
        private IEnumerator ShowResultPlate(int result)
        {
			CDebug.Logx(CDEnum.BTL, "戦闘結果プレート表示");
			WarfarePanle.GetComponent<RectTransform>().localPosition = new Vector3(800, 80, 0);
            isWarfare = true;

            if (userdata.gameData.battleData.mode)
            {
	            if (result < 0)
                {
                    yield return AssetLoad.AssetBundleMount("musicaudio/td16_bgm32");
                    var music = AssetLoad.Load<AudioClip>("musicaudio/td16_bgm32");
                    SoundManager5.Instance.PlayBgm(music, false);
                }
                else
                {
                    yield return AssetLoad.AssetBundleMount("musicaudio/td16_bgm33");
                    var music = AssetLoad.Load<AudioClip>("musicaudio/td16_bgm33");
                    SoundManager5.Instance.PlayBgm(music, false);
                }
            }
			
			// Both branches remap Win1 and Win2 to 2, Victory to 3, Escape and Fail1 to 4, Fail2
			// to 5 and anything else to 0; they differ only in the labels for Fail2, Escape/Fail1
			// and Victory. For example, Victory always shows image 3.
			if (gamedata.battleData.attacker == 0)
			{
				switch (result)
				{
					case (int)ResultCode.Result.Win1:
					case (int)ResultCode.Result.Win2:
						WarfarePanleText.text = "完勝";
						result = 2;
						break;
					case (int)ResultCode.Result.Fail2:
						WarfarePanleText.text = "全滅";
						result = 5;
						break;
					case (int)ResultCode.Result.Escape:
					case (int)ResultCode.Result.Fail1:
						WarfarePanleText.text = "敗走";
						result = 4;
						break;
					case (int)ResultCode.Result.Victory:
						WarfarePanleText.text = "優勢";
						result = 3;
						break;
					default:
						WarfarePanleText.text = "引分";
						result = 0;
						break;
				}
			}
			else
			{
				switch (result)
				{
					case (int)ResultCode.Result.Win1:
					case (int)ResultCode.Result.Win2:
						WarfarePanleText.text = "完勝";
						result = 2;
						break;
					case (int)ResultCode.Result.Fail2:
						WarfarePanleText.text = "陥落";
						result = 5;
						break;
					case (int)ResultCode.Result.Victory:
						WarfarePanleText.text = "防衛";
						result = 3;
						break;
					case (int)ResultCode.Result.Escape:
					case (int)ResultCode.Result.Fail1:
						WarfarePanleText.text = "防衛";
						result = 4;
						break;
					default:
						WarfarePanleText.text = "引分";
						result = 0;
						break;
				}
			}

			// result now holds the remapped value, not the input code, so the image follows the
			// table above.
			WarfarePanle.GetComponent<Image>().sprite = warfarePanleImages[result];

			WarfarePanle.SetActive(true);

			MoveWarfarePanle();

			yield return new WaitForSecondsSkipFunc(-1f, () => isWarfare);
		}

		/// <summary>
		/// Slides the plate to x 0 over 0.75 * xWait, holds 0.5 s, slides to -830, then calls
		/// HideWarfarePlate. The middle hold is not scaled by xWait.
		/// </summary>
		private void MoveWarfarePanle(){
			DOTween.Sequence().Append(
				       WarfarePanle.GetComponent<RectTransform>().DOAnchorPosX(0, .75f * xWait).SetEase(Ease.OutExpo)).
			       AppendInterval(0.5f).
			       Append(WarfarePanle.GetComponent<RectTransform>().DOAnchorPosX( -830, .75f * xWait).
			                          SetEase(Ease.InExpo)).
			       AppendCallback(() => { HideWarfarePlate();});
		}

		#endregion

		#region 奇襲プレート処理

		/// <summary>
		/// Called from each surprise plate's tween callback, and destroys that plate object.
		/// </summary>
		public void HideSurprisePlate(GameObject obj){
			isSurprise--;
			Destroy(obj);
		}

		/// <summary>
		/// divi holds division indices 0-5. Divisions 0-2 enter from x -750 and 3-5 from x 750,
		/// each at a fixed height per index. They stop at ±294 or ±392 from inx before leaving
		/// again.
		/// </summary>
		private IEnumerator ShowSurprisePlate(List<int> divi){
			yield return new WaitForSecondsSkipFunc(-1f, () => isWarfare);
			var x = 750;
			var inx = new List<int>{294, 392, 392, 294, 392, 392};
			var pos = new List<Vector3>
			          {
				          new Vector3(-x, 68, 0), new Vector3(-x, -128, 0), new Vector3(-x, 264, 0), new Vector3(x, 68, 0), new Vector3(x, -128, 0), new Vector3(x, 264, 0)
			          };
			for (var i = 0; i < divi.Count; i++){
				CDebug.Logx(CDEnum.BTL, "＋＋＋奇襲プレート作成＋＋＋");

				isSurprise++;
				var obj = Instantiate(surprisePanlePrefab[divi[i] < 3 ? 1 : 0], surpriseParent.transform);

				// For example, division 4 starts at (750, -128), moves to x 392 over 1 * xWait,
				// holds 0.25 * xWait, returns to 750 and is destroyed.
				obj.GetComponent<RectTransform>().localPosition = pos[divi[i]];
				obj.name = "Surp:" + divi[i];
				// Plates are staggered by 0.1 * xWait real seconds.
				yield return new WaitForSecondsRealtime(0.1f * xWait);

				DOTween.Sequence().Append(obj.GetComponent<RectTransform>()
				                             .DOAnchorPosX(divi[i] < 3 ? -inx[divi[i]] : inx[divi[i]], 1f * xWait).
				                             SetEase(Ease.OutExpo)).
				        AppendInterval(.25f * xWait).Append(obj.GetComponent<RectTransform>()
				                                               .DOAnchorPosX(divi[i] < 3 ? -x : x, 1f * xWait).
				                                               SetEase(Ease.InExpo)).
				        AppendCallback(() => { HideSurprisePlate(obj);});
			}

			// ClickSkip lets a key press end the plates early, and the coroutine is stopped once
			// no plates remain.
			var col = StartCoroutine(ClickSkip());

			yield return new WaitForSecondsSkipFunc(-1f, () => isSurprise > 0);

			if (col != null) StopCoroutine(col);
		}

		//キー入力で奇襲待ち解除
		IEnumerator ClickSkip(){
			// Any key press zeroes isSurprise and completes every running DOTween tween, including
			// the plate tweens, before the loop ends.
			while (isSurprise > 0)
			{
				if (Input.anyKeyDown){
					isSurprise = 0;
					CDebug.Logx(CDEnum.BTL, "クリック スキップ");
					DG.Tweening.DOTween.CompleteAll();
					break;
				}

				yield return null;
			}
		}

		#endregion

		#region モーション

		private IEnumerator ShowMotion(RegistCode _reg){
			CDebug.Logx(CDEnum.BTL, "戦闘表示開始");
			IsShow = true;
			yield break;
		}

		private IEnumerator CloseMotion(){
			CDebug.Logx(CDEnum.BTL, "戦闘表示終了");
			IsShow = false;
			yield break;
		}

		#endregion

		//全アクション終了
		private IEnumerator AllComplete(){
			CDebug.Logx(CDEnum.BTL, "全表示終了");
			DOTween.CompleteAll();
			yield break;
		}

		//黒幕（フェードイン）
		public IEnumerator BlackIn(){
			CDebug.Logx(CDEnum.BTL, "フェードイン");
			yield return fadePanel.GetComponent<Image>().DOFade(0, .5f).OnComplete(() =>
			                          {
			                              fadePanel.SetActive(false);
			                          }).WaitForCompletion();
			yield return new WaitForSecondsRealtime(0.5f);
		}

		//黒幕（フェードアウト）
		public IEnumerator BlackOut(){
			CDebug.Logx(CDEnum.BTL, "フェードアウト");
			// The panel is activated first so the fade to opaque is visible.
			fadePanel.SetActive(true);
			yield return fadePanel.GetComponent<Image>().DOFade(1, .5f).WaitForCompletion();
		}

		//ナビゲーション設定
		public void SetNavigation(){}
		#region 消去

		//終了処理(消去)
		private IEnumerator Delete(){
			// After the wait, the first eight standby units have isMode reset to 0, the modal is
			// restored and isWaitModal is cleared.
			CDebug.Logx(CDEnum.BTL, "終了消去処理 Delete()");
			yield return new WaitForSecondsSkipFunc(-1f, () => isAction == 0);
			CDebug.Logx(CDEnum.BTL, "移動終了+++");
			for (var i = 0; i < 8; i++){
				standby[i].GetComponent<UnitMotionControl>().isMode = 0;
			}

			CoreModalControl.Instance.RestorModal();
			isWaitModal = false;
			yield break;
		}

		#endregion

		#region モーダル

		//モーダル化処理
		private void OnActiveWaitModal(){
			CDebug.Logx(CDEnum.BTL, "<b>isWaitModal=</b>" + isWaitModal.ToString());
			// Repeated modal tags do nothing until restore or Delete clears isWaitModal.
			if (!isWaitModal){
				CDebug.Logx(CDEnum.BTL, "＋＋モーダル化["+waitCanvas.name+"]＋＋＋");
				CoreModalControl.Instance.ActiveModal(waitCanvas);
				CoreModalControl.Instance.SetLock(false);
				isWaitModal = true;
				CDebug.Logx(CDEnum.BTL, "<color=#FF4444>--ウエイトモーダル表示(" + isWaitModal.ToString() + ")--</color>");
			}
		}

		//モーダル解除処理
		private IEnumerator OnPassiveWaitModal(){
			// Waits while a click skip is pending, then relocks and restores the modal and clears
			// isWaitModal, isTagExe and modalMode.
			yield return new WaitForSecondsSkipFunc(-1f, () => !isClickSkip);
			CoreModalControl.Instance.SetLock(true);
			CoreModalControl.Instance.RestorModal();
			isWaitModal = false;
			isTagExe = false;
			modalMode = false;

			CDebug.Logx(CDEnum.BTL, "<color=#FF4444>--ウエイトモーダル解除-実行-(" + isWaitModal.ToString() + ")--</color>");
			yield break;
		}

		private IEnumerator RoundBattlingEnd() {
			// Uses -1 as the wait time in click mode and zWait otherwise, then clears
			// roundBattling on BattleControl.
			yield return new WaitForSecondsSkipFunc(isClick ? -1f : zWait, () => !isClickSkip);
			ctrl.roundBattling = false;
			CDebug.Logx(CDEnum.BTL, "<color=#FF4444>--ラウンド戦闘終了処理-実行-(" + ctrl.roundBattling.ToString() + ")--</color>");
		}
		#endregion

		#region after-process

		// アシストカットイン処理
		private IEnumerator AssistCutin(){
			// Plays every queued assist code together once the stage and standby moves are done,
			// and empties the queue after the cut-in ends.
			yield return new WaitForSecondsSkipFunc(-1f, () => isStage && isStandbyMove);

			ctrlAssist.SetPlay();
			
			CDebug.Logx(CDEnum.BTL, "<color=orange>++アシストカットイン開始[" + _assistCutinTag.Count + "](cutin:" + isCutin.ToString() + ")++</color>");
			ctrlAssist.CutinUnit(_assistCutinTag);

			yield return new WaitForSecondsSkipFunc(-1f, () => isCutin);

			_assistCutinTag.Clear();
		}

		private IEnumerator AssistCutin2(AssistCutinCode cc){
			// Uses the per-side control chosen by cc.side and plays only this code.
			ctrlAssist2[cc.side].SetPlay();

			CDebug.Logx(CDEnum.BTL, "<color=#8b4513>++新式アシストカットイン開始[" + _assistCutinTag.Count + "](cutin:" + isCutin.ToString() + ")++</color>");
			ctrlAssist2[cc.side].CutinUnit(cc);

			yield return new WaitForSecondsSkipFunc(-1f, () => isCutin);

			_assistCutinTag.Clear();
		}

		#endregion

		#region カットイン

		private IEnumerator Cutin(CutinCode cc){
			// startCutin stays raised for the whole cut-in, and CreateField and CreateVersusPanel
			// wait on it.
			startCutin = true;
			ctrlCutin.SetPlay();

			yield return new WaitForSecondsSkipFunc(-1f, () => isStage && isStandbyMove);

			CDebug.Logx(CDEnum.BTL, "<color=#d2691e>++戦術カットイン開始[" + cc.type + "](cutin:" + isCutin.ToString() + ")++</color>");
			// Type 0 uses the unit cut-in. Any other type loads a main image from its bundle,
			// builds a sprite from it and uses the graphic cut-in.
			if (cc.type == 0)
			{
				ctrlCutin.CutinUnit(cc);
			}
			else
			{
				yield return AssetLoad.AssetBundleMount("mainimage/" + cc.image);
				var t1 = AssetLoad.Load<Texture2D>("mainimage/" + cc.image);
				ctrlCutin.CutinGrap(cc, Sprite.Create(t1, new Rect(0, 0, t1.width, t1.height), new Vector2(0.5f, 0.5f), 1f));
				AssetLoad.AssetBundleUnMount("mainimage/" + cc.image, false);
			}

			yield return new WaitForSecondsSkipFunc(-1f, () => isCutin);

			startCutin = false;
		}

		#endregion

		#region バーサスパネル

		private IEnumerator CreateVersusPanel(VersusPanelCode _v){
			CDebug.Logx(CDEnum.BTL, "+++バーサスパネル+++");
			CDebug.Logx(CDEnum.BTL, "_v.cutin=" + _v.cutin.ToString() + " viewCutin=" + viewCutin.ToString() + " isCutin=" + isCutin.ToString() + "/startCutin=" + startCutin);
			// Waits like CreateField: first while a tactic cut-in has started and the stage moves,
			// then for a flagged cut-in.
			yield return new WaitForSecondsSkipFunc(-1f, () => startCutin && isStage);

			if (_v.cutin && viewCutin){
				yield return new WaitForSecondsSkipFunc(-1f, () => isCutin);
			}

			ctrlVersus.CreatePanel(_v);
		}

		#endregion

		#region アクション/ユニット更新

		//師団アクション開始
		private IEnumerator Action(ActionCode ac){
			// Plays one unit's attack or defence on battle slot ac.locate. It sets up the slot,
			// waits for stage, standby, cut-in and the slot's waiting flag, then shows speech,
			// reaction, damage, particles and a life-state motion. isAction is held for the body
			// and released before the final wait.
			var exec_time = Time.realtimeSinceStartup;

			isAction++;
			battles[ac.locate].GetComponent<UnitMotionControl>().waiting = true;
			// res[0] indexes calc.battleDivision and res[1] the unit inside it.
			var res = calc.ConvertLocalLocation(ac.num, false); //師団番号と番号を求める

			CDebug.Logx(CDEnum.BTL, "総合番号：" + ac.num + " => [師団：" + res[0] + " 位置：" + res[1] + "]");
			var ud = calc.battleDivision[res[0]].unit[res[1]];
			CDebug.Logx(CDEnum.BTL, "行動処理【" + ud.unique + "】　行動タイプ：" + (ac.type == 0 ? "攻撃" : "防御") + "　絶対番号：" + ac.num + "　戦闘師団：" + ac.division + "　相対位置：" + ac.locate);
			battles[ac.locate].SetActive(true);
			// The sprite and ailment particles stay hidden during the waits below. They are turned
			// back on afterwards, except that the sprite stays hidden when life is Resuscitation.
			battles[ac.locate].GetComponent<UnitMotionControl>().sprite.enabled = false;
			battles[ac.locate].GetComponent<UnitMotionControl>().SwitchAilmentParticle(false);
			battles[ac.locate].GetComponent<UnitMotionControl>().ActionInit(ud, ac, AssetLoad.Load<Sprite>(ac.image));

			statusUnitPanels[ac.num].GetComponent<UnitStatusControl>().SetMotionControl(battles[ac.locate].GetComponent<UnitMotionControl>());
			if (statusMode == 1){
				statusDiviPanels[ac.division].GetComponent<DivisionStatusController>().SetMotionControl(battles[ac.locate].GetComponent<UnitMotionControl>());
			}

			// The exact text added to the tag-test builder is removed again by Replace at the end,
			// so ls must not change in between.
			string ls;

			if (ac.type == 0){
				ls = "<color=#FF0000>ATT-No." + ac.num + "</color>\n";
				CDebug.Logx(CDEnum.BTL, "<color=red>++攻撃側処理[" + ac.num + "](cutin:" + isCutin.ToString() + ")++</color>");
			}
			else{
				ls = "<color=#00FF00>DEF-No." + ac.num + ":mode=" + ac.mode + " :value=" + ac.value + "</color>\n";
				CDebug.Logx(CDEnum.BTL, "<color=green>--防御側処理[" + ac.num + "](cutin:" + isCutin.ToString() + ")--</color>");
			}
			tagTest.builder.Append(ls);
			
			yield return new WaitForSecondsSkipFunc(-1f, () => isStage);

			yield return new WaitForSecondsSkipFunc(-1f, () => isStandbyMove);

			if (ac.cutin && viewCutin){
				yield return new WaitForSecondsSkipFunc(-1f, () => isCutin);
			}

			// waiting was set true at the top, so this holds until the slot's motion control
			// clears it.
			yield return new WaitForSecondsSkipFunc(-1f, () => battles[ac.locate].GetComponent<UnitMotionControl>().waiting);

			var endt2 = Time.realtimeSinceStartup - exec_time;
			CDebug.Logx(CDEnum.BTL, "<color=#008844>＋" + (ac.type == 0 ? "攻撃" : "防御") + "各種待機終了(" + ac.num + ")--[待機時間：" + endt2.ToString("0.00000") + "]</color>");

			CDebug.Logx(CDEnum.BTL, "＋" + (ac.type == 0 ? "攻撃" : "防御") + "待機後の処理開始+[" + ac.num + "]");

			if (ac.life != "Resuscitation")
			{
				battles[ac.locate].GetComponent<UnitMotionControl>().sprite.enabled = true;
			}

			battles[ac.locate].GetComponent<UnitMotionControl>().SwitchAilmentParticle(true);

			// Speech shows only for type 0 with a non-empty script list; script[0] names the board
			// and script[1] is logged, so the list needs two entries.
			if (ac.type == 0 && ac.script != null && ac.script.Count > 0){
				CDebug.Logx(CDEnum.BTL, "+攻撃セリフ表示+["+ac.script[0]+"]="+ac.script[1]);
				attackerBoard = Instantiate(attackerBoardPrefab, variousParent.transform);
				attackerBoard.SetActive(false);
				attackerBoard.GetComponent<AttackScript>().Init(viewCamera, variousParent, battles[ac.locate].GetComponent<UnitMotionControl>().guideBeacons[4], new Vector2(0f, 25f), this);
				attackerBoard.name = string.Format("AS :" + ac.script[0]);
				attackerBoard.transform.SetSiblingIndex(0);
				attackerBoard.gameObject.SetActive(true);
				StartCoroutine(attackerBoard.GetComponent<AttackScript>().View(ac.script));
			}

			// delay counts steps of 0.075 s real time; for example, delay 4 waits 0.3 s, not
			// scaled by xWait.
			yield return new WaitForSecondsRealtime(ac.delay * 0.075f);

			CDebug.Logx(CDEnum.BTL, "ユニットオブジェクト："+battles[ac.locate].name+" activ? "+battles[ac.locate].activeSelf);

			// Picks the reaction motion by mode. Parry and Block pass 0.5 for divisions below 3
			// and -0.5 otherwise. Other modes, such as Zero, get no reaction here.
			switch (ac.mode){
				case "Hit":
					battles[ac.locate].GetComponent<UnitMotionControl>().Hit(0.25f * xWait);
					break;
				case "Heal":
					battles[ac.locate].GetComponent<UnitMotionControl>().Heal();
					break;
				case "Parry":
				case "Block":
					battles[ac.locate].GetComponent<UnitMotionControl>().Parrying(0.25f * xWait, ac.division < 3 ? 0.5f : -0.5f);
					break;
				case "Evade":
					battles[ac.locate].GetComponent<UnitMotionControl>().Evade(0.25f * xWait);
					break;
			}

			if (viewPlate) StartCoroutine(battles[ac.locate].GetComponent<UnitMotionControl>().Panel(ac, viewCamera, variousParent));

			//実効判定
			switch (ac.mode){
				case "Hit":
				case "Heal":
				case "Block":
				case "Zero":
					yield return StartCoroutine(battles[ac.locate].GetComponent<UnitMotionControl>().Damage(ac, viewCamera, damageParent));
					break;
			}

			GameObject ge = null;
			// 0 for divisions below 3 and 1 otherwise, matching the layout of selfExplosion.
			var selfIdx = ac.division < 3 ? 0 : 1;

			if (!ac.particle.IsEmpty() && particle){
				CDebug.Logx(CDEnum.BTL, "効果パーティクル:" + ac.particle + " / 効果音:" + ac.sound);
				ge = AssetLoad.Load<GameObject>("particle@" + ac.particle);
				// Explosion-type particles are given the side's selfExplosion transform; the
				// others play at the unit's Hit beacon only.
				if (ac.typeExplosion){
					StartCoroutine(battles[ac.locate].GetComponent<UnitMotionControl>().PlayParticle(ge, ac.sound, Beacon.Hit, selfExplosion[selfIdx].transform));
				}
				else{
					StartCoroutine(battles[ac.locate].GetComponent<UnitMotionControl>().PlayParticle(ge, ac.sound, Beacon.Hit));
				}
			}

			CDebug.Logx(CDEnum.BTL, "[" + ac.division + "," + ac.locate + "]<" + (ac.type == 0 ? "攻撃" : "防御") + ">エフェクト=" + (ge.IsNull() ? "<Null>" : ge.name));

			if (particle) battles[ac.locate].GetComponent<UnitMotionControl>().SetAilment(ac.ailment, false);

			if (ac.selfExp && particle){
				selfExplosion[ac.division < 3 ? 0 : 1].GetComponent<ParticleSystem>().Play();
				SoundManager5.Instance.PlaySound("",  "effectaudio/");
			}

			// Death does not return to Normal. Resuscitation, Recovery and Revive return to Normal
			// after their motion, and any other value goes straight to Normal.
			switch (ac.life){
				case "Death":
					CDebug.Logx(CDEnum.BTL, "死亡モーション");
					yield return StartCoroutine(battles[ac.locate].GetComponent<UnitMotionControl>().Dead());
					break;
				case "Resuscitation":
					CDebug.Logx(CDEnum.BTL, "蘇生モーション");
					yield return StartCoroutine(battles[ac.locate].GetComponent<UnitMotionControl>().Resuscitation());
					battles[ac.locate].GetComponent<UnitMotionControl>().Normal();
					break;
				case "Recovery":
				case "Revive":
					CDebug.Logx(CDEnum.BTL, "再生モーション");
					yield return StartCoroutine(battles[ac.locate].GetComponent<UnitMotionControl>().Recovery(ac.type, ac.hp[0], viewCamera, damageParent, variousParent, ac.life));
					battles[ac.locate].GetComponent<UnitMotionControl>().Normal();
					break;
				default:
					CDebug.Logx(CDEnum.BTL, "通常待機モーション");
					battles[ac.locate].GetComponent<UnitMotionControl>().Normal();
					break;
			}

			// isAction drops before the wait below, so this slot re-enables clicks only after
			// every concurrent action has also finished.
			isAction--;

			exec_time = Time.realtimeSinceStartup - exec_time;
			CDebug.Logx(CDEnum.BTL, "<color=green>＋" + (ac.type == 0 ? "攻撃" : "防御") + "側処理終了(" + ac.num + ")--[処理時間：" + exec_time.ToString("0.00000") + "]</color>");

			yield return new WaitForSecondsSkipFunc(-1f, () => isAction > 0);

			battles[ac.locate].GetComponent<UnitMotionControl>().isClick = true;
			tagTest.builder.Replace(ls, "");
		}

		// ユニットステータス更新
		private IEnumerator EntryUpdateUnit(UnitUpdateCode _c){
			// Waits for the stage and, if the tag is flagged, for the cut-in, then selects the
			// division and updates the unit panel. Recovery values are applied only after the
			// slot's recoveryEvent clears.
			CDebug.Logx(CDEnum.BTL, "<color=blue>--ステータス更新(ユニット)[" + _c.num + "]--</color>");
			yield return new WaitForSecondsSkipFunc(-1f, () => isStage);

			if (_c.cutin && viewCutin){
				yield return new WaitForSecondsSkipFunc(-1f, () => isCutin);
			}

			ctrlMain.DivisionSelect(_c.division);

			statusUnitPanels[_c.num].GetComponent<UnitStatusControl>().StatusUpdata(_c);

			if (_c.recovery.Count > 0){
				yield return new WaitForSecondsSkipFunc(-1F, () => !battles[_c.locate].GetComponent<UnitMotionControl>().recoveryEvent);
				statusUnitPanels[_c.num].GetComponent<UnitStatusControl>().RecoveryUpdata(_c);
			}

			CDebug.Logx(CDEnum.BTL, "<color=blue>--ステータス(ユニット)更新終了[" + _c.num + "]--</color>");
		}

		//師団ステータス更新
		private IEnumerator EntryUpdateDivi(DiviUpdateCode _c){
			// Same gating as the unit update, then hands the whole code to the division panel
			// indexed by _c.division.
			CDebug.Logx(CDEnum.BTL, "<color=blue>--ステータス更新(師団)[" + _c.division + "](cutin:" + isCutin.ToString() + ")--</color>");

			yield return new WaitForSecondsSkipFunc(-1f, () => isStage);

			if (_c.cutin && viewCutin){
				yield return new WaitForSecondsSkipFunc(-1f, () => isCutin);
			}

			CDebug.Logx(CDEnum.BTL, "<color=#8888FF>--ステータス(師団)更新実行[" + _c.division + "組][" + _c.locate + "番][再生HP:" + string.Join("/", _c.recovery.ConvertAll<string>(a => a.ToString()).ToArray()) + "]--</color>");
			statusDiviPanels[_c.division].GetComponent<DivisionStatusController>().StatusUpdata(_c);

			CDebug.Logx(CDEnum.BTL, "<color=blue>--ステータス(師団)更新終了[" + _c.division + "]--</color>");
		}
		#endregion

		private IEnumerator ViewResult(){
			// Waits 1 * xWait, then while the encounter explosion particle is playing, and only
			// then shows the result built from the decoded _resultTag.
			yield return new WaitForSecondsSkip(1f * xWait, null, null);
			yield return new WaitForSecondsSkip(-1f, () => encountExplosion.GetComponent<ParticleSystem>().isPlaying, null);

			CDebug.Logx(CDEnum.BTL, "戦闘結果表示");
			ctrlResult.View(_resultTag);
		}
		
		#region 戦闘会話

		public IEnumerator BattleScript(ScriptCode _sc){
			// Waits for running actions to end, makes the script object modal if it is not already
			// showing, plays the lines, then hands the modal back to waitCanvas. BattleScriptEnd
			// restores and hides it.
			yield return new WaitForSecondsSkipFunc(-1f, () => isAction > 0);
				
			CDebug.Logx(CDEnum.BTL, "戦闘会話(.IsShow:"+battleScript.GetComponent<ScriptControl>().IsShow.ToString()+"):" + _sc.lines);

			if (!battleScript.GetComponent<ScriptControl>().IsShow){
				CDebug.Logx(CDEnum.BTL, "＋＋モーダル化[" + battleScript.name + "]＋＋＋");
				CoreModalControl.Instance.ActiveModal(battleScript);
			}

			yield return StartCoroutine(battleScript.GetComponent<ScriptControl>().ViewScript(_sc));
			CDebug.Logx(CDEnum.BTL, "＋＋モーダル化[" + waitCanvas.name + "]＋＋＋");
			CoreModalControl.Instance.ActiveModal(waitCanvas);
		}
		
		public IEnumerator BattleScriptEnd(){
			CoreModalControl.Instance.RestorModal();
			CDebug.Logx(CDEnum.BTL, "<b>IsShow=</b>" + battleScript.GetComponent<ScriptControl>().IsShow.ToString());
			battleScript.GetComponent<ScriptControl>().HideScript();
			
			CDebug.Logx(CDEnum.BTL, "戦闘会話終了");

			yield break;
		}

		private IEnumerator TheWorld(bool b){
			// With b true, any cut-in is waited out before the monotone effect is enabled;
			// UnitMove turns it off again.
			if (b && viewCutin){
				yield return new WaitForSecondsSkipFunc(-1f, () => isCutin);
			}

			mainCamera.GetComponent<PostEffectMonoTone>().enabled = b;
		}
        #endregion

        #region ゲームデータ

		private DataSet.GameData gamedata{
			get { return UserDataSet.Save.gameData; }
		}

		#endregion

		/// <summary>
		/// ViewInit's non-battle branch waits until this is true.
		/// </summary>
		[HideInInspector] public bool InitializeEnd;
		/// <summary>
		/// The makeStart tag sets makeStart; Cutin holds startCutin for the length of a tactic
		/// cut-in.
		/// </summary>
		private bool makeStart, startCutin;

		#region effect

		public void ChangeWeather(){
			CDebug.Logx(CDEnum.BTL, "天候：変更＃＃＃");
			Scenery.GetComponent<StageData>().StageWeatherControl();
		}

		private void EncuntExplosion(){
			// Plays only when particles are enabled; ViewResult waits on this particle's
			// isPlaying.
			if (particle){
				encountExplosion.GetComponent<ParticleSystem>().Play();
				SoundManager5.Instance.PlaySound("",  "effectaudio/" + DataSetDef.STR_BATTLE_SOUNDS[9]);
			}
		}

		//奇襲スクリプト作成
		private void EncountScript(EncountScript es){
			// es.num indexes the standby list directly.
			standby[es.num].GetComponent<UnitMotionControl>().StandbyScriptView(attackerBoardPrefab, variousParent, viewCamera, es.script);
		}

		/// <summary>
		/// Hides the standby sprites of dead units. The standby index is division * 6 + position;
		/// for example, division 2, position 3 is slot 15.
		/// </summary>
		private void StandByUpdata(){
			for (var ii = 0; ii < calc.battleDivision.Count; ii++){
				if (calc.battleDivision[ii].CheckUnit() != 0){
					for (var jj = 0; jj < calc.battleDivision[ii].unit.Count; jj++){
						if (calc.battleDivision[ii].CheckUnit(jj) && calc.battleDivision[ii].unit[jj].DEATH)
							standby[ii * 6 + jj].GetComponent<UnitMotionControl>().sprite.enabled = false;
					}
				}
			}
		}

		#endregion

	}
}
