/*
 * Shows one division's control row: a status button, a target button and a skill button with a
 * face icon. SetData stores the division and redraws, and UpdateData redraws the stored one.
 * ClearData only drops the reference, so the row keeps its old content until the next redraw. Each
 * button's buttonIndex is set to the division's index, so the shared click handlers know which
 * division was pressed.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DataSet;
using CoreSystem;
using CoreSystem.Expander;

namespace OperationScene
{
    public class OperationControlBlockHandler : CoreMonoBehaviour, IStatusHandler
    {
        [SerializeField]
        [SetComponent("face/Icon", null)] private Image _image;
        [SerializeField]
        [SetComponent("status", null)] private ButtonExpander _statusselect;
        [SerializeField]
        [SetComponent("target", null)] private ButtonExpander _targetselect;
        [SerializeField]
        [SetComponent("skill", null)] private ButtonExpander _skillselect;
        [SerializeField]
        [SetAsset("DivineImageObjects")]
        private DivineImageObject _divines;
        private DivisionData _data;
        private void Start()
        {
        }
        private void Update()
        {
        }
        public void UpdateData()
        {
            ISetData();
        }
        public void SetData(params object[] obj)
        {
            // obj[0] must be a DivisionData or null. Any other type throws InvalidCastException,
            // and an empty array throws IndexOutOfRangeException.
            this._data = (DivisionData)obj[0];
            ISetData();
        }
        public void ClearData()
        {
            this._data = null;
        }
        private void ISetData()
        {
            if (this._data == null)
            {
                // With no division, every button is disabled and every label is blanked so nothing
                // from an earlier division stays visible.
                _statusselect.interactable = false;
                _statusselect.MLabelTarget.text = "";
                _targetselect.interactable = false;
                _targetselect.MLabelTarget.text = "";
                _skillselect.interactable = false;
                _image.enabled = false;
                _skillselect.IconTarget.enabled = false;
                _skillselect.MLabelTarget.text = "";
            }
            else
            {
                _statusselect.interactable = true;
                _targetselect.interactable = true;
                _skillselect.interactable = true;
                _statusselect.buttonIndex = _data.index;
                // state and target are indexes into the display string tables and must fall within
                // their bounds.
                _statusselect.MLabelTarget.text = DataSetDef.STR_DIVISIONDATA_STATE[_data.state];
                _targetselect.buttonIndex = _data.index;
                _targetselect.MLabelTarget.text = DataSetDef.STR_DIVISIONDATA_TARGET[_data.target];
                _skillselect.buttonIndex = _data.index;
                // tactics.user is a position in divs. A negative value means no user is chosen,
                // which takes the else branch that clears the skill display.
                if (this._data.tactics != null && this._data.tactics.user >= 0)
                {
                    UnitData player = UserDataSet.Save.unitData.GetPlayer(this._data.divs[this._data.tactics.user]);
                    // The player's first image number fills both {0} slots of the resource path,
                    // giving the face sprite shown on the row.
                    this._image.sprite = CoreSystem.AssetLoad.Load<Sprite>("unitresource@bfs{0}:ic{0}".Params( player.unitDatas.image1[0]));
                    this._image.enabled = true;
                    // The raw tactics id is set first as a fallback label. If no tactics entry
                    // matches the id, that label stays and the skill icon stays hidden.
                    this._skillselect.MLabelTarget.text = this._data.tactics.id;
                    this._skillselect.IconTarget.enabled = false;
                    TacticsDataSet x = UserDataSet.tacticsDataSet.Find((TacticsDataSet a) => a.id == this._data.tactics.id);
                    if (x != null)
                    {
                        this._skillselect.MLabelTarget.text = "Lv{0} {1}".Params(x.level, x.name);
                        // x.icon indexes the sprite list of the DivineImageObjects asset and must
                        // fall within it.
                        this._skillselect.IconTarget.sprite = this._divines.sprites[x.icon];
                        this._skillselect.IconTarget.enabled = true;
                        return;
                    }
                }
                else
                {
                    this._image.enabled = false;
                    this._skillselect.MLabelTarget.text = "";
                    this._skillselect.IconTarget.enabled = false;
                }
            }
        }

    }
}
