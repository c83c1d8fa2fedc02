/*
 * Subclass of MissionJunction whose mission list is empty and which scales reward amounts by the
 * saved difficulty settings.
 */
using UnityEngine;
using CoreSystem;
using System.Xml.Serialization;
using DataSet;

namespace FunctionSets{
    public class MissionJunctionFunction : MissionJunction
    {
        public MissionJunctionFunction()
        {
        }

        public override MissionsList GetItemDataList()
        {
            return new MissionsList();
        }

        public MissionsData GetData(MissionsData ret, MissionDataSet m, bool bst = true)
        {
            return ret;
        }

        public void SetMission(string id){
        }

        /// <summary>
        /// Multiplies rew by 1 + w(d-1)/4 + d2/4, where w is 0 below difficulty 2. Difficulty 3,
        /// difficulty2 1 and rew 100 give 100 × 1.75 = 175; the cast to int drops any fraction.
        /// </summary>
        public int GetRewardBoost(decimal rew){
            decimal d = _user.gameData.difficulty;
            decimal d2 = _user.gameData.difficulty2;
            decimal w = _user.gameData.difficulty<2?0:1;

            decimal ret = rew*(decimal.One+(w*(d-decimal.One)/4)+(d2/4));
            return (int)ret;
        }
    }

}
