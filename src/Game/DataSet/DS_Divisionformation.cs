/*
 * Holds serializable game-data records (division settings, domestic counters, effects, equipment,
 * map fields and per-force state) plus the CSV hooks that adjust division rows. Most record
 * classes share one shape: a default constructor fills fields from DataSetDef constants, a copy
 * constructor delegates to Set, and Set copies fields from another instance, with lists going
 * through DataSetDef copy helpers. Most records keep private [DataMember] backing fields behind
 * [IgnoreDataMember] properties. Their getters normalize the stored value (null replaced, numbers
 * clamped, lists resized) and write it back, so reading a property can change the object. Set
 * reads its source through those getters, so a copy gets normalized values and the source is
 * normalized as a side effect. Division rows pass through a pre-decode hook that rewrites the raw
 * text line and a post-decode hook that returns the decoded object.
 */
namespace DataSet
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using UnityEngine;
    using SystemEx;

    /// <summary>
    /// Unlike the property-backed records below, every field here is public and serialized
    /// directly, so no getter clamps or replaces values read from data.
    /// </summary>
    [DataContract]
    public class DivisionDataSet : DataSetBase
    {
        [DataMember]
        public int index;
        [DataMember]
        public string id;
        [DataMember]
        public string name;
        [DataMember]
        public string unique;
        [DataMember]
        public LocalizeData localize;
        [DataMember]
        public string troops;
        [DataMember]
        public int dominion;
        [DataMember]
        public int leader;
        [DataMember]
        public int role;
        [DataMember]
        public int useSkill;
        [DataMember]
        public int useAssist;
        [DataMember]
        public int ai;
        [DataMember]
        public int reinforcements;
        [DataMember]
        public string bgm;
        [DataMember]
        public string bg;
        [DataMember]
        public int force;
        [DataMember]
        public int progress;
        [DataMember]
        public List<DiviData> divs;
        [DataMember]
        public int script;
        [DataMember]
        public List<string> image1;

        /// <summary>
        /// Every field starts from a DataSetDef constant except force, which starts at 0; divs and
        /// image1 are pre-sized through SetInitialize with the DIVISIONDATASET_DIVS and
        /// DIVISIONDATASET_IMAGE1 counts, image1 padded with DataSetDef.NULL.
        /// </summary>
        public DivisionDataSet()
        {
            index = DataSetDef.NONINDEX;
            id = DataSetDef.NULL;
            name = DataSetDef.NULL;
            unique = DataSetDef.NULL;
            localize = new LocalizeData();
            troops = DataSetDef.NULL;
            dominion = DataSetDef.MIN_DOMINION;
            leader = DataSetDef.NON_DIVISIONDATASET_LEADER;
            role = DataSetDef.MIN_DIVISIONDATASET_ROLE;
            useSkill = DataSetDef.MIN_DIVISIONDATASET_USESKILL;
            useAssist = DataSetDef.INIT_DIVISIONDATASET_USEASSIST;
            ai = DataSetDef.MIN_DIVISIONDATASET_AI;
            reinforcements = DataSetDef.MIN_DIVISIONDATASET_REINFORCEMENTS;
            bgm = DataSetDef.NULL;
            bg = DataSetDef.NULL;
            force = 0;
            progress = DataSetDef.MIN_DIVISIONDATASET_PROGRESS;
            divs = DataSetDef.SetInitialize<DiviData>(DataSetDef.DIVISIONDATASET_DIVS);
            script = DataSetDef.MIN_DIVISIONDATASET_SCRIPT;
            image1 = DataSetDef.SetInitialize(DataSetDef.DIVISIONDATASET_IMAGE1, DataSetDef.NULL);
        }
        /// <summary>
        /// Only Set runs here, not the default constructor, so every field comes from dat; a null
        /// dat throws NullReferenceException on the first field read.
        /// </summary>
        public DivisionDataSet(DivisionDataSet dat)
        {
            Set(dat);
        }
        /// <summary>
        /// Scalars and strings are assigned directly; localize is rebuilt with the LocalizeData
        /// copy constructor, so this instance never shares dat's localize object, and the two lists
        /// go through DataSetDef.ListClassCopy and ListCopy.
        /// </summary>
        public void Set(DivisionDataSet dat)
        {
            index = dat.index;
            id = dat.id;
            name = dat.name;
            unique = dat.unique;
            localize = new LocalizeData(dat.localize);
            troops = dat.troops;
            dominion = dat.dominion;
            leader = dat.leader;
            role = dat.role;
            useSkill = dat.useSkill;
            useAssist = dat.useAssist;
            ai = dat.ai;
            reinforcements = dat.reinforcements;
            bgm = dat.bgm;
            bg = dat.bg;
            force = dat.force;
            progress = dat.progress;
            divs = DataSetDef.ListClassCopy(dat.divs);
            script = dat.script;
            image1 = DataSetDef.ListCopy(dat.image1);
        }
    }
}

