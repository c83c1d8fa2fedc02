/*
 * Runs the employ screen as a modal. It handles button events for choosing a mother, a unit and up
 * to two medals with titles, toggles two options kept in the option save, and performs or discards
 * an employment. Handlers change the shared FunctionSet.Instance.employ.employData and most then
 * call UpdateEmployData before redrawing, because the canvas draws read the computed status and
 * cost. Medal choice has two stages: OnSetMedal puts a candidate in tmedal, and only OnSetTitle
 * copies it into medal together with its title. UpdateButtons derives the medal button and done
 * button states from panel visibility and the employ checks, so handlers call it after a change.
 */
using DG.Tweening;
using UnityEngine;
using MLRS;
using MLRS.Messege;
using VideoSet;
using BribevanUtility;
using QuestSet;
using OptionSet;
using CoreSystem.Expander;
using OptionSaveSet = CoreSystem.OptionSaveSet;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DataSet;
using CoreSaveData;
using TMPro;
using static UserDataSet;
using UnityEngine.Events;

namespace EmployScene
{
    public class EmpolyControl : ControlBase, IModalStartDelay
    {
        /// <summary>
        /// 操作メインパネル
        /// </summary>
        [SerializeField] [SetComponent("EmpolyCanvas")]
        EmpolyCanvasHandler _EmpolyCanvas;

        /// <summary>
        /// ユニットリスト画面
        /// </summary>
        [SerializeField] [SetComponent("UnitListCanvas")]
		UnitListHandler _UnitListCanvas;

        /// <summary>
        /// ユニットリスト画面のフィルターオプション
        /// </summary>
        [SerializeField] [SetComponent("UnitListCanvas/filterset")]
        UnitListFilterHandler _filterset;

        /// <summary>
        /// ユニットの詳細情報表示画面
        /// </summary>
        [SerializeField] [SetComponent("UnitInfoCanvas")]
		UnitInfoHandler _UnitInfoCanvas;

        /// <summary>
        /// 下部メニュー画面
        /// </summary>
        [SerializeField] [SetComponent("BottomCanvas")]
        BottomMenuHandler _BottomCanvas;

        /// <summary>
        /// 母親リスト画面
        /// </summary>
        [SerializeField] [SetComponent("MotherCanvas")]
        MotherCanvasHandler _MotherCanvas;

        /// <summary>
        /// 称号リスト画面
        /// </summary>
        [SerializeField] [SetComponent("MedalCanvas")]
		MedalCanvasControl _MedalCanvas;

        /// <summary>
        /// 称号リスト／確定ボタン
        /// </summary>
        [SerializeField] [SetComponent("EmpolyCanvas/buttonplate/medalbutton")]
        ButtonExpander _medalbutton;

        /// <summary>
        /// 登用ボタン
        /// </summary>
        [SerializeField] [SetComponent("EmpolyCanvas/unit/panel/Done")]
        ButtonExpander _donebutton;
        /// <summary>
        /// 演出設定のチェックボタン
        /// </summary>
        [SerializeField] [SetComponent("EmpolyCanvas/dir")]
        ButtonExpander _dirbutton;
        /// <summary>
        /// リセット設定のチェックボタン
        /// </summary>
        [SerializeField] [SetComponent("EmpolyCanvas/crst")]
        ButtonExpander _crstbutton;

        /// <summary>
        /// 演出画面
        /// </summary>
        [SerializeField] [SetComponent("EmployUnitEventCanvas")]
		EmployUnitEventControl _EmployUnitEvent;

        /// <summary>
        /// 破棄時の効果音
        /// </summary>
        [SerializeField] AudioClip _rejectUnitAudio;


        /// <summary>
        /// フィルター用の状態保持配列
        /// </summary>
        static readonly bool[] FileterComp = {true,true,true,true};

        /// <summary>
        /// 演出設定を常時オンにするか
        /// </summary>
        static bool CreateDirct
		{
            // Dialogs entry 1 of the default option save holds this flag, so the effect setting is
            // read from and written to the option save and is never cached here.
            get => OptionSaveSet.Save.defaultOption.Dialogs[1];
			set
			{
				OptionSaveSet.Save.defaultOption.Dialogs[1] = value;
			}
		}

