/*
 * Defines the tactics table row, its empty loader type, and two CSV hooks that the pre- and
 * post-decoder attributes register under the name LDTacticsDataSet. TacticsDataSet holds public
 * fields for identity, level, cost, power, effects, timing, presentation assets and localized
 * texts. Its constructor fills every field with a DataSetDef default, and Set copies another row,
 * rebuilding the LocalizeData objects and the list fields through DataSetDef helpers. The
 * pre-processor receives a raw CSV line as a string, and the post-processor receives a decoded
 * TacticsDataSet and returns it.
 */
using UnityEngine;
using System.Collections.Generic;
using SkillConfig;

namespace DataSet
{
    //戦技情報テーブル
    // CSVからTacticsDataSetインスタンスを生成する
    public class LDTacticsDataSet : LDDataSetBase<LDTacticsDataSet, TacticsDataSet>
    {
    }

    //CSV戦技テーブル定義クラス
    [System.Serializable]   //シリアライズ対応
    [System.Runtime.Serialization.DataContract]
    public class TacticsDataSet : DataSetBase
    {
        [System.Runtime.Serialization.DataMember()] public int index;                //ID
        [System.Runtime.Serialization.DataMember()] public string id;                //戦技ID
        [System.Runtime.Serialization.DataMember()] public string name;              //名前
        [System.Runtime.Serialization.DataMember()] public LocalizeData localizeName;//ローカライズ用名前
        [System.Runtime.Serialization.DataMember()] public int level;                //使用不可レベル
        [System.Runtime.Serialization.DataMember()] public int cost;                 //コストポイント数
        [System.Runtime.Serialization.DataMember()] public int power;                //戦技の威力
        [System.Runtime.Serialization.DataMember()] public List<Effect> effect;        //戦技の効果
        [System.Runtime.Serialization.DataMember()] public int timing;                //戦技の発動タイミング(0:Null, 1:ラウンド開始前, 2:ラウンド終了後)
        [System.Runtime.Serialization.DataMember()] public bool type;                //特殊技？(攻撃を伴わない、など)
        [System.Runtime.Serialization.DataMember()] public string image;             //演出用画像
        [System.Runtime.Serialization.DataMember()] public string voice;             //演出用音声
        [System.Runtime.Serialization.DataMember()] public string text;              //演出用テキスト
        [System.Runtime.Serialization.DataMember()] public LocalizeData localizeText;//ローカライズ用演出テキスト
        [System.Runtime.Serialization.DataMember()] public List<string> display;     //演出用情景効果音?
        [System.Runtime.Serialization.DataMember()] public List<string> sound;       //戦技使用時効果音
        [System.Runtime.Serialization.DataMember()] public string memo;              //戦技の説明文
        [System.Runtime.Serialization.DataMember()] public LocalizeData localizeMemo;//ローカライズ用戦技説明文
        [System.Runtime.Serialization.DataMember()] public string comment;           //キャラ戦技演出台詞
        [System.Runtime.Serialization.DataMember()] public LocalizeData localizeComm;//ローカライズ用のキャラ戦技演出台詞
        [System.Runtime.Serialization.DataMember()] public int icon;                 //戦技アイコンID

        [System.Runtime.Serialization.IgnoreDataMember()]
        public int USELEVEL
        {
            // Rounds cost / 100 up for positive costs. Cost 250 leaves remainder 50, giving 2 + 1
            // = 3. Cost 300 leaves remainder 0, giving exactly 3, and cost 0 gives 0. A
            // non-positive remainder falls back to plain integer division, which truncates toward
            // zero.
            get { return cost % 100 <= 0 ? cost / 100 : cost / 100 + 1; }
        }