namespace DataSet
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using UnityEngine;
    using BestHTTP;
    using CsvParser;

    /// <summary>
    /// Runs on the raw text of one division row before it is decoded, and returns that row as a
    /// string, rebuilt or as given.
    /// </summary>
    public class DivisionDataSetPreProcessProc : CsvPrePostProcessBass
    {
        /// <summary>
        /// Formatted with the row's index, id and name columns, wrapped in a Unity rich-text color
        /// tag so the console shows it in red.
        /// </summary>
        string errStr = "<color=red>エラー　_index = {0}    _id = {1}    _name = {2}</color>";
        /// <summary>
        /// Column positions in the split row; column 0 is the field tested for "#" and column 14
        /// holds the useAssist value.
        /// </summary>
        const int CONST_INDEX = 1;
        const int CONST_ID = 2;
        const int CONST_NAME = 3;
        const int CONST_USEASSIST = 14;

        /// <summary>
        /// obj is expected to be the row as a string; any other type gives temp == null, and null
        /// is returned.
        /// </summary>
        public override object OnProcess(object obj, char spliter)
        {
            string temp = obj as string;
            List<string> strList = new List<string>();
            List<string> errList = new List<string>();

            string retStr = temp;
            // A null or empty row skips all processing and is returned as it came in.
            if(!string.IsNullOrEmpty(temp))
            {
                // string.Split keeps empty fields, so "a,,b" gives three entries and the column
                // constants stay aligned with the data.
                strList.AddRange(temp.Split(spliter));
                // Rows whose first field contains "#" are left untouched. Every other row is
                // indexed up to column 14, so it must have at least 15 fields or the List indexer
                // throws ArgumentOutOfRangeException.
                if(string.IsNullOrEmpty(strList[0]) || strList[0].IndexOf("#") == -1)
                {
                    errList.Add(string.Format(errStr, strList[CONST_INDEX], strList[CONST_ID], strList[CONST_NAME]));
                    // Normalizes useAssist to "1" or "0": an empty value or "1" becomes "1", and
                    // any other text, such as "2" or "0", becomes "0".
                    strList[CONST_USEASSIST] = string.IsNullOrEmpty(strList[CONST_USEASSIST]) || strList[CONST_USEASSIST] == "1" ? "1" : "0";
                }

                // When more than one message has been collected, each is written to the Unity
                // console and retStr stays the original row; otherwise the row is rebuilt from
                // strList.
                if(errList.Count > 1)
                {
                    foreach(var err in errList)
                    {
                        Debug.Log(err);
                    }
                }
                else
                {
                    // Rejoining with the same separator means a row whose fields were not changed
                    // comes back identical to the input.
                    retStr = string.Join(spliter.ToString(), strList.ToArray());
                }
            }

            return retStr;
        }
    }

    /// <summary>
    /// Runs after a row has been decoded and hands back the same DivisionDataSet instance it was
    /// given.
    /// </summary>
    public class DivisionDataSetProcessProc : CsvPrePostProcessBass
    {
        public override object OnProcess(object obj, char spliter)
        {
            // A non-DivisionDataSet obj gives null here, and the following data.name access then
            // throws NullReferenceException.
            var data = obj as DivisionDataSet;

            var result = string.IsNullOrEmpty(data.name);

            return data;
        }
    }

    /// <summary>
    /// The pre/post pairs that follow add no code; each subclass only binds the shared processors
    /// to one key, and there are seven keys: "LDDivisionDataSet" and the variants "_0" through
    /// "_5".
    /// </summary>
    [CsvPreDecoderEvent("LDDivisionDataSet")]
    public class DivisionDataSetPreProcess : DivisionDataSetPreProcessProc
    {
    }

    [CsvPostDecoderEvent("LDDivisionDataSet")]
    public class DivisionDataSetProcess : DivisionDataSetProcessProc
    {
    }

    [CsvPreDecoderEvent("LDDivisionDataSet_0")]
    public class DivisionDataSetPreProcess_0 : DivisionDataSetPreProcessProc
    {
    }

    [CsvPostDecoderEvent("LDDivisionDataSet_0")]
    public class DivisionDataSetProcess_0 : DivisionDataSetProcessProc
    {
    }

    [CsvPreDecoderEvent("LDDivisionDataSet_1")]
    public class DivisionDataSetPreProcess_1 : DivisionDataSetPreProcessProc
    {
    }

    [CsvPostDecoderEvent("LDDivisionDataSet_1")]
    public class DivisionDataSetProcess_1 : DivisionDataSetProcessProc
    {
    }

    [CsvPreDecoderEvent("LDDivisionDataSet_2")]
    public class DivisionDataSetPreProcess_2 : DivisionDataSetPreProcessProc
    {
    }

    [CsvPostDecoderEvent("LDDivisionDataSet_2")]
    public class DivisionDataSetProcess_2 : DivisionDataSetProcessProc
    {
    }

    [CsvPreDecoderEvent("LDDivisionDataSet_3")]
    public class DivisionDataSetPreProcess_3 : DivisionDataSetPreProcessProc
    {
    }

    [CsvPostDecoderEvent("LDDivisionDataSet_3")]
    public class DivisionDataSetProcess_3 : DivisionDataSetProcessProc
    {
    }

    [CsvPreDecoderEvent("LDDivisionDataSet_4")]
    public class DivisionDataSetPreProcess_4 : DivisionDataSetPreProcessProc
    {
    }

    [CsvPostDecoderEvent("LDDivisionDataSet_4")]
    public class DivisionDataSetProcess_4 : DivisionDataSetProcessProc
    {
    }

    [CsvPreDecoderEvent("LDDivisionDataSet_5")]
    public class DivisionDataSetPreProcess_5 : DivisionDataSetPreProcessProc
    {
    }

    [CsvPostDecoderEvent("LDDivisionDataSet_5")]
    public class DivisionDataSetProcess_5 : DivisionDataSetProcessProc
    {
    }
}


