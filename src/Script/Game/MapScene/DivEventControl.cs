/*
 * A modal panel that shows division information when the screen is tapped from a map point,
 * reusing the shared DivStatusFunction for every list and button. A fresh open hides the two
 * background objects and resets the unit selection in the saved map UI data. It then fills the
 * player and enemy lists, shows the selected town, and either unlocks input or passes a pending
 * map dialog on to InformationCutinControl. Opening again while shown only refreshes the player
 * divisions, and each button handler forwards straight to _func.
 */
using System.Collections;
using System.Collections.Generic;
using DataSet;
using CoreSystem.Expander;
using UnityEngine;
using OperationScene;

namespace MapScene
{
	/// <summary>
	/// 各のマス地点からのスクリーンタップ時に表示させるための師団情報の取得と表示
	/// </summary>
	public class DivEventControl : ControlBase,IModalStartDelay
	{
		//DivStatusFunctionを流用実装したため
		[SerializeField]
		MapBaseInfoHandler _townInfo;
		[SerializeField]
		[CoreSystem.SetComponent("UnitInfoCanvas")]
		UnitInfoHandler _unitinfo;
		[SerializeField]
		OperationTacSkillControl _TacticsSelectCanvas;
		[SerializeField]
		[CoreSystem.SetComponent("this")]
		DivStatusFunction _func;
		[SerializeField]
		GameObject _BattleButton;
		[SerializeField]private GameObject[] _backev;
		void Awake()
		{

		}
		void Start()
		{
		}
		void Update()
		{
		}
		public override IEnumerator OnOpen()
		{

			// IsShow separates a refresh of an already open panel from a fresh open, and the
			// refresh path skips all the setup below.
			if (IsShow)
			{
				//update
				_func.playeDivsDataUpdate();
				OnUnlockInput();
			}
			else
			{
				IsShow = true;
				// _backev must hold at least two objects, because indexes 0 and 1 are hidden on
				// every fresh open.
				_backev[0].SetActive(false);
				_backev[1].SetActive(false);
				//データセット
				UserDataSet.Save.mapData.UIDatas.ResetUnit();
				//表示
				_func.SetTempList();
				_func.SetEnemyTemp();
				_townInfo.OnShow(UserDataSet.Save.mapData.UIDatas.selectTown, 0);

				_BattleButton.SetActive(true);
				_func.SetButtomMode(1);
				_func.SwitchDivision();
				_func.SwitchEnemyDivisionStatus();
				// When map dialogs are pending, the first one is queued and input is not unlocked
				// in this branch; only the else branch unlocks it.
				if (InformationCutinControl.Instance.IsDialogingCount(InformationCutinContens.MapDialog) > 0)
				{
					InformationCutinControl.Instance.SetDialogId(InformationCutinContens.MapDialog, null);
				}
				else
				{
					OnUnlockInput();
				}
			}
			yield break;
		}
		/// <summary>
		/// 閉じる
		/// </summary>
		public override IEnumerator OnClose()
		{
			// IsShow is cleared first so the next OnOpen takes the full setup path; the close then
			// waits for _func.OnCloseEvent to finish.
			IsShow = false;
			OnlockInput();
			_func.OnHide();
			yield return _func.OnCloseEvent();
		}
		/// <summary>
		/// キー入力
		/// </summary>
		public override void OnKeyUpdate()
		{
		}
		/// <summary>
		/// マウス右押し時
		/// </summary>
		public override void OnRightClick()
		{
		}
		/// <summary>
		/// 師団の閉じるボタン
		/// </summary>
		public void SwitchDivision(ButtonEventData e)
		{
			_func.SwitchDivision();
		}
		/// <summary>
		/// 師団のパラメーターボタン
		/// </summary>
		public void SwitchDivisionStatus(ButtonEventData e)
		{
			_func.SwitchDivisionStatus();
		}
		/// <summary>
		/// 敵師団の閉じるボタン
		/// </summary>
		public void SwitchEnemyDivision(ButtonEventData e)
		{
			Debug.Log("SwitchEnemyDivision");
			_func.SwitchEnemyDivision();
		}
		/// <summary>
		/// 敵師団のパラメーターボタン
		/// </summary>
		public void SwitchEnemyDivisionStatus(ButtonEventData e)
		{
			Debug.Log("SwitchEnemyDivisionStatus");
			_func.SwitchEnemyDivisionStatus();
		}

	}
}
