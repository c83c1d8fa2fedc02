/*
 * Holds one unit's localized name and lines as a DataContract row. Its index and id tie it to a
 * unit. Four lists carry attack lines, the conversation script, victory comments and entry
 * comments. Each list is sized by its own DataSetDef constant, so code that reads by slot does not
 * start from an empty list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
    /// ////////////////////////////////////////////////////////////////////////
    /// ユニットの台詞の多言語データ (LDUnitLocalizationSet の行)
    /// ////////////////////////////////////////////////////////////////////////
    [DataContract]
    public class UnitLocalizationSet : DataSetBase
    {
        /// <summary>ユニットインデックス</summary>
        [DataMember]
        public int index;

        /// <summary>ユニットID</summary>
        [DataMember]
        public string id;

        /// <summary>名前</summary>
        [DataMember]
        public LocalizeData name;

        /// <summary>攻撃台詞</summary>
        [DataMember]
        public List<LocalizeData> attack;

        /// <summary>会話スクリプト</summary>
        [DataMember]
        public List<LocalizeData> script;

        /// <summary>勝利コメント</summary>
        [DataMember]
        public List<LocalizeData> winComm;

        /// <summary>入城時のコメント</summary>
        [DataMember]
        public List<LocalizeData> entryComm;

        /// <summary>
        /// index and id start at the same unset markers that GeographDataSet uses for its id and
        /// name.
        /// </summary>
        public UnitLocalizationSet()
        {
            index = DataSetDef.NONINDEX;
            id = DataSetDef.NULL;
            name = new LocalizeData();
            attack = DataSetDef.SetInitialize<LocalizeData>(DataSetDef.UNITLOCALIZATIONSET_ATTACK);
            script = DataSetDef.SetInitialize<LocalizeData>(DataSetDef.UNITLOCALIZATIONSET_SCRIPT);
            winComm = DataSetDef.SetInitialize<LocalizeData>(DataSetDef.UNITLOCALIZATIONSET_WINCOMM);
            entryComm = DataSetDef.SetInitialize<LocalizeData>(DataSetDef.UNITLOCALIZATIONSET_ENTRYCOMM);
        }
    }
}