        /// <summary>
        /// リセット設定を常時オンにするか
        /// </summary>
        static bool CreateReset
		{
            // Dialogs entry 2 of the default option save holds the reset flag, in the same way as
            // the effect flag.
            get => OptionSaveSet.Save.defaultOption.Dialogs[2];
			set
			{
				OptionSaveSet.Save.defaultOption.Dialogs[2] = value;
			}
		}


		//初期化

        /// <summary>
        /// Awake handler which is called from engine.
        /// </summary>
        void Awake()
        {
		}

        /// <summary>
        /// Start handler which is called from engine.
        /// </summary>
        void Start()
        {
            Debug.Log("OperationControl.Start".Red());
            // The bottom menu is refreshed and the info canvas cleared before this object is made
            // the active modal.
            _BottomCanvas.UpdateData();
            _UnitInfoCanvas.ClearData();
            CoreModalControl.Instance.ActiveModal(gameObject);
        }

        /// <summary>
        /// Update handler which is called from engine.
        /// </summary>
        void Update()
        {
        }



        /// <summary>
        /// モーダル遷移時の.
        /// </summary>
        /// <returns></returns>
        public override IEnumerator OnOpen()
        {
            // When already shown, the current selection is kept and only input is unlocked. A
            // fresh open resets everything in the else branch.
            if (IsShow)
            {
                OnUnlockInput();
            }
            else
            {
                IsShow = true;
                // The four compatibility filters are restored from the static FileterComp array,
                // which starts all true and is written back in OnClose, so the filters carry over
                // between openings.
                for (int i = 0; i < 4; ++i) UnitListHandler.switchs.compti[i] = FileterComp[i];
                // The employ data is cleared before the first draw, so a fresh open always starts
                // with no mother, unit or medals.
                FunctionSet.Instance.employ.employData.Clear();
                _EmpolyCanvas.DrawUpdate();
                _UnitListCanvas.SetData(0);
                UpdateButtons();
                // Each check button shows its disabled sprite when its flag is false and its
                // active text when it is true.
                _dirbutton.SetSwapSpriteDisble(!CreateDirct);
                _dirbutton.SetActiveText(CreateDirct);
                _crstbutton.SetSwapSpriteDisble(!CreateReset);
                _crstbutton.SetActiveText(CreateReset);

                _filterset.OnSetCompatiUpdate();

                // Input is unlocked only after the open motion finishes, when a front view exists.
                if (_FrontView != null) yield return _FrontView.OpenMotion();
				
                base.OnUnlockInputFirst();
                InformationCutinControl.Instance.SetDialogId(6, null);
			}
		}

        /// <summary>
        /// モーダル遷移時の.
        /// </summary>
        /// <returns></returns>
        public override IEnumerator OnClose()
        {
            IsShow = false;
            OnlockInput();
            // The filter switches are saved into FileterComp for the next OnOpen.
            for(int i = 0; i < 4; ++i) FileterComp[i] = UnitListHandler.switchs.compti[i];
            if (_FrontView != null) yield return _FrontView.CloseMotion(0.2f);
        }

        /// <summary>
        /// モーダル中のキー操作.
        /// </summary>
        public override void OnKeyUpdate()
        {
        }

