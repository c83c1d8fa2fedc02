/*
 * Builds one sprite line per link between map bases and keeps them in lines, which every later
 * query and styling call reads by index or by base-id pair. DrawLines(map) stores the map list,
 * turns it into LineData through GetLineData, and spawns a prefab per entry. The DrawLinesUpdate
 * overloads re-run GetLineData on that stored list and reapply the results to the existing sprites
 * in the same order. GetSpriteLine finds a line by its two base ids in either order, and the
 * selection, colouring and activation methods build on it.
 */
using System;
using System.Collections.Generic;
using DataSet;
using DG.Tweening;
using UnityEngine;

public class LineDrawer : MonoBehaviour
{
    [SerializeField] private GameObject _prefab;
    [SerializeField] private Transform _list;

    /// <summary>
    /// Filled in creation order by DrawLines; its indices must line up with GetLineData's output
    /// for DrawLinesUpdate to pair each sprite with its own data.
    /// </summary>
    [SerializeField] private List<SpriteLineBase> lines;

    private List<MapData> _mapdata;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Emits a line only when the base's id is lower than the linked id, so a link listed on both
    /// bases yields one line, and map[0] of each result is always the lower id. Links to ids not
    /// present in map are skipped.
    /// </summary>
    private List<LineData> GetLineData(List<MapData> map)
    {
        var es = new List<LineData>();
        for (var i = 0; i < map.Count; i++)
        {
            var m = map[i];
            for (var j = 0; j < m.link.Count; j++)
            {
                if (m.id >= m.link[j]) continue;

                var e = map.Find(a => a.id == m.link[j]);
                if (e == null) continue;

                var f = new Vector3(m.posX, m.posY, m.posZ);
                var d = new Vector3(e.posX, e.posY, e.posZ);
                // number encodes ownership. Same-owner links get 0 for dominion -1, 1 for the
                // player, and 2 for higher values, and stay 0 for other values below the player's;
                // links between different owners get 3.
                var number = 0;
                if (m.dominion == e.dominion)
                {
                    if (map[i].dominion == -1)
                        number = 0;
                    else if (map[i].dominion == DataSetDef.PLYER_DOMINION)
                        number = 1;
                    else if (map[i].dominion > DataSetDef.PLYER_DOMINION)
                        number = 2;
                }
                else
                {
                    number = 3;
                }

                // The third element of this link's linkd entry gives the line type, so linkd must
                // be indexed in step with link.
                var type = m.linkd[j][2];
                es.Add(new LineData(f, d, number, type, false, new[] {m.id, e.id}));
            }
        }

        return es;
    }

    /// <summary>
    /// Each call appends new sprites to lines without clearing it, naming them by their index in
    /// this batch.
    /// </summary>
    private void DrawLines(List<LineData> m)
    {
        for (int i = 0; i < m.Count; i++)
        {
            GameObject go = Instantiate(this._prefab);
            go.transform.SetParent(this._list);
            go.name = "line_" + i;
            SpriteLineBase sprite = go.GetComponent<SpriteLineBase>();
            sprite.SetTransform(m[i]);
            lines.Add(sprite);
        }
    }

    public void DrawLines(List<MapData> map)
    {
        _mapdata = map;
        DrawLines(GetLineData(_mapdata));
    }

    /// <summary>
    /// Indexes ld by sprite position, so the map links must still produce the same number and order
    /// of lines as when they were drawn; a shorter list throws.
    /// </summary>
    public void DrawLinesUpdate()
    {
        var ld = GetLineData(_mapdata);
        for (var i = 0; i < lines.Count; i++)
        {
            lines[i].SetTransform(ld[i]);
        }
    }

    /// <summary>
    /// Recomputes and reapplies every line exactly like the parameterless overload.
    /// </summary>
    public void DrawLinesUpdate(int m)
    {
        var ld = GetLineData(_mapdata);
        for (var i = 0; i < lines.Count; i++)
        {
            lines[i].SetTransform(ld[i]);
        }
    }

    /// <summary>
    /// Tweens the main camera's x and z to line n over one second after dl seconds, keeping its
    /// height. DOKill first stops any running camera tween so two moves do not fight.
    /// </summary>
    public void OnLineFocus(int n, float dl)
    {
        Camera.main.transform.DOKill();
        var v = Camera.main.transform.position;
        v.x = lines[n].transform.position.x;
        v.z = lines[n].transform.position.z;
        Camera.main.transform.DOMove(v, 1f).SetEase(Ease.OutQuart).SetDelay(dl);
    }