        public TacticsDataSet()
        {
            index = DataSetDef.NONINDEX;
            id = DataSetDef.NULL;
            name = DataSetDef.NULL;
            localizeName = new LocalizeData();
            level = DataSetDef.MIN_TACTICSDATASET_LEVEL;
            cost = DataSetDef.MIN_TACTICSDATASET_COST;
            power = DataSetDef.MIN_TACTICSDATASET_POWER;
            // The effect list is built from its own size constant, while display and sound are
            // both built from TACTICSDATASET_DISPLAYSOUND with DataSetDef.NULL as the fill value.
            effect = DataSetDef.SetInitialize<Effect>(DataSetDef.TACTICSDATASET_EFFECT);
            timing = DataSetDef.MIN_TACTICSDATASET_TIMING;
            type = false;
            image = DataSetDef.NULL;
            voice = DataSetDef.NULL;
            text = DataSetDef.NULL;
            localizeText = new LocalizeData();
            display = DataSetDef.SetInitialize(DataSetDef.TACTICSDATASET_DISPLAYSOUND, DataSetDef.NULL);
            sound = DataSetDef.SetInitialize(DataSetDef.TACTICSDATASET_DISPLAYSOUND, DataSetDef.NULL);
            memo = DataSetDef.NULL;
            localizeMemo = new LocalizeData();
            comment = DataSetDef.NULL;
            localizeComm = new LocalizeData();
            icon = DataSetDef.MIN_JOB;
        }
        public TacticsDataSet(TacticsDataSet dat){Set(dat);}


        //基本性能セットアップ
        public void Set(TacticsDataSet dat)
        {
            this.index = dat.index;
            this.id = dat.id;
            this.name = dat.name;
            this.localizeName = new LocalizeData(dat.localizeName);
            this.level = dat.level;
            this.cost = dat.cost;
            this.power = dat.power;
            // effect goes through ListClassCopy, while the string lists display and sound use
            // ListCopy. Each LocalizeData field becomes a new instance built from dat's.
            this.effect = DataSetDef.ListClassCopy(dat.effect);
            this.timing = dat.timing;
            this.type = dat.type;
            this.image = dat.image;
            this.voice = dat.voice;
            this.text = dat.text;
            this.localizeText = new LocalizeData(dat.localizeText);
            this.display = DataSetDef.ListCopy(dat.display);
            this.sound = DataSetDef.ListCopy(dat.sound);
            this.memo = dat.memo;
            this.localizeMemo = new LocalizeData(dat.localizeMemo);
            this.comment = dat.comment;
            this.localizeComm = new LocalizeData(dat.localizeComm);
            this.icon = dat.icon;
        }
    }

    //使用中CSV枠割り当てテーブルCSV 前処理時インスタンス
    [CsvPreDecoderEvent("LDTacticsDataSet")]
    public class TacticsDataSetPreProcess : CsvPrePostProcessBass
    {
        //string型で1行分だけ処理をし、必要なら添え字を足す　不必要ならnullを返す
        private string errStr = "<color=red>エラー　_index = {0}    _id = {1}    _name = {2}</color>";
        /// <summary>
        /// errStr is filled from the split row's index, id and name columns, found at positions 1,
        /// 3 and 4.
        /// </summary>
        private const int CONST_INDEX = 1;
        private const int CONST_ID = 3;
        private const int CONST_NAME = 4;
        public override object OnProcess(object obj, char spliter)
        {
            // A non-string obj becomes null through the as cast, skips processing and is returned
            // as null.
            string str = obj as string;

            List<string> strList = new List<string>();
            List<string> errList = new List<string>();

            string ret = str;

            // Null or empty input skips splitting and is returned unchanged.
            if (str != null && !string.IsNullOrEmpty(str))
            {
                strList.AddRange(str.Split(spliter));

                // A row counts as an error when its first column is empty or contains no '#'.
                if (string.IsNullOrEmpty(strList[0]) || strList[0].IndexOf("#") == -1)
                {
                    errList.Add(string.Format(errStr, strList[CONST_INDEX], strList[CONST_ID], strList[CONST_NAME]));
                }

                if (errList.Count > 1)
                {
                    foreach (string err in errList)
                        Debug.Log(err);
                }
                else
                {
                    // Joining the split columns with the same separator rebuilds the line's text.
                    ret = string.Join(spliter.ToString(), strList.ToArray());
                }
            }

            return ret;
        }
    }

    //使用中CSV枠割り当てテーブルCSV 後処理時インスタンス
	[CsvPostDecoderEvent("LDTacticsDataSet")]
	public class TacticsDataSetProcess : CsvPrePostProcessBass
	{
		public override object OnProcess (object obj, char spliter)
		{
			// Receives the decoded row and returns the same instance.
			TacticsDataSet tacticsSet = obj as TacticsDataSet;

			string.IsNullOrEmpty (tacticsSet.name);

			return tacticsSet;
		}
	}
}
