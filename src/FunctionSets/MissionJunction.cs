/*
 * Defines MissionsData, a plain record of one mission's display and rule fields, and
 * MissionJunction, which generates placeholder missions and applies a chosen MissionDataSet to the
 * saved game. GetItemDataList builds sixty generated missions through GetData and fills their
 * special images from ItemsJunction. SetMission finds a mission by uid or takes one directly,
 * updates the saved game fields, then loads the map header through SetMapdata. SetMapdata2Index
 * reloads the header from the dataset path for the current index.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using DataSet;

namespace FunctionSets{
    public class MissionsData{
        public class SpecialData{
            public string id;
            public string image;
            public int value;

            public SpecialData(){
                id = "";
                image = "";
                value = 0;
            }
        }
        public int listidx;
        public int index;
        public string id;
        public string ident;
        public string name;
        public int category;
        public int difficulty;
        public string comment;
        public int limit;
        public string advanceLimit;
        public int moved;
        public string winConditions;
        public string loseConditions;
        public string spConditions;
        public int[] resource;
        public bool enableOrder;
        public List<SpecialData> special;
        public string image;
        public string missionFace;
        public string situation;
        public RewardData reward;
        public string challenge;

        /// <summary>
        /// Sets every string to empty rather than null and index to -1. It also allocates two
        /// resource slots, an empty special list and a new RewardData, so callers can write into
        /// these without allocating.
        /// </summary>
        public MissionsData()
        {
            listidx = 0;
            index = -1;
            id = "";
            name = "";
            image = "";
            limit = 0;
            category = 0;
            ident = "";
            difficulty = 0;
            comment = "";
            advanceLimit = "";
            moved = 0;
            enableOrder = true;
            winConditions = "";
            loseConditions = "";
            spConditions = "";
            resource = new int[2];
            special = new List<SpecialData>();
            missionFace ="";
            situation = "";
            reward = new RewardData();
            challenge = "";
        }
    }

    public class MissionJunction : FunctionSetBase
    {
        public class MissionsList : List<MissionsData>
        {        
            public MissionsList(){}

        }
        public MissionJunction()
        {
        }

        public MissionsData GetData(int ix)
        {
            MissionsData ret = new MissionsData();
            // ix is padded to two digits: ix = 5 gives id E00-05 and image
            // itemresource@E00:E00-05, the part before the dash coming from Split. Values of 100
            // and above print in full, as in E00-100.
            ret.id = string.Format("E00-{0:00}",ix);
            ret.image = string.Format("itemresource@{0}:{1}", ret.id.Split('-')[0], ret.id);
            ret.name = "Name" + ix.ToString();
            ret.ident = string.Format("E00-{0:00}",ix);
            // Integer Random.Range excludes its upper bound, so difficulty and moved fall in 0 to
            // 9 and category in 0 to 3.
            ret.difficulty = UnityEngine.Random.Range(0,10);
            ret.limit = 999;
            ret.advanceLimit = "2テストテスト";
            ret.moved = UnityEngine.Random.Range(0,10);

            ret.category = UnityEngine.Random.Range(0,4);
            ret.comment = "テストテストテスト";
            ret.winConditions = "";
            ret.resource[0] = 12345;
            ret.resource[1] = 12345;
            // Adds five special entries with empty id and image; GetItemDataList later replaces
            // each image with the one ItemsJunction returns for that id.
            for (int i = 0; i < 5; i++)
            {
                MissionsData.SpecialData sp = new MissionsData.SpecialData();
                
                sp.image = "";
                sp.id = "";
                sp.value = 0;
                ret.special.Add(sp);
            }

            return ret;
        }

        /// <summary>
        /// Virtual so a subclass can supply its own list. Here it builds missions for indices 0 to
        /// 59, then sets listidx to each mission's position, which for this list equals the index
        /// passed to GetData.
        /// </summary>
        public virtual MissionsList GetItemDataList()
        {
            MissionsList hr = new MissionsList();
            ItemsJunction item = new ItemsJunction();
            for (int i = 0; i < 60; i++)
            {
                MissionsData jr = GetData(i);
                for (int j = 0; j < jr.special.Count; j++)
                {
                    ItemsData itr = item.GetItemDataFind(jr.special[j].id);
                    jr.special[j].image = itr.image;
                }
                hr.Add(jr);
            }

            for (int i = 0; i < hr.Count; i++)
            {
                hr[i].listidx = i;
            }
            
            return hr;
        }

        /// <summary>
        /// Searches the mission dataset for an entry whose uid equals id; when none matches, the
        /// saved game is left unchanged.
        /// </summary>
        public void SetMission(string id){
                MissionDataSet m = LDDataSetBase<LDMissionDataSet,MissionDataSet>.Instance.Find(
                (a) => {
                return a.uid == id;
            });
            if (m != null){
                SetMission(m);
            }

        }

        public void SetMission(MissionDataSet m){
            CDebug.Logx(CDEnum.GAME, "MissionDataSet({0})= {1}", m.uid, m);
            // moved is added, not assigned, so applying missions one after another accumulates
            // their moved values; the missions counter below is reset to zero.
            UserDataSet.Save.gameData.moved += m.moved;
            UserDataSet.Save.gameData.missionData = m;
            UserDataSet.Save.gameData.mission = m.ident;
            UserDataSet.Save.gameData.missions = 0;
            // The map header is loaded only when the mapdata entry at the mission's current
            // mapdatasIndex is non-empty; otherwise the previous header stays in the save.
            if (!string.IsNullOrEmpty(m.mapdata[m.mapdatasIndex])){
                SetMapdata(m.mapdatasIndex, m);
            }
            _user.mapData.mapstate = UIMapState.first;
        }
        
        /// <summary>
        /// Switches the saved mission to map entry id. mapstate is set to first even when no
        /// mission is saved, in which case the overload below does nothing.
        /// </summary>
        public void SetMapdata(int id){
            MissionDataSet m = UserDataSet.Save.gameData.missionData;
            SetMapdata(id, m);
            _user.mapData.mapstate = UIMapState.first;
        }

        public void SetMapdata(int id, MissionDataSet m){
            if (m!=null){                
                // The index is stored before it is used, so the asset name built here and any
                // later reader of mapdatasIndex both refer to the new entry.
                m.mapdatasIndex = id;
                string mdat = "mapdatas@" + m.mapdata[m.mapdatasIndex];
                MapHeadData mhd =
                    CoreSystem.BinaryLoad.JsonToObject<MapHeadData>(
                    CoreSystem.AssetLoad.LoadToUnMount<TextAsset>(mdat).text);
                // The text asset parsed as JSON becomes the save's header, and its datas are
                // handed to SetMapDataControlOver.
                UserDataSet.Save.mapData.headData = mhd;
                UserDataSet.Save.mapData.SetMapDataControlOver(mhd.datas,true);
                CDebug.Logx(CDEnum.MAP, "MapScene.StartMap testload = {0} = {1}", mdat, mhd);
            }
        }

        /// <summary>
        /// Reads from the mapdatas array, not mapdata as SetMapdata does, under the dataset/maps/
        /// path. A null result leaves the current header as it is; otherwise the loaded values go
        /// through Set on the existing headData instead of replacing it.
        /// </summary>
        public void SetMapdata2Index(){
            MissionDataSet m = UserDataSet.Save.gameData.missionData;
            if (m != null){                
                MapHeadData mhd =
                    CoreSystem.AssetLoad.ReadDataSet<MapHeadData>(
                        "dataset/maps/" + m.mapdatas[m.mapdatasIndex]);
                if (mhd != null){
                    UserDataSet.Save.mapData.headData.Set(mhd);
                }
                Debug.Log("UserDataSet.Save.mapData.mapdata = " + UserDataSet.Save.gameData.missionData.mapdatas[m.mapdatasIndex]);
                Debug.Log("UserDataSet.Save.mapData.headData = " + UserDataSet.Save.mapData.headData);
            }
        }
        
    }
}
