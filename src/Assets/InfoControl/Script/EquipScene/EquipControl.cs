/*
 * Drives the equipment screen: it links the unit list, unit info, bottom menu and equipment list
 * panels, and routes button events into buy, sell, use, equip and unequip actions on
 * FunctionSet.Instance.equip. EquipMode chooses what a repeated selection of an item does: 0 buys,
 * 1 sells, 2 uses, 3 to 5 equip to slot 0 to 2 of the unit held in the unit info panel, and -1
 * does nothing. Many handlers change data first and then call OnUpdateData, which pushes the held
 * unit into the equipment list and redraws the panels. ItemEquip holds the last item selected, so
 * OnSetEquip acts only on the second selection of the same item.
 */
using System.Collections;
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using UnityEngine;

namespace EquipScene
{
	public class EquipControl : ControlBase, IModalStartDelay
	{
		[SerializeField, SetComponent("UnitListCanvas")] UnitListHandler _UnitListCanvas;
		[SerializeField, SetComponent("UnitInfoCanvas")] UnitInfoHandler _UnitInfoCanvas;
		[SerializeField, SetComponent("BottomCanvas")] BottomMenuHandler _BottomCanvas;
		[SerializeField, SetComponent("EquipCanvas")] EquipListHandler _EquipCanvas;

		[SerializeField] AudioClip _buyAudio;
		[SerializeField] AudioClip _buyAudio2;
		[SerializeField] AudioClip _saleAudio;
		[SerializeField] AudioClip _setEquip;
		[SerializeField] AudioClip _rejectEquip;

		
		/// <summary>
		/// -1 means no mode. The value is passed to the equipment list through SetMenuMode and read
		/// by OnSetEquip's switch; OnUnitSelect sets values 3 to 5 straight from button indexes.
		/// </summary>
		public int EquipMode = -1;

		void Awake()
		{
		}

		/// <summary>
		/// Refreshes the bottom menu and empties the unit info panel before registering this object
		/// as the active modal.
		/// </summary>
		void Start()
		{
			_BottomCanvas.UpdateData();
			_UnitInfoCanvas.ClearData();
			CoreModalControl.Instance.ActiveModal(gameObject);
		}
		void Update()
		{
		}

		public override IEnumerator OnOpen()
		{
			// If the screen is already shown, input is only unlocked. The first open resets the
			// list with filter 0, loads the unit list with 0, shows no unit, applies EquipMode,
			// and waits for any open motion before unlocking input and setting dialog id 5.
			if (IsShow)
				OnUnlockInput();
			else
			{
				IsShow = true;

				_EquipCanvas.ClearData();
				_EquipCanvas.SetFilter(0);

				_UnitListCanvas.SetData(0);
				_EquipCanvas.UpdateDataUnit(null);
				_EquipCanvas.SetMenuMode(EquipMode);

				if (_FrontView != null)
					yield return _FrontView.OpenMotion();

				OnUnlockInputFirst();

				InformationCutinControl.Instance.SetDialogId(5, null);
			}
		}
		public override IEnumerator OnClose()
		{
			// IsShow is cleared first so that the next OnOpen runs the full setup again. Input is
			// locked before the close motion so that no click lands during it.
			IsShow = false;

			OnlockInput();

			if (_FrontView != null)
				yield return _FrontView.CloseMotion(0.2f, 0f);
		}
		public override void OnKeyUpdate()
		{
		}
		public override void OnRightClick()
		{
			// A right click acts as a click on the bottom menu's Command button.
			CoreModalControl.ExecuteEventClick("BottomCanvas/menu/Command");
		}

		//共通
		public void OnUpdateData()
		{
			// SetUnitEquip must run before the three redraws so that the equipment list already
			// holds the current unit when the panels refresh.
			SetUnitEquip();
			_UnitListCanvas.UpdateData(false);
			_EquipCanvas.UpdateData();
			_UnitInfoCanvas.UpdateData();
		}

