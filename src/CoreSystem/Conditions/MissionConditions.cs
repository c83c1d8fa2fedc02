/*
 * Decides whether a mission entry should be offered. It reads the scene id stored in the entry's
 * display field and tests it against the scene log, the current chapter, heroine affection and
 * heroine join state. GetConditions is the entry point: it casts its argument to MissionDataSet,
 * rejects malformed entries and then branches on the first character of display into 's', 'x'/'z'
 * and 'o' rule families. Every scene-log query goes through checkSceneLog, which forwards to
 * RootManager.DefaultNodeEventClass. Flags and the heroine list come from the inherited _Flg and
 * _userData. Many rules follow one pattern: the prerequisite scenes are logged, the entry's own id
 * is not logged yet, and the chapter lies inside a window.
 */
using DataSet;
using NCalc;
using System;
using System.Linq.Expressions;
using UnityEngine;

namespace CoreSystem.Conditions
{
    /// <summary>
    /// Has no fields of its own, so each call reads the inherited _Flg lookup (keys
    /// "lastMainScenario" and "openIndeviScenario") and _userData (heroineData list and
    /// gameData.chapter) as they stand at that moment. The result therefore changes as soon as the
    /// save data or the scene log changes, with nothing cached between calls.
    /// </summary>
    class MissionConditions : ConditionsBase
    {
        /// <summary>
        /// Takes no arguments and sets nothing. All inputs reach the class through inherited
        /// members and the argument passed to GetConditions.
        /// </summary>
        public MissionConditions()
        {
            
        }


