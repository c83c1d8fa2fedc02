/*
 * Maps a key string to a fixed set of voice clip names and picks one at random for a win, a loss
 * or a map event. The constructor cuts the flat _dat table into records of eleven strings, one key
 * followed by ten names, and stores each as a VoiceData in _data. Every lookup method reads that
 * dictionary. The win and map lookups take a second number and switch to the upper half of their
 * choices when it is 76 or more. GetDivisionLeader checks division leaders' unit ids against the
 * same keys, so a unit it returns has an id the voice lookups accept.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using System;
using DataSet;

namespace FunctionSets{
    public class MapVoiceplayFunction : FunctionSetBase
    {
        /// <summary>
        /// Holds the ten names of one record in three arrays. Each array is indexed by the random
        /// choice made in the lookup methods, so their lengths of four, two and four bound the
        /// indices those methods may produce.
        /// </summary>
        class VoiceData{
            public string[] win;
            public string[] lose;
            public string[] map;
            /// <summary>
            /// Leaves every slot null; in this file only the table-reading constructor below is
            /// called.
            /// </summary>
            public VoiceData(){
                win = new string[4];
                lose = new string[2];
                map = new string[4];
            }
            /// <summary>
            /// Reads the ten entries after the key at position r: offsets 1 to 4 become win, 5 and
            /// 6 become lose, 7 to 10 become map. For r = 11 (the second record), win takes d[12]
            /// to d[15], lose takes d[16] and d[17], and map takes d[18] to d[21]. An r less than
            /// 11 from the end of d throws IndexOutOfRangeException.
            /// </summary>
            public VoiceData(string[] d, int r){
                win = new string[]{d[r+1],d[r+2],d[r+3],d[r+4]};
                lose = new string[]{d[r+5],d[r+6]};
                map = new string[]{d[r+7],d[r+8],d[r+9],d[r+10]};
            }
        }

        /// <summary>
        /// Key-to-record lookup, filled once in the constructor; the voice getters return an empty
        /// string and GetDivisionLeader skips a unit for any key not found here.
        /// </summary>
        Dictionary<string, VoiceData> _data;
        /// <summary>
        /// Flat table read in strides of eleven: a key, four win names, two lose names, four map
        /// names. A new row needs exactly eleven strings in that order, and its key must differ
        /// from every other key because the constructor uses Dictionary.Add. Different keys may
        /// share the same names.
        /// </summary>
        string[] _dat = {
            "m1000","cv_AA8501_a","cv_AA8501_b","cv_AA8502_a","cv_AA8502_b","cv_AA8503_a","cv_AA8503_b","cv_AA8504_a","cv_AA8504_b","cv_AA8505_a","cv_AA8505_b",
            "m1001","cv_AA8501_a","cv_AA8501_b","cv_AA8502_a","cv_AA8502_b","cv_AA8503_a","cv_AA8503_b","cv_AA8504_a","cv_AA8504_b","cv_AA8505_a","cv_AA8505_b",
            "m1002","cv_AA8521_a","cv_AA8521_b","cv_AA8522_a","cv_AA8522_b","cv_AA8523_a","cv_AA8523_b","cv_AA8524_a","cv_AA8524_b","cv_AA8525_a","cv_AA8525_b",
            "m1003","cv_BA8501_a","cv_BA8501_b","cv_BA8502_a","cv_BA8502_b","cv_BA8503_a","cv_BA8503_b","cv_BA8504_a","cv_BA8504_b","cv_BA8505_a","cv_BA8505_b",
            "m1004","cv_BA8501_a","cv_BA8501_b","cv_BA8502_a","cv_BA8502_b","cv_BA8503_a","cv_BA8503_b","cv_BA8504_a","cv_BA8504_b","cv_BA8505_a","cv_BA8505_b",
            "m1005","cv_BZ8501_a","cv_BZ8501_b","cv_BZ8502_a","cv_BZ8502_b","cv_BZ8503_a","cv_BZ8503_b","cv_BZ8504_a","cv_BZ8504_b","cv_BZ8505_a","cv_BZ8505_b",
            "m1006","cv_CA8501_a","cv_CA8501_b","cv_CA8502_a","cv_CA8502_b","cv_CA8503_a","cv_CA8503_b","cv_CA8504_a","cv_CA8504_b","cv_CA8505_a","cv_CA8505_b",
            "m1007","cv_CA8501_a","cv_CA8501_b","cv_CA8502_a","cv_CA8502_b","cv_CA8503_a","cv_CA8503_b","cv_CA8504_a","cv_CA8504_b","cv_CA8505_a","cv_CA8505_b",
            "m1008","cv_CZ8501_a","cv_CZ8501_b","cv_CZ8502_a","cv_CZ8502_b","cv_CZ8503_a","cv_CZ8503_b","cv_CZ8504_a","cv_CZ8504_b","cv_CZ8505_a","cv_CZ8505_b",
            "m1009","cv_CA8501_a","cv_CA8501_b","cv_CA8502_a","cv_CA8502_b","cv_CA8503_a","cv_CA8503_b","cv_CA8504_a","cv_CA8504_b","cv_CA8505_a","cv_CA8505_b",
            "m1010","cv_DA8501_a","cv_DA8501_b","cv_DA8502_a","cv_DA8502_b","cv_DA8503_a","cv_DA8503_b","cv_DA8504_a","cv_DA8504_b","cv_DA8505_a","cv_DA8505_b",
            "m1011","cv_DA8501_a","cv_DA8501_b","cv_DA8502_a","cv_DA8502_b","cv_DA8503_a","cv_DA8503_b","cv_DA8504_a","cv_DA8504_b","cv_DA8505_a","cv_DA8505_b",
            "m1012","cv_DZ8501_a","cv_DZ8501_b","cv_DZ8502_a","cv_DZ8502_b","cv_DZ8503_a","cv_DZ8503_b","cv_DZ8504_a","cv_DZ8504_b","cv_DZ8505_a","cv_DZ8505_b",
            "m1013","cv_DA8501_a","cv_DA8501_b","cv_DA8502_a","cv_DA8502_b","cv_DA8503_a","cv_DA8503_b","cv_DA8504_a","cv_DA8504_b","cv_DA8505_a","cv_DA8505_b",
            "m1014","cv_EA8501_a","cv_EA8501_b","cv_EA8502_a","cv_EA8502_b","cv_EA8503_a","cv_EA8503_b","cv_EA8504_a","cv_EA8504_b","cv_EA8505_a","cv_EA8505_b",
            "m1015","cv_EA8501_a","cv_EA8501_b","cv_EA8502_a","cv_EA8502_b","cv_EA8503_a","cv_EA8503_b","cv_EA8504_a","cv_EA8504_b","cv_EA8505_a","cv_EA8505_b",
            "m1016","cv_EZ8501_a","cv_EZ8501_b","cv_EZ8502_a","cv_EZ8502_b","cv_EZ8503_a","cv_EZ8503_b","cv_EZ8504_a","cv_EZ8504_b","cv_EZ8505_a","cv_EZ8505_b",
            "m1017","cv_EA8501_a","cv_EA8501_b","cv_EA8502_a","cv_EA8502_b","cv_EA8503_a","cv_EA8503_b","cv_EA8504_a","cv_EA8504_b","cv_EA8505_a","cv_EA8505_b",
            "m1018","cv_FA8501_a","cv_FA8501_b","cv_FA8502_a","cv_FA8502_b","cv_FA8503_a","cv_FA8503_b","cv_FA8504_a","cv_FA8504_b","cv_FA8505_a","cv_FA8505_b",
            "m1019","cv_FA8501_a","cv_FA8501_b","cv_FA8502_a","cv_FA8502_b","cv_FA8503_a","cv_FA8503_b","cv_FA8504_a","cv_FA8504_b","cv_FA8505_a","cv_FA8505_b",
            "m1020","cv_GA8501_a","cv_GA8501_b","cv_GA8502_a","cv_GA8502_b","cv_GA8503_a","cv_GA8503_b","cv_GA8504_a","cv_GA8504_b","cv_GA8505_a","cv_GA8505_b",
            "m1021","cv_GA8501_a","cv_GA8501_b","cv_GA8502_a","cv_GA8502_b","cv_GA8503_a","cv_GA8503_b","cv_GA8504_a","cv_GA8504_b","cv_GA8505_a","cv_GA8505_b",
            "m1022","cv_HA8501_a","cv_HA8501_b","cv_HA8502_a","cv_HA8502_b","cv_HA8503_a","cv_HA8503_b","cv_HA8504_a","cv_HA8504_b","cv_HA8505_a","cv_HA8505_b",
            "m1023","cv_HA8501_a","cv_HA8501_b","cv_HA8502_a","cv_HA8502_b","cv_HA8503_a","cv_HA8503_b","cv_HA8504_a","cv_HA8504_b","cv_HA8505_a","cv_HA8505_b",
            "m1024","cv_IA8501_a","cv_IA8501_b","cv_IA8502_a","cv_IA8502_b","cv_IA8503_a","cv_IA8503_b","cv_IA8504_a","cv_IA8504_b","cv_IA8505_a","cv_IA8505_b",
            "m1025","cv_IA8501_a","cv_IA8501_b","cv_IA8502_a","cv_IA8502_b","cv_IA8503_a","cv_IA8503_b","cv_IA8504_a","cv_IA8504_b","cv_IA8505_a","cv_IA8505_b",
            "m1026","cv_JA8501_a","cv_JA8501_b","cv_JA8502_a","cv_JA8502_b","cv_JA8503_a","cv_JA8503_b","cv_JA8504_a","cv_JA8504_b","cv_JA8505_a","cv_JA8505_b",
            "m1027","cv_JA8501_a","cv_JA8501_b","cv_JA8502_a","cv_JA8502_b","cv_JA8503_a","cv_JA8503_b","cv_JA8504_a","cv_JA8504_b","cv_JA8505_a","cv_JA8505_b",
            "m1028","cv_KA8501_a","cv_KA8501_b","cv_KA8502_a","cv_KA8502_b","cv_KA8503_a","cv_KA8503_b","cv_KA8504_a","cv_KA8504_b","cv_KA8505_a","cv_KA8505_b",
            "m1029","cv_KA8501_a","cv_KA8501_b","cv_KA8502_a","cv_KA8502_b","cv_KA8503_a","cv_KA8503_b","cv_KA8504_a","cv_KA8504_b","cv_KA8505_a","cv_KA8505_b",
            "m1030","cv_KA8501_a","cv_KA8501_b","cv_KA8502_a","cv_KA8502_b","cv_KA8503_a","cv_KA8503_b","cv_KA8504_a","cv_KA8504_b","cv_KA8505_a","cv_KA8505_b",
            "m1031","cv_LA8501_a","cv_LA8501_b","cv_LA8502_a","cv_LA8502_b","cv_LA8503_a","cv_LA8503_b","cv_LA8504_a","cv_LA8504_b","cv_LA8505_a","cv_LA8505_b",
            "m1032","cv_LA8501_a","cv_LA8501_b","cv_LA8502_a","cv_LA8502_b","cv_LA8503_a","cv_LA8503_b","cv_LA8504_a","cv_LA8504_b","cv_LA8505_a","cv_LA8505_b",
            "m1033","cv_MA8501_a","cv_MA8501_b","cv_MA8502_a","cv_MA8502_b","cv_MA8503_a","cv_MA8503_b","cv_MA8504_a","cv_MA8504_b","cv_MA8505_a","cv_MA8505_b",
            "m1034","cv_MA8501_a","cv_MA8501_b","cv_MA8502_a","cv_MA8502_b","cv_MA8503_a","cv_MA8503_b","cv_MA8504_a","cv_MA8504_b","cv_MA8505_a","cv_MA8505_b",
            "m1035","cv_NA8501_a","cv_NA8501_b","cv_NA8502_a","cv_NA8502_b","cv_NA8503_a","cv_NA8503_b","cv_NA8504_a","cv_NA8504_b","cv_NA8505_a","cv_NA8505_b",
            "m1036","cv_NA8501_a","cv_NA8501_b","cv_NA8502_a","cv_NA8502_b","cv_NA8503_a","cv_NA8503_b","cv_NA8504_a","cv_NA8504_b","cv_NA8505_a","cv_NA8505_b",
            "m1037","cv_NA8521_a","cv_NA8521_b","cv_NA8522_a","cv_NA8522_b","cv_NA8523_a","cv_NA8523_b","cv_NA8524_a","cv_NA8524_b","cv_NA8525_a","cv_NA8525_b",
            "m1038","cv_OA8501_a","cv_OA8501_b","cv_OA8502_a","cv_OA8502_b","cv_OA8503_a","cv_OA8503_b","cv_OA8504_a","cv_OA8504_b","cv_OA8505_a","cv_OA8505_b",
            "m1039","cv_OA8501_a","cv_OA8501_b","cv_OA8502_a","cv_OA8502_b","cv_OA8503_a","cv_OA8503_b","cv_OA8504_a","cv_OA8504_b","cv_OA8505_a","cv_OA8505_b",
            "m1040","cv_RA8501_a","cv_RA8501_b","cv_RA8502_a","cv_RA8502_b","cv_RA8503_a","cv_RA8503_b","cv_RA8504_a","cv_RA8504_b","cv_RA8505_a","cv_RA8505_b",
            "m1041","cv_RA8501_a","cv_RA8501_b","cv_RA8502_a","cv_RA8502_b","cv_RA8503_a","cv_RA8503_b","cv_RA8504_a","cv_RA8504_b","cv_RA8505_a","cv_RA8505_b",
            "m1042","cv_RA8511_a","cv_RA8511_b","cv_RA8512_a","cv_RA8512_b","cv_RA8513_a","cv_RA8513_b","cv_RA8514_a","cv_RA8514_b","cv_RA8515_a","cv_RA8515_b",
            "m1043","cv_RA8511_a","cv_RA8511_b","cv_RA8512_a","cv_RA8512_b","cv_RA8513_a","cv_RA8513_b","cv_RA8514_a","cv_RA8514_b","cv_RA8515_a","cv_RA8515_b",
            "m1046","cv_SA8501_a","cv_SA8501_b","cv_SA8502_a","cv_SA8502_b","cv_SA8503_a","cv_SA8503_b","cv_SA8504_a","cv_SA8504_b","cv_SA8505_a","cv_SA8505_b",
            "m1047","cv_SA8501_a","cv_SA8501_b","cv_SA8502_a","cv_SA8502_b","cv_SA8503_a","cv_SA8503_b","cv_SA8504_a","cv_SA8504_b","cv_SA8505_a","cv_SA8505_b",
            "m1048","cv_QA8501_a","cv_QA8501_b","cv_QA8502_a","cv_QA8502_b","cv_QA8503_a","cv_QA8503_b","cv_QA8504_a","cv_QA8504_b","cv_QA8505_a","cv_QA8505_b",
            "m1049","cv_QA8501_a","cv_QA8501_b","cv_QA8502_a","cv_QA8502_b","cv_QA8503_a","cv_QA8503_b","cv_QA8504_a","cv_QA8504_b","cv_QA8505_a","cv_QA8505_b",
            "m1050","cv_XA8501_a","cv_XA8501_b","cv_XA8502_a","cv_XA8502_b","cv_XA8503_a","cv_XA8503_b","cv_XA8504_a","cv_XA8504_b","cv_XA8505_a","cv_XA8505_b",
            "m1052","cv_XB8501_a","cv_XB8501_b","cv_XB8502_a","cv_XB8502_b","cv_XB8503_a","cv_XB8503_b","cv_XB8504_a","cv_XB8504_b","cv_XB8505_a","cv_XB8505_b",
            "m1053","cv_XB8511_a","cv_XB8511_b","cv_XB8512_a","cv_XB8512_b","cv_XB8513_a","cv_XB8513_b","cv_XB8514_a","cv_XB8514_b","cv_XB8515_a","cv_XB8515_b",
            "m1054","cv_XC8501_a","cv_XC8501_b","cv_XC8502_a","cv_XC8502_b","cv_XC8503_a","cv_XC8503_b","cv_XC8504_a","cv_XC8504_b","cv_XC8505_a","cv_XC8505_b",
            "m1056","cv_YA8501_a","cv_YA8501_b","cv_YA8502_a","cv_YA8502_b","cv_YA8503_a","cv_YA8503_b","cv_YA8504_a","cv_YA8504_b","cv_YA8505_a","cv_YA8505_b",
            "m1057","cv_YA8511_a","cv_YA8511_b","cv_YA8512_a","cv_YA8512_b","cv_YA8513_a","cv_YA8513_b","cv_YA8514_a","cv_YA8514_b","cv_YA8515_a","cv_YA8515_b",
            "m1058","cv_YB8501_a","cv_YB8501_b","cv_YB8502_a","cv_YB8502_b","cv_YB8503_a","cv_YB8503_b","cv_YB8504_a","cv_YB8504_b","cv_YB8505_a","cv_YB8505_b",
            "m1059","cv_YC8501_a","cv_YC8501_b","cv_YC8502_a","cv_YC8502_b","cv_YC8503_a","cv_YC8503_b","cv_YC8504_a","cv_YC8504_b","cv_YC8505_a","cv_YC8505_b",
            "m1060","cv_YD8501_a","cv_YD8501_b","cv_YD8502_a","cv_YD8502_b","cv_YD8503_a","cv_YD8503_b","cv_YD8504_a","cv_YD8504_b","cv_YD8505_a","cv_YD8505_b",
            "m1061","cv_YD8511_a","cv_YD8511_b","cv_YD8512_a","cv_YD8512_b","cv_YD8513_a","cv_YD8513_b","cv_YD8514_a","cv_YD8514_b","cv_YD8515_a","cv_YD8515_b",
            "m1062","cv_XD8501_a","cv_XD8501_b","cv_XD8502_a","cv_XD8502_b","cv_XD8503_a","cv_XD8503_b","cv_XD8504_a","cv_XD8504_b","cv_XD8505_a","cv_XD8505_b",
            "m1063","cv_XD8511_a","cv_XD8511_b","cv_XD8512_a","cv_XD8512_b","cv_XD8513_a","cv_XD8513_b","cv_XD8514_a","cv_XD8514_b","cv_XD8515_a","cv_XD8515_b"
        };

        public MapVoiceplayFunction()
        {
            _data = new Dictionary<string, VoiceData>();
            // Steps i by 11 so _dat[i] is always a key: i = 0, 11, 22 and so on. A table length
            // that is not a multiple of eleven makes the last VoiceData read past the end, and a
            // repeated key makes Add throw; either one stops construction.
            for (int i = 0; i < _dat.Length; i+=11)
            {
                _data.Add(_dat[i],new VoiceData(_dat,i));
            }
        }

        /// <summary>
        /// Returns one of the four win names for key m, or an empty string when m is not a key.
        /// </summary>
        public string GetWinVoice(string m, int l)
        {
            string ret = "";
            if (_data.ContainsKey(m))
            {
                // Random.Range with int arguments excludes the upper bound, so p starts as 0 or 1.
                int p = UnityEngine.Random.Range(0, 2);
                // An l of 76 or above shifts p to 2 or 3. For l = 80 and a roll of 1, p becomes 3
                // and win[3] is returned, the fourth name after the key; for l = 75 only win[0] or
                // win[1] can come back.
                if (l>=76){
                    p += 2;
                }
                ret = _data[m].win[p];
            }
            return ret;
        }

        /// <summary>
        /// Picks lose[0] or lose[1] with equal chance, with no level threshold, matching the two
        /// lose names per record; an unknown key gives an empty string.
        /// </summary>
        public string GetLoseVoice(string m)
        {
            string ret = "";
            if (_data.ContainsKey(m))
            {
                int p = UnityEngine.Random.Range(0, 2);
                ret = _data[m].lose[p];
            }
            return ret;
        }

        /// <summary>
        /// Same choice rule as GetWinVoice applied to the map names: l below 76 gives map[0] or
        /// map[1], and 76 or above gives map[2] or map[3]. The arguments are logged before the
        /// lookup, so a call with an unknown key still shows in the log while returning an empty
        /// string.
        /// </summary>
        public string GetMapVoice(string m, int l){
            Debug.Log("GetMapVoice({0},{1})".Params(m,l));
            string ret = "";
            if (_data.ContainsKey(m))
            {
                int p = UnityEngine.Random.Range(0, 2);
                if (l>=76){
                    p += 2;
                }
                ret = _data[m].map[p];
            }
            return ret;
        }

        /// <summary>
        /// Collects the leader of each division whose id is a key in _data and returns one of them
        /// at random. Returns null when dl is empty or no leader matches.
        /// </summary>
        public UnitData GetDivisionLeader(List<DivisionData> dl){
            UnitData r = null;

            List<UnitData> u = new List<UnitData>();
            for (int i = 0; i < dl.Count; i++)
            {
                // GetLeaderUnit may return null; the log line then prints null for the id instead
                // of dereferencing it, and the division is skipped.
                UnitData l = dl[i].GetLeaderUnit();

                Debug.Log("GetDivisionLeader[{0}] = {1}".Params(i, l != null ? l.id : null));

                if (l != null){
                    // Keeps only leaders the voice table knows, so a non-null result can be passed
                    // straight to the voice getters as the key.
                    if (_data.ContainsKey(l.id)){
                        u.Add(l);
                    }
                }
            }
            // With three matching leaders, Random.Range(0, 3) yields 0, 1 or 2, each equally
            // likely; with one match that leader is returned without rolling.
            if (u.Count>0){
                if (u.Count>1){
                    int p = UnityEngine.Random.Range(0, u.Count);
                    r = u[p];
                }else{
                    r = u[0];
                }
            }
            return r;
        }
    }
}