		//装備カウンター
		public void OnModeSet(ButtonEventData e)
		{
			// Clearing the item stack and ItemEquip first stops a half-finished selection from the
			// old mode firing in the new one. Pressing the active mode's button again turns the
			// mode off silently; any other button switches to its index and plays the check sound.
			_EquipCanvas.itemInfo.ClearStack();

			ItemEquip = null;

			if (EquipMode == e.buttonIndex)
				EquipMode = -1;
			else
			{
				PlaySound(soundResources.Check);
				EquipMode = e.buttonIndex;
			}
			_EquipCanvas.SetMenuMode(EquipMode);
			SetUnitEquips();

			_UnitListCanvas.UpdateData(false);
			_EquipCanvas.UpdateData();
			_UnitInfoCanvas.UpdateData();
		}

		/// <summary>
		/// This runs only while a unit is held in unit info. The button index becomes EquipMode and
		/// the index minus 3 selects the slot, so button 4 gives mode 4 and slot 1.
		/// </summary>
		public void OnUnitSelect(ButtonEventData e)
		{
			if (_UnitInfoCanvas.GetStackData() != null)
			{
				_EquipCanvas.itemInfo.ClearStack();

				ItemEquip = null;

				PlaySound(soundResources.Sets);
				EquipMode = e.buttonIndex;
				_EquipCanvas.SetMenuMode(EquipMode);
				_EquipCanvas.SetUnitSelect(e.buttonIndex - 3);
				_EquipCanvas.SetItemStack(e.buttonIndex - 3);
				SetUnitEquips();

				_UnitListCanvas.UpdateData(false);
				_EquipCanvas.UpdateData();
				_UnitInfoCanvas.UpdateData();
			}
		}

		/// <summary>
		/// The item from the previous OnSetEquip call, compared by reference.
		/// </summary>
		ItemData ItemEquip;

		/// <summary>
		/// The first call with an item only stores it. A second call with the same object runs the
		/// action for EquipMode and then OnUpdateData. ItemEquip is not reset afterward, so a third
		/// selection repeats the action.
		/// </summary>
		public void OnSetEquip(object e)
		{
			ItemData im = (ItemData)e;

			if (ItemEquip == im)
			{
				// du is null when no unit is held; only cases 3 to 5 check it.
				var du = (FunctionSets.DivUnitData)_UnitInfoCanvas.GetStackData();
				switch (EquipMode)
				{
				case 0:
					{
						// An empty string from ErrorCheckBuy means the purchase is allowed; any
						// other string is shown in a Check dialog. Type id 13 plays the second buy
						// sound.
						var error = FunctionSet.Instance.equip.ErrorCheckBuy(im);
						if (error.IsEmpty())
						{
							FunctionSet.Instance.equip.OnEquipBay(im);
							_EquipCanvas.UpdateData();
							_BottomCanvas.UpdateData();
							if (im.equipType.id == 13)
								PlaySound(_buyAudio2);
							else
								PlaySound(_buyAudio);
						}
						else
						{
							DialogControl.QueueDialog("", error, null, DialogControl.Mode.Check);
						}
					}
					break;
				case 1:
					{
						var error = FunctionSet.Instance.equip.ErrorCheckSale(im);
						if (error.IsEmpty())
						{
							FunctionSet.Instance.equip.OnEquipSale(im);
							_EquipCanvas.UpdateData();
							_BottomCanvas.UpdateData();
							PlaySound(_saleAudio);
						}
						else
						{
							DialogControl.QueueDialog("", error, null, DialogControl.Mode.Check);
						}
					}
					break;
				case 2:
					{
						// This case acts only on items whose dataset type id is 16, and a failed
						// check shows no dialog. OnUpdateData runs here and again after the
						// switch.
						if (im.dataset.equipType.id == 16)
							if (FunctionSet.Instance.equip.ErrorCheckUse(im).IsEmpty())
							{
								FunctionSet.Instance.equip.OnEquipUse(im);
								_BottomCanvas.UpdateData();
								OnUpdateData();
							}
					}
					break;
				case 3:
					{
						// Modes 3, 4 and 5 map to slots 0, 1 and 2, and need a held unit whose
						// IsStandbyPosEnable is true.
						if (du != null)
							if (du.unit != null)
								if (du.unit.IsStandbyPosEnable)
									OnEjectDropEquip(0, du, im);
					}
					break;
				case 4:
					{
						if (du != null)
							if (du.unit != null)
								if (du.unit.IsStandbyPosEnable)
									OnEjectDropEquip(1, du, im);
					}
					break;
				case 5:
					{
						if (du != null)
							if (du.unit != null)
								if (du.unit.IsStandbyPosEnable)
									OnEjectDropEquip(2, du, im);
					}
					break;
				}
				OnUpdateData();
			}
			else
			{
				ItemEquip = im;
				Debug.Log("ItemEquip= " + ItemEquip);
			}
		}

