/*
 * Shows one division's six unit slots in a single block, along with labels for the currently
 * selected recovery option. OnShow stores the division, fills the block, then refreshes the button
 * label and the page label. The page buttons move the recovery index one step in either direction
 * with wrap-around through SwitchParPage, then relabel and redraw. The index lives on
 * FunctionSet.Instance, so a change made here is seen by every other handler that reads it.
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
    public class MapDivisionsHealHandler : CoreMonoBehaviour
    {
        /// <summary>
        /// The panel is this object itself, so OnHide deactivates the handler's own GameObject.
        /// </summary>
        [SerializeField]
        [SetComponent("this")]
        private GameObject _panel;

        [SerializeField]
        [SetComponent("divmapblock0")]
        private DivisionsHandler _divs;

        [SerializeField]
        [SetComponent("buttom/par")]
        private ButtonExpander _buttomPar;

        /// <summary>
        /// The single division on display. DataUpdate leaves the block unchanged while this is
        /// null.
        /// </summary>
        private DivisionData _data;

        [SerializeField]
        private ValueControl _pages;

        void Awake()
        {
        }

        void Start()
        {
            // Sets the page label from the current index so it is correct before the first OnShow.
            SwitchParUpdatePage();
        }

        void Update()
        {

        }

        /// <summary>
        /// Returns six slots built from d.divs. An entry of -1 leaves the unit unset, and the slot
        /// at d.leader is flagged as leader.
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
                    // An id containing "p" resolves through the player unit table; any other id
                    // uses the enemy table.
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

        /// <summary>
        /// A null argument sets _data to null, and the block then keeps its previous contents.
        /// </summary>
        public void SetData(DivisionData obj)
        {
            _data = obj as DivisionData;
            DataUpdate();
        }

        public void DataUpdate()
        {
            if (_data != null)
            {
                _divs.SetData(GetBaseDivUnit(_data));
            }
        }

        /// <summary>
        /// The block can be filled up to three times: once directly, and again through each label
        /// refresh whose control exists.
        /// </summary>
        public void OnShow(DivisionData dd, int nx)
        {
            _panel.SetActive(true);
            _data = dd;
            _divs.SetData(GetBaseDivUnit(_data));
            SwitchParUpdate();
            SwitchParUpdatePage();
        }

        public void OnShow()
        {
            _panel.SetActive(true);
        }

        public void OnHide()
        {
            _panel.SetActive(false);
        }

        public void SetSwitchPar(ButtonEventData e)
        {
            var recovery = FunctionSet.Instance.recovery;
            recovery.parIndex++;
            recovery.parIndex = recovery.parIndex >= recovery.parVal.Length ? 0 : recovery.parIndex;
            SwitchParUpdate();
        }

        public void SwitchParUpdate()
        {
            if (_buttomPar != null)
            {
                var f = FunctionSet.Instance.recovery;
                _buttomPar.MLabelTarget.text = f.parStr[f.parIndex];
                DataUpdate();
            }
        }

        public void SwitchParUpdatePage()
        {
            if (_pages != null)
            {
                var f = FunctionSet.Instance.recovery;
                _pages.text = f.parStr[f.parIndex];
                DataUpdate();
            }
        }

        /// <summary>
        /// Moves the index by n and brings a one-step move back into range at either end. With a
        /// length of 3, 2 + 1 becomes 0 and 0 - 1 becomes 2. It refreshes nothing itself, so
        /// callers follow it with SwitchParUpdatePage.
        /// </summary>
        public void SwitchParPage(int n)
        {
            var recovery = FunctionSet.Instance.recovery;
            recovery.parIndex += n;
            recovery.parIndex = recovery.parIndex >= recovery.parVal.Length ? 0 : recovery.parIndex;
            recovery.parIndex = recovery.parIndex < 0 ? recovery.parVal.Length - 1 : recovery.parIndex;
        }

        /// <summary>
        /// This handler steps the index back by one; OnPageSub steps it forward.
        /// </summary>
        public void OnPageAdd(ButtonEventData e)
        {
            SwitchParPage(-1);
            SwitchParUpdatePage();
        }

        public void OnPageSub(ButtonEventData e)
        {
            SwitchParPage(1);
            SwitchParUpdatePage();
        }
    }
}