namespace DataSet
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    /// <summary>
    /// Per-force domestic counters and a city list whose entries are tagged with their position.
    /// </summary>
    [DataContract]
    public class DomesticData : DataSetBase
    {
        /// <summary>
        /// The constructor never assigns _total, so it stays null until the total getter first runs
        /// and builds DOMESTICDATA_TOTAL zeros.
        /// </summary>
        private List<int> _total;
        [DataMember]
        [IgnoreDataMember]
        public List<int> total
        {
            get
            {
                // The result of ?? is stored back, so later reads return the same list object
                // instead of a fresh one.
                return _total = _total ?? DataSetDef.SetInitialize<int>(DataSetDef.DOMESTICDATA_TOTAL, 0);
            }
            set
            {
                _total = value;
            }
        }
        /// <summary>
        /// Serialized through the private field; the public property only supplies a default list
        /// of DOMESTICDATA_MAPCOUNT zeros when the field is null.
        /// </summary>
        [DataMember]
        private List<int> _mapCount;
        [IgnoreDataMember]
        public List<int> mapCount
        {
            get
            {
                return _mapCount = _mapCount ?? DataSetDef.SetInitialize<int>(DataSetDef.DOMESTICDATA_MAPCOUNT, 0);
            }
            set
            {
                _mapCount = value;
            }
        }
        [DataMember]
        private List<int> _mapOverrideCount;
        [IgnoreDataMember]
        public List<int> mapOverrideCount
        {
            get
            {
                return _mapOverrideCount = _mapOverrideCount ?? DataSetDef.SetInitialize<int>(DataSetDef.DOMESTICDATA_MAPOVERRIDECOUNT, 0);
            }
            set
            {
                _mapOverrideCount = value;
            }
        }
        [DataMember]
        private List<BaseInfo> _city;
        [IgnoreDataMember]
        public List<BaseInfo> city
        {
            // Every read runs InitCity, so the list is reshaped and each entry's category
            // rewritten on each access, including after a list was assigned through the setter.
            get
            {
                return InitCity();
            }
            set
            {
                _city = value;
            }
        }

        /// <summary>
        /// InitCity is called for its side effect of building _city; its return value is not needed
        /// here.
        /// </summary>
        public DomesticData()
        {
            _mapCount = DataSetDef.SetInitialize<int>(DataSetDef.DOMESTICDATA_MAPCOUNT, 0);
            _mapOverrideCount = DataSetDef.SetInitialize<int>(DataSetDef.DOMESTICDATA_MAPOVERRIDECOUNT, 0);
            InitCity();
        }
        public DomesticData(DomesticData dat)
        {
            Set(dat);
        }
        /// <summary>
        /// Source values are read through dat's getters, so any null lists on dat are created there
        /// as a side effect. dat.city also runs InitCity on dat before the copy is made.
        /// </summary>
        public void Set(DomesticData dat)
        {
            _total = DataSetDef.ListCopy(dat.total);
            _mapCount = DataSetDef.ListCopy(dat.mapCount);
            _mapOverrideCount = DataSetDef.ListCopy(dat.mapOverrideCount);
            InitCity(dat.city);
        }
        /// <summary>
        /// An empty or missing list is replaced by DOMESTICDATA_CITY default BaseInfo entries; a
        /// non-empty list is passed through DataSetDef.SetList with the same count. The loop then
        /// indexes entries 0 to DOMESTICDATA_CITY - 1, so the list must hold at least that many.
        /// </summary>
        public List<BaseInfo> InitCity()
        {
            if(_city == null || _city.Count == 0)
            {
                _city = DataSetDef.SetInitialize<BaseInfo>(DataSetDef.DOMESTICDATA_CITY);
            }
            else
            {
                _city = DataSetDef.SetList(_city, DataSetDef.DOMESTICDATA_CITY);
            }
            // Category equals the list position: with a count of 3 the entries get categories 0, 1
            // and 2, whatever they held before.
            for(int i = 0; i < DataSetDef.DOMESTICDATA_CITY; i++)
            {
                _city[i].category = i;
            }
            return _city;
        }
        /// <summary>
        /// A null dat leaves the current _city in place, and InitCity then normalizes whichever
        /// list is stored.
        /// </summary>
        public List<BaseInfo> InitCity(List<BaseInfo> dat)
        {
            if(dat != null) { _city = DataSetDef.ListClassCopy(dat); }
            return InitCity();
        }
    }

    /// <summary>
    /// One effect entry: an id, type, target, power and attribute, with power kept inside a fixed
    /// range.
    /// </summary>
    [DataContract]
    public class Effect : DataSetBase
    {
        [DataMember]
        private string _id;
        [IgnoreDataMember]
        public string id
        {
            get
            {
                // A null id is replaced by DataSetDef.NULL and stored back, so the getter never
                // returns null.
                return _id = _id ?? DataSetDef.NULL;
            }
            set
            {
                _id = value;
            }
        }
        [DataMember]
        private string _type;
        [IgnoreDataMember]
        public string type
        {
            get
            {
                // type has no normalization; a null stored value is returned as null.
                return _type;
            }
            set
            {
                _type = value;
            }
        }
        [DataMember]
        private string _target;
        [IgnoreDataMember]
        public string target
        {
            get
            {
                // Unlike id, the result of NTCheckStr is returned without being stored back into
                // _target.
                return _target.NTCheckStr(DataSetDef.STR_EFFECT_TARGET);
            }
            set
            {
                _target = value;
            }
        }
        [DataMember]
        private int _power;
        [IgnoreDataMember]
        public int power
        {
            get
            {
                // Clamps to [MIN_EFFECT_POWER, MAX_EFFECT_POWER] and stores the result: a value
                // below the minimum becomes MIN_EFFECT_POWER and one above the maximum becomes
                // MAX_EFFECT_POWER.
                return _power = System.Math.Min(DataSetDef.MAX_EFFECT_POWER, System.Math.Max(DataSetDef.MIN_EFFECT_POWER, _power));
            }
            set
            {
                _power = value;
            }
        }
        [DataMember]
        private string _attribute;
        [IgnoreDataMember]
        public string attribute
        {
            get
            {
                return _attribute.NTCheckStr(DataSetDef.STR_EFFECT_ATTRIBUTE);
            }
            set
            {
                _attribute = value;
            }
        }

        public Effect()
        {
            _id = DataSetDef.NULL;
            _type = DataSetDef.NULL;
            _target = DataSetDef.NULL;
            _power = DataSetDef.MIN_EFFECT_POWER;
            _attribute = DataSetDef.NULL;
        }
        public Effect(Effect dat)
        {
            Set(dat);
        }
        /// <summary>
        /// Reads through dat's getters, so the copy receives dat's normalized id, target, power and
        /// attribute, and dat's own id and power are rewritten in place.
        /// </summary>
        public void Set(Effect dat)
        {
            _id = dat.id;
            _type = dat.type;
            _target = dat.target;
            _power = dat.power;
            _attribute = dat.attribute;
        }
    }

    /// <summary>
    /// An equipment entry holding an index, a name, an equip type id and a text field filled from
    /// the type's name.
    /// </summary>
    [DataContract]
    public class EquipData : DataSetBase
    {
        [DataMember]
        private int _index;
        [IgnoreDataMember]
        public int index
        {
            get
            {
                // index is clamped to [NONINDEX, MAXINDEX] on every read and the clamped value is
                // stored back.
                return _index = System.Math.Min(DataSetDef.MAXINDEX, System.Math.Max(DataSetDef.NONINDEX, _index));
            }
            set
            {
                _index = value;
            }
        }
        [DataMember]
        private string _name;
        [IgnoreDataMember]
        public string name
        {
            get
            {
                return _name = _name ?? DataSetDef.NULL;
            }
            set
            {
                _name = value;
            }
        }
        [DataMember]
        private int _equipID;
        [IgnoreDataMember]
        public int equipID
        {
            get
            {
                return _equipID;
            }
            set
            {
                _equipID = value;
            }
        }
        [DataMember]
        private string _possible;
        [IgnoreDataMember]
        public string possible
        {
            get
            {
                return _possible = _possible ?? DataSetDef.NULL;
            }
            set
            {
                _possible = value;
            }
        }

        public EquipData()
        {
            _index = DataSetDef.NONINDEX;
            _name = DataSetDef.NULL;
            _equipID = DataSetDef.NON_EQUIPDATA_EQUIPID;
            _possible = DataSetDef.NULL;
        }
        public EquipData(EquipData dat)
        {
            Set(dat);
        }
        public void Set(EquipData dat)
        {
            _index = dat.index;
            _name = dat.name;
            _equipID = dat.equipID;
            _possible = dat.possible;
        }
        /// <summary>
        /// Builds the entry from an item record: equipID and possible come from the item's
        /// equipType, so a null equipType throws NullReferenceException, and the id arrives already
        /// clamped by EquipType.id.
        /// </summary>
        public void Set(ItemDataSet dat)
        {
            _index = dat.index;
            _name = dat.name;
            _equipID = dat.equipType.id;
            _possible = dat.equipType.name;
        }
    }

    /// <summary>
    /// Wraps an equipment type id; the name is looked up from that id and is never serialized.
    /// </summary>
    [DataContract]
    public class EquipType : DataSetBase
    {
        [DataMember]
        private int _id;
        [IgnoreDataMember]
        public int id
        {
            get
            {
                // Clamped to [MIN_EQUIPTYPE_ID, MAX_EQUIPTYPE_ID] and stored back, which also
                // bounds the index used by name.
                return _id = System.Math.Min(DataSetDef.MAX_EQUIPTYPE_ID, System.Math.Max(DataSetDef.MIN_EQUIPTYPE_ID, _id));
            }
            set
            {
                _id = value;
            }
        }
        [IgnoreDataMember]
        public string name
        {
            get
            {
                // Indexes STR_EQUIPTYPE_NAME with the clamped id, so that table must have an entry
                // at every position from MIN_EQUIPTYPE_ID up to MAX_EQUIPTYPE_ID.
                return DataSetDef.STR_EQUIPTYPE_NAME[id];
            }
        }

        public EquipType()
        {
            _id = DataSetDef.MIN_EQUIPTYPE_ID;
        }
        public EquipType(EquipType dat)
        {
            Set(dat);
        }
        public void Set(EquipType dat)
        {
            _id = dat.id;
        }
    }
}