		/// <summary>
		/// Toggles one slot and does nothing unless slot n accepts this item's type. If the same
		/// item (matched by index) is already in the slot, it is removed. Otherwise it is equipped
		/// only while a copy is free, e.g. max 3 with equips 3 gives 0 and nothing happens.
		/// </summary>
		public void OnEjectDropEquip(int n, FunctionSets.DivUnitData du, ItemData im)
		{
			if (du.unit.unitDatas.equipID[n] == im.equipType.id)
				if (du.unit.equips[n].index == im.index)
					OnEjectEquip(n, du);
				else if (im.max - im.equips > 0)
				{
					FunctionSet.Instance.equip.OnDropEquip(n, du.unit, im);

					PlaySound(_setEquip);
				}
		}

		/// <summary>
		/// Runs the same free-copy and slot-type checks in reverse order but never removes
		/// anything, then refreshes the panels itself.
		/// </summary>
		public void OnDropEquip(int n, FunctionSets.DivUnitData du, ItemData im)
		{
			if (im.max - im.equips > 0)
				if (du.unit.unitDatas.equipID[n] == im.equipType.id)
				{
					FunctionSet.Instance.equip.OnDropEquip(n, du.unit, im);

					PlaySound(_rejectEquip);
					OnUpdateData();
				}
		}
		public void OnEjectEquip(int n, FunctionSets.DivUnitData du)
		{
			// An index of -1 marks an empty slot, so an empty slot gets no sound and no refresh.
			if (du.unit.equips[n].index != -1)
			{
				FunctionSet.Instance.equip.OnEjectEquip(n, du.unit);

				PlaySound(_rejectEquip);
				OnUpdateData();
			}
		}


		//アイテム購入
		public void OnEquipBay(ButtonEventData e)
		{
			// This acts only while an item is held in the equipment list's info panel; a failed
			// check is shown as a dialog instead of buying.
			if (_EquipCanvas.itemInfo.IsStack)
			{
				ItemData im = _EquipCanvas.itemInfo.GetDataSelect<ItemData>();
				string error = FunctionSet.Instance.equip.ErrorCheckBuy(im);
				if (error.IsEmpty())
				{
					EquipBay(im);
				}
				else
				{
					DialogControl.QueueDialog("", error, null, DialogControl.Mode.Check);
				}
			}
		}
		/// <summary>
		/// Redraws only the equipment list and bottom menu. Unlike the double-selection path, it
		/// always plays the first buy sound.
		/// </summary>
		public void EquipBay(ItemData im)
		{
			FunctionSet.Instance.equip.OnEquipBay(im);
			_EquipCanvas.UpdateData();
			_BottomCanvas.UpdateData();
			PlaySound(_buyAudio);
		}

		//アイテム売却
		public void OnEquipSale(ButtonEventData e)
		{
			if (_EquipCanvas.itemInfo.IsStack)
			{
				ItemData im = (ItemData)_EquipCanvas.itemInfo.GetDataSelect<ItemData>();
				string error = FunctionSet.Instance.equip.ErrorCheckSale(im);
				if (error.IsEmpty())
				{
					EquipSale(im);
				}
				else
				{
					DialogControl.QueueDialog("", error, null, DialogControl.Mode.Check);
				}
			}
		}
		public void EquipSale(ItemData im)
		{
			FunctionSet.Instance.equip.OnEquipSale(im);
			_EquipCanvas.UpdateData();
			_BottomCanvas.UpdateData();
			PlaySound(_saleAudio);
		}

		//アイテム使用
		public void OnEquipUse(ButtonEventData e)
		{
			if (_EquipCanvas.itemInfo.IsStack)
			{
				ItemData im = (ItemData)_EquipCanvas.itemInfo.GetDataSelect<ItemData>();
				string error = FunctionSet.Instance.equip.ErrorCheckUse(im);
				if (error.IsEmpty())
				{
					EquipUse(im);
				}
				else
				{
					DialogControl.QueueDialog("", error, null, DialogControl.Mode.Check);
				}
			}
		}
		/// <summary>
		/// Using an item may change unit data, so a full OnUpdateData follows the bottom menu
		/// refresh.
		/// </summary>
		public void EquipUse(ItemData im)
		{
			FunctionSet.Instance.equip.OnEquipUse(im);
			_BottomCanvas.UpdateData();
			OnUpdateData();
		}

