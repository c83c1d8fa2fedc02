/*
 * Lists divisions for map placement. Up to three divisions from the base list go in the top
 * blocks, and a paged, slider-scrolled list of candidate divisions fills six slots below. OnShow
 * and UpdateShow take three lists: the base divisions, the candidates and page headers of
 * TempMapHeadData. Pages start at header 1, so _page 0 reads header 1; header 0's id is also
 * matched on the page whose id is -1. UpdateData rebuilds _blist, the candidate indices for the
 * current page, and decides each slot button's index and interactable state from the land rules.
 * UpdateDataLine asks MapSceneControl to draw lines for the page using the map set through
 * SetMapData.
 */
using TMPro;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using static UserDataSet;

using static MapScene.DivStatusFunction;

namespace MapScene
{
    public class MapDivisionsListHandler : CoreMonoBehaviour, IValuePagesSlider2Control
    {
        public enum MenuMode
        {
            player,
            enemy
        }

        /// <summary>
        /// Chooses between player and enemy sources in GetDivs and GetBaseDivs2, and the side
        /// passed to DrawLinesSelect.
        /// </summary>
        [SerializeField]
        private MenuMode _menuMode;

        [SerializeField]
        [SetComponent("paneldivs")]
        private GameObject _panel;

        [SerializeField]
        [SetComponent("paneldivs/divs{0}", 3)]
        private UnitGroupHandler[] _divs;

        /// <summary>
        /// Six list slots. _dpdivs holds their buttons at the same indices, just as _bdivs matches
        /// _divs; null buttons are skipped.
        /// </summary>
        [SerializeField]
        [SetComponent("paneldivs/pdivs{0}", 6)]
        private UnitGroupHandler[] _pdivs;

        [SerializeField]
        [SetComponent("paneldivs/bdivs{0}", 3)]
        private ButtonExpander[] _bdivs;

        [SerializeField]
        [SetComponent("paneldivs/dpdivs{0}", 6)]
        private ButtonExpander[] _dpdivs;

        [SerializeField]
        [SetComponent("paneldivs/Count")]
        private ValueControl _count;

        /// <summary>
        /// Shown only when the map head's mode is 1 and ButtomMode is 1.
        /// </summary>
        [SerializeField]
        private ValueControl _buttomCount;

        [SerializeField]
        [SetComponent("paneldivs/pages")]
        private ValueControl _pages;

        [SerializeField]
        [SetComponent("paneldivs/Slider")]
        private ValuePagesSlider2Control _slider;

        /// <summary>
        /// _page is the zero-based page, which reads header _page + 1. _pagemax is the header count
        /// minus one.
        /// </summary>
        private int _page = 0;
        private int _pagemax = 0;

        [SerializeField]
        private MapSceneControl _mapSceneControl;

        public int ButtomMode = 0;
        [SerializeField]
        private GameObject[] _buttomMode;

        [SerializeField]
        private ButtonExpander[] _buttomModeApply;

        [SerializeField]
        private GameObject[] _buttomModeText;

        [SerializeField]
        private ButtonExpander _buttomModeLose;

        [SerializeField]
        private TextMeshProUGUI _townname;


        /// <summary>
        /// The pending delayed show. It is stopped when a new one starts and on hide, so at most
        /// one is queued.
        /// </summary>
        private Coroutine _proc;

        private List<DataSet.DivisionData> _plist;
        private List<DataSet.DivisionData> _dlist;
        private List<DivStatusFunction.TempMapHeadData> _vlist;

        /// <summary>
        /// Indices into _dlist that match the current page. The three-list SetData creates it, and
        /// UpdateData clears and refills it.
        /// </summary>
        private List<int> _blist;

        private MapData _mapd;

        void Awake()
        {
            _panel.SetActive(false);
            // Registers this handler with the slider as its control target.
            if (_slider != null)
                _slider.SetEvent(this);
        }

        void Start()
        {

        }

        void Update()
        {

        }

        public void SetMapData(MapData m)
        {
            _mapd = m;
        }