namespace DataSet
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using UnityEngine;
    using BestHTTP;
    using CsvParser;
    using SystemEx;

    /// <summary>
    /// A FieldDataSet table whose single addition is a lookup by id.
    /// </summary>
    public class LDFieldDataSet : LDDataSetBase<LDFieldDataSet, FieldDataSet>
    {
        /// <summary>
        /// Delegates to the base Find with a predicate matching id == i, so the outcome for a
        /// missing or duplicate id is whatever Find returns.
        /// </summary>
        public FieldDataSet GetID(int i)
        {
            return Find(a => a.id == i);
        }
    }
}

namespace DataSet
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using UnityEngine;
    using BestHTTP;
    using CsvParser;

    /// <summary>
    /// One map field: its position, links with link distances, geography, units, resources, owner
    /// and facility.
    /// </summary>
    [DataContract]
    public class FieldDataSet
    {
        [DataMember]
        public int id;    //ID
        [DataMember]
        public string name;   //名前
        [DataMember]
        public float posX;    //x位置
        [DataMember]
        public float posY;    //y位置
        [DataMember]
        public List<int> link;    //リンク先
        [DataMember]
        public List<int> linkm;   //リンク距離
        [DataMember]
        public bool head;   //ヘッド判定
        [DataMember]
        public List<int> geograph;    //地理
        [DataMember]
        public List<string> corps;    //マップ上ユニット
        [DataMember]
        public List<int> material;    //資源
        [DataMember]
        public int dominion;  //ドミニオン
        [DataMember]
        public int country;   //国
        [DataMember]
        public string structure;   //施設
        [DataMember]
        public int difficulty;   //難易度

        /// <summary>
        /// Lists start at fixed sizes: 3 unit slots, 6 links set to -1 with 6 distances of 0, 2
        /// geography values and 4 resources set to -1. difficulty is not assigned, so it holds the
        /// int default 0.
        /// </summary>
        public FieldDataSet()
        {
            id = -1;
            name = "";
            head = false;
            posX = 0;
            posY = 0;
            corps = new List<string> { "", "", "" };
            link = new List<int> { -1, -1, -1, -1, -1, -1 };
            linkm = new List<int> { 0, 0, 0, 0, 0, 0 };
            geograph = new List<int> { 0, 0 };
            material = new List<int> { -1, -1, -1, -1 };
            country = -1;
            dominion = -1;
            structure = "";
        }
        public FieldDataSet(MapBaseDataSet d)
        {
            Set(d);
        }
        /// <summary>
        /// Copies from a MapBaseDataSet rather than from another FieldDataSet; difficulty is not
        /// touched, so it keeps its current value. The lists are taken through the Copy extension
        /// rather than assigned directly.
        /// </summary>
        public void Set(MapBaseDataSet d)
        {
            id = d.id;
            name = d.name;
            head = d.head;
            posX = d.posX;
            posY = d.posY;
            corps = d.corps.Copy();
            link = d.link.Copy();
            linkm = d.linkm.Copy();
            geograph = d.geograph.Copy();
            material = d.material.Copy();
            country = d.country;
            dominion = d.dominion;
            structure = d.structure;
        }
    }
}
namespace DataSet
{
    using UnityEngine;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Linq;

