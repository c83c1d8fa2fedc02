/*
 * A tactic entry holding table index, user position, tactic id, name, firing timing and a
 * permanency flag, serialized through private fields. The index and timing getters clamp and store
 * their fields, id and name replace null with DataSetDef.NULL, and user and permanency return
 * their fields untouched. Values arrive either from another TacticalData or from the six-argument
 * Set, which falls back to Init when its inputs fail validation. ExchangeTiming turns the numeric
 * timing into a SkillBase.SkillTiming.
 */
using SkillConfig;

namespace DataSet
{	//戦術拡張行動準備データ
    [System.Serializable]   //シリアライズ対能
    [System.Runtime.Serialization.DataContract]
    public class TacticalData : DataSetBase
    {
        //変数
        [System.Runtime.Serialization.DataMember()] int _index;         //テーブルでのインデックス番号(TacticsDataSet中だとid)
        [System.Runtime.Serialization.DataMember()] int _user;          //登録したユニットのポジション
        [System.Runtime.Serialization.DataMember()] string _id;         //(ActiveSkillDataSetのtacticsId)
        [System.Runtime.Serialization.DataMember()] string _name;       //名前
        [System.Runtime.Serialization.DataMember()] int _timing;        //戦技の発動タイミング(0:Null, 1:ラウンド開始前, 2:ラウンド終了後)
        [System.Runtime.Serialization.DataMember()] bool _permanency;   //永続的にスキルが適用される
        
        //外部用
        [System.Runtime.Serialization.IgnoreDataMember()]
        public int index
        {
            // Bounded below by NONINDEX and above by MAXINDEX, so an out-of-range index reads as
            // the nearer bound.
            get{return _index = System.Math.Min(DataSetDef.MAXINDEX, System.Math.Max(DataSetDef.NONINDEX, _index));}
            set { _index = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember()]
        public int user
        {
            get { return _user;}
            set { _user = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember()]
        public string id
        {
            get { return _id = _id ?? DataSetDef.NULL; }
            set { _id = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember()]
        public string name
        {
            get { return _name = _name ?? DataSetDef.NULL; }
            set { _name = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember()]
        public int timing
        {
            get{ return _timing = System.Math.Min(DataSetDef.MAX_TACTICALDATA_TIMING, System.Math.Max(DataSetDef.MIN_TACTICALDATA_TIMING, _timing));}
            set { _timing = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember()]
        public bool permanency
        {
            get { return _permanency; }
            set { _permanency = value; }
        }


        //コンストラクタ
        public TacticalData(){Init();}
		public TacticalData(TacticalData dat){Set(dat);}

        //初期化メソッド
        public void Init()
        {
            _index = DataSetDef.NONINDEX;
            _user = DataSetDef.NON_DIVISIONDATASET_POSITION;
            _id = DataSetDef.NULL;
            _name = DataSetDef.NULL;
            _timing = DataSetDef.MIN_TACTICALDATA_TIMING;
            _permanency = false;
        }
        /// <summary>
        /// Clears index, user, id and name but leaves _timing and _permanency as they were, unlike
        /// Init; ResetUnitTacticalData relies on this.
        /// </summary>
        public void Init2()
        {
            _index = DataSetDef.NONINDEX;
            _user = DataSetDef.NON_DIVISIONDATASET_POSITION;
            _id = DataSetDef.NULL;
            _name = DataSetDef.NULL;
        }
        //データセットセットアップ
        public void Set(TacticalData dat)
        {
            // Reads through dat's getters, so index and timing arrive clamped and id and name
            // arrive non-null.
            _user = dat.user;
            _index = dat.index;
            _id = dat.id;
            _name = dat.name;
            _timing = dat.timing;
            _permanency = dat.permanency;
        }
        public void Set(int usr, int idx, string tid, string nam, int tmg, bool pmc)
        {
            // Accepts the values only when usr and idx both exceed NONINDEX and tid differs from
            // DataSetDef.NULL. Otherwise Init resets the whole record, timing and permanency
            // included. nam and tmg are stored unchecked, though the timing getter clamps on read.
            if(usr > DataSetDef.NONINDEX && idx > DataSetDef.NONINDEX && tid != DataSetDef.NULL)
            {
                _user = usr;
                _index = idx;
                _id = tid;
                _name = nam;
                _timing = tmg;
                _permanency = pmc;
            }
            else Init();
        }
    
        //戦技のスキル発動タイミングをEnumに変更
        public SkillBase.SkillTiming ExchangeTiming()
        {
            SkillBase.SkillTiming result;

            // Switches on the clamped timing property, not the raw field. 1 maps to ラウンド開始時のみ, 2
            // maps to ラウンド終了時のみ, and 0 or any other value maps to チャージ後即発動.
            switch(timing)
            {
                case 1:
                    result = SkillBase.SkillTiming.ラウンド開始時のみ;
                    break;
                case 2:
                    result = SkillBase.SkillTiming.ラウンド終了時のみ;
                    break;
                default:
                    result = SkillBase.SkillTiming.チャージ後即発動;
                    break;
            }
            return result;
        }
        
        //ユニットに設定されている戦技データの設置
        public void SetUnitTacticalData(TacticsData tsd)
        {
        }

        //ユニットに設定されている戦技データの初期化
        public void ResetUnitTacticalData()
        {
            Init2();
        }
    }
}
