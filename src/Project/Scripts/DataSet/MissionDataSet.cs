/*
 * Defines the mission table row (MissionDataSet), its loader and CSV hooks, and MissionInfo, which
 * holds one player's record for one mission. The pre-decoder hook splits each raw row and joins it
 * again. It also builds an error line for rows whose first field is empty or has no "#". The
 * post-decoder hook casts the decoded object to MissionDataSet. MissionInfo serializes its private
 * backing fields, and its property getters clamp values into DataSetDef ranges, writing the
 * clamped value back. Set copies through those getters, so a copy always gets values that are
 * already in range.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Diagnostics;
using System.Linq;
using System;
using System.Runtime.Serialization;
using Debug = UnityEngine.Debug;

/* MissionDataSet.cs
 * CSVデータの取得（宣言）を行う
 */

namespace DataSet
{
    #region DataSet
    /// <summary>
    /// Loader for mission rows, tied to MissionDataSet through the generic base.
    /// </summary>
    public class LDMissionDataSet : LDDataSetBase<LDMissionDataSet, MissionDataSet>
    {
        public LDMissionDataSet()
        {
        }
    }

    [DataContract]
    public class MissionDataSet : DataSetBase
    {
        [DataMember]
        public string uid;              //!< 特定識別
        [DataMember]
        public string ident;            //!< 識別
        [DataMember]
        public string name;             //!< 名前
        /// <summary>
        /// Only the private backing field is a DataMember; the property is ignored so the value is
        /// serialized once, under the field's name. The same pattern is used for every localize*
        /// property below.
        /// </summary>
        [IgnoreDataMember]
        public LocalizeData localizeName { get { return _localizeName; } set { _localizeName = value; } }         //!< 名前
        [DataMember]
        private LocalizeData _localizeName;
        [DataMember]
        public int chapter;             //!< 章
        [DataMember]
        public string title;            //!< 名前
        [DataMember]
        public int type;                //!< 種類  0通常、1プレイヤ、2クリア
        [DataMember]
        public int category;			//!< タイプ
        [DataMember]
        public int difficulty;			//!< 難易度
        [DataMember]
        public string display;			//!< 表示
        /// <summary>
        /// Initialized from a count of 3, unlike mapdatas, which starts empty.
        /// </summary>
        [DataMember]
        public List<string> mapdata;	//!< マップデータ
        [DataMember]
        public int mapdatasIndex;		//!< マップデータズ設置数（extra含む）
        [DataMember]
        public List<string> mapdatas;	//!< マップデータズ
        [DataMember]
        public int evbattlesIndex;		//!< イベントバトルズ設置数（extra含む）
        [DataMember]
        public List<string> evbattles;	//!< イベントバトルズ
        [DataMember]
        public string connect;			//!< 接続設定
        [DataMember]
        public string comments;			//!< コメント
        [IgnoreDataMember]
        public LocalizeData localizeComm { get { return _localizeComm; } set { _localizeComm = value; } }			//!< コメント
        [DataMember]
        private LocalizeData _localizeComm;
        /// <summary>
        /// Per the field note: 0 allows a sortie from the player, 1 forbids it, 2 blocks event
        /// start.
        /// </summary>
        [DataMember]
        public int limit;					//!< リミット（0==プレイヤから出撃可能、1==プレイヤから出撃不可、2==イベント起動不可）
        [DataMember]
        public string advanceLimit;			//!< リミット2（クリア回数）
        /// <summary>
        /// Per the field note: an all-enemy setup uses entries up to 3, an allied one entries 1 to
        /// 7. Initialized from DataSetDef.MISSIONDATASET_CHARACTER entries of NONINDEX.
        /// </summary>
        [DataMember]
        public List<int> character;			//!< キャラクター(全て敵の場合3番まで、味方の場合1番から7番)
        [DataMember]
        public int moved;					//!< プレイヤー撤退ターン
        [DataMember]
        public int costTurn;				//!< ターン毎コスト
        [DataMember]
        public string image;				//!< 使用イメージ
        [DataMember]
        public int provision;				//!< 最大補給値
        [DataMember]
        public int goal;					//!< ゴール判定ターン
        [DataMember]
        public int attacks;					//!< 敵の攻撃回数
        [DataMember]
        public int battleReward;			//!< 戦闘報酬
        [DataMember]
        public RewardData reward;			//!< 報酬
        [DataMember]
        public int conditions;				//!< 勝利条件
        [DataMember]
        public string winConditions;		//!< 勝利条件
        [IgnoreDataMember]
        public LocalizeData localizeWin { get { return _localizeWin; } set { _localizeWin = value; } }		//!< 勝利条件
        [DataMember]
        private LocalizeData _localizeWin;
        [DataMember]
        public string loseConditions;		//!< 敗北条件
        [IgnoreDataMember]
        public LocalizeData localizeLose { get { return _localizeLose; } set { _localizeLose = value; } }		//!< 敗北条件
        [DataMember]
        private LocalizeData _localizeLose;
        [DataMember]
        public string spConditions;			//!< 特殊条件
        [IgnoreDataMember]
        public LocalizeData localizeSpp { get { return _localizeSpp; } set { _localizeSpp = value; } }			//!< 特殊条件
        [DataMember]
        private LocalizeData _localizeSpp;
        [DataMember]
        public string challenge;            //!< 挑戦条件
        [DataMember]
        public string preScenario;
        [DataMember]
        public string openScenario;
        [DataMember]
        public string missionFace;			//!< ミッションフェイス
        [DataMember]
        public string situation;			//!< ミッションシチュエーション
        [IgnoreDataMember]
        public LocalizeData localizeSituation { get { return _localizeSituation; } set { _localizeSituation = value; } }	//!< ミッションシチュエーション
        [DataMember]
        private LocalizeData _localizeSituation;
        /// <summary>
        /// Every string starts as DataSetDef.NULL, every LocalizeData and the RewardData start as
        /// new instances, and numeric fields take the DataSetDef minimums. A default row therefore
        /// has no null reference members.
        /// </summary>
        public MissionDataSet()
        {
            uid = DataSetDef.NULL;                  //!< ミッション特定識別
            ident = DataSetDef.NULL;                //!< ミッション識別子
            name = DataSetDef.NULL; //!< ミッション名
            localizeName = new LocalizeData();
            chapter = DataSetDef.MIN_MISSIONDATASET_CHAPTER;                                   //!< 章
            title = DataSetDef.NULL;                //!< 名前
            type = DataSetDef.MIN_MISSIONDATASET_TYPE;                       //!< 種類  0通常、1プレイヤ、2クリア
            category = DataSetDef.MIN_MISSIONDATASET_CATEGORY;								//!< タイプ
            difficulty = DataSetDef.MIN_MISSIONDATASET_DIFF;								//!< 難易度
            display = DataSetDef.NULL;				//!< 表示
            mapdata = DataSetDef.SetInitialize(3, DataSetDef.NULL);	//!< マップIDstring配列
            mapdatasIndex = DataSetDef.MININDEX;									//!< マップデータズ設置数（extra含む）
            mapdatas = new List<string>();	//!< マップIDstring配列
            evbattlesIndex = DataSetDef.MININDEX;									//!< イベントバトルズ設置数（extra含む）
            evbattles = new List<string>();	//!< イベントバトルズ
            connect = DataSetDef.NULL;				//!< 接続設定
            comments = DataSetDef.NULL;			//!< コメント
            localizeComm = new LocalizeData();
            limit = DataSetDef.MIN_MISSIONDATASET_LIMIT;									//!< リミット
            advanceLimit = DataSetDef.NULL;			//!< リミット2（クリア回数）
            character = DataSetDef.SetInitialize(DataSetDef.MISSIONDATASET_CHARACTER, DataSetDef.NONINDEX);	//!< キャラクター
            moved = DataSetDef.MIN_MISSIONDATASET_MOVED;								//!< プレイヤー撤退ターン
            costTurn = DataSetDef.MIN_MISSIONDATASET_COSTTURN;									//!< ターン毎コスト
            image = DataSetDef.NULL;					//!< 使用イメージ
            provision = DataSetDef.MIN_MISSIONDATASET_PROVISION;								//!< 最大補給値
            goal = DataSetDef.MIN_MISSIONDATASET_PROVISION;									//!< ゴール判定ターン
            attacks = DataSetDef.MIN_MISSIONDATASET_ATTACKS;						//!< 敵の攻撃回数
            battleReward = DataSetDef.NONINDEX;						//!< 戦闘報酬
            reward = new RewardData();
            conditions = 0;
            winConditions = DataSetDef.NULL;			//!< 勝利条件
            localizeWin = new LocalizeData();
            loseConditions = DataSetDef.NULL;			//!< 敗北条件
            localizeLose = new LocalizeData();
            spConditions = DataSetDef.NULL;			//!< 特殊条件
            localizeSpp = new LocalizeData();
            challenge = DataSetDef.NULL;
            preScenario = DataSetDef.NULL;
            openScenario = DataSetDef.NULL;
            missionFace = DataSetDef.NULL;
            situation = DataSetDef.NULL;             //!< シチュエーション
            localizeSituation = new LocalizeData();
        }
        public MissionDataSet(MissionDataSet dat)
        {
            Set(dat);
        }
        /// <summary>
        /// Lists go through DataSetDef.ListCopy, and LocalizeData and RewardData through their copy
        /// constructors, instead of assigning the source references. Value fields and strings are
        /// assigned directly.
        /// </summary>
        public void Set(MissionDataSet dat)
        {
            uid = dat.uid;                          //!< ミッション特定識別
            ident = dat.ident;                      //!< ミッション識別子
            name = dat.name; //!< ミッション名
            localizeName = new LocalizeData(dat.localizeName);
            chapter = dat.chapter;                  //!< 章
            title = dat.title;                      //!< 名前
            type = dat.type;                        //!< 種類  0通常、1プレイヤ、2クリア
            category = dat.category;				//!< タイプ
            difficulty = dat.difficulty;			//!< 難易度
            display = dat.display;				//!< 表示
            mapdata = DataSetDef.ListCopy(dat.mapdata);    //!< マップIDstring配列
            mapdatasIndex = dat.mapdatasIndex;		//!< マップデータズ設置数（extra含む）
            mapdatas = DataSetDef.ListCopy(dat.mapdatas);	//!< マップIDstring配列
            evbattlesIndex = dat.evbattlesIndex;		//!< イベントバトルズ設置数（extra含む）
            evbattles = DataSetDef.ListCopy(dat.evbattles);	//!< イベントバトルズ
            connect = dat.connect;					//!< 接続設定
            comments = dat.comments;				//!< コメント
            localizeComm = new LocalizeData(dat.localizeComm);
            limit = dat.limit;						//!< リミット
            advanceLimit = dat.advanceLimit;		//!< リミット2（クリア回数）
            character = DataSetDef.ListCopy(dat.character);		//!< キャラクター
            moved = dat.moved;						//!< プレイヤー撤退ターン
            costTurn = dat.costTurn;				//!< ターン毎コスト
            image = dat.image;						//!< 使用イメージ
            provision = dat.provision;				//!< 最大補給値
            goal = dat.goal;						//!< ゴール判定ターン
            attacks = dat.attacks;                  //!< 敵の攻撃回数
            battleReward = dat.battleReward;        //!< 戦闘報酬
            reward = new RewardData(dat.reward);
            conditions = dat.conditions;
            winConditions = dat.winConditions;
            localizeWin = new LocalizeData(dat.localizeWin);
            loseConditions = dat.loseConditions;
            localizeLose = new LocalizeData(dat.localizeLose);
            spConditions = dat.spConditions;
            localizeSpp = new LocalizeData(dat.localizeSpp);
            challenge = dat.challenge;
            preScenario = dat.preScenario;
            openScenario = dat.openScenario;
            missionFace = dat.missionFace;
            situation = dat.situation;               //!< シチュエーション
            localizeSituation = new LocalizeData(dat.localizeSituation);
        }
    }
    #endregion