    /// <summary>
    /// Per-force state: name, ensign, medals, currencies, experience, budgets, lab progress,
    /// results, missions and domestic data. Most numeric and list properties normalize their
    /// backing field on every read.
    /// </summary>
    [DataContract]
    public class ForceData : DataSetBase
    {
        [DataMember]
        private int _index;
        [IgnoreDataMember]
        public int index
        {
            get
            {
                // Clamped to [NONINDEX, MAXINDEX] and stored back on every read.
                return _index = System.Math.Min(DataSetDef.MAXINDEX, System.Math.Max(DataSetDef.NONINDEX, _index));
            }
            set
            {
                _index = value;
            }
        }
        [DataMember]
        private string _name;
        [IgnoreDataMember]
        public string name
        {
            get
            {
                return _name = _name ?? DataSetDef.NULL;
            }
            set
            {
                _name = value;
            }
        }
        [DataMember]
        private List<string> _ensign;
        [IgnoreDataMember]
        public List<string> ensign
        {
            get
            {
                // Each read passes the stored list through SetList with FORCEDATA_ENSIGN entries,
                // using DataSetDef.NULL as the fill value, and keeps the result.
                return _ensign = DataSetDef.SetList<string>(_ensign, DataSetDef.FORCEDATA_ENSIGN, DataSetDef.NULL);
            }
            set
            {
                _ensign = value;
            }
        }
        [DataMember]
        private List<bool> _medals;
        [IgnoreDataMember]
        public List<bool> medals
        {
            get
            {
                return _medals = DataSetDef.SetList<bool>(_medals, DataSetDef.FORCEDATA_MEDALS, false);
            }
            set
            {
                _medals = value;
            }
        }
        [DataMember]
        private List<int> _ingot;
        [IgnoreDataMember]
        public List<int> ingot
        {
            // After SetList sizes the list with NON_FORCEDATA_INGOT as the fill value, every
            // element is clamped in place to [NON_FORCEDATA_INGOT, MAX_FORCEDATA_INGOT], so an
            // out-of-range entry is permanently rewritten by a read.
            get
            {
                _ingot = DataSetDef.SetList<int>(_ingot, DataSetDef.FORCEDATA_INGOT, DataSetDef.NON_FORCEDATA_INGOT);
                for(int i = 0; i < _ingot.Count; i++)
                {
                    _ingot[i] = System.Math.Min(DataSetDef.MAX_FORCEDATA_INGOT, System.Math.Max(DataSetDef.NON_FORCEDATA_INGOT, _ingot[i]));
                }
                return _ingot;
            }
            set
            {
                _ingot = value;
            }
        }
        [DataMember]
        private int _exp;
        [IgnoreDataMember]
        public int exp
        {
            get
            {
                // Clamped to [MIN_FORCEDATA_EXP, MAX_FORCEDATA_EXP] and stored back.
                return _exp = System.Math.Min(DataSetDef.MAX_FORCEDATA_EXP, System.Math.Max(DataSetDef.MIN_FORCEDATA_EXP, _exp));
            }
            set
            {
                _exp = value;
            }
        }
        [DataMember]
        private List<int> _budget;
        [IgnoreDataMember]
        public List<int> budget
        {
            get
            {
                // Same pattern as ingot: sized with MIN_FORCEDATA_BUDGET as the fill value, then
                // each element is clamped to [MIN_FORCEDATA_BUDGET, MAX_FORCEDATA_BUDGET].
                _budget = DataSetDef.SetList<int>(_budget, DataSetDef.FORCEDATA_BUDGET, DataSetDef.MIN_FORCEDATA_BUDGET);
                for(int i = 0; i < _budget.Count; i++)
                {
                    _budget[i] = System.Math.Min(DataSetDef.MAX_FORCEDATA_BUDGET, System.Math.Max(DataSetDef.MIN_FORCEDATA_BUDGET, _budget[i]));
                }
                return _budget;
            }
            set
            {
                _budget = value;
            }
        }
        [DataMember]
        private List<int> _payment;
        [IgnoreDataMember]
        public List<int> payment
        {
            get
            {
                _payment = DataSetDef.SetList<int>(_payment, DataSetDef.FORCEDATA_PAYMENT, DataSetDef.MIN_FORCEDATA_PAYMENT);
                for(int i = 0; i < _payment.Count; i++)
                {
                    _payment[i] = System.Math.Min(DataSetDef.MAX_FORCEDATA_PAYMENT, System.Math.Max(DataSetDef.MIN_FORCEDATA_PAYMENT, _payment[i]));
                }
                return _payment;
            }
            set
            {
                _payment = value;
            }
        }
        [DataMember]
        private int _labExp;
        [IgnoreDataMember]
        public int labExp
        {
            get
            {
                return _labExp = System.Math.Min(DataSetDef.MAX_FORCEDATA_LABEXP, System.Math.Max(DataSetDef.MIN_FORCEDATA_LABEXP, _labExp));
            }
            set
            {
                _labExp = value;
            }
        }
        [DataMember]
        private List<ResultInfo> _result;
        [IgnoreDataMember]
        public List<ResultInfo> result
        {
            get
            {
                // Sized by SetList to FORCEDATA_RESULTINFO entries; no fill value is passed,
                // unlike the value-type lists.
                return _result = DataSetDef.SetList<ResultInfo>(_result, DataSetDef.FORCEDATA_RESULTINFO);
            }
            set
            {
                _result = value;
            }
        }
        [DataMember]
        private List<MissionInfo> _missions;
        [IgnoreDataMember]
        public List<MissionInfo> missions
        {
            get
            {
                // Missions are never resized; a null list becomes an empty one and any count is
                // kept.
                return _missions = _missions ?? new List<MissionInfo>();
            }
            set
            {
                _missions = value;
            }
        }
        [DataMember]
        private DomesticData _domestic;
        [IgnoreDataMember]
        public DomesticData domestic
        {
            get
            {
                // A null domestic block is replaced by a new DomesticData, which builds its own
                // default lists.
                return _domestic = _domestic ?? new DomesticData();
            }
            set
            {
                _domestic = value;
            }
        }
        [DataMember]
        private List<ResourceData> _resource;
        [IgnoreDataMember]
        public List<ResourceData> resource
        {
            get
            {
                _resource = DataSetDef.SetList<ResourceData>(_resource, DataSetDef.FORCEDATA_RESOURCE);
                return _resource;
            }
            set
            {
                _resource = value;
            }
        }
        [DataMember]
        private int _killing;
        [IgnoreDataMember]
        public int killing
        {
            get
            {
                // killing has no clamp or default beyond the int default, so any value set is
                // returned as is.
                return _killing;
            }
            set
            {
                _killing = value;
            }
        }
        [DataMember]
        private List<int> _resultNow;
        [IgnoreDataMember]
        public List<int> resultNow
        {
            get
            {
                return _resultNow = DataSetDef.SetList<int>(_resultNow, DataSetDef.FORCEDATA_RESULTNOW, 0);
            }
            set
            {
                _resultNow = value;
            }
        }
        [DataMember]
        private List<int> _labLevels;
        [IgnoreDataMember]
        public List<int> labLevels
        {
            get
            {
                return _labLevels = DataSetDef.SetList<int>(_labLevels, DataSetDef.FORCEDATA_LABLEVELS, 0);
            }
            set
            {
                _labLevels = value;
            }
        }
        [DataMember]
        private List<bool> _labOpens;
        [IgnoreDataMember]
        public List<bool> labOpens
        {
            get
            {
                return _labOpens = DataSetDef.SetList<bool>(_labOpens, DataSetDef.FORCEDATA_LABOPENS, false);
            }
            set
            {
                _labOpens = value;
            }
        }