        /// <summary>
        /// Player mode returns leader divisions that have no position. Enemy mode also requires
        /// reinforcements &gt;= 0 and sorts ascending by that value, so 3, 0, 1 becomes 0, 1, 3.
        /// </summary>
        public List<DataSet.DivisionData> GetDivs()
        {
            List<DataSet.DivisionData> ret = new List<DataSet.DivisionData>();
            if (_menuMode == MenuMode.player)
            {
                var dvs = UserDataSet.Save.divisions.player;
                for (int i = 0; i < dvs.Count; i++)
                {
                    if (dvs[i].IsLeader && !dvs[i].IsPosition)
                        ret.Add(dvs[i]);
                }
            }
            else if (_menuMode == MenuMode.enemy)
            {
                var dvs = UserDataSet.Save.divisions.enemy;
                for (int i = 0; i < dvs.Count; i++)
                {
                    if (dvs[i].IsLeader && !dvs[i].IsPosition && dvs[i].reinforcements >= 0)
                        ret.Add(dvs[i]);
                }
                ret.Sort(delegate (DataSet.DivisionData a, DataSet.DivisionData b) { return a.reinforcements - b.reinforcements; });
            }
            Debug.Log("ret.Count = " + ret.Count);
            return ret;
        }

        /// <summary>
        /// Reads the first three ids of bd, so bd needs at least three entries. Unresolved ids are
        /// dropped.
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
        /// Matches on each division's index field, not its list position. The result follows bd's
        /// order, takes the first match for each value and skips values with no match.
        /// </summary>
        public List<DataSet.DivisionData> GetBaseDivs2(List<int> bd)
        {
            List<DataSet.DivisionData> ret = new List<DataSet.DivisionData>();
            List<DataSet.DivisionData> dv;
            if (_menuMode == MenuMode.player)
                dv = UserDataSet.Save.divisions.player;
            else
                dv = UserDataSet.Save.divisions.enemy;
            for (int i = 0; i < bd.Count; i++)
            {
                var find = dv.Find(a => a.index == bd[i]);
                if (find != null)
                    ret.Add(find);
            }

            return ret;
        }

        /// <summary>
        /// Builds the base list from the map's corps and the candidates from GetDivs, keeping any
        /// page headers stored earlier.
        /// </summary>
        public void SetData(MapData mp)
        {
            _plist = GetBaseDivs(mp.corps);
            _dlist = GetDivs();
            UpdateData();
        }

        /// <summary>
        /// Replaces all three lists and starts a fresh _blist before the list is redrawn and lines
        /// are drawn.
        /// </summary>
        public void SetData(List<DataSet.DivisionData> dd, List<DataSet.DivisionData> dv, List<DivStatusFunction.TempMapHeadData> pgn)
        {
            _plist = dd;
            _dlist = dv;
            _vlist = pgn;
            _blist = new List<int>();
            UpdateData();
            UpdateDataLine();
        }

        /// <summary>
        /// Returns one entry per distinct position, in first-seen order, as [position, start
        /// offset, count], where the offsets are running sums of the counts. Positions 5, 5, 2, 5
        /// give [5, 0, 3] and [2, 3, 1].
        /// </summary>
        public List<int[]> GetPageList(List<DataSet.DivisionData> dv)
        {
            List<int[]> ret = new List<int[]>();
            List<int> rt = new List<int>();
            Dictionary<int, int> rtd = new Dictionary<int, int>();
            for (int i = 0; i < dv.Count; i++)
            {
                var n = dv[i].position;
                rtd.TryGetValue(n, out int e);
                rtd[n] = e + 1;
                if (rt.Contains(n) == false)
                    rt.Add(n);
            }

            int lp = 0;
            for (int i = 0; i < rt.Count; i++)
            {
                int[] l = new int[3];
                l[0] = rt[i];
                l[1] = lp;
                l[2] = rtd[rt[i]];
                lp += rtd[rt[i]];
                ret.Add(l);
            }

            return ret;
        }

        /// <summary>
        /// Returns the distinct positions in first-seen order, so 5, 5, 2 gives 5, 2.
        /// </summary>
        public List<int> GetPageList2(List<DataSet.DivisionData> dv)
        {
            List<int> ret = new List<int>();
            for (int i = 0; i < dv.Count; i++)
            {
                var n = dv[i].position;
                if (ret.Contains(n) == false)
                    ret.Add(n);
                Debug.LogFormat("_vlist[{0}] = {1}", i, n);
            }
            return ret;
        }

        /// <summary>
        /// Refreshes all nine blocks from the data they already hold, without reassigning
        /// divisions.
        /// </summary>
        public void DataUpdate()
        {
            for (int i = 0; i < 3; i++)
            {
                _divs[i].UpdateData();
            }
            for (int i = 0; i < 6; i++)
            {
                _pdivs[i].UpdateData();
            }
        }

