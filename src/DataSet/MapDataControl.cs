/*
 * Holds the state of one map: its nodes as MapData, a focus position and height, the player
 * position, the map header, the map state, the mission phase, the win count and the menu locks.
 * Members marked DataMember are serialized and the others live only at runtime. Nodes are built
 * from a dataset, and then Override enables only the rows for the chosen difficulties;
 * LoadMapHeader calls Override after reading a header asset. Most queries look only at enabled
 * nodes and split them by dominion. A front-first queue of UIMapData holds pending enemy actions,
 * which GetEnemyCue takes off one at a time.
 */
using System;
using System.Collections.Generic;
using Destruct;
using Newtonsoft.Json;
using UnityEngine;
using System.Runtime.Serialization;
using CoreSystem;

namespace DataSet
{
    [DataContract]
    public class MapDataControl
    {
        /// <summary>
        /// Map nodes in insertion order; lookups match on id with List.Find, which returns the
        /// first match or null.
        /// </summary>
        [DataMember] private List<MapData> _datas;

        /// <summary>
        /// Focus position, written by GetStartPos from a node's coordinates.
        /// </summary>
        [DataMember] private Vector3 _position;

        [DataMember] private float _positionh;

        [DataMember] private Vector3 _plyerposition;
        [DataMember] private float _plyerpositionh;

        /// <summary>
        /// Null after construction; LoadMapHeader and SetWinCount call into it, so a header must be
        /// assigned before either runs.
        /// </summary>
        [DataMember] private MapHeadData _headData;

        /// <summary>
        /// Stored as an int so it serializes; the mapstate property converts it to and from
        /// UIMapState.
        /// </summary>
        [DataMember] private int _mapstate;

        [DataMember] private bool _firstMapScene;

        [DataMember] private int _missionPhase;

        [IgnoreDataMember] private List<UIMapData> _enemyCue;

        [IgnoreDataMember] public int result;

        [IgnoreDataMember] public UIMapData UIDatas;

        /// <summary>
        /// Throws ArgumentOutOfRangeException for an index outside 0..Count-1.
        /// </summary>
        [IgnoreDataMember] public MapData this[int index] => _datas[index];

        [DataMember] private int _winCount;

        [DataMember] private List<bool> _menuLock;

        /// <summary>
        /// Yields 0 instead of throwing while _datas is null.
        /// </summary>
        [IgnoreDataMember] public int Count => _datas?.Count ?? 0;

        [IgnoreDataMember]
        public Vector3 position
        {
            get
            {
                return _position;
            }
            set { _position = value; }
        }

        [IgnoreDataMember]
        public float positionh
        {
            get
            {
                return _positionh;
            }
            set { _positionh = value; }
        }

        /// <summary>
        /// The setter drops the height and stores y as 0; the getter returns the same field as
        /// position.
        /// </summary>
        [IgnoreDataMember]
        public Vector3 position0
        {
            get
            {
                return _position;
            }
            set { _position = new Vector3(value.x, 0, value.z); }
        }
        
        [IgnoreDataMember]
        public Vector3 plyerposition
        {
            get
            {
                return _plyerposition;
            }
            set { _plyerposition = value; }
        }

        [IgnoreDataMember]
        public float plyerpositionh
        {
            get
            {
                return _plyerpositionh;
            }
            set { _plyerpositionh = value; }
        }

        [IgnoreDataMember]
        public MapHeadData headData
        {
            get { return _headData; }
            set { _headData = value; }
        }

        [IgnoreDataMember]
        public UIMapState mapstate
        {
            // Enum.ToObject does not validate, so an int with no named UIMapState member comes
            // back as that raw value.
            get { return (UIMapState) Enum.ToObject(typeof(UIMapState), _mapstate); }
            set
            {
                _mapstate = (int) value;
                // Logs every state change.
                Debug.Log($"state = {value}".Magenta());
            }
        }

        [IgnoreDataMember]
        public int missionPhase
        {
            get { return _missionPhase; }
            set { _missionPhase = value; }
        }

