/*
 * Holds shared, fixed keys and tables as compile-time constants and static members, grouped by
 * use: route codes, a medal-condition table keyed by stage ID, save-flag names in FlgKey, and unit
 * ID strings in UnitData. The outer class is never instantiated. Callers read the values directly
 * by name. Because the flag and unit values are plain strings, any lookup or comparison against
 * them depends on the exact text of each value.
 */
using System.Collections.Generic;

namespace Constants
{
    ///<summary>
    ///データ用定義の固定定数定義関連
    ///</summary>
    public class DataConstants
    {
        /// <summary>
        /// Route codes are kept as strings, not numbers, so callers must compare them as text, for
        /// example ROUTE_23 against another string.
        /// </summary>
        public const string ROUTE_23 = "23";
        public const string ROUTE_32 = "32";
        public const string ROUTE_99 = "99";
        /// <summary>
        /// The trailing semicolon is part of the stored value, so code that matches or joins this
        /// tag gets the semicolon with it.
        /// </summary>
        public const string SAVE_TAG_CONTROL = "saveTagControl;";

        /// <summary>
        /// Each stage key maps to exactly four counts. In every entry the third value equals the
        /// larger of the first two; for example, E17-16 holds {13, 9, 13} and E17-17 holds {9, 13,
        /// 13}. The fourth value is 0 except in the last three stages, where it is 1, 3 and 6.
        /// E17-01 to E17-08 use new int[4], which the language fills with zeros. The field is
        /// readonly, but that fixes only the dictionary reference, not its entries or arrays.
        /// </summary>
        public static readonly Dictionary <string, int[]> MEDAL_CONDITIONS = new Dictionary<string, int[]>()
        {
            // 難易度別のクリア条件数を定義する
            {"E17-01", new int[4]},
            {"E17-02", new int[4]},
            {"E17-03", new int[4]},
            {"E17-04", new int[4]},
            {"E17-05", new int[4]},
            {"E17-06", new int[4]},
            {"E17-07", new int[4]},
            {"E17-08", new int[4]},
            {"E17-09", new int[]{2, 2, 2, 0}},
            {"E17-10", new int[]{4, 4, 4, 0}},
            {"E17-11", new int[]{4, 1, 4, 0}},
            {"E17-12", new int[]{1, 4, 4, 0}},
            {"E17-13", new int[]{5, 3, 5, 0}},
            {"E17-14", new int[]{3, 5, 5, 0}},
            {"E17-15", new int[]{7, 7, 7, 0}},
            {"E17-16", new int[]{13, 9, 13, 0}},
            {"E17-17", new int[]{9, 13, 13, 0}},
            {"E17-18", new int[]{18, 13, 18, 0}},
            {"E17-19", new int[]{13, 18, 18, 0}},
            {"E17-20", new int[]{20, 20, 20, 0}},
            {"E17-21", new int[]{24, 24, 24, 0}},
            {"E17-22", new int[]{36, 25, 36, 0}},
            {"E17-23", new int[]{25, 36, 36, 0}},
            {"E17-24", new int[]{42, 30, 42, 0}},
            {"E17-25", new int[]{42, 30, 42, 0}},
            {"E17-26", new int[]{48, 36, 48, 0}},
            {"E17-27", new int[]{36, 48, 48, 0}},
            {"E17-28", new int[]{44, 44, 44, 0}},
            {"E17-29", new int[]{50, 50, 50, 0}},
            {"E17-30", new int[]{56, 48, 56, 0}},
            {"E17-31", new int[]{48, 56, 56, 0}},
            {"E17-32", new int[]{52, 64, 64, 0}},
            {"E17-33", new int[]{64, 52, 64, 0}},
            {"E17-34", new int[]{65, 80, 80, 0}},
            {"E17-35", new int[]{80, 65, 80, 0}},
            {"E17-36", new int[]{80, 90, 90, 0}},
            {"E17-37", new int[]{90, 80, 90, 0}},
            {"E17-38", new int[]{95, 95, 95, 0}},
            {"E17-39", new int[]{100, 100, 100, 1}},
            {"E17-40", new int[]{105, 105, 105, 3}},
            {"E17-41", new int[]{110, 110, 110, 6}},
        };

        /// <summary>
        /// A private constructor stops instances from being made, since every member is reached
        /// through the type name.
        /// </summary>
        private DataConstants()
        {
        }