        /// <summary>
        /// Fills the top blocks, selects the candidates for the current page, and lays out the
        /// visible window of six slots.
        /// </summary>
        public void UpdateData()
        {
            for (int i = 0; i < 3; i++)
            {
                if (i < _plist.Count)
                {
                    _divs[i].SetData(_plist[i]);
                    if (_bdivs[i] != null)
                    {
                        _bdivs[i].gameObject.SetActive(true);
                        // A base division's button is usable only while that division is enabled.
                        _bdivs[i].interactable = _plist[i].enable;
                    }
                }
                else
                {
                    _divs[i].ClearData();
                    if (_bdivs[i] != null)
                        _bdivs[i].gameObject.SetActive(false);
                }
            }

            // Page headers start at index 1, so page 0 reads header 1.
            var cp = _page + 1;
            _blist.Clear();

            // With one header or none, no page filtering happens. _blist stays empty, every list
            // slot is cleared and the page counter is hidden.
            if (_vlist.Count > 1)
            {
                for (int i = 0; i < _dlist.Count; i++)
                {
                    // The header with id -1 collects unplaced divisions, meaning position -1,
                    // together with those at header 0's id.
                    if (_vlist[cp].id == -1)
                    {
                        if (_dlist[i].position == -1 || _dlist[i].position == _vlist[0].id)
                            _blist.Add(i);
                    }
                    else
                    {
                        if (_dlist[i].position == _vlist[cp].id)
                            _blist.Add(i);
                    }
                }
                _townname.text = _vlist[cp].id == -1 ? TextResource.Get("scene_map2", "t待機師団") : _vlist[cp].name;
                _pages.gameObject.SetActive(true);
            }
            else
            {
                _pages.gameObject.SetActive(false);
                _townname.text = "";
            }

            int sp = 0;
            if (_slider != null)
            {
                // The slider gets the item count and six items per view, and its page is the first
                // item shown. With 8 items and page 2, items 2 to 7 appear.
                _slider.SetMax(_blist.Count, 6);
                sp = _slider.page;
            }

            // k walks _blist from the slider offset. Slots past the end are cleared and their
            // buttons get index -1.
            for (int i = 0, k = sp; i < 6; i++, k++)
            {
                if (k < _blist.Count)
                {
                    _pdivs[i].SetData(_dlist[_blist[k]]);
                    if (_dpdivs[i] != null)
                    {
                        _dpdivs[i].buttonIndex = _blist[k];
                        _dpdivs[i].gameObject.SetActive(true);
                        var tmhd = _vlist[cp];
                        var dv = _dlist[_blist[k]];
                        // A button starts disabled. It takes the division's enable flag only when
                        // one of the cases below applies.
                        _dpdivs[i].interactable = false;

                        if (_vlist[cp].id == -1)//待機所
                        {
                            _dpdivs[i].interactable = dv.enable;
                        }
                        else if (tmhd.land == 0)//なんでも
                        {
                            _dpdivs[i].interactable = dv.enable;
                        }
                        else if ((tmhd.land > 3 && dv.land != tmhd.land) || (tmhd.land < 4 && dv.land == tmhd.land))
                        {
                            _dpdivs[i].interactable = dv.enable;
                        }
                    }
                }
                else
                {
                    _pdivs[i].ClearData();
                    if (_dpdivs[i] != null)
                    {
                        _dpdivs[i].buttonIndex = -1;
                        _dpdivs[i].gameObject.SetActive(false);
                        _dpdivs[i].interactable = false;
                    }
                }
            }
            // The counter shows the one-based page cp against _pagemax.
            _pages.value1 = cp;
            _pages.max1 = _pagemax;
        }


        /// <summary>
        /// Shows the panel and fills it from the map's corps when a map is given.
        /// </summary>
        public void OnShow(MapData m)
        {
            Debug.Log("mapdata = " + m.id);
            if (m != null)
            {
                _panel.SetActive(true);
                SetData(m);
            }
        }

        /// <summary>
        /// The first list is the base divisions and the second is the candidates. The counter and
        /// the lose button update at once. A positive delay defers the rest to a coroutine,
        /// replacing any pending one.
        /// </summary>
        public void OnShow(List<DataSet.DivisionData> dv, List<DataSet.DivisionData> pdv, List<DivStatusFunction.TempMapHeadData> pgn, float delay = 0f)
        {
            if (_buttomCount != null)
            {
                if (UserDataSet.Save.mapData.headData.mode == 1 && ButtomMode == 1)
                {
                    _buttomCount.TextTarget.gameObject.SetActive(true);
                    _buttomCount.value1 = UserDataSet.Save.mapData.winCount;
                    _buttomCount.max1 = UserDataSet.Save.mapData.headData.winData;
                }
                else
                    _buttomCount.TextTarget.gameObject.SetActive(false);
            }
            if (_buttomModeLose != null)
            {
                _buttomModeLose.gameObject.SetActive(UserDataSet.Save.mapData.headData.mode == 1 && ButtomMode == 1);
            }

            if (delay > 0)
            {
                if (_proc != null)
                    StopCoroutine(_proc);
                _proc = StartCoroutine(_OnShowProc(dv, pdv, pgn, delay));
                return;
            }

            UpdateShow(dv, pdv, pgn, true);
            for (int i = 0; i < _buttomMode.Length; i++)
            {
                if (_buttomMode[i] != null)
                    _buttomMode[i].SetActive(i == ButtomMode);
            }

            _panel.SetActive(true);
        }