		//ユニットから装備を外す
		public void OnUnitEjectEquip(ButtonEventData e)
		{
			// The button index is the slot number. Removal needs a held unit with
			// IsStandbyPosEnable true and a filled slot.
			int n = e.buttonIndex;
			var du = (FunctionSets.DivUnitData)_UnitInfoCanvas.GetStackData();
			if (du != null)
				if (du.unit != null)
					if (du.unit.IsStandbyPosEnable)
						if (du.unit.equips[n].index != -1)
						{
							FunctionSet.Instance.equip.OnEjectEquip(n, du.unit);

							PlaySound(_rejectEquip);
							OnUpdateData();
						}
		}
		public void SetUnitStack(object e)
		{
			// Holding a new unit resets the mode to none and clears the item stack so no earlier
			// selection applies to it. e is only logged.
			EquipMode = -1;

			Debug.Log("SetUnitStack= " + e);

			_EquipCanvas.SetMenuMode(EquipMode);
			SetUnitEquip();

			_EquipCanvas.itemInfo.ClearStack();
		}
		/// <summary>
		/// Shows the held unit's equipment, or null when no unit is held. Unlike SetUnitEquips, it
		/// sends EquipMode to the list again first.
		/// </summary>
		public void SetUnitEquip()
		{

			var du = (FunctionSets.DivUnitData)_UnitInfoCanvas.GetStackData();
			if (du != null)
				if (du.unit != null)
				{
					_EquipCanvas.SetMenuMode(EquipMode);
					_EquipCanvas.UpdateDataUnit(du.unit);
					return;
				}

			_EquipCanvas.UpdateDataUnit(null);
		}
		public void SetUnitEquips()
		{
			var du = (FunctionSets.DivUnitData)_UnitInfoCanvas.GetStackData();
			if (du != null)
				if (du.unit != null)
				{
					_EquipCanvas.UpdateDataUnit(du.unit);
					return;
				}

			_EquipCanvas.UpdateDataUnit(null);
		}

		//全てのユニットからの装備を外す
		public void OnUnitAllEjectEquip(ButtonEventData e)
		{
			// Bulk removal first asks for Yes/No confirmation; only a yes answer runs the
			// parameterless overload.
			DialogControl.QueueDialog("", "すべてのユニットの装備を;解除しますか？", (b) =>
			{
				if (b)
					OnUnitAllEjectEquip();
			}, DialogControl.Mode.YesNo);
		}
		/// <summary>
		/// Runs without any confirmation.
		/// </summary>
		public void OnUnitAllEjectEquip()
		{
			FunctionSet.Instance.equip.OnUnitAllEjectEquip();
			PlaySound(_rejectEquip);
			OnUpdateData();
		}

		//全ての師団からの装備を外す
		public void OnDivisionAllEjectEquip(ButtonEventData e)
		{
			DialogControl.QueueDialog("", "すべての師団の装備を;解除しますか？", (b) =>
			{
				if (b)
					OnDivisionAllEjectEquip();
			}, DialogControl.Mode.YesNo);
		}
		public void OnDivisionAllEjectEquip()
		{
			FunctionSet.Instance.equip.OnDivisionAllEjectEquip();
			PlaySound(_rejectEquip);
			OnUpdateData();
		}

		//未編成ユニットの装備を外す
		public void OnXDivisionAllEjectEquip(ButtonEventData e)
		{
			DialogControl.QueueDialog("", "編成されていないユニットの装備を;解除しますか？", (b) =>
			{
				if (b)
					OnXDivisionAllEjectEquip();
			}, DialogControl.Mode.YesNo);
		}
		public void OnXDivisionAllEjectEquip()
		{
			FunctionSet.Instance.equip.OnXDivisionAllEjectEquip();
			PlaySound(_rejectEquip);
			OnUpdateData();
		}

