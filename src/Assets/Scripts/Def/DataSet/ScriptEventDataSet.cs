/*
 * Defines a table row for scripted scene events and its loader type. LDScriptEventDataSet declares
 * nothing itself and passes itself and the row type as type arguments to LDDataSetBase.
 * ScriptEventDataSet holds public fields for index, id, type and side, and for name, image, voice
 * and text, with LocalizeData counterparts for name and text.
 */
namespace DataSet
{
    //シーン放映ID情報テーブル
    // CSVからScriptEventDataSetインスタンスを生成する
    public class LDScriptEventDataSet : LDDataSetBase<LDScriptEventDataSet, ScriptEventDataSet>
    {
    }

    //CSV取得用シーンテーブルデータクラス
    [System.Serializable]   //シリアライズ対応
    [System.Runtime.Serialization.DataContract]
    public class ScriptEventDataSet : DataSetBase
    {
        [System.Runtime.Serialization.DataMember()] public int index;   //ID
        [System.Runtime.Serialization.DataMember()] public int id;  //識別ID
        [System.Runtime.Serialization.DataMember()] public int type;    //タイプ
        [System.Runtime.Serialization.DataMember()] public int side;    //サイド
        [System.Runtime.Serialization.DataMember()] public string name; //名前
        [System.Runtime.Serialization.DataMember()] public LocalizeData localizeName;   //ローカライズ 名前
        [System.Runtime.Serialization.DataMember()] public string image;    //画像
        [System.Runtime.Serialization.DataMember()] public string voice;    //ボイス
        [System.Runtime.Serialization.DataMember()] public string text; //テキスト
        [System.Runtime.Serialization.DataMember()] public LocalizeData localizeText;   //ローカライズ 本文

        public ScriptEventDataSet()
        {
            // Every string starts as DataSetDef.NULL and each LocalizeData as a new instance, so
            // neither LocalizeData field of a default row is null.
            index = DataSetDef.NONINDEX;
            id = DataSetDef.NONINDEX;
            type = DataSetDef.MIN_SCRIPTEVENTDATASET_TYPE;
            side = DataSetDef.MIN_SCRIPTEVENTDATASET_SIDE;
            name = DataSetDef.NULL;
            localizeName = new LocalizeData();
            image = DataSetDef.NULL;
            voice = DataSetDef.NULL;
            text = DataSetDef.NULL;
            localizeText = new LocalizeData();
        }

		public ScriptEventDataSet(ScriptEventDataSet dat){Set(dat);}

        //セットアップ
        public void Set(ScriptEventDataSet dat)
        {
            // Scalars and strings are assigned directly, while each LocalizeData is rebuilt with
            // its copy constructor, so this row does not share those two objects with dat.
            this.index = dat.index; //ID
            this.id = dat.id;   //識別ID
            this.type = dat.type;   //タイプ
            this.side = dat.side;   //サイド
            this.name = dat.name;   //名前
            this.localizeName = new LocalizeData(dat.localizeName); //ローカライズ 名前
            this.image = dat.image; //画像
            this.voice = dat.voice; //ボイス
            this.text = dat.text;   //テキスト
            this.localizeText = new LocalizeData(dat.localizeText); //ローカライズ 本文
        }
    }
}
