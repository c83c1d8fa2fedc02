/*
 * Holds one title record as public DataMember fields: index and id, medal requirements, name and
 * localization, rank and position, a list of status skills, tribe, special, divine level, an
 * attached skill, recipe and comment. No field is clamped or defaulted on access. The default
 * constructor gives every field a sentinel or minimum value. Set copies another record field by
 * field, passing the lists through DataSetDef copy helpers and building new LocalizeData and
 * SkillData from the source's.
 */
using System.Collections.Generic;

using System.Runtime.Serialization;
using UnidecodeSharpFork;

namespace DataSet
{
    /// ////////////////////////////////////////////////////////////////////////
    /// タイトルデータセット
    /// ////////////////////////////////////////////////////////////////////////
    [DataContract]
    public class TitleDataSet : DataSetBase
    {
        /// <summary>タイトルインデックス</summary>
        [DataMember]
        public int index;

        /// <summary>タイトルID</summary>
        [DataMember]
        public string id;

        /// <summary>取得メダル必要数</summary>
        [DataMember]
        public List<int> medal;

        /// <summary>タイトル名</summary>
        [DataMember]
        public string name;

        /// <summary>多言語設定</summary>
        [DataMember]
        public LocalizeData localize;

        /// <summary>タイトル所属</summary>
        [DataMember]
        public int rank;

        /// <summary>タイトルポジション</summary>
        [DataMember]
        public int pos;

        /// <summary>タイトルによる限界突破限界値</summary>
        [DataMember]
        public List<SkillData> status;

        /// <summary>タイトル所属部族</summary>
        [DataMember]
        public string tribe;

        /// <summary>表示に関しての特殊設定</summary>
        [DataMember]
        public string special;

        /// <summary>ユニット段階</summary>
        [DataMember]
        public int divine;

        /// <summary>タイトルで付与するスキル</summary>
        [DataMember]
        public SkillData attach;

        /// <summary>合成可能ユニットデータ</summary>
        [DataMember]
        public string recipe;

        /// <summary>タイトル説明文</summary>
        [DataMember]
        public string comment;

        /// <summary>
        /// Gives every field a starting value: NONINDEX and NULL sentinels for index and text, the
        /// MIN_ constants for rank, pos and divine, medal and status lists built by SetInitialize
        /// from TITLEDATASET_MEDAL and TITLEDATASET_STATUS, and new LocalizeData and SkillData
        /// objects.
        /// </summary>
        public TitleDataSet()
        {
            // index初期化
            index = DataSetDef.NONINDEX;
            // id初期化
            id = DataSetDef.NULL;
            // medal初期化
            medal = DataSetDef.SetInitialize(DataSetDef.TITLEDATASET_MEDAL, 0);
            // name初期化
            name = DataSetDef.NULL;
            // localize初期化
            localize = new LocalizeData();
            // rank初期化
            rank = DataSetDef.MIN_TITLEDATASET_RANK;
            // pos初期化
            pos = DataSetDef.MIN_TITLEDATASET_POS;
            // status初期化
            status = DataSetDef.SetInitialize<SkillData>(DataSetDef.TITLEDATASET_STATUS);
            // tribe初期化
            tribe = DataSetDef.NULL;
            // special初期化
            special = DataSetDef.NULL;
            // divine初期化
            divine = DataSetDef.MIN_DIVINE;
            // attach初期化
            attach = new SkillData();
            // recipe初期化
            recipe = DataSetDef.NULL;
            // comment
            comment = DataSetDef.NULL;
        }

        /// <summary>
        /// Skips the default initialization, because Set assigns all fourteen fields and none keeps
        /// a CLR default. A null dat throws on dat.index.
        /// </summary>
        public TitleDataSet(TitleDataSet dat)
        {
            Set(dat);
        }

        /// <summary>
        /// Value fields and strings are assigned directly, and medal and status go through ListCopy
        /// and ListClassCopy. The localize and attach fields are new objects built from dat's, so
        /// replacing this record's localize or attach later leaves dat's fields untouched.
        /// </summary>
        public void Set(TitleDataSet dat)
        {
            // index設定
            index = dat.index;
            // id設定
            id = dat.id;
            // medal設定
            medal = DataSetDef.ListCopy(dat.medal);
            // name設定
            name = dat.name;
            // localize設定
            localize = new LocalizeData(dat.localize);
            // rank設定
            rank = dat.rank;
            // pos設定
            pos = dat.pos;
            // status設定
            status = DataSetDef.ListClassCopy(dat.status);
            // tribe設定
            tribe = dat.tribe;
            // special設定
            special = dat.special;
            // divine設定
            divine = dat.divine;
            // attach設定
            attach = new SkillData(dat.attach);
            // recipe設定
            recipe = dat.recipe;
            // comment
            comment = dat.comment;
        }
    }
}
