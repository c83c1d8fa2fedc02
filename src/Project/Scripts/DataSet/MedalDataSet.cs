/*
 * Declares the medal table row (MedalDataSet), its loader type, and two hooks registered under the
 * "LDMedalDataSet" key. The pre-decoder hook receives each raw CSV row as a string and returns it
 * as text. The post-decoder hook receives the decoded row object and returns it as a MedalDataSet.
 * Set gives each copy its own LocalizeData objects, so a copy can change its localized name or
 * comment without touching the source row.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.Serialization;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

/* MedalDataSet.cs
 * CSVデータの取得（宣言）を行う
 */

namespace DataSet
{
    /// <summary>
    /// Loader for medal rows; the generic base receives both the loader type and the row type
    /// MedalDataSet.
    /// </summary>
    public class LDMedalDataSet : LDDataSetBase<LDMedalDataSet, MedalDataSet>
    {
        public LDMedalDataSet()
        {
        }
    }
    [DataContract]
    public class MedalDataSet : DataSetBase
    {
        [DataMember]
        public int index;
        [DataMember]
        public string symbol;
        [DataMember]
        public string name;
        [DataMember]
        public LocalizeData localizeName;
        [DataMember]
        public string image;
        [DataMember]
        public string comment;
        [DataMember]
        public LocalizeData localizeComm;
        [DataMember]
        public int price;
        [DataMember]
        public int rank;
        [DataMember]
        public int limit;



        /// <summary>
        /// Starts every text field at DataSetDef.NULL and index at NONINDEX, so an unfilled row can
        /// be told apart from one that was read in.
        /// </summary>
        public MedalDataSet()
        {

            index = DataSetDef.NONINDEX;                        //!< インデックス
            name = DataSetDef.NULL; //名前
            localizeName = new LocalizeData();
            symbol = DataSetDef.NULL;                 //シンボル
            image = DataSetDef.NULL;                  //イメージ
            comment = DataSetDef.NULL;                //説明
            localizeComm = new LocalizeData();
            price = 0;                          //値段
            rank = 0;                           //ランク
            limit = 0;                          //限界
        }
        public MedalDataSet(MedalDataSet dat)
        {
            Set(dat);
        }
        //コピー
        public void Set(MedalDataSet dat)
        {
            index = dat.index;                      //!< インデックス
            name = dat.name; //名前
            localizeName = new LocalizeData(dat.localizeName);
            symbol = dat.symbol;                //シンボル
            image = dat.image;                  //イメージ
            comment = dat.comment;              //説明
            localizeComm = new LocalizeData(dat.localizeComm);
            price = dat.price;                  //値段
            rank = dat.rank;                    //ランク
            limit = dat.limit;                  //限界
        }
    }

    /// <summary> メダルプリプロセス /// </summary>
    [CsvPreDecoderEventAttribute("LDMedalDataSet")]
    public class MedalDataSetPreProcess : CsvPrePostProcessBass
    {
        /// <summary>
        /// Column positions within a split row, used only to build the error text.
        /// </summary>
        const int CONST_INDEX = 1;
        const int CONST_SYMBOL = 3;
        const int CONST_NAME = 4;
        string errStr = "<color=red>エラー　_index = {0}    _id = {1}    _name = {2}</color>";

        /// <summary>
        /// On a null or empty row, or an obj that is not a string, returns str unchanged (null or
        /// empty). Otherwise splits the row on spliter and joins it again with the same character,
        /// which gives back the original text.
        /// </summary>
        public override object OnProcess(object obj, char spliter)
        {
            string str = obj as string;

            List<string> val = new List<string>();
            List<string> errList = new List<string>();
            string ret = str;

            if (!string.IsNullOrEmpty(str))
            {
                val.AddRange(str.Split(spliter));

                // A row whose first field is empty or has no "#" gets an error line built from its
                // index, symbol and name columns.
                if (string.IsNullOrEmpty(val[0]) || val[0].IndexOf("#") == -1)
                {
                    errList.Add(string.Format(errStr, val[CONST_INDEX], val[CONST_SYMBOL], val[CONST_NAME]));
                }
                if (errList.Count > 1)
                {
                    foreach (string s in errList)
                    {
                        CDebug.Logx(CDEnum.DATASET, s);
                    }
                }
                else
                {
                    ret = string.Join(spliter.ToString(), val.ToArray());
                }
            }
            return ret;
        }
    }

    [CsvPostDecoderEventAttribute("LDMedalDataSet")]
    public class MedalDataSetProcess : CsvPrePostProcessBass
    {
        public override object OnProcess(object obj, char spliter)
        {
            // The as cast gives null if the decoder passes anything other than a MedalDataSet.
            MedalDataSet ret = obj as MedalDataSet;

            return ret;
        }
    }
}