    /// <summary>
    /// Matches the pair in either order, e.g. a line with map {3,7} is found by (3,7) or (7,3);
    /// returns the first match or null.
    /// </summary>
    public SpriteLineBase GetSpriteLine(int m0, int m1)
    {
        SpriteLineBase l = null;
        for (var i = 0; i < lines.Count; i++)
        {
            var ld = lines[i].lineData;
            if ((ld.map[0] != m0 || ld.map[1] != m1) && (ld.map[0] != m1 || ld.map[1] != m0)) continue;
            l = lines[i];
            break;
        }

        return l;
    }

    /// <summary>
    /// ms[0] acts as the hub: lines from it to every other entry are collected, then lines between
    /// any two entries after the first that both have dominion 0. Both (i,j) and (j,i) are visited,
    /// so such a line can appear twice. An empty list throws at ms[0].
    /// </summary>
    public List<SpriteLineBase> GetSpriteLines(List<MapData> ms)
    {
        var ls = new List<SpriteLineBase>();
        var m0 = ms[0];
        for (var i = 0; i < ms.Count; i++)
        {
            if (m0 != ms[i])
            {
                var sl = GetSpriteLine(m0.id, ms[i].id);
                if (sl != null) ls.Add(sl);
            }
        }

        for (var i = 1; i < ms.Count; i++)
        {
            for (var j = 0; j < ms.Count; j++)
            {
                if (ms[i] != ms[j] && ms[i].dominion == ms[j].dominion && ms[i].dominion == 0)
                {
                    var sl = GetSpriteLine(ms[i].id, ms[j].id);
                    if (sl != null) ls.Add(sl);
                }
            }
        }

        return ls;
    }


    public List<SpriteLineBase> GetSpriteLinkLines(int id, List<int> idx)
    {
        var ls = new List<SpriteLineBase>();
        for (var i = 0; i < idx.Count; i++)
        {
            var sl = GetSpriteLine(id, idx[i]);
            if (sl != null) ls.Add(sl);
        }

        return ls;
    }

    public void SetLineColorReseet()
    {
        for (int i = 0; i < lines.Count; ++i)
        {
            lines[i].SetAlpha(1.0f);
            lines[i].UpdatePosition();
        }
    }

    /// <summary>
    /// Shows only the lines picked by GetSpriteLines at full alpha, hides the rest with alpha 0,
    /// and turns off flashing on all of them.
    /// </summary>
    public void SetLineColor(List<MapData> ms)
    {
        var ls = GetSpriteLines(ms);
        for (var i = 0; i < lines.Count; i++)
        {
            lines[i].SetFlash(false);
            if (ls.Contains(lines[i]))
                lines[i].SetAlpha(1.0f);
            else
                lines[i].SetAlpha(0.0f);
        }
    }

    /// <summary>
    /// num tells which end sel sits on. Because map[0] is the lower id, a line {3,7} gets num 1
    /// with sel 3 and num 0 with sel 7; lines not touching sel are deactivated.
    /// </summary>
    public void SetLineActive(int id, List<int> idx, int sel)
    {
        var ls = GetSpriteLinkLines(id, idx);
        for (var i = 0; i < ls.Count; i++)
        {
            bool ret;
            int num;

            if (ls[i].lineData.map[0] == sel)
            {
                num = 1;
                ret = true;
            }
            else if (ls[i].lineData.map[1] == sel)
            {
                num = 0;
                ret = true;
            }
            else
            {
                ret = false;
                num = 0;
            }

            ls[i].SetActive(ret, num);
        }
    }

    public void SetLineActiveAll(bool b = false)
    {
        for (var i = 0; i < lines.Count; i++)
        {
            lines[i].SetActive(b, 0);
        }
    }

    /// <summary>
    /// Snapshot of one line's endpoints, style number and type, and the two base ids it joins; the
    /// map array is held by reference, not copied.
    /// </summary>
    public class LineData
    {
        public Vector3 from;
        public Vector3 dest;
        public int number;
        public int type;
        public bool flip;
        public int[] map;

        public LineData(Vector3 f, Vector3 d, int n, int t, bool p, int[] mp)
        {
            from = new Vector3(f.x, f.y, f.z);
            dest = new Vector3(d.x, d.y, d.z);
            number = n;
            type = t;
            flip = p;
            map = mp;
        }
    }
}
