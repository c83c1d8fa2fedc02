/*
 * Holds the reinforcement division indexes for the player and the enemy in DataContract-serialized
 * private lists. The player and enemy properties pass those lists through DataSetDef.SetList with
 * the configured count and DataSetDef.NONINDEX, then store the result back.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using DataSet;

namespace Client
{
    /// <summary>
    /// 会戦の援軍データ：援軍に出る師団のインデックス（自軍・敵軍）
    /// </summary>
    [DataContract]
    public class AssistDataControl
    {
        [DataMember] private List<int> _player;
        [DataMember] private List<int> _enemy;

        /// <summary> 自軍の援軍師団（項数は DataSetDef.BATTLEDATACONTROL_ASSISTPLAYER） </summary>
        [IgnoreDataMember]
        public List<int> player
        {
            // DataContractSerializer does not run constructors, so this getter is the only shown
            // code that shapes a deserialized _player.
            get { return _player = DataSetDef.SetList(_player, DataSetDef.BATTLEDATACONTROL_ASSISTPLAYER, DataSetDef.NONINDEX); }
            set { _player = value; }
        }

        /// <summary> 敵軍の援軍師団（項数は DataSetDef.BATTLEDATACONTROL_ASSISTENEMY） </summary>
        [IgnoreDataMember]
        public List<int> enemy
        {
            get { return _enemy = DataSetDef.SetList(_enemy, DataSetDef.BATTLEDATACONTROL_ASSISTENEMY, DataSetDef.NONINDEX); }
            set { _enemy = value; }
        }

        public AssistDataControl()
        {
            _player = DataSetDef.SetInitialize(DataSetDef.BATTLEDATACONTROL_ASSISTPLAYER, DataSetDef.NONINDEX);
            _enemy = DataSetDef.SetInitialize(DataSetDef.BATTLEDATACONTROL_ASSISTENEMY, DataSetDef.NONINDEX);
        }

        public AssistDataControl(AssistDataControl dat)
        {
            // Reading dat.player and dat.enemy goes through their getters, so the source object's
            // own fields are also rewritten with SetList's result.
            _player = DataSetDef.ListCopy(dat.player);
            _enemy = DataSetDef.ListCopy(dat.enemy);
        }
    }
}
