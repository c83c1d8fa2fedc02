/*
 * A modal panel shown when a base point is tapped, driving the shared DivStatusFunction. On open
 * it reads the selected town from the saved map UI data and picks the lists and bottom-button mode
 * from the town's dominion, the event-battle flag and the enemy count. It then slides both
 * division panels in. Each button action (apply, battle, garrison, close, tactics, recovery) locks
 * input before it starts, and the coroutine-based actions unlock it when their work ends. Closing
 * hides the panels, clears the target selection, resets the UI selection unless the map is in
 * battle state, and releases the camera lock taken in zoom mode.
 */
using System.Collections;
using System.Collections.Generic;
using DataSet;
using DataSet.BattleDataSet;
using CoreSystem;
using CoreSystem.Expander;
using UnityEngine;
using OperationScene;
using DG.Tweening;

namespace MapScene
{
	/// <summary>
	/// 拠点の地点がタップされた際の、拠点の師団状態を表示させるパネルの各動作制御用スクリプト
	/// </summary>
	public class DivStatusControl : ControlBase,IModalStartDelay
	{
		[SerializeField]
		MapSceneControl _mapScene;
		[SerializeField]
		TargetDrawer _TargetDrawer;
		[SerializeField]
		BottomMenuHandler _BottomCanvas;
		[SerializeField]
		RectTransform _playeDivs;
		[SerializeField]
		RectTransform _enemyDivs;
		[SerializeField]
		OperationTacSkillControl _TacticsSelectCanvas;
		[SerializeField]
		[CoreSystem.SetComponent("this")]
		DivStatusFunction _func;
		[SerializeField]
		AudioClip _applyAudio;
		[SerializeField]
		AudioClip _recoveryAudio;
		[SerializeField]
		[CoreSystem.SetComponent("Return")]
		GameObject _ReturnButton;

		[SerializeField]
		MapMove2Handler _MapMoveHandler;

