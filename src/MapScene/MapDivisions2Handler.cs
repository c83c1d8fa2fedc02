/*
 * Shows up to three division blocks in a panel, filling either the player row or the enemy row of
 * blocks and hiding the other. OnShow stores a division list and a mode, then runs DataUpdate,
 * which turns each division into six unit slots through GetBaseDivUnit. OnShow does nothing while
 * the camera handler reports a move. ButtomMode is the state shared by these steps: it picks the
 * row to fill and decides whether unit ids are looked up as player or enemy units. SetData takes
 * the divisions from a map's corps ids instead.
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
    public class MapDivisions2Handler : CoreMonoBehaviour
    {
        public enum MenuMode
        {
            player,
            enemy
        }

        public MenuMode _menuMode;

        [SerializeField]
        [SetComponent("paneldiv")]
        private GameObject _panel;

        [SerializeField]
        [SetComponent("paneldiv/divmapblock0{0}", 3)]
        private DivisionsHandler[] _pdivs;

        [SerializeField]
        [SetComponent("paneldiv/divmapblock1{0}", 3)]
        private DivisionsHandler[] _edivs;

        [SerializeField]
        private MapMove2CameraHandler _MapMove2CameraHandler;

        /// <summary>
        /// Divisions currently on display. DataUpdate does nothing while this is null, which is the
        /// case until SetData or OnShow runs.
        /// </summary>
        private List<DivisionData> _data;

        /// <summary>
        /// A value of 0 fills the player row and resolves units as player units. A value of 1 fills
        /// the enemy row and resolves them as enemy units.
        /// </summary>
        public int ButtomMode = 0;

        void Awake()
        {
            // The panel stays hidden until OnShow is called.
            _panel.SetActive(false);
        }

        void Start()
        {

        }

        void Update()
        {

        }

        /// <summary>
        /// Reads exactly the first three ids of bd, so bd must hold at least three entries. Ids
        /// that FindDivision cannot resolve are dropped and later ones move up: ids [a, unknown, c]
        /// give [A, C].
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
        /// Always returns six slots, one for each entry of d.divs. An entry of -1 leaves that
        /// slot's unit unset. Only the slot whose position equals d.leader is flagged as leader, so
        /// leader 2 marks the third slot.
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
                    // The lookup follows the handler's ButtomMode, not the division itself, so the
                    // mode must be set before this is called.
                    if (ButtomMode == 0)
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

        /// <summary>
        /// Keeps the current ButtomMode. Only the division list is replaced.
        /// </summary>
        public void SetData(MapData obj)
        {
            var mp = obj as MapData;
            _data = GetBaseDivs(mp.corps);
            DataUpdate();
        }

        public void DataUpdate()
        {
            if (_data != null)
            {
                // dv is the row to fill and dh is the other row, which is hidden first. With
                // ButtomMode 0, _pdivs is filled and _edivs is hidden.
                var dv = ButtomMode == 0 ? _pdivs : _edivs;
                var dh = ButtomMode == 1 ? _pdivs : _edivs;
                for (int i = 0; i < 3; i++)
                {
                    dh[i].gameObject.SetActive(false);
                }

                for (int i = 0; i < 3; i++)
                {
                    // Blocks past the end of the list are hidden, and divisions beyond the third
                    // are ignored. With two divisions, blocks 0 and 1 are shown and block 2 is
                    // hidden.
                    if (i < _data.Count)
                    {
                        // The second argument is true only in enemy mode.
                        dv[i].SetData(GetBaseDivUnit(_data[i]), ButtomMode == 1);
                        dv[i].gameObject.SetActive(true);
                    }
                    else
                        dv[i].gameObject.SetActive(false);
                }
            }
        }

        public void OnShow(List<DivisionData> dd, int nx)
        {
            // While the camera handler reports a move, the whole call is skipped, so the previous
            // mode and data stay in place.
            if (_MapMove2CameraHandler != null && _MapMove2CameraHandler.IsMove)
                return;
            // The mode is set before DataUpdate because it picks both the row and the unit lookup.
            ButtomMode = nx;
            _data = dd;
            // An empty list hides the panel instead of showing empty blocks. _data is still
            // replaced.
            if (_data.Count > 0)
            {
                DataUpdate();
                _panel.SetActive(true);
            }
            else
                _panel.SetActive(false);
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
        /// Advances the recovery index held on FunctionSet.Instance, which other handlers share,
        /// and wraps it to 0 at parVal.Length. With a length of 3 it cycles 0, 1, 2, 0.
        /// </summary>
        public void SetSwitchPar(ButtonEventData e)
        {
            var recovery = FunctionSet.Instance.recovery;
            recovery.parIndex++;
            recovery.parIndex = recovery.parIndex >= recovery.parVal.Length ? 0 : recovery.parIndex;
            SwitchParUpdate();
        }

        public void SwitchParUpdate()
        {

        }

        /// <summary>
        /// Cycles the saved target of the player division at buttonIndex through 0, 1, 2, then back
        /// to 0, and redraws. The index points into the save's player list, not into _data.
        /// </summary>
        public void OnSetStrategy(ButtonEventData e)
        {
            int num = UserDataSet.Save.divisions.player[e.buttonIndex].target;
            num++;
            num %= 3;
            UserDataSet.Save.divisions.player[e.buttonIndex].target = num;
            DataUpdate();
        }

        public void SetButtomMode(bool b)
        {

        }

    }
}
