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

namespace DataSet
{
    /// ////////////////////////////////////////////////////////////////////////
    /// タイトルデータ
    /// ////////////////////////////////////////////////////////////////////////
    [DataContract]
    public class TitleData : DataSetBase
    {
        [DataMember]
        private int _index;
        [DataMember]
        private string _name;

        [IgnoreDataMember]
        public int index
        {
            get
            {
                return _index = (Math.Min(DataSetDef.MAXINDEX, (Math.Max(DataSetDef.NONINDEX, _index))));
            }
            set
            {
                _index = value;
            }
        }

        [IgnoreDataMember]
        public string name
        {
            get
            {
                return _name = (_name == null ? DataSetDef.NULL : _name);
            }
            set
            {
                _name = value;
            }
        }

        public TitleData()
        {
            Init();
        }

        public TitleData(TitleData dat)
        {
            Set(dat);
        }

        public void Init()
        {
            // _indexの初期化
            _index = DataSetDef.NONINDEX;
            // _nameの初期化
            _name = DataSetDef.NULL;
        }

        public void Set(TitleData dat)
        {
            // _indexの設定
            _index = dat.index;
            // _nameの設定
            _name = dat.name;
        }
    }
}