		public bool evented;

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
			// selectTown must already be set before the panel opens; the whole fresh-open branch
			// reads from it.
			DataSet.MapData pv = UserDataSet.Save.mapData.UIDatas.selectTown;
			// The camera is locked only in zoom mode, and OnClose releases it under the same
			// ZoomSwitch condition.
			if (_mapScene.ZoomSwitch) {
				_MapMoveHandler.Camera.IsLock=true;
			}
			if (IsShow)
			{
				//update
				_func.playeDivsDataUpdate();

				OnUnlockInput();
			}
			else
			{
				IsShow = true;
				_func.OnHide();

				// Dominion 0 gives type 0 and the own-town layout; any other value, for example 2,
				// gives type 1.
				var type = (pv.dominion == 0) ? 0 : 1;

				_ReturnButton.SetActive(true);
				_func.SetButtomMode(false);

				// Own town: the player list and the enemy-side player list are both filled from
				// this town, with bottom mode 0.
				if (type == 0)
				{
					_func.SetTemp(pv);
					_func.SetEnemyPlayerTemp(pv);
					_func.SetButtomModePlayer(0);
				}
				else
				{
					// 中立 or 敵
					_func.SetEnemyTemp();
					// An event battle always uses bottom mode 1. Otherwise SetTempBattle is used,
					// with mode 1 if enemies exist and mode 2 if the enemy count is 0.
					if (_mapScene.IsEventBattle)
					{
						_func.SetTemp(pv);
						_func.SetButtomModePlayer(1);
					}
					else 
					{
						if (_func.GetEnemyCount() > 0)
						{
							_func.SetTempBattle(pv);
							_func.SetButtomModePlayer(1);
						}
						else
						{
							_func.SetTempBattle(pv);
							_func.SetButtomModePlayer(2);
						}

					}
				}

				_func.TownInfo2.OnShow(pv, 0);

				_func.SwitchDivision();
				_func.SwitchEnemyDivision();

				//表示アニメ
				var siz = (Vector3)_enemyDivs.anchoredPosition;
				_enemyDivs.anchoredPosition = new Vector3(-324, -30);
				_enemyDivs.DOAnchorPos(siz, 0.5f).SetEase(Ease.OutQuint);
				siz = (Vector3)_playeDivs.anchoredPosition;
				_playeDivs.anchoredPosition = new Vector3(350, -30);
				_playeDivs.DOAnchorPos(siz, 0.5f).SetEase(Ease.OutQuint);

				OnUnlockInput();
			}
			yield break;
		}
		/// <summary>
		/// 閉じる
		/// </summary>
		public override IEnumerator OnClose()
		{
			IsShow = false;
			OnlockInput();
			_ReturnButton.SetActive(false);
			_mapScene.DrawLinesUpdates(false);
			_func.OnHide();
			_func.TownInfo2.OnHide();
			_TargetDrawer.SelectReset();
			// In battle state UIDatas is left as is, so the targetTown copied by the battle button
			// survives the close.
			if(UserDataSet.Save.mapData.mapstate!=UIMapState.battle)
				UserDataSet.Save.mapData.UIDatas.Reset();
			if (_mapScene.ZoomSwitch) {
				_MapMoveHandler.Camera.IsLock = false;
				// After the camera is released, the close coroutine waits half a second before it
				// finishes.
				yield return new WaitForSeconds(0.5f);
			}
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
			// Right-click only restores the previous modal outside an event battle; CancelDivision
			// uses the same guard.
			if (!_mapScene.IsEventBattle)
				CoreModalControl.Instance.RestorModal();
		}
		/// <summary>
		/// 師団編成・交代ボタン
		/// </summary>
		public void ApplyDivision(ButtonEventData e)
		{
			// Input stays locked and all bottom buttons stay disabled until the ApplyDivision
			// coroutine unlocks input at its end.
			OnlockInput();

			//一斉に使えないようにしておこうかな
			_func.SetButtomMode(false);
			_func.UnitInfo.OnHide(true);

			StartCoroutine(ApplyDivision());
		}
		/// <summary>
		/// 師団編成・交代ボタン
		/// </summary>
		public IEnumerator ApplyDivision()
		{
			PlaySound(_applyAudio);

			// Input is unlocked only after _func.ApplyDivision has finished yielding.
			yield return _func.ApplyDivision();

			OnUnlockInput();
		}
		/// <summary>
		/// 師団配備：戦闘ボタン
		/// </summary>
		public void ApplyDivisionBattle(ButtonEventData e)
		{
			// When IsDvTmp is false this button does nothing. When it is true, this method itself
			// never unlocks input.
			if (_func.IsDvTmp)
			{
				OnlockInput();
				//戦闘こっち
				_func.SetButtomMode(false);
				_func.UnitInfo.OnHide(true);
				// targetTown is copied from selectTown before the battle is applied.
				UserDataSet.Save.mapData.UIDatas.targetTown=UserDataSet.Save.mapData.UIDatas.selectTown;
				_func.ApplyDivisionBattle();
				
			}
		}
		/// <summary>
		/// 師団配備：駐屯ボタン
		/// </summary>
		public void ApplyDivisionHeld(ButtonEventData e)
		{
			if (_func.IsDvTmp)
			{
				OnlockInput();
				_func.SetButtomMode(false);
				_func.UnitInfo.OnHide(true);

				UserDataSet.Save.mapData.UIDatas.targetTown=UserDataSet.Save.mapData.UIDatas.selectTown;
				StartCoroutine(ApplyDivisionHeld());

			}
		}
		/// <summary>
		/// 師団配備：駐屯ボタン
		/// </summary>
		public IEnumerator ApplyDivisionHeld()
		{
			PlaySound(_applyAudio);

			// After the garrison apply, the panel is rebuilt with the same calls as OnOpen's
			// own-town branch, including bottom mode 0.
			yield return _func.ApplyDivision(true);

			DataSet.MapData pv = UserDataSet.Save.mapData.UIDatas.selectTown;
			_func.SetTemp(pv);
			_func.SetEnemyPlayerTemp(pv);
			_func.SetButtomModePlayer(0);

			_func.SwitchDivision();
			_func.SwitchEnemyDivision();

			OnUnlockInput();
		}
		/// <summary>
		/// 師団編成を閉じるボタン
		/// </summary>
		public void ApplyDivisionClose(ButtonEventData e)
		{
			// With IsDvTmp set, the change is applied and then the previous modal is restored.
			// Without it, the previous modal is restored at once.
			if (_func.IsDvTmp)
			{
				OnlockInput();
				_func.SetButtomMode(false);
				_func.UnitInfo.OnHide(true);

				StartCoroutine(ApplyDivisionClose());
			}
			else
			{
				CoreModalControl.Instance.RestorModal();
			}
		}
		/// <summary>
		/// 師団編成を閉じるボタン
		/// </summary>
		public IEnumerator ApplyDivisionClose()
		{
			PlaySound(_applyAudio);

			yield return _func.ApplyDivision();

			CoreModalControl.Instance.RestorModal();
		}
		/// <summary>
		/// 師団編成を終了させるボタン
		/// </summary>
		public void CancelDivision(ButtonEventData e)
		{
			if (!_mapScene.IsEventBattle)
				CoreModalControl.Instance.RestorModal();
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
			_func.SwitchEnemyDivision();
		}
		/// <summary>
		/// 敵師団のパラメーターボタン
		/// </summary>
		public void SwitchEnemyDivisionStatus(ButtonEventData e)
		{
			_func.SwitchEnemyDivisionStatus();
		}
		/// <summary>
		/// 師団メンバー追加ボタン
		/// </summary>
		public void AddDivision(ButtonEventData e)
		{
			_func.AddDivision(e.buttonIndex);
		}
		/// <summary>
		/// 師団メンバー削除ボタン
		/// </summary>
		public void RemoveDivision(ButtonEventData e)
		{
			_func.RemoveDivision(e.buttonIndex);
		}
		/// <summary>
		/// 戦術ボタン
		/// </summary>
		public void OnSetSkill(ButtonEventData e)
		{
			var division = UserDataSet.Save.divisions.player[e.buttonIndex];

			//戦術選び
			OnlockInput();
			// The whole player division list and the button index are passed in, and input is
			// locked before the tactics modal is activated.
			_TacticsSelectCanvas.SetData(UserDataSet.Save.divisions.player, e.buttonIndex);
			CoreModalControl.Instance.ActiveModal(_TacticsSelectCanvas.gameObject);
		}
		/// <summary>
		/// ユニットRP回復ボタン
		/// </summary>
		public void OnUnitRecovery(UnitData unit)
		{
			// An empty string from ErrorCheck (mode 2, unit only) means recovery may proceed; any
			// other text is shown in a check dialog instead.
			string text = FunctionSet.Instance.recovery.ErrorCheck(2, unit, null);

			if (StringExtensions.IsEmpty(text))
			{
				UnitRecovery(unit);
			}
			else
			{
				DialogControl.QueueDialog("", text, null, DialogControl.Mode.Check);
			}
		}
		/// <summary>
		/// ユニットRP回復ボタン
		/// </summary>
		public void UnitRecovery(UnitData unit)
		{
			// A unit already at full hp is skipped silently, with no sound and no refresh.
			// Otherwise the target drawer, the division status and the bottom canvas are all
			// refreshed.
			if (unit.hp.now < unit.hp.max)
			{
				Debug.Log("UnitRecovery");
				FunctionSet.Instance.recovery.UnitRecovery(unit);
				PlaySound(_recoveryAudio);
				_TargetDrawer.InfoTargetUpdate();
				_func.UpdateDivisionStatus();
				_BottomCanvas.UpdateData();
			}
		}
		/// <summary>
		/// 師団RP回復ボタン
		/// </summary>
		public void OnDivisionRecovery(DivisionData division)
		{
			// This works like OnUnitRecovery, but ErrorCheck gets mode 3 with only the division.
			string text = FunctionSet.Instance.recovery.ErrorCheck(3, null, division);

			if (StringExtensions.IsEmpty(text))
			{
				DivisionRecovery(division);
			}
			else
			{
				DialogControl.QueueDialog("", text, null, DialogControl.Mode.Check);
			}
		}
		/// <summary>
		/// 師団RP回復ボタン
		/// </summary>
		public void DivisionRecovery(DivisionData division)
		{
			// Recovery runs only while HP is below MAXHP; a division at full HP causes no change.
			if (division.HP < division.MAXHP)
			{
				Debug.Log("DivisionRecovery");
				FunctionSet.Instance.recovery.DivisionRecovery(division);
				PlaySound(_recoveryAudio);
				_TargetDrawer.InfoTargetUpdate();
				_func.UpdateDivisionStatus();
				_BottomCanvas.UpdateData();
			}
		}
	}
}
