/*
 * Turns a SkillBase into one ';'-separated string and reads it back. The slot order follows
 * ENUM_Locate: from-unit index, id, type, mode, timing, name, power, value, target, count,
 * dominion, index, execActive. Building from a SkillBase also appends that string to
 * UserDataSet.skillsStrDic under the source unit's index. SkillBase.LoadSet calls SBStrToSkillBase
 * to restore a skill.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using UnityEngine;

namespace SkillConfig {
    [DataContract]
    public class SkillSaveData : DataSetBase {
        /// <summary>
        /// Slot positions within sb_Str, used both for reading fields and as the slot arguments to
        /// ExchangeStr.
        /// </summary>
        public enum ENUM_Locate {
            fromIndex = 0,
            id = 1,
            type = 2,
            mode = 3,
            timing = 4,
            name = 5,
            power = 6,
            value = 7,
            target = 8,
            count = 9,
            dominion = 10,
            index = 11,
            execActive = 12,
        }

        private char SEPARATOR_STR = ';';


        /// <summary>
        /// This string is the only data member, so it is the whole saved form.
        /// </summary>
        [DataMember]
        private string _sb_Str;
        [IgnoreDataMember]
        public string sb_Str { get { return this._sb_Str; } set { this._sb_Str = value; } }


        public SkillSaveData() {
            this._sb_Str = DataSetDef.NULL;
        }
        public SkillSaveData(SkillBase o) {
            this.SetDataObject(o);
        }
        public SkillSaveData(SkillSaveData dat) {
            this.Set(dat);
        }


        // object系は、各クラスで個別指定
        public void Set(SkillSaveData dat) {
            this._sb_Str = dat.sb_Str;
            return;
        }
        /// <summary>
        /// Enum slots use ToString, so a SkillTiming combination without its own name comes out as
        /// comma-separated names. Those contain no ';', and Enum.Parse reads them back. Strings are
        /// written as they are, so id, name and target must not contain ';' or every later slot
        /// shifts.
        /// </summary>
        public void SkillBaseToSBStr(SkillBase sb) {
            string str = "";

            // A missing source unit leaves the first slot empty, and the rest of the string is
            // built as usual.
            if (sb.from == null) {
                CDebug.Logx(CDEnum.DATASET, "<b>[sb.from == null]</b> sb.id=" + sb.id +" /index=" + sb.index + " /dominion=" + sb.dominion);
                str += SEPARATOR_STR;
            }
            else {
                str += sb.from.index.ToString() + SEPARATOR_STR;
            }

            str += sb.id + SEPARATOR_STR;
            str += sb.type.ToString() + SEPARATOR_STR;
            str += sb.mode.ToString() + SEPARATOR_STR;
            str += sb.timing.ToString() + SEPARATOR_STR;
            str += sb.name + SEPARATOR_STR;
            str += sb.power.ToString() + SEPARATOR_STR;
            str += sb.value.ToString() + SEPARATOR_STR;
            str += sb.target + SEPARATOR_STR;
            str += sb.count.ToString() + SEPARATOR_STR;
            str += sb.dominion.ToString() + SEPARATOR_STR;
            str += sb.index.ToString() + SEPARATOR_STR;
            str += sb.execActive.ToString() ;

            this.sb_Str = str;
            return;
        }
        /// <summary>
        /// The fromIndex and name slots are skipped, so sb keeps its own name and from. Enum slots
        /// are parsed ignoring case. A short or malformed string throws from the indexer or one of
        /// the Parse calls.
        /// </summary>
        public void SBStrToSkillBase(SkillBase sb) {
            string[] strs = this.sb_Str.Split(this.SEPARATOR_STR);

            sb.id = strs[(int)SkillSaveData.ENUM_Locate.id];
            sb.type = (SkillConfig.SkillBase.SkillType)Enum.Parse(typeof(SkillConfig.SkillBase.SkillType), strs[(int)SkillSaveData.ENUM_Locate.type], true);
            sb.mode = (SkillConfig.SkillBase.SkillMode)Enum.Parse(typeof(SkillConfig.SkillBase.SkillMode), strs[(int)SkillSaveData.ENUM_Locate.mode], true);
            sb.timing = (SkillConfig.SkillBase.SkillTiming)Enum.Parse(typeof(SkillConfig.SkillBase.SkillTiming), strs[(int)SkillSaveData.ENUM_Locate.timing], true);
            sb.power = int.Parse(strs[(int)SkillSaveData.ENUM_Locate.power]);
            sb.value = int.Parse(strs[(int)SkillSaveData.ENUM_Locate.value]);
            sb.target = strs[(int)SkillSaveData.ENUM_Locate.target];
            sb.count = int.Parse(strs[(int)SkillSaveData.ENUM_Locate.count]);
            sb.dominion = int.Parse(strs[(int)SkillSaveData.ENUM_Locate.dominion]);
            sb.index = int.Parse(strs[(int)SkillSaveData.ENUM_Locate.index]);
            sb.execActive = Boolean.Parse(strs[(int)SkillSaveData.ENUM_Locate.execActive]);

            return;
        }


        /// <summary>
        /// Appends only when the dictionary already holds a list for idx. Any other index is
        /// skipped without error.
        /// </summary>
        public void AddSkillsStrDic(int idx, string str) {
            if (UserDataSet.skillsStrDic.ContainsKey(idx)) {
                UserDataSet.skillsStrDic[idx].Add(str);
            }
            return;
        }


        /// <summary>
        /// Serializes o and registers the result under o.from's index, or under NONINDEX when o has
        /// no source unit.
        /// </summary>
        public void SetDataObject(SkillBase o) {
            this.SkillBaseToSBStr(o);
            this.AddSkillsStrDic(o.from != null ? o.from.index : DataSetDef.NONINDEX, this.sb_Str );
            return;
        }


        /// <summary>
        /// Passes the string, the separator and the two slot numbers to
        /// MyStringExtensions.NTInsertCountIndexOf, then stores the result as the new sb_Str and
        /// returns it.
        /// </summary>
        public string ExchangeStr(ENUM_Locate startLocate, ENUM_Locate changeLocate, string changeStr) {
            return this.sb_Str = MyStringExtensions.NTInsertCountIndexOf(this.sb_Str, this.SEPARATOR_STR, (int)startLocate, (int)changeLocate, changeStr);
        }
    }
}