        [IgnoreDataMember]
        public int winCount
        {
            get { return _winCount; }
            set { _winCount = value; }
        }

        [IgnoreDataMember]
        public List<bool> menuLock
        {
            get { return _menuLock; }
            set { _menuLock = value; }
        }

        public MapDataControl()
        {
            _position = new Vector3(0.0f, 0.0f, 0.0f);
            _positionh = 40.0f;
            _headData = null;
            _datas = new List<MapData>();
            _enemyCue = new List<UIMapData>();
            UIDatas = new UIMapData();
            _firstMapScene = false;
            _missionPhase = 0;
            _winCount = 0;
            _mapstate = 0;
            // Five lock flags; ResetMenuLock sets them back to false without changing the count.
            _menuLock = new List<bool>()
            {
                false, false, false, false, false
            };
        }

        /// <summary>
        /// Rebuilds the nodes from the dataset, resetting the focus to the origin and the height to
        /// 40. Node i is created with index i and then overwritten from row i. Every node starts
        /// disabled, so nothing shows up in the enabled queries until Override or SetEnableAll
        /// runs.
        /// </summary>
        public void SetMapDataControl(LDMapBaseDataSet d)
        {
            _position = new Vector3(0.0f, 0.0f, 0.0f);
            _positionh = 40.0f;
            _datas.Clear();
            for (var i = 0; i < d.Count; i++)
            {
                var md = new MapData(i);
                md.Override(d[i]);
                md.enabled = false;
                _datas.Add(md);
            }
        }

        /// <summary>
        /// Rebuilds the nodes as copies made with Setup, all set to the enabled flag b.
        /// </summary>
        public void SetMapDataControl(List<MapData> d, bool b = false)
        {
            _position = new Vector3(0.0f, 0.0f, 0.0f);
            _positionh = 40.0f;
            _datas.Clear();
            for (var i = 0; i < d.Count; i++)
            {
                var md = new MapData();
                md.Setup(d[i]);
                md.enabled = b;
                _datas.Add(md);
            }
        }

        /// <summary>
        /// Merges by id instead of rebuilding. Every existing node is disabled first. Then each
        /// incoming node either overwrites the fields and links of the node with its id or is
        /// appended as a copy, and each one ends with enabled = b. For example, with existing ids
        /// {1,2}, incoming ids {2,3} and b true, node 1 stays disabled, node 2 is overwritten and
        /// enabled, and node 3 is appended enabled.
        /// </summary>
        public void SetMapDataControlOver(List<MapData> d, bool b = false)
        {
            _position = new Vector3(0.0f, 0.0f, 0.0f);
            _positionh = 40.0f;
            //null以外を無効
            for (var i = 0; i < _datas.Count; i++)
            {
                _datas[i].enabled = false;
            }

            //上書き
            for (var i = 0; i < d.Count; i++)
            {
                var ifind = _datas.FindIndex(a => a.id == d[i].id);
                if (ifind == -1)
                {
                    // 存在しないから新規
                    var md = new MapData();
                    md.Setup(d[i]);
                    md.enabled = b;
                    _datas.Add(md);
                }
                else
                {
                    // 存在したから上書き
                    var md = _datas[ifind];
                    md.Override(d[i]);
                    md.OverrideLink(d[i]);
                    md.enabled = b;
                }
            }
        }

        /// <summary>
        /// Reads the header asset "dataset/map/" + ms, merges it into _headData and applies its
        /// rows, with md as the base difficulty and od as the chosen one.
        /// </summary>
        public void LoadMapHeader(string ms, int md, int od)
        {
            var h = CoreSystem.AssetLoad.ReadDataSet<MapHeadData>("dataset/map/" + ms);
            _headData.Override(h);
            Debug.Log(h.datas);
            Override(h.datas, md, od);
        }

        /// <summary>
        /// Copies the header's winData; _headData must be set.
        /// </summary>
        public void SetWinCount()
        {
            _winCount = _headData.winData;
        }