        /// <summary>
        /// Every backing field is created here. Lists are pre-sized to their DataSetDef counts with
        /// the same fill values the getters use, so a new instance reads back without any resizing.
        /// </summary>
        public ForceData()
        {
            _index = DataSetDef.NONINDEX;
            _name = DataSetDef.NULL;
            _ensign = DataSetDef.SetInitialize<string>(DataSetDef.FORCEDATA_ENSIGN, DataSetDef.NULL);
            _medals = DataSetDef.SetInitialize<bool>(DataSetDef.FORCEDATA_MEDALS, false);
            _ingot = DataSetDef.SetInitialize<int>(DataSetDef.FORCEDATA_INGOT, DataSetDef.NON_FORCEDATA_INGOT);
            _exp = DataSetDef.MIN_FORCEDATA_EXP;
            _budget = DataSetDef.SetInitialize<int>(DataSetDef.FORCEDATA_BUDGET, DataSetDef.MIN_FORCEDATA_BUDGET);
            _payment = DataSetDef.SetInitialize<int>(DataSetDef.FORCEDATA_PAYMENT, DataSetDef.MIN_FORCEDATA_PAYMENT);
            _labExp = DataSetDef.MIN_FORCEDATA_LABEXP;
            _result = DataSetDef.SetInitialize<ResultInfo>(DataSetDef.FORCEDATA_RESULTINFO);
            _missions = new List<MissionInfo>();
            _domestic = new DomesticData();
            _resource = DataSetDef.SetInitialize<ResourceData>(DataSetDef.FORCEDATA_RESOURCE);
            _killing = 0;
            _resultNow = DataSetDef.SetInitialize<int>(DataSetDef.FORCEDATA_RESULTNOW, 0);
            _labLevels = DataSetDef.SetInitialize<int>(DataSetDef.FORCEDATA_LABLEVELS, 0);
            _labOpens = DataSetDef.SetInitialize<bool>(DataSetDef.FORCEDATA_LABOPENS, false);
        }
        public ForceData(ForceData dat)
        {
            Set(dat);
        }
        /// <summary>
        /// Reads through dat's getters, so the copy receives clamped and resized values; lists go
        /// through ListCopy or ListClassCopy, and domestic through the DomesticData copy
        /// constructor.
        /// </summary>
        public void Set(ForceData dat)
        {
            _index = dat.index;
            _name = dat.name;
            _ensign = DataSetDef.ListCopy(dat.ensign);
            _medals = DataSetDef.ListCopy(dat.medals);
            _ingot = DataSetDef.ListCopy(dat.ingot);
            _exp = dat.exp;
            _budget = DataSetDef.ListCopy(dat.budget);
            _payment = DataSetDef.ListCopy(dat.payment);
            _labExp = dat.labExp;
            _result = DataSetDef.ListClassCopy(dat.result);
            _missions = DataSetDef.ListClassCopy(dat.missions);
            _domestic = new DomesticData(dat.domestic);
            _resource = DataSetDef.ListClassCopy(dat.resource);
            _killing = dat.killing;
            _resultNow = DataSetDef.ListCopy(dat.resultNow);
            _labLevels = DataSetDef.ListCopy(dat.labLevels);
            _labOpens = DataSetDef.ListCopy(dat.labOpens);
        }
        /// <summary>
        /// labExp / 10 is integer division done before any float conversion, so 250 and 259 both
        /// give 25. That value passes through DOUBLE's Sqrt, the result is converted to int, and 1
        /// is added.
        /// </summary>
        public int GetLabLevel()
        {
            return (int)((DOUBLE)(float)(labExp / 10)).Sqrt + 1;
        }
    }
}
