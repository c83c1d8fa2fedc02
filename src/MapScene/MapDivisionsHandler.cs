/*
 * Shows up to three division blocks with selection markers, plus a bottom bar whose sub-panel
 * depends on ButtomMode. OnShow fills the blocks from the given list and turns each marker on or
 * off by the division's enable flag. It then shows only the bottom object for the current mode; in
 * mode 1 it also loads the win count and win target into the counter. OnShow ends with
 * SwitchParUpdate, which labels the par button from the shared recovery state and redraws the
 * blocks through DataUpdate. Units are resolved as player or enemy by each division's id.
 */
using TMPro;
using UnityEngine;
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using static UserDataSet;

namespace MapScene
{
    public class MapDivisionsHandler : CoreMonoBehaviour
    {
        public enum MenuMode
        {
            player,
            enemy
        }

        [SerializeField]
        private MenuMode _menuMode;

        [SerializeField]
        [SetComponent("paneldiv")]
        private GameObject _panel;

        [SerializeField]
        [SetComponent("paneldiv/divmapblock{0}", 3)]
        private DivisionsHandler[] _divs;

        /// <summary>
        /// Optional markers, one per block. Null entries are skipped.
        /// </summary>
        [SerializeField]
        [SetComponent("paneldiv/select{0}", 3)]
        private GameObject[] _sel;

        /// <summary>
        /// One object per bottom mode. The index matches ButtomMode.
        /// </summary>
        [SerializeField]
        [SetComponent("paneldiv/buttom/mode{0}", 2)]
        private GameObject[] _buttomMode;

        [SerializeField]
        [SetComponent("paneldiv/buttom/par")]
        private ButtonExpander _buttomPar;

        /// <summary>
        /// This counter sits under the mode-1 object and is written only when ButtomMode is 1.
        /// </summary>
        [SerializeField]
        [SetComponent("paneldiv/buttom/mode1")]
        private ValueControl _buttomCount;

        [SerializeField]
        [SetComponent("paneldiv/buttom/mode{0}/apply", 2)]
        private ButtonExpander[] _buttomModeApply;

        private List<DivisionData> _data;

        /// <summary>
        /// Selects which _buttomMode object OnShow shows. Only the value 1 also loads the win
        /// counter.
        /// </summary>
        public int ButtomMode = 0;

        void Awake()
        {
            _panel.SetActive(false);
        }

        void Start()
        {

        }

        void Update()
        {

        }

        /// <summary>
        /// Reads exactly the first three ids of bd, so bd needs at least three entries. Unresolved
        /// ids are dropped and later ones move up, so the result may be shorter than three.
        /// </summary>
        public List<DataSet.DivisionData> GetBaseDivs(List<string> bd)
        {
            List<DataSet.DivisionData> ret = new List<DataSet.DivisionData>();
            for (int i = 0; i < 3; i++)
            {
                var find = UserDataSet.Save.divisions.FindDivision(bd[i]);
                if (find != null)
                    ret.Add(find);
            }

            return ret;
        }

        /// <summary>
        /// Builds six slots from d.divs. An entry of -1 leaves the slot without a unit, and only
        /// the slot at d.leader is marked as leader.
        /// </summary>
        public List<FunctionSets.DivUnitData> GetBaseDivUnit(DataSet.DivisionData d)
        {
            List<FunctionSets.DivUnitData> ret = new List<FunctionSets.DivUnitData>();
            for (int i = 0; i < 6; i++)
            {
                var v = new FunctionSets.DivUnitData();
                v.division = d;
                if (d.divs[i] != -1)
                {
                    // An id containing "p" anywhere selects the player unit table; every other id
                    // selects the enemy table. For example, "p3" resolves through GetPlayer.
                    if (d.id.Contains("p"))
                        v.unit = UserDataSet.Save.unitData.GetPlayer(d.divs[i]);
                    else
                        v.unit = UserDataSet.Save.unitData.GetEnemy(d.divs[i]);
                }

                v.num = d.index;
                v.pos = i;
                v.leader = d.leader == i;
                v.token = "divunit";
                ret.Add(v);
            }
            return ret;
        }