        public void ClearData()
        {
            for (var i = 0; i < _datas.Count; i++)
            {
                _datas[i].CorpsRemove();
            }
        }

        //難易度の高いデータで上書きする
        public void Override(List<MapBaseDataSet> ld, int bdif, int dif)
        {
            // Disables every node, then overwrites and enables each node whose id matches a row
            // with difficulty dif or bdif. Rows are applied in list order, so if two matching rows
            // share an id, the later one wins: with bdif 0, dif 2 and rows (id 5, diff 0) then (id
            // 5, diff 2), node 5 ends up with the diff-2 values. Rows with any other difficulty
            // are skipped. A matching row whose id has no node makes Find return null, and the
            // Override call then throws.
            SetEnableAll(false);
            for (var i = 0; i < ld.Count; i++)
            {
                if (ld[i].difficulty == dif)
                {
                    var f = _datas.Find(a => a.id == ld[i].id);
                    f.Override(ld[i]);
                    f.enabled = true;
                }
                else if (ld[i].difficulty == bdif)
                {
                    var f = _datas.Find(a => a.id == ld[i].id);
                    f.Override(ld[i]);
                    f.enabled = true;
                }
            }
        }

        public void Override(List<MapData> ld, int bdif, int dif)
        {
            // Same selection as the overload above, taking rows from MapData.
            SetEnableAll(false);
            for (var i = 0; i < ld.Count; i++)
            {
                if (ld[i].difficulty == dif)
                {
                    var f = _datas.Find(a => a.id == ld[i].id);
                    f.Override(ld[i]);
                    f.enabled = true;
                }
                else if (ld[i].difficulty == bdif)
                {
                    var f = _datas.Find(a => a.id == ld[i].id);
                    f.Override(ld[i]);
                    f.enabled = true;
                }
            }
        }

        public void SetEnableAll(bool e)
        {
            for (var i = 0; i < _datas.Count; i++)
            {
                _datas[i].enabled = e;
            }
        }

        /// <summary>
        /// Returns a new list that holds references to the enabled nodes, not copies.
        /// </summary>
        public List<MapData> GetEnable()
        {
            var dl = new List<MapData>();
            for (var i = 0; i < _datas.Count; i++)
            {
                if (_datas[i].enabled) dl.Add(_datas[i]);
            }

            return dl;
        }

        public List<MapData> GetEnable(int d)
        {
            var dl = new List<MapData>();
            for (var i = 0; i < _datas.Count; i++)
            {
                if (_datas[i].enabled && _datas[i].dominion == d) dl.Add(_datas[i]);
            }

            return dl;
        }

        /// <summary>
        /// Element 0 holds enabled nodes with dominion 0 and element 1 holds enabled nodes of any
        /// other dominion except -1, which appears in neither. For example, enabled dominions 0, 3
        /// and -1 give [[0], [3]].
        /// </summary>
        public List<MapData>[] GetEnablePlayerEnemy()
        {
            var dl = new[] {new List<MapData>(), new List<MapData>()};
            for (var i = 0; i < _datas.Count; i++)
            {
                if (_datas[i].enabled)
                {
                    if (_datas[i].dominion == 0)
                    {
                        dl[0].Add(_datas[i]);
                    }
                    else if (_datas[i].dominion != -1)
                    {
                        dl[1].Add(_datas[i]);
                    }
                }
            }

            return dl;
        }

        public List<MapData> GetEnableDminion(int d)
        {
            var dl = new List<MapData>();
            for (var i = 0; i < _datas.Count; i++)
            {
                if (_datas[i].enabled && _datas[i].dominion == d) dl.Add(_datas[i]);
            }

            return dl;
        }

        /// <summary>
        /// Filters GetEnableDminion(d) down to head nodes.
        /// </summary>
        public List<MapData> GetEnableDminionHead(int d)
        {
            var dl = new List<MapData>();
            var act = GetEnableDminion(d);
            for (var i = 0; i < act.Count; i++)
            {
                if (act[i].head) dl.Add(act[i]);
            }

            return dl;
        }

