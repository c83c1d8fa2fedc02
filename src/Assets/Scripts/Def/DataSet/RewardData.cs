/*
 * A reward record with an int resource list and a string special list, serialized through its
 * private fields. Each getter passes its list through DataSetDef.SetList together with a size
 * constant and a fill value, and stores the result. resource then clamps every element in place.
 * Set copies from the source's raw fields rather than its getters, so nothing is normalised during
 * the copy.
 */
using System.Collections.Generic;

namespace DataSet
{	//報酬情報
    [System.Serializable]   //シリアライズ対応
    [System.Runtime.Serialization.DataContract]
    public class RewardData : DataSetBase
    {
        //変数
        [System.Runtime.Serialization.DataMember()] private List<int> _resource;
        [System.Runtime.Serialization.DataMember()] private List<string> _special;
        
        //外部用
        [System.Runtime.Serialization.IgnoreDataMember()]
        public List<int> resource
        {
            get
            {
		        _resource = DataSetDef.SetList(_resource, DataSetDef.REWARDDATA_RESOURCE, DataSetDef.MIN_REWARDDATA_RESOURCE);
                // Clamping writes into the stored list that is returned, so callers holding that
                // list see the bounded values.
                for (int i = 0; i <  _resource.Count; i++)
                {
                    _resource[i] = System.Math.Min(DataSetDef.MAX_REWARDDATA_RESOURCE, System.Math.Max(DataSetDef.MIN_REWARDDATA_RESOURCE, _resource[i]));
                }
		        return (_resource);
            }
            set { _resource = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember()]
        public List<string> special
        {
            get
            {
		        return _special = DataSetDef.SetList(_special, DataSetDef.REWARDDATA_SPECIAL, DataSetDef.NULL);
            }

            set 
            { _special = value; }
        }

        //コンストラクタ
        public RewardData()
        {
            _resource = DataSetDef.SetInitialize(DataSetDef.REWARDDATA_RESOURCE, DataSetDef.MIN_REWARDDATA_RESOURCE);
            _special = DataSetDef.SetInitialize(DataSetDef.REWARDDATA_SPECIAL, DataSetDef.NULL);

        }
		public RewardData(RewardData dat){Set(dat);}

        //データセットセットアップ
        public void Set(RewardData dat)
        {
            //各データのセット
            _resource = DataSetDef.ListCopy(dat._resource);
            _special = DataSetDef.ListCopy(dat._special);
        }
    }
}
