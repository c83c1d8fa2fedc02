/*
 * A skill record of id, name, power and value, serialized through private fields. The string
 * getters replace null with DataSetDef.NULL. The numeric getters clamp only when id or name holds
 * something other than DataSetDef.NULL, and otherwise report the minimum. Each getter writes its
 * result back into its field.
 */
namespace DataSet
{	//スキルデータ
    [System.Serializable]   //シリアライズ対応
    [System.Runtime.Serialization.DataContract]
    public class SkillData : DataSetBase
    {
        //変数
        [System.Runtime.Serialization.DataMember()] private string _id;
        [System.Runtime.Serialization.DataMember()] private string _name;
        [System.Runtime.Serialization.DataMember()] private int _power;
        [System.Runtime.Serialization.DataMember()] private int _value;
        
        //外部用
        [System.Runtime.Serialization.IgnoreDataMember()]
        public string id
        {
			get
			{
				return _id = _id??DataSetDef.NULL;
			}
			set
			{ _id = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember()]
        public string name
        {
			get
			{
				return _name = _name??DataSetDef.NULL;
			}
			set
			{ _name = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember()]
        public int power
        {
			get
			{
				// Example: after Init both strings equal DataSetDef.NULL, so power reads as
				// MIN_SKILLDATA_POWER rather than INIT_SKILLDATA_POWER until an id or a name is
				// set. The same holds for value.
				return _power = id != DataSetDef.NULL || name != DataSetDef.NULL ? System.Math.Min(DataSetDef.MAX_SKILLDATA_POWER, System.Math.Max(DataSetDef.MIN_SKILLDATA_POWER, _power)) : DataSetDef.MIN_SKILLDATA_POWER;
			}
			set
			{ _power = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember()]
        public int value
        {
			get
			{
				return _value = id != DataSetDef.NULL || name != DataSetDef.NULL ? System.Math.Min(DataSetDef.MAX_SKILLDATA_VALUE, System.Math.Max(DataSetDef.MIN_SKILLDATA_VALUE, _value)) : DataSetDef.MIN_SKILLDATA_VALUE;
			}
			set
			{ _value = value; }
        }

        //コンストラクタ
        public SkillData(){Init();}
		public SkillData(SkillData dat){Set(dat);}

        //初期化メソッド
        public void Init()
        {
            _id = DataSetDef.NULL;
            _name = DataSetDef.NULL;
            _power = DataSetDef.INIT_SKILLDATA_POWER;
            _value = DataSetDef.INIT_SKILLDATA_VALUE;
        }

        //データセットセットアップ
        public void Set(SkillData dat)
        {
            //各データのセット
            _id = dat.id;
            // The copy takes dat's values through its getters, so id and name arrive non-null and
            // power and value arrive already normalised.
            _name = dat.name;
            _power = dat.power;
            _value = dat.value;
        }
    }
}