        /// <summary>
        /// Returns true when the entry should be offered. Rejections are early returns, so the
        /// order of the guards decides which rule wins. For example, the debug shortcut sits before
        /// the lastMainScenario lookup and therefore works on a save that lacks that flag. The
        /// 'x'/'z' rules sit behind the heroine lookup, so no 'x'/'z' case body runs for a heroine
        /// missing from the save.
        /// </summary>
        public override bool GetConditions(object id)
        {
            // The cast throws InvalidCastException for any other argument type. Only ident,
            // display, preScenario and openScenario are read from the entry.
            MissionDataSet missionDataSet = (MissionDataSet)id;

            string ident = missionDataSet.ident;
            // Iterates a one-element array, so it only matches "oDebug", and break ends the loop
            // after that match. The Debug.Log call runs before any validation and regardless of
            // debugLevel, so the entry's fields are printed even when the guards below go on to
            // reject it.
            foreach (var data in new string[] { "oDebug" })
            {
                if (data == missionDataSet.display)
                {
                    Debug.Log("display:" + missionDataSet.display + ", preScenario:" + missionDataSet.preScenario + ", openScenario:" + missionDataSet.openScenario);
                    break;
                }
            }

            

            // An ident that is null or shorter than two characters rejects the entry. For example,
            // "" or "a" returns false here, while a two-character ident passes. Only ident's
            // length is tested; every later rule is driven by display.
            if (ident == null || ident.Length < 2) return false;

            // A null or empty display has no type character to branch on. Returning here is what
            // keeps display[0] at the type lookup from going out of range.
            if (missionDataSet.display == null || missionDataSet.display == "")
            {
                return false;
            }


            // With any positive debugLevel, the "oDebug" entry is offered unconditionally, before
            // lastMainScenario is consulted. At debugLevel 0 or below it falls through, takes the
            // 'o' branch, matches no case there and ends as false.
            if (GameDatas.debugLevel > 0)
            {
                switch (missionDataSet.display)
                {
                    case "oDebug":
                        return true;
                }
            }

            // Every rule below compares scenes against game state, and the 's' branch compares
            // preScenario to this value. A missing "lastMainScenario" key therefore rejects every
            // entry except the debug shortcut above, including "osystem". The stored value is cast
            // to string, so a value of another type throws InvalidCastException.
            if (!_Flg.ContainsKey("lastMainScenario")) return false;
            string _lastMainScenario = (string)_Flg["lastMainScenario"];

            // The first character selects the rule family. 's' ids are tested against
            // lastMainScenario, 'x' and 'z' ids against a heroine record, and 'o' ids against
            // their own short list. Any other first character falls to the final return false.
            // Example: "zb01h" gives "z" and "sSLG02" gives "s".
            string scenarioTyep = missionDataSet.display[0].ToString();
            if (scenarioTyep == "s" || scenarioTyep == "x" || scenarioTyep == "z")
            {
                // For the three scene-bearing types, a display id already in the log is never
                // offered again, whatever its rule below would say. Example: once "xb03_0" is
                // logged, the entry with display "xb03_0" returns false here even if its chapter
                // window and prerequisites still hold. 'o' ids skip this check.
                if (checkSceneLog(missionDataSet.display))
                {
                    return false;
                }
            }

            // A non-empty preScenario must equal lastMainScenario exactly, and an empty
            // preScenario skips the test. Example: preScenario "s0102_0" continues only while
            // lastMainScenario is also "s0102_0". preScenario must be non-null, since its Length
            // is read first.
            if (scenarioTyep == "s")
            {
                //前シナリオのチェック
                if (missionDataSet.preScenario.Length > 0 && missionDataSet.preScenario != _lastMainScenario)
                {
                    return false;
                }

                // Only the ids listed in this chain get extra rules, and they are compared after
                // Trim(). Each case returns directly, so at most one applies. Example: "sSLG02"
                // needs both "xb01_0" and "xh01_0" logged and "s0102_0" not yet logged.
                if (missionDataSet.display.Trim() == "sSLG02")
                {
                    return checkSceneLog("xb01_0") && checkSceneLog("xh01_0") && !checkSceneLog("s0102_0");
                }
                else if (missionDataSet.display.Trim() == "sSLG05")
                {
                    return checkSceneLog("zc03h") && !checkSceneLog("s0103_3");
                }
                else if (missionDataSet.display.Trim() == "sSLG20")
                {
                    // Depends on "xl07_0", which is opened by the l-route rules in the 'x'/'z'
                    // branch, so this 's' entry waits on progress in that branch.
                    return checkSceneLog("xl07_0") && !checkSceneLog("sSLG20");
                }
                else if (missionDataSet.display.Trim() == "sBTL25")
                {
                    // Either of the two s0503 scenes satisfies the prerequisite. The exclusion
                    // tests "sBTL28" rather than this entry's own id, so sBTL25 stops being
                    // offered once sBTL28 is logged. Its own id is still excluded by the
                    // already-logged check near the top.
                    return (checkSceneLog("s0503_2") || checkSceneLog("s0503_9")) && !checkSceneLog("sBTL28");
                }
                else if (missionDataSet.display.Trim() == "sBTL27")
                {
                    // sBTL27 and sBTL28 each accept one of two alternative prerequisites (s0505_2
                    // or s0506_0, and s0505_3 or s0506_1) and close when their own id is logged.
                    // Both can be open at once if one scene from each pair is logged.
                    return (checkSceneLog("s0505_2") || checkSceneLog("s0506_0")) && !checkSceneLog("sBTL27");
                }
                else if (missionDataSet.display.Trim() == "sBTL28")
                {
                    return (checkSceneLog("s0505_3") || checkSceneLog("s0506_1")) && !checkSceneLog("sBTL28");
                }
                else if (missionDataSet.display.Trim() == "sSLG28")
                {
                    // sSLG28 and sSLG29 use the same either-or form over the _1 and _9 scenes of
                    // s0601 and s0602 respectively, and each closes on its own id.
                    return (checkSceneLog("s0601_1") || checkSceneLog("s0601_9")) && !checkSceneLog("sSLG28");
                }
                else if (missionDataSet.display.Trim() == "sSLG29")
                {
                    return (checkSceneLog("s0602_1") || checkSceneLog("s0602_9")) && !checkSceneLog("sSLG29");
                }
                else if (missionDataSet.display.Trim() == "s0603_9")
                {
                    // Join state is read by fixed slot index 34 in UserDataSet.Save.heroineData,
                    // not by the advId lookup used in the 'x'/'z' branch, so the slot must exist
                    // for the indexer to succeed.
                    return checkSceneLog("s0603_1") && UserDataSet.Save.heroineData[34].joinedAdv && !checkSceneLog("s0603_9");
                }
                else if (missionDataSet.display.Trim() == "sSLG30")
                {
                    // Two alternative paths open this entry: "s0603_1" logged with slot 2 joined,
                    // or "s0603_9" logged together with both "zw02h" and "zw03h". Example: s0603_1
                    // logged but slot 2 not joined, with s0603_9, zw02h and zw03h all logged,
                    // gives true through the second path.
                    return ((checkSceneLog("s0603_1") && UserDataSet.Save.heroineData[2].joinedAdv) || (checkSceneLog("s0603_9") && checkSceneLog("zw02h") && checkSceneLog("zw03h"))) && !checkSceneLog("sSLG30");
                }
                else if (missionDataSet.display.Trim() == "s0705_0")
                {
                    // Open only in the gap after "s0704_2" and "xb07_0" are logged and before
                    // "s0704_4" is logged. Logging s0704_4 closes it even if s0705_0 was never
                    // shown.
                    return checkSceneLog("s0704_2") && checkSceneLog("xb07_0") && !checkSceneLog("s0704_4") && !checkSceneLog("s0705_0");
                }
                else if (missionDataSet.display.Trim() == "send")
                {
                    // Any one of the three scenes is enough. There is no self-exclusion in this
                    // expression; a logged "send" has already been rejected by the check near the
                    // top.
                    return checkSceneLog("sendf") || checkSceneLog("sendroot") || checkSceneLog("sSLG57");
                }
                else
                {
                    // 's' ids without a custom rule are offered as soon as the preScenario test
                    // passes.
                    return true;
                }
            }
            else if (scenarioTyep == "x" || scenarioTyep == "z")
            {
                //指定された女主人公データ取得
                string unitAdvId = missionDataSet.display[1].ToString();
                // The second character of display picks the heroine. "xd03_0" looks for the record
                // whose SetStatusData(0).advId is "d", and "zi02h" for the one with "i". Null
                // slots are skipped, SetStatusData(0) is invoked on each non-null entry until one
                // matches, and Find returns the first match or null.
                HeroineData heroineData = _userData.heroineData.Find(a => a != null && a.SetStatusData(0).advId == unitAdvId);
                // Both the "openIndeviScenario" flag and a matching heroine are required, so a
                // letter that matches no heroine rejects the entry before any of its fields are
                // read.
                if (!_Flg.ContainsKey("openIndeviScenario") || heroineData == null) return false;
                // The flag chooses between the two sub-branches below. false only allows a fixed
                // list of z ids when lastMainScenario is "sendroot"; true applies the full
                // per-route rules.
                bool indeviScenarioFlg = (bool)_Flg["openIndeviScenario"];
                // These fixed lookups by advId feed affection sums: the d-route cases add heroine
                // i, the e-route cases add heroine j, and zw01h totals eight heroines. Find
                // returns null for an absent letter, and the cases that read .love from these
                // records require those heroines to be present.
                HeroineData heroineDatab = _userData.heroineData.Find(a => a != null && a.SetStatusData(0).advId == "b");
                HeroineData heroineDatac = _userData.heroineData.Find(a => a != null && a.SetStatusData(0).advId == "c");
                HeroineData heroineDatad = _userData.heroineData.Find(a => a != null && a.SetStatusData(0).advId == "d");
                HeroineData heroineDatae = _userData.heroineData.Find(a => a != null && a.SetStatusData(0).advId == "e");
                HeroineData heroineDataf = _userData.heroineData.Find(a => a != null && a.SetStatusData(0).advId == "f");
                HeroineData heroineDatai = _userData.heroineData.Find(a => a != null && a.SetStatusData(0).advId == "i");
                HeroineData heroineDataj = _userData.heroineData.Find(a => a != null && a.SetStatusData(0).advId == "j");
                HeroineData heroineDatag = _userData.heroineData.Find(a => a != null && a.SetStatusData(0).advId == "g");
                HeroineData heroineDatah = _userData.heroineData.Find(a => a != null && a.SetStatusData(0).advId == "h");
                HeroineData heroineDatal = _userData.heroineData.Find(a => a != null && a.SetStatusData(0).advId == "l");
                HeroineData heroineDatar = _userData.heroineData.Find(a => a != null && a.SetStatusData(0).advId == "r");
                if (!indeviScenarioFlg)
                {
                    // With the flag false, 'x' and 'z' entries can open only while
                    // lastMainScenario is exactly "sendroot". Any other value goes to the else
                    // below and returns false.
                    if (_lastMainScenario == "sendroot")
                    {
                        //前シナリオのチェック
                        if (missionDataSet.preScenario.Length > 0 && missionDataSet.preScenario != heroineData.lastScenario)
                        {
                            return false;
                        }
                        // Here preScenario is compared with the chosen heroine's own lastScenario,
                        // not lastMainScenario. The switch uses the trimmed id and lists thirteen
                        // z ids whose rules are identical to the same ids near the end of the full
                        // switch below. Every other id, including every 'x' id, reaches the
                        // default and is rejected.
                        switch (missionDataSet.display.Trim())
                        {
                            case "zb07h":
                                // Each case in this list opens once its prerequisite is logged and
                                // closes when either its own id or "sendf" is logged.
                                return checkSceneLog("s0706_0") && !checkSceneLog("sendf") && !checkSceneLog("zb07h");
                            case "zc12h":
                                return checkSceneLog("xc55_0") && checkSceneLog("s0755_2") && !checkSceneLog("zc12h") && !checkSceneLog("sendf");
                            case "zc14h":
                                // zc14h, zd07h, ze07h, zf04h, zg04h and zh05h share one shape: the
                                // route's x scene is logged, and either "s0704_4" or "s0706_0" is
                                // logged. Example for zc14h: xc14_0 and s0706_0 logged, with zc14h
                                // and sendf unlogged, gives true.
                                return (checkSceneLog("xc14_0") && (checkSceneLog("s0704_4") || checkSceneLog("s0706_0")) && !checkSceneLog("zc14h") && !checkSceneLog("sendf"));
                            case "zd07h":
                                return (checkSceneLog("xd13_0") && (checkSceneLog("s0704_4") || checkSceneLog("s0706_0")) && !checkSceneLog("zd07h") && !checkSceneLog("sendf"));
                            case "zd12h":
                                return checkSceneLog("xd54_0") && checkSceneLog("s0755_2") && !checkSceneLog("zd12h") && !checkSceneLog("sendf");
                            case "ze07h":
                                return (checkSceneLog("xe13_0") && (checkSceneLog("s0704_4") || checkSceneLog("s0706_0")) && !checkSceneLog("ze07h") && !checkSceneLog("sendf"));
                            case "ze12h":
                                return checkSceneLog("xe54_0") && checkSceneLog("s0755_2") && !checkSceneLog("ze12h") && !checkSceneLog("sendf");
                            case "zf04h":
                                return (checkSceneLog("xf07_0") && (checkSceneLog("s0704_4") || checkSceneLog("s0706_0")) && !checkSceneLog("zf04h") && !checkSceneLog("sendf"));
                            case "zg04h":
                                return (checkSceneLog("xg07_0") && (checkSceneLog("s0704_4") || checkSceneLog("s0706_0")) && !checkSceneLog("zg04h") && !checkSceneLog("sendf"));
                            case "zh05h":
                                return (checkSceneLog("xh07_0") && (checkSceneLog("s0704_4") || checkSceneLog("s0706_0")) && !checkSceneLog("zh05h") && !checkSceneLog("sendf"));
                            case "zl05h":
                                return ((checkSceneLog("s0704_4") || checkSceneLog("s0706_0")) && checkSceneLog("xl09_0") && !checkSceneLog("zl05h") && !checkSceneLog("sendf"));
                            case "zr03h":
                                // Unlike the cases around it, only "s0704_4" counts here;
                                // "s0706_0" alone does not open zr03h.
                                return (checkSceneLog("s0704_4") && checkSceneLog("xr05_0") && !checkSceneLog("zr03h") && !checkSceneLog("sendf"));
                            case "zw01h":
                                // Adds the love values of heroines b, c, d, e, f, g, h and l and
                                // compares the total with 30. Example: all eight at 4 gives 32,
                                // which opens the entry once "s0755_2" is logged; all eight at 3
                                // gives 24, which keeps it closed. The display's second character
                                // is 'w', so a heroine with advId "w" must also exist to get past
                                // the lookup above.
                                return (checkSceneLog("s0755_2") && (heroineDatab.love + heroineDatac.love + heroineDatad.love + heroineDatae.love + heroineDataf.love + heroineDatag.love + heroineDatah.love + heroineDatal.love) >= 30 && !checkSceneLog("zw01h") && !checkSceneLog("sendf"));
                            default:
                                return false;
                        }
                        
                    }
                    else
                    {
                        // Reached when the flag is false and lastMainScenario is anything other
                        // than "sendroot".
                        return false;
                    }
                }
                else
                {
                    // With the flag on, the heroine chosen by the second character must have
                    // scenarioSelectable set. For ids such as "zi02h" or "zj01h" that heroine is i
                    // or j, not the d or e heroine whose scenes they follow in the chain.
                    if (!heroineData.scenarioSelectable)
                    {
                        return false;
                    }
                    //開くシナリオの有無
                    string openScenario = missionDataSet.openScenario;
                    // A non-empty openScenario must already be logged, and an empty one skips the
                    // test. Example: if openScenario names a scene that is not logged yet, the
                    // entry returns false here whatever the switch below would decide.
                    if (0 < missionDataSet.openScenario.Length && !checkSceneLog(openScenario))
                    {
                        return false;
                    }

                    HeroineData heroineData2 = new HeroineData();
                    // preScenario is tested against the chosen heroine's lastScenario, as in the
                    // sendroot branch. The switch below matches display exactly, without Trim(),
                    // unlike the two earlier comparisons that trim.
                    if ((scenarioTyep == "x" || scenarioTyep == "z"))
                    {
                        //前シナリオのチェック
                        if (0 < missionDataSet.preScenario.Length && missionDataSet.preScenario != heroineData.lastScenario)
                        {
                            return false;
                        }
                        //主人公シナリオオープン条件
                        switch (missionDataSet.display)
                        {
                            //█zb01h
                            case "zb01h":
                                // Most cases form per-route chains: each needs the previous id in
                                // its route logged, its own id unlogged, and the chapter from
                                // _userData.gameData inside a window. Example: xb03_0 needs zb01h,
                                // xb04_0 needs xb03_0, and zb03h needs xb04_0, so each result
                                // depends on the one before it being logged.
                                return checkSceneLog("s0102_3") && _userData.gameData.chapter <= 4 && checkSceneLog("xb02_0") && !checkSceneLog("zb01h");
                            //█xb03_0
                            case "xb03_0":
                                return checkSceneLog("s0104_0") && _userData.gameData.chapter <= 4 && checkSceneLog("zb01h") && !checkSceneLog("xb03_0");
                            // The window chapter >= 2 && <= 4 admits chapters 2, 3 and 4. A save
                            // at chapter 5 can no longer open xb04_0, even with xb03_0 logged.
                            case "xb04_0":
                                //█xb04_0
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter <= 4 && checkSceneLog("xb03_0") && !checkSceneLog("xb04_0");
                            //█zb03h
                            case "zb03h":
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 5 && checkSceneLog("xb04_0") && !checkSceneLog("zb03h");
                            //█xb05_0
                            case "xb05_0":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 6 && checkSceneLog("zb03h") && !checkSceneLog("xb05_0");
                            //█xb06_0
                            case "xb06_0":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 6 && checkSceneLog("xb05_0") && !checkSceneLog("xb06_0");
                            //█xb07_0
                            case "xb07_0":
                                // Affection-gated cases share one window: "s0704_2" logged and
                                // neither "s0704_3" nor "s0705_0" logged, so they close when
                                // either later scene is logged. Example: love 5 with xb06_0 and
                                // s0704_2 logged opens xb07_0; love 4 does not.
                                return (heroineData.love >= 5 && checkSceneLog("s0704_2") && !checkSceneLog("s0704_3") && !checkSceneLog("s0705_0") && checkSceneLog("xb06_0") && !checkSceneLog("xb07_0"));
                            //█zb04h
                            case "zb04h":
                                // Branches off the b chain at xb03_0 and also needs "xf02_0" from
                                // the f chain. zf02h in turn needs zb04h, so progress on the b and
                                // f routes interlocks.
                                return checkSceneLog("xf02_0") && _userData.gameData.chapter >= 2 && _userData.gameData.chapter <= 5 && checkSceneLog("xb03_0") && !checkSceneLog("zb04h");
                            //█zb05h
                            case "zb05h":
                                return checkSceneLog("xg04_0") && _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 5 && checkSceneLog("zb03h") && !checkSceneLog("zb05h");
                            //█xc01_0
                            case "xc01_0":
                                // The clause (!s0404_3 || s0501_2) recurs through the c route. It
                                // is true before "s0404_3" is logged, false after that until
                                // "s0501_2" is logged, then true again. Example: s0404_3 logged
                                // and s0501_2 not gives false regardless of chapter; chapter < 5
                                // admits chapters up to 4.
                                return checkSceneLog("s0104_0") && _userData.gameData.chapter < 5 && checkSceneLog("zc03h") && !checkSceneLog("xc01_0") && (!checkSceneLog("s0404_3") || checkSceneLog("s0501_2"));
                            //█xc02_0
                            case "xc02_0":
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter < 5 && checkSceneLog("xc01_0") && !checkSceneLog("xc02_0") && (!checkSceneLog("s0404_3") || checkSceneLog("s0501_2"));
                            //█zc04h
                            case "zc04h":
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter < 5 && checkSceneLog("xc02_0") && !checkSceneLog("zc04h") && (!checkSceneLog("s0404_3") || checkSceneLog("s0501_2"));
                            //█xc03_0
                            case "xc03_0":
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter < 5 && checkSceneLog("zc04h") && !checkSceneLog("xc03_0") && (!checkSceneLog("s0404_3") || checkSceneLog("s0501_2"));
                            //█xc04_0
                            case "xc04_0":
                                // Several c entries also need a scene from another route: xc04_0
                                // needs "xf01_0", zc05h needs "xh03_0", xc05_0 needs "xb04_0" and
                                // xc07_0 needs "xv11_1". xh04_0 in turn needs zc05h.
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter < 5 && checkSceneLog("xc03_0") && !checkSceneLog("xc04_0") && checkSceneLog("xf01_0") && (!checkSceneLog("s0404_3") || checkSceneLog("s0501_2"));
                            //█zc05h
                            case "zc05h":
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter < 5 && checkSceneLog("xc04_0") && !checkSceneLog("zc05h") && checkSceneLog("xh03_0") && (!checkSceneLog("s0404_3") || checkSceneLog("s0501_2"));
                            //█xc05_0
                            case "xc05_0":
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter < 5 && checkSceneLog("zc05h") && !checkSceneLog("xc05_0") && checkSceneLog("xb04_0") && (!checkSceneLog("s0404_3") || checkSceneLog("s0501_2"));
                            //█zc06h
                            case "zc06h":
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter < 5 && checkSceneLog("xc05_0") && !checkSceneLog("zc06h") && (!checkSceneLog("s0404_3") || checkSceneLog("s0501_2"));
                            //█xc06_0
                            case "xc06_0":
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter < 5 && checkSceneLog("zc06h") && !checkSceneLog("xc06_0") && (!checkSceneLog("s0404_3") || checkSceneLog("s0501_2"));
                            //█xc07_0
                            case "xc07_0":
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter < 5 && checkSceneLog("xc06_0") && !checkSceneLog("xc07_0") && checkSceneLog("xv11_1") && (!checkSceneLog("s0404_3") || checkSceneLog("s0501_2"));
                            //█xc11_0
                            case "xc11_0":
                                // xc11_0 and zc08h split the c route after xc07_0 by affection.
                                // Love >= 5 in chapters 4 or 5 leads to xc11_0, and love < 5 from
                                // chapter 4 on leads to zc08h; each also tests the other's id.
                                // Example: love 4 at chapter 4, with s0503_0 and xv04_0 unlogged,
                                // makes zc08h true and xc11_0 false.
                                return heroineData.love >= 5 && _userData.gameData.chapter >= 4 && _userData.gameData.chapter < 6 && checkSceneLog("xc07_0") && !checkSceneLog("xc11_0") && !checkSceneLog("zc08h") && (!checkSceneLog("s0404_3") || checkSceneLog("s0501_2"));
                            //█zc07h
                            case "zc07h":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter < 6 && checkSceneLog("xc11_0") && !checkSceneLog("zc07h") && (!checkSceneLog("s0404_3") || checkSceneLog("s0501_2"));
                            //█xc12_0
                            case "xc12_0":
                                return _userData.gameData.chapter >= 5 && _userData.gameData.chapter <= 7 && checkSceneLog("zc07h") && !checkSceneLog("xc12_0") && (!checkSceneLog("s0404_3") || checkSceneLog("s0501_2"));
                            //█xc13_0
                            case "xc13_0":
                                // Unlike the c entries before it, there is no s0404_3 clause here;
                                // instead "s0503_2" must be logged, within chapters 6 to 7.
                                return _userData.gameData.chapter >= 6 && _userData.gameData.chapter <= 7 && checkSceneLog("xc12_0") && !checkSceneLog("xc13_0") && checkSceneLog("s0503_2");
                            //█xc14_0
                            case "xc14_0":
                                // Needs love >= 7, two more than the xc11_0 gate, inside the
                                // s0704_2 window described at xb07_0.
                                return heroineData.love >= 7 && checkSceneLog("xc13_0") && checkSceneLog("s0704_2") && !checkSceneLog("s0704_3") && !checkSceneLog("s0705_0") && !checkSceneLog("xc14_0");

                            //█zc08h
                            case "zc08h":
                                return heroineData.love < 5 && _userData.gameData.chapter >= 4 && checkSceneLog("xc07_0") && !checkSceneLog("zc08h") && !checkSceneLog("xc11_0") && !checkSceneLog("s0503_0") && !checkSceneLog("xv04_0");
                            //█xc51_0
                            case "xc51_0":
                                // The low-affection c chain runs xc51_0, xc52_0, xc53_0, zc10h,
                                // xc54_0, zc15h. The first two close once "xv04_0" is logged, and
                                // xc51_0 re-checks love < 5 at the moment of the call.
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter < 6 && heroineData.love < 5 && checkSceneLog("xc07_0") && checkSceneLog("zc08h") && !checkSceneLog("xc51_0") && !checkSceneLog("xv04_0") && (!checkSceneLog("s0404_3") || checkSceneLog("s0501_2"));
                            //█xc52_0
                            case "xc52_0":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter < 6 && checkSceneLog("xc51_0") && !checkSceneLog("xc52_0") && checkSceneLog("xv03_1") && !checkSceneLog("xv04_0") && (!checkSceneLog("s0404_3") || checkSceneLog("s0501_2"));
                            //█xc53_0
                            case "xc53_0":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter < 6 && checkSceneLog("xc52_0") && !checkSceneLog("xc53_0");
                            //█zc10h
                            case "zc10h":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter < 6 && checkSceneLog("xc53_0") && !checkSceneLog("zc10h");
                            //█xc54_0
                            case "xc54_0":
                                return _userData.gameData.chapter >= 5 && _userData.gameData.chapter < 7 && checkSceneLog("zc10h") && !checkSceneLog("xc54_0");
                            //█zc15h
                            case "zc15h":
                                return _userData.gameData.chapter >= 6 && _userData.gameData.chapter <= 7 && checkSceneLog("xc54_0") && !checkSceneLog("zc15h");
                            //█xc55_0
                            case "xc55_0":
                                // Requires zc15h from the low-affection chain and love >= 5 at
                                // check time, within the window from "s0754_1" until "s0754_3".
                                // zc12h in both switches depends on this id.
                                return heroineData.love >= 5 && checkSceneLog("s0754_1") && !checkSceneLog("s0754_3") && checkSceneLog("zc15h") && !checkSceneLog("xc55_0");
                            //█zc11h
                            case "zc11h":
                                // The window chapter >= 7 && <= 7 admits chapter 7 only.
                                return _userData.gameData.chapter >= 7 && _userData.gameData.chapter <= 7 && checkSceneLog("zc15h") && !checkSceneLog("zc11h");



                            // The d route starts after "s0205_1" and interleaves zi02h and zi03h.
                            // Because their second character is 'i', those steps use heroine i's
                            // scenarioSelectable and lastScenario rather than heroine d's.
                            case "xd01_0":
                                //█xd01_0
                                return _userData.gameData.chapter < 5 && checkSceneLog("s0205_1") && !checkSceneLog("xd01_0");
                            //█zd04h
                            case "zd04h":
                                return _userData.gameData.chapter < 5 && checkSceneLog("xd01_0") && !checkSceneLog("zd04h");
                            //█xd02_0
                            case "xd02_0":
                                return _userData.gameData.chapter < 5 && checkSceneLog("zd04h") && !checkSceneLog("xd02_0");
                            //█zi02h
                            case "zi02h":
                                return _userData.gameData.chapter < 6 && checkSceneLog("xd02_0") && !checkSceneLog("zi02h");
                            //█xd03_0
                            case "xd03_0":
                                return _userData.gameData.chapter < 6 && checkSceneLog("zi02h") && !checkSceneLog("xd03_0");
                            case "xd04_0":
                                //█xd04_0
                                return _userData.gameData.chapter < 6 && checkSceneLog("xd03_0") && !checkSceneLog("xd04_0");
                            case "xd05_0":
                                //█xd05_0
                                return _userData.gameData.chapter < 6 && checkSceneLog("xd04_0") && !checkSceneLog("xd05_0");
                            //█zd06h
                            case "zd06h":
                                return _userData.gameData.chapter < 6 && checkSceneLog("xd05_0") && !checkSceneLog("zd06h");
                            case "xd06_0":
                                //█xd06_0
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 6 && checkSceneLog("zd06h") && !checkSceneLog("xd06_0");
                            case "zd08h":
                                //█zd08h
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 6 && checkSceneLog("xd06_0") && !checkSceneLog("zd08h");
                            //█xd07_0
                            case "xd07_0":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 6 && checkSceneLog("zd08h") && !checkSceneLog("xd07_0");
                            //█xd11_0
                            case "xd11_0":
                                // Affection here is the d heroine's love plus heroine i's.
                                // Example: 3 + 2 = 5 opens xd11_0, while 3 + 1 = 4 opens xd51_0
                                // instead when the chapter is 4 to 6. Both cases test xd11_0 and
                                // xd51_0, so whichever is logged first excludes the other.
                                return heroineData.love + heroineDatai.love >= 5 && _userData.gameData.chapter <= 6 && checkSceneLog("xd07_0") && !checkSceneLog("xd11_0") && !checkSceneLog("xd51_0");
                            case "zd13h":
                                //█zd13h
                                return _userData.gameData.chapter >= 6 && _userData.gameData.chapter <= 7 && checkSceneLog("xd11_0") && !checkSceneLog("zd13h");
                            // Needs a combined d + i love of 7 or more, inside the s0704_2 window
                            // described at xb07_0.
                            case "xd13_0":
                                //█xd13_0
                                return heroineData.love + heroineDatai.love >= 7 && checkSceneLog("zd13h") && checkSceneLog("s0704_2") && !checkSceneLog("s0704_3") && !checkSceneLog("s0705_0") && !checkSceneLog("xd13_0");

                            //█xd51_0
                            case "xd51_0":
                                return heroineData.love + heroineDatai.love < 5 && _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 6 && checkSceneLog("xd07_0") && !checkSceneLog("xd11_0") && !checkSceneLog("xd51_0");
                            //█xd52_0
                            case "xd52_0":
                                return _userData.gameData.chapter >= 5 && _userData.gameData.chapter <= 6 && checkSceneLog("xd51_0") && !checkSceneLog("xd52_0");
                            //█zd10h
                            case "zd10h":
                                return _userData.gameData.chapter >= 5 && _userData.gameData.chapter <= 6 && checkSceneLog("xd52_0") && !checkSceneLog("zd10h");
                            //█xd53_0
                            case "xd53_0":
                                return _userData.gameData.chapter >= 5 && _userData.gameData.chapter <= 6 && checkSceneLog("zd10h") && !checkSceneLog("xd53_0");
                            //█zd11h
                            case "zd11h":
                                return _userData.gameData.chapter >= 6 && _userData.gameData.chapter <= 7 && checkSceneLog("xd53_0") && !checkSceneLog("zd11h");
                            //█zi03h
                            case "zi03h":
                                return _userData.gameData.chapter >= 6 && _userData.gameData.chapter <= 7 && checkSceneLog("zd11h") && !checkSceneLog("zi03h");
                            //█xd54_0
                            case "xd54_0":
                                // The low-affection d chain ends here, yet it still needs a
                                // combined d + i love of at least 5 at check time, within the
                                // s0754_1 to s0754_3 window.
                                return heroineData.love + heroineDatai.love >= 5 && checkSceneLog("s0754_1") && !checkSceneLog("s0754_3") && checkSceneLog("zi03h") && !checkSceneLog("xd54_0");



                            //█xe01_0
                            case "xe01_0":
                                // The e route mirrors the d route with heroine j in place of i. It
                                // starts after "s0305_2", interleaves zj01h, zj02h and zj03h, and
                                // uses the e + j love sum at xe11_0, xe13_0, xe51_0 and xe54_0.
                                return _userData.gameData.chapter < 5 && checkSceneLog("s0305_2") && !checkSceneLog("xe01_0");
                            //█ze04h
                            case "ze04h":
                                return _userData.gameData.chapter < 5 && checkSceneLog("xe01_0") && !checkSceneLog("ze04h");
                            //█xe02_0
                            case "xe02_0":
                                return _userData.gameData.chapter < 5 && checkSceneLog("ze04h") && !checkSceneLog("xe02_0");
                            //█zj01h
                            case "zj01h":
                                return _userData.gameData.chapter < 6 && checkSceneLog("xe02_0") && !checkSceneLog("zj01h");
                            //█xe03_0
                            case "xe03_0":
                                return _userData.gameData.chapter < 6 && checkSceneLog("zj01h") && !checkSceneLog("xe03_0");
                            //█ze05h
                            case "ze05h":
                                return _userData.gameData.chapter < 6 && checkSceneLog("xe03_0") && !checkSceneLog("ze05h");
                            //█xe04_0
                            case "xe04_0":
                                return _userData.gameData.chapter < 6 && checkSceneLog("ze05h") && !checkSceneLog("xe04_0");
                            //█ze06h
                            case "ze06h":
                                return _userData.gameData.chapter < 6 && checkSceneLog("xe04_0") && !checkSceneLog("ze06h");
                            //█xe05_0
                            case "xe05_0":
                                return _userData.gameData.chapter < 6 && checkSceneLog("ze06h") && !checkSceneLog("xe05_0");
                            //█zj02h
                            case "zj02h":
                                return _userData.gameData.chapter < 6 && checkSceneLog("xe05_0") && !checkSceneLog("zj02h");
                            //█xe06_0
                            case "xe06_0":
                                return _userData.gameData.chapter < 6 && checkSceneLog("zj02h") && !checkSceneLog("xe06_0");
                            //█ze08h
                            case "ze08h":
                                return _userData.gameData.chapter < 6 && checkSceneLog("xe06_0") && !checkSceneLog("ze08h");
                            //█xe07_0
                            case "xe07_0":
                                return _userData.gameData.chapter < 6 && checkSceneLog("ze08h") && !checkSceneLog("xe07_0");

                            //█xe11_0
                            case "xe11_0":
                                // Example: e at 2 and j at 3 sums to 5, which opens xe11_0 and
                                // rules out xe51_0, since that case needs a sum below 5. Heroine j
                                // must be present for this read.
                                return heroineData.love + heroineDataj.love >= 5 && _userData.gameData.chapter <= 6 && checkSceneLog("xe07_0") && !checkSceneLog("xe11_0") && !checkSceneLog("xe51_0");
                            //█ze13h
                            case "ze13h":
                                return _userData.gameData.chapter >= 6 && _userData.gameData.chapter <= 7 && checkSceneLog("xe11_0") && !checkSceneLog("ze13h");
                            //█xe13_0
                            case "xe13_0":
                                return heroineData.love + heroineDataj.love >= 7 && checkSceneLog("ze13h") && checkSceneLog("s0704_2") && !checkSceneLog("s0704_3") && !checkSceneLog("s0705_0") && !checkSceneLog("xe13_0");
                            //█xe51_0
                            case "xe51_0":
                                return heroineData.love + heroineDataj.love < 5 && _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 6 && checkSceneLog("xe07_0") && !checkSceneLog("xe11_0") && !checkSceneLog("xe51_0");
                            //█xe52_0
                            case "xe52_0":
                                return _userData.gameData.chapter >= 5 && _userData.gameData.chapter <= 6 && checkSceneLog("xe51_0") && !checkSceneLog("xe52_0");
                            //█ze10h
                            case "ze10h":
                                return _userData.gameData.chapter >= 5 && _userData.gameData.chapter <= 6 && checkSceneLog("xe52_0") && !checkSceneLog("ze10h");
                            //█xe53_0
                            case "xe53_0":
                                return _userData.gameData.chapter >= 5 && _userData.gameData.chapter <= 6 && checkSceneLog("ze10h") && !checkSceneLog("xe53_0");
                            //█ze11h
                            case "ze11h":
                                return _userData.gameData.chapter >= 5 && _userData.gameData.chapter <= 6 && checkSceneLog("xe53_0") && !checkSceneLog("ze11h");
                            //█zj03h
                            case "zj03h":
                                return _userData.gameData.chapter >= 5 && _userData.gameData.chapter <= 6 && checkSceneLog("ze11h") && !checkSceneLog("zj03h");
                            //█xe54_0
                            case "xe54_0":
                                return heroineData.love + heroineDataj.love >= 5 && checkSceneLog("s0754_1") && !checkSceneLog("s0754_3") && checkSceneLog("zj03h") && !checkSceneLog("xe54_0");



                            //█xf01_0
                            case "xf01_0":
                                // The f route starts after "s0102_1". Its zf02h step waits on
                                // zb04h from the b route rather than on an f scene.
                                return _userData.gameData.chapter <= 4 && checkSceneLog("s0102_1") && !checkSceneLog("xf01_0");
                            //█zf01h
                            case "zf01h":
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter <= 4 && checkSceneLog("xf01_0") && !checkSceneLog("zf01h");
                            //█xf02_0
                            case "xf02_0":
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter <= 4 && checkSceneLog("zf01h") && !checkSceneLog("xf02_0");
                            //█zf02h
                            case "zf02h":
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 5 && checkSceneLog("zb04h") && !checkSceneLog("zf02h");
                            //█xf04_0
                            case "xf04_0":
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 5 && checkSceneLog("zf02h") && !checkSceneLog("xf04_0");
                            //█zf03h
                            case "zf03h":
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 6 && checkSceneLog("xf04_0") && !checkSceneLog("zf03h");
                            //█xf05_0
                            case "xf05_0":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 6 && checkSceneLog("zf03h") && !checkSceneLog("xf05_0");
                            //█xf06_0
                            case "xf06_0":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 6 && checkSceneLog("xf05_0") && !checkSceneLog("xf06_0");
                            //█xf07_0
                            case "xf07_0":
                                // For this id the second character is 'f', so heroineDataf is the
                                // same record that heroineData holds. The gate therefore matches
                                // the love >= 5 pattern of the other routes.
                                return heroineDataf.love >= 5 && checkSceneLog("s0704_2") && !checkSceneLog("s0704_3") && !checkSceneLog("s0705_0") && checkSceneLog("xf06_0") && !checkSceneLog("xf07_0");

                            //█zg01h
                            case "zg01h":
                                // The g chain needs "xg01_0" logged and admits chapter 1, the
                                // lowest lower bound in this switch. zg05h further on also needs
                                // "xv04_2".
                                return _userData.gameData.chapter >= 1 && _userData.gameData.chapter <= 4 && checkSceneLog("s0102_1") && checkSceneLog("xg01_0") && !checkSceneLog("zg01h");
                            //█xg02_0
                            case "xg02_0":
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter <= 4 && checkSceneLog("zg01h") && !checkSceneLog("xg02_0");
                            //█zg02h
                            case "zg02h":
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter <= 4 && checkSceneLog("xg02_0") && !checkSceneLog("zg02h");
                            //█xg03_0
                            case "xg03_0":
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 4 && checkSceneLog("zg02h") && !checkSceneLog("xg03_0");
                            //█zg03h
                            case "zg03h":
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 5 && checkSceneLog("xg03_0") && !checkSceneLog("zg03h");
                            //█xg04_0
                            case "xg04_0":
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 5 && checkSceneLog("zg03h") && !checkSceneLog("xg04_0");
                            //█xg06_0
                            case "xg06_0":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 5 && checkSceneLog("xg05_0") && !checkSceneLog("xg06_0");
                            //█zg05h
                            case "zg05h":
                                return _userData.gameData.chapter >= 5 && _userData.gameData.chapter <= 6 && checkSceneLog("xg06_0") && !checkSceneLog("zg05h") && checkSceneLog("xv04_2");
                            //█xg07_0
                            case "xg07_0":
                                return heroineData.love >= 5 && checkSceneLog("s0704_2") && !checkSceneLog("s0704_3") && !checkSceneLog("s0705_0") && checkSceneLog("zg05h") && !checkSceneLog("xg07_0");

                            //█xh02_0
                            case "xh02_0":
                                // The h chain starts from "zh01h". xh04_0 also needs zc05h, tying
                                // its progress to the c route.
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter <= 4 && checkSceneLog("zh01h") && !checkSceneLog("xh02_0");
                            //█zh02h
                            case "zh02h":
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter <= 4 && checkSceneLog("xh02_0") && !checkSceneLog("zh02h");
                            //█xh03_0
                            case "xh03_0":
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter <= 4 && checkSceneLog("zh02h") && !checkSceneLog("xh03_0");
                            //█xh04_0
                            case "xh04_0":
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter <= 5 && checkSceneLog("xh03_0") && !checkSceneLog("xh04_0") && checkSceneLog("zc05h");
                            //█zh03h
                            case "zh03h":
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 5 && checkSceneLog("xh04_0") && !checkSceneLog("zh03h");
                            //█xh05_0
                            case "xh05_0":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 5 && checkSceneLog("zh03h") && !checkSceneLog("xh05_0");
                            //█xh06_0
                            case "xh06_0":
                                return _userData.gameData.chapter >= 5 && _userData.gameData.chapter <= 6 && checkSceneLog("xh05_0") && !checkSceneLog("xh06_0");
                            //█zh04h
                            case "zh04h":
                                return _userData.gameData.chapter >= 5 && _userData.gameData.chapter <= 6 && checkSceneLog("xh06_0") && !checkSceneLog("zh04h");
                            //█xh07_0
                            case "xh07_0":
                                return heroineData.love >= 5 && checkSceneLog("s0704_2") && !checkSceneLog("s0704_3") && !checkSceneLog("s0705_0") && checkSceneLog("zh04h") && !checkSceneLog("xh07_0");

                            //█xl01_0
                            case "xl01_0":
                                // Has no scene prerequisite: during chapters 2 to 4 it opens as
                                // soon as the heroine, flag, openScenario and preScenario checks
                                // above pass.
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter <= 4  && !checkSceneLog("xl01_0");
                            //█xl02_0
                            case "xl02_0":
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter <= 4 && checkSceneLog("xl01_0") && !checkSceneLog("xl02_0");
                            //█xl03_0
                            case "xl03_0":
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter <= 4 && checkSceneLog("xl02_0") && !checkSceneLog("xl03_0");
                            //█xl04_0
                            case "xl04_0":
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter <= 4 && checkSceneLog("xl03_0") && !checkSceneLog("xl04_0");
                            //█xl05_0
                            case "xl05_0":
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 4 && checkSceneLog("xl04_0") && !checkSceneLog("xl05_0");
                            //█xl06_0
                            case "xl06_0":
                                // Closes once "xl07_0" is logged, even if xl06_0 itself never was.
                                // xl07_0 has no chapter window and needs "s0205_1", "s0305_2",
                                // "xr03_1" and "zl02h".
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 4 && checkSceneLog("xl05_0") && !checkSceneLog("xl06_0") && !checkSceneLog("xl07_0");
                            //█xl07_0
                            case "xl07_0":
                                return checkSceneLog("s0205_1") && checkSceneLog("s0305_2") && checkSceneLog("xr03_1") && checkSceneLog("zl02h") && !checkSceneLog("xl07_0");
                            //█xl08_0
                            case "xl08_0":
                                return _userData.gameData.chapter >= 6 && _userData.gameData.chapter <= 7 && checkSceneLog("xl07_0") && !checkSceneLog("xl08_0");
                            //█xl09_0
                            case "xl09_0":
                                return heroineData.love >= 5 && checkSceneLog("s0704_2") && !checkSceneLog("s0704_3") && !checkSceneLog("s0705_0") && checkSceneLog("xl08_0") && !checkSceneLog("xl09_0");

                            //█xr01_0
                            case "xr01_0":
                                // The window chapter >= 4 && <= 4 limits xr01_0 to xr03_0 to
                                // chapter 4. xr01_0 excludes on "xr02_0" rather than its own id,
                                // and its own id is still stopped by the already-logged check near
                                // the top.
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 4 && !checkSceneLog("xr02_0") && checkSceneLog("xv01_0");
                            //█xr02_0
                            case "xr02_0":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 4 && checkSceneLog("xr01_0") && !checkSceneLog("xr02_0");
                            //█xr03_0
                            case "xr03_0":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 4 && checkSceneLog("xr02_3") && !checkSceneLog("xr03_0");
                            //█zr02h
                            case "zr02h":
                                return checkSceneLog("s0401_0") && checkSceneLog("zr01h") && !checkSceneLog("s0403_0") && !checkSceneLog("xc51") && !checkSceneLog("zr02h");
                            //█xr04_0
                            case "xr04_0":
                                // xr04_0 and xr11_0 exclude each other. xr04_0 is open from
                                // "s0702_0" until "s0703_0", while xr11_0 needs xr03_0 and zc09h
                                // and closes on "s0503_0" or "xv04_0".
                                return checkSceneLog("s0702_0") && !checkSceneLog("s0703_0") && !checkSceneLog("xr04_0") && !checkSceneLog("xr11_0");
                            //█xr05_0
                            case "xr05_0":
                                // The r route gates at love >= 3, below the 5 used by the other
                                // routes in the same s0704_2 window. Example: love 3 with xr04_0
                                // and s0704_2 logged opens it.
                                return heroineData.love >= 3 && checkSceneLog("s0704_2") && !checkSceneLog("s0704_3") && !checkSceneLog("s0705_0") && checkSceneLog("xr04_0") && !checkSceneLog("xr05_0");
                            //█xr11_0
                            case "xr11_0":
                                return checkSceneLog("xr03_0") && !checkSceneLog("s0503_0") && !checkSceneLog("xr11_0") && !checkSceneLog("xr04_0") && checkSceneLog("zc09h") && !checkSceneLog("xv04_0");

                            //█xv01_0
                            case "xv01_0":
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 4 && !checkSceneLog("xv01_0");
                            //█xv02_0
                            case "xv02_0":
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 4 && checkSceneLog("xv01_0") && !checkSceneLog("xv02_0");
                            //█xv03_0
                            case "xv03_0":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 5 && checkSceneLog("xv02_0") && !checkSceneLog("xv03_0") && checkSceneLog("xg06_0");
                            //█xv04_0
                            case "xv04_0":
                                // Closes once any of zc08h, xc51_0 or xc52_0 is logged, and those
                                // three close once xv04_0 is logged. Whichever of them is logged
                                // first shuts out the rest.
                                return checkSceneLog("xv03_1") && checkSceneLog("s0104_0") && !checkSceneLog("s0501_0") && !checkSceneLog("xv04_0") && !checkSceneLog("zc08h") && !checkSceneLog("xc51_0") && !checkSceneLog("xc52_0");
                            //█xv11_0
                            case "xv11_0":
                                // Either of "s0205_1" or "s0305_2" opens it.
                                return (checkSceneLog("s0205_1") || checkSceneLog("s0305_2")) && !checkSceneLog("xv11_0");

                            //█xw01_0
                            case "xw01_0":
                                // The three xw0x entries split on which of "s0205_1" and "s0305_2"
                                // are logged. Only the first opens xw01_0 (slots 2 and 3 joined),
                                // only the second opens xw02_0 (slots 2 and 4), and both open
                                // xw03_0 (slots 2, 3 and 4, before "s0404_3"). Slots are fixed
                                // indexes into UserDataSet.Save.heroineData.
                                return checkSceneLog("s0205_1") && !checkSceneLog("s0305_2") && UserDataSet.Save.heroineData[2].joinedAdv && UserDataSet.Save.heroineData[3].joinedAdv && !checkSceneLog("xw01_0");
                            //█xw02_0
                            case "xw02_0":
                                return !checkSceneLog("s0205_1") && checkSceneLog("s0305_2") && UserDataSet.Save.heroineData[2].joinedAdv && UserDataSet.Save.heroineData[4].joinedAdv && !checkSceneLog("xw02_0");
                            //█xw03_0
                            case "xw03_0":
                                return checkSceneLog("s0205_1") && checkSceneLog("s0305_2") && UserDataSet.Save.heroineData[2].joinedAdv && UserDataSet.Save.heroineData[3].joinedAdv && UserDataSet.Save.heroineData[4].joinedAdv && !checkSceneLog("xw03_0") && !checkSceneLog("s0404_3");
                            //█xw10_0
                            case "xw10_0":
                                // Both xw10_0 and xw11_0 need slot 34 joined and "s0602_0"
                                // unlogged. xw10_0 needs slots 36 and 38 both not joined, and
                                // xw11_0 needs both joined, so a save with exactly one of them
                                // joined opens neither.
                                return (checkSceneLog("s0505_3") || checkSceneLog("s0506_1")) && !checkSceneLog("s0602_0") && UserDataSet.Save.heroineData[34].joinedAdv && !UserDataSet.Save.heroineData[36].joinedAdv && !UserDataSet.Save.heroineData[38].joinedAdv && !checkSceneLog("xw10_0");
                            //█xw11_0
                            case "xw11_0":
                                return checkSceneLog("s0401_0") && !checkSceneLog("s0602_0") && UserDataSet.Save.heroineData[34].joinedAdv && UserDataSet.Save.heroineData[36].joinedAdv && UserDataSet.Save.heroineData[38].joinedAdv && !checkSceneLog("xw11_0");

                            //█zw02h
                            case "zw02h":
                                // zw02h and zw03h both open as soon as "s0603_9" is logged, and
                                // the second path of sSLG30 needs both of them logged.
                                return checkSceneLog("s0603_9") && !checkSceneLog("zw02h");
                            //█zw03h
                            case "zw03h":
                                return checkSceneLog("s0603_9") && !checkSceneLog("zw03h");

                            //█zb07h
                            case "zb07h":
                                // From here to zw01h the cases repeat the sendroot list above with
                                // the same rules. Changing one copy leaves the other as it was, so
                                // the two lists can drift apart.
                                return checkSceneLog("s0706_0") && !checkSceneLog("sendf") && !checkSceneLog("zb07h");
                            //█zc12h
                            case "zc12h":
                                return checkSceneLog("xc55_0") && checkSceneLog("s0755_2") && !checkSceneLog("zc12h") && !checkSceneLog("sendf");
                            //█zc14h
                            case "zc14h":
                                return (checkSceneLog("xc14_0") && (checkSceneLog("s0704_4") || checkSceneLog("s0706_0")) && !checkSceneLog("zc14h") && !checkSceneLog("sendf"));
                            //█zd07h
                            case "zd07h":
                                return (checkSceneLog("xd13_0") && (checkSceneLog("s0704_4") || checkSceneLog("s0706_0")) && !checkSceneLog("zd07h") && !checkSceneLog("sendf"));
                            //█zd12h
                            case "zd12h":
                                return checkSceneLog("xd54_0") && checkSceneLog("s0755_2") && !checkSceneLog("zd12h") && !checkSceneLog("sendf");
                            //█ze07h
                            case "ze07h":
                                return (checkSceneLog("xe13_0") && (checkSceneLog("s0704_4") || checkSceneLog("s0706_0")) && !checkSceneLog("ze07h") && !checkSceneLog("sendf"));
                            //█ze12h
                            case "ze12h":
                                return checkSceneLog("xe54_0") && checkSceneLog("s0755_2") && !checkSceneLog("ze12h") && !checkSceneLog("sendf");
                            //█zf04h
                            case "zf04h":
                                return (checkSceneLog("xf07_0") && (checkSceneLog("s0704_4") || checkSceneLog("s0706_0")) && !checkSceneLog("zf04h") && !checkSceneLog("sendf"));
                            //█zg04h
                            case "zg04h":
                                return (checkSceneLog("xg07_0") && (checkSceneLog("s0704_4") || checkSceneLog("s0706_0")) && !checkSceneLog("zg04h") && !checkSceneLog("sendf"));
                            //█zh05h
                            case "zh05h":
                                return (checkSceneLog("xh07_0") && (checkSceneLog("s0704_4") || checkSceneLog("s0706_0")) && !checkSceneLog("zh05h") && !checkSceneLog("sendf"));
                            //█zl05h
                            case "zl05h":
                                return ((checkSceneLog("s0704_4") || checkSceneLog("s0706_0")) && checkSceneLog("xl09_0") && !checkSceneLog("zl05h") && !checkSceneLog("sendf"));
                            //█zr03h
                            case "zr03h":
                                return (checkSceneLog("s0704_4") && checkSceneLog("xr05_0") && !checkSceneLog("zr03h") && !checkSceneLog("sendf"));
                            //█zw01h
                            case "zw01h":
                                return (checkSceneLog("s0755_2") && (heroineDatab.love + heroineDatac.love + heroineDatad.love + heroineDatae.love + heroineDataf.love + heroineDatag.love + heroineDatah.love + heroineDatal.love) >= 30 && !checkSceneLog("zw01h") && !checkSceneLog("sendf"));
                            // Any x or z id not listed here is offered once the selectable,
                            // openScenario and preScenario checks pass. Examples include xg01_0
                            // and xg05_0, which other cases require.
                            default:
                                return true;
                        }
                    }
                    return true;
                }

            }else if(scenarioTyep == "o")
            {
                // Only "osystem" has a rule: it stays open until "sendroot" is logged. Every other
                // 'o' id breaks out of the switch and reaches the final false, including "oDebug"
                // when debugLevel is not positive.
                switch (missionDataSet.display)
                {
                    case "osystem":
                        return !checkSceneLog("sendroot");
                    default:
                        break;
                }
            }
            // Reached by unlisted 'o' ids and by any first character other than s, x, z or o.
            return false;
        }

        public int GetClear(string id)
        {

            return 0;
        }




        /// <summary>
        /// Forwards to the object reached through RootManager.DefaultNodeEventClass. The cases
        /// above read a true result as "already logged", which is why each one excludes its own id
        /// with !checkSceneLog. The method is public, so other callers can run the same query.
        /// </summary>
        public bool checkSceneLog(string t)
        {
            return RootManager.DefaultNodeEventClass.checkSceneLog(t);
        }
    }
}