		//師団全てのユニットの装備をワンタッチセットをする
		public void OnDivisionSetEquip(ButtonEventData e)
		{
			DivisionSetEquip(e.buttonIndex);
		}
		/// <summary>
		/// n indexes the player's division list, and a division whose enable flag is false is
		/// ignored.
		/// </summary>
		public void DivisionSetEquip(int n)
		{
			DivisionData dd = UserDataSet.Save.divisions.player[n];
			if (dd.enable)
			{
				FunctionSet.Instance.equip.OnDivisionSetEquip(dd);
				PlaySound(_setEquip);
				OnUpdateData();
			}
		}

		//師団全てのユニットの装備をワンタッチ外す
		public void OnDivisionEjectEquip(ButtonEventData e)
		{
			DivisionEjectEquip(e.buttonIndex);
		}
		public void DivisionEjectEquip(int n)
		{
			DivisionData dd = UserDataSet.Save.divisions.player[n];
			if (dd.enable)
			{
				FunctionSet.Instance.equip.OnDivisionEjectEquip(dd);
				PlaySound(_rejectEquip);
				OnUpdateData();
			}
		}

		//ユニットに装備を付ける
		public void OnDropEquip0(ButtonEventData e)
		{
			var du = (FunctionSets.DivUnitData)_UnitInfoCanvas.GetStackData();
			if (du != null)
				if (du.unit != null)
					if (du.unit.IsStandbyPosEnable)
					{
						ItemData im = e.expanderData[1].Get<ItemData>();
						OnDropEquip(0, du, im);
					}
		}
		/// <summary>
		/// Slot 1 version of the drop handler; the item comes from entry 1 of the event's expander
		/// data.
		/// </summary>
		public void OnDropEquip1(ButtonEventData e)
		{
			var du = (FunctionSets.DivUnitData)_UnitInfoCanvas.GetStackData();
			if (du != null)
				if (du.unit != null)
					if (du.unit.IsStandbyPosEnable)
					{
						ItemData im = e.expanderData[1].Get<ItemData>();
						OnDropEquip(1, du, im);
					}
		}
		public void OnDropEquip2(ButtonEventData e)
		{
			var du = (FunctionSets.DivUnitData)_UnitInfoCanvas.GetStackData();
			if (du != null)
				if (du.unit != null)
					if (du.unit.IsStandbyPosEnable)
					{
						ItemData im = e.expanderData[1].Get<ItemData>();
						OnDropEquip(2, du, im);
					}
		}
		/// <summary>
		/// Takes the slot from the button index instead of a fixed number.
		/// </summary>
		public void OnDropEquipX(ButtonEventData e)
		{
			var du = (FunctionSets.DivUnitData)_UnitInfoCanvas.GetStackData();
			if (du != null)
				if (du.unit != null)
					if (du.unit.IsStandbyPosEnable)
					{
						ItemData im = e.expanderData[1].Get<ItemData>();
						OnDropEquip(e.buttonIndex, du, im);
					}
		}

		//ユニットに装備を一括で外す
		public void OnDropEquipUnit(ButtonEventData e)
		{
			var du = (FunctionSets.DivUnitData)_UnitInfoCanvas.GetStackData();
			if (du != null)
				if (du.unit != null)
					if (du.unit.IsStandbyPosEnable)
					{
						// Clears slots 0, 1 and 2 in turn without checking whether any of them is
						// filled, then plays one sound and refreshes once.
						FunctionSet.Instance.equip.OnEjectEquip(0, du.unit);
						FunctionSet.Instance.equip.OnEjectEquip(1, du.unit);
						FunctionSet.Instance.equip.OnEjectEquip(2, du.unit);
						PlaySound(_rejectEquip);
						OnUpdateData();
					}
		}

		//ユニットに装備のワンタッチセットをする
		public void OnSetEquipUnit(ButtonEventData e)
		{
			var du = (FunctionSets.DivUnitData)_UnitInfoCanvas.GetStackData();
			if (du != null)
				if (du.unit != null)
					if (du.unit.IsStandbyPosEnable)
					{
						// OnSetUnitEquipExec fills the held unit's slots in a single call.
						FunctionSet.Instance.equip.OnSetUnitEquipExec(du.unit);
						PlaySound(_setEquip);
						OnUpdateData();
					}
		}
	}
}