        /// <summary>
        /// モーダル中の右クリック操作.
        /// </summary>
        public override void OnRightClick()
        {
            // A right click acts like a click on the bottom menu's Command button.
            CoreModalControl.ExecuteEventClick("BottomCanvas/menu/Command");
        }
        /// <summary>
        /// ボタン表示を更新
        /// </summary>
        public void UpdateButtons()
        {
            // The label defaults to the select text and is replaced by the confirm text only while
            // the medal panel is open.
            _medalbutton.MLabelTarget.text = TextResource.Get("scene_employ", "b称号選択");
            if(_MedalCanvas.IsPanelShow)
            {
                _medalbutton.MLabelTarget.text = TextResource.Get("scene_employ", "b称号確定");
                _medalbutton.IconTarget.enabled = true;
                // While the medal panel is open, the check mark is lit when either medal slot
                // holds a medal.
                if (FunctionSet.Instance.employ.employData.medal[0] != null ||
                    FunctionSet.Instance.employ.employData.medal[1] != null)
                {
                    _medalbutton.SetActiveCheck(true);
                }
                else
                {
                    _medalbutton.SetActiveCheck(false);
                }
            }
            else if (FunctionSet.Instance.employ.employData.heroineData != null &&
                FunctionSet.Instance.employ.employData.selectUnit != null &&
                FunctionSet.Instance.employ.employData.medal[0] == null &&
                FunctionSet.Instance.employ.employData.medal[1] == null)
            {
                // With the panel closed, the check is lit only when a mother and a unit are chosen
                // and both medal slots are still empty.
                _medalbutton.SetActiveCheck(true);
                _medalbutton.IconTarget.enabled = false;
            }
            else
            {
                _medalbutton.SetActiveCheck(false);
                _medalbutton.IconTarget.enabled = false;
            }

            // The done button follows ErrorPreCheck: its check and interactable state are both set
            // from that one result.
            if (FunctionSet.Instance.employ.ErrorPreCheck())
            {
                _donebutton.SetActiveCheck(true);
                _donebutton.SetInteractable(true, new bool[] { true, true });
            }
            else
            {
                _donebutton.SetActiveCheck(false);
                _donebutton.SetInteractable(false, new bool[] { true, true });
            }
        }
        /// <summary>
        /// 母親選択リストの表示/非表示
        /// </summary>
        /// <param name="e">ボタン押下時データ</param>
        public void OnShowMotherClose(UnityEngine.EventSystems.BaseEventData e)
        {
            // Forwards the EventSystems callback to OnShowMother with null, since that handler
            // does not read its argument.
            OnShowMother(null);
        }
        /// <summary>
        /// 母親選択リストの表示/非表示
        /// </summary>
        /// <param name="e">ボタン押下時データ</param>
        public void OnShowMother(ButtonEventData e)
        {
            // The medal panel is closed first, so the mother list and the medal list are not open
            // together.
            if(_MedalCanvas.IsPanelShow)
            {
                _MedalCanvas.Hide();
            }
            if(_MotherCanvas.IsPanelShow)
            {
                _MotherCanvas.Hide();
                PlaySound(soundResources.Close);
            }
            else
            {
                _MotherCanvas.Show();
                PlaySound(soundResources.Click);
            }
            UpdateButtons();
        }
        /// <summary>
        /// 称号リストを表示/確定する
        /// </summary>
        /// <param name="e">ボタン押下時データ</param>
        public void OnShowMedal(ButtonEventData e)
        {
            if (_MedalCanvas.IsPanelShow)
            {
                _MedalCanvas.Hide();
                PlaySound(soundResources.Close);
            }
            else
            {
                _MedalCanvas.Show();
                PlaySound(soundResources.Click);
            }
            UpdateButtons();
        }
        /// <summary>
        /// 称号リストをインデックスを指定して表示する
        /// </summary>
        /// <param name="e">ボタン押下時データ</param>
        public void OnShowMedalSingle(ButtonEventData e)
        {
            // The pressed slot index is passed to the medal canvas, which is then opened by name
            // through the modal controller rather than with Show.
            _MedalCanvas.SetSelect(e.buttonIndex);
            CoreModalControl.Instance.ActiveModal("MedalCanvas");
            PlaySound(soundResources.Click);
            UpdateButtons();
        }

        /// <summary>
        /// 称号リストを素早く閉じる
        /// </summary>
        /// <param name="e">ボタン押下時データ</param>
        public void OnCloseMedal(ButtonEventData e)
        {
            // Closes the list whatever its state, unlike OnShowMedal, which toggles it.
            _MedalCanvas.Hide();
            PlaySound(soundResources.Close);
            UpdateButtons();
        }
        #region 内部参照

