/*
 * Reads counters from the saved game and builds two rankings of the player's units, one by attack
 * score and one by strike score, each holding at most ten units.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using DataSet;

namespace FunctionSets{
    public class RankingFunction : FunctionSetBase
    {
        public RankingFunction()
        {
        }

        /// <summary>
        /// Copies the saved mission list into a list of object, so the caller receives a new list
        /// holding the same MissionInfo entries.
        /// </summary>
        public List<object> GetMissionLog(){
            List<MissionInfo> mi =new List<MissionInfo>(_user.forceData.missions);
            List<object> ret = new List<object>();
            for (int i = 0; i < mi.Count; i++)
            {
                ret.Add(mi[i]);
            }
            return ret;
        }

        public int GetValue0(){
            return UserDataSet.Save.gameData.chaos;
        }
        public int GetValue1(){
            return UserDataSet.Save.gameData.law;
        }
        public int GetValue2(){
            return UserDataSet.Save.gameData.moved;
        }
        public int GetValue3(){
            return UserDataSet.Save.gameData.progress;
        }
        public int GetExValue0(){
            return UserDataSet.Save.gameData.missionBattleDatas[0];
        }
        //AttackRanking
        public List<UnitData> GetAttackRanking(){
            List<UnitData> ret = new List<UnitData>();

            List<UnitData> u = new List<UnitData>();
            for (int i = 0; i < _user.unitData.player.Count; i++)
            {
                UnitData d = _user.unitData.player[i];
                // Units with release below zero, or with an attack score of zero or less, never
                // enter the ranking.
                if (d.release>=0 && d.ranking.attack>0){
				    u.Add(d);
                }
			}
            // b minus a orders the list from highest to lowest attack; units with equal scores may
            // come out in any order, since List.Sort is not stable.
            u.Sort(delegate(UnitData a, UnitData b)
            {
                return b.ranking.attack - a.ranking.attack;
            });
            int c = 0;
            // Takes the first min(count, 10) entries: fifteen qualifying units give ten, and four
            // give four.
            while(c<(u.Count>10?10:u.Count)){
                ret.Add(u[c]);
                c++;
            }

            return ret;
        }
        /// <summary>
        /// Same filter, order and limit of ten as GetAttackRanking, keyed on ranking.strike.
        /// </summary>
        public List<UnitData> GetStrikeRanking(){
            List<UnitData> ret = new List<UnitData>();

            List<UnitData> u = new List<UnitData>();
            for (int i = 0; i < _user.unitData.player.Count; i++)
            {
                UnitData d = _user.unitData.player[i];
                if (d.release>=0 && d.ranking.strike>0){
				    u.Add(d);
                }
			}
            u.Sort(delegate(UnitData a, UnitData b)
            {
                return b.ranking.strike - a.ranking.strike;
            });
            int c = 0;
            while(c<(u.Count>10?10:u.Count)){
                ret.Add(u[c]);
                c++;
            }

            return ret;
        }
    }
}