        /// <summary>
        /// With b true, counts enabled head nodes in dominion d; with b false, counts enabled head
        /// nodes in any other dominion, -1 included.
        /// </summary>
        public int GetEnableDminionHeadCount(int d, bool b = true)
        {
            var ct = 0;
            for (var i = 0; i < _datas.Count; i++)
            {
                if (b)
                {
                    if (_datas[i].enabled && _datas[i].head && _datas[i].dominion == d) ct++;
                }
                else
                {
                    if (_datas[i].enabled && _datas[i].head && _datas[i].dominion != d) ct++;
                }
            }

            return ct;
        }

        public MapData GetID(int i)
        {
            return _datas.Find(a => a.id == i);
        }

        /// <summary>
        /// Uses the first enabled player-dominion head node. Its posX becomes x, its posY minus 2
        /// becomes z, and y is fixed at 40; with no such node the result is (0, 40, -2).
        /// </summary>
        public Vector3 GetPos()
        {
            for (var i = 0; i < _datas.Count; i++)
            {
                if (_datas[i].enabled &&
                    _datas[i].dominion == DataSetDef.PLYER_DOMINION &&
                    _datas[i].head)
                {
                    return new Vector3(_datas[i].posX, 40f, _datas[i].posY - 2.0f);
                }
            }

            return new Vector3(0.0f, 40f, -2.0f);
        }

        /// <summary>
        /// Matches on id whether or not the node is enabled, with y fixed at 0; an unknown id gives
        /// (0, 0, -2).
        /// </summary>
        public Vector3 GetPos(int n)
        {
            for (var i = 0; i < _datas.Count; i++)
            {
                if (_datas[i].id == n)
                {
                    return new Vector3(_datas[i].posX, 0f, _datas[i].posY - 2.0f);
                }
            }

            return new Vector3(0.0f, 0f, -2.0f);
        }

        public void GetStartPos()
        {
            _position = GetPos();
        }

        public void GetStartPos(int n)
        {
            _position = GetPos(n);
        }

        /// <summary>
        /// Builds a queue entry from the nodes with ids f and t; an unknown id leaves that town
        /// null.
        /// </summary>
        public void AddEnemyCue(int f, int t, string[] d)
        {
            var ui = new UIMapData();
            ui.selectTown = _datas.Find(a => a.id == f);
            ui.targetTown = _datas.Find(a => a.id == t);

            _enemyCue.Add(ui);
        }

        public void AddEnemyCue(UIMapData m)
        {
            _enemyCue.Add(m);
        }

        public void AddEnemyCue(List<UIMapData> m)
        {
            for (var i = 0; i < m.Count; i++)
            {
                _enemyCue.Add(m[i]);
            }
        }

        /// <summary>
        /// Queues the entry only when SetReinDivision reports more than zero.
        /// </summary>
        public void AddEnemyCueReinforcements()
        {
            var ui = new UIMapData();
            if (ui.SetReinDivision() > 0)
            {
                _enemyCue.Add(ui);
            }
        }

        /// <summary>
        /// Puts the entry at the front, so the next GetEnemyCue returns it first.
        /// </summary>
        public void AddEnemyCueReset(UIMapData uc)
        {
            _enemyCue.Insert(0, uc);
        }

        public void ClearEnemyCue()
        {
            _enemyCue.Clear();
        }

        /// <summary>
        /// Takes the front entry, copies it into ui, removes it and returns it. On an empty queue
        /// it returns null and leaves ui unchanged. Either way it logs how many entries remain.
        /// </summary>
        public UIMapData GetEnemyCue(UIMapData ui)
        {
            UIMapData ed = null;

            if (_enemyCue.Count > 0)
            {
                ed = _enemyCue[0];
                ui.Set(_enemyCue[0]);
                _enemyCue.RemoveAt(0);
            }
            
            CDebug.Logx(CDEnum.MAP, "GetEnemyCue.Count = {0}", _enemyCue.Count);
            
            return ed;
        }