        public void SetData(MapData obj)
        {
            var mp = obj as MapData;
            _data = GetBaseDivs(mp.corps);
            DataUpdate();
        }

        /// <summary>
        /// Shows a block for each of the first three divisions and deactivates the rest. It does
        /// nothing while _data is null.
        /// </summary>
        public void DataUpdate()
        {
            if (_data != null)
            {
                for (int i = 0; i < 3; i++)
                {
                    if (i < _data.Count)
                    {
                        _divs[i].SetData(GetBaseDivUnit(_data[i]));
                        _divs[i].gameObject.SetActive(true);
                    }
                    else
                        _divs[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Shows the panel even for an empty list. Unused blocks are cleared here but not
        /// deactivated. The later SwitchParUpdate calls DataUpdate, which hides them only if
        /// _buttomPar exists.
        /// </summary>
        public void OnShow(List<DivisionData> dd, int nx)
        {
            _panel.SetActive(true);
            _data = dd;
            for (int i = 0; i < 3; i++)
            {
                if (i < dd.Count)
                {
                    _divs[i].SetData(GetBaseDivUnit(_data[i]));
                    // The marker reflects whether that division is enabled.
                    if (_sel[i] != null)
                        _sel[i].SetActive(_data[i].enable);
                }
                else
                {
                    _divs[i].ClearData();
                    if (_sel[i] != null)
                        _sel[i].SetActive(false);
                }
            }
            // Only the object whose index equals ButtomMode is shown. A mode with no matching
            // index hides all of them.
            for (int i = 0; i < _buttomMode.Length; i++)
            {
                if (_buttomMode[i] != null)
                    _buttomMode[i].SetActive(i == ButtomMode);
            }
            if (_buttomCount != null)
            {
                // Outside mode 1 the counter keeps whatever values it last had.
                if (ButtomMode == 1)
                {
                    _buttomCount.value1 = UserDataSet.Save.mapData.winCount;
                    _buttomCount.max1 = UserDataSet.Save.mapData.headData.winData;
                }
            }
            // When _buttomPar exists, this also redraws the blocks through DataUpdate, so they are
            // filled a second time.
            SwitchParUpdate();
        }

        public void OnShow()
        {
            _panel.SetActive(true);
        }

        public void OnHide()
        {
            _panel.SetActive(false);
        }

        /// <summary>
        /// Advances the shared recovery index and wraps it to 0 once it reaches parVal.Length; for
        /// example, 2 becomes 0 when the length is 3. It then relabels the button.
        /// </summary>
        public void SetSwitchPar(ButtonEventData e)
        {
            var recovery = FunctionSet.Instance.recovery;
            recovery.parIndex++;
            recovery.parIndex = recovery.parIndex >= recovery.parVal.Length ? 0 : recovery.parIndex;
            SwitchParUpdate();
        }

        /// <summary>
        /// Labels the button with parStr at the current index, so parStr needs an entry for every
        /// index parVal allows. Without _buttomPar, nothing happens, including the redraw.
        /// </summary>
        public void SwitchParUpdate()
        {
            if (_buttomPar != null)
            {
                var f = FunctionSet.Instance.recovery;
                _buttomPar.MLabelTarget.text = f.parStr[f.parIndex];
                DataUpdate();
            }
        }

        /// <summary>
        /// Steps the saved player division's target through 0, 1, 2 and wraps back to 0.
        /// buttonIndex indexes the save's player list.
        /// </summary>
        public void OnSetStrategy(ButtonEventData e)
        {
            int num = UserDataSet.Save.divisions.player[e.buttonIndex].target;
            num++;
            num %= 3;
            UserDataSet.Save.divisions.player[e.buttonIndex].target = num;
            DataUpdate();
        }

        /// <summary>
        /// Enables or disables both apply buttons together. The array must hold at least two
        /// entries.
        /// </summary>
        public void SetButtomMode(bool b)
        {
            _buttomModeApply[0].SetInteractable(b, true, true);
            _buttomModeApply[0].SetActiveCheck(b);
            _buttomModeApply[1].SetInteractable(b, true, true);
            _buttomModeApply[1].SetActiveCheck(b);
        }

    }
}
