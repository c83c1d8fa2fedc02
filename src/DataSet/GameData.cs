/*
 * Holds saved game-progress state: difficulty, chapter, turn counters, battle round counts,
 * final-result lists and a WeekTime for weekday and time of day. Only the private fields carry
 * DataMember, so they alone are serialized. Numeric getters clamp their field into a DataSetDef
 * range and write the clamped value back, and reference getters create an empty object when the
 * field is null. The Init, Inc and Dec methods move counters through these same properties, so the
 * clamping still applies.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>
    /// 曜日（属性）と時間帯（昼夜）
    /// </summary>
    [DataContract]
    public class WeekTime
    {
        /// <summary>
        /// Both are stored raw; the getters below clamp them into DataSetDef's MIN..MAX range and
        /// write the result back.
        /// </summary>
        [DataMember] private int _week;
        [DataMember] private int _time;

        /// <summary> 曜日（DataSetDef.ENUM_WEEK） </summary>
        [IgnoreDataMember]
        public int week
        {
            get { return _week = Math.Min(DataSetDef.MAX_WEEK, Math.Max(DataSetDef.MIN_WEEK, _week)); }
            set { _week = value; }
        }

        /// <summary> 時間帯（DataSetDef.ENUM_TIME） </summary>
        [IgnoreDataMember]
        public int time
        {
            get { return _time = Math.Min(DataSetDef.MAX_TIME, Math.Max(DataSetDef.MIN_TIME, _time)); }
            set { _time = value; }
        }

        /// <summary> 昼か否か </summary>
        [IgnoreDataMember]
        public bool Day
        {
            get { return time == (int)DataSetDef.ENUM_TIME.昼; }
        }

        /// <summary>
        /// 時間を進める（昼→夜、夜→翌日の昼で曜日が進む）
        /// </summary>
        public void IncTime()
        {
            // Advances time by one until MAX_TIME; at MAX_TIME it wraps to MIN_TIME and moves week
            // forward, which itself wraps from MAX_WEEK back to MIN_WEEK, so repeated calls cycle
            // through every week/time pair in order.
            if (time < DataSetDef.MAX_TIME)
            {
                time = time + 1;
            }
            else
            {
                time = DataSetDef.MIN_TIME;
                week = week < DataSetDef.MAX_WEEK ? week + 1 : DataSetDef.MIN_WEEK;
            }
        }

        /// <summary>
        /// 曜日補正（百分率：等倍 100）：神の種族が曜日と同じ属性なら大、相反する属性（火水・風土・光闇）なら小を加える
        /// </summary>
        public int GetWeekCoef(List<int> divine)
        {
            // Starts at 100 and adds once per matching entry, so duplicate entries in divine count
            // again; divine must not be null, since foreach would throw.
            int ret = 100;
            foreach (int d in divine)
            {
                if (d < DataSetDef.MIN_WEEK) continue;
                // week ^ 1 flips the lowest bit, pairing 2k with 2k+1: with week 4 the partner is
                // 5, and with week 5 it is 4. So, taking 4 and 5 as valid weeks, divine {4, 5} on
                // week 4 gives 100 + ENH_WEEK + DEG_WEEK.
                if (d == week) ret += DataSetDef.ENH_WEEK;
                else if (d == (week ^ 1)) ret += DataSetDef.DEG_WEEK;
            }
            return ret;
        }
    }

    /// <summary>
    /// ゲーム進行データ（難易度・章・ターン・会戦情報・最終結果など）
    /// </summary>
    [DataContract]
    public class GameData
    {
        /// <summary>
        /// These initializers apply to new GameData(); DataContractSerializer does not run them
        /// when deserializing, so a save that lacks the member leaves 0, which the getter then
        /// clamps to the minimum.
        /// </summary>
        [DataMember] private int _difficulty = DataSetDef.INIT_DIFFICULTY;
        [DataMember] private int _difficulty2 = DataSetDef.INIT_DIFFICULTY2;
        [DataMember] private int _gameMode;
        [DataMember] private int _turn;
        [DataMember] private int _missions;
        [DataMember] private int _chapter;
        [DataMember] private int _route;
        [DataMember] private int _progress;
        [DataMember] private int _law;
        [DataMember] private int _chaos;
        [DataMember] private int _moved;
        [DataMember] private int _clear;
        [DataMember] private string _mission;
        [DataMember] private string _storyLog;
        [DataMember] private bool _tutorial;
        [DataMember] private bool _fix;
        [DataMember] private bool _atheist;
        [DataMember] private bool _selecter;
        [DataMember] private bool _eventBattle;
        [DataMember] private WeekTime _weekTime;
        [DataMember] private BattleDataControl _battleData;
        [DataMember] private MissionDataSet _missionData;
        [DataMember] private int _battleRound;
        [DataMember] private int _battleCount;
        [DataMember] private int _countBattle = DataSetDef.MIN_COUNTBATTLE;
        [DataMember] private List<int> _missionBattleDatas;
        [DataMember] private List<string> _finalViewList;
        [DataMember] private List<string> _finalItemList;
        [DataMember] private List<int> _finalRewardList;
        [DataMember] private List<int> _resultBattle;

        /// <summary> 難易度 </summary>
        [IgnoreDataMember]
        public int difficulty
        {
            // The setter accepts any value, and the first read pulls it back inside
            // [MIN_DIFFICULTY, MAX_DIFFICULTY] and saves that; every numeric property below
            // follows the same pattern with its own bounds.
            get { return _difficulty = Math.Min(DataSetDef.MAX_DIFFICULTY, Math.Max(DataSetDef.MIN_DIFFICULTY, _difficulty)); }
            set { _difficulty = value; }
        }
        /// <summary> 難易度Ⅱ（バーサク） </summary>
        [IgnoreDataMember]
        public int difficulty2
        {
            get { return _difficulty2 = Math.Min(DataSetDef.MAX_DIFFICULTY2, Math.Max(DataSetDef.MIN_DIFFICULTY2, _difficulty2)); }
            set { _difficulty2 = value; }
        }
        /// <summary> ゲームモード </summary>
        [IgnoreDataMember]
        public int gameMode
        {
            get { return _gameMode = Math.Min(DataSetDef.MAX_GAMEMODE, Math.Max(DataSetDef.MIN_GAMEMODE, _gameMode)); }
            set { _gameMode = value; }
        }
        /// <summary> ターン数の総合 </summary>
        [IgnoreDataMember]
        public int turn
        {
            get { return _turn = Math.Min(DataSetDef.MAX_TURN, Math.Max(DataSetDef.MIN_TURN, _turn)); }
            set { _turn = value; }
        }
        /// <summary> ミッション内のターン数 </summary>
        [IgnoreDataMember]
        public int missions
        {
            get { return _missions = Math.Min(DataSetDef.MAX_MISSIONS, Math.Max(DataSetDef.MIN_MISSIONS, _missions)); }
            set { _missions = value; }
        }
        /// <summary> 章 </summary>
        [IgnoreDataMember]
        public int chapter
        {
            get { return _chapter = Math.Min(DataSetDef.MAX_CHAPTER, Math.Max(DataSetDef.MIN_CHAPTER, _chapter)); }
            set { _chapter = value; }
        }
        /// <summary> ルート </summary>
        [IgnoreDataMember]
        public int route
        {
            get { return _route = Math.Min(DataSetDef.MAX_ROUTE, Math.Max(DataSetDef.MIN_ROUTE, _route)); }
            set { _route = value; }
        }
        /// <summary> エピソードの進捗 </summary>
        [IgnoreDataMember]
        public int progress
        {
            get { return _progress = Math.Min(DataSetDef.MAX_ADVANCE, Math.Max(DataSetDef.MIN_ADVANCE, _progress)); }
            set { _progress = value; }
        }
        /// <summary> ロウ値 </summary>
        [IgnoreDataMember]
        public int law
        {
            get { return _law = Math.Min(DataSetDef.MAX_LAW, Math.Max(DataSetDef.MIN_LAW, _law)); }
            set { _law = value; }
        }
        /// <summary> カオス値 </summary>
        [IgnoreDataMember]
        public int chaos
        {
            get { return _chaos = Math.Min(DataSetDef.MAX_CHAOS, Math.Max(DataSetDef.MIN_CHAOS, _chaos)); }
            set { _chaos = value; }
        }
        /// <summary> 移動数 </summary>
        [IgnoreDataMember]
        public int moved
        {
            get { return _moved = Math.Min(DataSetDef.MAX_MOVED, Math.Max(DataSetDef.MIN_MOVED, _moved)); }
            set { _moved = value; }
        }
        /// <summary> ステージ攻略数 </summary>
        [IgnoreDataMember]
        public int clear
        {
            get { return _clear = Math.Min(DataSetDef.MAX_CLEAR, Math.Max(DataSetDef.MIN_CLEAR, _clear)); }
            set { _clear = value; }
        }
        /// <summary> 実行中のミッション（ノード名） </summary>
        [IgnoreDataMember]
        public string mission
        {
            // A null field is replaced by DataSetDef.NULL and stored, so this getter never returns
            // null; storyLog does the same.
            get { return _mission ?? (_mission = DataSetDef.NULL); }
            set { _mission = value; }
        }
        /// <summary> ストーリーログ </summary>
        [IgnoreDataMember]
        public string storyLog
        {
            get { return _storyLog ?? (_storyLog = DataSetDef.NULL); }
            set { _storyLog = value; }
        }
        /// <summary>
        /// These three flags have no clamp or default, so a member missing from deserialized data
        /// stays false.
        /// </summary>
        [IgnoreDataMember] public bool tutorial { get { return _tutorial; } set { _tutorial = value; } }
        [IgnoreDataMember] public bool fix { get { return _fix; } set { _fix = value; } }
        [IgnoreDataMember] public bool atheist { get { return _atheist; } set { _atheist = value; } }
        /// <summary> 戦闘をバトルセレクタから起動したか </summary>
        [IgnoreDataMember] public bool selecter { get { return _selecter; } set { _selecter = value; } }
        /// <summary> イベント戦闘か </summary>
        [IgnoreDataMember] public bool eventBattle { get { return _eventBattle; } set { _eventBattle = value; } }

        /// <summary> 曜日と時間帯 </summary>
        [IgnoreDataMember]
        public WeekTime weekTime
        {
            // Created on first read when null, so Day, GetWeekS, GetTimeS and GetTime can
            // dereference it without checks.
            get { return _weekTime ?? (_weekTime = new WeekTime()); }
            set { _weekTime = value; }
        }
        [IgnoreDataMember] public bool Day { get { return weekTime.Day; } }
        /// <summary>
        /// Indexes the display table with the clamped week; GetTimeS does the same with the clamped
        /// time.
        /// </summary>
        [IgnoreDataMember] public string GetWeekS { get { return DataSetDef.STR_WEEK[weekTime.week]; } }
        [IgnoreDataMember] public string GetTimeS { get { return DataSetDef.STR_TIME[weekTime.time]; } }
        /// <summary> { 曜日, 時間帯 } </summary>
        [IgnoreDataMember] public double[] GetTime { get { return new double[] { weekTime.week, weekTime.time }; } }

        /// <summary> 会戦データ </summary>
        [IgnoreDataMember]
        public BattleDataControl battleData
        {
            get { return _battleData ?? (_battleData = new BattleDataControl()); }
            set { _battleData = value; }
        }
        /// <summary> 実行中のミッション </summary>
        [IgnoreDataMember]
        public MissionDataSet missionData
        {
            // Unlike battleData, no object is created on read, so this returns null until
            // something assigns it.
            get { return _missionData; }
            set { _missionData = value; }
        }

        /// <summary>
        /// 一回の戦闘のラウンド数（設定すると残りラウンド数 battleCount も満たす）
        /// </summary>
        [IgnoreDataMember]
        public int battleRound
        {
            get { return _battleRound = Math.Min(DataSetDef.MAX_BATTLEROUND, Math.Max(DataSetDef.MIN_BATTLEROUND, _battleRound)); }
            // Setting the round count also resets the remaining count to the same raw value:
            // battleRound = 3 makes battleCount read 3 (if 3 lies in range), and after that
            // DecBattleCount lowers only battleCount.
            set { _battleRound = value; _battleCount = value; }
        }
        /// <summary> 残りラウンド数 </summary>
        [IgnoreDataMember]
        public int battleCount
        {
            // Shares battleRound's bounds, so the remaining count never reads above the largest
            // allowed round count.
            get { return _battleCount = Math.Min(DataSetDef.MAX_BATTLEROUND, Math.Max(DataSetDef.MIN_BATTLEROUND, _battleCount)); }
            set { _battleCount = value; }
        }
        /// <summary> ターン内の戦闘回数（連戦値） </summary>
        [IgnoreDataMember]
        public int countBattle
        {
            get { return _countBattle = Math.Min(DataSetDef.MAX_COUNTBATTLE, Math.Max(DataSetDef.MIN_COUNTBATTLE, _countBattle)); }
            set { _countBattle = value; }
        }

        /// <summary> ミッション中の戦績 { クラッシュ回数, 勝利数, 敗北数, ターン数 } </summary>
        [IgnoreDataMember]
        public List<int> missionBattleDatas
        {
            // Every read passes the stored list through DataSetDef.SetList with
            // GAMEDATA_MISSIONBATTLEDATAS and fill value 0 and keeps what it returns; the list
            // handed out is the stored one, so callers' edits change this object.
            get { return _missionBattleDatas = DataSetDef.SetList(_missionBattleDatas, DataSetDef.GAMEDATA_MISSIONBATTLEDATAS, 0); }
            set { _missionBattleDatas = value; }
        }
        /// <summary> 最終結果の戦闘表示タグ </summary>
        [IgnoreDataMember]
        public List<string> finalViewList
        {
            // Returned by reference, so adding to it records directly into this object until
            // InitFinalResultData replaces it.
            get { return _finalViewList ?? (_finalViewList = new List<string>()); }
            set { _finalViewList = value; }
        }
        /// <summary> 最終結果のアイテム表示タグ </summary>
        [IgnoreDataMember]
        public List<string> finalItemList
        {
            get { return _finalItemList ?? (_finalItemList = new List<string>()); }
            set { _finalItemList = value; }
        }
        /// <summary> 最終結果の報酬（DataSetDef.ENUM_FINALREWARDLIST） </summary>
        [IgnoreDataMember]
        public List<int> finalRewardList
        {
            get
            {
                // Normalizes the list through SetList and then clamps every element in place into
                // [MIN_FINALREWARDLIST, MAX_FINALREWARDLIST], so values written through the
                // returned list are corrected the next time the property is read.
                _finalRewardList = DataSetDef.SetList(_finalRewardList, DataSetDef.GAMEDATA_FINALREWARDLIST, 0);
                for (int i = 0; i < _finalRewardList.Count; i++)
                { _finalRewardList[i] = Math.Min(DataSetDef.MAX_FINALREWARDLIST, Math.Max(DataSetDef.MIN_FINALREWARDLIST, _finalRewardList[i])); }
                return _finalRewardList;
            }
            set { _finalRewardList = value; }
        }
        /// <summary> 戦闘結果の記録 </summary>
        [IgnoreDataMember]
        public List<int> resultBattle
        {
            get { return _resultBattle ?? (_resultBattle = new List<int>()); }
            set { _resultBattle = value; }
        }

        public void InitMissionBattleDatas()
        {
            // Replaces the stored list with a fresh one instead of clearing it, so a list
            // reference taken earlier no longer tracks this object.
            _missionBattleDatas = DataSetDef.SetInitialize(DataSetDef.GAMEDATA_MISSIONBATTLEDATAS, 0);
        }

        public void InitFinalResultData()
        {
            // Replaces all three final-result lists; rewards start at MIN_FINALREWARDLIST rather
            // than 0.
            _finalViewList = new List<string>();
            _finalItemList = new List<string>();
            _finalRewardList = DataSetDef.SetInitialize(DataSetDef.GAMEDATA_FINALREWARDLIST, DataSetDef.MIN_FINALREWARDLIST);
        }

        public void InitCountBattle()
        {
            countBattle = DataSetDef.MIN_COUNTBATTLE;
        }

        public void IncCountBattle()
        {
            // Reads through the clamping getter and stores one more; the next read caps it at
            // MAX_COUNTBATTLE, so repeated calls stop rising there.
            countBattle = countBattle + 1;
        }

        public void DecBattleCount()
        {
            // Reads the clamped count and stores one less; the field can sit one below
            // MIN_BATTLEROUND until the next read clamps it back.
            battleCount = battleCount - 1;
        }

        public void IncTurn()
        {
            // Works like IncCountBattle but is capped at MAX_TURN.
            turn = turn + 1;
        }
    }
}