        /// <summary>
        /// 対象母体の指定
        /// </summary>
        /// <param name="e">ボタン押下時データ</param>
        public void OnSetMother(ButtonEventData e)
		{
            // The first expander data item carries the chosen heroine.
            var data = e.expanderData[0].Get<DataSet.HeroineData>();

            // The unit list filter is told the new mother's value before the selection is checked.
            _filterset.OnSetMotherOpt(data.mother);
            
            var empoly_ = FunctionSet.Instance.employ.employData;
            
            empoly_.heroineData = data;
            
			//選択ユニットの存在チェック
            if (empoly_.selectUnit != null)
			{
				// The unit's recipe is found by index, and its mother array is indexed by the
				// heroine's mother value. A -1 entry means the unit cannot be made with this
				// mother, so the unit is deselected and the info stack cleared.
				var recipe = LDDataSetBase<LDRecipeDataSet, RecipeDataSet>.Instance.Find(a => a.index == empoly_.selectUnit.index);
                if (recipe.mother[empoly_.heroineData.mother] == -1)
                {
                    empoly_.selectUnit = null;
                    _UnitInfoCanvas.ClearStack();
                }

            }
			//選択タイトルの存在チェック
			for (int j = 0; j < 2; ++j)
			{
				// With a unit still chosen, each medal is checked again with GetEmployGrowth and
				// is dropped with its title if it is no longer allowed. With no unit, both slots
				// are cleared.
				if (empoly_.selectUnit != null)
				{
					if (empoly_.medal[j] != null && !FunctionSet.Instance.employ.GetEmployGrowth(empoly_.selectUnit, empoly_.medal[j]))
					{
						empoly_.medal[j] = null;
                        empoly_.titles[j] = null;
					}
				}
				else
				{
                    empoly_.titles[j] = null;
                    empoly_.medal[j] = null;
                }
			}
			PlaySound(soundResources.Sets);
			// The employ data is recomputed before the redraw, because DrawUpdate reads the
			// computed status and cost.
			FunctionSet.Instance.employ.UpdateEmployData();
            _EmpolyCanvas.DrawUpdate();
            _UnitListCanvas.UpdateData(false);
            UpdateButtons();
        }
		/// <summary>
		/// ユニットの指定
		/// </summary>
		/// <param name="e">ボタン押下時データ</param>
		public void OnSetUnit(ButtonEventData e)
		{
			// This overload reads the unit currently selected in the info canvas. The object
			// overload below receives the data as its argument instead.
			var data = _UnitInfoCanvas.GetDataSelect<FunctionSets.DivUnitData>();
			// Only units with IsStandbyEnable and a nonzero category are accepted. Otherwise the
			// selection stays unchanged, but the data is still recomputed and redrawn.
			if (data.unit.IsStandbyEnable && data.unit.category != 0)
            {
				var empoly_ = FunctionSet.Instance.employ.employData;
				empoly_.selectUnit = data.unit;
				// The unique name is reset to the unit's own, replacing any name typed for the
				// previous unit.
				empoly_.unique = data.unit.unique;
				//選択タイトルの存在チェック
				for (int j = 0; j < 2; ++j)
				{
					if (empoly_.medal[j] != null && !FunctionSet.Instance.employ.GetEmployGrowth(empoly_.selectUnit, empoly_.medal[j]))
					{
						empoly_.medal[j] = null;
						empoly_.titles[j] = null;
					}
				}
			}
			FunctionSet.Instance.employ.UpdateEmployData();
			_EmpolyCanvas.DrawUpdate();
			
		}