        public int CountEnemyCue => _enemyCue.Count;

        public bool IsEnemyCue => _enemyCue.Count > 0;

        /// <summary>
        /// Maps each enemy node to the adjacent player nodes; upper is set when any of those player
        /// nodes has corps.
        /// </summary>
        public class FrontLines : Dictionary<MapData, List<MapData>>
        {
            public bool upper = false;
        }

        /// <summary>
        /// For each enabled enemy node, looks up its link ids among the enabled dominion-0 nodes.
        /// Enemy nodes with no such neighbor are not added as keys. For example, if enemy node 7
        /// links to ids 3 and 9 and only node 3 is an enabled player node, fl[7] = [3].
        /// </summary>
        public FrontLines GetFrontLines()
        {
            var fl = new FrontLines();
            var ams = GetEnablePlayerEnemy();
            for (var i = 0; i < ams[1].Count; i++)
            {
                var m = new List<MapData>();
                var ln = ams[1][i].GetLink();
                Debug.LogFormat("GetFrontLines[{0}].link = {1}", ams[1][i].id, ln.Length);
                for (var j = 0; j < ln.Length; j++)
                {
                    var l = ams[0].Find(a => a.id == ln[j]);
                    Debug.LogFormat("GetFrontLines[{0}].link = {1}", ln[j], ams[0].Find(a => a.id == ln[j]));
                    if (l != null)
                    {
                        if (l.IsCorps()) fl.upper = true;
                        m.Add(l);
                    }
                }

                if (m.Count > 0) fl[ams[1][i]] = m;
            }

            foreach (var k in fl.Keys)
            {
                Debug.LogFormat("GetFrontLines[{0}] = {1}", k.id, fl[k].Count);
            }

            return fl;
        }

        /// <summary>
        /// The list always starts with mp; if the divisions in um are locked, that is all it
        /// returns. Otherwise it adds each linked enemy node whose linkm value for that slot
        /// differs from all three of um's land values. It then adds the player nodes: every one
        /// when ub is true (mp again too, if it is an enabled player node), or otherwise each one
        /// other than mp that passes IsCorpsCount with um's division count.
        /// </summary>
        public List<MapData> GetEnablePlayerMove(MapData mp, UIMapData um, bool ub = false)
        {
            var ml = new List<MapData>();
            ml.Add(mp);
            if (um.IsUnLockDivisions)
            {
                var ams = GetEnablePlayerEnemy();
                var ct = um.GetDivisionCount();
                var lm = um.GetLands();
                var ln = mp.GetLink();
                var lo = mp.GetLinkM();
                for (var i = 0; i < ln.Length; i++)
                {
                    var f = ams[1].Find(a => a.id == ln[i]);
                    if (f != null)
                    {
                        Debug.Log(StringExtensions.Tests("c = {0} {1}={2}:{3}={4}:{5}={6}", f.dominion, lm[0], lo[i], lm[1],
                            lo[i], lm[2], lo[i]));
                        // lm is read at indexes 0 to 2, so GetLands must return at least three
                        // entries.
                        if (f.dominion != 0 &&
                            lm[0] != lo[i] &&
                            lm[1] != lo[i] &&
                            lm[2] != lo[i])
                        {
                            ml.Add(f);
                        }
                    }
                }

                for (var i = 0; i < ams[0].Count; i++)
                {
                    if (ub)
                    {
                        ml.Add(ams[0][i]);
                    }
                    else
                    {
                        if (ams[0][i] != mp && ams[0][i].IsCorpsCount(ct))
                        {
                            ml.Add(ams[0][i]);
                        }
                    }
                }
            }

            return ml;
        }

