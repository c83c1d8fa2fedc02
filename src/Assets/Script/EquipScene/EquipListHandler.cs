/*
 * Drives the equipment list screen. GetFilter picks owned, opened items whose equip type id equals
 * the chosen filter and orders them by rarity. SetData lays the current page onto the fixed block
 * array and refreshes the info panel, and UpdateDataUnit mirrors the selected unit's three slots.
 * The filter, sort and page slider buttons all lead into UpdateData, which first refreshes the
 * shared label text from the equip function singleton and then rebuilds. Sort mode and menu mode
 * are static, so every instance shares them and they outlive this object.
 */
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using FunctionSets;
using HomeScene;
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace EquipScene {
    /// <summary>装備リスト画面ハンドラ</summary>
    public class EquipListHandler : CoreMonoBehaviour, IModalStartDelay, IValuePagesSlider2Control {
        /// <summary>メニュー表示モードを定義。</summary>
        public enum MenuMode {
            /// <summary>通常リストモード[使用]</summary>
            use = 0,
            /// <summary>通常リストモード[購入]</summary>
            buy = 1,
            /// <summary>装備リストモード[売却]</summary>
            sale = 2
        }

        #region Field inspector
        [SerializeField]
        private static MenuMode _menuMode = MenuMode.use;

        [SetComponent("panel/itemInfo")]
        public EquipInfoHandler itemInfo;

        [SetAsset("EquipImageObjects")]
        [SerializeField]
        private EquipImageObject _equipsImage;

        /// <summary>表示ブロック.</summary>
        [SerializeField]
        private EquipListBlockHandler[] _block = default;
        /// <summary>表示モード切替ボタン.</summary>
        [SetComponent("panel/buttonplate/mode{0}", 3)]
        [SerializeField]
        private ButtonExpander[] _modeb = default;
        /// <summary>装備クリアボタン.</summary>
        [SetComponent("panel/Reject{0}", 3)]
        [SerializeField]
        private ButtonExpander[] _rejectb = default;
        /// <summary>装備情報ボタン.</summary>
        [SetComponent("panel/equip{0}/Button", 3)]
        [SerializeField]
        private ButtonExpander[] _equips = default;

        /// <summary>装備リスト絞込みボタン.</summary>
        [SetComponent("panel/buttonplate/plate/fil{0}", 18)]
        [SerializeField]
        private ButtonExpander[] _fil = default;
        /// <summary>装備リスト並び天地逆転.</summary>
        [SetComponent("panel/buttonplate/plate/Count")]
        [SerializeField]
        private ButtonExpander _Countb = default;

        /// <summary>ページ制御.</summary>
        [SetComponent("panel/pages")]
        [SerializeField]
        private ValueControl _pages = default;

        /// <summary>戻るボタン.</summary>
        [SerializeField]
        private Image _buttonclose = default;

        [SerializeField]
        private EquipControl _ctrl = default;
        [SerializeField]
        private ValuePagesSlider2Control _slider = default;

        [SerializeField]
        private ValueControl _pagepar;

        [SerializeField]
        private GameObject[] _Sortb;
        /// <summary>
        /// Static sort direction shared by all instances: 0 is ascending rarity and 1 is
        /// descending. It persists when the screen is rebuilt, and Start reapplies it to the
        /// buttons.
        /// </summary>
        private static int _Sortmode;
        [SerializeField]
        private bool _Sortlock = false;
        #endregion

        #region Field private
        private UnitData _unit;
        /// <summary>
        /// Equip type id the list is filtered to; it stays 0 until SetFilter changes it.
        /// </summary>
        private int filterIndex = 0;
        #endregion

        #region Property 
        /// <summary>メニュー表示モード.</summary>
        public MenuMode menuMode { get { return _menuMode; } }
        /// <summary>装備一覧.</summary>
        private DataSet.ItemDataControl _datas { get { return UserDataSet.Save.itemData; } }
        #endregion

        #region MonoBehaviour
        /// <summary>利用されるコンポーネントの初期化を行います.</summary>
        private void Awake() {
            // Registers this handler as the slider's event target; without a slider, SetData uses
            // page 0.
            if (_slider != null) {
                _slider.SetEvent(this);
            }
        }
        /// <summary>初回フレームの更新直前に呼び出されます.</summary>
        private void Start() {
            // Starts with an empty info panel and redraws the sort buttons from the static sort
            // mode kept from earlier use.
            itemInfo.ViewClear();
            SetSortSelect(_Sortmode);
        }
        /// <summary>フレームごとに呼び出されます.</summary>
        private void Update() {
        }
        /// <summary>切り替え系Par抽出文字を切り替える.</summary>
        public void SetSwitchPar(ButtonEventData e) {
            EquipFunction eq = FunctionSet.Instance.equip;
            // Steps the shared label index forward and wraps to 0 at parVal's length, so with
            // three values index 2 becomes 3 and then 0. parStr must be at least as long as
            // parVal.
            eq.parIndex++;
            eq.parIndex = eq.parIndex >= eq.parVal.Length ? 0 : eq.parIndex;
            _Countb.MLabelTarget.text = eq.parStr[eq.parIndex];
        }
        /// <summary>並べ替え項目を任意で調整する.</summary>
        public void SwitchParPage(int n) {
            EquipFunction eq = FunctionSet.Instance.equip;
            // Moves by n and wraps at both ends. With steps of 1 or -1, as OnParAdd and OnParSub
            // pass, index 0 minus 1 becomes parVal.Length - 1.
            eq.parIndex += n;
            eq.parIndex = eq.parIndex >= eq.parVal.Length ? 0 : eq.parIndex;
            eq.parIndex = eq.parIndex < 0 ? eq.parVal.Length - 1 : eq.parIndex;
            _pagepar.text = eq.parStr[eq.parIndex];
        }
        public void OnParAdd(ButtonEventData e) {
            SwitchParPage(1);
        }
        public void OnParSub(ButtonEventData e) {
            SwitchParPage(-1);
        }
        #endregion

        #region Function button
        /// <summary>リストオブジェクトの表示モード変更ボタン.</summary>
        public void SetMenuMode(int m) {
            // Modes 0 to 2 check a list mode button and 3 to 5 check one of the three unit slot
            // buttons; any other value, such as the -1 from OnFilter, unchecks all six.
            _modeb[0].SetActiveCheck(m == 0);
            _modeb[1].SetActiveCheck(m == 1);
            _modeb[2].SetActiveCheck(m == 2);
            _equips[0].SetActiveCheck(m == 3);
            _equips[1].SetActiveCheck(m == 4);
            _equips[2].SetActiveCheck(m == 5);
        }

        /// <summary>フィルタarray番号取得.</summary>
        public int GetFilterIndex() {
            return filterIndex;
        }
        private List<DataSet.ItemData> GetFilter() {
            List<DataSet.ItemData> ldata = new List<DataSet.ItemData>();
            // Iterates the saved item list directly and skips items with an empty id or not yet
            // opened.
            foreach (DataSet.ItemData a in UserDataSet.Save.itemData) {
                if (!a.id.IsEmpty()) {
                    if (a.open==true) {
                        if (a.equipType.id == filterIndex) {
                            ldata.Add(a);
                        }
                    }
                }
            }
            // Sorting only happens when sort buttons exist; otherwise items keep save order.
            // OrderBy is stable, so items of equal rarity also keep save order.
            if (_Sortb.Length > 0) {
                if (_Sortmode == 0) {
                    ldata = ldata.OrderBy(a => a.rare).ToList();
                } else {
                    ldata = ldata.OrderByDescending(a => a.rare).ToList();
                }
            }
            return ldata;
        }
        public void SetData()
        {
            SetData(0);
        }

        /// <summary>表示情報を更新する.</summary>
        public void SetData(int pn) {
            List<DataSet.ItemData> ldata = GetFilter();
            int offset = 0;
            if (_slider != null) {
                // The slider is sized from the item count, the block count and 6 items per page
                // step, and its current page gives the offset into the filtered list.
                _slider.SetMaxHight(ldata.Count, _block.Length, 6);
                offset = _slider.page;
            }
            for (int a = 0; a < _block.Length; a++) {
                // Each page step advances by 6 items, so page 2 puts item 12 in block 0. Blocks
                // past the end of the list receive null, which blanks them.
                int index = offset * 6 + a;
                if (index < ldata.Count) {
                    _block[a].SetData(ldata[index]);
                } else {
                    _block[a].SetData(null);
                }
            }
            itemInfo.UpdateData();
        }
        /// <summary>子オブジェクトの表示情報を更新し直す.</summary>
        public void UpdateDataUnit(int e0, int e1, int e2) {
            int[] equipsIndex= {
                e0,
                e1,
                e2
            };
            //編成装備エリア更新
            for(int a = 0; a < 3;a++) {
                if (_rejectb[a] != null) {
                    // -1 marks an empty slot, whose icon is hidden and whose button is disabled;
                    // any other value indexes sprites2 as an equip type.
                    if (equipsIndex[a] != -1) {
                        Image rejectBtnImage = _rejectb[a].CheckTarget.GetComponent<Image>();
                        rejectBtnImage.enabled = true;
                        rejectBtnImage.sprite = _equipsImage.sprites2[equipsIndex[a]];
                        _rejectb[a].SetInteractable(true, true, true);
                    } else {
                        _rejectb[a].CheckTarget.GetComponent<Image>().enabled = false;
                        _rejectb[a].SetInteractable(false, true, true);
                    }
                }
            }
        }

        public void UpdateDataUnit(UnitData ud) {
            // Kept for OnUnitSelect, SetUnitSelect and SetItemStack, which read the unit's slot
            // types and equipped items.
            _unit = ud;
            for (int a = 0; a < 3; a++) {
                if (ud != null) {
                    // A slot shows the equipped item's own icon, found by save index, and
                    // otherwise the sprite for the slot's allowed type; a slot with neither is
                    // hidden.
                    if (ud.equips[a] != null && ud.equips[a].index!= -1 ) {
                        DataSet.ItemData cd = UserDataSet.Save.itemData.Find(a1 => a1.index == ud.equips[a].index);
                        _equips[a].IconTarget.sprite = CoreSystem.AssetLoad.Load<Sprite>("itemresource@{0}:{1}".Params(cd.id.Split('-')[0], cd.id));
                        _equips[a].IconTarget.enabled = true;
                        continue;
                    } else 
                    if(ud.unitDatas.equipID[a] != -1) {
                        _equips[a].IconTarget.sprite = _equipsImage.sprites2[ud.unitDatas.equipID[a]];
                        _equips[a].IconTarget.enabled = true;
                        continue;
                    }
                    _equips[a].IconTarget.sprite = null;
                    _equips[a].IconTarget.enabled = false;
                } else {
                    _equips[a].IconTarget.enabled = false;
                }
            }
            // The close button appears only for a selected unit whose IsStandbyPosEnable is false.
            _buttonclose.gameObject.SetActive(ud != null && !ud.IsStandbyPosEnable);
        }

        /// <summary>表示情報を更新する.</summary>
        public void UpdateData() {
            // Both labels show the text at the shared index, so they stay in step with changes
            // made by SetSwitchPar or SwitchParPage.
            if (_Countb!=null) {
                EquipFunction eq = FunctionSet.Instance.equip;
                _Countb.MLabelTarget.text = eq.parStr[eq.parIndex];
            }
            if (_pagepar != null) {
                EquipFunction eq = FunctionSet.Instance.equip;
                _pagepar.text = eq.parStr[eq.parIndex];
            }
            // Rebuilds the list from the current filter, sort direction and slider page.
            SetData(0);
        }

        /// <summary>表示情報をクリアする.</summary>
        public void ClearData() {
            itemInfo.ViewClear();
        }

        /// <summary>選択したタイプで絞り込む.</summary>
        public void OnFilter(ButtonEventData e) {
            SetFilter(e.buttonIndex);
            itemInfo.ClearStack();
            OnFilterReset();
            // After a new filter, an equip mode above 2 (a unit slot selection) drops to -1, which
            // unchecks every mode and slot button.
            if (_ctrl.EquipMode > 2) {
                _ctrl.EquipMode = -1;
                SetMenuMode(_ctrl.EquipMode);
            }
        }

        /// <summary>選択したタイプで絞り込む.</summary>
        public void OnFilterReset(object obj = null) {
        }
        /// <summary>selectで絞り込む.</summary>
        public void SetFilter(int n) {
            filterIndex = n;
            for (int a = 0; a < _fil.Length; a++) {
                if (_fil[a] != null) {
                    // The active filter's button is made non-interactable so it reads as selected;
                    // null entries are allowed.
                    _fil[a].interactable = (a != filterIndex);
                }
            }

            UpdateData();
        }

        /// <summary>選択した項目を決定する.</summary>
        public void OnSelect(ButtonEventData e) {
            ExpanderData.Get<DataSet.ItemData>(e.selectTarget);
        }

        /// <summary>ユニットで選択した表示切り替え.</summary>
        public void OnUnitSelect(ButtonEventData e) {
            if (_unit != null) {
                // The button index picks one of the unit's slots, and that slot's allowed equip
                // type becomes the filter.
                int type = _unit.unitDatas.equipID[e.buttonIndex];
                SetFilter(type);
                UpdateData();
            }
        }
        /// <summary>ユニットで選択した表示切り替え.</summary>
        public void SetUnitSelect(int n) {
            if (_unit != null) {
                int type = _unit.unitDatas.equipID[n];
                SetFilter(type);
            }
        }
        /// <summary>情報を表示する.</summary>
        public void SetItemStack(int n) {
            // Needs _unit to have been set by UpdateDataUnit. An empty slot, meaning null or index
            // -1, pushes nothing to the info panel.
            if ((_unit.equips[n] != null && _unit.equips[n].index != -1)) {
                DataSet.ItemData cd = UserDataSet.Save.itemData.Find(a => a.index == _unit.equips[n].index);
                itemInfo.SetDataStack(cd);
            }
        }
        /// <summary>アイコン表示の並びを切り替える.</summary>
        public void OnSortSelect(ButtonEventData e) {
            // Flips between 0 and 1, then redraws the buttons and the list; with _Sortlock set the
            // mode stays 0.
            _Sortmode = (_Sortmode == 0 ? 1 : 0);
            SetSortSelect(_Sortmode);
            UpdateData();
        }
        /// <summary>アイコン並び表示を切り替える.</summary>
        public void SetSortSelect(int n) {
            if (_Sortlock) {
                _Sortmode = 0;
                return;
            }
            _Sortmode = n;
            // A non-empty _Sortb must have at least two entries, one for each direction.
            if (_Sortb.Length > 0) {
                _Sortb[0].SetActive(_Sortmode == 0);
                _Sortb[1].SetActive(_Sortmode == 1);
            }
        }
        /// <summary>ページスライダ変更イベント.</summary>
        public void OnPageSlider(float f) {
            // Any slider move rebuilds the list, and SetData reads the new page from the slider.
            UpdateData();
        }
        #endregion
    }
}
