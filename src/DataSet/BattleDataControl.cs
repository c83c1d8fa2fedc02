/*
 * Keeps the state of one battle: the mode, the attacking side, the player and enemy index lists,
 * the assist data, the battlefield index, the base name and the result. Getters clamp stored
 * numbers into their DataSetDef ranges and write them back, and they replace a null assist object
 * or name with a default, so a value stored out of range is corrected when it is read. The index
 * lists are resolved through divisionD.GetDivision into division objects, both for GetDivision and
 * for collecting each side's assist skills.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Client;

namespace DataSet
{
    
    [DataContract]
    public class BattleDataControl : DataSetBase  // 会戦時のデータ保持クラス
    {
        [DataMember]
        private Boolean _mode;
        [DataMember]
        private Int32 _attacker;
        [DataMember]
        private List<Int32> _player;
        [DataMember]
        private List<Int32> _enemy;
        [DataMember]
        private AssistDataControl _assistData;
        [DataMember]
        private Int32 _battleField;
        [DataMember]
        private String _baseName;
        [DataMember]
        private Int32 _result;
        
        [IgnoreDataMember]
        public Boolean mode
        {
            get { return _mode; }
            set { _mode = value; }
        }

        [IgnoreDataMember]
        public Int32 attacker
        {
            get { return _attacker = Math.Min(DataSetDef.MAX_BATTLEDATACONTROL_ATTACKER, Math.Max(DataSetDef.MIN_BATTLEDATACONTROL_ATTACKER, _attacker)); }
            set {  _attacker = value; }
        }

        [IgnoreDataMember]
        public List<Int32> player
        {
            get
            {
                // Each entry is later passed to divisionD.GetDivision as an index and is clamped
                // between NONINDEX and MAXINDEX. The stored list is returned, so edits to it
                // change this battle.
                _player = DataSetDef.SetList(_player, DataSetDef.BATTLEDATACONTROL_PLAYER, DataSetDef.NONINDEX);
                for (Int32 idx = 0; idx < _player.Count; idx++)
                { _player[idx] = Math.Min(DataSetDef.MAXINDEX, Math.Max(DataSetDef.NONINDEX, _player[idx])); }
                return _player;
            }
            set { _player = value; }
        }

        [IgnoreDataMember]
        public List<Int32> enemy
        {
            get
            {
                // Handles the opposing side's indices the same way as player.
                _enemy = DataSetDef.SetList(_enemy, DataSetDef.BATTLEDATACONTROL_ENEMY, DataSetDef.NONINDEX);
                for (Int32 idx = 0; idx < _enemy.Count; idx++)
                { _enemy[idx] = Math.Min(DataSetDef.MAXINDEX, Math.Max(DataSetDef.NONINDEX, _enemy[idx])); }
                return _enemy;
            }
            set { _enemy = value; }
        }

        /// <summary>
        /// Builds a new list on every read from the player indices with side 自軍, so changes made to
        /// the returned list are not kept.
        /// </summary>
        [IgnoreDataMember]
        public List<SkillData> assistPlayer
        { get { return GetAssistSkill(player, DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE.自軍); } }

        /// <summary>
        /// Built the same way as assistPlayer, from the enemy indices with side 敵軍.
        /// </summary>
        [IgnoreDataMember]
        public List<SkillData> assistEnemy
        { get { return GetAssistSkill(enemy, DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE.敵軍); } }

        private List<SkillData> GetAssistSkill(List<Int32> idx, DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE side)
        {
            // Both sides start from a list that SetInitialize creates with the
            // BATTLEDATACONTROL_ASSISTPLAYER argument. The code then appends the assist skills of
            // each returned division, in the order GetDivision returns them.
            var ret = DataSetDef.SetInitialize<SkillData>(DataSetDef.BATTLEDATACONTROL_ASSISTPLAYER);
            foreach (var div in divisionD.GetDivision(idx.ToArray(), side))
            { ret.AddRange(div.assist); }
            return ret;
        }

        [IgnoreDataMember]
        public AssistDataControl assistData
        {
            // Creates the object on the first read that finds it null, so this property never
            // returns null.
            get { return _assistData ?? (_assistData = new AssistDataControl()); }
            set { _assistData = value; }
        }

        [IgnoreDataMember]
        public Int32 battleField                      // 会戦場を参照するインデックス：会戦場
        {
            // Clamps to the same index range as the division lists, and the constructor starts it
            // at NONINDEX.
            get { return _battleField = Math.Min(DataSetDef.MAXINDEX, Math.Max(DataSetDef.NONINDEX, _battleField)); }
            set { _battleField = value; }
        }

        [IgnoreDataMember]
        public String baseName
        {
            // Replaces a null name with DataSetDef.NULL and stores that value.
            get { return _baseName ?? (_baseName = DataSetDef.NULL); }
            set { _baseName = value; }
        }

        [IgnoreDataMember]
        public Int32 result
        {
            get { return _result = Math.Min(DataSetDef.MAX_BATTLEDATACONTROL_RESULT, Math.Max(DataSetDef.MIN_BATTLEDATACONTROL_RESULT, _result)); }
            set { _result  = value; }
        }


        #region "CONSTRUCTORS"

        /// <summary>
        /// Starts with mode false, minimum attacker and result values, and NONINDEX for both index
        /// lists and the battlefield.
        /// </summary>
        public BattleDataControl()
        {
            _mode = false;
            _attacker = DataSetDef.MIN_BATTLEDATACONTROL_ATTACKER;
            _player = DataSetDef.SetInitialize(DataSetDef.BATTLEDATACONTROL_PLAYER, DataSetDef.NONINDEX);
            _enemy = DataSetDef.SetInitialize(DataSetDef.BATTLEDATACONTROL_ENEMY, DataSetDef.NONINDEX);
            _assistData = new AssistDataControl();
            _battleField = DataSetDef.NONINDEX;
            _baseName = DataSetDef.NULL;
            _result = DataSetDef.MIN_BATTLEDATACONTROL_RESULT;
        }

        public BattleDataControl(BattleDataControl dat)
        {
            Set(dat);
        }

        /// <summary>
        /// Reads every value through the source's getters, so the copied values arrive clamped and
        /// non-null. The assist data goes into a new AssistDataControl built from the source's, so
        /// this battle holds its own instance.
        /// </summary>
        public void Set(BattleDataControl dat)
        {
            _mode = dat.mode;
            _attacker = dat.attacker;
            _player = DataSetDef.ListCopy(dat.player);
            _enemy = DataSetDef.ListCopy(dat.enemy);
            _assistData = new AssistDataControl(dat.assistData);
            _battleField = dat.battleField;
            _baseName = dat.baseName;
            _result = dat.result;
        }  

        #endregion

        /// <summary>
        /// A side equal to the enum's zero value selects the player indices, and any other value
        /// selects the enemy indices. The player or enemy getter clamps the chosen list before it
        /// is converted to an array.
        /// </summary>
        public List<DivisionData> GetDivision(DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE side)
        {
            return divisionD.GetDivision(side == 0 ? player.ToArray() : enemy.ToArray(), side);
        }
    }
}
