/*
 * Scenario-engine hooks that move chapter and route values in and out of the parameter dictionary,
 * react when a node finishes, redirect flow on tags, and expose actions that edit save data or
 * pick the next branch. When a story node ends, OnNodePostEvent passes its name to EndAdv, which
 * applies that scene's roster, scenario-availability and story-log changes, then records the last
 * scenario through SetLastScenario. Roster edits go from AddSlgUnit to ChangeSlgUnit and
 * SwitchUnit, or from RemoveSlgUnit to RemoveUnitData. Most steps are gated by shared state: the
 * recollection-mode flag, the "unitUnchanging" entry in _Flg, and GameDatas.isLoaded.
 */
using System;
using System.Collections.Generic;
using CoreSystem.AdvSystem;
using ExtraScene;
using CoreSystem.RootManager;
using DataSet;

namespace CoreSystem.RootManager
{
    /// <summary>
    /// Relies on inherited members (_userData, _Flg, _savenode, _tag, _return, IsTags, SetGoNode,
    /// SetGoNodeGuid, SetSelectGoNode). Reads and writes save data both through _userData and
    /// through the static UserDataSet.Save.
    /// </summary>
    public class DefaultNodeEventClass : RootManagerEvent
    {
        public DefaultNodeEventClass()
        {

        }
        // ここではパラメーターの登録を行います
        public override void ParameterSetter(Dictionary<string, System.Object> pam)
        {
            // These two keys must match the names tested in ParameterGetter, or values written out
            // here would not be restored. Dictionary.Add throws ArgumentException on a duplicate
            // key, so the base class and callers must not add "nowChapter" or "route" again.
            pam.Add("nowChapter", _userData.gameData.chapter);
            pam.Add("route", _userData.gameData.route);
            // Called after the two adds, so base parameters land in the same dictionary after this
            // class's entries.
            base.ParameterSetter(pam);
        }

        public override void ParameterGetter(string name, System.Object value)
        {
            if (name == "nowChapter")
            {
                // A direct unboxing cast needs a boxed int; a boxed long or string here throws
                // InvalidCastException.
                _userData.gameData.chapter = (int)value;
            }
            if (name == "route")
            {
                _userData.gameData.route = (int)value;
            }
            // Every name, including the two handled above, is also forwarded to the base class.
            base.ParameterGetter(name, value);
        }

        /// <summary>
        /// Takes no action on node init and reports -1, the same value the pre and post hooks
        /// return.
        /// </summary>
        public override int OnNodeInitEvent()
        {
            return -1;
        }
        public override int OnNodePreEvent()
        {
            return -1;
        }

        public override int OnNodePostEvent()
        {
            CDebug.Logx("DefaultNodeEventClass.OnNodePostEvent");
            // Only nodes with nodeModeType 0 are handled; a story node such as "s0103_2" goes to
            // EndAdv, while the scene-less node named exactly "MissionClear" triggers
            // MissionClear.
            RootManagerDataNode dataNode = RootManager.Instance.GetCurrentNode();
            if (dataNode.nodeModeType == 0 && dataNode.sceneType == SCENETYPE.AdvName)
            {
                EndAdv(dataNode.Name);
            }
            else if(dataNode.nodeModeType == 0 && dataNode.sceneType == SCENETYPE.none && dataNode.Name == "MissionClear")
            {
                MissionClear();
            }
            // Returns -1 whether or not either branch ran.
            return -1;
        }

        public override int OnTagEventPre()
        {
            // Tag names are tested with their trailing semicolon, matching the "name;" form used
            // by every IsTags call in this class.
            if(IsTags(_tag,"skipRMode;"))
            {
                // Returns 1 only when the skipRMode tag is present and recollection mode is on;
                // every other case returns 0.
                if(!GameDataSaveSet.Instance.advDataControlUser.RecollectionMode)
                {
                    return 0;
                }
                else
                {
                    return 1;
                }
            }
            return 0;
        }
        // この処理がTagで呼ばれた時の処理になります
        public override int OnTagEventPost()
        {
            // Does not return, so other tags in the same _tag string are still checked below.
            if (IsTags(_tag, "missionReset;"))
            {
                UserDataSet.Save.mapData.mapstate = DataSet.UIMapState.first;
            }
            // In recollection mode ALL and H extra modes end on the EoS tag and ETC ends on EoE,
            // each jumping to node "rootnode" of "Special" and returning 1. Outside recollection
            // mode both tags are ignored.
            if (GameDataSaveSet.Instance.advDataControlUser.RecollectionMode)
            {

                if (ExtraControl.Extramode == ExtraMode.ALL)
                {
                    if (IsTags(_tag, "EoS;"))
                    {
                        SetGoNode("Special", "rootnode");
                        return 1;
                    }
                }
                else if (ExtraControl.Extramode == ExtraMode.H)
                {
                    if (IsTags(_tag, "EoS;"))
                    {
                        SetGoNode("Special", "rootnode");
                        return 1;

                    }
                }
                else if (ExtraControl.Extramode == ExtraMode.ETC)
                {
                    if (IsTags(_tag, "EoE;"))
                    {
                        SetGoNode("Special", "rootnode");
                        return 1;
                    }
                }
            }
            // Resolves the node by the name stored in the current mission's display field; the
            // jump tags are checked after the recollection block, so an earlier match there
            // returns first.
            if (IsTags(_tag, "startJump;"))
            {
                SetGoNodeGuid(RootManager.GetNameToGuid(_userData.gameData.missionData.display));
                return 1;
            }
            // Sends flow to the node named "SubEnd".
            if(IsTags(_tag, "returnEnd;"))
            {
                SetGoNodeGuid(RootManager.GetNameToGuid("SubEnd"));
                return 1;
            }
            // With no redirecting tag, the inherited _return value is passed through unchanged.
            return _return;
        }

        /// <summary>
        /// Always reports 0 and changes nothing.
        /// </summary>
        public int OnBgmOverride()
        {
            return 0;
        }

        /// <summary>
        /// Sets _savenode.over to "isRMode" only in recollection mode; otherwise over keeps its
        /// previous value. Returns 0 either way.
        /// </summary>
        public int ChkRMode()
        {
            UnityEngine.Debug.Log("ChkRMode");
            if (GameDataSaveSet.Instance.advDataControlUser.RecollectionMode)
            {
                _savenode.over = "isRMode";
            }
            return 0;
        }

        /// <summary>
        /// Sets _savenode.over to "SLGMode" only when the saved tutorial flag is true; otherwise
        /// leaves it as is.
        /// </summary>
        public int ChkSLG()
        {
            UnityEngine.Debug.Log("ChkSLG");
            if (UserDataSet.Save.gameData.tutorial)
            {
                _savenode.over = "SLGMode";
            }
            return 0;
        }

        public int ChkRoute()
        {
            // During recollection no branch is selected at all.
            if(GameDataSaveSet.Instance.advDataControlUser.RecollectionMode == true)
            {
                return 0;
            }
            // Routes 1 to 4 each select a named branch with "next"; any other value, such as 0 or
            // the 5 written by SetNormal, selects nothing.
            switch (_userData.gameData.route)
            {
                case 1:
                    SetSelectGoNode("law", "next");
                    break;
                case 2:
                    SetSelectGoNode("chaos", "next");
                    break;
                case 3:
                    SetSelectGoNode("true", "next");
                    break;
                case 4:
                    SetSelectGoNode("gameover", "next");
                    break;

            }
            return 0;
        }

