/*
 * Runs the pop-up that shows one unit's three equipment slots during unit formation. SetData
 * stores a screen position and a DivUnitData and fills each slot's image and ExpanderData from the
 * unit's equipped items, and OnShow places and activates the pop-up. The drop and eject handlers
 * pass a slot index and the stored unit to the EquipControl parent. Moving the pointer out,
 * dropping an item or calling OnHide deactivates the pop-up and clears viewLock.
 */
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using FunctionSets;
using HomeScene;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace EquipScene {
    /// <summary>ユニット編成で表示する装備編成オブジェクトハンドラ.</summary>
    public class UnitEquipHandler : CoreMonoBehaviour, IPointerExitHandler {
        #region Field inspector
        [SerializeField]
        private EquipControl _parent = default;
        [SetAsset("EquipImageObjects")]
        [SerializeField]
        private EquipImageObject _equipsId = default;
        [SetComponent("panel")]
        [SerializeField]
        private GameObject _items = default;
        [SetComponent("panel/item{0}/item", 3)]
        [SerializeField]
        private Image[] _itemimage = default;
        [SetComponent("panel/item{0}/equips", 3)]
        [SerializeField]
        private Image[] _itemequip = default;
        [SetComponent("panel/item{0}", 3)]
        [SerializeField]
        private ExpanderData[] _data = default;

        [SerializeField]
        private InfoHandlerBase _infoHandlerBase;
        #endregion

        #region Field private
        private FunctionSets.DivUnitData _div;
        private Vector3 _pos;
        /// <summary>
        /// True while the pop-up is shown through OnShowStack; both hide methods clear it.
        /// </summary>
        public bool viewLock = false;
        #endregion

        #region Property
        public DivUnitData divUnitData { get => _div; set => _div = value; }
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
        /// <summary>データ構成.</summary>
        public void SetData(Vector3 pos, DivUnitData dv) {
            _pos = pos;
            _div = dv;
            UpdateData();
        }
        /// <summary>データ更新.</summary>
        public void UpdateData() {
            if (_div != null) {
                UnitData ud = _div.unit;
                for (int a = 0; a < 3; a++) {
                    // A slot counts as filled when its entry exists and its index is not -1. The
                    // item is then looked up in the save by that index and stored in the slot's
                    // ExpanderData for the eject handlers to read.
                    if (ud.equips[a] != null && ud.equips[a].index != -1) {
                        DataSet.ItemData cd = UserDataSet.Save.itemData.Find(a1 => a1.index == ud.equips[a].index);
                        _itemimage[a].sprite = CoreSystem.AssetLoad.Load<Sprite>("itemresource@{0}:{1}".Params(cd.id.Split('-')[0], cd.id));
                        _data[a].Set(cd);
                        _itemimage[a].enabled = true;
                    } else {
                        // Empty slots clear their ExpanderData so that a later read does not
                        // return a stale item.
                        _data[a].Clear();
                        _itemimage[a].enabled = false;
                    }
                }
                // With no unit data stored, the panel keeps its previous contents and visibility.
                _items.SetActive(true);
            }
        }
        /// <summary>表示更新.</summary>
        public void SetDataClear() {
            _items.SetActive(false);
        }

        /// <summary>選択した装備を外し、装着に変更.</summary>
        public void OnDropEquip0(ButtonEventData e) {
            // Index 1 of the event's expander data holds the dropped item; after it is forwarded,
            // the pop-up closes.
            DataSet.ItemData cd = e.expanderData[1].Get<DataSet.ItemData>();
            _parent.OnDropEquip(0, _div, cd);
            OnHide();
        }
        /// <summary>選択した装備を外し、装着に変更.</summary>
        public void OnDropEquip1(ButtonEventData e) {
            DataSet.ItemData cd = e.expanderData[1].Get<DataSet.ItemData>();
            _parent.OnDropEquip(1, _div, cd);
            OnHide();
        }
        /// <summary>選択した装備を外し、装着に変更.</summary>
        public void OnDropEquip2(ButtonEventData e) {
            DataSet.ItemData cd = e.expanderData[1].Get<DataSet.ItemData>();
            _parent.OnDropEquip(2, _div, cd);
            OnHide();
        }
        /// <summary>選択した装備を外す.</summary>
        public void OnEjectEquip0(ButtonEventData e) {
            // Only the slot index and the stored unit are forwarded to the parent.
            DataSet.ItemData cd = e.expanderData[0].Get<DataSet.ItemData>();
            Debug.Log("OnEjectEquip0=" + e.expanderData[0].Get<DataSet.ItemData>());
            _parent.OnEjectEquip(0, _div);
        }
        /// <summary>選択した装備を外す.</summary>
        public void OnEjectEquip1(ButtonEventData e) {
            DataSet.ItemData cd = e.expanderData[0].Get<DataSet.ItemData>();
            _parent.OnEjectEquip(1, _div);
        }
        /// <summary>選択した装備を外す.</summary>
        public void OnEjectEquip2(ButtonEventData e) {
            DataSet.ItemData cd = e.expanderData[0].Get<DataSet.ItemData>();
            _parent.OnEjectEquip(2, _div);
        }
        /// <summary>選択した装備を外す.</summary>
        public void OnEjectEquip() {
            // Ejects slots 0, 1 and 2 in order for the stored unit; the double tap on a receiver
            // uses this.
            _parent.OnEjectEquip(0, _div);
            _parent.OnEjectEquip(1, _div);
            _parent.OnEjectEquip(2, _div);
        }

        public void OnShow() {
            Debug.Log("UnitEquipHandler.OnShow");
            // The offset is applied to the stored _pos itself, so each show moves it another 18
            // left and 10 up. SetData resets it and so must run before every show: a stored (100,
            // 50) is shown at (82, 60), and at (64, 70) if shown again.
            _pos.x -= 18;
            _pos.y += 10;
            this.transform.position = _pos;
            base.gameObject.SetActive(true);
        }
        public void OnShowStack() {
            Debug.Log("UnitEquipHandler.OnShow");
            _pos.x -= 18;
            _pos.y += 10;
            this.transform.position = _pos;
            base.gameObject.SetActive(true);
            viewLock = true;
        }

        public void OnHide() {
            Debug.Log("UnitEquipHandler.OnHide");
            base.gameObject.SetActive(false);
            viewLock = false;
        }

        public void OnHideStack(object obj) {
            Debug.Log("UnitEquipHandler.OnHideStack");
            base.gameObject.SetActive(false);
            viewLock = false;
        }

        /// <summary>
        /// Moving the pointer off the pop-up closes it, including one opened with OnShowStack.
        /// </summary>
        public void OnPointerExit(PointerEventData ev) {
            OnHide();
        }
        #endregion
    }
}