    /// <summary> ミッションプリプロセス /// </summary>
    [CsvPreDecoderEventAttribute("LDMissionDataSet")]
    public class MissionDataSetPreProcess : CsvPrePostProcessBass
    {
        /// <summary>
        /// Column positions used only for the error text: id, ident and name.
        /// </summary>
        const int CONST_ID = 1;
        const int CONST_IDENT = 2;
        const int CONST_NAME = 3;
        string errStr = "<color=red>エラー　_id = {0}    _ident = {1}    _name = {2}</color>";

        /// <summary>
        /// Same flow as the medal pre-process. A null, empty or non-string input comes back as is;
        /// otherwise the split fields are joined again with the same separator, which reproduces
        /// the row text.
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

                if (string.IsNullOrEmpty(val[0]) || val[0].IndexOf("#") == -1)
                {
                    // ElementAtOrDefault yields null for a column past the end of a short row, so
                    // formatting the message does not index out of range.
                    errList.Add(string.Format(errStr, val.ElementAtOrDefault(CONST_ID), val.ElementAtOrDefault(CONST_IDENT), val.ElementAtOrDefault(CONST_NAME)));
                }
                if (errList.Count > 1)
                {
                    foreach (string s in errList)
                    {
                        Debug.Log(s);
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

    [CsvPostDecoderEventAttribute("LDMissionDataSet")]
    public class MissionDataSetProcess : CsvPrePostProcessBass
    {
        public override object OnProcess(object obj, char spliter)
        {
            // Gives null when the decoded object is not a MissionDataSet.
            MissionDataSet ret = obj as MissionDataSet;

            return ret;
        }
    }

    #region MissionInfoDataSet

    /// <summary>
    /// Per-mission player record; only the private underscore fields are serialized.
    /// </summary>
    [DataContract]
    public class MissionInfo : DataSetBase
    {
        [DataMember]
        private int _index;
        [DataMember]
        private string _name;
        [DataMember]
        private int _difficulty;
        [DataMember]
        private int _difficulty2;
        [DataMember]
        private int _clash;
        [DataMember]
        private int _wins;
        [DataMember]
        private int _lose;
        [DataMember]
        private string _rank;
        [DataMember]
        private float _rate;
        [DataMember]
        private int _log;


        [IgnoreDataMember]
        public int index
        {
            // Reading clamps _index to NONINDEX..MAXINDEX and stores the result, so a getter call
            // can change the stored value. The setter does no checking. The clash, wins, lose,
            // difficulty, difficulty2 and rate getters follow the same read-clamp-store pattern
            // with their own MIN/MAX pairs.
            get { return _index = Math.Min(DataSetDef.MAXINDEX, Math.Max(DataSetDef.NONINDEX, _index)); }
            set { _index = value; }
        }
        [IgnoreDataMember]
        public string name
        {
            // A null name is replaced by DataSetDef.NULL on first read and stays replaced.
            get { return _name = _name ?? DataSetDef.NULL;}
            set { _name = value; }
        }

        [IgnoreDataMember]
        public int difficulty
        {
            get { return _difficulty = Math.Min(DataSetDef.MAX_DIFFICULTY, Math.Max(DataSetDef.MIN_DIFFICULTY, _difficulty)); }
            set { _difficulty = value; }
        }

        [IgnoreDataMember]
        public int difficulty2
        {
            get { return _difficulty2 = Math.Min(DataSetDef.MAX_DIFFICULTY2, Math.Max(DataSetDef.MIN_DIFFICULTY2, _difficulty2)); }
            set { _difficulty2 = value; }
        }


        [IgnoreDataMember]
        public int clash
        {
            get { return _clash = Math.Min(DataSetDef.MAX_MISSIONINFO_CLASH, Math.Max(DataSetDef.MIN_MISSIONINFO_CLASH, _clash)); }
            set { _clash = value; }
        }
        [IgnoreDataMember]
        public int wins
        {
            get { return _wins = Math.Min(DataSetDef.MAX_MISSIONINFO_WINS, Math.Max(DataSetDef.MIN_MISSIONINFO_WINS, _wins)); }
            set { _wins = value; }
        }
        [IgnoreDataMember]
        public int lose
        {
            get { return _lose = Math.Min(DataSetDef.MAX_MISSIONINFO_LOSE, Math.Max(DataSetDef.MIN_MISSIONINFO_LOSE, _lose)); }
            set { _lose = value; }
        }
        [IgnoreDataMember]
        public string rank
        {
            // Unlike the other getters, this one does not write back into _rank; it returns
            // whatever NTCheckStr gives for _rank against STR_MISSIONINFO_SCORE.
            get { return _rank.NTCheckStr(DataSetDef.STR_MISSIONINFO_SCORE, true); }
            set { _rank = value; }
        }
        [IgnoreDataMember]
        public float rate
        {
            get { return _rate = Math.Min(DataSetDef.MAX_MISSIONINFO_RATE, Math.Max(DataSetDef.MIN_MISSIONINFO_RATE, _rate)); }
            set { _rate = value; }
        }
        [IgnoreDataMember]
        public string score
        {
            // Tests the clamped rate against LIST_MISSIONINFO_SCORE from index 7 down to 1 and
            // returns the STR_MISSIONINFO_SCORE entry of the first threshold reached. For example,
            // a rate that reaches LIST[3] but none of LIST[4..7] yields STR[3]. A rate below
            // LIST[1] falls through to STR[0].
            get {
                if (rate >= DataSetDef.LIST_MISSIONINFO_SCORE[7]) return DataSetDef.STR_MISSIONINFO_SCORE[7];
                else if (rate >= DataSetDef.LIST_MISSIONINFO_SCORE[6]) return DataSetDef.STR_MISSIONINFO_SCORE[6];
                else if (rate >= DataSetDef.LIST_MISSIONINFO_SCORE[5]) return DataSetDef.STR_MISSIONINFO_SCORE[5];
                else if (rate >= DataSetDef.LIST_MISSIONINFO_SCORE[4]) return DataSetDef.STR_MISSIONINFO_SCORE[4];
                else if (rate >= DataSetDef.LIST_MISSIONINFO_SCORE[3]) return DataSetDef.STR_MISSIONINFO_SCORE[3];
                else if (rate >= DataSetDef.LIST_MISSIONINFO_SCORE[2]) return DataSetDef.STR_MISSIONINFO_SCORE[2];
                else if (rate >= DataSetDef.LIST_MISSIONINFO_SCORE[1]) return DataSetDef.STR_MISSIONINFO_SCORE[1];
                else  return DataSetDef.STR_MISSIONINFO_SCORE[0];
           }
        }
        [IgnoreDataMember]
        public int log
        {
            // The only numeric member with no clamping.
            get { return _log; }
            set { _log = value; }
        }

        /// <summary>
        /// Writes the backing fields directly, bypassing the setters.
        /// </summary>
        public MissionInfo()
        {
            _index = DataSetDef.NONINDEX;                  //!< ミッションインデックス
            _name = DataSetDef.NULL;                //!< ミッション名
            _difficulty = DataSetDef.MIN_DIFFICULTY;                  //!< 難易度
            _difficulty2 = DataSetDef.MIN_DIFFICULTY2;                  //!< 難易度
            _clash = DataSetDef.MIN_MISSIONINFO_CLASH;          //!< 戦闘回数
            _wins = DataSetDef.MIN_MISSIONINFO_WINS;          //!< 勝利回数
            _lose = DataSetDef.MIN_MISSIONINFO_LOSE;          //!< 敗北回数
            _rank = DataSetDef.NULL;                //!< 評価
            _rate = DataSetDef.MIN_MISSIONINFO_RATE;          //!< 戦果
            _log = 0;

        }
        public MissionInfo(MissionInfo dat)
        {
            Set(dat);
        }
        /// <summary>
        /// Reads dat through its properties, so clamping and null-name replacement happen on the
        /// source before the values land in this object's fields.
        /// </summary>
        public void Set(MissionInfo dat)
        {
            _index = dat.index;                                 //!< ミッションインデックス
            _name = dat.name;                                   //!< ミッション名
            _difficulty = dat.difficulty;                       //!< 難易度
            _difficulty2 = dat.difficulty2;                       //!< 難易度
            _clash = dat.clash;                                 //!< 戦闘回数
            _wins = dat.wins;                                   //!< 勝利回数
            _lose = dat.lose;                                   //!< 敗北回数
            _rank = dat.rank;                                   //!< 評価
            _rate = dat.rate;                                   //!< 戦果
            _log = dat.log;
        }
        /// <summary>
        /// Copies both difficulty values from gameD unclamped; they are clamped only when read
        /// through the properties.
        /// </summary>
        public void SetDifficulty()
        {
            _difficulty = gameD.difficulty;
            _difficulty2 = gameD.difficulty2;
        }
    }
    #endregion
}