        /// <summary>
        /// Walks the six link slots and skips empty ones (-1). With p true it collects
        /// PLYER_DOMINION neighbors, and with p false all the others. It does not check enabled,
        /// and a link id with no node makes GetID return null, which throws on the dominion check.
        /// </summary>
        public List<MapData> GetEnablePlayerEnemyLinks(MapData mp, bool p = true)
        {
            var ml = new List<MapData>();
            for (var i = 0; i < 6; i++)
            {
                if (mp.link[i] != -1)
                {
                    var f = GetID(mp.link[i]);
                    if (f.dominion == DataSetDef.PLYER_DOMINION)
                    {
                        if (p) ml.Add(f);
                    }
                    else
                    {
                        if (!p) ml.Add(f);
                    }
                }
            }

            return ml;
        }

        /// <summary>
        /// Same walk as GetEnablePlayerEnemyLinks, but each entry pairs the neighbor with mp's
        /// linkm value for that slot as {MapData, int}.
        /// </summary>
        public List<object[]> GetEnablePlayerEnemyLinksLand(MapData mp, bool p = true)
        {
            var ml = new List<object[]>();
            for (var i = 0; i < 6; i++)
            {
                if (mp.link[i] != -1)
                {
                    var f = GetID(mp.link[i]);
                    if (f.dominion == DataSetDef.PLYER_DOMINION)
                    {
                        if (p) ml.Add(new object[] {f, mp.linkm[i]});
                    }
                    else
                    {
                        if (!p) ml.Add(new object[] {f, mp.linkm[i]});
                    }
                }
            }

            return ml;
        }

        // とりあえずリンクを無視してランドを計算する
        public List<object[]> GetEnablePlayerEnemyLinksLand2(MapData mp)
        {
            // Returns every player-dominion node other than mp, enabled or not, each paired with
            // 0.
            var ml = new List<object[]>();
            for (var i = 0; i < _datas.Count; i++)
            {
                var f = _datas[i];
                if ((mp.id != f.id) && (f.dominion == DataSetDef.PLYER_DOMINION))
                {
                    ml.Add(new object[] {f, 0});
                }
            }

            return ml;
        }

        //mp : 相手
        //df : 初期
        // true, 左, false, 右
        public bool GetEnablePlayerEnemyLinksSide(MapData mp, bool df)
        {
            // Among the linked nodes on the side opposite mp, finds the nearest by 3D distance
            // from posX, posY and posZ, and returns true when mp's x is greater than that node's
            // x. With no opposite neighbor it returns df. On equal distances the first one found
            // is kept. For example, with mp at x 10 and opposite neighbors at x 4 (distance 6) and
            // x 15 (distance 5), x 15 is nearest and the result is false.
            var mpv = new Vector3(mp.posX, mp.posY, mp.posZ);
            var br = df;
            // Start value above any expected distance, so the first opposite neighbor always
            // replaces it.
            var mn = 999999f;
            var f = (mp.dominion == DataSetDef.PLYER_DOMINION);
            for (var i = 0; i < 6; i++)
            {
                if (mp.link[i] != -1)
                {
                    var m = GetID(mp.link[i]);
                    var g = f ? (m.dominion != DataSetDef.PLYER_DOMINION) : (m.dominion == DataSetDef.PLYER_DOMINION);
                    if (g)
                    {
                        var mmv = new Vector3(m.posX, m.posY, m.posZ);
                        var dst = Vector3.Magnitude(mmv - mpv);
                        if (dst < mn)
                        {
                            mn = dst;
                            br = mpv.x > mmv.x;
                        }

                        Debug.LogFormat("sdp = {0} sdd = {1}", f, g);
                        Debug.LogFormat("GetEnablePlayerEnemyLinksSide2[{0}] = {1} = {2}", i, mn, dst);
                    }
                }
            }

            return br;
        }
        
