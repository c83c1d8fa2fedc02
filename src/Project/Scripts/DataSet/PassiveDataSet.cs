/*
 * Declares the passive-skill table row (PassiveDataSet) and the loader type that reads it. Set
 * copies plain fields by assignment and builds new LocalizeData copies for the localized name and
 * comment, so a copy shares no localization object with its source.
 */
using UnityEngine;
using System.Runtime.Serialization;

/* PassiveDataSet.cs
 * CSVデータの取得（宣言）を行う
 */

namespace DataSet
{
    public class LDPassiveDataSet : LDDataSetBase<LDPassiveDataSet, PassiveDataSet>
    {
        public LDPassiveDataSet()
        {
        }
    }
    [DataContract]
    public class PassiveDataSet : DataSetBase
    {
        [DataMember]
        public int index;
        [DataMember]
        public string id;
        [DataMember]
        public string name;
        [DataMember]
        public LocalizeData localizeName;
        [DataMember]
        public int type;
        [DataMember]
        public string comment;
        [DataMember]
        public LocalizeData localizeComm;
        /// <summary>
        /// Defaults: NONINDEX index, DataSetDef.NULL text fields and new LocalizeData objects. Type
        /// starts at the DataSetDef minimum; the note lists 0 none, 1 trigger kind, 2 effect kind.
        /// </summary>
        public PassiveDataSet()
        {
            index = DataSetDef.NONINDEX;                        //!< インデックス
            id = DataSetDef.NULL;                   //ID
            name = DataSetDef.NULL; //名前
            localizeName = new LocalizeData();
            type = DataSetDef.MIN_PASSIVEDATASET_TYPE;                           //!< 種類  0では無い、1発動系、2効果系
            comment = DataSetDef.NULL;                //説明
            localizeComm = new LocalizeData();
        }
        public PassiveDataSet(PassiveDataSet dat)
        {
            Set(dat);
        }
        //コピー
        public void Set(PassiveDataSet dat)
        {
            index = dat.index;                      //!< インデックス
            id = dat.id;
            name = dat.name; //名前
            localizeName = new LocalizeData(dat.localizeName);
            type = dat.type;                        //!< 種類  0では無い、1発動系、2効果系
            comment = dat.comment;              //説明
            localizeComm = new LocalizeData(dat.localizeComm);
        }
    }
}
