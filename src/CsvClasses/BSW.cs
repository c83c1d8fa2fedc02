using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Runtime.Serialization.Formatters.Binary;
using Newtonsoft.Json;
using BrameTorDOTweenCommand;
using CLOC;
using Ionic.Zlib;
using UniRx;
using UnityEngine;

namespace DataSet
{
    public partial class BSW
    {
        /// <summary>ステータス変動(HP/MAX守備力貫通率)</summary>
        [IgnoreDataMember]
        public List<int> CalcTCS080
        {
            get
            {
                _CalcTCS080 = DataSetDef.SetList(_CalcTCS080, 2);
                _CalcTCS080[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS080, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS080, _CalcTCS080[0]));
                _CalcTCS080[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS080, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS080, _CalcTCS080[1]));
                return _CalcTCS080;
            }
            set
            {
                _CalcTCS080 = value;
            }
        }

        /// <summary>ステータス変動(上昇)</summary>
        [IgnoreDataMember]
        public List<int> CalcTCSStatusUp
        {
            get
            {
                // ステータス配列の確保
                _CalcTCSStatusUp = DataSetDef.SetList(_CalcTCSStatusUp, DataSetDef.STR_STATUS.Count * 2, 0);
                // ステータス数値チェック
                DataSetDef.CompListInt(_CalcTCSStatusUp, 2, new int[] { DataSetDef.MIN_BATTLESKILLWORK_TCS090, DataSetDef.MAX_BATTLESKILLWORK_TCS090,
                                                                      DataSetDef.MIN_BATTLESKILLWORK_TCS090, DataSetDef.MAX_BATTLESKILLWORK_TCS090 });
                return _CalcTCSStatusUp;
            }
            set
            {
                _CalcTCSStatusUp = value;
            }
        }

        /// <summary>ステータス変動(下降)</summary>
        [IgnoreDataMember]
        public List<int> CalcTCSStatusDown
        {
            get
            {
                // ステータス配列の確保
                _CalcTCSStatusDown = DataSetDef.SetList(_CalcTCSStatusDown, DataSetDef.STR_STATUS.Count * 2, 0);
                // ステータス数値チェック
                DataSetDef.CompListInt(_CalcTCSStatusDown, 2, new int[] { DataSetDef.MIN_BATTLESKILLWORK_TCS090, DataSetDef.MAX_BATTLESKILLWORK_TCS090,
                                                                         DataSetDef.MIN_BATTLESKILLWORK_TCS090, DataSetDef.MAX_BATTLESKILLWORK_TCS090 });
                return _CalcTCSStatusDown;
            }
            set
            {
                _CalcTCSStatusDown = value;
            }
        }

        /// <summary>バーストゲージ増減(増減、減少可能HP割合)</summary>
        [IgnoreDataMember]
        public List<int> CalcTCS100
        {
            get
            {
                _CalcTCS100 = DataSetDef.SetList(_CalcTCS100, 2);
                _CalcTCS100[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS100, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS100, _CalcTCS100[0]));
                _CalcTCS100[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS100, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS100, _CalcTCS100[1]));
                return _CalcTCS100;
            }
            set
            {
                _CalcTCS100 = value;
            }
        }

        /// <summary>攻撃力/必中判定(属性(弱点属性/指定属性/武器属性)倍率/判定分岐(positive=必中/negative=攻撃力))</summary>
        [IgnoreDataMember]
        public List<int> CalcTCS101
        {
            get
            {
                _CalcTCS101 = DataSetDef.SetList(_CalcTCS101, 2);
                _CalcTCS101[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS100, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS100, _CalcTCS101[0]));
                _CalcTCS101[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_TCS100, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_TCS100, _CalcTCS101[1]));
                return _CalcTCS101;
            }
            set
            {
                _CalcTCS101 = value;
            }
        }

        /// <summary>クリティカル率変更(クリティカル率増減/変更後クリティカル率)</summary>
        [IgnoreDataMember]
        public List<int> CalcH101
        {
            get
            {
                _CalcH101 = DataSetDef.SetList(_CalcH101, 2);
                _CalcH101[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H001, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H001, _CalcH101[0]));
                _CalcH101[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H001, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H001, _CalcH101[1]));
                return _CalcH101;
            }
            set
            {
                _CalcH101 = value;
            }
        }

        /// <summary>火力上昇(攻撃側火力増減(増加))</summary>
        [IgnoreDataMember]
        public List<int> CalcH103
        {
            get
            {
                _CalcH103 = DataSetDef.SetList(_CalcH103, 2);
                _CalcH103[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H003, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H003, _CalcH103[0]));
                _CalcH103[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H003, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H003, _CalcH103[1]));
                return _CalcH103;
            }
            set
            {
                _CalcH103 = value;
            }
        }

        /// <summary>火力上昇(防御側火力増減(減少))</summary>
        [IgnoreDataMember]
        public List<int> CalcH104
        {
            get
            {
                _CalcH104 = DataSetDef.SetList(_CalcH104, 2);
                _CalcH104[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H004, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H004, _CalcH104[0]));
                _CalcH104[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H004, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H004, _CalcH104[1]));
                return _CalcH104;
            }
            set
            {
                _CalcH104 = value;
            }
        }

        /// <summary>属性火力増減(属性限定効果)</summary>
        [IgnoreDataMember]
        public List<int> CalcH105
        {
            get
            {
                _CalcH105 = DataSetDef.SetList(_CalcH105, 2);
                _CalcH105[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H005, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H005, _CalcH105[0]));
                _CalcH105[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H005, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H005, _CalcH105[1]));
                return _CalcH105;
            }
            set
            {
                _CalcH105 = value;
            }
        }

        /// <summary>部族火力増減(部族限定効果)</summary>
        [IgnoreDataMember]
        public List<int> CalcH106
        {
            get
            {
                _CalcH106 = DataSetDef.SetList(_CalcH106, 2);
                _CalcH106[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H006, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H006, _CalcH106[0]));
                _CalcH106[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H006, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H006, _CalcH106[1]));
                return _CalcH106;
            }
            set
            {
                _CalcH106 = value;
            }
        }

        /// <summary>属性火力低減(属性限定効果)</summary>
        [IgnoreDataMember]
        public List<int> CalcH107
        {
            get
            {
                _CalcH107 = DataSetDef.SetList(_CalcH107, 2);
                _CalcH107[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H007, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H007, _CalcH107[0]));
                _CalcH107[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H007, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H007, _CalcH107[1]));
                return _CalcH107;
            }
            set
            {
                _CalcH107 = value;
            }
        }

        /// <summary>部族火力低減(部族限定効果)</summary>
        [IgnoreDataMember]
        public List<int> CalcH108
        {
            get
            {
                _CalcH108 = DataSetDef.SetList(_CalcH108, 2);
                _CalcH108[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H008, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H008, _CalcH108[0]));
                _CalcH108[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H008, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H008, _CalcH108[1]));
                return _CalcH108;
            }
            set
            {
                _CalcH108 = value;
            }
        }

        /// <summary>ステータス変動(増減(正/負))</summary>
        [IgnoreDataMember]
        public List<int> CalcH10Status
        {
            get
            {
                // ステータス配列の確保
                _CalcH10Status = DataSetDef.SetList(_CalcH10Status, DataSetDef.STR_STATUS.Count * 2, 0);
                // ステータス数値チェック
                DataSetDef.CompListInt(_CalcH10Status, 2, new int[] { DataSetDef.MIN_BATTLESKILLWORK_H, DataSetDef.MAX_BATTLESKILLWORK_H,
                                                                       DataSetDef.MIN_BATTLESKILLWORK_H, DataSetDef.MAX_BATTLESKILLWORK_H });
                return _CalcH10Status;
            }
            set
            {
                _CalcH10Status = value;
            }
        }

		/// <summary>（ダメージ計算用）空き</summary>
		[IgnoreDataMember]
		public List<int> CalcH114
		{
			get
			{
				return _CalcH114 = DataSetDef.SetList(_CalcH114, 2);
			}
			set
			{
				_CalcH114 = value;
			}
		}
		/// <summary>（セーブデータ用）空き</summary>
		[IgnoreDataMember]
		public List<int> CalcH114_
		{
			get
			{
				_CalcH114 = DataSetDef.SetList(_CalcH114, 2);
				return _CalcH114;
			}
			set
			{
				_CalcH114 = value;
			}
		}

		/// <summary>（ダメージ計算用）空き</summary>
		[IgnoreDataMember]
		public List<int> CalcH115
		{
			get
			{
				return _CalcH115 = DataSetDef.SetList(_CalcH115, 2);
			}
			set
			{
				_CalcH115 = value;
			}
		}
		/// <summary>（セーブデータ用）空き</summary>
		[IgnoreDataMember]
		public List<int> CalcH115_
		{
			get
			{
				_CalcH115 = DataSetDef.SetList(_CalcH115, 2);
				return _CalcH115;
			}
			set
			{
				_CalcH115 = value;
			}
		}

		public BSW()
		{

        }

        public BSW(BattleSkillWork dat)
        {

        }

        public class BTLDefData
        {
            public BTLDefData()
            {

            }
        }

        public class BTLDefDataList
        {
            public BTLDefDataList()
            {

            }
        }

        public class BTLCommand
        {
            public BTLCommand()
            {

            }
        }

        public class AttributeDamageList
        {
            public AttributeDamageList()
            {

            }
        }

        public class NegateSkill
        {
            public NegateSkill()
            {

            }
        }
    }
}