        public IEnumerator _OnShowProc(List<DataSet.DivisionData> dv, List<DataSet.DivisionData> pdv, List<DivStatusFunction.TempMapHeadData> pgn, float delay = 0f)
        {
            if (delay > 0)
            {
                // WaitForSecondsRealtime is unaffected by Time.timeScale, so the delay still
                // elapses while the game is paused.
                yield return new WaitForSecondsRealtime(delay);
            }

            UpdateShow(dv, pdv, pgn, true);
            for (int i = 0; i < _buttomMode.Length; i++)
            {
                if (_buttomMode[i] != null)
                    _buttomMode[i].SetActive(i == ButtomMode);
            }

            _panel.SetActive(true);
        }

        /// <summary>
        /// Returns to the first page and redraws from the stored lists.
        /// </summary>
        public void UpdateShowList()
        {
            _page = 0;
            UpdateData();
        }

        /// <summary>
        /// Counts the enabled candidates for _count. Without reset, _page is kept unless it is at
        /// or past _pagemax. With 4 headers, _pagemax is 3 and a stored _page of 3 becomes 0.
        /// </summary>
        public void UpdateShow(List<DataSet.DivisionData> dv, List<DataSet.DivisionData> pdv, List<DivStatusFunction.TempMapHeadData> pgn, bool reset = false)
        {
            int c = 0;
            for (int i = 0; i < pdv.Count; i++)
            {
                if (pdv[i].enable)
                    c++;
            }
            _count.value1 = c;
            _pagemax = pgn.Count - 1;
            if (reset)
                _page = 0;
            else
                _page = _page >= _pagemax ? 0 : _page;
            SetData(dv, pdv, pgn);
        }

        /// <summary>
        /// Stops any pending delayed show so it cannot reopen the panel after it is hidden.
        /// </summary>
        public void OnHide()
        {
            if (_proc != null)
                StopCoroutine(_proc);
            _proc = null;
            _panel.SetActive(false);
        }

        /// <summary>
        /// Acts only when _pagemax is greater than 1, and wraps from _pagemax - 1 back to 0. With
        /// _pagemax 3 it cycles 0, 1, 2, 0.
        /// </summary>
        public void OnPageAdd(ButtonEventData e)
        {
            if (_pagemax > 1)
            {
                _page++;
                _page = _page > _pagemax - 1 ? 0 : _page;
                UpdateData();
                UpdateDataLine();
            }
        }

        /// <summary>
        /// Steps back one page and wraps from 0 to _pagemax - 1.
        /// </summary>
        public void OnPageSub(ButtonEventData e)
        {
            if (_pagemax > 1)
            {
                _page--;
                _page = _page < 0 ? _pagemax - 1 : _page;
                UpdateData();
                UpdateDataLine();
            }
        }

        /// <summary>
        /// Only the visible window moves, so the page and its lines stay the same.
        /// </summary>
        public void OnPageSlider(float e)
        {
            UpdateData();
        }

        /// <summary>
        /// With a single header its id is used; otherwise the current page's header id is used.
        /// Player mode passes true. Nothing is drawn when there are no headers.
        /// </summary>
        public void UpdateDataLine()
        {
            if (_vlist.Count > 0)
            {
                int n = _vlist.Count == 1 ? _vlist[0].id : _vlist[_page + 1].id;
                if (_menuMode == MenuMode.player)
                    _mapSceneControl.DrawLinesSelect(_mapd, true, n);
                else if (_menuMode == MenuMode.enemy)
                    _mapSceneControl.DrawLinesSelect(_mapd, false, n);
            }
        }

        /// <summary>
        /// Every apply button gets the same interactable and check state.
        /// </summary>
        public void SetButtomMode(bool b)
        {
            for (int i = 0; i < _buttomModeApply.Length; i++)
            {
                _buttomModeApply[i].SetInteractable(b, true, true);
                _buttomModeApply[i].SetActiveCheck(b);
            }
        }

    }
}
