/*
 * Acts on one formation slot holding a DivUnitData. When a drag enters it, the shared equipment
 * pop-up is filled and shown at this slot if the slot has a unit in standby state 0, 1 or 2 and
 * the dragged item fits that unit; otherwise the pop-up is hidden. A double tap on a unit in state
 * 0 or 1 ejects all three of its equipment slots.
 */
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using FunctionSets;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace EquipScene {
    /// <summary>ユニット編成で表示する前詰めイベント処理ハンドラ.</summary>
    public class UnitEquipReceiver : CoreMonoBehaviour {
        #region Field inspector
        [SerializeField]
        protected ExpanderData _ExpanderData = default;
        [SerializeField]
        private UnitEquipHandler _unitEquip = default;
        #endregion

        #region MonoBehaviour
        /// <summary>フレームを開始する前に共有</summary>
        private void Start() {

        }
        /// <summary>フレームごとに呼び出されます.</summary>
        private void Update() {

        }
        #endregion

        #region Function button
        public void OnPointerEnter(ButtonEventData ev) {
            DivUnitData dd = _ExpanderData.Get<DivUnitData>();
            if (dd.IsUnit) {
                int standby = dd.unit.GetStandby();
                if (dd.IsUnit) {
                    if (standby == 0 || standby == 1 || standby == 2) {
                        // Shows the pop-up only while something is being dragged and that object
                        // carries an item the unit can equip.
                        if (ev.eventData.pointerDrag != null && IsEquipUse(ev.eventData.pointerDrag, _ExpanderData.Get<DivUnitData>())) {
                            _unitEquip.SetData(this.transform.position, _ExpanderData.Get<DivUnitData>());
                            _unitEquip.OnShow();
                            return;
                        }
                    }
                }
            }
            _unitEquip.OnHide();
        }

        public bool IsEquipUse(GameObject ob, DivUnitData du) {
            bool ret = false;
            if (ob != null) {
                ExpanderData ep = ob.GetComponent<ExpanderData>();
                if (ep != null) {
                    DataSet.ItemData cd = ep.Get<DataSet.ItemData>();
                    // Only the unit's first two allowed types are compared, so an item matching
                    // equipID[2] alone is refused. The dragged object must carry an ExpanderData
                    // holding an ItemData.
                    if (cd.equipType.id == du.unit.unitDatas.equipID[0] || cd.equipType.id== du.unit.unitDatas.equipID[1])
                        ret = true;
                }
            }
            return ret;
        }

        /// <summary>ダブルタップ時に反応。</summary>
        public void OnPointerDoubleClick(ButtonEventData ev) {
            DivUnitData dd = _ExpanderData.Get<DivUnitData>();
            if (dd.IsUnit) {
                int standby = dd.unit.GetStandby();
                if (dd.IsUnit) {
                    if (standby == 0 || standby == 1) {
                        _unitEquip.SetData(this.transform.position, _ExpanderData.Get<DivUnitData>());
                        _unitEquip.OnEjectEquip();
                        // The pop-up's unit is cleared after ejecting so that it keeps no
                        // reference to this slot.
                        _unitEquip.divUnitData = null;
                    }
                }
            }
        }
        #endregion
    }
}
