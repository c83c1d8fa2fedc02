/*
 * Holds the serialized header of a map and its list of map nodes, and manages three division slots
 * ("corps") on each node. MapHeadData pairs the header fields with its MapData nodes. MapData
 * places divisions into other nodes, removes them, and works out how its slots line up with a
 * given division list. Adding a division writes the node id into DivisionData.position, and most
 * removal paths reset it to -1. MapDataUtility parses and builds option strings of the form
 * name=value:param, and MapDivisions pairs a dest list with an optional from list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using UnityEngine;
using DataSet;
using cyrinix.MapWork;
using System.Security.Policy;
using static UnityEngine.UI.Image;

namespace DataSet
{
    /// <summary>
    /// Header settings for one map. Every public field is a DataMember, so all of them go through
    /// DataContract serialization.
    /// </summary>
    [DataContract, System.Serializable]
	public class MapBaseHeadDataSet
	{
        [DataMember]
        public int          id;
        [DataMember]
        public string       name;
        [DataMember]
        public int          difficulty;
		[DataMember]	
		public int			mode;
        [DataMember]
        public string       file;
        [DataMember]
        public string       talk;
        [DataMember]
        public List<string>	scene;
        [DataMember]
        public List<float>  centerpos;
        [DataMember]
        public List<float>  limitpos;
        [DataMember]
        public int          start;
        [DataMember]
        public int          exit;
        [DataMember]
        public List<string> enemys;
        [DataMember]
        public List<string> bgm;
        [DataMember]
        public int          winCondition;
        [DataMember]
        public int          winData;
        [DataMember]
        public List<int>    groups;

        /// <summary>
        /// Gives every field a starting value: id -1, empty strings, and lists built by
        /// ListExtensions.New with a count and initial value, such as (6, 1) for groups and (6, 0f)
        /// for limitpos.
        /// </summary>
        public MapBaseHeadDataSet()
        {
            id          = -1;
            name        = "";
            mode        = 0;
            difficulty  = 0;
            file        = "";
            talk        = "";
            scene       = ListExtensions.New<string>(2, "");
            centerpos   = ListExtensions.New<float>(2, 0f);
            limitpos    = ListExtensions.New<float>(6, 0f);
            start       = 0;
            exit        = 0;
            enemys      = ListExtensions.New<string>(1, "");
            bgm         = ListExtensions.New<string>(4, "");
            winCondition= 0;
            winData     = 0;
            groups      = ListExtensions.New<int>(6, 1);
        }

        /// <summary>
        /// Hands the work to Set, which reads d's fields directly.
        /// </summary>
        public MapBaseHeadDataSet(MapBaseHeadDataSet d)
        {
            Set(d);
        }

        /// <summary>
        /// Scalar fields are assigned from d, and each list field is taken through Copy().
        /// </summary>
        public void Set(MapBaseHeadDataSet d)
        {
            id          = d.id;
            name        = d.name;
			mode		= d.mode;
			difficulty	= d.difficulty;
            file        = d.file;
            talk        = d.talk;
            scene       = d.scene.Copy();
            start       = d.start;
            exit        = d.exit;
            centerpos   = d.centerpos.Copy();
            limitpos    = d.limitpos.Copy();
            enemys      = d.enemys.Copy();
            bgm         = d.bgm.Copy();
            winCondition= d.winCondition;
            winData     = d.winData;
            groups      = d.groups.Copy();
        }

        /// <summary>
        /// Partial overwrite: only id, name and enemys come from d, and every other header field
        /// keeps its value.
        /// </summary>
        public void Override(MapBaseHeadDataSet d)
		{
            id = d.id;
            name = d.name;
            enemys      = d.enemys.Copy();
        }
	}

	/// <summary>
	/// One node of the map. It adds a serialized index and enabled flag to the inherited node
	/// fields, plus the logic for the node's three corps slots.
	/// </summary>
	[DataContract]
	public class MapData : MapBaseDataSet
	{
        /// <summary>
        /// Set by Init or by the copy constructor only; Set and Setup leave it as it is.
        /// </summary>
        [DataMember]
        private int _idx;

        [DataMember]
        public bool enabled
        {
            get;
            set;
        }

        public MapData()
        {
            Init(0);
        }

        public MapData(int n)
        {
            Init(n);
        }

        /// <summary>
        /// Resets the node to empty: three empty corps slots, four material entries of -1, and
        /// country and dominion at -1. Override treats -1 and "" as "no value".
        /// </summary>
        private void Init(int n)
        {
            _idx            = n;

            enabled         = false;
            head            = false;
            corps           = ListExtensions.New<string>(3, "");
            material        = new List<int>(){ -1,-1,-1,-1 };
            country         = -1;
            dominion        = -1;
            difficulty		= 0;
        }

        /// <summary>
        /// Keeps the source's _idx, then Setup copies the base and derived fields.
        /// </summary>
        public MapData(MapData d)
        {
            _idx = d._idx;
            Setup(d);
        }

        /// <summary>
        /// Copies the flags, corps, material and ownership fields but calls no base-class copy; use
        /// Setup for a full copy.
        /// </summary>
        public void Set(MapData d)
        {
            enabled     = d.enabled;
            head        = d.head;
            corps       = d.corps.Copy();            // 所属部隊ID
            material    = d.material.Copy();         // 持ち込み物資数
            country     = d.country;                // 国
            dominion    = d.dominion;               // 所有国
            difficulty	= d.difficulty;
        }

        /// <summary>
        /// base.Set runs first, so any field written by both calls ends up with the value from Set.
        /// </summary>
        public void Setup(MapData d)
        {
            base.Set(d);
            Set(d);
        }

        /// <summary>
        /// Merges d into this node. head and difficulty are always taken. A corps slot is taken
        /// only where d's slot is non-empty, and a material entry, country or dominion only where
        /// d's value is not -1. Both loops run to this node's list lengths, so d needs at least as
        /// many entries. Example: corps ["a","",""] merged with ["","b",""] gives ["a","b",""].
        /// </summary>
        public void Override(MapBaseDataSet d)
		{
            head = d.head;

            for (int i = 0; i < corps.Count; i++)
            {
                if (d.corps[i] != "")
                {
                    corps[i] = d.corps[i];
                }
            }

            for (int i = 0; i < material.Count; i++)
            {
                if (d.material[i] != -1) 
                {
                    material[i] = d.material[i];
                }
            }

            if (d.country != -1)
            {
                country     = d.country;
            }

            if (d.dominion != -1)
            {
                dominion    = d.dominion;
            }
            difficulty	= d.difficulty;
		}

        public void Restor()
        {
        }

        /// <summary>
        /// Returns the link entries that are not -1, in their order; for example link [3,-1,7]
        /// gives [3,7].
        /// </summary>
        public int[] GetLink()
        {
            List<int> b = new List<int>();
            for (int i=0; i<link.Count; i++)
            {
                if (link[i]!= -1) 
                {
                    b.Add(link[i]);
                }
            }

            return b.ToArray();
        }

        /// <summary>
        /// Takes linkm at the positions where link is not -1, so the result lines up index for
        /// index with GetLink. Example: link [3,-1,7] with linkm [0,2,5] gives [0,5].
        /// </summary>
        public int[] GetLinkM()
        {
            List<int> b = new List<int>();
            for (int i=0; i<link.Count; i++)
            {
                if (link[i]!= -1) 
                {
                    b.Add(linkm[i]);
                }
            }

            return b.ToArray();
        }

        public void UpdateCorps()
        {
        }

        /// <summary>
        /// Counts the non-empty slots among indices 0 to 2; GetCorpsCount below does the same
        /// count.
        /// </summary>
        public int CountCorps()
        {
            int c = 0;
            for (int i = 0; i < 3; i++)
            {
                if (corps[i] != "")
                {
                    c++;
                }
            }

            return c;
        }

        public int GetCorpsCount()
        {
            int c = 0;
            for (int i = 0; i < 3; i++)
            {
                if (corps[i] != "")
                {
                    c++;
                }
            }
            return c;
        }

        /// <summary>
        /// True when the free slots number at least n. With two slots filled, n=1 gives 1&gt;=1,
        /// true, and n=2 gives false.
        /// </summary>
        public bool IsCorpsCount(int n)
        {
            return (3 - GetCorpsCount()) >= n;
        }

        /// <summary>
        /// Returns the non-empty slot ids in slot order, and logs all three slots.
        /// </summary>
        public List<string> GetCorpsList()
        {
            List<string> st = new List<string>();
            for (int i = 0; i < 3; i++)
            {
                if (corps[i] != "")
                {
                    st.Add(corps[i]);
                }
            }
            Debug.Log("GetCorpsList = {0},{1},{2}".Params(corps[0], corps[1], corps[2]));
            return st;
        }

        /// <summary>
        /// Fills the slots from val in order and clears the slots past val's end; entries after the
        /// third are ignored.
        /// </summary>
        public void SetCorpsList(List<string> val)
        {
            for (int i = 0; i < 3; i++)
            {
                if (i < val.Count)
                {
                    corps[i] = val[i];
                }
                else
                {
                    corps[i] = "";
                }
            }

            Debug.Log("SetCorpsList = {0},{1},{2}".Params(corps[0], corps[1], corps[2]));
        }

        /// <summary>
        /// Writes one slot directly and leaves the division's position alone.
        /// </summary>
        public void    SetCorps(int ix, string de)
        {
            corps[ix] = de;
        }

        /// <summary>
        /// Returns the entries of d whose id is in any slot, in d's order. The break stops a
        /// division from being added twice when its id sits in more than one slot.
        /// </summary>
        public List<DivisionData>    GetDivsNew(List<DivisionData> d)
        {
            List<DivisionData> re = new List<DivisionData>();
            for (int i = 0; i < d.Count; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    if (corps[j] == d[i].id)
                    {
                        re.Add(d[i]);
                        break;
                    }
                }
            }
            return re;
        }

        /// <summary>
        /// For each slot, gives the 1-based index in d of the division with that id, or 0 when
        /// there is none. If ids repeat, the last match wins. Example: corps ["x","","y"] with d
        /// ids ["y","x"] gives [2,0,1].
        /// </summary>
        public int[] GetCorpsMove(List<DivisionData> d)
        {
            List<int> ret = new List<int>();
            
            for (int i = 0; i < 3; i++)
            {
                ret.Add(0);
                for (int j = 0; j < d.Count; j++)
                {
                    if (corps[i] == d[j].id)
                    {
                        ret[i] = j+1;
                    }
                }
            }

            return ret.ToArray();
        }

        /// <summary>
        /// Four results. Entries 0 to 2 are per slot: -1 for an empty slot or for a match at the
        /// same index in d, 0 for a filled slot not found in d, and j+1 for a match at another
        /// index j. Entry 3 counts the matches. Example: corps ["a","b",""] with d ids
        /// ["b","a","c"] gives 2, 1, -1 and a count of 2, which the last step turns into 3.
        /// </summary>
        public int[] GetCorpsRemove(List<DivisionData> d)
        {
            int[] ret = new int[4];

            for (int i = 0; i < 3; i++)
            {
                ret[i] = -1;
                Debug.Log("corps[{0}]({1}) = {2}".Params(i,corps[i],!corps[i].IsEmpty()).Red());
                if (!corps[i].IsEmpty())
                {
                    ret[i] = 0;
                    for (int j = 0; j < d.Count; j++)
                    {
                        if (corps[i] == d[j].id)
                        {
                            if (i == j)
                            {
                                ret[i] = -1;
                                ret[3]+=1;
                            }
                            else
                            {
                                ret[i] = j+1;
                                ret[3]+=1;
                            }
                        }
                    }
                }
            }

            // When fewer matches than d.Count were found, this gives the 1-based position just
            // past the matched count; otherwise it gives 0. With 2 matches of 3 the result is 3.
            ret[3] = (ret[3] < d.Count) ? ret[3] + 1 : 0;

            Debug.Log("GetCorpsRemove = {0}.{1}.{2} {3}".Params(ret[0],ret[1],ret[2],ret[3]).Red());

            return ret;
        }

        /// <summary>
        /// Like GetCorpsMove(d), but unmatched slots get negative codes. With st they get -(i+1),
        /// the slot's own number. Without st they are numbered after m's filled slot count, and the
        /// count rises for each one. Example: m holds 2 corps and slots 0 and 2 are unmatched, so
        /// slot 0 gets -3 and slot 2 gets -4.
        /// </summary>
        public int[] GetCorpsMove(List<DivisionData> d, MapData m, bool st = false)
        {
            int cnt = m.CountCorps();

            List<int> ret = new List<int>();
            
            for (int i = 0; i < 3; i++)
            {
                ret.Add(0);
                for (int j = 0; j < d.Count; j++)
                {
                    if (corps[i] == d[j].id)
                    {
                        ret[i] = j+1;
                    }
                }
                if (ret[i] == 0) 
                {
                    if (st)
                    {
                        ret[i] = -(i+1);
                    }
                    else
                    {
                        ret[i] = -(cnt+1);
                        cnt++;
                    }
                }
            }

            return ret.ToArray();
        }

        /// <summary>
        /// Gives -1 when d is empty; otherwise the filled slot count minus one, so two filled slots
        /// give 1. Only d's count is read.
        /// </summary>
        public int GetCorpsMoveNew(List<DivisionData> d)
        {
            int ret = -1;

            if (d.Count >0)
            {
                for (int i = 0; i < 3; i++)
                {
                    if (!corps[i].IsEmpty())
                    {
                        ret++;
                    }
                }
            }

            Debug.Log("GetCorpsMoveNew = {0}".Params(ret));

            return  ret;
        }

        /// <summary>
        /// Three-entry array aligned with the slots: empty slots stay null, and filled slots hold
        /// what the save data's FindDivision returns.
        /// </summary>
        public DivisionData[] GetDivisions()
        {
            DivisionData[] ret = new DivisionData[3];
            for (int i = 0; i < 3; i++)
            {
                if (!corps[i].IsEmpty())
                {
                    DivisionData dv = UserDataSet.Save.divisions.FindDivision(corps[i]);
                    ret[i] = dv;
                }
            }
            return ret;
        }

        /// <summary>
        /// Unlike GetDivisions, this skips empty slots and null lookups, so list positions no
        /// longer match slot numbers.
        /// </summary>
        public List<DivisionData> GetDivisionsList()
        {
            List<DivisionData> ret = new List<DivisionData>();
            for (int i = 0; i < 3; i++)
            {
                if (!corps[i].IsEmpty())
                {
                    DivisionData dv = UserDataSet.Save.divisions.FindDivision(corps[i]);
                    if (dv!=null) 
                    {
                        ret.Add(dv);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// For each slot, gives the 1-based index of the match in rd, or else -(i+1). Unmatched
        /// slots keep their own number however the other slots resolve.
        /// </summary>
        public int[] GetCorpsMoveUnSlide(List<DivisionData> rd)
        {
            List<int> ret = new List<int>();
            
            for (int i = 0; i < 3; i++)
            {
                int         a = -(i+1);
                for (int j = 0; j < rd.Count; j++)
                {
                    if (corps[i] == rd[j].id)
                    {
                        a = j+1;
                    }
                }
                ret.Add(a);
            }

            return ret.ToArray();
        }

        /// <summary>
        /// Fills the slots from the first three entries of d and clears the rest, without touching
        /// any division's position.
        /// </summary>
        public void SetCorps(List<DivisionData> d)
        {
            for (int i = 0; i < 3; i++)
            {
                if (i < d.Count)
                {
                    corps[i] = d[i].id;
                }
                else
                {
                    corps[i] = "";
                }
            }
        }

        /// <summary>
        /// First sets position -1 on the divisions now in the slots, then places d and sets their
        /// position to this id. Because the clearing runs first, a division in both the old and new
        /// sets ends up with this id and not -1.
        /// </summary>
        public void SetCorps(List<DivisionData> d, List<DivisionData> dl)
        {
            MapDivisions        dvs = GetCorps2Div();
            for (int i = 0; i < dvs.Count; i++)
            {
                dvs[i].position     = -1;
            }

            for (int i = 0; i < 3; i++)
            {
                if (i < d.Count)
                {
                    corps[i]        = d[i].id;
                    d[i].position   = id;
                }
                else
                {
                    corps[i] = "";
                }
            }
        }

        /// <summary>
        /// True if at least one of the three slots is non-empty.
        /// </summary>
        public bool IsCorps()
        {
            bool a              = false;

            for (int i = 0; i < 3; i++)
            {
                a |= (corps[i]!="") ? true : false;
            }

            return a;
        }

        /// <summary>
        /// de.CorpsRemove empties de and resets those positions. Then d.dest is appended here with
        /// this id, and d.from is placed back into de with de's id. CorpsSet runs after the removal
        /// so that the returning divisions keep de's id.
        /// </summary>
        public void CorpsShift(MapData de,MapDivisions d)
        {
            de.CorpsRemove();
            CorpsAdd(d.dest);
            de.CorpsSet(d.from);
        }

        /// <summary>
        /// Does something only if dv is in a slot. It packs the other ids to the front and sets
        /// dv's position to -1. Example: ["a","b","c"] without "b" becomes ["a","c",""].
        /// </summary>
        public void CorpsRemove(DivisionData dv)
        {
            if(corps.Contains(dv.id))
            {
                List<string>        d   = new List<string>();
                for (int i = 0; i < 3; i++)
                {
                    if (corps[i] != "")
                    {
                        if (corps[i] != dv.id)
                        {
                            d.Add(corps[i]);
                        }
                        else
                        {
                            dv.position = -1;
                        } 
                    }
                }

                for (int i = 0; i < 3; i++)
                {
                    if (i < d.Count)
                    {
                        corps[i] = d[i];
                    }
                    else
                    {
                        corps[i] = "";
                    }
                }
            }
        }

        /// <summary>
        /// Clears every filled slot and sets the matching save-data division's position to -1. The
        /// FindDivision result is used directly, so each filled slot id must resolve.
        /// </summary>
        public void CorpsRemove()
        {
            for (int i = 0; i < 3; i++)
            {
                if (corps[i] != "")
                {
                    UserDataSet.Save.divisions.FindDivision(corps[i]).position = -1;
                    corps[i] = "";
                }
            }
        }

        /// <summary>
        /// Clears the first slot holding each listed id, leaving a gap with no packing:
        /// ["a","b","c"] minus b gives ["a","","c"]. Position is reset through save data for every
        /// non-empty id in dl, whether or not it was in a slot.
        /// </summary>
        public void CorpsRemove(List<DivisionData> dl)
        {
            for (int i = 0; i < dl.Count; i++)
            {
                if (dl[i].id != "")
                {
                    UserDataSet.Save.divisions.FindDivision(dl[i].id).position = -1;
                    int ix = corps.IndexOf(dl[i].id);
                    if (ix != -1)
                    {
                        corps[ix] = "";
                    }
                }
            }
        }

        /// <summary>
        /// Leaves the node unchanged and returns the entries of dl whose CheckAlive() is above 0,
        /// in order.
        /// </summary>
        public List<DivisionData> CorpsRemoveDie(List<DivisionData> dl)
        {
            List<DivisionData>   ret = new List<DivisionData>();
            for (int i = 0; i < dl.Count; i++)
            {
                if (dl[i].CheckAlive() > 0)
                {
                    ret.Add(dl[i]);
                }
            }
            return  ret;
        }

        /// <summary>
        /// Like SetCorps(d), but each placed division also gets this node's id as its position.
        /// </summary>
        public void CorpsSet(List<DivisionData> d)
        {
            for (int i = 0; i < 3; i++)
            {
                if (i < d.Count)
                {
                    corps[i] = d[i].id;
                    d[i].position   = id;
                }
                else
                {
                    corps[i] = "";
                }
            }
        }

        /// <summary>
        /// Packs the current ids, appends d's ids and sets their position to this id, then keeps
        /// the first three. ["a","",""] plus [b,c] gives ["a","b","c"]. Ids past the third are not
        /// stored, so IsCorpsCount can check the room first.
        /// </summary>
        public void CorpsAdd(List<DivisionData> d)
        {
            List<string>        c   = new List<string>();

            for (int i = 0; i < 3; i++)
            {
                if (corps[i] != "")
                {
                    c.Add(corps[i]);
                }
            }

            for (int i = 0; i < d.Count; i++)
            {
                c.Add(d[i].id);
                d[i].position   = id;
            }

            for (int i = 0; i < 3; i++)
            {
                if (i < c.Count)
                {
                    corps[i]    = c[i];
                }
                else
                {
                    corps[i]    = "";
                }
            }
        }

        /// <summary>
        /// Changes only dominion.
        /// </summary>
        public void TownShift(int dm)
        {
            dominion    = dm;
        }

        /// <summary>
        /// Resolves each filled slot, through dl when it is given and otherwise through the save
        /// data. Lookups that find nothing are skipped, and the result has only a dest list.
        /// </summary>
        public MapDivisions     GetCorps2Div(List<DivisionData> dl = null)
        {
            List<DivisionData> b = new List<DivisionData>();

            for (int i = 0; i < 3; i++)
            {
                if (!corps[i].IsEmpty())
                {
                    DivisionData        d   = (dl!=null) ? dl.Find(a=> a.id==corps[i]) : UserDataSet.Save.divisions.FindDivision(corps[i]);
                    if (d!=null)
                    {
                        b.Add(d);
                    }
                }
            }

            return new MapDivisions(b);                                     
        }

        /// <summary>
        /// The complement: returns the entries of dl whose id is in no slot, keeping dl's order.
        /// </summary>
        public List<DivisionData>   GetCorps2DivComp(List<DivisionData>   dl)
        {
            List<DivisionData>        dd   = new List<DivisionData>();

            for (int i = 0; i < dl.Count; i++)
            {
                DivisionData    dvv = dl[i];
                for (int j = 0; j < 3; j++)
                {
                    if (dl[i].id==corps[j])
                    {
                        dvv = null;
                        break;
                    }
                }
                if (dvv!=null)
                {
                    dd.Add(dvv);
                }
            }

            return dd;
        }

        /// <summary>
        /// Sorts the slot divisions found in dl by bc: true goes to dest and false to from. bc
        /// needs three entries, one per slot. The index lists are logged before returning.
        /// </summary>
        public MapDivisions     GetCorps2Div(bool[] bc, List<DivisionData> dl)
        {
            List<DivisionData> b = new List<DivisionData>();
            List<DivisionData> c = new List<DivisionData>();

            for (int i = 0; i < 3; i++)
            {
                DivisionData        d   = dl.Find(a=> a.id==corps[i]);
                if (d!=null)
                {
                    if (bc[i]) 
                    {
                        b.Add(d);
                    }
                    else
                    {
                        c.Add(d);
                    }
                }
            }

            string[]    txt = new string[]{"","",};
            for (int i = 0; i < b.Count; i++)
            {
                txt[0]  += b[i].index + ",";
            }
            for (int i = 0; i < c.Count; i++)
            {
                txt[1]  += c[i].index + ",";
            }
            Debug.LogFormat("GetCorps2Div dest= {0} from= {1}",txt[0],txt[1]);
            return new MapDivisions(b,c);                                     
        }

        /// <summary>
        /// Same split as GetCorps2Div(bc, dl), but only divisions whose CheckAlive() is above 0 are
        /// kept.
        /// </summary>
        public MapDivisions     GetCorps2AliveDiv(bool[] bc, List<DivisionData> dl)
        {
            List<DivisionData> b = new List<DivisionData>();
            List<DivisionData> c = new List<DivisionData>();

            for (int i = 0; i < 3; i++)
            {
                DivisionData        d   = dl.Find(a=> a.id==corps[i]);
                if (d!=null && d.CheckAlive()>0)
                {
                    if (bc[i]) 
                    {
                        b.Add(d);
                    }
                    else
                    {
                        c.Add(d);
                    }
                }
            }

            string[]    txt = new string[]{"","",};
            for (int i = 0; i < b.Count; i++)
            {
                txt[0]  += b[i].index + ",";
            }
            for (int i = 0; i < c.Count; i++)
            {
                txt[1]  += c[i].index + ",";
            }
            Debug.LogFormat("GetCorps2Div dest= {0} from= {1}",txt[0],txt[1]);
            return new MapDivisions(b,c);                                     
        }

        /// <summary>
        /// Keeps only live divisions and puts them all in dest. The logged from text is always
        /// empty here.
        /// </summary>
        public MapDivisions     GetCorps2AliveDiv(List<DivisionData> dl)
        {
            List<DivisionData> b = new List<DivisionData>();

            for (int i = 0; i < 3; i++)
            {
                DivisionData        d   = dl.Find(a=> a.id==corps[i]);
                if (d!=null && d.CheckAlive()>0)
                {
                    b.Add(d);
                }
            }

            string[]    txt = new string[]{"","",};
            for (int i = 0; i < b.Count; i++)
            {
                txt[0]  += b[i].index + ",";
            }

            Debug.LogFormat("GetCorps2Div dest= {0} from= {1}",txt[0],txt[1]);
            return new MapDivisions(b);                                     
        }

        /// <summary>
        /// Looks up all three slot ids, empty ones included, through the given control, and keeps
        /// the results that are not null.
        /// </summary>
        public MapDivisions     GetCorps2Div(DivisionDataControl dvc)
        {
            List<DivisionData> b = new List<DivisionData>();

            for (int i = 0; i < 3; i++)
            {
                DivisionData        d   = dvc.FindDivision(corps[i]);
                if (d!=null)
                {
                    b.Add(d);
                }
            }

            return new MapDivisions(b);                                     
        }

        /// <summary>
        /// True when m.id is among this node's links, unless that link's linkm value is not zero
        /// and some non-null division in dv has land equal to it. The loop checks every link, so
        /// the last link matching m decides. Example: links [5], linkm [2], m.id 5: a division with
        /// land 2 gives false, and land 1 gives true.
        /// </summary>
        public bool     GetMapAttack(MapData m, DivisionData[] dv)
        {
            bool    b   = false;
            int[]   a   = GetLink();
            int[]   L   = GetLinkM();

            string      txt = "GetMapAttack({0}->{1}) = ".Params(id,m.id);
            for (int i = 0; i < a.Length; i++)
            {
                txt += a[i]+",";
            }
            Debug.Log(txt);
            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] == m.id)
                {
                    b = true;
                    if (L[i]!=0) 
                    {
                        for (int j = 0; j < dv.Length; j++)
                        {
                            if (dv[j]!=null && L[i]==dv[j].land)
                            {
                                b   = false;
                            }
                        }
                    }
                }
            }

            return  b;
        }

        /// <summary>
        /// When a slot is free and e is not empty, takes up to the free count from the front of e,
        /// removing them from the caller's list, and adds them here. It records a UIMapData whose
        /// selectIndex is the filled count before adding. Example: 1 filled and e holding 5 means 2
        /// are taken, 3 stay in e, and selectIndex is 1.
        /// </summary>
        public void    SetEnemyReinforcements(List<UIMapData>  ret, List<DivisionData> e)
        {
            int     p   = CountCorps();

            if (p< 3 && e.Count>0) 
            {
                UIMapData   m   = new UIMapData();
                m.selectTown    = this;
                m.selectIndex   = p;

                List<DivisionData>      rp  = new List<DivisionData>();
                for (int i = 0; i < (3-p); i++)
                {
                    if (e.Count>0) 
                    {
                        rp.Add(e[0]);
                        e.RemoveAt(0);
                    }
                }

                CorpsAdd(rp);
                ret.Add(m);
            }
        }
	}

    /// <summary>
    /// Static helpers for option strings: entries split by ';', each being a name, name=value or
    /// name=value:param.
    /// </summary>
    public static class MapDataUtility
    {
        /// <summary>
        /// One list of tokens per option entry.
        /// </summary>
        public class ParseData : List<List<string>>
        {
            public ParseData()
            {

            }
        }

        /// <summary>
        /// Removes spaces, CR and LF everywhere, including inside values.
        /// </summary>
        public static string    OptionParseNormalize(string txt)
        {
            return  txt.Replace(" ","").Replace("\n","").Replace("\r","");
        }

        /// <summary>
        /// Trims, removes trailing ';' (always ';' whatever sp is), splits on sp and trims each
        /// piece. Null or empty gives an empty list. "a; b;" gives ["a","b"].
        /// </summary>
        public static List<string>    OptionParseSplit(string txt,char sp = ';')
        {
            List<string>       ret = new List<string>();

            if (!string.IsNullOrEmpty(txt))
            {
                string[]        e = txt.Trim().TrimEnd(';').Split(sp);
                for (int i = 0; i < e.Length; i++)
                {
                    ret.Add(e[i].Trim());
                }
            }

            return ret;
        }

        /// <summary>
        /// Normalizes first, but does not strip the trailing separator before splitting. So "a; b;"
        /// gives ["a","b",""], with a final empty element.
        /// </summary>
        public static List<string>    OptionParseSplit2(string txt,char sp = ';')
        {
            List<string>       ret = new List<string>();

            if (!string.IsNullOrEmpty(txt))
            {
                string[]        e = OptionParseNormalize(txt).Split(sp);
                for (int i = 0; i < e.Length; i++)
                {
                    ret.Add(e[i].Trim().TrimEnd(';'));
                }
            }

            return ret;
        }

        /// <summary>
        /// Each entry becomes [text], [name,value] or [name,value,param]. Only the first '=' part
        /// and first ':' part are used, so "a=b:c:d" gives [a,b,c]. Example: "hp=10:2; boss" gives
        /// [["hp","10","2"],["boss"]].
        /// </summary>
        public static ParseData   OptionParse(string txt)
        {
            ParseData   psd = new ParseData();
            if (!string.IsNullOrEmpty(txt))
            {
                string[]    a = txt.Trim().TrimEnd(';').Split(';');

                for (int i = 0; i < a.Length; i++)
                {
                    List<string>    d = new List<string>{ a[i].Trim() };

                    if (a[i].IndexOf("=")!=-1) 
                    {
                        string[]    e = a[i].Split('=');
                        if (e[1].IndexOf(":")!=-1)
                        {
                            string[]    f = e[1].Split(':');

                            d    = new List<string>{ e[0].Trim(),f[0].Trim(),f[1].Trim() };
                        }
                        else
                        {
                            d    = new List<string>{ e[0].Trim(),e[1].Trim() };
                        }
                    }
                    psd.Add(d);
                }
            }

            // Logs each parsed entry by its token count.
            for (int i = 0; i < psd.Count; i++)
            {
                if (psd[i].Count==1) 
                {
                    Debug.LogFormat("ParseData = {0}",psd[i][0]);
                }
                else if (psd[i].Count==2) 
                {
                    Debug.LogFormat("ParseData = {0}:{1}",psd[i][0],psd[i][1]);
                }
                else if (psd[i].Count==3) 
                {
                    Debug.LogFormat("ParseData = {0}:{1}:{2}",psd[i][0],psd[i][1],psd[i][2]);
                }
            }

            return psd;
        }

        /// <summary>
        /// Removes all spaces and line breaks first. A name=value entry then gives the name
        /// followed by every ':' part, so "g=1:2:3;x" gives [["g","1","2","3"],["x"]]. A trailing
        /// ';' adds a last entry of [""].
        /// </summary>
        public static ParseData   OptionParse2(string txt)
        {
            ParseData   psd = new ParseData();
            if (!string.IsNullOrEmpty(txt))
            {
                string[]        a = OptionParseNormalize(txt).Split(';');
                for (int i = 0; i < a.Length; i++)
                {
                    a[i]    = a[i].Trim().TrimEnd(';');

                    List<string>    d = new List<string>{ a[i].Trim() };

                    if (a[i].IndexOf("=")!=-1) 
                    {
                        d.Clear();

                        string[]    e = a[i].Split('=');
                        d.Add(e[0].Trim());
                        string[]    f = e[1].Split(':');
                        for (int j = 0; j < f.Length; j++)
                        {
                            d.Add(f[j].Trim());
                        }
                    }
                    psd.Add(d);
                }
            }

            for (int i = 0; i < psd.Count; i++)
            {
                string      line = "ParseData = ";
                for (int j = 0; j < psd[i].Count; j++)
                {
                    line+=psd[i][j]+":";
                }

                Debug.Log(line.TrimEnd(':'));
            }

            return psd;
        }

        /// <summary>
        /// The encoders build the forms the parsers read: "name;", "name=value;" and
        /// "name=value:param;". A null or empty name gives "". ("hp","10","2") makes "hp=10:2;",
        /// which OptionParse reads back as ["hp","10","2"].
        /// </summary>
        public static string    OptionEncode(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return "";
            }

            return "{0};".Params(name);
        }

        public static string    OptionEncode(string name, string value)
        {
            if (string.IsNullOrEmpty(name))
            {
                return "";
            }

            return "{0}={1};".Params(name,value);
        }

        public static string    OptionEncode(string name, string value, string par)
        {
            if (string.IsNullOrEmpty(name))
            {
                return "";
            }

            return "{0}={1}:{2};".Params(name,value,par);
        }

        /// <summary>
        /// Maps the letters A to F to indices 0 to 5 of hd.groups, which the default constructor
        /// builds with six entries. Other names are ignored. int.Parse throws on a value that is
        /// not an integer. Example: "C" with "3" sets groups[2] to 3.
        /// </summary>
        public static void       SetGroupOption(MapHeadData hd, string name, string value)
        {
            List<string>   gr = new List<string>();
            gr.Add("A");
            gr.Add("B");
            gr.Add("C");
            gr.Add("D");
            gr.Add("E");
            gr.Add("F");

            int ix = gr.FindIndex(a=> a==name);
            if (ix!=-1)
            {
                hd.groups[ix]   = int.Parse(value);
                Debug.LogFormat("SetGroupOption({0})= {1}:{2}",hd.groups[ix],name,value);
            }
        }
    }

    /// <summary>
    /// Pairs a dest list with an optional from list. The indexer and Count read dest only.
    /// </summary>
    public class    MapDivisions
    {
        public List<DivisionData>       dest;
        public List<DivisionData>       from;

        public MapDivisions()
        {
            dest = null;
            from = null;
        }

        public MapDivisions(List<DivisionData> d)
        {
            dest = d;
            from = null;
        }

        public MapDivisions(List<DivisionData> d, List<DivisionData> f)
        {
            dest = d;
            from = f;
        }

        /// <summary>
        /// Takes dest from the selected divisions of um and from from its unselected units.
        /// </summary>
        public MapDivisions(UIMapData um)
        {
            dest = um.GetDivisions();
            from = um.unselectUnit;
        }

        public DivisionData       this[int index]
        {
            get  { return dest[index]; }
        }

        /// <summary>
        /// Gives 0 when dest is null. The indexer has no such check.
        /// </summary>
        public int Count
        {
            get{ return (dest==null) ? 0 : dest.Count; }            
        }
    }

	/// <summary>
	/// A map header with its node list added.
	/// </summary>
	[DataContract]
    public class MapHeadData : MapBaseHeadDataSet
	{
        [DataMember]
        public List<MapData>    datas;

        /// <summary>
        /// The base constructor fills in the header defaults first; this starts with no nodes.
        /// </summary>
        public MapHeadData()
        {
            datas = new List<MapData>();
        }

        /// <summary>
        /// Copies the header through base.Set, then rebuilds datas with the MapData copy
        /// constructor, so each node keeps its _idx.
        /// </summary>
        public void Set(MapHeadData d)
        {
            base.Set(d);
            datas.Clear();
            for (int i = 0; i < d.datas.Count; i++)
            {
                MapData     m = new MapData(d.datas[i]);
                datas.Add(m);
            }
        }
	}
}