        public void SetGameOver()
        {
            // Route 4 makes a later ChkRoute select the "gameover" branch.
            _userData.gameData.route = 4;
            _savenode.overflag[0] = "gameover";
        }

        public void SetNormal()
        {
            // Route 5 falls outside every ChkRoute case, so ChkRoute then selects no branch.
            _userData.gameData.route = 5;
        }

        public void SetChapter2or3()
        {
            // Skipped while GameDatas.isLoaded is true. Chapter 1 becomes 2; any other value
            // becomes 3, so 0 becomes 3 and 3 stays 3.
            if (!GameDatas.isLoaded)
            {
                if (_userData.gameData.chapter == 1)
                {
                    _userData.gameData.chapter = 2;
                }
                else
                {
                    _userData.gameData.chapter = 3;
                }
            }

        }
        /// <summary>
        /// Applies the fixed consequences of finishing the named story node and then records it as
        /// the last scenario.
        /// </summary>
        public void EndAdv(string nodeName)
        {
            CDebug.Logx("DefaultNodeEventClass.EndAdv");
            // Returning here also skips SetLastScenario, so replays in recollection mode change no
            // save data.
            if (GameDataSaveSet.Instance.advDataControlUser.RecollectionMode)
            {
                return;
            }
            // Names not listed fall through with no effect apart from SetLastScenario below.
            switch (nodeName)
            {
                case "s0000":
                    // Set to false again by rootclose.
                    _Flg["openIndeviScenario"] = true;
                    SetScenarioSelectable("b",true);
                    SetScenarioSelectable("f",true);
                    SetScenarioSelectable("g",true);
                    SetScenarioSelectable("h",true);
                    break;
                case "s0101_0":
                    _Flg["openIndeviScenario"] = true;
                    break;
                case "s0101_3":
                    UserDataSet.Save.heroineData[1].joinedAdv = true;
                    break;
                case "s0103_2":
                    // Join steps follow one order: add the battle unit, queue a notice, make the
                    // scenario selectable, then mark the matching heroine entry as joined.
                    AddSlgUnit("c");
                    // The notice string is comma separated; its second field is 3, the same slot
                    // SetQueueInfo fills with its computed display time.
                    InformationCutinControl.QueueInfo(0, "アーシェラが加入しました。,3,unitresource@bfs1006,effectaudio/ads01_comedy-sound_07", "cut2");
                    SetScenarioSelectable("c",true);
                    UserDataSet.Save.heroineData[2].joinedAdv = true;
                    SetScenarioSelectable("q", true);
                    break;
                case "s0104_0":
                    SetScenarioSelectable("r", true);
                    SetScenarioSelectable("w", true);
                    SetScenarioSelectable("v", true);

                    AddSlgUnit("b");
                    InformationCutinControl.QueueInfo(0, "イシュタルが加入しました。,3,unitresource@bfs1003,effectaudio/ads01_comedy-sound_07", "cut2");

                    SetScenarioSelectable("b",true);
                    break;
                case "s0201_0":
                    SetScenarioSelectable("l",true);
                    break;
                case "s0202_2":
                    AddSlgUnit("y2");
                    InformationCutinControl.QueueInfo(0, "プリシラが加入しました。,3,unitresource@bfs1058,effectaudio/ads01_comedy-sound_07", "cut2");
                    SetScenarioSelectable("v",true);
                    UserDataSet.Save.heroineData[23].joinedAdv = true;
                    break;
                case "s0204_2":
                    AddSlgUnit("d");
                    InformationCutinControl.QueueInfo(0, "ミスタリアが加入しました。,3,unitresource@bfs1010,effectaudio/ads01_comedy-sound_07", "cut2");
                    SetScenarioSelectable("d",true);
                    UserDataSet.Save.heroineData[3].joinedAdv = true;
                    AddSlgUnit("i");
                    InformationCutinControl.QueueInfo(0, "トゥリンが加入しました。,3,unitresource@bfs1024,effectaudio/ads01_comedy-sound_07", "cut2");
                    SetScenarioSelectable("i",true);
                    UserDataSet.Save.heroineData[8].joinedAdv = true;
                    break;

                case "s0301_0":
                    SetScenarioSelectable("l",false);
                    break;
                case "s0302_2":
                    AddSlgUnit("y3");
                    InformationCutinControl.QueueInfo(0, "マァナが加入しました。,3,unitresource@bfs1059,effectaudio/ads01_comedy-sound_07", "cut2");
                    SetScenarioSelectable("v",true);
                    UserDataSet.Save.heroineData[24].joinedAdv = true;
                    break;
                case "s0305_2":
                    AddSlgUnit("e");
                    InformationCutinControl.QueueInfo(0, "ヒミカが加入しました。,3,unitresource@bfs1014,effectaudio/ads01_comedy-sound_07", "cut2");
                    SetScenarioSelectable("e",true);
                    UserDataSet.Save.heroineData[4].joinedAdv = true;
                    AddSlgUnit("j");
                    InformationCutinControl.QueueInfo(0, "イザヨイが加入しました。,3,unitresource@bfs1026,effectaudio/ads01_comedy-sound_07", "cut2");
                    SetScenarioSelectable("j",true);
                    UserDataSet.Save.heroineData[9].joinedAdv = true;
                    SetScenarioSelectable("l", true);
                    break;
                case "s0402_2":
                    AddSlgUnit("l");
                    InformationCutinControl.QueueInfo(0, "イーニアが加入しました。,3,unitresource@bfs1031,effectaudio/ads01_comedy-sound_07", "cut2");
                    SetScenarioSelectable("l",true);
                    UserDataSet.Save.heroineData[11].joinedAdv = true;
                    break;
                case "s0404_3":
                    // Leaving reverses the join steps: clear joinedAdv, remove the base unit and
                    // its variant, queue a notice and make the scenario unselectable.
                    UserDataSet.Save.heroineData[6].joinedAdv = false;
                    RemoveSlgUnit("g");
                    RemoveSlgUnit("g1");
                    InformationCutinControl.QueueInfo(0, "ルーリエが離脱しました。,3,unitresource@bfs1020,effectaudio/ads01_comedy-sound_07", "cut2");
                    SetScenarioSelectable("g",false);
                    break;
                case "s0404_4":
                    // Rejoining adds back only the base unit "g", not the "g1" variant removed by
                    // "s0404_3".
                    AddSlgUnit("g");
                    InformationCutinControl.QueueInfo(0, "ルーリエが加入しました。,3,unitresource@bfs1020,effectaudio/ads01_comedy-sound_07", "cut2");
                    SetScenarioSelectable("g",true);
                    UserDataSet.Save.heroineData[6].joinedAdv = true;
                    break;

                case "s0502_2":
                    // The story log is overridden only on route 2; other routes keep the current
                    // log.
                    if(_userData.gameData.route == 2)
                    {
                        UserDataSet.Save.gameData.storyLog = "ui_story_s0503_9";
                    }
                    break;
                case "s0506_0":
                    UserDataSet.Save.heroineData[25].joinedAdv = false;
                    RemoveSlgUnit("y4");
                    RemoveSlgUnit("y6");
                    InformationCutinControl.QueueInfo(0, "アラネアが離脱しました。,3,unitresource@bfs1060,effectaudio/ads01_comedy-sound_07", "cut2");
                    SetScenarioSelectable("y4",false);
                    break;

                case "s0601_0":
                    AddSlgUnit("k");
                    InformationCutinControl.QueueInfo(0, "アルカーラが加入しました。,3,unitresource@bfs1028,effectaudio/ads01_comedy-sound_07", "cut2");
                    SetScenarioSelectable("k",true);
                    UserDataSet.Save.heroineData[10].joinedAdv = true;
                    break;
                case "s0603_9":
                    if(_userData.gameData.route == 2)
                    {
                        UserDataSet.Save.gameData.storyLog = "ui_story_s0751_0";
                    }
                    break;
                case "s0604_2":
                    UserDataSet.Save.heroineData[1].joinedAdv = false;
                    RemoveSlgUnit("b");
                    RemoveSlgUnit("b1");
                    RemoveSlgUnit("b2");
                    InformationCutinControl.QueueInfo(0, "イシュタルが離脱しました。,3,unitresource@bfs1003,effectaudio/ads01_comedy-sound_07", "cut2");
                    SetScenarioSelectable("b",false);
                    break;
                case "s0604_7":
                    // State-change pattern: the base entry's joinedAdv is cleared, the variant
                    // unit is added and the variant entry is marked joined, with no
                    // scenario-selectable change.
                    UserDataSet.Save.heroineData[0].joinedAdv = false;
                    AddSlgUnit("a2");
                    UserDataSet.Save.heroineData[30].joinedAdv = true;
                    InformationCutinControl.QueueInfo(0, "レギウスの状態が変化しました。,3,unitresource@bfs1002,effectaudio/ads01_comedy-sound_07", "cut2");
                    break;
                case "s0604_9":
                    UserDataSet.Save.heroineData[1].joinedAdv = false;
                    // The variant is added and scenario "b", made unselectable by "s0604_2", is
                    // selectable again.
                    AddSlgUnit("b2");
                    InformationCutinControl.QueueInfo(0, "イシュタルが変化しました。,3,unitresource@bfs1005,effectaudio/ads01_comedy-sound_07", "cut2");
                    SetScenarioSelectable("b", true);
                    UserDataSet.Save.heroineData[32].joinedAdv = true;
                    break;

                case "s0702_0":
                    UserDataSet.Save.heroineData[0].joinedAdv = false;
                    AddSlgUnit("a1");
                    UserDataSet.Save.heroineData[29].joinedAdv = true;
                    InformationCutinControl.QueueInfo(0, "レギウスの状態が変化しました。,3,unitresource@bfs1001,effectaudio/ads01_comedy-sound_07", "cut2");
                    AddSlgUnit("n");
                    InformationCutinControl.QueueInfo(0, "テリオンが加入しました。,3,unitresource@bfs1035,effectaudio/ads01_comedy-sound_07", "cut2");
                    SetScenarioSelectable("n",true);
                    UserDataSet.Save.heroineData[13].joinedAdv = true;
                    AddSlgUnit("r");
                    InformationCutinControl.QueueInfo(0, "エリシャが加入しました。,3,unitresource@bfs1040,effectaudio/ads01_comedy-sound_07", "cut2");
                    SetScenarioSelectable("r",true);
                    UserDataSet.Save.heroineData[15].joinedAdv = true;
                    break;

                case "s0703_2":
                    AddSlgUnit("b1");
                    InformationCutinControl.QueueInfo(0, "イシュタルが加入しました。,3,unitresource@bfs1004,effectaudio/ads01_comedy-sound_07", "cut2");
                    SetScenarioSelectable("b",true);
                    UserDataSet.Save.heroineData[31].joinedAdv = true;
                    break;
                case "s0751_0":
                    AddSlgUnit("y4");
                    InformationCutinControl.QueueInfo(0, "アラネアが加入しました。,3,unitresource@bfs1060,effectaudio/ads01_comedy-sound_07", "cut2");
                    UserDataSet.Save.heroineData[25].joinedAdv = true;
                    SetScenarioSelectable("y4",true);
                    break;

                case "xc14_0":
                    // Extra-scenario state change, same pattern as "s0604_7".
                    UserDataSet.Save.heroineData[2].joinedAdv = false;
                    AddSlgUnit("c1");
                    InformationCutinControl.QueueInfo(0, "アーシェラの状態が変化しました。,3,unitresource@bfs1007,effectaudio/ads01_comedy-sound_07", "cut2");
                    UserDataSet.Save.heroineData[33].joinedAdv = true;
                    break;
                case "xd13_0":
                    UserDataSet.Save.heroineData[3].joinedAdv = false;
                    AddSlgUnit("d1");
                    InformationCutinControl.QueueInfo(0, "ミスタリアの状態が変化しました。,3,unitresource@bfs1011,effectaudio/ads01_comedy-sound_07", "cut2");
                    UserDataSet.Save.heroineData[35].joinedAdv = true;
                    break;
                case "xe13_0":
                    UserDataSet.Save.heroineData[4].joinedAdv = false;
                    AddSlgUnit("e1");
                    InformationCutinControl.QueueInfo(0, "ヒミカの状態が変化しました。,3,unitresource@bfs1015,effectaudio/ads01_comedy-sound_07", "cut2");
                    UserDataSet.Save.heroineData[37].joinedAdv = true;
                    break;
                case "xe12_0":
                    AddSlgUnit("y1");
                    InformationCutinControl.QueueInfo(0, "クナが加入しました。,3,unitresource@bfs1056,effectaudio/ads01_comedy-sound_07", "cut2");
                    UserDataSet.Save.heroineData[22].joinedAdv = true;
                    break;
                case "xr01_0":
                    UserDataSet.Save.heroineData[15].joinedAdv = true;
                    break;
                case "xv01_1":
                    // Joins the same unit as "s0751_0" but leaves scenario selectability
                    // unchanged.
                    AddSlgUnit("y4");
                    UserDataSet.Save.heroineData[25].joinedAdv = true;
                    InformationCutinControl.QueueInfo(0, "アラネアが加入しました。,3,unitresource@bfs1060,effectaudio/ads01_comedy-sound_07", "cut2");
                    break;
                case "xv04_1":
                    // Same departure steps as "s0506_0".
                    UserDataSet.Save.heroineData[25].joinedAdv = false;
                    RemoveSlgUnit("y4");
                    RemoveSlgUnit("y6");
                    InformationCutinControl.QueueInfo(0, "アラネアが離脱しました。,3,unitresource@bfs1060,effectaudio/ads01_comedy-sound_07", "cut2");
                    SetScenarioSelectable("y4",false);
                    break;

                
                case "s404_2":
                    // Flips only the joined flag and scenario "r"; no unit is removed, and
                    // "s701_2" reverses both.
                    UserDataSet.Save.heroineData[15].joinedAdv = false;
                    SetScenarioSelectable("r",false);
                    break;
                case "s701_2":
                    UserDataSet.Save.heroineData[15].joinedAdv = true;
                    SetScenarioSelectable("r",true);
                    break;

                case "zl01h":
                    // Same join steps as "s0402_2".
                    AddSlgUnit("l");
                    InformationCutinControl.QueueInfo(0, "イーニアが加入しました。,3,unitresource@bfs1031,effectaudio/ads01_comedy-sound_07", "cut2");
                    SetScenarioSelectable("l",true);
                    UserDataSet.Save.heroineData[11].joinedAdv = true;
                    break;
                case "xl07_0":
                    // Removes the base and variant units before clearing the joined flag; the
                    // order does not matter since RemoveSlgUnit does not read joinedAdv.
                    RemoveSlgUnit("l");
                    RemoveSlgUnit("l1");
                    InformationCutinControl.QueueInfo(0, "イーニアが離脱しました。,3,unitresource@bfs1031,effectaudio/ads01_comedy-sound_07", "cut2");
                    SetScenarioSelectable("l",false);
                    UserDataSet.Save.heroineData[11].joinedAdv = false;
                    break;
                case "zc09h":
                    UserDataSet.Save.heroineData[2].joinedAdv = false;
                    AddSlgUnit("c2");
                    UserDataSet.Save.heroineData[34].joinedAdv = true;
                    InformationCutinControl.QueueInfo(0, "アーシェラの状態が変化しました。,3,unitresource@bfs1008,effectaudio/ads01_comedy-sound_07", "cut2");
                    break;
                case "zd09h":
                    UserDataSet.Save.heroineData[3].joinedAdv = false;
                    AddSlgUnit("d2");
                    UserDataSet.Save.heroineData[36].joinedAdv = true;
                    InformationCutinControl.QueueInfo(0, "ミスタリアの状態が変化しました。,3,unitresource@bfs1012,effectaudio/ads01_comedy-sound_07", "cut2");
                    break;
                case "ze09h":
                    UserDataSet.Save.heroineData[4].joinedAdv = false;
                    AddSlgUnit("e2");
                    UserDataSet.Save.heroineData[38].joinedAdv = true;
                    InformationCutinControl.QueueInfo(0, "ヒミカの状態が変化しました。,3,unitresource@bfs1016,effectaudio/ads01_comedy-sound_07", "cut2");
                    break;
                case "sd000":
                    // Only the story log changes.
                    UserDataSet.Save.gameData.storyLog = "ui_story_s9997";
                    break;
                case "s7777":
                    // The item is granted once: the chaos value must be above 0 and neither p7047
                    // nor e4138 may pass CheckNumber, so holding either item blocks the grant.
                    if(UserDataSet.Save.gameData.chaos > 0 && (!FunctionDataSet.Instance.itemDataF.CheckNumber("p7047")) && (!FunctionDataSet.Instance.itemDataF.CheckNumber("e4138")))
                    {
                        FunctionDataSet.Instance.itemDataF.AddNumber("p7047", 1);
                        InformationCutinControl.QueueInfo(0, "ＤＬ特典、氷華の結晶を入手しました。,3,itemresource@item_important:p7047,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    break;
                // Does nothing in the switch; the name still reaches SetLastScenario, which
                // ignores it because "o" is not a handled prefix.
                case "osystem":
                    
                    break;


            }
            // Runs for every node name that reaches this point, listed or not.
            SetLastScenario(nodeName);
            CDebug.Logx("DefaultNodeEventClass.complete EndAdv:{0}", nodeName);
        }

        public void rootclose()
        {
            // Counterpart to the EndAdv cases that set this flag to true.
            _Flg["openIndeviScenario"] = false;
        }

        /// <summary>
        /// Copies love from the base heroine entries to their variant entries: 31 and 32 from 1, 33
        /// and 34 from 2, and so on down to 51 from 15. Entries 44, 45 and 47 to 50 are not
        /// written.
        /// </summary>
        public void koukan()
        {
            UserDataSet.Save.heroineData[31].love = UserDataSet.Save.heroineData[1].love;
            UserDataSet.Save.heroineData[32].love = UserDataSet.Save.heroineData[1].love;
            UserDataSet.Save.heroineData[33].love = UserDataSet.Save.heroineData[2].love;
            UserDataSet.Save.heroineData[34].love = UserDataSet.Save.heroineData[2].love;
            UserDataSet.Save.heroineData[35].love = UserDataSet.Save.heroineData[3].love;
            UserDataSet.Save.heroineData[36].love = UserDataSet.Save.heroineData[3].love;
            UserDataSet.Save.heroineData[37].love = UserDataSet.Save.heroineData[4].love;
            UserDataSet.Save.heroineData[38].love = UserDataSet.Save.heroineData[4].love;
            UserDataSet.Save.heroineData[39].love = UserDataSet.Save.heroineData[5].love;
            UserDataSet.Save.heroineData[40].love = UserDataSet.Save.heroineData[6].love;
            UserDataSet.Save.heroineData[41].love = UserDataSet.Save.heroineData[7].love;
            UserDataSet.Save.heroineData[42].love = UserDataSet.Save.heroineData[8].love;
            UserDataSet.Save.heroineData[43].love = UserDataSet.Save.heroineData[9].love;
            UserDataSet.Save.heroineData[46].love = UserDataSet.Save.heroineData[11].love;
            UserDataSet.Save.heroineData[51].love = UserDataSet.Save.heroineData[15].love;

        }

        /// <summary>
        /// Builds a cut2 notice in the same comma form as the EndAdv strings: text, display time,
        /// then an optional sound field.
        /// </summary>
        public static void SetQueueInfo(int id, string word, int sePattern)
        {
            // sePattern selects the suffix: 0 adds no sound field, 1 and 2 add one. Any other
            // value throws IndexOutOfRangeException.
            string[] se_pattern = { "", ",effectaudio/ads01_comedy-sound_07", ",effectaudio/ads02_human_motion_01" };

            // Integer division adds one unit per 30 characters: 75 characters gives 3 + 2 = 5.
            // Length is measured before the replace, which swaps one character for one, so the
            // count is the same either way.
            int time = 3 + word.Length / 30;
            // Semicolons in the text become line breaks in the shown notice.
            word = word.Replace(";", "\n");

            InformationCutinControl.QueueInfo(0, word + "," + time.ToString() + se_pattern[sePattern], "cut2");
        }
        // 操作ガイド付きキューの呼び出し
        private void SetHowtoQueueInfo(int id, string bg, string icon, string name, string word, string type)
        {
            //初期設定 _Flg["DispHowto"]にTrue渡して起動させる

            if (!_Flg.ContainsKey("DispHowto"))
            {
                // The guide shows only after something stores true under "DispHowto"; with no
                // entry it quietly returns.
                return;
            }
            else
            {
                // The direct cast throws if the stored value is not a bool.
                if ((bool)_Flg["DispHowto"] == false)
                {
                    return;
                }
            }
            // For a nonzero id, every pending dialog entry with the same index is dropped first,
            // so the new guide replaces older queued ones with that id.
            if (id != 0)
            {
                //登録中のテキストを確認
                InformationCutinQueueDataQueue lstQueue = new InformationCutinQueueDataQueue();
                InformationCutinQueueDataQueue hq = GameDataSaveSet.Instance.userControlDataSet.DialogQueue;
                for (int i = 0; i < hq.Count; i++)
                {
                    if (hq[i].index == id)
                    {
                        // Matches are collected first and removed afterwards; removing inside this
                        // index loop would shift later entries and skip some.
                        lstQueue.Add(hq[i]);
                    }

                }
                for (int j = 0; j < lstQueue.Count; j++)
                {
                    hq.Remove(lstQueue[j]);
                }
            }
            // Only "cutwin" and "cutwins" queue anything; other types queue nothing, but the
            // removal above has already happened.
            if (type == "cutwin")
            {
                InformationCutinControl.QueueInfo(id, bg + "," + icon + "," + name + "," + word, type);
            }
            else if (type == "cutwins")
            {
                InformationCutinControl.QueueInfo(id, bg + "," + icon + "," + name + "," + word, type);
            }

        }

        // シナリオを選択可能にする
        public void SetScenarioSelectable(string id,bool value)
        {
            // Takes the first heroine entry whose SetStatusData(0).advId matches; with no match
            // nothing changes.
            var hd = _userData.heroineData.Find(a => a.SetStatusData(0).advId == id);
            if(hd != null)
            {
                hd.scenarioSelectable = value;
            }

        }


        // シナリオファイルが取得されたらのフラグを取得する
        public void SetLastScenario(string nodeName)
        {
            // Names shorter than two characters are ignored, since both Substring calls need
            // indexes 0 and 1.
            if(nodeName.Length < 2)
            {
                return;
            }
            // The first character picks the category and the second the heroine id: "xc14_0" gives
            // type "x" and id "c".
            string type = nodeName.Substring(0,1);
            string flag = nodeName.Substring(1, 1);
            // メインシナリオ系
            if (type == "s" || type == "t")
            {
                // Main-story names starting with "s" or "t" are stored whole, e.g. "s0101_0".
                _Flg["lastMainScenario"] = nodeName;
            }
            else if(type == "x" || type == "z" || type == "v")
            {
                // "x" and "z" names update the heroine's lastScenario and "v" names its
                // lastSpawnScenario. Names starting with any other letter, or whose id has no
                // heroine, change nothing.
                var hd = _userData.heroineData.Find(a => a.SetStatusData(0).advId == flag);
                if(hd != null)
                {
                    if(type == "x" || type == "z")
                    {
                        hd.lastScenario = nodeName;
                    }
                    else if(type == "v")
                    {
                        hd.lastSpawnScenario = nodeName;
                    }

                }
            }
        }

        public void UnitIn()
        {
            // Refreshes slot 4's stats from its own dominion when CheckNotSet reports c1004, then
            // resets party HP and MP.
            if (FunctionDataSet.Instance.unitDataF.CheckNotSet("c1004"))
            {
                UserDataSet.Save.unitData.player[4].GetStatusRefresh(UserDataSet.Save.unitData.player[4].dominion);
                FunctionDataSet.Instance.partyDataF.InitHPMP();
            }
            // Needs all three: release check 18 false, a nonzero exp for c1018, and item e4138
            // open.
            if (!FunctionDataSet.Instance.unitDataF.CheckRelease(18)&&FunctionDataSet.Instance.unitDataF.GetExpPlayer("c1018")!=0&& FunctionDataSet.Instance.itemDataF.CheckOpen("e4138"))
            {
                UserDataSet.Save.unitData.player[6].GetStatusRefresh(UserDataSet.Save.unitData.player[18].dominion);
                FunctionDataSet.Instance.partyDataF.InitHPMP();
            }
            // Runs only when the saved fix flag is true as well.
            if (UserDataSet.Save.gameData.fix && FunctionDataSet.Instance.unitDataF.CheckNotSet("c1005"))
            {
                UserDataSet.Save.unitData.player[5].GetStatusRefresh(UserDataSet.Save.unitData.player[5].dominion);
                FunctionDataSet.Instance.partyDataF.InitHPMP();
            }
        }

        public void UnitInSo()
        {
            // Same refresh as the c1005 step of UnitIn, without the fix-flag condition.
            if (FunctionDataSet.Instance.unitDataF.CheckNotSet("c1005")) {
                UserDataSet.Save.unitData.player[5].GetStatusRefresh(UserDataSet.Save.unitData.player[5].dominion);
                FunctionDataSet.Instance.partyDataF.InitHPMP();
            }
        }

        public void AddSlgUnit(string unitAdvId)
        {
            // Master heroine definitions; an advId not found there makes the whole call a no-op.
            List<HeroineDataSet> hdsAll = LDDataSetBase<LDHeroineDataSet, HeroineDataSet>.Instance;
            var addUnitHds = hdsAll.Find(a => a.advId == unitAdvId);
            if (addUnitHds == null)
            {
                return;
            }
            // The player's heroine entry is marked joined even if the steps below return early.
            var hd = _userData.heroineData.Find(a => a.advId == unitAdvId);
            if(hd != null)
            {
                hd.joinedAdv = true;
            }

            // While "unitUnchanging" is true, only definitions of type 4 continue; others stop
            // after the joined flag is set.
            if(_Flg.ContainsKey("unitUnchanging") && (bool)_Flg["unitUnchanging"] == true)
            {
                if (addUnitHds.type != 4)
                {
                    return;
                }
            }
            // Matches the owned unit through unitDatas.id, while the exchange search below matches
            // x.id directly.
            var addUnitData = _userData.unitData.player.Find(a => a.unitDatas.id == addUnitHds.unitId);

            if (addUnitData == null)
            {
                return;
            }
            // The target is first looked up among GetHeroine(false) entries of the same origin,
            // then among any entry of that origin with a negative mother.
            var destUnitData = _userData.heroineData.GetHeroine(false).Find(a => a.origin == addUnitHds.origin);
            if(destUnitData == null)
            {
                destUnitData = _userData.heroineData.Find(a => a.origin == addUnitHds.origin && a.mother < 0);
            }

            // シン以外の入れ替え処理
            if (destUnitData != null)
            {
                // Other definitions of the same origin with a different unitId are the forms this
                // unit can replace.
                var exchangeUnitHds = hdsAll.FindAll(a => a.origin == addUnitHds.origin && a.unitId != addUnitHds.unitId);
                if (0 < exchangeUnitHds.Count)
                {
                    // 入る予定のユニットとメインユニットの名前が同じ場合は初回のみ考える
                    if (destUnitData.advId != addUnitHds.advId)
                    {
                        // Stores the position of this definition's index in its exchange list;
                        // IndexOf gives -1 when the index is absent.
                        destUnitData.status = addUnitHds.exchange.IndexOf(addUnitHds.index);
                    }

                    UnitData exchangeUnitData = new UnitData();
                    foreach (HeroineDataSet hds in exchangeUnitHds)
                    {
                        exchangeUnitData = _userData.unitData.player.Find(x => x.id == hds.unitId);
                        // The first exchange form with release other than -1 and 2 is swapped out
                        // and the method returns, so the release step below is skipped.
                        if (exchangeUnitData != null && exchangeUnitData.release != -1 && exchangeUnitData.release != 2)
                        {
                            ChangeSlgUnit(exchangeUnitData, addUnitData);
                            return;
                        }
                    }
                }
            }

            // ユニットが開放されていない場合開放する
            if (addUnitData.standby == -1 || addUnitData.release == 2)
            {
                // Only a unit never released (release -1) gets exp catch-up: it is raised to the
                // highest exp among units sharing origin with definition "a". With those at 1200
                // and 900 and the new unit at 300, it gets 1200; a higher value is kept.
                if(addUnitData.release == -1)
                {
                    int nowMaxLevel = 0;
                    int heroLevel = 0;
                    var shinOriginHds = hdsAll.Find(a => a.advId == "a");
                    var heroData = hdsAll.FindAll(a => a.origin == shinOriginHds.origin);
                    if (0 < heroData.Count)
                    {
                        UnitData hsud = new UnitData();
                        foreach (HeroineDataSet shinHds in heroData)
                        {
                            hsud = _userData.unitData.player.Find(x => x.unitDatas.id == shinHds.unitId);
                            if (hsud != null)
                            {
                                heroLevel = hsud.levelData.exp;
                                if (nowMaxLevel < heroLevel)
                                {
                                    nowMaxLevel = heroLevel;
                                }
                            }
                        }
                    }
                    if (addUnitData.levelData.exp < nowMaxLevel)
                    {
                        addUnitData.levelData.exp = nowMaxLevel;
                    }
                }
                // The unit becomes released (1) and standby 0, and its stats are rebuilt from its
                // dominion.
                addUnitData.standby = 0;
                addUnitData.release = 1;
                addUnitData.GetStatusRefresh(addUnitData.dominion);
            }

        }

        public void ChangeSlgUnit(UnitData beforeUd,UnitData afterUd)
        {
            // Null arguments or two units with the same id make the call a no-op.
            if(beforeUd == null || afterUd == null)
            {
                return;
            }
            if(beforeUd.id == afterUd.id)
            {
                return;
            }
            // While "unitUnchanging" is true the incoming unit is only marked release 2 and no
            // swap happens.
            if(_Flg.ContainsKey("unitUnchanging") && (bool)_Flg["unitUnchanging"] == true)
            {
                afterUd.release = 2;
                return;
            }
            UnityEngine.Debug.Log("cahgeSlgUnit:" + beforeUd.unique + "⇒" + afterUd.unique);
            // Swaps by index first; beforeUd is marked release 2 only after its slot has passed to
            // afterUd.
            SwitchUnit(beforeUd.index, afterUd.index);

            beforeUd.standby = 0;
            beforeUd.release = 2;
        }

        // 同小隊内か異小隊内どちらかでユニットの交換を行う。
        private void SwitchUnit(int suidx, int duidx)
        {
            UnitData dataS = _userData.unitData.player.Find(a => a.index == suidx);
            if (dataS != null)
            {
                // A unit inside a division lets that division swap the two indexes; one outside
                // any division hands itself to the target through SetSwitch.
                if (dataS.division > DataSetDef.NONINDEX)
                {
                    dataS.DIVISION.SwitchUnit(suidx, duidx);
                }
                else
                {
                    UnitData dataD = _userData.unitData.player.Find(a => a.index == duidx);
                    dataD.SetSwitch(dataS);
                }
            }
        }

        public void RemoveSlgUnit(string unitAdvId)
        {
            // Looks up by advId in the master definitions, then matches the owned unit by id.
            var addUnitHds = LDDataSetBase<LDHeroineDataSet, HeroineDataSet>.Instance.Find(a => a.advId == unitAdvId);
            if (addUnitHds == null)
            {
                return;
            }
            var removeUnitData = _userData.unitData.player.Find(x => x.id == addUnitHds.unitId);
            if (removeUnitData == null)
            {
                return;
            }

            // The "unitUnchanging" check comes after both lookups but before anything changes, so
            // a frozen roster loses no unit.
            if (_Flg.ContainsKey("unitUnchanging") && (bool)_Flg["unitUnchanging"] == true)
            {
                return;
            }
            RemoveUnitData(removeUnitData);
        }

        // スケジュールがある場合の消失処理
        public static void RemoveUnitData(UnitData ud)
        {
            // 解放してるなら外す
            if(ud != null)
            {
                // Only units with release 0 or 1 are taken out; units already at -1 or 2 are left
                // as they are, so repeated removal is harmless.
                if(ud.release == 0 || ud.release == 1)
                {
                    ud.standby = 0;
                    ud.release = 2;
                    // 部隊にいるなら離す
                    FunctionSet.Instance.division.RemoveUnit(ud);
                    // 装備
                    ud.RemoveEquipAll();
                }
            }
        }

        public void AddSlgMobUnit(string name,string icon,int type,params string[] slgIdList)
        {
        }

        public void AddSpawnUnit(string advId)
        {
        }

        public void SetSpawnChaos(string advId, bool chaosFlg)
        {
            // Only GetHeroine(false) entries are searched; with no match nothing changes.
            var hd = _userData.heroineData.GetHeroine(false).Find(a => a.SetStatusData(0).advId == advId);
            if(hd != null)
            {
                hd.spawns.chaos = true;
            }
        }
        // スポーンから消失処理
        public void RemoveSpawnUnit(string advId)
        {
            // The flag check comes first, so a frozen roster skips both the spawn close and the
            // selectability change.
            if (_Flg.ContainsKey("unitUnchanging") && (bool)_Flg["unitUnchanging"] == true)
            {
                return;
            }
            var hd = _userData.heroineData.GetHeroine(false).Find(a => a.SetStatusData(0).advId == advId);
            if(hd != null)
            {
                hd.spawns.open = false;
            }
            // 選択後はfalse
            SetScenarioSelectable(advId, false);
        }

        /// <summary>
        /// Opens talisman items after a mission, only for missions of category 1 or 3.
        /// </summary>
        public void OpenMedal()
        {
            MissionDataSet missionData = _userData.gameData.missionData;
            if(missionData != null)
            {
                // 定型ミッション以外では入手できない
                if(missionData.category == 1 || missionData.category == 3)
                {
                    // E17(ミッション達成タリスマン)の入手
                    foreach (ItemData itemData in _userData.itemData.FindAll(a => a.flags == 2 && 3 <= a.id.Length && a.id.Substring(0, 3) == "E17"))
                    {
                        // Items lacking an entry in MEDAL_CONDITIONS, or already open, are
                        // skipped, so max grows only for items opened by this call.
                        if (itemData != null && !itemData.open && Constants.DataConstants.MEDAL_CONDITIONS.ContainsKey(itemData.id))
                        {
                            int[] conditions = Constants.DataConstants.MEDAL_CONDITIONS[itemData.id];
                            // Index 3 is a minimum difficulty2; after that one of three limits is
                            // enough: law (0), chaos (1), or law plus chaos (2). With limits
                            // {10,10,15,2}, difficulty2 3, law 8 and chaos 7, only the sum 15
                            // passes and the item opens.
                            if (4 <= conditions.Length && conditions[3] <= _userData.gameData.difficulty2)
                            {
                                if (conditions[0] <= _userData.gameData.law)
                                {
                                    itemData.open = true;
                                }
                                if (conditions[1] <= _userData.gameData.chaos)
                                {
                                    itemData.open = true;
                                }
                                if (conditions[2] <= _userData.gameData.law + _userData.gameData.chaos)
                                {
                                    itemData.open = true;
                                }
                            }
                            // 解放される場合、タリスマン数が増える。
                            if (itemData.open == true)
                            {
                                // Each newly opened item raises max by 1 and queues a notice built
                                // from its name and id.
                                itemData.max = itemData.max + 1;
                                InformationCutinControl.QueueInfo(0, itemData.name + "のタリスマンが解放されました,3,itemresource@E17:" + itemData.id + ",effectaudio/ads01_comedy-sound_07", "cut2");
                            }

                        }
                    }
                }
            }
        }
        public void SetSaveName()
        {
            // Runs only when GameDatas.isLoaded is false.
            if (!GameDatas.isLoaded)
            {
                string modeString = "";
                // Chapters 2, 3 and any other unlisted value hit default and return, leaving the
                // save names unchanged.
                switch (_userData.gameData.chapter)
                {
                    case 0:
                        modeString = "魔王復活編";
                        break;
                    case 1:
                        modeString = "紅蓮の狼編";
                        break;
                    case 4:
                        modeString = "気高き竜編";
                        break;
                    case 5:
                        modeString = "太陽の翼編";
                        break;
                    case 6:
                        modeString = "呪いの源編";
                        break;
                    case 7:
                        // Chapter 7 picks its label by route: route 1 gets one label, any other
                        // route the second.
                        if (_userData.gameData.route == 1)
                        {
                            modeString = "冥界の神編";
                        }
                        else
                        {
                            modeString = "進化の涯編";
                        }
                        break;
                    case 8:
                        modeString = "エピローグ";
                        break;
                    case 99:
                        modeString = "デウスモード";
                        break;
                    default:
                        return;
                }
                // In gameMode 1 both SaveSubName and SaveName get the mode prefix; otherwise only
                // SaveSubName is set and SaveName is kept.
                if (_userData.gameData.gameMode == 1)
                {
                    _savenode.SaveSubName = "ＡＤＶモード" + modeString ?? "";
                    _savenode.SaveName = "ＡＤＶモード" + modeString;
                }
                else
                {
                    _savenode.SaveSubName = modeString;
                }
            }
        }

        public void SetSaveName2()
        {
            // Fixed sub name with no load check, unlike SetSaveName.
            _savenode.SaveSubName = "星の使徒";
        }

        public void SetSaveName3()
        {
            _savenode.SaveSubName = "水面の影";
        }

        public int ActAutoSave()
        {
            // Skipped while a load is in progress; the sub name is cleared first.
            if (!GameDatas.isLoaded)
            {
                _savenode.SaveSubName = "";
                // Slot is 100 plus chapter: chapter 4 saves to slot 104 with thumbnail
                // "thumsave/autosaveimage_104.jpg". Chapters 0 to 8 use slots 100 to 108; the
                // event and SLG saves below use 109 and 110.
                int num = 100 + _userData.gameData.chapter;
                string i = num.ToString();
                string image = "thumsave/autosaveimage_" + i + ".jpg";

                GameDatas.Instance.SaveUserDatasCall(num,image);
            }
            return 0;
        }
        public int EventAutoSave()
        {
            if (!GameDatas.isLoaded)
            {
                // イベント用の登録データ
                int num = 109;
                // Fixed slot 109 with thumbnail autosaveimage_109.jpg.
                string image = "thumsave/autosaveimage_" + num + ".jpg";

                GameDatas.Instance.SaveUserDatasCall(num,image);
            }
            return 0;
        }
        public int SlgAutoSave()
        {
            if (!GameDatas.isLoaded)
            {
                // SLG用の登録データ
                int num = 110;
                // Fixed slot 110 with thumbnail autosaveimage_110.jpg.
                string image = "thumsave/autosaveimage_" + num + ".jpg";

                GameDatas.Instance.SaveUserDatasCall(num,image);
            }
            return 0;
        }

        public int SetPrologueLog()
        {
            // マーカーはこちらで登録
            GameDataSaveSet.Instance.advDataControlUser.SetSceneLog("S_s0101_0;saveTagControl");
            // Sets the same key SetLastScenario writes for main-story nodes.
            _Flg["lastMainScenario"] = "s0101_0";
            return 0;
        }
        public static bool checkSceneLog(string t)
        {
            AdvDataControlUser DataC = GameDataSaveSet.Instance.advDataControlUser;
            // A scene counts as seen under either prefix, "S_" tried first, then "H_".
            bool flg = DataC.CheckSceneLog("S_"+ t+";saveTagControl;");
            if (!flg)
            {
                flg = DataC.CheckSceneLog("H_"+ t+";saveTagControl;");
            }
            return flg;
        }

        public void MissionClear()
        {
            // With no mission, or an empty situation string, nothing changes.
            if(null != _userData.gameData.missionData)
            {
                if(0 < _userData.gameData.missionData.situation.Length)
                {
                    // The situation is copied before missionData is cleared; progress then rises
                    // by 20.
                    _userData.gameData.storyLog = _userData.gameData.missionData.situation;
                    _userData.gameData.missionData = null;
                    _userData.gameData.progress+=20;

                }
            }
        }
        public void rootchk()
        {
            bool chaos1;
            bool chaos2;
            chaos1 = UserDataSet.Save.heroineData[2].joinedAdv;
            chaos2 = UserDataSet.Save.heroineData[34].joinedAdv;
            // Entry 2's joined flag takes precedence and selects "law"; otherwise entry 34 selects
            // "chaos"; with neither set no branch is picked.
            if(chaos1 == true)
            {
                SetSelectGoNode("law", "next");
            }
            else if(chaos2 == true)
            {
                SetSelectGoNode("chaos", "next");
            }


        }
        public void rootchk2()
        {
            bool chaos1;
            bool chaos2;
            chaos1 = UserDataSet.Save.heroineData[2].joinedAdv;
            chaos2 = UserDataSet.Save.heroineData[34].joinedAdv;
            // Same choice as rootchk, but each branch also needs its scene in the log; if entry 2
            // is joined and xc12_0 is unseen, the chaos branch can still be taken.
            if(chaos1 == true && checkSceneLog("xc12_0"))
            {
                SetSelectGoNode("law", "next");
            }
            else if(chaos2 == true && checkSceneLog("xroot"))
            {
                SetSelectGoNode("chaos", "next");
            }
        }
        // s0205_1 && s0305_2 
        public void MissionChk2()
        {
            // Taken together, both branches select "next2" whenever xv11_1 and s0205_1 are both
            // logged; s0305_2 only decides which branch matches.
            if(checkSceneLog("xv11_1") && checkSceneLog("s0205_1") && !checkSceneLog("s0305_2"))
            {
                SetSelectGoNode("next2", "next");
            }
            else if(checkSceneLog("xv11_1") && checkSceneLog("s0305_2") && checkSceneLog("s0205_1"))
            {
                SetSelectGoNode("next2", "next");
            }
        }
        // s0305_2
        public void MissionChk3()
        {
            // Taken together, "next2" is selected whenever xv11_1 and s0305_2 are both logged,
            // whatever s0205_1 is.
            if(checkSceneLog("xv11_1") && checkSceneLog("s0305_2") && !checkSceneLog("s0205_1"))
            {
                SetSelectGoNode("next2", "next");
            }
            else if(checkSceneLog("xv11_1") && checkSceneLog("s0305_2") && checkSceneLog("s0205_1"))
            {
                SetSelectGoNode("next2", "next");
            }
        }
        public void MissionChk0()
        {
            // Needs only xv11_1 in the log.
            if(checkSceneLog("xv11_1"))
            {
                SetSelectGoNode("next2", "next");
            }
        }

        public void chkModeDeus()
        {
            // In gameMode 1 the overflow target, last main scenario and story log are all pointed
            // at "x00".
            if (_userData.gameData.gameMode == 1)
            {
                _savenode.over = "mode_deus";
                _Flg["lastMainScenario"] = "x00";
                UserDataSet.Save.gameData.storyLog = "ui_story_x00";
            }
        }
        public void SetProgress(int param)
        {
            // Overwrites progress; PlusProgress and Exit adjust it by a relative amount instead.
            _userData.gameData.progress = param;
        }

        public void PlusProgress(int param)
        {
            _userData.gameData.progress += param;
        }

        public void Exit(int param)
        {
            // Subtracts from progress; a negative param raises it.
            _userData.gameData.progress -= param;
        }
        public void CheckChara()
        {
            // Each slot 2, 3, 4 and 6 whose CheckRelease is false has its stats rebuilt from its
            // own dominion and the party's HP and MP reset.
            if (!FunctionDataSet.Instance.unitDataF.CheckRelease(2)){
                UserDataSet.Save.unitData.player[2].GetStatusRefresh(UserDataSet.Save.unitData.player[2].dominion);
                FunctionDataSet.Instance.partyDataF.InitHPMP();
            }
            if (!FunctionDataSet.Instance.unitDataF.CheckRelease(3)) {
                UserDataSet.Save.unitData.player[3].GetStatusRefresh(UserDataSet.Save.unitData.player[3].dominion);
                FunctionDataSet.Instance.partyDataF.InitHPMP();
            }
            if (!FunctionDataSet.Instance.unitDataF.CheckRelease(4)) {
                UserDataSet.Save.unitData.player[4].GetStatusRefresh(UserDataSet.Save.unitData.player[4].dominion);
                FunctionDataSet.Instance.partyDataF.InitHPMP();
            }
            if (!FunctionDataSet.Instance.unitDataF.CheckRelease(6)) {
                UserDataSet.Save.unitData.player[6].GetStatusRefresh(UserDataSet.Save.unitData.player[6].dominion);
                FunctionDataSet.Instance.partyDataF.InitHPMP();
            }

            // Needs release check 18 false, a c1018 level above 0, and item e4138 open.
            if (!FunctionDataSet.Instance.unitDataF.CheckRelease(18) && FunctionDataSet.Instance.unitDataF.GetLevelPlayer("c1018") > 0 && FunctionDataSet.Instance.itemDataF.CheckOpen("e4138")) {
                UserDataSet.Save.unitData.player[6].GetStatusRefresh(UserDataSet.Save.unitData.player[18].dominion);
                FunctionDataSet.Instance.partyDataF.InitHPMP();
            }
        }
        public void DebugEquipGet(int n)
        {
            // Adds one of each id e4000 to e4143, 144 items.
            for (int i = 4000; i <= 4143; i++)
            {
                FunctionDataSet.Instance.itemDataF.AddNumberDE("e" + i, 1);
            }
        }
        public void DebugGodGet(int n)
        {
            int addNum = n;

            // Adds n of each id g2000 to g2311, 312 items.
            for (int i = 2000; i <= 2311; i++)
            {
                FunctionDataSet.Instance.itemDataF.AddNumberDE("g" + i, addNum);
            }
        }
        public void DebugItemGet(int n)
        {
            int addNnum = n;
            var items = FunctionDataSet.Instance.itemDataF;
            // Tiers are cumulative: a larger n also runs every lower block. n = 3 runs the tiers
            // at 3, 2 and 0; a negative n adds nothing.
            if (n >= 9)
            {
                //装飾パーツ シングルトン
                items.AddNumber("p7044", 1);
                items.AddNumber("p7048", 1);
            }
            if (addNnum >= 8)
            {
                //魔法使い服
                for (int i = 7000; i <= 7025; i++)
                {
                    items.AddNumber("p" + i, 1);
                }

                //アリシアのエプロン、スーツ、ライオット
                for (int i = 7029; i <= 7040; i++)
                {
                    items.AddNumber("p" + i, 1);
                }
            }
            if (addNnum >= 7)
            {
                //ダエグカップ
                for (int i = 5056; i <= 5069; i++)
                {
                    // Adds two of each id s5056 to s5069.
                    items.AddNumber("s" + i, 2);
                }
            }
            if (addNnum >= 6)
            {
                //デウス
                items.AddNumber("p7046", 1);
                items.AddNumber("p7047", 1);
            }
            if (addNnum >= 5)
            {
                //タルパ
                items.AddNumber("p7045", 1);
            }
            if (addNnum >= 4)
            {
                //アジャンタ
                items.AddNumber("p7028", 1);
                items.AddNumber("p7041", 1);
            }
            if (addNnum >= 3)
            {
                //服飾素材
                for (int i = 5010; i <= 5055; i++)
                {
                    // Adds 100 each of s5010 to s5055, 46 ids, plus s5070 and s5071.
                    items.AddNumber("s" + i, 100);
                }
                items.AddNumber("s5070", 100);
                items.AddNumber("s5071", 100);
            }
            if (addNnum >= 2)
            {
                //合成アイテム
                for (int i = 9; i <= 29; i++)
                {
                    // The "0000" format pads the number: 9 gives "i0009" and 29 gives "i0029", 21
                    // ids at 999 each.
                    items.AddNumber("i" + i.ToString("0000"), 999);
                }
            }
            if (addNnum >= 2)
            {
                //フレーバーアイテム
                items.AddNumber("i6001", 555);
                items.AddNumber("i6002", 555);
                items.AddNumber("i6003", 555);
                items.AddNumber("i6004", 555);
                items.AddNumber("i6005", 555);
                items.AddNumber("i6006", 555);
                items.AddNumber("i6008", 555);
                items.AddNumber("i6009", 555);
                items.AddNumber("i6011", 555);
                items.AddNumber("i6012", 555);
                items.AddNumber("i6013", 555);
                items.AddNumber("i6014", 555);
                items.AddNumber("i6015", 555);
                items.AddNumber("i6016", 555);
                items.AddNumber("i6017", 555);
                items.AddNumber("i6018", 555);
                items.AddNumber("i6019", 555);
                //趣向品
                items.AddNumber("i6000", 994);
                items.AddNumber("i6007", 994);
                items.AddNumber("i6010", 994);

            }

            // Runs for any non-negative n, including 0.
            if (addNnum >= 0)
            {
                //趣向品
                items.AddNumber("i6000", 5);
                items.AddNumber("i6007", 5);
                items.AddNumber("i6010", 5);
            }
        }

        public void DebugCharacterGet(int n)
        {
        }
        public void DebugCharacterExp()
        {
            //経験値取得
            for (int i = 1000; i <= 1019; i++)
            {
                // Sets ids c1000 to c1019, 20 units, to level 150.
                FunctionDataSet.Instance.unitDataF.SetLevelPlayer("c" + i, 150);
            }
        }
    }
}
