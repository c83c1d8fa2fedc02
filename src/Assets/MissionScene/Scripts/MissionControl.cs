/*
 * Drives the mission selection screen. On first open it mounts the mission image bundle, fills the
 * heroine panels and the mission list, and shows either the story image or the heroine tab. List
 * button events fill the shared info panel from _missionLists, and the chosen row is kept in
 * selectMission. The start button stays disabled until a row is chosen. OnDone checks action
 * points and then hands the chosen MissionDataSet to the game loop.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using CoreSystem;
using CoreSystem.Expander;
using CoreSystem.Digit;
using CoreSystem.Detail.Compress;
using CoreSystem.Conditions;
using DataSet;

namespace MissionScene
{

	/// <summary>
	/// ミッションコントロール
	/// </summary>
	public class MissionControl : ControlBase, IModalStartDelay {

		/// <summary>
		/// ミッションリストの格納配列
		/// </summary>
		List<object> _missionLists = new List<object>();

		/// <summary>
		/// Index into _missionLists of the chosen mission, or -1 for none; it is static, so other
		/// code can read it.
		/// </summary>
		public static int selectMission = -1;
		/// <summary>
		/// シーン内で使う開始ボタン用コンポーネント
		/// </summary>
		[SerializeField, SetComponent("EventCanvas/info/platetop/Button")]
		ButtonExpander _startbutton = null;

		/// <summary>
		/// 情報表示系
		/// </summary>
		[SerializeField, SetComponent("EventCanvas/infomission")]
		MissionInfoHandler _info = null;

		/// <summary>
		/// 情報表示系
		/// </summary>
		[SerializeField, SetComponent("EventCanvas/eventlist/plate_list/List")]
		SimpleListBaseExpander _lists = null;

		/// <summary>
		/// 下部メニュー
		/// </summary>
		[SerializeField, SetComponent("BottomCanvas")]
		BottomMenuHandler _bottomMenu = null;

		/// <summary>
		/// ミッション専用好感度表示系
		/// </summary>
		[SerializeField, SetComponent("LoveCanvas/lovers/List/block{0}", 14)]
		MissionUnitInfoHandler[] _units = null;

		/// <summary>
		/// ミッションリスト用表示系
		/// </summary>
		public static int _selectLover = 0;
		/// <summary>
		/// Tab 1 shows this heroine list and tab 0 shows _storyImage; OnSwicthDraw keeps only one
		/// of them active.
		/// </summary>
		[SerializeField, SetComponent("LoveCanvas/lovers/List")]
		GameObject _listImage = null;
		[SerializeField, SetComponent("LoveCanvas/lovers/storyImage")]
		UnityEngine.UI.Image _storyImage = null;
		/// <summary>
		/// Two tab buttons whose index matches the _selectLover value set in OnLoverSwicth.
		/// </summary>
		[SerializeField, SetComponent("LoveCanvas/lovers/bottom/Button{0}", 2)]
		ButtonExpander[] _listButton = null;
		/// <summary>
		/// Debug readouts: chaos, law, moved, and progress split into tens and ones.
		/// </summary>
		[SerializeField]
		ValueControl[] _addvalue = null;


		void Awake()
		{

		}

		// Use this for initialization
		void Start()
		{
			// Mission data is read before the modal is activated, so MissionListView has data to
			// filter.
			LDMissionDataSet.ReadDataSet();
			CoreModalControl.Instance.ActiveModal(gameObject);
		}

		// Update is called once per frame
		void Update()
		{

		}

		/// <summary>
		/// 開始モションが終了した後の処理
		/// </summary>
		public override IEnumerator OnOpen()
		{
			// A reopen that is already shown only unlocks input, and the lists are not rebuilt.
			if(IsShow) {
				OnUnlockInput();
			} else {
				// The bundle must be mounted first, because the story and mission images load from
				// "missionimage@" paths.
				yield return CoreSystem.AssetLoad.AssetBundleMount("missionimage");
				selectMission = -1;

				_startbutton.SetInteractable(false, true);

				LoverView();
				MissionListView();

				_bottomMenu.UpdateData();
				OnSwicthDraw();

				//ただのデバッグ用
				_addvalue[0].value1 = UserDataSet.Save.gameData.chaos;
				_addvalue[1].value1 = UserDataSet.Save.gameData.law;
				_addvalue[2].value1 = UserDataSet.Save.gameData.moved;
				// Progress 47 gives pa = 4 and pb = 7.
				int pa = Mathf.FloorToInt((float)UserDataSet.Save.gameData.progress / 10f);
				int pb = UserDataSet.Save.gameData.progress % 10;
				_addvalue[3].value1 = pa;
				_addvalue[3].min1 = pb;


				// Set before the open motion, so a later OnOpen takes the short branch.
				IsShow = true;

				if(_FrontView != null) {
					yield return _FrontView.OpenMotion();
				}
				OnUnlockInputFirst();
				InformationCutinControl.Instance.SetDialogId(1);
			}
		}

		/// <summary>
		/// 閉じるモションが終了した後の処理
		/// </summary>
		public override IEnumerator OnClose()
		{
			// Input is locked before the close motion, so nothing can be pressed while it plays.
			IsShow = false;
			OnlockInput();
			if(_FrontView != null) {
				yield return _FrontView.CloseMotion(0.2f);
			}
		}

		public override void OnKeyUpdate()
		{

		}

		public override void OnRightClick()
		{
		}

		void DebugUpdate()
		{
			MissionListView();
			LoverView();
			_lists.UpdateViewDatas();
		}

		public void OnInfoView(ButtonEventData e)
		{
			// The receiver's listIndex is a row in _missionLists, because that list was passed to
			// SetDatas.
			var listIndex = e.selectTarget.GetComponent<SimpleListBaseExpanderReciever>();
			_info.SetData((MissionDataSet)_missionLists[listIndex.listIndex]);
		}

		public void OnSelectView(ButtonEventData e)
		{
			// Puts the panel back to the chosen mission, or clears it when none is chosen.
			if(selectMission != -1) {
				_info.SetData((MissionDataSet)_missionLists[selectMission]);
			} else {
				_info.SetData(null);
			}
		}

		public void OnSelectSet(ButtonEventData e)
		{
			var listIndex = e.selectTarget.GetComponent<SimpleListBaseExpanderReciever>();
			selectMission = listIndex.listIndex;
			_info.SetData((MissionDataSet)_missionLists[selectMission]);
			_lists.UpdateViewDatas();
			_startbutton.SetInteractable(true, true);
		}

		public void OnDone(ButtonEventData e)
		{
			// The start button is enabled only in OnSelectSet, which sets selectMission.
			var missionData = (MissionDataSet)_missionLists[selectMission];
			var value = UserDataSet.Save.gameData.moved + missionData.moved;

			// The mission's moved is added, so a cost is negative: moved 3 plus -5 gives -2, and
			// the dialog is shown.
			if(value >= 0) {
				SetMission();
				CoreModalControl.Instance.RestorModalGoNode(UserDataSet.Save.gameData.mission);
			} else {
				DialogControl.QueueDialog("", "行動力が足りません。", null, DialogControl.Mode.Check);
			}
		}

		public void OnTest(ButtonEventData e)
		{
			SetMission();
		}

		public void OnLoverSwicth(ButtonEventData e)
		{
			_selectLover = e.buttonIndex;
			OnSwicthDraw();
		}

		public void OnSwicthDraw()
		{
			_listButton[0].interactable = _selectLover != 0;
			_listButton[1].interactable = _selectLover != 1;
			_storyImage.gameObject.SetActive(_selectLover == 0);
			_listImage.gameObject.SetActive(_selectLover == 1);
			var storyLog = UserDataSet.Save.gameData.storyLog;

			if(_selectLover == 0) {
				// An empty storyLog leaves the previous sprite in place.
				if(!storyLog.IsEmpty()) {
					var path = "missionimage@{0}".Params(storyLog);

					_storyImage.sprite = CoreSystem.AssetLoad.Load<Sprite>(path);
				}
			} else {
				LoverView();
			}
		}

		/// <summary>
		/// 好感度表示を行う。
		/// </summary>
		void LoverView()
		{

			// Only the first _units.Length heroines are shown, and the blocks left over are
			// hidden.
			var lists = UserDataSet.Save.heroineData.GetHeroineEnableTest();

			for(var i = 0; i < _units.Length; ++i) {
				if(i < lists.Count) {
					_units[i].PanelActive(true);
					_units[i].SetData(lists[i]);
					_units[i].UpdateDraw();
				} else {
					_units[i].PanelActive(false);
					continue;
				}
			}
		}

		/// <summary>
		/// ミッションリストを表示する。
		/// </summary>
		void MissionListView()
		{
			var condition = new MissionConditions();


			// The list is rebuilt from scratch, so selectMission keeps meaning only while the
			// contents stay the same.
			_missionLists.Clear();
			for (int i = 0; i < LDMissionDataSet.Instance.Count; ++i) {
				var mission = LDMissionDataSet.Instance[i];

				if (!mission.ident.IsEmpty()) {
					// Entries with an empty ident are always skipped, while debug switch 0
					// bypasses the conditions.
					if (condition.GetConditions(mission) || GameDatas.debugSwitch[0]) {
						_missionLists.Add(mission);
					}
				}
			}
			_lists.SetDatas(_missionLists);
		}

		/// <summary>
		/// ゲームを開始する。
		/// </summary>
		public void SetMission()
		{
			// Sets the mission on the game loop before starting it.
			var data = (MissionDataSet)_missionLists[selectMission];

			FunctionSet.Instance.gameloop.SetMission(data);
			FunctionSet.Instance.gameloop.OnMissionStart();
		}
	}
}
