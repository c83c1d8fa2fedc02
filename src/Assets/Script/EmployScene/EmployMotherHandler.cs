/*
 * Fills an item detail panel from the ItemData held by the base handler. ViewData copies the name,
 * rarity, prices, stock, equip count, four status powers, two attached skills and the comment into
 * the panel's controls, and ViewClear resets those same controls to empty or zero. Both skill
 * slots go through SetSkillBlock, which looks a skill id up in the passive data set.
 */
using DataSet;
using CoreSystem;
using CoreSystem.Expander;
using UnityEngine;
using UnityEngine.UI;

namespace EmployScene {
    /// <summary>ユニット情報のデータ表示.</summary>
    public class EmployMotherHandler : InfoHandlerBase {
        [SetComponent("panel/name")][SerializeField]
        private ValueControl _name = default;
        [SetComponent("panel/icon")][SerializeField]
        private Image _icon = default;
        [SetComponent("panel/inf{0}", 6)][SerializeField]
        private ValueControl[] _inf = default;
        [SetComponent("panel/sta{0}", 4)]
        [SerializeField]
        private ValueControl[] _sta = default;
        [SetComponent("panel/skillItem{0}", 14)]
        [SerializeField]
        private ValueControl[] _skillItem = default;
        [SetComponent("panel/comment")]
        [SerializeField]
        private ValueControl _comment = default;

        /// <summary>更新処理.</summary>
        private void Start() {

        }

        /// <summary>描画系更新.</summary>
        private void Update() {

        }

        /// <summary>データの設置。</summary>
        public override void ViewData() {
            ItemData cd = GetData<ItemData>();
            if (cd != null) {
                // The icon path uses the part of the id before the first '-' as the folder, so an
                // id of "ab-01" gives "itemresource@ab:ab-01". An id without '-' uses the whole id
                // for both parts.
                string path = "itemresource@{0}:{1}".Params(cd.id.Split('-')[0], cd.id);
                CoreSystem.AssetLoad.UpdateImage(_icon, path);
                _name.text = cd.name;

                // Rarity is shown in two places, slots 0 and 5, and slot 3 is a value-over-limit
                // pair of stock and its cap.
                _inf[0].value1 = cd.rare;
                _inf[5].value1 = cd.rare;
                _inf[1].value1 = cd.price;
                _inf[2].value1 = cd.saleprice;
                _inf[3].value1 = cd.max;
                _inf[3].max1 = cd.limit;
                _inf[4].value1 = cd.equips;
                _sta[0].value1 = cd.status[0].power;
                _sta[1].value1 = cd.status[1].power;
                _sta[2].value1 = cd.status[2].power;
                _sta[3].value1 = cd.status[3].power;
                // Only the first two attach entries are shown, so cd.attach must hold at least
                // two.
                for (int a = 0; a < 2; a++) {
                    SetSkillBlock(_skillItem, a,cd.attach[a].id);
                }
                _comment.text = cd.comment;
            }
        }

        /// <summary>データのクリア.</summary>
        public override void ViewClear() {
            _icon.sprite = null;
            _name.text = "";
            _inf[0].value1 = 0;
            _inf[5].value1 = 0;
            _inf[1].value1 = 0;
            _inf[2].value1 = 0;
            _inf[3].value1 = 0;
            _inf[3].max1 = 0;
            _inf[4].value1 = 0;
            _sta[0].value1 = 0;
            _sta[1].value1 = 0;
            _sta[2].value1 = 0;
            _sta[3].value1 = 0;
            for (int a = 0; a < 2; a++) {
                _skillItem[a].text = "";
                _skillItem[a].GetComponent<InfoEventHandler>().SetID("");
            }
            _comment.text = "";
        }
        /// <summary>
        /// Shows the raw id first and clears the info link, then replaces both with the passive's
        /// name and id only when the id is found; an unknown or empty id leaves the raw text and no
        /// link.
        /// </summary>
        public void SetSkillBlock(ValueControl v,string id) {
            v.text = id;
            v.GetComponent<InfoEventHandler>().SetID("");
            PassiveDataSet pd = UserDataSet.passiveDataSet.Find(a => a.id == id);
            if (pd != null) {
                v.text = pd.name;
                v.GetComponent<InfoEventHandler>().SetID(id);
            }
        }
        public void SetSkillBlock(ValueControl[] v,int ix, string id) {
            SetSkillBlock(v[ix], id);
        }
    }
}
