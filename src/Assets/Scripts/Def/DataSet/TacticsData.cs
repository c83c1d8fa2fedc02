/*
 * A presentation record for a tactic, holding id, name, image, voice and script strings serialized
 * through private fields. Each getter replaces a null field with DataSetDef.NULL, stores it and
 * returns it. The constructor and Init assign the same defaults. Set copies through dat's getters,
 * so the copy receives dat's normalised strings.
 */
using SkillConfig;

namespace DataSet
{	//戦術拡張行動準備データ
    [System.Serializable]   //シリアライズ対能
    [System.Runtime.Serialization.DataContract]
    public class TacticsData : DataSetBase
    {
        //変数
        [System.Runtime.Serialization.DataMember()] string _id;         //(ActiveSkillDataSetのtacticsId)
        [System.Runtime.Serialization.DataMember()] string _name;       //名前
        [System.Runtime.Serialization.DataMember()] string _image;      //演出の画像
        [System.Runtime.Serialization.DataMember()] string _voice;      //演出中に流れる音
        [System.Runtime.Serialization.DataMember()] string _script;     //演出中に流す台詞

        
        //外部用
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
        public string image
        {
            get { return _image = _image ?? DataSetDef.NULL; }
            set { _image = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember()]
        public string voice
        {
            get { return _voice = _voice ?? DataSetDef.NULL; }
            set { _voice = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember()]
        public string script
        {
            get { return _script = _script ?? DataSetDef.NULL; }
            set { _script = value; }
        }

        //コンストラクタ
        public TacticsData()
        {
            _id = DataSetDef.NULL;
            _name = DataSetDef.NULL;
            _image = DataSetDef.NULL;
            _voice = DataSetDef.NULL;
            _script = DataSetDef.NULL;
        }
        //初期化メソッド
        public void Init()
        {
            // Init makes the same assignments as the constructor, so an existing object can be
            // reset in place.
            _id = DataSetDef.NULL;
            _name = DataSetDef.NULL;
            _image = DataSetDef.NULL;
            _voice = DataSetDef.NULL;
            _script = DataSetDef.NULL;
        }
        /// <summary>
        /// The copy constructor does no field setup of its own; every field comes from Set.
        /// </summary>
        public TacticsData(TacticsData dat){Set(dat);}
       

        //データセットセットアップ
        public void Set(TacticsData dat)
        {
            //各データのセット
            _id = dat.id;
            _name = dat.name;
            _image = dat.image;
            _voice = dat.voice;
            _script = dat.script;
        }
    }
}
