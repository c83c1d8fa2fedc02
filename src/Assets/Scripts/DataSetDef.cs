/*
 * Holds the game's shared data definitions as statics on a partial class: enums that name
 * categories, string lists whose positions line up with those enums so that an enum value cast to
 * int indexes its label, numeric tables indexed the same way, and MIN/MAX pairs that bound stored
 * values. Static field initializers run in the order they are written. Many later fields read the
 * Count of an earlier list or the value of an earlier field, so moving a list below its reader
 * makes that reader see null during type initialization. A set of generic helpers at the end
 * builds, pads, copies, clamps and combines lists and arrays. Two wrappers return Unity random
 * integers below 100 and below 1000.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// ロイヤルブラッド用データセット
/// </summary>
public partial class DataSetDef
{
    //その他
    /// <summary>
    /// シナリオ作成用のトライアルデータ
    /// </summary>
    public static int Trial = 0;

    /// <summary>
    /// RATE100 and RATE1000 are the exclusive upper bounds that Rand100 and Rand1000 pass to
    /// Unity's random range, so those methods return 0 to 99 and 0 to 999. NONINDEX and ENDLESS are
    /// both -1, so a stored -1 cannot show which of the two meanings it carries. SetList2Val does
    /// nothing when the offset is not greater than NONINDEX.
    /// </summary>
    public static readonly int 
    RATE100 = 100,
    RATE1000 = 1000,

    NONINDEX = -1,  //非定義インデックス
    MININDEX = 0,   //定義インデックス最小値
    MAXINDEX = 99999,   //定義インデックス最大値
    ENDLESS = -1;   //無限を格納

    public static readonly string NULL = "";  //ヌルストリング


    //属性
    public enum ENUM_WEEK
    {
        /// <summary>
        /// Member order fixes the int values at 0 to 5. STR_WEEK, STR_DIVINE, the first six entries
        /// of STR_EFFECT_ATTRIBUTE and ENUM_DIVINE's 火 to 闇 all use the same characters at the same
        /// values, so an ENUM_WEEK cast to int can index any of those lists.
        /// </summary>
        火, 水, 風, 土, 光, 闇
    };
    /// <summary>
    /// readonly only fixes which List object the field refers to. Add, Remove or index assignment
    /// still change the contents for every reader. MAX_WEEK below is computed once from this list's
    /// Count during type initialization (6 - 1 = 5), so entries added at run time do not move that
    /// bound.
    /// </summary>
    public static readonly List<string> STR_WEEK = new List<string>
    {
        "火", "水", "風", "土", "光", "闇"
    };


    //昼夜
    public enum ENUM_TIME
    {
        /// <summary>
        /// 昼 is 0 and 夜 is 1, matching STR_TIME, so MIN_TIME is 0 and MAX_TIME is STR_TIME.Count -
        /// 1 = 1.
        /// </summary>
        昼, 夜
    }
    public static readonly List<string> STR_TIME = new List<string>
    {
        "昼", "夜"
    };


    /// <summary>属性</summary>
    public static readonly int
    MIN_WEEK = (int)ENUM_WEEK.火,
    MAX_WEEK = STR_WEEK.Count - 1;
    /// <summary>時間帯：昼夜</summary>
    public static readonly int
    MIN_TIME = (int)ENUM_TIME.昼,
    MAX_TIME = STR_TIME.Count - 1;

    /// <summary>属性補正値大</summary>
    public static readonly int ENH_WEEK = 25;
    /// <summary>属性補正値小</summary>
    public static readonly int DEG_WEEK = -25;



    /// 種族
    public enum ENUM_TYPE
    {
        /// <summary>
        /// Values run from 亜人 = 0 to 英雄 = 12 in declaration order, and STR_UNITDATASET_TYPE spells
        /// the same 13 names at the same positions. Inserting a member here without inserting its
        /// string at the same place shifts every later label.
        /// </summary>
        亜人,
        魔獣,
        精霊,
        妖怪,
        悪魔,
        不死,
        造魔,
        竜族,
        蟲族,

        人間,
        神族,
        混沌,

        英雄
    };
    /// <summary>
    /// Thirteen strings aligned one-to-one with ENUM_TYPE, so (int)ENUM_TYPE.人間 = 9 picks "人間".
    /// </summary>
    public static readonly List<string> STR_UNITDATASET_TYPE = new List<string>
    {
        "亜人",
        "魔獣",
        "精霊",
        "妖怪",
        "悪魔",
        "不死",
        "造魔",
        "竜族",
        "蟲族",

        "人間",
        "神族",
        "混沌",

        "英雄"
    };



    //兵種分類
    public enum ENUM_UNITDATASET_CATEGORY { 武将兵, 人間兵, 魔族兵 };
    /// <summary>
    /// Indexes 0, 1 and 2 line up with ENUM_UNITDATASET_CATEGORY. MIN_UNITDATA_CATEGORY and
    /// MAX_UNITDATA_CATEGORY are taken from that enum's first and last members, so the category
    /// range is 0 to 2.
    /// </summary>
    public static readonly List<string> STR_UNITDATASET_CATEGORY = new List<string>
    {
        "武将兵",
        "人間兵",
        "魔族兵"
    };

    //階級
    public enum ENUM_UNITDATASET_RANK { G,F,E,D,C,B,A,S,Z };
    /// <summary>
    /// Nine rank letters, from G = 0 up to Z = 8, in the same order as ENUM_UNITDATASET_RANK and
    /// sharing an index with LIST_UNITDATASET_RANK.
    /// </summary>
    public static readonly List<string> STR_UNITDATASET_RANK = new List<string>
    {
        "G","F","E","D","C","B","A","S","Z"
    };
    /// <summary>
    /// One number per rank letter, rising from 0 at G to 48 at Z; for example rank C is index 4 and
    /// reads 16. The gaps are 2, 4, 4, 6 and then 8 each, so the list cannot be replaced by a
    /// single multiplication.
    /// </summary>
    public static readonly List<int> LIST_UNITDATASET_RANK = new List<int>
    {
        0, 2, 6, 10, 16, 24, 32, 40 , 48
    };

    //スキル階位
    public static readonly List<string> STR_UNITDATASET_GROWTHLEVEL = new List<string>
    {
        "G", "F", "E", "D", "C", "B", "A", "S", "Z"
    };
    /// <summary>
    /// Pairs with STR_UNITDATASET_GROWTHLEVEL by index. G reads 80 and each later letter adds 10,
    /// ending at 160 for Z, so index i holds 80 + 10 * i.
    /// </summary>
    public static readonly List<int> LIST_UNITDATASET_GROWTHLEVEL = new List<int>
    {
       80, 90, 100, 110, 120, 130, 140, 150, 160
    };

    //ジョブ
    public enum ENUM_JOB { ブレイダー, ランサー, シューター, キャスター, ガーダー, デストロイヤー, ヒーラー }
    /// <summary>
    /// One-letter codes in ENUM_JOB order; STR_UNITDATASET_JOBNAME holds the full names at the same
    /// indexes. MAX_JOB is read from the name list and MAX_UNITDATA_JOB from this code list. Both
    /// are 7 - 1 = 6 only while the two lists stay the same length.
    /// </summary>
    public static readonly List<string> STR_UNITDATASET_JOB = new List<string>
    {
        "B","L","S","C","G","D","H"
    };

    public static readonly List<string> STR_UNITDATASET_JOBNAME = new List<string>
    {
        "ブレイダー","ランサー","シューター","キャスター","ガーダー","デストロイヤー","ヒーラー"
    };


    //Ｐａｙ値
    public enum ENUM_PAY { 無し = -1, 食料, 魔力, 資材, 資金 }
    /// <summary>
    /// Four strings for the ENUM_PAY values 0 to 3. ENUM_PAY.無し is -1 and has no entry, so a -1
    /// must be caught before indexing, or List throws ArgumentOutOfRangeException.
    /// </summary>
    public static readonly List<string> STR_PAY = new List<string>
    {
        "食料","魔力"," 資源","資金"
    };

    //神値
    public static readonly List<string> STR_DIVINE = STR_WEEK;

    //種族
    //  種族列挙型
    public enum ENUM_TRIBE
    {
        /// <summary>
        /// 男 and 女 take 0 and 1, and the rest follow from 人 = 2 to 超 = 20. STR_TRIBE lists the same
        /// 21 strings in the same order, so the enum value indexes the string directly.
        /// </summary>
        男, 女,
        人, 魔, 神,獣, 樹, 陸, 海, 器, 竜, 死, 蟲, 炎, 雷, 氷, 毒, 飛, 騎, 夜, 超
    }

    /// <summary>
    /// This list keeps 獣, 樹, 陸 in ENUM_TRIBE order. STR_TRIBE_ALL below is one concatenated string
    /// that puts 陸 before 樹, as ENUM_SPECIAL does. A character's position in that string therefore
    /// equals its ENUM_SPECIAL value, not its ENUM_TRIBE value.
    /// </summary>
    public static readonly List<string> STR_TRIBE = new List<string>
    {
        "男",
        "女",
        "人","魔","神",
        "獣","樹","陸","海","器","竜","死","蟲","炎","雷","氷","毒","飛","騎",
        "夜","超"
    };
    //全文字の文字列
    public static readonly List<string> STR_TRIBE_ALL = new List<string>
    {
        "男女人魔神獣陸樹海器竜死蟲炎雷氷毒飛騎夜超",
    };

    //補正対象文字列
    public enum ENUM_SPECIAL
    {
        /// <summary>
        /// Uses the same characters as ENUM_TRIBE but puts 陸 (6) before 樹 (7) and adds 全 at 21,
        /// giving 22 members that STR_SPECIAL spells at the same indexes.
        /// ENUM_GEOGRAPHDATASET_EFFECT and STR_GEOGRAPHDATASET_EFFECT use this order without 全.
        /// </summary>
        男, 女,
        人,魔, 神, 獣, 陸, 樹, 海, 器, 竜, 死, 蟲, 炎, 雷, 氷, 毒, 飛, 騎, 夜, 超, 全
    }

    public static readonly List<string> STR_SPECIAL = new List<string>
    {
        "男", "女",
        "人", "魔", "神", "獣", "陸", "樹", "海", "器", "竜", "死", "蟲", "炎", "雷", "氷", "毒", "飛", "騎", "夜", "超", "全"
    };

    //行動方針添字
    public enum ENUM_UNITDATASET_POLICY { 無し = -1, 進撃, 防備, 計略, 乱戦 }
    /// <summary>
    /// Four labels for the ENUM_UNITDATASET_POLICY values 0 to 3. The enum's 無し is -1, so
    /// MIN_UNITDATASET_POLICY is -1 and MAX_UNITDATASET_POLICY is 4 - 1 = 3, and -1 has to be
    /// filtered out before the value is used as an index.
    /// </summary>
    public static readonly List<string> STR_UNITDATASET_POLICY = new List<string>
    {
        "進撃","防備","計略","乱戦"
    };

    /// <summary>
    /// Each 1000 * 125/100 is integer arithmetic evaluated left to right, 125000 / 100 = 1250. The
    /// table therefore holds per-mille values, where 1000 means unchanged and 1250 means a quarter
    /// more. Its 16 entries are written as four rows of four, with 1250 on the diagonal of the
    /// first three rows and 1125 across the whole last row.
    /// </summary>
    public static readonly List<int> LIST_UNITDATASET_POLICY_ATTACK = new List<int>
    {
        1000 * 125/100,    1000,   1000, 1000,
        1000,   1000 * 125/100,   1000,    1000,
        1000,   1000,   1000 * 125 /100, 1000,
        1125,   1125,   1125,   1125
    };
    /// <summary>
    /// Same per-mille scale and four-by-four layout as the attack table. Here the 1250s sit at row
    /// 0 column 2, row 1 column 0 and row 2 column 1, and the last row is all 1000.
    /// </summary>
    public static readonly List<int> LIST_UNITDATASET_POLICY_DEFENCE = new List<int>
    {
        1000 ,  1000,   1000 * 125 /100,  1000,
        1000* 125/100,   1000,    1000,   1000,
        1000,   1000 * 125/100,   1000,   1000,
        1000,   1000, 1000,    1000
    };

    //属性添字
    public enum ENUM_UNITDATASET_ALIGNMENT { 無し = -1, 秩序, 混沌, 破滅, 自由 }

    /// <summary>
    /// Four labels for the ENUM_UNITDATASET_ALIGNMENT values 0 to 3. 無し = -1 has no label, like the
    /// other -1 members in this class.
    /// </summary>
    public static readonly List<string> STR_UNITDATASET_ALIGNMENT = new List<string>
    {
        "秩序","混沌","破滅","自由"
    };
    //属性用ボーナス値
    public static readonly List<int> LIST_UNITDATASET_ALIGNMENT_DEFENCE = new List<int>
    {
        1000, 1250, 1000,  1000,
        1250,    1000,  1000, 1000,
        1000,    1000,  1000, 1250,
        1000,    1000,  1250, 1000
    };

    /// <summary>
    /// One small integer per policy in ENUM_UNITDATASET_POLICY order, so 進撃 reads 3 and 乱戦 reads 1.
    /// All four lie inside MIN_UNITDATASET_POLICYBONUS to MAX_UNITDATASET_POLICYBONUS, 1 to 255.
    /// </summary>
    public static readonly List<int> LIST_UNITDATASET_POLICY_BONUS = new List<int>
    {
        3, 5, 4, 1
    };



    //母体ＩＤの最小最大値
    public static readonly int MIN_UNITDATASET_MOTHER = (int)ENUM_UNITDATASET_MOTHER.一般雇用;
    /// <summary>
    /// The minimum comes from ENUM_UNITDATASET_MOTHER.一般雇用, which is -1, so mother IDs span -1 to
    /// 99. -1 is the enum's only named value.
    /// </summary>
    public static readonly int MAX_UNITDATASET_MOTHER = 99;
    //ランクの最小最大値
    public static readonly int MIN_UNITDATASET_RANK = 0;
    public static readonly int MAX_UNITDATASET_RANK = 999;
    //コストの最小最大値
    public static readonly int MIN_UNITDATASET_COST = 0;
    public static readonly int MAX_UNITDATASET_COST = 999;
    //ジョブの最小最大値
    public static readonly int MIN_JOB = (int)ENUM_JOB.ブレイダー;
    /// <summary>
    /// Derived from the name list's Count during type initialization (7 - 1 = 6). This works only
    /// because STR_UNITDATASET_JOBNAME is declared above this line.
    /// </summary>
    public static readonly int MAX_JOB = STR_UNITDATASET_JOBNAME.Count - 1;
    //Payの最小最大値
    public static readonly int MIN_PAY = (int)ENUM_PAY.無し;
    /// <summary>
    /// ENUM_PAY.無し makes the minimum -1 and STR_PAY.Count - 1 makes the maximum 3. The stored range
    /// therefore includes one value, -1, that has no label in STR_PAY.
    /// </summary>
    public static readonly int MAX_PAY = STR_PAY.Count - 1;
    //神の最小最大値
    public static readonly int NON_DIVINE = -1;
    public static readonly int MIN_DIVINE = NON_DIVINE;
    /// <summary>
    /// STR_DIVINE is the same List object as STR_WEEK, not a copy. This reads 6 - 1 = 5, and a
    /// change made to the contents through either name shows up through both.
    /// </summary>
    public static readonly int MAX_DIVINE = STR_DIVINE.Count - 1;
    //スロット数,ID数
    public static readonly int MIN_UNITDATASET_EQUIPSLOT = 0;
    /// <summary>
    /// Slot indexes run from 0 to 2, which is three slots, equal to UNITDATASET_EQUIPID and
    /// UNITDATA_EQUIPS (both 3).
    /// </summary>
    public static readonly int MAX_UNITDATASET_EQUIPSLOT = 2;
    public static readonly int MIN_UNITDATASET_EQUIPID = 0;
    /// <summary>
    /// Equipment IDs run from 0 to 13. MAX_EQUIPDATA_EQUIPID reuses this value, and the EquipData
    /// constants add -1 below it as NON_EQUIPDATA_EQUIPID.
    /// </summary>
    public static readonly int MAX_UNITDATASET_EQUIPID = 13;
    //行動方針の最小最大値
    public static readonly int MIN_UNITDATASET_POLICY = (int)ENUM_UNITDATASET_POLICY.無し;
    public static readonly int MAX_UNITDATASET_POLICY = STR_UNITDATASET_POLICY.Count - 1;
    //属性の最小最大値
    public static readonly int MIN_UNITDATASET_ALIGNMENT = (int)ENUM_UNITDATASET_ALIGNMENT.無し;
    public static readonly int MAX_UNITDATASET_ALIGNMENT = STR_UNITDATASET_POLICY.Count - 1;

    //演出種別の最小最大値
    public static readonly int MIN_UNITDATASET_EFFECTTYPE = 0;
    /// <summary>
    /// 0 to 2 covers the three members of ENUM_UNITDATASET_EFFECTTYPE, declared near the end of the
    /// class.
    /// </summary>
    public static readonly int MAX_UNITDATASET_EFFECTTYPE = 2;

    //描画サイズの最小最大値
    public static readonly int MIN_UNITDATASET_SIZE = 0;
    /// <summary>
    /// 0 to 1 covers ENUM_UNITDATASET_SIZE's two members, 通常サイズ and 大サイズ.
    /// </summary>
    public static readonly int MAX_UNITDATASET_SIZE = 1;

    //行動方針ボーナス
    public static readonly int MIN_UNITDATASET_POLICYBONUS = 1;
    public static readonly int MAX_UNITDATASET_POLICYBONUS = 255;

    public static readonly int RATE_UNITDATASET_ALIGNMENTBONUS = 0X000;

    //各情報の項数
    //属性情報の項数
    public static readonly int UNITDATASET_DIVINE = 2;
    //スキル群の項数
    public static readonly int UNITDATASET_SKILLBASE = 8;

    #region "ユニットデータセットの各配列の添字"
    /// <summary>
    /// Item counts for the fixed-length arrays of a unit data set, not indexes; for example
    /// UNITDATASET_TACTICS = 5 and UNITDATASET_IMAGE1 = 8. Several UNITDATA_* counts further down
    /// copy these values, so changing one here also changes the matching unit data count.
    /// </summary>
    public static readonly int
    UNITDATASET_LEADER = 2,
    UNITDATASET_ADMINISTRATION = 1,
    UNITDATASET_MOVEMENT = 1,
    UNITDATASET_ASSIST = 1,
    UNITDATASET_TACTICS = 5,
    UNITDATASET_EQUIPID = 3,
    UNITDATASET_ATTACK = 3,
    UNITDATASET_SCRIPT = 5,
    UNITDATASET_WINCOMM = 5,
    UNITDATASET_EFFECTS = 2,
    UNITDATASET_IMAGE1 = 8,
    UNITDATASET_OFFSET = 2;

    //編成位置列挙
    public enum ENUM_BATTLE_SIDE { 
        /// <summary>
        /// 無し = -1 leaves プレイヤー側 = 0 and 敵側 = 1. These are the same numbers as
        /// ENUM_BATTLE_SIDE_ATTDEF's 攻撃側 and 防御側 and as the two sides of ENUM_TARGETH101.
        /// </summary>
        無し = -1, 
        プレイヤー側, 
        敵側, 
        /// <summary>
        /// PLAYER, ENEMY and BATTLE_SIDE_PLAYER are aliases with the values 0, 1 and 0, so they
        /// compare equal to the Japanese names. When a value has several names, Enum.ToString may
        /// return any of them, so text built from ToString here is not predictable.
        /// </summary>
        PLAYER = プレイヤー側, ENEMY = 敵側, BATTLE_SIDE_PLAYER = プレイヤー側 
    }
    //戦闘側防衛側列挙
    public enum ENUM_BATTLE_SIDE_ATTDEF { 
        無し = -1, 
        攻撃側, 
        防御側 
    }
    /// <summary>
    /// MAGNA holds 41, the same number as FORCEDATA_MEDALS, and MOTHER holds 13. Both minimums are
    /// MININDEX, which is 0.
    /// </summary>
    public static readonly int

        MAGNA = 41,
        MOTHER = 13,

        MIN_MAGNA = MININDEX,
        MIN_MOTHER = MININDEX;
    #endregion

    #region "ユニットデータセットの各配列の添字"
    //攻撃力
    public static readonly int
    INIT_ABILITYDATA_POW = 0,
    MIN_ABILITYDATA_POW = -9999,
    MAX_ABILITYDATA_POW = 9999;
    //防御力
    public static readonly int
    INIT_ABILITYDATA_DEF = 0,
    MIN_ABILITYDATA_DEF = -9999,
    MAX_ABILITYDATA_DEF = 9999;
    //速度力
    public static readonly int
    INIT_ABILITYDATA_SPD = 0,
    MIN_ABILITYDATA_SPD = -9999,
    MAX_ABILITYDATA_SPD = 9999;
    //知力
    public static readonly int
    INIT_ABILITYDATA_WIS = 0,
    MIN_ABILITYDATA_WIS = -9999,
    MAX_ABILITYDATA_WIS = 9999;

    //HP
    public static readonly int
    INIT_ABILITYBASE_HP = 0,
    MIN_ABILITYBASE_HP = -9999,
    MAX_ABILITYBASE_HP = 9999;

    /// <summary>
    /// Skill power and value bounds are asymmetric, -999 to 1000, unlike the ±9999 ability bounds
    /// above. A clamp with these pairs lets a positive value reach 1000 but a negative one only
    /// -999.
    /// </summary>
    public static readonly int
    INIT_SKILLDATA_POWER = 0, 
    MIN_SKILLDATA_POWER = -999, 
    MAX_SKILLDATA_POWER = 1000, 

    INIT_SKILLDATA_VALUE = 0, 
    MIN_SKILLDATA_VALUE = -999, 
    MAX_SKILLDATA_VALUE = 1000;
    #endregion

    //UnitData用
    //親ＩＤの最大値
    public static readonly int MAX_UNITDATA_PARENT = 999;
    //部隊番号の最小最大値
    public static readonly int
        NON_UNITDATA_DIVISION = -1,
        MIN_UNITDATA_DIVISION = NON_UNITDATA_DIVISION + 1,
        MAX_UNITDATA_DIVISION = 36;
    //部隊戦闘位置の最小最大値
    public static readonly int
        NON_UNITDATA_LOCATION = -1,
        MIN_UNITDATA_LOCATION = NON_UNITDATA_LOCATION + 1,
        MAX_UNITDATA_LOCATION = NON_UNITDATA_DIVISION + 6;
    //兵種分類インデックスの最小最大値
    public static readonly int
        MIN_UNITDATA_CATEGORY = (int)ENUM_UNITDATASET_CATEGORY.武将兵,
        MAX_UNITDATA_CATEGORY = (int)ENUM_UNITDATASET_CATEGORY.魔族兵;
    //コストの最小最大値
    public static readonly int
        MIN_UNITDATA_COST = 1,
        MAX_UNITDATA_COST = 99;
    //ジョブの最小最大値
    public static readonly int
        MIN_UNITDATA_JOB = (int)ENUM_JOB.ブレイダー,
        MAX_UNITDATA_JOB = STR_UNITDATASET_JOB.Count -1;
    //忠誠心の最小最大値
    public static readonly int
        MIN_UNITDATA_LOYALTY = 0,
        INIT_UNITDATA_LOYALTY = 25,
        MAX_UNITDATA_LOYALTY = 100;
    //士気の最小最大値
    public static readonly int
        MIN_UNITDATA_VALOR = 0,
        INIT_UNITDATA_VALOR = 25,
        MAX_UNITDATA_VALOR = 100;
    //期待度の最小最大値
    public static readonly int
        MIN_UNITDATA_ASSESS = 0,
        MAX_UNITDATA_ASSESS = 4;

    public static readonly int
        INIT_UNITDATA_MAGNITUDE = 100,
        MIN_UNITDATA_MAGNITUDE = 0,
        MAX_UNITDATA_MAGNITUDE = 1000;

    
    /// <summary>
    /// Both ends come from ENUM_STANDBY, declared further down, so the standby range is 雇用前 = -1 to
    /// 行動済 = 3. Enum members are compile-time constants, so an enum declared later in the class is
    /// safe to use here, unlike a later static field.
    /// </summary>
    public static readonly int
        MIN_STANDBY = (int)ENUM_STANDBY.雇用前,
        MAX_STANDBY = (int)ENUM_STANDBY.行動済;
    
    /// <summary>
    /// ENUM_RELEASE runs from 未解放 = -1 to 離脱中 = 2, so the release range is -1 to 2.
    /// </summary>
    public static readonly int
        MIN_RELEASE = (int)ENUM_RELEASE.未解放,
        MAX_RELEASE = (int)ENUM_RELEASE.離脱中;
    public static readonly int INIT_EMPLOY = 0;

    /// <summary>
    /// Counts for unit data arrays. DIVINE, SCRIPT, ATTACK, ASSIST and TACTICS copy the
    /// UNITDATASET_* values during initialization, so they follow those values. WINCOMM is a
    /// separate literal, 3, while UNITDATASET_WINCOMM is 5. SetList with cnt 3 keeps the first
    /// three entries of a five-entry list.
    /// </summary>
    public static readonly int 
        UNITDATA_DIVINE = UNITDATASET_DIVINE,
        UNITDATA_SCRIPT = UNITDATASET_SCRIPT,
        UNITDATA_ATTACK = UNITDATASET_ATTACK,
        UNITDATA_WINCOMM = 3,
        UNITDATA_SKILLITEM = 6,
        UNITDATA_EQUIPS = 3,
        UNITDATA_SKILLTITLE = 2,
        UNITDATA_TITLES = 2,
        UNITDATA_ASSIST = UNITDATASET_ASSIST,
        UNITDATA_TACTICS = UNITDATASET_TACTICS;

    //HPの最小最大値
    public static readonly int
        MIN_HP = 0,
        MAX_HP = 9999;
    //戦果の最小最大値
    public static readonly int 
        MIN_RANKINGDATA_ATTACK = 0,
        MAX_RANKINGDATA_ATTACK = 999999999;

    /// <summary>
    /// Strike totals share the attack totals' bound of 999999999. That bound is below int.MaxValue
    /// (2147483647), so one clamped value fits in an int, but the sum of two maximums would
    /// overflow.
    /// </summary>
    public static readonly int 
        MIN_RANKINGDATA_STRIKE = 0,
        MAX_RANKINGDATA_STRIKE = 999999999;

    /// <summary>
    /// Kill, death, battle and win counts use the smaller bound of 999999.
    /// </summary>
    public static readonly int MIN_RANKINGDATA_KILL = 0, MAX_RANKINGDATA_KILL = 999999;
    public static readonly int MIN_RANKINGDATA_DEATH = 0, MAX_RANKINGDATA_DEATH = 999999;
    public static readonly int MIN_RANKINGDATA_BATTLES = 0, MAX_RANKINGDATA_BATTLES = 999999;
    public static readonly int MIN_RANKINGDATA_WINNER = 0, MAX_RANKINGDATA_WINNER = 999999;
    //EquipDataの最小最大値
    public static readonly int
        NON_EQUIPDATA_EQUIPID = -1,
        MIN_EQUIPDATA_EQUIPID = NON_EQUIPDATA_EQUIPID +1,
        MAX_EQUIPDATA_EQUIPID = MAX_UNITDATASET_EQUIPID;


    //LevelDataの最小最大値
    public static readonly int
        MIN_LEVELDATA_LEVEL = 0,
        MAX_LEVELDATA_LEVEL = 99999;
    //ランクの最小最大値
    public static readonly int
        MIN_LEVELDATA_RANK = MIN_UNITDATASET_RANK,
        MAX_LEVELDATA_RANK = MAX_UNITDATASET_RANK;


    /// <summary>
    /// Fixed level used by the trial growth property below. At 20 the property yields 19 * 19 = 361
    /// times ExtraConstants.LEVELUP_COEFFICIENT.
    /// </summary>
    public static readonly int TRIAL_MAX_LEVELDATA_GROWTH_LEVEL = 20;

    /// <summary>
    /// Computed on every read rather than stored, so it always reflects the current coefficient.
    /// </summary>
    public static int TRIAL_MAX_LEVELDATA_GROWTH
    {
        get {
            // The guard returns 0 for a level of 1 or less, so (level - 1) squared is only used
            // for levels of 2 and above. At level 2 the result is 1 * 1 * coefficient.
            if (TRIAL_MAX_LEVELDATA_GROWTH_LEVEL <= 1)  return 0;
            else    return (TRIAL_MAX_LEVELDATA_GROWTH_LEVEL - 1) * (TRIAL_MAX_LEVELDATA_GROWTH_LEVEL - 1) * ExtraConstants.LEVELUP_COEFFICIENT;
        }
    }


    //勢力
    public static readonly int PLYER_DOMINION = (int)ENUM_DOMINION.自軍勢力;

    //役割列挙
    public enum ENUM_DIVISIONDATASET_ROLE { 攻撃, 防衛, 支援 }
    /// <summary>
    /// Three labels aligned with ENUM_DIVISIONDATASET_ROLE (攻撃 0, 防衛 1, 支援 2), whose first and last
    /// members set MIN_DIVISIONDATASET_ROLE and MAX_DIVISIONDATASET_ROLE.
    /// </summary>
    public static readonly List<string> STR_DIVISIONDATASET_ROLE = new List<string>
    {
        "攻撃","防衛","支援"
    };

    //陣地位置
    public static readonly int
        NON_DIVISIONDATASET_POSITION = -1,//位置無し
        MIN_DIVISIONDATASET_POSITION = 0,
        MAX_DIVISIONDATASET_POSITION = 5;
    //勢力
    public static readonly int
        MIN_DOMINION = -1,
        MAX_DOMINION = 99;
    //リーダーの陣地位置
    public static readonly int
        NON_DIVISIONDATASET_LEADER = NON_DIVISIONDATASET_POSITION,
        MIN_DIVISIONDATASET_LEADER = MIN_DIVISIONDATASET_POSITION,
        MAX_DIVISIONDATASET_LEADER = MAX_DIVISIONDATASET_POSITION;
    //役割の最小最大値
    public static readonly int
        MIN_DIVISIONDATASET_ROLE = (int)ENUM_DIVISIONDATASET_ROLE.攻撃,
        MAX_DIVISIONDATASET_ROLE = (int)ENUM_DIVISIONDATASET_ROLE.支援;
    //使用スキルの最小最大値
    public static readonly int
        INIT_DIVISIONDATASET_USESKILL = (int)ENUM_DIVISIONDATASET_USESKILL.均等抽選,
        MIN_DIVISIONDATASET_USESKILL = (int)ENUM_DIVISIONDATASET_USESKILL.高コスト優先最大値,
        MAX_DIVISIONDATASET_USESKILL = (int)ENUM_DIVISIONDATASET_USESKILL.リーダー優先最大値;
    //部隊の思考ルーチンAI最小最大値
    public static readonly int
        INIT_DIVISIONDATASET_AI = 0,
        MIN_DIVISIONDATASET_AI = (int)ENUM_DIVISIONDATASET_AI.侵攻率加算なし,
        MAX_DIVISIONDATASET_AI = (int)ENUM_DIVISIONDATASET_AI.攻撃指向最大値;
    //補強の最小最大値
    public static readonly int
        MIN_DIVISIONDATASET_REINFORCEMENTS = -1,
        MAX_DIVISIONDATASET_REINFORCEMENTS = 99;
    //進捗度の最小最大値
    public static readonly int
        MIN_DIVISIONDATASET_PROGRESS = 0,
        MAX_DIVISIONDATASET_PROGRESS = 100;
    //会話スクリプト添え字最小最大値
    public static readonly int
        MIN_DIVISIONDATASET_SCRIPT = -1,
        MAX_DIVISIONDATASET_SCRIPT = 999999;
    //援護の最小最大値
    public static readonly int
        MIN_DIVISIONDATASET_USEASSIST = (int)ENUM_DIVISIONDATASET_USEASSIST.使用しない,
        INIT_DIVISIONDATASET_USEASSIST = (int)ENUM_DIVISIONDATASET_USEASSIST.リーダー,
        MAX_DIVISIONDATASET_USEASSIST = (int)ENUM_DIVISIONDATASET_USEASSIST.リーダー;
    //前衛位置最低最大値
    public static readonly int 
        MIN_DIVISIONDATASET_FRONT = 0,
        MAX_DIVISIONDATASET_FRONT = 2;
    //後衛位置最低最大値
    public static readonly int
        MIN_DIVISIONDATASET_BACK = MAX_DIVISIONDATASET_FRONT + 1,
        MAX_DIVISIONDATASET_BACK = 5;


    /// <summary>
    /// DIVISIONDATASET_DIVS = 6 equals the six positions, 0 to 5, bounded by
    /// MIN_DIVISIONDATASET_POSITION and MAX_DIVISIONDATASET_POSITION. Front positions are 0 to 2
    /// and back positions are 3 to 5, because MIN_DIVISIONDATASET_BACK is MAX_DIVISIONDATASET_FRONT
    /// + 1.
    /// </summary>
    public static readonly int
        DIVISIONDATASET_DIVS = 6,
        DIVISIONDATASET_DOMINION_COUNT = 3,
        DIVISIONDATASET_IMAGE1 = 5;

    //部隊レベルの最小最大値
    public static readonly int
        MIN_DIVIDATA_LEVEL = 1,
        MAX_DIVIDATA_LEVEL = 99999;
    //DiviDataの適用アイテム最大値
    public static readonly int
        MIN_DIVIDATA_ITEMS = NON_DIVISIONDATASET_POSITION,
        MAX_DIVIDATA_ITEMS = 999;
    /// <summary>
    /// Three item slots. Each holds a value from MIN_DIVIDATA_ITEMS, which reuses the -1 of
    /// NON_DIVISIONDATASET_POSITION, up to 999.
    /// </summary>
    public static readonly int DIVIDATA_ITEMS = 3;

    /// <summary>
    /// Indexes 0 to 2 match ENUM_DIVISIONDATA_TARGET and the low values of FLAGS_TARGET (DEFHP低順 0,
    /// リーダー 1, コスト 2). STR_DIVISIONDATA_TARGET_STR gives alternate labels in the same order, and
    /// MAX_DIVISIONDATA_TARGET is 3 - 1 = 2.
    /// </summary>
    public static readonly List<string> STR_DIVISIONDATA_TARGET = new List<string>
    {
        "ＤＥＦＨＰ低順", "リーダー優先","コスト高順"
    };
    public static readonly List<string> STR_DIVISIONDATA_TARGET_STR = new List<string>
    {
        "トドメ狙い", "リーダー狙い", "高コスト狙い"
    };
    //攻撃方針テキスト
    public static readonly List<string> STR_DIVISIONDATA_STRATEGY = new List<string>
    {
        "攻撃重視", "防御重視" ,"速度重視"
    };
    //役割状態テキスト
    public static readonly List<string> STR_DIVISIONDATA_STATE = new List<string>
    {
        "攻撃[防衛戦未参加]", "防衛[攻撃戦未参加]", "要撃[両戦闘参加]", "待機[戦闘不参加]"
    };
    /// <summary>
    /// Three labels with no enum of their own. STR_DIVISIONDATA_STATE above has four labels, in the
    /// order of ENUM_DIVISIONDATA_STATE (攻撃, 防衛, 要撃, 待機).
    /// </summary>
    public static readonly List<string> STR_DIVISIONDATA_STATE_STR = new List<string>
    {
        "配置", "行動", "編成"
    };

    public static readonly int
        MIN_DIVISIONDATA_TARGET = 0,
        MAX_DIVISIONDATA_TARGET = STR_DIVISIONDATA_TARGET.Count - 1;

    /// <summary>
    /// Leader and position bounds for division data are copied from the data set's position
    /// constants: -1 for none and 0 to 5. Both kinds of data therefore accept the same values.
    /// </summary>
    public static readonly int
        NON_DIVISIONDATA_LEADER = NON_DIVISIONDATASET_POSITION,
        MIN_DIVISIONDATA_LEADER = MIN_DIVISIONDATASET_POSITION,
        MAX_DIVISIONDATA_LEADER = MAX_DIVISIONDATASET_POSITION,
        NON_DIVISIONDATA_POSITION = NON_DIVISIONDATASET_POSITION,
        MIN_DIVISIONDATA_POSITION = MIN_DIVISIONDATASET_POSITION,
        MAX_DIVISIONDATA_POSITION = MAX_DIVISIONDATASET_POSITION;
    public static readonly int
        MIN_DIVISIONDATA_REINFORCEMENTS = -1,
        MAX_DIVISIONDATA_REINFORCEMENTS = 99;
    /// <summary>
    /// Force is bounded from 0 to 600, the same 600 used by MAX_TACTICSDATASET_COST and
    /// MAX_BATTLESKILLWORK_D004.
    /// </summary>
    public static readonly int 
        MIN_DIVISIONDATA_FORCE = 0,
        MAX_DIVISIONDATA_FORCE = 600;
    public static readonly int
        MIN_DIVISIONDATA_BARRIER = 0,
        MAX_DIVISIONDATA_BARRIER = 9999;
    public static readonly int
        MIN_DIVISIONDATA_WALL = 0,
        MAX_DIVISIONDATA_WALL = 9999;
    public static readonly int 
        MIN_DIVISIONDATA_PROGRESS = 0, 
        MAX_DIVISIONDATA_PROGRESS = 100;
    public static readonly int 
        MIN_DIVISIONDATA_STRATEGY = 0,
        MAX_DIVISIONDATA_STRATEGY = STR_DIVISIONDATA_STRATEGY.Count - 1;
    /// <summary>
    /// MAX_DIVISIONDATA_STATE is 4 - 1 = 3 and MAX_DIVISIONDATA_STRATEGY is 3 - 1 = 2. Each is read
    /// from its label list's Count, so each list must be declared above its bound.
    /// </summary>
    public static readonly int 
        MIN_DIVISIONDATA_STATE = 0,
        MAX_DIVISIONDATA_STATE = STR_DIVISIONDATA_STATE.Count - 1;
    //フォース（兵数）
    public static readonly int
        FORCE_EXCHANGE_LEADER = 10;
    public static readonly int
        FORCE_TURN_COST = 100;
    public static readonly int
        RESTART_FORCE = 50;
    public static readonly int
        FORCE_TURN_RECOVERY = 100;

    //補正用
    public static readonly int
    DIVISIONDATA_ASSISTUNIT = 1,
    DIVISIONDATA_STATUS = 6;


    //戦術行動主体、戦術行動タイミング
    public static readonly int
        NON_TACTICALDATA_USER = NON_DIVISIONDATASET_POSITION,
        MIN_TACTICALDATA_USER = MIN_DIVISIONDATASET_POSITION,
        MAX_TACTICALDATA_USER = MAX_DIVISIONDATASET_POSITION;

    /// <summary>
    /// Values 0 to 2 in the order of STR_TACTICALDATA_TIMING, so MAX_TACTICALDATA_TIMING computes
    /// to 2.
    /// </summary>
    public enum ENUM_TACTICALDATA_TIMING { 
        チャージ後即発動, 
        ラウンド開始時のみ, 
        ラウンド終了時のみ 
    }
    public static readonly List<string> STR_TACTICALDATA_TIMING = new List<string>
    {
        "チャージ後即発動", "ラウンド開始時のみ", "ラウンド終了時のみ"
    };
    //行動タイミングの最小最大値
    public static readonly int
        MIN_TACTICALDATA_TIMING = 0,
        MAX_TACTICALDATA_TIMING = STR_TACTICALDATA_TIMING.Count - 1;

    //戦術タイミング列挙
    public enum ENUM_TACTICSDATASET_TIMING
    {
        チャージ後,
        開幕,
        ターンエンド,
        /// <summary>
        /// チャージ前 and チャージ中 are aliases equal to 開幕 (1) and ターンエンド (2). The enum has five names but
        /// only three values, and STR_TACTICSDATASET_TIMING has one entry per value. Indexing that
        /// list with チャージ中 yields "ターンエンド".
        /// </summary>
        チャージ前 = 開幕, チャージ中 = ターンエンド // 開幕はチャージ前、ターンエンドはチャージ中の発動
    };
    public static readonly List<string> STR_TACTICSDATASET_TIMING = new List<string>
    {
        "チャージ後", "開幕", "ターンエンド"
    };
    //演出種類列挙
    public enum ENUM_TACTICSDATASET_DISPLAY
    {
        /// <summary>
        /// 防御対象 = 0 and 攻撃対象 = 1 match STR_TACTICSDATASET_DISPLAY, and
        /// MAX_TACTICSDATASET_DISPLAYSOUND is that list's Count - 1 = 1.
        /// </summary>
        防御対象,
        攻撃対象
    };
    public static readonly List<string> STR_TACTICSDATASET_DISPLAY = new List<string>
    {
        "防御対象", "攻撃対象"
    };

    /// <summary>
    /// Tactics levels reuse LevelData's range of 0 to 99999 by reading those fields. These lines
    /// must therefore stay below MIN_LEVELDATA_LEVEL and MAX_LEVELDATA_LEVEL.
    /// </summary>
    public static readonly int
        MIN_TACTICSDATASET_LEVEL = MIN_LEVELDATA_LEVEL,
        MAX_TACTICSDATASET_LEVEL = MAX_LEVELDATA_LEVEL;
    public static readonly int
        MIN_TACTICSDATASET_COST = 0,
        MAX_TACTICSDATASET_COST = 600;
    public static readonly int
        MIN_TACTICSDATASET_POWER = 0,
        MAX_TACTICSDATASET_POWER = 999;
    public static readonly int
        MIN_TACTICSDATASET_TIMING = 0,
        MAX_TACTICSDATASET_TIMING = STR_TACTICSDATASET_TIMING.Count - 1;
    public static readonly int
        MIN_TACTICSDATASET_DISPLAYSOUND = 0,
        MAX_TACTICSDATASET_DISPLAYSOUND = STR_TACTICSDATASET_DISPLAY.Count - 1;
    public static readonly int
        TACTICSDATASET_EFFECT = 4, TACTICSDATASET_DISPLAYSOUND = 2;

    // 演出種別列挙
    public enum ENUM_EFFECT_TYPE
    {
        /// <summary>
        /// Thirteen effect kinds, from 攻撃 = 0 to ステータス弱体 = 12, spelled at the same indexes in
        /// STR_EFFECT_TYPE.
        /// </summary>
        攻撃, 回復, 蘇生, 各特攻付与, フォース吸収, フォース増加, フォース減少, 異常, 治療付与, 城壁, バリア, ステータス強化 , ステータス弱体
    }
    public static readonly List<string> STR_EFFECT_TYPE = new List<string>()
    {
        "攻撃", "回復", "蘇生", "各特攻付与", "フォース吸収", "フォース増加", "フォース減少", "異常", "治療付与" , "城壁" , "バリア" , "ステータス強化" , "ステータス弱体"
    };

    public enum ENUM_EFFECT_TARGET
    {
        /// <summary>
        /// Values 0 to 3 name enemy targets and 4 to 7 name own-side targets. Both sides list
        /// single, row, whole and camp in the same order, so adding 4 gives the matching own-side
        /// target: 敵軍一列 (1) + 4 = 自軍一列 (5).
        /// </summary>
        敵軍単体, 敵軍一列, 敵軍全体, 敵軍陣営,
        自軍単体, 自軍一列, 自軍全体, 自軍陣営
    }
    public static readonly List<string> STR_EFFECT_TARGET = new List<string>()
    {
        "敵軍単体", "敵軍一列", "敵軍全体", "敵軍陣営",
        "自軍単体", "自軍一列", "自軍全体" , "自軍陣営"
    };

    /// <summary>
    /// The same six elements as ENUM_WEEK at 0 to 5, plus 無 at 6.
    /// </summary>
    public enum ENUM_EFFECT_ATTRIBUTE { 火, 水, 風, 土, 光, 闇, 無 }
    public static readonly List<string> STR_EFFECT_ATTRIBUTE = new List<string>()
    {
        "火", "水", "風", "土", "光", "闇", "無"
    };

    public static readonly int
        MIN_EFFECT_POWER = -999, MAX_EFFECT_POWER = 999;


    //★★ItemDataSet★★

    //フラグ
    public enum ENUM_ITEMDATASET_FLAGS { 装備用, 消耗品, 素材 }
    /// <summary>
    /// Three item flags at 0 to 2; MAX_ITEMDATASET_FLAGS reads 3 - 1 = 2 from this list.
    /// </summary>
    public static readonly List<string> STR_ITEMDATASET_FLAGS = new List<string>()
    {
        "装備用", "消耗品", "素材"
    };
    public static readonly int
        MIN_ITEMDATASET_FLAGS = 0,
        MAX_ITEMDATASET_FLAGS = STR_ITEMDATASET_FLAGS.Count - 1;

    //所持数MAX
    public static readonly int
        MIN_ITEMDATASET_MAX = 0,
        MAX_ITEMDATASET_MAX = 999;
    //装備数
    public static readonly int
        MIN_ITEMDATASET_EQUIPS = MIN_ITEMDATASET_MAX,
        MAX_ITEMDATASET_EQUIPS = MAX_ITEMDATASET_MAX;


    //アイテムレア
    public static readonly int
        MIN_ITEMDATASET_RARE = 0,
        MAX_ITEMDATASET_RARE = 14;
    //価格
    public static readonly int
        MIN_ITEMDATASET_PRICE = 0,
        MAX_ITEMDATASET_PRICE = 999999;
    //保持上限数
    public static readonly int MIN_ITEMDATASET_LIMIT = 0;


    /// <summary>
    /// Eighteen types, from 片手 = 0 to メダル = 17, in the same order as STR_EQUIPTYPE_NAME and
    /// MAX_ITEMDATASET_LIMIT. MAX_EQUIPTYPE_ID is computed as 18 - 1 = 17.
    /// </summary>
    public enum ENUM_EQUIPTYPE_ID
    {
        片手, 両手, 斧槍, 射撃, 杖, 鞭, 爪, 盾, 鎧, 獣装, 法衣, 装飾, 道具, 糧食, 鉱石, 食材, 消耗, メダル
    };
    /// <summary>
    /// Holding caps per type, indexed by ENUM_EQUIPTYPE_ID. The eight types from 片手 to 盾 cap at
    /// MAX_ITEMDATASET_MAX (999), 鎧 caps at 3, and the nine types from 獣装 to メダル cap at 1. The list
    /// reads MAX_ITEMDATASET_MAX, so it must stay below that field.
    /// </summary>
    public static readonly List<int> MAX_ITEMDATASET_LIMIT = new List<int>
    {
        MAX_ITEMDATASET_MAX, MAX_ITEMDATASET_MAX, MAX_ITEMDATASET_MAX, MAX_ITEMDATASET_MAX,
        MAX_ITEMDATASET_MAX, MAX_ITEMDATASET_MAX, MAX_ITEMDATASET_MAX, MAX_ITEMDATASET_MAX,
        3, 1, 1, 1, 1, 1, 1, 1, 1, 1
    };

    //コスト
    public static readonly int
        MIN_ITEMDATASET_COST = 0, 
        MAX_ITEMDATASET_COST = 999;

    //ステータスタイプでデータ管理
    public static readonly int
        ITEMDATASET_STATUS = 4,
        ITEMDATASET_ATTACH = 2;

    //装備品タイプ
    public static readonly List<string> STR_EQUIPTYPE_NAME = new List<string>()
    {
        "片手" ,"両手", "斧槍", "射撃", "杖" , "鞭" ,
        "爪", "盾", "鎧", "獣装" , "法衣", "装飾", "道具" ,
        "糧食" , "鉱石" , "食材" , "消耗" , "メダル" };
    public static readonly int MIN_EQUIPTYPE_ID = 0, MAX_EQUIPTYPE_ID = STR_EQUIPTYPE_NAME.Count-1;


    //★★ForceData★★
    //予算カテゴリ名前列挙
    public enum ENUM_FORCEDATA_BUDGET { 食料, 魔力, 資材, 資金, 医学, 軍事 }
    /// <summary>
    /// Six budget categories, 0 to 5. FORCEDATA_BUDGET, FORCEDATA_PAYMENT and FORCEDATA_RESOURCE
    /// all take 6 from this list's Count, so adding a category grows all three together.
    /// </summary>
    public static readonly List<string> STR_FORCEDATA_BUDGET = new List<string>()
    {
        "食料", "魔力", "資材", "資金", "医学", "軍事"
    };
    //戦果カテゴリ名前列挙
    public enum ENUM_FORCEDATA_RESULTNOW { 勝利数, 敗北数, 撃破数, 死亡数, スコア }
    /// <summary>
    /// Five result categories; this list's Count sets FORCEDATA_RESULTNOW to 5.
    /// </summary>
    public static readonly List<string> STR_FORCEDATA_RESULTNOW = new List<string>()
    {
        "勝利数", "敗北数", "撃破数", "死亡数", "スコア"
    };

    /// <summary>初期値</summary>
    public static readonly int NON_FORCEDATA_INGOT = -1;
    /// <summary>最小値</summary>
    public static readonly int MIN_FORCEDATA_INGOT = NON_FORCEDATA_INGOT + 1;
    /// <summary>最大値</summary>
    public static readonly int MAX_FORCEDATA_INGOT = 999;
    //EXP
    public static readonly int MIN_FORCEDATA_EXP = 0, MAX_FORCEDATA_EXP = 100000000;
    //予算
    public static readonly int MIN_FORCEDATA_BUDGET = 0, MAX_FORCEDATA_BUDGET = 999999;
    //支出
    public static readonly int 
        MIN_FORCEDATA_PAYMENT = MIN_FORCEDATA_BUDGET, 
        MAX_FORCEDATA_PAYMENT = MAX_FORCEDATA_BUDGET;
    //研究EXP
    public static readonly int 
        MIN_FORCEDATA_LABEXP = MIN_FORCEDATA_EXP, 
        MAX_FORCEDATA_LABEXP = MAX_FORCEDATA_EXP;

    public static readonly int FORCEDATA_ENSIGN = 1;
    /// <summary>
    /// FORCEDATA_MEDALS and MAGNA are separate literals that both hold 41, so they stay equal only
    /// if both are edited together.
    /// </summary>
    public static readonly int FORCEDATA_MEDALS = 41;


    //変数最大数
    public static readonly int FORCEDATA_INGOT = 12;
    //予算のカテゴリ項数
    public static readonly int FORCEDATA_BUDGET = STR_FORCEDATA_BUDGET.Count;
    //支出項数
    public static readonly int FORCEDATA_PAYMENT = FORCEDATA_BUDGET;
    //ResultInfo項数
    public static readonly int FORCEDATA_RESULTINFO = 10;
    //Resource項数
    public static readonly int FORCEDATA_RESOURCE = STR_FORCEDATA_BUDGET.Count;
    //Result戦果項数
    public static readonly int FORCEDATA_RESULTNOW = STR_FORCEDATA_RESULTNOW.Count;

    //研究の発展段階
    public static readonly int FORCEDATA_LABLEVELS = 250, FORCEDATA_LABOPENS = 250;

    //リザルト
    public static readonly int MIN_RESULTINFO_WIN = 0, MAX_RESULTINFO_WIN = 999999;
    /// <summary>
    /// Win, loss, kill, death and score totals in result info all share the bound of 0 to 999999.
    /// </summary>
    public static readonly int MIN_RESULTINFO_LOSE = 0, MAX_RESULTINFO_LOSE = 999999;
    public static readonly int MIN_RESULTINFO_KILLED = 0, MAX_RESULTINFO_KILLED = 999999;
    public static readonly int MIN_RESULTINFO_DEAD = 0, MAX_RESULTINFO_DEAD = 999999;
    public static readonly int MIN_RESULTINFO_SCORE = 0, MAX_RESULTINFO_SCORE = 999999;

    //ランク名前列挙
    public enum ENUM_MISSIONINFO_SCORE { G, F, E, D, C, B, A, S = 7 }
    /// <summary>
    /// ENUM_MISSIONINFO_SCORE's explicit S = 7 is also the value S would get by position, so G to S
    /// are 0 to 7. This string list has a ninth entry, "+", at index 8, which no enum member names.
    /// LIST_MISSIONINFO_SCORE has only the eight entries 0 to 7.
    /// </summary>
    public static readonly List<string> STR_MISSIONINFO_SCORE = new List<string>()
    {
        "G", "F", "E", "D" , "C" , "B" , "A" , "S" , "+"
    };
    /// <summary>
    /// One float per score letter, rising from G (0.00) to S (1.0); for example C, value 4, reads
    /// 0.2.
    /// </summary>
    public static readonly List<float> LIST_MISSIONINFO_SCORE = new List<float>()
    {
        0.00f , 0.02f , 0.05f , 0.10f , 0.2f , 0.4f , 0.6f , 1.0f
    };
    //交戦数の最大値
    public static readonly int MIN_MISSIONINFO_CLASH = 0, MAX_MISSIONINFO_CLASH = 9999;
    //戦勝数の最大値
    public static readonly int MIN_MISSIONINFO_WINS = 0, MAX_MISSIONINFO_WINS = 9999;
    //戦敗の最大値
    public static readonly int MIN_MISSIONINFO_LOSE = 0, MAX_MISSIONINFO_LOSE = 9999;
    //率の最大値
    public static readonly float MIN_MISSIONINFO_RATE = 0, MAX_MISSIONINFO_RATE = 9999.999f;
    //撃破数の最大値
    public static readonly int MIN_MISSIONINFO_KILLED = 0, MAX_MISSIONINFO_KILLED = 99999999;


    //カテゴリ名前列挙
    public enum ENUM_BASEINFO_CATEGORY { 農業, 魔術, 工業, 商業, 医療, 軍事 }
    /// <summary>
    /// Six categories, from 農業 = 0 to 軍事 = 5. DOMESTICDATA_CITY, DOMESTICDATA_MAPCOUNT and
    /// DOMESTICDATA_MAPOVERRIDECOUNT all read this list's Count, 6.
    /// </summary>
    public static readonly List<string> STR_BASEINFO_CATEGORY = new List<string>()
    {
        "農業", "魔術", "工業", "商業", "医療", "軍事"
    };
    //種類名前列挙
    public enum ENUM_BASEINFO_TYPE
    {
        /// <summary>
        /// 無し = -1, then 食料 0 to 資金 3, matching STR_BASEINFO_TYPE. MIN_BASEINFO_TYPE is -1 and
        /// MAX_BASEINFO_TYPE is 4 - 1 = 3, so -1 can be stored but has no label.
        /// </summary>
        無し = -1, 食料, 魔力, 資材, 資金
    }
    public static readonly List<string> STR_BASEINFO_TYPE = new List<string>()
    {
        "食料", "魔力", "資材", "資金"
    };

    public static readonly int
        MIN_BASEINFO_CATEGORY = 0, 
        MAX_BASEINFO_CATEGORY = STR_BASEINFO_CATEGORY.Count;
    public static readonly int
        MIN_BASEINFO_RANK = 1, 
        MAX_BASEINFO_RANK = 99;
    public static readonly int
        MIN_BASEINFO_ADDS = 0, 
        MAX_BASEINFO_ADDS = 999999;
    public static readonly int
        MIN_BASEINFO_COEFFICIENT = 0, 
        MAX_BASEINFO_COEFFICIENT = 50;
    public static readonly int
        MIN_BASEINFO_TYPE = -1, 
        MAX_BASEINFO_TYPE = STR_BASEINFO_TYPE.Count - 1;

    /// <summary>係数添字</summary>
    public static readonly int BASEINFO_COEFFICIENT = 2;
    /// <summary>ナンバー添字</summary>
    public static readonly int BASEINFO_TYPE = 2;

    /// <summary>領土管理グラフデータの項目</summary>
    public static readonly List<string> STR_DOMESTICDATA_MAPCOUNT = new List<string>()
    {
        "自軍", "敵軍", "無所属", "総計"
    };

    /// <summary>
    /// DOMESTICDATA_TOTAL reads 4 from STR_BASEINFO_TYPE, and the other three read 6 from
    /// STR_BASEINFO_CATEGORY. Both lists must therefore be declared above this line.
    /// </summary>
    public static readonly int
    DOMESTICDATA_TOTAL = STR_BASEINFO_TYPE.Count,

    DOMESTICDATA_CITY = STR_BASEINFO_CATEGORY.Count,
    DOMESTICDATA_MAPCOUNT = STR_BASEINFO_CATEGORY.Count,
    DOMESTICDATA_MAPOVERRIDECOUNT = STR_BASEINFO_CATEGORY.Count;

    /// <summary>
    /// Current resources are bounded from 0 to 9999999, with a separate cap of 999 in
    /// MAX_RESOURCEDATA_NOW999.
    /// </summary>
    public static readonly int
        MIN_RESOURCEDATA_NOW = 0, 
        MAX_RESOURCEDATA_NOW = 9999999,
        MAX_RESOURCEDATA_NOW999 = 999;
    /// <summary>
    /// Additions and rewards use the same bound of 9999999. MAX_BATTLESKILLWORK_X further down
    /// copies MAX_RESOURCEDATA_ADD.
    /// </summary>
    public static readonly int
        MIN_RESOURCEDATA_ADD = 0, 
        MAX_RESOURCEDATA_ADD = 9999999,
        MIN_RESOURCEDATA_REWARD = 0, 
        MAX_RESOURCEDATA_REWARD = 9999999;


    //地形効果
    //種族添え字
    public static readonly List<string> STR_GEOGRAPHDATASET_EFFECT = new List<string>()
    {
        "男", "女",
        "人", "魔", "神",
        "獣", "陸", "樹", "海", "器", "竜", "死", "蟲", "炎", "雷", "氷", "毒", "飛", "騎",
        "夜", "超"
    };
    //初期値0
    public static readonly int INIT_GEOGRAPHDATASET_EFFECT = 0;
    //効果値最小最大値
    public static readonly int
        MIN_GEOGRAPHDATASET_EFFECT = -99,
        MAX_GEOGRAPHDATASET_EFFECT = 99;
    //種類最小最大値
    public static readonly int
        MIN_GEOGRAPHDATASET_TYPE = 0,
        MAX_GEOGRAPHDATASET_TYPE = 999999;
    /// <summary>
    /// GEOGRAPHDATASET_EFFECT reads 21 from STR_GEOGRAPHDATASET_EFFECT: one effect value per race
    /// character, each between -99 and 99 and starting at 0.
    /// </summary>
    public static readonly int
        GEOGRAPHDATASET_IMAGE = 2,
        GEOGRAPHDATASET_EFFECT = STR_GEOGRAPHDATASET_EFFECT.Count;


    //---ゲーム用---
    //難易度列挙
    public enum ENUM_DIFFICULTY { VeryEasy, Easy, Normal, Hard, VeryHard, Nightmare };
    /// <summary>
    /// Six difficulty names, 0 to 5, matching ENUM_DIFFICULTY. MIN_DIFFICULTY is 0, INIT_DIFFICULTY
    /// is Normal = 2, and MAX_DIFFICULTY is 6 - 1 = 5.
    /// </summary>
    public static readonly List<string> STR_DIFFICULTY = new List<string>() {
        "VeryEasy", "Easy", "Normal", "Hard", "VeryHard", "Nightmare"
    };
    //バーサク名称列挙
    public enum ENUM_DIFFICULTY2 { バーサク零, バーサク壱, バーサク弐, バーサク参, バーサク肆, バーサク伍, バーサク陸, バーサク漆, バーサク捌, バーサク玖 };
    /// <summary>
    /// Ten labels, 0 to 9, for ENUM_DIFFICULTY2. The labels use full-width digits while the enum
    /// names use kanji numerals, so only the index ties them together. MIN and INIT are both 0, and
    /// MAX is 10 - 1 = 9.
    /// </summary>
    public static readonly List<string> STR_DIFFICULTY2 = new List<string>() {
        "バーサク０", "バーサク１", "バーサク２", "バーサク３", "バーサク４", "バーサク５", "バーサク６", "バーサク７", "バーサク８", "バーサク９"
    };

    //ゲームモード列挙
    public enum ENUM_GAMEMODE { 通常モード, 専用モード };
    public static readonly List<string> STR_GAMEMODE = new List<string>() {
        "通常モード", "専用モード"
    };
    //戦力引継ぎ列挙
    public enum ENUM_TRANSFERS { 引継無し, 通常引継 };
    /// <summary>
    /// Two labels for ENUM_TRANSFERS, 引継無し = 0 and 通常引継 = 1. Each label adds text in parentheses
    /// that the enum names do not carry.
    /// </summary>
    public static readonly List<string> STR_TRANSFERS = new List<string>() {
        "引継無し(新生軍)", "通常引継(遺産相続)"
    };

    //戦果列挙
    public enum ENUM_RESULT
    {
        /// <summary>
        /// Values start at -3, so 勝利 = -2, 完勝 = -1, 戦闘中 = 0, 完敗 = 1, 惜敗 = 2 and 撤退 = 3. MIN_RESULT
        /// and MAX_RESULT take -3 and 3 from the first and last members.
        /// </summary>
        skip勝利 = -3, 勝利, 完勝, 戦闘中, 完敗, 惜敗, 撤退
    }
    /// <summary>
    /// STR_RESULT starts at skip勝利, so the label for a result is STR_RESULT[(int)value + 3]. For
    /// example 完敗 = 1 reads index 4, "完敗&lt;全滅&gt;". Indexing with the raw value picks a label
    /// three places early, or throws for negative values.
    /// </summary>
    public static readonly List<string> STR_RESULT = new List<string>() {
        "skip勝利", "勝利<優勢>", "完勝<全滅>", "戦闘中", "完敗<全滅>", "惜敗<劣勢>", "撤退"
    };
    //バトル終了時の報酬戦果列挙
    public enum ENUM_FINALREWARDLIST
    {
        /// <summary>
        /// Six reward kinds, 0 to 5, matching STR_FINALREWARDLIST and GAMEDATA_FINALREWARDLIST = 6.
        /// The first four share names and order with ENUM_PAY's non-negative members and with
        /// ENUM_BASEINFO_TYPE.
        /// </summary>
        食料, 魔力, 資材, 資金, 戦果ダメージ累計, 被害ダメージ累計
    }
    public static readonly List<string> STR_FINALREWARDLIST = new List<string>() {
        "食料", "魔力", "資材", "資金", "戦果ダメージ累計", "被害ダメージ累計"
    };


    /// <summary>
    /// MAX_DIFFICULTY depends on STR_DIFFICULTY being built first; with the six current names it is
    /// 5.
    /// </summary>
    public static readonly int
        //難易度最小最大値
        MIN_DIFFICULTY = (int)ENUM_DIFFICULTY.VeryEasy, 
        INIT_DIFFICULTY = (int)ENUM_DIFFICULTY.Normal,
        MAX_DIFFICULTY = STR_DIFFICULTY.Count - 1;
    public static readonly int
        //難易度最小最大値
        MIN_DIFFICULTY2 = (int)ENUM_DIFFICULTY2.バーサク零, 
        INIT_DIFFICULTY2 = (int)ENUM_DIFFICULTY2.バーサク零,
        MAX_DIFFICULTY2 = STR_DIFFICULTY2.Count - 1;
    //ゲームモード
    public static readonly int MIN_GAMEMODE = 0, MAX_GAMEMODE = STR_GAMEMODE.Count - 1;
    //戦力引継ぎ最小最大値
    public static readonly int MIN_TRANSFERS = 0, MAX_TRANSFERS = STR_GAMEMODE.Count - 1;

    //ターン数の総合最小最大値
    public static readonly int MIN_TURN = 0, MAX_TURN = 999;
    //ミッション分の最小最大値
    public static readonly int MIN_MISSIONS = 0, MAX_MISSIONS = 999;
    //章分の最小最大値
    public static readonly int MIN_CHAPTER = 0, MAX_CHAPTER = FORCEDATA_RESULTINFO - 1;
    //ＳＴＡＧＥ分の最小最大値
    public static readonly int MIN_STAGE = -1, MAX_STAGE = 99999;
    //エピソードの進捗部分の最小最大値
    public static readonly int MIN_ADVANCE = 0, MAX_ADVANCE = 999999999;
    //画面モードの最小最大値
    public static readonly int MIN_SCREENMODE = (int)ENUM_SCREENMODE.ホーム, MAX_SCREENMODE = (int)ENUM_SCREENMODE.設定;
    public static readonly int MIN_MISSIONCLEAR = 0, MAX_MISSIONCLEAR = 99;
    public static readonly int MIN_LAW = 0, MAX_LAW = 999;
    public static readonly int MIN_CHAOS = 0, MAX_CHAOS = 999;
    public static readonly int MIN_RUIN = 0, MAX_RUIN = 999;
    public static readonly int MIN_MOVED = 0, MAX_MOVED = 99;
    //ルート数の最小最大値
    public static readonly int MIN_ROUTE = 0, MAX_ROUTE = (int)ENUM_ROUTE.ニュートラル;
    //ステージ攻略数の最小最大値
    public static readonly int MIN_CLEAR = 0, MAX_CLEAR = 999;
    //ゲームオーバー回数の最小最大値
    public static readonly int MIN_GAMEOVER = 0, MAX_GAMEOVER = 999;
    //戦果の最小最大値
    public static readonly int MIN_RESULT = (int)ENUM_RESULT.skip勝利, MAX_RESULT = (int)ENUM_RESULT.撤退;
    //一回の戦闘のラウンド最大数
    public static readonly int MIN_BATTLEROUND = 0, MAX_BATTLEROUND = 10;
    //獲得報酬の最小最大値
    public static readonly int MIN_FINALREWARDLIST = 0, MAX_FINALREWARDLIST = 9999999;

    //連戦値の最小最大値
    public static readonly int MIN_COUNTBATTLE = 1, MAX_COUNTBATTLE = 9999;

    public static readonly int GAMEDATA_BONUS = 4;
    public static readonly int GAMEDATA_STARTTIME = 2;
    //BGMの領域
    public static readonly int GAMEDATA_BGM = 4;
    //インフォメーションの領域
    public static readonly int GAMEDATA_MESSAGE = 20;
    public static readonly int GAMEDATA_SCRIPTS = 200;
    public static readonly int GAMEDATA_FINALVIEWLIST = 10;
    public static readonly int GAMEDATA_FINALREWARDLIST = 6;
    public static readonly int GAMEDATA_MISSIONBATTLEDATAS = 4;


    //フェイズデータ
    public static readonly int
    MIN_PHASEDATA_BASIC = 0,
    MAX_PHASEDATA_BASIC = MAX_DOMINION;
    public static readonly int
    MIN_PHASEDATA_ADD = 0,
    MAX_PHASEDATA_ADD = 99;

    public static readonly int
    MIN_PHASEDATA_NOW = 0,
    MAX_PHASEDATA_NOW = 99;



    //ミッションデータセットのカテゴリ名前列挙
    public enum ENUM_MISSIONDATASET_CATEGORY
    {
        /// <summary>
        /// Four categories, 0 to 3, in the order of STR_MISSIONDATASET_CATEGORY, whose Count sets
        /// MAX_MISSIONDATASET_CATEGORY to 3. That list ends with a trailing comma, which C# allows
        /// and which adds no entry.
        /// </summary>
        ダンジョン,
        バトルイベント,
        Ｈイベント,
        会話イベント
    }
    public static readonly List<string> STR_MISSIONDATASET_CATEGORY = new List<string>() {
        "ダンジョン" , "バトルイベント" , "Ｈイベント" , "会話イベント",
    };


    //章分の最小最大値
    public static readonly int
        MIN_MISSIONDATASET_CHAPTER = -2,
        MAX_MISSIONDATASET_CHAPTER = 8;

    public static readonly int
        MIN_MISSIONDATASET_TYPE = -1,
        MAX_MISSIONDATASET_TYPE = 99;
    public static readonly int
        MIN_MISSIONDATASET_CATEGORY = 0,
        MAX_MISSIONDATASET_CATEGORY = STR_MISSIONDATASET_CATEGORY.Count - 1;
    /// <summary>
    /// Mission difficulty starts at 1, not 0, and ends at 9. The limit bounds below reuse -1 from
    /// ENUM_MISSIONDATASET_LIMIT.特殊条件 and the chapter maximum of 8.
    /// </summary>
    public static readonly int
        MIN_MISSIONDATASET_DIFF = 1,
        MAX_MISSIONDATASET_DIFF = 9;
    //期限値
    public static readonly int
        MIN_MISSIONDATASET_LIMIT = (int)ENUM_MISSIONDATASET_LIMIT.特殊条件,
        MAX_MISSIONDATASET_LIMIT = MAX_MISSIONDATASET_CHAPTER;
    public static readonly int
        MIN_MISSIONDATASET_MOVED = 0,
        MAX_MISSIONDATASET_MOVED = 9;
    public static readonly int
        MIN_MISSIONDATASET_COSTTURN = 0,
        MAX_MISSIONDATASET_COSTTURN = 99;
    public static readonly int
        MIN_MISSIONDATASET_PROVISION = 0,
        MAX_MISSIONDATASET_PROVISION = 999;
    public static readonly int
        MIN_MISSIONDATASET_GOAL = 0,
        MAX_MISSIONDATASET_GOAL = 999;
    public static readonly int
        MIN_MISSIONDATASET_ATTACKS = 0,
        MAX_MISSIONDATASET_ATTACKS = 999;
    public static readonly int MISSIONDATASET_CHARACTER = 2;
    /// <summary>
    /// REWARDDATA_RESOURCE and REWARDDATA_SPECIAL are both 6 entries long, and each resource amount
    /// is bounded from 0 to 99999.
    /// </summary>
    public static readonly int
        MIN_REWARDDATA_RESOURCE = 0,
        MAX_REWARDDATA_RESOURCE = 99999,
        REWARDDATA_RESOURCE = 6,
        REWARDDATA_SPECIAL = 6;
    /// <summary>
    /// Battle control results reuse MIN_RESULT and MAX_RESULT, -3 to 3, which is the full span of
    /// ENUM_RESULT.
    /// </summary>
    public static readonly int
        MIN_BATTLEDATACONTROL_RESULT = MIN_RESULT,
        MAX_BATTLEDATACONTROL_RESULT = MAX_RESULT;//最小最大値
    public static readonly int
        MIN_BATTLEDATACONTROL_ATTACKER = 0,
        MAX_BATTLEDATACONTROL_ATTACKER = 1;
    /// <summary>
    /// The enemy count and both assist counts chain back to BATTLEDATACONTROL_PLAYER, so changing
    /// that one 3 changes all four.
    /// </summary>
    public static readonly int
        BATTLEDATACONTROL_PLAYER = 3,
        BATTLEDATACONTROL_ENEMY = BATTLEDATACONTROL_PLAYER,
        BATTLEDATACONTROL_ASSISTPLAYER = BATTLEDATACONTROL_PLAYER,
        BATTLEDATACONTROL_ASSISTENEMY = BATTLEDATACONTROL_ASSISTPLAYER;
    public static readonly int
        ASSISTDATACONTROL_PLAYER = 3,
        ASSISTDATACONTROL_ENEMY = ASSISTDATACONTROL_PLAYER;




    //TitleDataSetの判定用変数群
    public enum ENUM_TITLEDATASET_POS { 両方可, 接頭のみ, 接尾のみ }
    /// <summary>
    /// Three placement rules, 0 to 2, for ENUM_TITLEDATASET_POS; MAX_TITLEDATASET_POS reads 2 from
    /// this list.
    /// </summary>
    public static readonly List<string> STR_TITLEDATASET_POS = new List<string>()
    {
        "両方可", "接頭のみ", "接尾のみ"
    };
    //ランクの最小最大値
    public static readonly int
        MIN_TITLEDATASET_RANK = 0,
        MAX_TITLEDATASET_RANK = 99;
    //位置の最小最大値
    public static readonly int
        MIN_TITLEDATASET_POS = 0,
        MAX_TITLEDATASET_POS = STR_TITLEDATASET_POS.Count - 1;
    //各メダルコスト分の項数
    public static readonly int TITLEDATASET_MEDAL = 3;
    //効果配列の項数
    public static readonly int TITLEDATASET_STATUS = 4;



    //ＳｃｒｉｐｔＥｖｅｎｔＤａｔａＳｅｔの判定用変数群
    public enum ENUM_SCRIPTEVENTDATASET_TYPE { 戦闘開始時, 勝利時,敗北時};
    /// <summary>
    /// 自軍側 = 0, 敵軍側 = 1 and 指定無し = 2, so MAX_SCRIPTEVENTDATASET_SIDE is 2.
    /// ENUM_SCRIPTEVENTDATASET_TYPE also runs from 0 to 2.
    /// </summary>
    public enum ENUM_SCRIPTEVENTDATASET_SIDE { 自軍側, 敵軍側, 指定無し};
    //イベントタイプの最小最大値
    public static readonly int
        MIN_SCRIPTEVENTDATASET_TYPE = (int)ENUM_SCRIPTEVENTDATASET_TYPE.戦闘開始時,
        MAX_SCRIPTEVENTDATASET_TYPE = (int)ENUM_SCRIPTEVENTDATASET_TYPE.敗北時;
    //侵略側の最小最大値
    public static readonly int
        MIN_SCRIPTEVENTDATASET_SIDE = (int)ENUM_SCRIPTEVENTDATASET_SIDE.自軍側,
        MAX_SCRIPTEVENTDATASET_SIDE = (int)ENUM_SCRIPTEVENTDATASET_SIDE.指定無し;



    //メダルカテゴリなし
    public static readonly int NON_MEDALDATA_CATEGORY = 0;
    //メダルカテゴリ値最大値
    public static readonly int
        MIN_MEDALDATA_CATEGORY = 1,
        MAX_MEDALDATA_CATEGORY = 999;

    //パッシブスキルデータの判定用変数群
    public enum ENUM_PASSIVEDATASET_TYPE
    {
        単体, 師団, 強化, 弱体, 開幕, 継続, 支援,
        /// <summary>
        /// 一般 is fixed at 10, which leaves 7, 8 and 9 unnamed. MAX_PASSIVEDATASET_TYPE takes 10
        /// from it, so a range check from 0 to 10 also accepts those three unnamed values.
        /// </summary>
        一般 = 10
    }
    public static readonly int
        //値の最小最大値
        MIN_PASSIVEDATASET_TYPE = (int)ENUM_PASSIVEDATASET_TYPE.単体,
        MAX_PASSIVEDATASET_TYPE = (int)ENUM_PASSIVEDATASET_TYPE.一般;
    //適用値の最小最大値
    public static readonly int
        MIN_PASSIVEDATASET_LIMIT = -999,
        INIT_PASSIVEDATASET_LIMIT = 0,
        MAX_PASSIVEDATASET_LIMIT = 999;


    //UnitLocalizationSet
    //攻撃セリフ項数
    public static readonly int UNITLOCALIZATIONSET_ATTACK = UNITDATA_ATTACK;
    //会話スクリプト項数
    public static readonly int UNITLOCALIZATIONSET_SCRIPT = UNITDATA_SCRIPT,
    UNITLOCALIZATIONSET_WINCOMM = UNITDATA_WINCOMM,
    UNITLOCALIZATIONSET_ENTRYCOMM = UNITDATA_WINCOMM;





    //UI処理用定数群
    public static readonly int INIT_ENCMAG = 1;

    //ドロップ
    public static readonly int ITEM_DROP_COUNT = 13;
    /// <summary>
    /// ITEM_RARE_COUNT is 14. This equals MAX_ITEMDATASET_RARE and the largest entry in both drop
    /// tables below.
    /// </summary>
    public static readonly int ITEM_RARE_COUNT = 14;
    /// <summary>
    /// Forty-three entries in non-decreasing order from 0 to 14: 0 once, 1 and 2 twice each, 3 to
    /// 13 three times each, and 14 five times. Any index used with this list must lie between 0 and
    /// 42.
    /// </summary>
    public static readonly List<int> DROP13 = new List<int>
    {
        0, 1, 1, 2, 2,
        3, 3, 3, 4, 4, 4, 5, 5, 5, 6, 6, 6, 7, 7, 7, 8, 8, 8,
        9, 9, 9, 10, 10, 10, 11, 11, 11, 12, 12, 12, 13, 13, 13,
        14, 14, 14, 14, 14
    };
    /// <summary>
    /// Fifty-six entries in non-decreasing order from 1 to 14: 1 three times, 2 to 13 four times
    /// each, and 14 five times. Valid indexes are 0 to 55, and unlike DROP13 this list never yields
    /// 0.
    /// </summary>
    public static readonly List<int> DROP14 = new List<int>
    {
        1, 1, 1,
        2, 2, 2, 2, 3, 3, 3, 3, 4, 4, 4, 4, 5, 5, 5, 5,
        6, 6, 6, 6, 7, 7, 7, 7, 8, 8, 8, 8, 9, 9, 9, 9,
        10, 10, 10, 10, 11, 11, 11, 11, 12, 12, 12, 12, 13, 13, 13, 13,
        14, 14, 14, 14, 14
    };

    //ミッション評価
    public static readonly List<string> STR_MISSION_RANK = new List<string>
    {
        "S", "A", "B", "C", "D", "E", "F", "G"
    };
    /// <summary>
    /// Index 0 is a null reference rather than an empty string. Concatenating it with + adds
    /// nothing, but calling a method on it throws. Index 1 is "+".
    /// </summary>
    public static readonly List<string> STR_MISSION_RANKPLUS = new List<string>
    {
        null, "+"
    };
    /// <summary>
    /// STR_MISSION_RANK runs from best to worst, S = 0 to G = 7, matching ENUM_MISSION_RANK. This
    /// list and the other REM_ lists with eight entries have one entry per rank index. For example
    /// rank B, index 2, reads border -2, point 16, stone 6 and score rate 400.
    /// </summary>
    public static readonly List<int> REM_BORDER = new List<int>
    {
        0, -1, -2, -3, -4, -6, -8, -10
    };
    /// <summary>
    /// Points fall from 48 through 32, 16, 8 and 4, then by one each step to 1.
    /// </summary>
    public static readonly List<int> REM_POINT = new List<int>
    {
        48, 32, 16, 8, 4, 3, 2, 1
    };
    public static readonly List<int> REM_STONE = new List<int>
    {
        10, 8, 6, 4, 3, 2, 1, 0
    };
    /// <summary>
    /// This list has only five entries, rising from 0 to 10. An index above 4, such as one taken
    /// from the eight ranks, throws ArgumentOutOfRangeException.
    /// </summary>
    public static readonly List<int> REM_GET_MATERIAL = new List<int>
    {
        0, 2, 4, 6, 10
    };
    public static readonly List<int> REM_SCORERATE = new List<int>
    {
        1000, 600, 400, 200, 100, 50, 20, 0
    };
    /// <summary>
    /// Fourteen entries that fall by 10 from 90 down to 10 at index 8 and stay at 0 from index 9
    /// onward. REM_FOODSTUFF_RATE holds the same numbers.
    /// </summary>
    public static readonly List<int> REM_CRUSHMONEY_RATE = new List<int>
    {
        90, 80, 70, 60, 50, 40, 30, 20, 10, 0, 0, 0, 0, 0
    };
    public static readonly List<int> REM_FOODSTUFF_RATE = new List<int>
    {
        90, 80, 70, 60, 50, 40, 30, 20, 10, 0, 0, 0, 0, 0
    };
    /// <summary>
    /// 9 is the first index at which REM_FOODSTUFF_RATE reads 0; the entries from index 9 to 13 are
    /// all 0.
    /// </summary>
    public static readonly int LIMIT_FOODSTUFF_RATE = 9;
    /// <summary>
    /// Eight strings, one per rank index. The first seven hold the same item name and the last one
    /// differs.
    /// </summary>
    public static readonly List<string> REM_ETC = new List<string>
    {
        "地獄のエリクサー", "地獄のエリクサー", "地獄のエリクサー", "地獄のエリクサー",
        "地獄のエリクサー", "地獄のエリクサー", "地獄のエリクサー", "腰蓑"
    };

    //メダリオン
    public static readonly int
        MIN_MEDALLION_REWARD = 1,
        MAX_MEDALLION_REWARD = 3;
    public static readonly float
        MIN_MEDALLION_RATE = 0f,
        MAX_MEDALLION_RATE = 6f;
    /// <summary>
    /// Fourteen entries: 100 at indexes 0 and 1, falling to 0 at index 7, then -1 from index 8 to
    /// 13. That -1 is a value distinct from the 0 at index 7.
    /// </summary>
    public static readonly List<int> REM_MEDALLION_LISTRATE = new List<int>
    {
        100, 100, 80, 60, 30, 20, 10, 0, -1, -1, -1, -1, -1, -1
    };

    /// <summary>
    /// DOMESTICFUNCTION_DOMINION_COUNT = 4 equals the member count of
    /// ENUM_DOMESTICFUNCTION_DOMINION_COUNT (自軍, 敵軍, 無所属, 総計).
    /// </summary>
    public static readonly int DOMESTICFUNCTION_DOMINION_COUNT = 4;

    //戦闘計算
    public static readonly string STR_BATTLECALC = "BattleCalc";
    /// <summary>
    /// Six battle division slots split evenly: 0 to 2 for the player side and 3 to 5 for the enemy
    /// side. Subtracting BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE (3) from an enemy slot gives the
    /// matching position from 0 to 2; for example slot 4 gives 1. The total count is 3 * 2 = 6.
    /// </summary>
    public static readonly int
        MIN_BATTLECALC_BATTLEDIVISION_PLAYER = 0,
        MAX_BATTLECALC_BATTLEDIVISION_PLAYER = 2,
        MIN_BATTLECALC_BATTLEDIVISION_ENEMY = 3,
        MAX_BATTLECALC_BATTLEDIVISION_ENEMY = 5,
        MIN_BATTLECALC_BATTLEDIVISION_POSITION = 0,
        MAX_BATTLECALC_BATTLEDIVISION_POSITION = 2,
        BATTLECALC_BATTLESIDE = 2,
        BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE = 3,
        BATTLECALC_BATTLEDIVISION_COUNT = BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE * 2;

    public static readonly int MAX_CHECKTARGETSKILL = 10;
    /// <summary>
    /// Five names at indexes 0 to 4 of ENUM_CHECKTARGET_DEF, whose 無し = -1 has no entry.
    /// STR_CHECKTARGET_DEF2 holds six IDs at 0 to 5, matching ENUM_CHECKTARGET_DEF2's extra member
    /// 防御布陣２ = 5.
    /// </summary>
    public static readonly List<string> STR_CHECKTARGET_DEF = new List<string>
    {
        "標的後逸", "前進防御", "防御布陣", "麻痺攻撃", "魅了攻撃"
    };
    public static readonly List<string> STR_CHECKTARGET_DEF2 = new List<string>
    {
        "J016", "J015", "L032", "H104", "H106", "U032"
    };
    public static readonly List<string> STR_G001_005 = new List<string>
    {
        "G001", "G002", "G003", "G004", "G005"
    };
    public static readonly List<string> STR_J001_007 = new List<string>
    {
        "J001", "J002", "J003", "J004", "J005", "J006", "J007"
    };
    /// <summary>
    /// Nine attack names aligned with ENUM_CHECKATTACKSKILL and with the nine IDs in
    /// STR_CHECKATTACKSKILLID, so a name and its ID share an index.
    /// </summary>
    public static readonly List<string> STR_CHECKATTACKSKILL = new List<string>
    {
        "側面攻撃", "遠隔攻撃", "遠隔反撃", "次元斬撃", "貫通攻撃", "扇形攻撃", "十字攻撃", "全域攻撃", "軍団攻撃"
    };
    public static readonly List<string> STR_CHECKATTACKSKILLID = new List<string>
    {
        "I010", "I011", "I012", "I016", "I001", "I002", "I003", "I004", "I005"
    };
    /// <summary>
    /// Seven defence names aligned with ENUM_CHECKDEFENCESKILL and with STR_CHECKDEFENCESKILLID.
    /// That ID list holds the same seven IDs as STR_J001_007 but is a separate List object.
    /// </summary>
    public static readonly List<string> STR_CHECKDEFENCESKILL = new List<string>
    {
        "側面無効", "遠隔無効", "貫通無効", "扇形無効", "十字無効", "全域無効", "範囲無効"
    };
    public static readonly List<string> STR_CHECKDEFENCESKILLID = new List<string>
    {
        "J001", "J002", "J003", "J004", "J005", "J006", "J007"
    };
    /// <summary>
    /// Four status labels in ENUM_STATUS order, from 攻撃 = 0 to 知力 = 3.
    /// </summary>
    public static readonly List<string> STR_STATUS = new List<string>
    {
        "攻撃", "防御", "速度", "知力"
    };

    /// <summary>
    /// The two entries share the same id but differ in timing and type, so matching on id alone
    /// cannot tell them apart.
    /// </summary>
    public static readonly List<ChangeSkillType> CHANGE_SKILLTYPE = new List<ChangeSkillType>
    {
        new ChangeSkillType("F009", SkillConfig.SkillBase.SkillTiming.ラウンド, SkillConfig.SkillBase.SkillType.Passive0),
        new ChangeSkillType("F009", SkillConfig.SkillBase.SkillTiming.継続, SkillConfig.SkillBase.SkillType.Passive2)
    };

    //スキル処理用の最小最大値
    public static readonly int
        MIN_BATTLESKILLWORK_A = 0, MAX_BATTLESKILLWORK_A = 100,
        MIN_BATTLESKILLWORK_B = 0, MAX_BATTLESKILLWORK_B = 100,
        MIN_BATTLESKILLWORK_C = 0, MAX_BATTLESKILLWORK_C = 100,
        MIN_BATTLESKILLWORK_D = 0, MAX_BATTLESKILLWORK_D = 999,
        MIN_BATTLESKILLWORK_D003 = 0, MAX_BATTLESKILLWORK_D003 = 100,
        MIN_BATTLESKILLWORK_D004 = 0, MAX_BATTLESKILLWORK_D004 = 600,
        MIN_BATTLESKILLWORK_E = 0, MAX_BATTLESKILLWORK_E = 100,
        MIN_BATTLESKILLWORK_F = 0, MAX_BATTLESKILLWORK_F = 100,
        MIN_BATTLESKILLWORK_G = 0, MAX_BATTLESKILLWORK_G = 1,
        MIN_BATTLESKILLWORK_H = 0, MAX_BATTLESKILLWORK_H = 999,
        MIN_BATTLESKILLWORK_H001 = 0, MAX_BATTLESKILLWORK_H001 = 8,
        MIN_BATTLESKILLWORK_H003 = 0, MAX_BATTLESKILLWORK_H003 = 50,
        MIN_BATTLESKILLWORK_H004 = 0, MAX_BATTLESKILLWORK_H004 = 2,
        MIN_BATTLESKILLWORK_H005 = 0, MAX_BATTLESKILLWORK_H005 = 1,
        MIN_BATTLESKILLWORK_H006 = 0, MAX_BATTLESKILLWORK_H006 = 2,
        MIN_BATTLESKILLWORK_H007 = 0, MAX_BATTLESKILLWORK_H007 = 1,
        MIN_BATTLESKILLWORK_H008 = 0, MAX_BATTLESKILLWORK_H008 = 1,
        MIN_BATTLESKILLWORK_H013 = 0, MAX_BATTLESKILLWORK_H013 = 100,
        COUNT_BATTLESKILLWORK_H014 = 2, RATE_BATTLESKILLWORK_H114 = 450,
        MIN_BATTLESKILLWORK_H015 = 0, MAX_BATTLESKILLWORK_H015 = 100,
        COUNT_BATTLESKILLWORK_H015 = 2, RATE_BATTLESKILLWORK_H115 = 850,
        MIN_BATTLESKILLWORK_H050 = 0, MAX_BATTLESKILLWORK_H050 = 1,
        MIN_BATTLESKILLWORK_H051 = 0, MAX_BATTLESKILLWORK_H051 = 1,
        MIN_BATTLESKILLWORK_H052 = 0, MAX_BATTLESKILLWORK_H052 = 100,
        MIN_BATTLESKILLWORK_I = 0, MAX_BATTLESKILLWORK_I = 1,
        MIN_BATTLESKILLWORK_I005 = 0, MAX_BATTLESKILLWORK_I005 = 3,
        MIN_BATTLESKILLWORK_I010 = 0, MAX_BATTLESKILLWORK_I010 = 999,
        MIN_BATTLESKILLWORK_I011 = 0, MAX_BATTLESKILLWORK_I011 = 1,
        MIN_BATTLESKILLWORK_I012 = 0, MAX_BATTLESKILLWORK_I012 = 1,
        MIN_BATTLESKILLWORK_I013 = 0, MAX_BATTLESKILLWORK_I013 = 999,
        MIN_BATTLESKILLWORK_I014 = 0, MAX_BATTLESKILLWORK_I014 = 999,
        MIN_BATTLESKILLWORK_I015 = 0, MAX_BATTLESKILLWORK_I015 = 99,
        MIN_BATTLESKILLWORK_I016 = 0, MAX_BATTLESKILLWORK_I016 = 75,
        MIN_BATTLESKILLWORK_I017 = 0, MAX_BATTLESKILLWORK_I017 = 999,
        MIN_BATTLESKILLWORK_I018 = 0, MAX_BATTLESKILLWORK_I018 = 75,
        MIN_BATTLESKILLWORK_I019 = 0, MAX_BATTLESKILLWORK_I019 = 999,
        MIN_BATTLESKILLWORK_I020 = 0, MAX_BATTLESKILLWORK_I020 = 999,
        MIN_BATTLESKILLWORK_I021 = 0, MAX_BATTLESKILLWORK_I021 = 90,
        MIN_BATTLESKILLWORK_I022 = 0, MAX_BATTLESKILLWORK_I022 = 6,
        MIN_BATTLESKILLWORK_I023 = 0, MAX_BATTLESKILLWORK_I023 = 999,
        MIN_BATTLESKILLWORK_I024 = 0, MAX_BATTLESKILLWORK_I024 = 1,
        MIN_BATTLESKILLWORK_I025 = 0, MAX_BATTLESKILLWORK_I025 = 100,
        MIN_BATTLESKILLWORK_I026 = 0, MAX_BATTLESKILLWORK_I026 = 1,
        MIN_BATTLESKILLWORK_I027 = 0, MAX_BATTLESKILLWORK_I027 = 1,
        MIN_BATTLESKILLWORK_I028 = 0, MAX_BATTLESKILLWORK_I028 = 999,
        MIN_BATTLESKILLWORK_I029 = 0, MAX_BATTLESKILLWORK_I029 = 999,
        MIN_BATTLESKILLWORK_J = 0, MAX_BATTLESKILLWORK_J = 1,
        MIN_BATTLESKILLWORK_J010 = 0, MAX_BATTLESKILLWORK_J010 = 100,
        MIN_BATTLESKILLWORK_J011 = 0, MAX_BATTLESKILLWORK_J011 = 999,
        MIN_BATTLESKILLWORK_J012 = 0, MAX_BATTLESKILLWORK_J012 = 75,
        MIN_BATTLESKILLWORK_J013 = 0, MAX_BATTLESKILLWORK_J013 = 999,
        MIN_BATTLESKILLWORK_J014 = 0, MAX_BATTLESKILLWORK_J014 = 1,
        MIN_BATTLESKILLWORK_J015 = 0, MAX_BATTLESKILLWORK_J015 = 1,
        MIN_BATTLESKILLWORK_J016 = 0, MAX_BATTLESKILLWORK_J016 = 1,
        MIN_BATTLESKILLWORK_J017 = 0, MAX_BATTLESKILLWORK_J017 = ExtraConstants.MAX_BATTLESKILLWORK_J017,
        MIN_BATTLESKILLWORK_J019 = 0, MAX_BATTLESKILLWORK_J019 = 80,
        MIN_BATTLESKILLWORK_J020 = 0, MAX_BATTLESKILLWORK_J020 = 999,
        MIN_BATTLESKILLWORK_J021 = 0, MAX_BATTLESKILLWORK_J021 = 100,
        MIN_BATTLESKILLWORK_J022 = 0, MAX_BATTLESKILLWORK_J022 = 90,
        MIN_BATTLESKILLWORK_J023 = 0, MAX_BATTLESKILLWORK_J023 = 1,
        MIN_BATTLESKILLWORK_J024 = 0, MAX_BATTLESKILLWORK_J024 = 1,
        MIN_BATTLESKILLWORK_J025 = 0, MAX_BATTLESKILLWORK_J025 = 999,
        MIN_BATTLESKILLWORK_J026 = 0, MAX_BATTLESKILLWORK_J026 = 999,
        MIN_BATTLESKILLWORK_J027 = 0, MAX_BATTLESKILLWORK_J027 = 100,
        MIN_BATTLESKILLWORK_J028 = 0, MAX_BATTLESKILLWORK_J028 = 100,
        MIN_BATTLESKILLWORK_J029 = 0, MAX_BATTLESKILLWORK_J029 = 50,
        MIN_BATTLESKILLWORK_J030 = 0, MAX_BATTLESKILLWORK_J030 = 1,
        MIN_BATTLESKILLWORK_J031 = 0, MAX_BATTLESKILLWORK_J031 = 1,
        MIN_BATTLESKILLWORK_J032 = 0, MAX_BATTLESKILLWORK_J032 = 999,
        MIN_BATTLESKILLWORK_J034 = 0, MAX_BATTLESKILLWORK_J034 = ExtraConstants.MAX_BATTLESKILLWORK_J034,
        MIN_BATTLESKILLWORK_K = 0, MAX_BATTLESKILLWORK_K = 99,
        MIN_BATTLESKILLWORK_L = 0, MAX_BATTLESKILLWORK_L = 999,
        MIN_BATTLESKILLWORK_M = 0, MAX_BATTLESKILLWORK_M = 999,
        MIN_BATTLESKILLWORK_M046 = 0, MAX_BATTLESKILLWORK_M046 = 100,
        MAX_BATTLESKILLWORK_M052 = 6,
        MIN_BATTLESKILLWORK_N = 0, MAX_BATTLESKILLWORK_N = 999,
        MIN_BATTLESKILLWORK_O001 = 0, MAX_BATTLESKILLWORK_O001 = 500,
        MIN_BATTLESKILLWORK_O002 = 0, MAX_BATTLESKILLWORK_O002 = 500,
        MIN_BATTLESKILLWORK_O003 = 0, MAX_BATTLESKILLWORK_O003 = 100,
        MIN_BATTLESKILLWORK_O004 = 0, MAX_BATTLESKILLWORK_O004 = 100,
        MIN_BATTLESKILLWORK_P = 0, MAX_BATTLESKILLWORK_P = 9,
        MIN_BATTLESKILLWORK_P010 = 0, MAX_BATTLESKILLWORK_P010 = 1,
        MIN_BATTLESKILLWORK_Q = 0, MAX_BATTLESKILLWORK_Q = 100,
        MIN_BATTLESKILLWORK_R001 = 0, MAX_BATTLESKILLWORK_R001 = 1,
        MIN_BATTLESKILLWORK_R002 = 0, MAX_BATTLESKILLWORK_R002 = 1,
        MIN_BATTLESKILLWORK_R003 = 0, MAX_BATTLESKILLWORK_R003 = 999,
        MIN_BATTLESKILLWORK_R004 = 0, COUNT_BATTLESKILLWORK_R004 = 14,
        MIN_BATTLESKILLWORK_R005 = 0, MAX_BATTLESKILLWORK_R005 = 75,
        MIN_BATTLESKILLWORK_R006 = 0, MAX_BATTLESKILLWORK_R006 = 1,
        MIN_BATTLESKILLWORK_S = -999, INIT_BATTLESKILLWORK_S = 0, MAX_BATTLESKILLWORK_S = 999,
        MIN_BATTLESKILLWORK_T = 0, MAX_BATTLESKILLWORK_T = 999,
        MIN_BATTLESKILLWORK_X = 0, MAX_BATTLESKILLWORK_X = MAX_RESOURCEDATA_ADD,
        MIN_BATTLESKILLWORK_Y = 0, MAX_BATTLESKILLWORK_Y = 999,
        MIN_BATTLESKILLWORK_Z = 0, MAX_BATTLESKILLWORK_Z = 999,
        MIN_BATTLESKILLWORK_Z038 = 0, MAX_BATTLESKILLWORK_Z038 = 1,
        MIN_BATTLESKILLWORK_Z039 = 0, MAX_BATTLESKILLWORK_Z039 = 1,
        MIN_BATTLESKILLWORK_Z044 = 0, MAX_BATTLESKILLWORK_Z044 = 1,
        MIN_BATTLESKILLWORK_Z045 = 0, MAX_BATTLESKILLWORK_Z045 = 1,
        MIN_BATTLESKILLWORK_Z046 = 0, MAX_BATTLESKILLWORK_Z046 = 1,
        MIN_BATTLESKILLWORK_Z047 = 0, MAX_BATTLESKILLWORK_Z047 = 1,
        MIN_BATTLESKILLWORK_Z048 = 0, MAX_BATTLESKILLWORK_Z048 = 1,
        MIN_BATTLESKILLWORK_Z_TOTAL = 0, MAX_BATTLESKILLWORK_Z_TOTAL = 25,
        MIN_BATTLESKILLWORK_TCS000 = 0, MAX_BATTLESKILLWORK_TCS000 = 999,
        MIN_BATTLESKILLWORK_TCS010 = 0, MAX_BATTLESKILLWORK_TCS010 = 999,
        MIN_BATTLESKILLWORK_TCS020 = 0, MAX_BATTLESKILLWORK_TCS020 = 99,
        MIN_BATTLESKILLWORK_TCS050 = 0, MAX_BATTLESKILLWORK_TCS050 = 500,
        MIN_BATTLESKILLWORK_TCS060 = 0, MAX_BATTLESKILLWORK_TCS060 = 50,
        MIN_BATTLESKILLWORK_TCS061 = 0, MAX_BATTLESKILLWORK_TCS061 = 2,
        MIN_BATTLESKILLWORK_TCS062 = 0, MAX_BATTLESKILLWORK_TCS062 = 1,
        MIN_BATTLESKILLWORK_TCS063 = 0, MAX_BATTLESKILLWORK_TCS063 = 2,
        MIN_BATTLESKILLWORK_TCS064 = 0, MAX_BATTLESKILLWORK_TCS064 = 1,
        MIN_BATTLESKILLWORK_TCS065 = 0, MAX_BATTLESKILLWORK_TCS065 = 1,
        MIN_BATTLESKILLWORK_TCS066 = 0, MAX_BATTLESKILLWORK_TCS066 = 1,
        MIN_BATTLESKILLWORK_TCS070 = 0, MAX_BATTLESKILLWORK_TCS070 = 999,
        MIN_BATTLESKILLWORK_TCS080 = 0, MAX_BATTLESKILLWORK_TCS080 = 999,
        MIN_BATTLESKILLWORK_TCS090 = 0, MAX_BATTLESKILLWORK_TCS090 = 100,
        MIN_BATTLESKILLWORK_TCS100 = 0, MAX_BATTLESKILLWORK_TCS100 = 100,
        RAND_BATTLESKILLWORK_H114 = 45,
        DAMAGE_BATTLESKILLWORK_H114 = 10,
        RAND_BATTLESKILLWORK_H115 = 85,
        MIN_BATTLESKILLWORK_H016 = -30, MAX_BATTLESKILLWORK_H016 = 30,
        SUB_H105 = 10,
        CHECK_BATTLESKILLWORK_CALCL03STATUS_MEMBER = 4,
        MIN_BATTLESKILLWORK_ENABLETACTICSSKILL = 0, MAX_BATTLESKILLWORK_ENABLETACTICSSKILL = 1;

    //係数
    public static readonly int
        INIT_COEFF_START = 1050,
        MIN_COEFF_START = 50,
        MAX_COEFF_START = 150,
        MIN_COEFF_RECOVERY = 100,
        MAX_COEFF_RECOVERY = 150,
        DAMAGE_LOYALTY = 10;
    public static readonly DOUBLE
        NON_JOB_CORRECT = (DOUBLE)1.0,
        MAX_JOB_CORRECT = (DOUBLE)1.5;
    /// <summary>
    /// BATTLESKILLWORK_DIVTACTICSSTATUS = 5 equals the member count of
    /// ENUM_BATTLESKILLWORK_DIVTACTICSSTATUS (POW, DEF, SPD, WIS, HP). That is one fewer than
    /// ENUM_DIVISIONDATA_STATUS, which adds MAXHP.
    /// </summary>
    public static readonly int BATTLESKILLWORK_DIVTACTICSSTATUS = 5;
    public static readonly List<int> BONUS_BATTLESKILLWORK_Q001 = new List<int> { 0, 9 };
    public static readonly string STR_SKILL_CRUSHFOOD = "F010";
    public static readonly int MAX_SKILL_L050 = 999;
    public static readonly List<int> SKILLDATA_H050 = new List<int> { 1000, 0 };
    public static readonly List<int> SKILLDATA_H051 = new List<int> { 1000, 0 };

    //状態異常
    public static readonly List<string> STR_TAGAILMENT = new List<string>
    {
        "H101", "H103", "H104", "H105", "H106", "H107", "H108", "H109", "H110", "H111", "H112", "H114", "H115"
    };
    /// <summary>
    /// Thirteen names aligned by index with the thirteen IDs in STR_TAGAILMENT and with the members
    /// of ENUM_TAGAILMENTNAME.
    /// </summary>
    public static readonly List<string> STR_TAGAILMENTNAME = new List<string>
    {
        "愚者の嘘", "毒化攻撃", "麻痺攻撃", "呪の一撃", "魅了攻撃", "封印攻撃", "解除攻撃",
        "攻撃削減", "防御削減", "速度削減", "知力削減", "凍結攻撃", "停止攻撃"
    };
    /// <summary>
    /// Built during type initialization by pairing index i of the name list with index i of the ID
    /// list, so both lists must be declared above it and must have the same length. ToDictionary
    /// throws on a duplicate name, and a longer name list throws an index error. Either failure
    /// surfaces as a TypeInitializationException on first use of the class. The field is not
    /// readonly, so it can be replaced at run time.
    /// </summary>
    public static Dictionary<string, string> TAGAILMENTNAME =
        Enumerable.Range(0, STR_TAGAILMENTNAME.Count).ToDictionary(i => STR_TAGAILMENTNAME[i], i => STR_TAGAILMENT[i]);
    /// <summary>
    /// STR_TAGAILMENT without its first ID: twelve entries aligned with ENUM_TAGAILMENT2NAME. Enum
    /// value i here matches STR_TAGAILMENT[i + 1]; for example 麻痺攻撃 is 1 here and 2 in
    /// ENUM_TAGAILMENTNAME.
    /// </summary>
    public static readonly List<string> STR_TAGAILMENT2 = new List<string>
    {
        "H103", "H104", "H105", "H106", "H107", "H108", "H109", "H110", "H111", "H112", "H114", "H115"
    };

    //BGM
    public static readonly string
        STR_BGM1 = "td16_bgm14",
        STR_BGM2 = "td16_bgm52",
        STR_BGM1E = "td16_bgm11",
        STR_BGM2E = "td16_bgm11";
    public static readonly int BGM_LATTER_CHAPTER = 5;
    public static readonly List<string> STR_PRIORITY_BGM = new List<string>
    {
        "td16_song_OP", "td16_song_OPoke", "td16_song_ED", "td16_song_EDoke",
        "tn16_bgm50", "tn16_bgm49", "tn16_bgm46", "tn16_bgm42",
        "tn16_bgm28", "tn16_bgm34", "tn16_bgm15", "tn16_bgm14"
    };

    //勢力名
    public static readonly List<string> STR_DOMINIONS_NAME = new List<string>
    {
        "魔王軍", "テレジア軍", "ティアリース軍", "アシワラ軍", "バルドラス軍", "ルガリア軍", "冥界軍",
        "終末の影", "アーキアン", "ニンフルサグ軍", "ルガリア遠征軍", "アンノウン", "亡者群", "予備"
    };

    //戦闘効果音
    public static readonly List<string> STR_BATTLE_SOUNDS = new List<string>
    {
        "ads02_human_sliding_01",
        "ads18_magic_ready_01",
        "bts02_decide01-low",
        "ads20_magic_holy_02",
        "ads19_magic_explosion_01",
        "ads02_human_dash_01",
        "ads14_shield_guard_01",
        "ads11_battlefield_shouts_03-low",
        "ads16_beatdown_01",
        "ads16_bomb_shot_01",
        "ads06_book_page_01",
        "ads08_stamp_02",
        "ads08_stamp_02",
        "ads08_stamp_03",
        "ads02_human_dashes_01"
    };

    /// <summary>
    /// Party data minimums reuse MIN_DIVISIONDATASET_POSITION, which is 0.
    /// </summary>
    public static readonly int
        MIN_PARTYDATA_DIVSSET = MIN_DIVISIONDATASET_POSITION,
        MIN_PARTYDATA_POSITION = MIN_DIVISIONDATASET_POSITION;
    public static readonly int PARTYDATA_DIVISION = 20;
    public static readonly int PARTYDATA_BATTLEMEMBER = 5;
    public static readonly int PARTYDATA_DIVSSET = 10;


    /// <summary>
    /// Fills a new list with cnt copies of n. For a reference type every slot holds the same
    /// object, so changing the fields of one entry changes them all. A cnt of 0 or less gives an
    /// empty list.
    /// </summary>
    static public List<T> SetInitialize<T>(int cnt, T n)
    {
        List<T> list = new List<T>();
        for (int i = 0; i < cnt; i++) list.Add(n);
        return list;
    }

    /// <summary>
    /// Calls new T() once per slot, so each entry is a separate object, unlike the overload that
    /// takes a value.
    /// </summary>
    static public List<T> SetInitialize<T>(int cnt) where T : new()
    {
        List<T> list = new List<T>();
        for (int i = 0; i < cnt; i++) list.Add(new T());
        return list;
    }

    /// <summary>
    /// Fills every slot with default(T), which is null for class types. The list has cnt entries
    /// but holds no objects until they are assigned.
    /// </summary>
    static public List<T> SetInitializeNull<T>(int cnt) where T : new()
    {
        List<T> list = new List<T>();
        for (int i = 0; i < cnt; i++) list.Add(default(T));
        return list;
    }

    /// <summary>
    /// Unlike the List overloads, new T[cnt] throws OverflowException for a negative cnt. Every
    /// element receives the same n, so a class value is shared across the whole array.
    /// </summary>
    static public T[] SetInitializeArray<T>(int cnt, T n)
    {
        T[] array = new T[cnt];
        T n2 = n != null ? n : default(T);
        for (int i = 0; i < cnt; i++) array[i] = n2;
        return array;
    }
    /// <summary>
    /// Calls new T() once per element, so the elements are independent objects.
    /// </summary>
    static public T[] SetInitializeArray<T>(int cnt) where T : new()
    {
        T[] array = new T[cnt];
        for (int i = 0; i < cnt; i++) array[i] = new T();
        return array;
    }



    /// <summary>
    /// Shallow copy: a new array of the same length that holds the same element references. The
    /// copy can be reassigned without touching n, but the objects inside are shared. A null n
    /// throws NullReferenceException at n.Length.
    /// </summary>
    static public T[] ArrayCopy<T>(T[] n)
    {
        T[] array = new T[n.Length];
        for (int i = 0; i < n.Length; i++) array[i] = n[i];
        return array;
    }

    /// <summary>
    /// Shallow copy into a new List. The caller gets a separate list object whose items are the
    /// same references. A null dat throws when the foreach starts.
    /// </summary>
    static public List<T> ListCopy<T>(List<T> dat)
    {
        List<T> list = new List<T>();
        foreach (var d in dat) list.Add(d);
        return list;
    }

    /// <summary>
    /// The same shallow array copy as ArrayCopy, under the ListCopy name.
    /// </summary>
    static public T[] ListCopy<T>(T[] n)
    {
        T[] array = new T[n.Length];
        for (int i = 0; i < n.Length; i++) array[i] = n[i];
        return array;
    }



    /// <summary>
    /// Builds each new item with Activator.CreateInstance(typeof(T), d), which needs a public
    /// constructor of T that takes one argument d fits, or the call throws MissingMethodException.
    /// The result holds new objects rather than shared references, copied as deeply as that
    /// constructor copies.
    /// </summary>
    static public List<T> ListClassCopy<T>(List<T> dat) where T : class
    {
        List<T> list = new List<T>();
        foreach (var d in dat) list.Add(Activator.CreateInstance(typeof(T), d) as T);
        return list;
    }
    
    /// <summary>
    /// データ用の区切り文字と半角スペースを全角に置き換えます。
    /// </summary>
    /// <param name="str">検査したい文字列</param>
    static public string CheckStr(string str)
    {
        return str.Replace('=', '＝').Replace('/', '／').Replace(';', '；').Replace(" ", "　");
    }


    /// <summary>
    /// リストを指定の項数にそろえる。
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="s">元のリスト</param>
    /// <param name="cnt">項数</param>
    /// <param name="n">不足分に入れる値</param>
    static public List<T> SetList<T>(List<T> s, int cnt, T n)
    {
        List<T> list;
        // When s already has exactly cnt entries, the same list object is returned, not a copy, so
        // later changes made through the result also affect s.
        if (s != null && s.Count == cnt) list = s;
        else
        {
            list = new List<T>();
            for (int i = 0; i < cnt; i++)
            {
                // Otherwise a new list is built: entries of s are kept while i < s.Count and the
                // remaining slots get n, so a longer s is cut to cnt and a shorter one is padded.
                // For s = {1, 2}, cnt = 4 and n = 0 the result is {1, 2, 0, 0}; for s = {1, 2, 3}
                // and cnt = 2 it is {1, 2}. A null s gives cnt copies of n.
                if (s != null && i < s.Count) list.Add(s[i]); else list.Add(n);
            }
        }

        return list;
    }

    static public List<T> SetList<T>(List<T> s, int cnt) where T : new()
    {
        List<T> list;
        // As in the other overload, an s of exactly cnt entries is returned as is. Otherwise each
        // missing slot gets its own new T(), so padded entries are independent objects.
        if (s != null && s.Count == cnt) list = s;
        else
        {
            list = new List<T>();
            for (int i = 0; i < cnt; i++)
            {
                if (s != null && i < s.Count) list.Add(s[i]); else list.Add(new T());
            }
        }

        return list;
    }

    /// <summary>
    /// packCount個ずつ並んだリストの各値を、compValの(最小,最大)の組で制限する。
    /// </summary>
    /// <param name="s">対象リスト</param>
    /// <param name="packCount">組の項数</param>
    /// <param name="compVal">最小最大値の並び</param>
    static public List<int> CompListInt(List<int> s, int packCount, params int[] compVal)
    {
        // The clamp runs only when compVal holds exactly one (min, max) pair per position in a
        // pack; otherwise s is returned unchanged. For example packCount 2 needs four values.
        if (packCount > 0 && packCount * 2 == compVal.Length)
        {
            for (int cnt = 0; cnt < s.Count;)
            {
                int cnt2 = 0, cnt3 = 0;
                // cnt2 walks the positions within the current pack, and cnt3 walks the matching
                // pair in compVal in steps of 2. The cnt + cnt2 < s.Count test stops a short final
                // pack early. With compVal {0, 10, -5, 5} and s {12, -7, 3, 8}, s becomes {10, -5,
                // 3, 5}.
                while (cnt2 < packCount && cnt + cnt2 < s.Count)
                {
                    // Math.Max applies the minimum first and Math.Min then applies the maximum.
                    // For a pair whose minimum is greater than its maximum, the result is always
                    // the maximum.
                    s[cnt + cnt2] = Math.Min(compVal[cnt3 + 1], Math.Max(compVal[cnt3], s[cnt + cnt2]));
                    cnt2 += 1;
                    cnt3 += 2;
                }
                // Advancing by cnt2 rather than by packCount also ends the for loop after a short
                // final pack. The list is changed in place and the same object is returned.
                cnt += cnt2;
            }
        }
        return s;
    }

    static public List<int> SetList2List(List<int> s1, List<int> s2, ENUM_SETPOWVAL sw)
    {
        List<int> list = new List<int>();
        // Null or empty input on either side returns an empty list instead of throwing.
        if (s1 != null && s1.Count > 0 && s2 != null && s2.Count > 0)
        {
            for (int cnt = 0; cnt < s1.Count; cnt++)
            {
                // The result has min(s1.Count, s2.Count) entries; the extra entries of the longer
                // list are ignored.
                if (cnt >= s2.Count) break;
                // 乗算 multiplies, 減算 subtracts, 加算 adds, and 代入 takes s2's value. Any other value,
                // including 除算 and 積算, takes the integer quotient s1/s2, truncated toward zero,
                // which throws DivideByZeroException when an s2 entry is 0. For s1 {7, 9}, s2 {2,
                // 3} and 除算 the result is {3, 3}.
                list.Add(
                sw == ENUM_SETPOWVAL.乗算
                ? s1[cnt] * s2[cnt]
                : sw == ENUM_SETPOWVAL.減算
                ? s1[cnt] - s2[cnt]
                : sw == ENUM_SETPOWVAL.加算
                ? s1[cnt] + s2[cnt]
                : sw == ENUM_SETPOWVAL.代入
                ? s2[cnt]
                : s1[cnt] / s2[cnt]);
            }
        }
        return list;
    }
    /// <summary>
    /// リストのoffsetからcnt個の値をvalで演算する
    /// </summary>
    /// <param name="lst">対象リスト</param>
    /// <param name="cnt">項数</param>
    /// <param name="offset">offset</param>
    /// <param name="sw">演算種別</param>
    /// <param name="val">演算値</param>
    static public void SetList2Val(List<int> lst, int cnt, int offset, ENUM_SETPOWVAL sw, params int[] val)
    {
        // Nothing happens unless lst exists, offset is 0 or more (greater than NONINDEX, -1), and
        // the range from offset to offset + cnt - 1 lies inside lst.
        if (lst != null && offset > NONINDEX && lst.Count >= cnt + offset)
        {
            for (int s1 = 0; s1 < cnt; s1++)
            {
                // Stops once val runs out, so with fewer values than cnt only that many entries
                // change. For lst {10, 20, 30, 40}, cnt 2, offset 1, 加算 and val {5, 6}, lst
                // becomes {10, 25, 36, 40}.
                if (s1 >= val.Length) break;
                // Changes lst in place. As in SetList2List, any value not matched earlier, which
                // covers 除算 and 積算, divides, and a 0 in val then throws.
                lst[offset + s1] =
                sw == ENUM_SETPOWVAL.乗算
                ? lst[offset + s1] * val[s1]
                : sw == ENUM_SETPOWVAL.減算
                ? lst[offset + s1] - val[s1]
                : sw == ENUM_SETPOWVAL.加算
                ? lst[offset + s1] + val[s1]
                : sw == ENUM_SETPOWVAL.代入
                ? val[s1]
                : lst[offset + s1] / val[s1];
            }
        }
    }
    /// <summary>
    /// A call that passes one int binds to this overload, because C# prefers a method's normal form
    /// over expanding params. Here the same val applies to all cnt entries, behind the same guard
    /// as the params version.
    /// </summary>
    static public void SetList2Val(List<int> lst, int cnt, int offset, ENUM_SETPOWVAL sw, int val)
    {
        if (lst != null && offset > NONINDEX && lst.Count >= cnt + offset)
        {
            // 積算 and 除算 both take the integer quotient by val, so a val of 0 throws
            // DivideByZeroException for those two. A value outside the enum leaves the entries
            // unchanged. For lst {10, 20, 30}, cnt 2, offset 0, 乗算 and val 3 the result is {30,
            // 60, 30}.
            for (int s1 = 0; s1 < cnt; s1++)
                lst[offset + s1] =
                sw == ENUM_SETPOWVAL.積算
                ? lst[offset + s1] / val
                : sw == ENUM_SETPOWVAL.除算
                ? lst[offset + s1] / val
                : sw == ENUM_SETPOWVAL.乗算
                ? lst[offset + s1] * val
                : sw == ENUM_SETPOWVAL.減算
                ? lst[offset + s1] - val
                : sw == ENUM_SETPOWVAL.加算
                ? lst[offset + s1] + val
                : sw == ENUM_SETPOWVAL.代入
                ? val
                : lst[offset + s1];
        }
    }

    static public int Rand100()
    {
        // UnityEngine.Random.Range with int arguments excludes the upper bound, so this returns 0
        // to 99. A test such as Rand100() < 25 is true for 25 of the 100 possible values.
        return UnityEngine.Random.Range(0, RATE100);
    }

    static public int Rand1000()
    {
        // Same as Rand100 but with RATE1000, so results run from 0 to 999 for per-mille draws.
        return UnityEngine.Random.Range(0, RATE1000);
    }

    /// <summary>
    /// Plain holder that pairs a skill id with a timing and a type. The constructor sets the public
    /// fields, which can still be changed afterwards.
    /// </summary>
    public class ChangeSkillType
    {
        public string id;
        public SkillConfig.SkillBase.SkillTiming timing;
        public SkillConfig.SkillBase.SkillType type;

        public ChangeSkillType(string i, SkillConfig.SkillBase.SkillTiming tm, SkillConfig.SkillBase.SkillType tp)
        {
            id = i;
            timing = tm;
            type = tp;
        }
    }

    //メニュー
    public enum ENUM_MENU_INDEX
    {
        作戦, 編成, 装備, 産卵
    }

    /// <summary>
    /// Operation codes read by SetList2List and SetList2Val: 代入 0, 加算 1, 減算 2, 乗算 3, 除算 4, 積算 5.
    /// </summary>
    public enum ENUM_SETPOWVAL { 代入, 加算, 減算, 乗算, 除算, 積算 }

    //母体ＩＤ列挙
    public enum ENUM_UNITDATASET_MOTHER { 一般雇用 = -1 }

    //行動
    public enum ENUM_STANDBY { 雇用前 = -1, 雇用中, 編成中, 配置中, 行動済 };

    public enum ENUM_TARGETH101 { 無し = -1, プレイヤー側, 敵側 }

    public enum ENUM_UNITDATASET_EFFECTTYPE { 通常表示, ターゲット単体表示, ユニットエリア中央単体表示 }

    public enum ENUM_UNITDATASET_SIZE { 通常サイズ, 大サイズ }

    public enum ENUM_RELEASE { 未解放 = -1, 解放済, 雇用中, 離脱中 }

    public enum ENUM_DIVINE { 無し = -1, 火, 水, 風, 土, 光, 闇 }

    /// <summary>
    /// Only -1, 0, 1 and 99 have names. MIN_DOMINION and MAX_DOMINION allow -1 to 99, so the values
    /// 2 to 98 are valid without names. PLYER_DOMINION takes 0 from 自軍勢力.
    /// </summary>
    public enum ENUM_DOMINION { 未所属中立 = -1, 自軍勢力 = 0, 敵軍勢力 = 1, 敵軍勢力最大 = 99 }

    public enum ENUM_DOMINIONS_NAME
    {
        /// <summary>
        /// Fourteen members aligned by index with STR_DOMINIONS_NAME.
        /// </summary>
        魔王軍, テレジア軍, ティアリース軍, アシワラ軍, バルドラス軍, ルガリア軍, 冥界軍,
        終末の影, アーキアン, ニンフルサグ軍, ルガリア遠征軍, アンノウン, 亡者群, 予備
    }

    /// <summary>
    /// Only four points on a scale from -6 to 5 have names. MIN_DIVISIONDATASET_AI and
    /// MAX_DIVISIONDATASET_AI take -6 and 5 from here, and INIT_DIVISIONDATASET_AI is 0, which
    /// equals 行動変化無し.
    /// </summary>
    public enum ENUM_DIVISIONDATASET_AI { 侵攻率加算なし = -6, 防御指向最大値 = -5, 行動変化無し = 0, 攻撃指向最大値 = 5 }

    public enum ENUM_DIVISIONDATASET_USEASSIST { 使用しない, リーダー }

    public enum ENUM_DIVISIONDATASET_USESKILL
    {
        /// <summary>
        /// Named endpoints of a scale from -100 to 100, with 均等抽選 = 0 in the middle. The data set's
        /// bounds and initial value come from 高コスト優先最大値, リーダー優先最大値 and 均等抽選.
        /// </summary>
        高コスト優先最大値 = -100, 高コスト優先最低値 = -1, 均等抽選 = 0, リーダー優先最低値 = 1, リーダー優先最大値 = 100
    }

    public enum ENUM_DIVISIONDATA_STATE { 攻撃, 防衛, 要撃, 待機 }

    /// <summary>
    /// Six members; DIVISIONDATA_STATUS stores this count.
    /// </summary>
    public enum ENUM_DIVISIONDATA_STATUS { POW, DEF, SPD, WIS, HP, MAXHP }

    public enum ENUM_DIVISIONDATA_STRATEGY { 攻撃重視, 防御重視, 速度重視 }

    public enum ENUM_DIVISIONDATA_TARGET { ＤＥＦＨＰ低順, リーダー優先, コスト高順 }

    /// <summary>
    /// Player is an alias equal to 自軍, 0.
    /// </summary>
    public enum ENUM_DIVISIONDATACONTROL_SIDE { 自軍, 敵軍, Player = 自軍 }

    public enum ENUM_DOMESTICDATA_MAPCOUNT { 自軍, 敵軍, 無所属, 総計 }

    public enum ENUM_DOMESTICFUNCTION_DOMINION_COUNT { 自軍, 敵軍, 無所属, 総計 }

    public enum ENUM_GEOGRAPHDATASET_EFFECT
    {
        男, 女, 人, 魔, 神, 獣, 陸, 樹, 海, 器, 竜, 死, 蟲, 炎, 雷, 氷, 毒, 飛, 騎, 夜, 超
    }

    public enum ENUM_HEROINE_STATUS { 善, 悪, 覚醒 }

    public enum ENUM_HEROINE_TYPE { 初期加入, 共通加入, ロウのみ, カオスのみ, ボーナス加入 }

    public enum ENUM_MISSIONDATASET_LIMIT { 特殊条件 = -1, 期限無し = 0 }

    public enum ENUM_MISSION_RANK { Ｓ評価, Ａ評価, Ｂ評価, Ｃ評価, Ｄ評価, Ｅ評価, Ｆ評価, Ｇ評価 }

    /// <summary>
    /// ニュートラル = 6 is the last member and sets MAX_ROUTE.
    /// </summary>
    public enum ENUM_ROUTE { 共通, ロウ, カオス, トゥルー, ゲームオーバー, 中途エンド, ニュートラル }

    /// <summary>
    /// ホーム = 0 to 設定 = 9 supply the screen mode bounds.
    /// </summary>
    public enum ENUM_SCREENMODE { ホーム, ミッション選択, 編成, 装備, 雇用, 内政, 報償, ＳＬＧ, 戦闘, 設定 }

    public enum ENUM_STATUS { 攻撃, 防御, 速度, 知力 }

    public enum ENUM_BATTLESKILLWORK_DIVTACTICSSTATUS { POW, DEF, SPD, WIS, HP }

    public enum ENUM_CHECKATTACKSKILL { 側面攻撃, 遠隔攻撃, 遠隔反撃, 次元斬撃, 貫通攻撃, 扇形攻撃, 十字攻撃, 全域攻撃, 軍団攻撃 }

    /// <summary>
    /// The first nine members and their values match ENUM_CHECKATTACKSKILL, and 通常攻撃 is fixed at
    /// 10, leaving 9 unnamed. A cast converts values 0 to 8 between the two enums with the same
    /// names.
    /// </summary>
    public enum ENUM_CHECKATTACKSKILL2 { 側面攻撃, 遠隔攻撃, 遠隔反撃, 次元斬撃, 貫通攻撃, 扇形攻撃, 十字攻撃, 全域攻撃, 軍団攻撃, 通常攻撃 = 10 }

    public enum ENUM_CHECKDEFENCESKILL { 側面無効, 遠隔無効, 貫通無効, 扇形無効, 十字無効, 全域無効, 範囲無効 }

    public enum ENUM_CHECKTARGET_DEF { 無し = -1, 標的後逸, 前進防御, 防御布陣, 麻痺攻撃, 魅了攻撃 }

    public enum ENUM_CHECKTARGET_DEF2 { 無し = -1, 標的後逸, 前進防御, 防御布陣, 麻痺攻撃, 魅了攻撃, 防御布陣２ }

    public enum ENUM_ENABLETACTICSSKILL { 未使用, 使用中 }

    public enum ENUM_TAGAILMENTNAME
    {
        愚者の嘘, 毒化攻撃, 麻痺攻撃, 呪の一撃, 魅了攻撃, 封印攻撃, 解除攻撃,
        攻撃削減, 防御削減, 速度削減, 知力削減, 凍結攻撃, 停止攻撃
    }

    public enum ENUM_TAGAILMENT2NAME
    {
        毒化攻撃, 麻痺攻撃, 呪の一撃, 魅了攻撃, 封印攻撃, 解除攻撃,
        攻撃削減, 防御削減, 速度削減, 知力削減, 凍結攻撃, 停止攻撃
    }

    public enum ENUM_TIMING_NOW
    {
        初期設定, 開幕スキル効果発動, 戦闘前会話, コマンド入力, ラウンド開始スキル効果, 戦術スキル効果,
        ユニット戦闘, ラウンド終了スキル効果, 継続スキル効果, 報酬スキル効果, 勝敗報酬判定, 戦闘後会話, 戦闘結果表示
    }

    /// <summary>
    /// [Flags] only changes how ToString formats combined values; the values themselves pack three
    /// fields into one int. Bits 0 to 7 hold a target order from 0 to 2. Bits 8 to 15 hold 0x80
    /// plus a selection number from 0 to 5. Bits 16 to 23 hold 0x80 plus a division number from 0
    /// to 2. For example 選択二 | 師団一 | リーダー is 0x8200 | 0x810000 | 1 = 0x818201.
    /// </summary>
    [Flags]
    public enum FLAGS_TARGET
    {
        /// <summary>
        /// DEFHP低順 is 0, so HasFlag(DEFHP低順) is true for every value; the low byte has to be
        /// compared instead.
        /// </summary>
        DEFHP低順 = 0,
        リーダー = 1,
        コスト = 2,
        選択零 = 0x8000,
        /// <summary>
        /// 選択三 (0x8300) and 選択五 (0x8500) contain the 0x0100 bit, so HasFlag(選択一) is also true for
        /// them. Compare (value &amp; 0xFF00) with the member to test for one selection.
        /// </summary>
        選択一 = 0x8100,
        選択二 = 0x8200,
        選択三 = 0x8300,
        選択四 = 0x8400,
        選択五 = 0x8500,
        /// <summary>
        /// 選択無 is ~0xFF00, every bit except bits 8 to 15, so value &amp; 選択無 clears the selection
        /// byte and keeps the rest: 0x818201 &amp; 選択無 = 0x810001.
        /// </summary>
        選択無 = ~0xFF00,
        師団零 = 0x800000,
        師団一 = 0x810000,
        師団二 = 0x820000,
        /// <summary>
        /// 師団無 is ~0xFF0000 and clears bits 16 to 23 the same way: 0x818201 &amp; 師団無 = 0x008201.
        /// </summary>
        師団無 = ~0xFF0000
    }
}