        ///<summary>
        ///継続用データのフラグ名定義
        ///</summary>
        public static class FlgKey
        {
            /// <summary>
            /// Each SYS_CLEAR_* key has a matching CLEAR_* key with the same suffix, and the two
            /// are separate flags. Flag code tells them apart only by these exact strings.
            /// </summary>
            public const string SYS_CLEAR_LAW = "sysClearLaw";
            public const string SYS_CLEAR_CHAOS = "sysClearChaos";
            public const string SYS_CLEAR_TRUE = "sysClearTrue";
            public const string SYS_CLEAR_MAX_DIFF = "sysClearMaxDiff";
            public const string SYS_CLEAR_MAX_BERSERK = "sysClearMaxBerserk";
            public const string LAST_MAIN_SCENARIO = "lastMainScenario";
            public const string CLEAR_LAW = "clearLaw";
            public const string CLEAR_CHAOS = "clearChaos";
            public const string CLEAR_TRUE = "clearTrue";
            public const string CLEAR_MAX_DIFF = "clearMaxDiff";
            public const string CLEAR_MAX_BERSERK = "clearMaxBerserk";
            public const string OPEN_INDIV_SCENARIO = "openIndeviScenario";
            public const string SELECT_ROUTE = "selectRoute";
            public const string UNIT_UNCHANGING = "unitUnchanging";
            public const string FREE_BATTLE_LEVEL_PLUS = "fb_LvPlus";
            public const string EndFlg = "endflg";
            public const string PLUS_ENEMY_LEVEL = "plusEnemyLevel";
            public const string NEW_ARMY_MODE = "newArmyMode";
            public const string DISP_HOWTO = "DispHowto";
        }

        ///<summary>
        ///ユニットID定義
        ///</summary>
        public static class UnitData
        {
            /// <summary>
            /// Base unit IDs are single letters, plus the x1–x4 and y1–y4 series and the letters w
            /// and v. This nested class shares its name with the DataSet.UnitData type used in
            /// FunctionSets, so refer to it as DataConstants.UnitData where both are in scope.
            /// </summary>
            public const string REGIUS = "a";
            public const string ISHTAR = "b";
            public const string URSULA = "c";
            public const string MYSTARIA = "d";
            public const string HIMIKA = "e";
            public const string RINRIN = "f";
            public const string LURIE = "g";
            public const string ALICE = "h";
            public const string TURIN = "i";
            public const string IZAYOI = "j";
            public const string ALCARA = "k";
            public const string ENIA = "l";
            public const string HARIAL = "m";
            public const string TERION = "n";
            public const string JILLDIS = "o";
            public const string ELISHA = "r";
            public const string ERESHKIGA = "q";
            public const string NERGAL = "s";
            public const string PERTH = "x1";
            public const string MCBURNE = "x2";
            public const string MASAKAGE = "x3";
            public const string AKURA = "x4";
            public const string KUNA = "y1";
            public const string PRICIA = "y2";
            public const string MANA = "y3";
            public const string ARANEA = "y4";
            public const string HAREM = "w";
            public const string HOKA = "v";

            /// <summary>
            /// Variant IDs append a digit to the base letter, for example REGIUS "a" becoming "a1"
            /// and "a2". Any new variant must not reuse an ID already listed.
            /// </summary>
            public const string REGIUS_AWAKE = "a1";
            public const string REGIUS_EVIL = "a2";
            public const string ISHTAR_AWAKE = "b1";
            public const string ISHTAR_EVIL = "b2";
            public const string URSULA_AWAKE = "c1";
            public const string URSULA_EVIL = "c2";
            public const string MYSTARIA_AWAKE = "d1";
            public const string MYSTARIA_EVIL = "d2";
            public const string HIMIKA_AWAKE = "e1";
            public const string HIMIKA_EVIL = "e2";
            public const string RINRIN_AWAKE = "f1";
            public const string LURIE_AWAKE = "g1";
            public const string ALICE_AWAKE = "h1";
            public const string TURIN_AWAKE = "i1";
            public const string IZAYOI_AWAKE = "j1";
            public const string ALCARA_ANGEL = "k1";
            public const string ALCARA_GOD = "k2";
            public const string ENIA_AWAKE = "l1";
            public const string HARIAL_GOD = "m1";
            public const string TERION_BRAVE = "n1";
            public const string TERION_RUNAWAY = "n2";
            public const string JILLDIS_AWAKE = "o1";
            public const string ELISHA_AWAKE = "r1";
            public const string NERGAL_AWAKE = "s1";

            /// <summary>
            /// These IDs continue the x and y series instead of appending a digit: PERTH "x1" pairs
            /// with "x5", KUNA "y1" with "y5", and ARANEA "y4" with "y6".
            /// </summary>
            public const string PERTH_DEATH = "x5";
            public const string MCBURNE_DEATH = "x6";
            public const string MASAKAGE_DEATH = "x7";
            public const string AKURA_DEATH = "x8";
            public const string KUNA_DEATH = "y5";
            public const string ARANEA_AWAKE = "y6";
        }
    }
}