		/// <summary>
		/// ユニットの指定
		/// </summary>
		/// <param name="e">ボタン押下時データ</param>
		public void OnSetUnit(object e)
		{
			Debug.Log("OnSetUnit".Red());
			var empoly_ = FunctionSet.Instance.employ.employData;
			var data = (FunctionSets.DivUnitData) e;
			// This path also checks data.unit for null, and it does all of its work, including the
			// sound and UpdateButtons, only when the unit is accepted.
			if (data.unit != null && data.unit.IsStandbyEnable && data.unit.category != 0)
			{
				
				FunctionSet.Instance.employ.employData.selectUnit = data.unit;
				FunctionSet.Instance.employ.employData.unique = data.unit.unique;
				PlaySound(soundResources.Sets);
				//選択タイトルの存在チェック
				for (int j = 0; j < 2; ++j)
				{
					// Medals that the newly chosen unit cannot take are dropped together with
					// their titles.
					if (empoly_.medal[j] != null &&
					    !FunctionSet.Instance.employ.GetEmployGrowth(empoly_.selectUnit, empoly_.medal[j]))
					{
						empoly_.medal[j] = null;
						empoly_.titles[j] = null;
					}
				}
				FunctionSet.Instance.employ.UpdateEmployData();
				_EmpolyCanvas.DrawUpdate();
				UpdateButtons();
			}
		}

		/// <summary>
		/// 称号の指定
		/// </summary>
		/// <param name="im">選択称号</param>
		public void OnSetMedal(ItemData im, int n)
		{
			// A medal is accepted only when a unit is chosen and GetEmployGrowth allows it. It
			// goes into the tentative tmedal slot, and the employ data is not recomputed until a
			// title is adopted.
			var empoly_ = FunctionSet.Instance.employ.employData;
			//称号装備制限２
			if (empoly_.selectUnit != null && FunctionSet.Instance.employ.GetEmployGrowth(empoly_.selectUnit, im))
			{
				empoly_.tmedal[n] = im;
				PlaySound(soundResources.Sets);
				_MedalCanvas.DrawUpdate();
			}
		}
		/// <summary>
		/// 称号の削除
		/// </summary>
		/// <param name="e">ボタン押下時データ</param>
		public void OnDeleteMedal(ButtonEventData e)
		{
			// The pressed button's index is the slot to clear.
			OnDeleteMedal(e.buttonIndex);
		}

		/// <summary>
		/// 称号の削除
		/// </summary>
		/// <param name="n">削除対象の装備順序</param>
		public void OnDeleteMedal(int n)
		{
			var empoly_ = FunctionSet.Instance.employ.employData;
			// The confirmed medal, the tentative medal and the title of slot n are cleared
			// together, so the slot never keeps a title without its medal.
			empoly_.medal[n] = null;
			empoly_.tmedal[n] = null;
			empoly_.titles[n] = null;
			FunctionSet.Instance.employ.UpdateEmployData();
			_EmpolyCanvas.DrawUpdate();
			_MedalCanvas.DrawUpdate();
		}

		/// <summary>
		/// 称号リスト設定解除
		/// </summary>
		public void OnInitMedal()
		{
			var empoly_ = FunctionSet.Instance.employ.employData;
			// Copies the confirmed medals into the tentative slots, dropping any pick made since
			// the last OnSetTitle.
			for (int i = 0; i < 2; ++i)
			{
				empoly_.tmedal[i] = empoly_.medal[i];
			}
		}

		/// <summary>
		/// 称号の採用
		/// </summary>
		/// <param name="tit">選択称号</param>
		public void OnSetTitle(DataSet.TitleDataSet tit, int n)
		{
            // A title with pos 0 fits either slot, and any other pos must equal the slot number
            // plus one. For example, pos 2 is accepted only for n = 1.
            if (tit.pos == n + 1 || tit.pos == 0)
            {
                var empoly_ = FunctionSet.Instance.employ.employData;
                // The tentative medal becomes the confirmed one together with this title.
                empoly_.medal[n] = empoly_.tmedal[n];
                empoly_.titles[n] = tit;
                PlaySound(soundResources.Tick);
                FunctionSet.Instance.employ.UpdateEmployData();
                _EmpolyCanvas.DrawUpdate();
                _MedalCanvas.DrawUpdate();
                UpdateButtons();
            }

        }