        /// <summary>
        /// Searches all enabled nodes instead of only the links, and the comparison is the reverse:
        /// it returns true when the nearest opposite node has greater x than mp. It starts from
        /// true rather than df.
        /// </summary>
        public bool GetEnablePlayerEnemyLinksSide2(MapData mp, bool df)
        {
            var mpv = new Vector3(mp.posX, mp.posY, mp.posZ);
            var mn = 999999f;
            var f = (mp.dominion == DataSetDef.PLYER_DOMINION);
            var br = true;
            for (var i = 0; i < _datas.Count; i++)
            {
                var m = _datas[i];
                if (m.enabled)
                {
                    var g = f ? (m.dominion != DataSetDef.PLYER_DOMINION) : (m.dominion == DataSetDef.PLYER_DOMINION);
                    if (g)
                    {
                        var mmv = new Vector3(m.posX, m.posY, m.posZ);
                        var dst = Vector3.Magnitude(mmv - mpv);
                        if (dst < mn)
                        {
                            mn = dst;
                            br = mpv.x < mmv.x;
                        }
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// For each node that has corps, sets the position of each division that GetCorps2Div
        /// returns from the saved divisions to that node's id.
        /// </summary>
        public void SetDiv2TownPosion()
        {
            for (var i = 0; i < _datas.Count; i++)
            {
                var s = _datas[i];
                if (s.IsCorps())
                {
                    var f = s.GetCorps2Div(UserDataSet.Save.divisions);
                    for (var j = 0; j < f.Count; j++)
                    {
                        f[j].position = s.id;
                    }
                }
            }
        }

        // データセットの読み込み
    public void LoadMapdataData(int n)
    {
        // The loader indexes the map list by UserDataSet.Save.mapData.missionPhase, which matches
        // this value only when this instance is the save's mapData.
        missionPhase = n;
        LoadMapdataData();
    }
    
    /// <summary>
    /// Loads the enemy divisions for the saved difficulty (difficulty 2 reads
    /// "dataset/LDDivisionDataSet_2"). It then loads the header of the current phase's map with
    /// base difficulty 0, so rows of difficulty 0 and of the saved difficulty are enabled, and
    /// finally rebuilds the enemy divisions.
    /// </summary>
    public void LoadMapdataData()
    {
        var dif = UserDataSet.Save.gameData.difficulty;

        UserDataSet.enemyDivisions = CoreSystem.AssetLoad.ReadDataSet<LDDivisionDataSet>(
            $"dataset/LDDivisionDataSet_{dif}");

        //map読み込み
        var s = UserDataSet.Save.gameData.missionData.mapdata[UserDataSet.Save.mapData.missionPhase];
        LoadMapHeader(s, 0, dif);

        CreateDivisionData();
    }

        /// <summary>
        /// Hands map setup to the game loop only when the current phase has a non-empty map name;
        /// the enemy divisions are rebuilt in every case.
        /// </summary>
        public void LoadMapdataData2(int n)
        {
            missionPhase = n;

            var md = UserDataSet.Save.gameData.missionData;

            if (string.IsNullOrEmpty(md.mapdata[UserDataSet.Save.mapData.missionPhase]).Equals(false))
            {
                FunctionSet.Instance.gameloop.SetMapdata(
                    UserDataSet.Save.mapData.missionPhase,
                    md
                );
            }

            CreateDivisionData();
        }

        /// <summary>
        /// Reloads using the stored phase.
        /// </summary>
        public void LoadMapdataData3()
        {
            LoadMapdataData2(missionPhase);
        }

        /// <summary>
        /// Reads the header from the save's mapData, not from this instance. It clears the saved
        /// enemy divisions and enemy units, then creates one division for each non-empty enemy
        /// name.
        /// </summary>
        public void CreateDivisionData()
        {
            var e = UserDataSet.Save.mapData.headData.enemys;
            UserDataSet.Save.divisions.enemy.Clear();
            UserDataSet.Save.unitData.enemy.Clear();

            for (var i = 0; i < e.Count; i++)
            {
                if (string.IsNullOrEmpty(e[i]).Equals(false))
                    UserDataSet.Save.divisions.CreateDivisionData(-1, e[i], 0, true);
            }
        }

        public void ResetMenuLock()
        {
            for (var i = 0; i < _menuLock.Count; i++)
            {
                _menuLock[i] = false;
            }
        }
    }
}