        /// <summary>
        /// 演出フラグのON/OFF
        /// </summary>
        /// <param name="e">ボタン押下時データ</param>
		public void OnCreateDirect(ButtonEventData e)
        {
            // The toggle writes straight into the option save, and the button visuals follow the
            // new value.
            CreateDirct = !CreateDirct;
            _dirbutton.SetSwapSpriteDisble(!CreateDirct);
            _dirbutton.SetActiveText( CreateDirct);
        }
		/// <summary>
		/// リセット設定のフラグのON/OFF
		/// </summary>
		/// <param name="e">ボタン押下時データ</param>
		public void OnCreateReset(ButtonEventData e)
		{
			// Same pattern as the effect toggle, using the reset flag.
			CreateReset = !CreateReset;
			_crstbutton.SetSwapSpriteDisble(!CreateReset);
			_crstbutton.SetActiveText(CreateReset);
		}

        /// <summary>
        /// 製作の指定
        /// </summary>
        /// <param name="e">ボタン押下時データ</param>
		public void OnCreateUnit(ButtonEventData e)
		{
			// ErrorCheck returns message text. An empty result allows the employment, and any
			// other text is shown in a check dialog.
			var error = FunctionSet.Instance.employ.ErrorCheck();
			if (error.IsEmpty())
			{
				CreateUnit();
			}
			else
			{
				DialogControl.QueueDialog("", error, null, DialogControl.Mode.Check);
			}
		}


		/// <summary>
		/// 製作の指定
		/// </summary>
		public void CreateUnit()
		{
			// 固有名 
			FunctionSet.Instance.employ.employData.unique = _EmpolyCanvas.GetUnique();

            // 決済
            FunctionSet.Instance.employ.CreatePayed();
            // The cost is paid through CreatePayed before OnCreateUnit runs.
            FunctionSet.Instance.employ.OnCreateUnit();
            // The unit image, unique name and heroine are read here, before the optional Clear
            // below, which would empty them.
            _EmployUnitEvent.SetData(FunctionSet.Instance.employ.employData.selectUnit.image1[0],
						FunctionSet.Instance.employ.employData.unique, FunctionSet.Instance.employ.employData.heroineData,
						CreateDirct);
            // With the reset option on, the selection and info stack are cleared after each
            // employment. With it off, the same settings stay chosen.
            if (CreateReset) 
			{
				FunctionSet.Instance.employ.employData.Clear();
                _UnitInfoCanvas.ClearStack();
            }
            // Every canvas is refreshed before the event canvas opens, so the screen is up to date
            // when the effect finishes.
            _UnitListCanvas.UpdateData(false);
			
			_EmpolyCanvas.DrawUpdate();
			_MedalCanvas.DrawUpdate();
            
            _UnitInfoCanvas.UpdateData();
            _BottomCanvas.UpdateData();
            UpdateButtons ();
            // The employment event canvas is made the active modal last, after all of the state
            // changes.
            CoreModalControl.Instance.ActiveModal("EmployUnitEventCanvas");

        }

		/// <summary>
		/// ユニットの破棄
		/// </summary>
		/// <param name="e">ボタン押下時データ</param>
		public void OnRejectUnit(ButtonEventData e)
		{
			// The message comes from employ, and RejectUnit runs only when the YesNo dialog
			// answers yes.
			DialogControl.QueueDialog("",FunctionSet.Instance.employ.OnRejectUnitDialog, (b) =>
			{
				if (b)
				{
					RejectUnit();
				}
			}, DialogControl.Mode.YesNo);
        }
		/// <summary>
		/// ユニットの破棄
		/// </summary>
		public void RejectUnit()
		{
            // 負債
            FunctionSet.Instance.employ.OnRejectUnit();
            // The reject sound plays after employ has processed the rejection, and the lists,
            // canvases and buttons are then redrawn from the changed state.
            PlaySound(_rejectUnitAudio);
			_UnitListCanvas.UpdateData(false);
			_EmpolyCanvas.DrawUpdate();
			_UnitInfoCanvas.UpdateData();
			_MedalCanvas.DrawUpdate();
            UpdateButtons();
        }
		#endregion
	}
}
