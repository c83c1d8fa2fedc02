/*
 * Handlers for adventure-script events that read and write save data, answer branch conditions and
 * recruit or change units for the strategy side. Most checks return 0 when their condition holds
 * and -1 otherwise. Story flags live in the base class's _Flg and _sFlg dictionaries, and game
 * state in _userData and UserDataSet.Save. AddSlgUnit either joins a unit or hands it to
 * ChangeSlgUnit and SwitchUnit, which swap it with a current unit sharing the same origin. The
 * title methods fill a choice list from the heroine's prefix and suffix lists and write the picked
 * pair onto the unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataSet;
using CoreSystem;
using CoreSystem.ConstSet;
using CoreSystem.ResourceMaster;
using CoreSystem.SoundManager;
using CoreSystem.AdvSystem;
using DataSet.EpisodeRelease;
using CoreSystem.RootManager;
using UnityEngine;

namespace CoreSystem.AdvSystem
{
    /// <summary>
    /// Query methods take one string (often unused, named none) and return an int code. The methods
    /// share the base-class state _userData, _Flg, _sFlg, _cuts and _stage, so their results depend
    /// on the scene and save loaded at call time.
    /// </summary>
    [AdvEventUserClass]
    public class AdvEventUser : AdvEventUserBase
    {
        public AdvEventUser() { }

        /// <summary>
        /// Dictionary.Add throws if pam already holds a "route" key, so this entry must be added
        /// before anything else supplies that key. The base setter then adds its own entries.
        /// </summary>
        public override void ParameterSetter(Dictionary<string, object> pam)
        {
            pam.Add("route", _userData.gameData.route);
            base.ParameterSetter(pam);
        }

        /// <summary>
        /// The two checks are separate ifs, not else-if, so every name is still passed on to the
        /// base getter after being handled here.
        /// </summary>
        public override void ParameterGetter(string name, object value)
        {
            if (name == "route")
            {
                // A direct unboxing cast: value must be a boxed int, or the cast throws
                // InvalidCastException.
                _userData.gameData.route = (int)value;
            }
            if (name == "selectRoute")
            {
                // Stored in _Flg as a string; NotPassedRoute only tests whether this key exists.
                this._Flg["selectRoute"] = (string)value;
            }
            base.ParameterGetter(name, value);
        }

        /// <summary>
        /// アバターの交換
        /// </summary>
        public void SetExchange()
        {
        }

        /// <summary>
        /// Returns -1 on every path. Law and chaos add value to UserDataSet.Save, while the log
        /// line reads _userData.
        /// </summary>
        public int AddPar(string param, int value)
        {
            switch (param)
            {
                case "law":
                    UserDataSet.Save.gameData.law += value;
                    Debug.Log(param + " = " + _userData.gameData.law);
                    break;
                case "chaos":
                    UserDataSet.Save.gameData.chaos += value;
                    break;
                case "love":
                    // Only the exact key "love" reaches this case, so the lookup compares advId
                    // with "love", since Replace finds no "love_" in it. A match raises love by
                    // one whatever value is.
                    HeroineData hd = UserDataSet.Save.heroineData.Find(a => a.SetStatusData(0).advId == param.Replace("love_", ""));
                    if (hd != null)
                    {
                        hd.love++;
                    }
                    break;
            }
            return -1;
        }

        /// <summary>
        /// Adds value to law or chaos, or raises one heroine's love by one, and may play a sound.
        /// Returns -1 on every path.
        /// </summary>
        public int AddParam(string param, int value, bool seSwitch)
        {
            string seKey = "";
            // Stays 0 on all paths, so PlaySystem always gets a volume of 0.
            float volume = 0;
            switch (param)
            {
                case "law":
                    UserDataSet.Save.gameData.law += value;
                    seKey = "effectaudio/ads99_paramup_law";
                    volume = 0f;
                    break;
                case "chaos":
                    UserDataSet.Save.gameData.chaos += value;
                    seKey = "effectaudio/ads99_paramup_chaos";
                    Debug.Log(param + " = " + _userData.gameData.chaos);
                    volume = 0f;
                    break;
                default:
                    // Any other non-empty key is taken as a heroine key; for example "love_k"
                    // becomes "k" and is compared with the advId of each heroine's status data. An
                    // empty key skips the search.
                    if (0 < param.Length)
                    {
                        HeroineData hd = UserDataSet.Save.heroineData.Find(a => a.SetStatusData(0).advId == param.Replace("love_", ""));
                        if (hd != null)
                        {
                            seKey = "effectaudio/ads99_paramup_love";
                            // Love rises by one even if value is larger. seKey stays empty when no
                            // heroine matches.
                            hd.love++;
                        }
                    }
                    break;
            }
            // With seSwitch on, the sound call runs even when seKey was left empty.
            if (seSwitch)
            {
                SoundManager5.Instance.PlaySystem("", seKey, volume);
            }
            return -1;
        }

        /// <summary>
        /// Returns 0 while the recollection mode flag is set, -1 otherwise.
        /// </summary>
        public int IsRMode(string none)
        {
            if(GameDataSaveSet.Instance.advDataControlUser.RecollectionMode)
                return 0;
            return -1;
        }

        /// <summary>
        /// Returns 0 unless both clearChaos and clearTrue exist and are true. A missing key counts
        /// as not cleared; a stored non-bool would make the cast throw.
        /// </summary>
        public int chkallroute(string none)
        {
            if (!_Flg.ContainsKey("clearChaos") || !(bool)_Flg["clearChaos"])
                return 0;
            if (!_Flg.ContainsKey("clearTrue") || !(bool)_Flg["clearTrue"])
                return 0;
            return -1;
        }

        public int NotPassedRoute(string route)
        {
            if (!_Flg.ContainsKey("selectRoute"))
                return -1;

            switch (route)
            {
                case "2":
                    break;
                case "3":
                    break;
                case "99":
                    break;
            }
            return -1;
        }

        /// <summary>
        /// Maps a heroine key to a fixed slot in the saved heroine list and returns 0 when that
        /// slot has not joined. An unknown key returns -1.
        /// </summary>
        public int ChkHeroine(string heroine)
        {
            if (heroine == "ISHTAR_LAW")
            {
                if (!UserDataSet.Save.heroineData[1].joinedAdv)
                    return 0;
            }
            else if (heroine == "ISHTAR_CHAOS")
            {
                if (!UserDataSet.Save.heroineData[32].joinedAdv)
                    return 0;
            }
            else if (heroine == "URSULA_LAW")
            {
                if (!UserDataSet.Save.heroineData[2].joinedAdv)
                    return 0;
            }
            else if (heroine == "URSULA_CHAOS")
            {
                if (!UserDataSet.Save.heroineData[34].joinedAdv)
                    return 0;
            }
            else if (heroine == "MYSTARIA_LAW")
            {
                if (!UserDataSet.Save.heroineData[3].joinedAdv)
                    return 0;
            }
            else if (heroine == "MYSTARIA_CHAOS")
            {
                if (!UserDataSet.Save.heroineData[36].joinedAdv)
                    return 0;
            }
            else if (heroine == "HIMIKA_LAW")
            {
                if (!UserDataSet.Save.heroineData[4].joinedAdv)
                    return 0;
            }
            else if (heroine == "HIMIKA_CHAOS")
            {
                if (!UserDataSet.Save.heroineData[38].joinedAdv)
                    return 0;
            }
            else if (heroine == "TURIN_LAW")
            {
                if (!UserDataSet.Save.heroineData[8].joinedAdv)
                    return 0;
            }
            else if (heroine == "IZAYOI_LAW")
            {
                if (!UserDataSet.Save.heroineData[9].joinedAdv)
                    return 0;
            }
            else if (heroine == "ENIAI_LAW")
            {
                if (!UserDataSet.Save.heroineData[11].joinedAdv)
                    return 0;
            }
            else if (heroine == "ARANEA_LAW")
            {
                if (!UserDataSet.Save.heroineData[25].joinedAdv)
                    return 0;
            }
            else if (heroine == "ERESHKIGA")
            {
                // This branch is inverted: ERESHKIGA returns 0 when slot 16 has already joined.
                if (UserDataSet.Save.heroineData[16].joinedAdv)
                    return 0;
            }
            return -1;
        }

        /// <summary>
        /// "law" matches route 1 and "chaos" route 2. Routes 3 and above never match here, and
        /// neither does any other key.
        /// </summary>
        public int IsRoute(string route)
        {
            switch (route)
            {
                case "law":
                    if (this._userData.gameData.route == 1)
                        return 0;
                    break;
                case "chaos":
                    if (this._userData.gameData.route == 2)
                        return 0;
                    break;
            }
            return -1;
        }

        public bool checkSceneLog(string t)
        {
            // Delegates to the static check in DefaultNodeEventClass so script conditions and
            // UniqueCondition use the same scene-log test.
            return DefaultNodeEventClass.checkSceneLog(t);
        }

        /// <summary>
        /// アドベンチャー選択用
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public int ConfigAdvSelect(string param)
        {
            // In recollection mode the choices are left as authored.
            if (GameDataSaveSet.Instance.advDataControlUser.RecollectionMode)
                return -1;
            // The scene key is the cut file name without ".xml", e.g. "ocontinue.xml" gives
            // "ocontinue".
            string scene = _cuts.fileName.Replace(".xml", "");
            switch (scene)
            {
                case "ocontinue":   // 続けるから
                    // Routes 1 and 3 hide choice 2, and route 2 hides choice 1. Calling with flg
                    // false also hides the window face image and clears the speaker name.
                    if (_userData.gameData.route == 1 || _userData.gameData.route == 3)
                    {
                        OpenAdvSelecter(false, 2, "");
                    }
                    if (_userData.gameData.route == 2)
                    {
                        OpenAdvSelecter(false, 1, "");
                    }
                    break;
                case "osystem":
                    // i is the choice position, which is compared with difficulty. For difficulty
                    // 2, choice 2 stays enabled and the window shows its text, while choices 4 and
                    // 5 are disabled. For difficulty 4, choice 4 stays enabled and only 5 is
                    // disabled.
                    int i = 0;
                    foreach (ViewSelectData select in _stage.select)
                    {
                        if (i == _userData.gameData.difficulty)
                        {
                            select.enable = true;
                            _stage.window.text = "現在の難易度は" + select.text + "です。";
                        }
                        else
                        {
                            if (i == 4)
                                select.enable = false;
                            if (i == 5)
                                select.enable = false;
                        }
                        i++;
                    }
                    break;
            }
            return -1;
        }

        /// <summary>
        /// アドベンチャー選択肢のオープン
        /// </summary>
        /// <param name="flg"></param>
        /// <param name="target"></param>
        /// <param name="text"></param>
        public void OpenAdvSelecter(bool flg, int target, string text)
        {
            // target indexes _stage.select directly, so it must be a valid position whenever
            // select_enable is set.
            if (_stage.select_enable)
            {
                _stage.select[target].enable = flg;
                if (!flg)
                    _stage.window.faceimage_enable = false;
            }
            // The speaker name is cleared on every call. text must not be null because its Length
            // is read, and an empty text keeps the current window text.
            _stage.window.name = "";
            if (0 < text.Length)
                _stage.window.text = text;
        }

        /// <summary>
        /// 特定の選択肢表示条件
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public int UniqueCondition(string param)
        {
            // Keyed by the scene file name like ConfigAdvSelect. Unlike that method it has no
            // recollection-mode guard, and it returns 0 when the choice named by param meets its
            // scene rule.
            string scene = _cuts.fileName.Replace(".xml", "");
            switch (scene)
            {
                case "s0000":
                    // In s0000 this holds only before the first clear, because SetClearData adds
                    // one to clear each time.
                    if (_userData.gameData.clear == 0)
                        return 0;
                    break;
                case "s0205_1":
                    // s0205_1 and s0305_2 each return 0 once the other scene is in the log, so
                    // only one of the two branches is offered.
                    if (checkSceneLog("s0305_2"))
                        return 0;
                    break;
                case "s0305_2":
                    if (checkSceneLog("s0205_1"))
                        return 0;
                    break;
                case "s0505_9":
                    // Param "0" returns 0 while xr11_0 is unseen, and param "1" returns 0 while
                    // xc52_0 is unseen.
                    if (param == "0" && !checkSceneLog("xr11_0"))
                        return 0;
                    if (param == "1" && !checkSceneLog("xc52_0"))
                        return 0;
                    break;
                case "ocontinue":
                    if (param == "0" && _userData.gameData.route == 4)
                    {
                        return 0;
                    }
                    if (param == "1" && _userData.gameData.route == 0)
                    {
                        return 0;
                    }
                    // Choice 2 returns 0 only when neither clearChaos nor clearTrue is true; a
                    // missing key counts as false.
                    if (param == "2" && !(_Flg.ContainsKey("clearChaos") && (bool)_Flg["clearChaos"]) && !(_Flg.ContainsKey("clearTrue") && (bool)_Flg["clearTrue"]))
                    {
                        return 0;
                    }
                    break;
                case "ocontinuedeus":
                    if (param == "0" && _userData.gameData.route == 4)
                    {
                        return 0;
                    }
                    if (param == "1" && _userData.gameData.route == 5)
                    {
                        return 0;
                    }
                    // Difficulty 4 and up returns 0 for choice 2 here and for choice 0 under
                    // osystem.
                    if (param == "2" && 4 <= _userData.gameData.difficulty)
                    {
                        return 0;
                    }
                    break;
                case "osystem":
                    if (param == "0" && 4 <= _userData.gameData.difficulty)
                    {
                        return 0;
                    }
                    if (param == "1" && _userData.gameData.gameMode == 1)
                    {
                        return 0;
                    }
                    break;
            }
            return -1;
        }



        /// <summary>
        /// ルートクリア状況を確認する
        /// </summary>
        public void ChkAllRoute()
        {
            // Both clear keys must exist before any value is read. clearTrue is only required to
            // exist; its value is not read.
            bool clear = false;
            if (!_Flg.ContainsKey("clearChaos"))
                return;
            if (!_Flg.ContainsKey("clearTrue"))
                return;

            // Only routes 1 and 3 go on. For either, a true clearChaos adds unit "q" through
            // AddSlgUnit; every other route returns without change.
            switch (_userData.gameData.route)
            {
                case 1:
                    clear = (bool)_Flg["clearChaos"];
                    break;
                case 3:
                    clear = (bool)_Flg["clearChaos"];
                    break;
                default:
                    return;
            }

            if (clear)
            {
                AddSlgUnit("q");
            }
        }

        /// <summary>
        /// SLG難易度に合わせた変更処理をする
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public int setDifficulty(int level)
        {
            // difficulty2 is reset to 0 only when the level changes. Setting the same level keeps
            // difficulty2, which SetClearDiff later records as clearMaxBerserk.
            if(_userData.gameData.difficulty != level)
            {
                _userData.gameData.difficulty = level;
                _userData.gameData.difficulty2 = 0;
            }
            return -1;
        }

        /// <summary>
        /// クリア後のフラグを設定する
        /// </summary>
        /// <param name="none"></param>
        /// <returns></returns>
        public int SetClearData(string none)
        {
            // _Flg and _sFlg are set in pairs. Route 3 also marks the law clear, so clearing route
            // 3 counts as clearing law.
            switch (_userData.gameData.route)
            {
                case 1:
                    _Flg["clearLaw"] = true;
                    _sFlg["sysClearLaw"] = true;
                    break;
                case 2:
                    _Flg["clearChaos"] = true;
                    _sFlg["sysClearChaos"] = true;
                    break;
                case 3:
                    _Flg["clearTrue"] = true;
                    _sFlg["sysClearTrue"] = true;
                    _Flg["clearLaw"] = true;
                    _sFlg["sysClearLaw"] = true;
                    break;
            }
            // The count rises for every route, including routes outside 1 to 3 that set no flag.
            _userData.gameData.clear++;
            return -1;
        }

        /// <summary>
        /// クリア後の難易度フラグを設定する
        /// </summary>
        /// <param name="none"></param>
        /// <returns></returns>
        public int SetClearDiff(string none)
        {
            // Only routes 1 to 3 record their clear difficulty; other routes return -1 at once.
            switch (_userData.gameData.route)
            {
                case 1:
                case 2:
                case 3:
                    break;
                default:
                    return -1;
            }

            // Each maximum is raised only when its key already exists; a missing key is never
            // created here. For example, clearMaxDiff 2 with difficulty 3 becomes 3, and
            // difficulty 1 leaves it at 2.
            if (_Flg.ContainsKey("clearMaxDiff") && (int)_Flg["clearMaxDiff"] < _userData.gameData.difficulty)
            {
                _Flg["clearMaxDiff"] = _userData.gameData.difficulty;
            }
            if (_Flg.ContainsKey("clearMaxBerserk") && (int)_Flg["clearMaxBerserk"] < _userData.gameData.difficulty2)
            {
                _Flg["clearMaxBerserk"] = _userData.gameData.difficulty2;
            }
            if (_sFlg.ContainsKey("sysClearMaxDiff") && (int)_sFlg["sysClearMaxDiff"] < _userData.gameData.difficulty)
            {
                _sFlg["sysClearMaxDiff"] = _userData.gameData.difficulty;
            }
            if (_sFlg.ContainsKey("sysClearMaxBerserk") && (int)_sFlg["sysClearMaxBerserk"] < _userData.gameData.difficulty2)
            {
                _sFlg["sysClearMaxBerserk"] = _userData.gameData.difficulty2;
            }
            return -1;
        }

        /// <summary>
        /// SLGへユニットを組み込む
        /// </summary>
        /// <param name="unitAdvId"></param>
        public void AddSlgUnit(string unitAdvId)
        {
            // Master heroine records come from the shared data set; an advId missing from it ends
            // the call with no change.
            List<HeroineDataSet> heroine = DataSet.LDDataSetBase<LDHeroineDataSet, HeroineDataSet>.Instance;

            HeroineDataSet addUnitHds = heroine.Find(a => a.advId == unitAdvId);
            if (addUnitHds == null)
                return;
            HeroineData addUnitHd = _userData.heroineData.Find(a => a.advId == unitAdvId);
            if (addUnitHd != null)
            {
                // The joined flag is set before the unitUnchanging check, so it is recorded even
                // when the unit itself is not added.
                addUnitHd.joinedAdv = true;
            }
            // While unitUnchanging is true, only master records of type 4 go on to join or swap.
            if (this._Flg.ContainsKey("unitUnchanging") && (bool)_Flg["unitUnchanging"])
            {
                if (addUnitHds.type != 4)
                    return;
            }

            // This matches on unitDatas.id, while the sibling and removal lookups below match on
            // UnitData.id.
            UnitData addUd = _userData.unitData.player.Find(a => a.unitDatas.id == addUnitHds.unitId);
            if (addUd == null)
                return;
            // The earlier heroine of the same origin is looked for first among GetHeroine(false),
            // then among saved heroines with a negative mother value.
            HeroineData beforeHd = _userData.heroineData.GetHeroine(false).Find(a => a.origin == addUnitHds.origin);
            if (beforeHd == null)
            {
                beforeHd = _userData.heroineData.Find(a => a.origin == addUnitHds.origin && a.mother < 0);
            }
            if (beforeHd != null)
            {
                // Siblings are master records of the same origin with another unit id; with none,
                // the unit is simply joined below.
                List<HeroineDataSet> originHds = heroine.FindAll(a => a.origin == addUnitHds.origin && a.unitId != addUnitHds.unitId);
                if (0 < originHds.Count)
                {
                    if (beforeHd.advId != addUnitHds.advId)
                        beforeHd.status = addUnitHds.exchange.IndexOf(addUnitHds.index);
                    UnitData beforeUd = new UnitData();
                    foreach (HeroineDataSet hds in originHds)
                    {
                        beforeUd = _userData.unitData.player.Find(x => x.id == hds.unitId);
                        if (beforeUd != null)
                        {
                            // A unit counts as current when release is neither -1 nor 2. The first
                            // current sibling is swapped out for the new unit, and the method ends
                            // there.
                            if (beforeUd.release != -1 && beforeUd.release != 2)
                            {
                                ChangeSlgUnit(beforeUd, addUd);
                                return;
                            }
                        }
                    }
                }
            }
            // Only a unit that is not on standby (-1) or was released (2) is joined. A unit
            // already in play stays as it is.
            if (addUd.standby == -1 || addUd.release == 2)
            {
                if (addUd.release == -1)
                {
                    // 真ルート限定
                    int maxExp = 0;
                    int exp = 0;
                    HeroineDataSet shinOriginHds = heroine.Find(a => a.advId == "a");
                    // Finds the highest exp among units sharing the origin of advId "a", so a unit
                    // joining for the first time starts no lower than that. For example, sibling
                    // exp values 1200 and 900 with a new unit at 300 give it 1200.
                    List<HeroineDataSet> shinHds = heroine.FindAll(a => a.origin == shinOriginHds.origin);
                    if (0 < shinHds.Count)
                    {
                        UnitData shinUd = new UnitData();
                        foreach (HeroineDataSet hds in shinHds)
                        {
                            shinUd = _userData.unitData.player.Find(x => x.unitDatas.id == hds.unitId);
                            if (shinUd != null)
                            {
                                exp = shinUd.levelData.exp;
                                if (maxExp < exp)
                                    maxExp = exp;
                            }
                        }
                    }
                    if (addUd.levelData.exp < maxExp)
                    {
                        addUd.levelData.exp = maxExp;
                    }
                }
                // Joining sets standby 0 and release 1, then recomputes the unit's stats.
                addUd.standby = 0;
                addUd.release = 1;
                addUd.GetStatusRefresh(addUd.dominion);
            }

            return;
        }

        /// <summary>
        /// 仲間キャラを切り替え、前に居たキャラを引退させる。
        /// </summary>
        /// <param name="beforeUd">現在味方のキャラ</param>
        /// <param name="afterUd">新しく増えるキャラ</param>
        public void ChangeSlgUnit(UnitData beforeUd, UnitData afterUd)
        {
            // Null units or a unit swapped with itself are ignored.
            if (beforeUd == null || afterUd == null)
                return;
            if (beforeUd.id == afterUd.id)
                return;
            // Under unitUnchanging no swap happens; the newcomer gets release 2 and the current
            // unit stays in place.
            if (this._Flg.ContainsKey("unitUnchanging") && (bool)_Flg["unitUnchanging"])
            {
                afterUd.release = 2;
                return;
            }

            Debug.Log("cahgeSlgUnit:" + beforeUd.unique + "⇒" + afterUd.unique);
            // Positions are swapped by unit index before the old unit is marked, and the old unit
            // ends with standby 0 and release 2.
            SwitchUnit(beforeUd.index, afterUd.index);
            beforeUd.standby = 0;
            beforeUd.release = 2;
        }

        /// <summary>
        /// スイッチ元
        /// </summary>
        /// <param name="suidx">スイッチ元ユニット</param>
        /// <param name="duidx"></param>
        private void SwitchUnit(int suidx, int duidx)
        {
            // Finds the source unit by index. If it is in a division, that division does the swap;
            // otherwise the target unit takes over the source through SetSwitch.
            UnitData su = _userData.unitData.player.Find(a => a.index == suidx);

            if (su != null)
            {
                if (su.division > DataSetDef.NONINDEX)
                {
                    su.DIVISION.SwitchUnit(suidx, duidx);
                    return;
                }
                UnitData du = _userData.unitData.player.Find(a => a.index == duidx);
                du.SetSwitch(su);
            }
        }

        /// <summary>
        /// SLGからユニットを外す（ゲームオーバー用）
        /// </summary>
        /// <param name="unitAdvId"></param>
        public void RemoveSlgUnit(string unitAdvId)
        {
            // The unit is found by master advId and then by UnitData.id; unitUnchanging blocks
            // removal just as it blocks swaps.
            HeroineDataSet hds = LDDataSetBase<LDHeroineDataSet, HeroineDataSet>.Instance.Find(a => a.advId == unitAdvId);
            if (hds == null)
                return;
            UnitData ud = _userData.unitData.player.Find(x => x.id == hds.unitId);
            if (ud == null)
                return;
            if (this._Flg.ContainsKey("unitUnchanging") && (bool)_Flg["unitUnchanging"])
            {
                return;
            }
            RemoveUnitData(ud);
        }

        /// <summary>
        /// ユニットを外す
        /// </summary>
        /// <param name="ud"></param>
        public static void RemoveUnitData(UnitData ud)
        {
            if (ud != null)
            {
                // Equipment is stripped only from units with release 0 or 1. Other states, and
                // null, are left as they are.
                if (ud.release == 0 || ud.release == 1)
                {
                    ud.RemoveEquipAll();
                }
            }
        }

        /// <summary>
        /// 新7二つ名を更新
        /// </summary>
        /// <param name="unitAdvId"></param>
        public void SetNewTitleSelector(string unitAdvId)
        {
            // Full-width labels for the choices: j + 1 picks the label, so shown choices are
            // numbered from "１" and at most seven labels are available.
            string[] numbers = new string[] { "０", "１", "２", "３", "４", "５", "６", "７" };
            // A selector specific to the unit is preferred, with the plain label as the fallback;
            // only cuts that have choices count.
            ViewControlData vcd = _cuts.cuts.Find(a => 0 < a.select.Count && a.labelname == "titleSelecter_" + unitAdvId);
            if (vcd == null)
            {
                vcd = _cuts.cuts.Find(a => 0 < a.select.Count && a.labelname == "titleSelecter");
            }
            if (vcd != null)
            {
                // All three clear keys are given a default of false so that the later
                // (bool)_Flg["clearChaos"] cast finds a value.
                if (!_Flg.ContainsKey("clearLaw"))
                {
                    _Flg["clearLaw"] = false;
                }
                if (!_Flg.ContainsKey("clearChaos"))
                {
                    _Flg["clearChaos"] = false;
                }
                if (!_Flg.ContainsKey("clearTrue"))
                {
                    _Flg["clearTrue"] = false;
                }
                HeroineDataSet hds = LDDataSetBase<LDHeroineDataSet, HeroineDataSet>.Instance.Find(a => a.advId == unitAdvId);
                if (hds == null)
                    return;
                List<HeroineDataSet> originHds = LDDataSetBase<LDHeroineDataSet, HeroineDataSet>.Instance.FindAll(a => a.origin == hds.origin);
                UnitData ud = new UnitData();
                // tIndex holds the first title index of the first current unit of this origin, or
                // -1 when none is current. It marks the title the unit already has.
                int tIndex = -1;
                foreach (HeroineDataSet hdsNow in originHds)
                {
                    ud = _userData.unitData.player.Find(x => x.id == hdsNow.unitId);
                    if (ud != null)
                    {
                        if (ud.release != -1 && ud.release != 2)
                        {
                            tIndex = ud.titles[0].index;
                            break;
                        }
                    }
                }

                List<string> pTitleList = new List<string>();
                List<string> sTitleList = new List<string>();

                // The save heroine must be in its current exchange slot and map to this advId; it
                // is only needed when six or more prefixes exist.
                HeroineData hd = _userData.heroineData.Find(a => a != null && a.exchange[a.status] == a.index && a.SetStatusData(0).advId == hds.advId);
                // A working copy of the prefixes with every empty entry removed, used to count
                // real titles; the while loop repeats until Remove finds no more empty strings.
                List<string> hasTitles = new List<string>(hds.titleLists.prefix);
                while (hasTitles.Remove("")) { };
                // With six or more real prefixes the list is split by the number left after
                // removing unitAdvId from each id. Below 100 is the law set, and 100 and up is the
                // chaos set. Fewer than six shows the lists as they are.
                if (6 <= hasTitles.Count)
                {
                    if (hd == null)
                        return;
                    // Law or true route without a chaos clear shows only ids below 100; for
                    // example with unitAdvId "k", "k105" gives 105 and is blanked. Entries of one
                    // character or less are blanked too, and int.Parse throws if the rest is not a
                    // number.
                    if ((_userData.gameData.route == 1 || _userData.gameData.route == 3) && !(bool)_Flg["clearChaos"])
                    {
                        foreach (string p in hds.titleLists.prefix)
                        {
                            if (p.Length <= 1)
                                pTitleList.Add("");
                            else if (100 <= int.Parse(p.Replace(unitAdvId, "")))
                                pTitleList.Add("");
                            else
                                pTitleList.Add(p);
                        }
                        foreach (string s in hds.titleLists.suffix)
                        {
                            if (s.Length <= 1)
                                sTitleList.Add("");
                            else if (100 <= int.Parse(s.Replace(unitAdvId, "")))
                                sTitleList.Add("");
                            else
                                sTitleList.Add(s);
                        }
                    }
                    else if (_userData.gameData.route == 2 && !hd.gotTitleLow)
                    {
                        foreach (string p in hds.titleLists.prefix)
                        {
                            if (p.Length <= 1)
                                pTitleList.Add("");
                            else if (int.Parse(p.Replace(unitAdvId, "")) < 100)
                                pTitleList.Add("");
                            else
                                pTitleList.Add(p);
                        }
                        foreach (string s in hds.titleLists.suffix)
                        {
                            if (s.Length <= 1)
                                sTitleList.Add("");
                            else if (int.Parse(s.Replace(unitAdvId, "")) < 100)
                                sTitleList.Add("");
                            else
                                sTitleList.Add(s);
                        }
                    }
                    else
                    {
                        pTitleList = hds.titleLists.prefix;
                        sTitleList = hds.titleLists.suffix;
                    }
                }
                else
                {
                    pTitleList = hds.titleLists.prefix;
                    sTitleList = hds.titleLists.suffix;
                }

                // Without title master data the selector is left untouched.
                List<TitleDataSet> titles = LDDataSetBase<LDTitleDataSet, TitleDataSet>.Instance;
                if (titles.Count == 0)
                    return;
                TitleDataSet pTitle = new TitleDataSet();
                TitleDataSet sTitle = new TitleDataSet();
                int i = 0;
                int j = 0;
                // i follows the choice position and j counts the choices shown. A choice is
                // disabled when either list is too short at that position or its prefix was
                // blanked.
                foreach (ViewSelectData select in vcd.select)
                {
                    if (pTitleList.Count <= i || sTitleList.Count <= i || pTitleList[i] == "")
                    {
                        select.enable = false;
                        i++;
                        continue;
                    }
                    pTitle = titles.Find(a => a.id == pTitleList[i]);
                    sTitle = titles.Find(a => a.id == sTitleList[i]);
                    // Text is label, then prefix name, then suffix name. For example, the second
                    // shown pair reads "２．" followed by both names, with a tag added when the
                    // prefix is the unit's current title.
                    select.text = numbers[j + 1] + "．" + pTitle.name + sTitle.name;
                    if (pTitle.index == tIndex)
                    {
                        select.text += "【会得中】";
                    }
                    i++;
                    j++;
                }
                // When nothing could be shown, all choices are enabled again and keep their
                // authored text.
                if (j == 0)
                {
                    foreach (ViewSelectData select in vcd.select)
                        select.enable = true;
                }
                // The background layout is only adjusted when fewer pairs are shown than real
                // prefixes exist, and only for exactly two or four shown.
                if(j != hasTitles.Count)
                {
                    switch (j)
                    {
                        case 2: // 表示する二つ名が2だけの場合
                            // 項目3の背景が表示されるのを抑止
                            if (1 < vcd.bgimage.Count)
                                vcd.bgimage[1].color.a = 0f;
                            // 項目5の背景の座標を繰り上げる
                            if (2 < vcd.bgimage.Count)
                                vcd.bgimage[2].transform.position.y = 140f;
                            break;
                        case 4: // 表示する二つ名が4だけの場合
                            if (2 < vcd.bgimage.Count)
                            {
                                // 項目5の背景が表示されるのを抑止
                                vcd.bgimage[2].color.a = 0f;
                                // 項目3の背景の座標を下げる
                                vcd.bgimage[1].transform.position.y = -70f;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// ボーナスの二つ名をキャラへ付与する
        /// </summary>
        /// <param name="unitAdvId"></param>
        /// <param name="titleNo"></param>
        public int AddUnitTitle(string unitAdvId, int titleNo)
        {
            // Returns -1 on every path, including each early exit.
            List<TitleDataSet> titles = LDDataSetBase<LDTitleDataSet, TitleDataSet>.Instance;
            if (titles.Count == 0)
                return -1;
            HeroineDataSet hds = LDDataSetBase<LDHeroineDataSet, HeroineDataSet>.Instance.Find(a => a.advId == unitAdvId);
            if (hds == null)
                return -1;
            // titleNo must be a valid position in both the prefix and suffix lists.
            if (hds.titleLists.prefix.Count <= titleNo || hds.titleLists.suffix.Count <= titleNo)
                return -1;
            List<HeroineDataSet> originHds = LDDataSetBase<LDHeroineDataSet, HeroineDataSet>.Instance.FindAll(a => a.origin == hds.origin);
            TitleDataSet pTitle = titles.Find(a => a.id == hds.titleLists.prefix[titleNo]);
            TitleDataSet sTitle = titles.Find(a => a.id == hds.titleLists.suffix[titleNo]);
            UnitData ud = new UnitData();
            // Only the first current unit of this origin receives the pair. Prefix goes into title
            // slot 0 and suffix into slot 1, valor is set to 100 and stats are recomputed.
            foreach (HeroineDataSet nowHd in originHds)
            {
                ud = _userData.unitData.player.Find(x => x.id == nowHd.unitId);
                if (ud != null)
                {
                    if (ud.release != -1 && ud.release != 2)
                    {
                        ud.SetSkillTitleSkill(0, pTitle.index, pTitle);
                        ud.SetSkillTitleSkill(1, sTitle.index, sTitle);
                        ud.SetValor(100);
                        ud.GetStatusRefresh(ud.dominion);
                        break;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// コンプリート特典の二つ名を付与する
        /// </summary>
        /// <param name="none"></param>
        /// <returns></returns>
        public int AddBonusTitle(string none)
        {
            // Returns -1 if any unit's titles were changed and 0 if none were, including when
            // title data is empty.
            List<TitleDataSet> titles = LDDataSetBase<LDTitleDataSet, TitleDataSet>.Instance;
            if (titles.Count == 0)
                return 0;
            UnitData ud = new UnitData();
            TitleDataSet pTitle = new TitleDataSet();
            TitleDataSet sTitle = new TitleDataSet();
            int release = 0;
            // Applies to every master record of type 4 that has both title lists. Units on standby
            // -1 or with release -1 or 2 are skipped.
            foreach (HeroineDataSet hd in LDDataSetBase<LDHeroineDataSet, HeroineDataSet>.Instance.FindAll(a => a.type == 4))
            {
                if (hd.titleLists.prefix.Count == 0 || hd.titleLists.suffix.Count == 0)
                    continue;
                ud = _userData.unitData.player.Find(a => a.id == hd.unitId);
                if (ud.standby == -1 || ud.release == -1 || ud.release == 2)
                    continue;
                // Valor is forced to 100 before the title check, so it is set even for units whose
                // titles already match.
                if (ud.valor != 100)
                {
                    ud.SetValor(100);
                    ud.GetStatusRefresh(ud.dominion);
                }
                pTitle = titles.Find(a => a.id == hd.titleLists.prefix[0]);
                sTitle = titles.Find(a => a.id == hd.titleLists.suffix[0]);
                // Only the first prefix and suffix are used, and the unit is skipped if either id
                // is missing from the title data.
                if (pTitle == null || sTitle == null)
                    continue;
                if(ud.titles[0].index != pTitle.index || ud.titles[1].index != sTitle.index)
                {
                    ud.SetSkillTitleSkill(0, pTitle.index, pTitle);
                    ud.SetSkillTitleSkill(1, sTitle.index, sTitle);
                    ud.GetStatusRefresh(ud.dominion);
                    release = -1;
                }
            }
            return release;
        }

        /// <summary>
        /// ボーナスのキャラをSLGへ付与する
        /// </summary>
        /// <param name="type"></param>
        /// <param name="param"></param>
        /// <param name="slgUnitId"></param>
        public int AddBonusUnit(string type, int param, string slgUnitId)
        {
            // 付与条件確認
            switch (type)
            {
                // Each type is a gate: law needs route 1 or 3, chaos route 2, true route 3, and
                // difficulty or berserk need at least param. Any other type passes.
                case "law":
                    if (_userData.gameData.route != 1 && _userData.gameData.route != 3)
                        return 0;
                    break;
                case "chaos":
                    if (_userData.gameData.route != 2)
                        return 0;
                    break;
                case "true":
                    if (_userData.gameData.route != 3)
                        return 0;
                    break;
                case "difficulty":
                    if (_userData.gameData.difficulty < param)
                        return 0;
                    break;
                case "berserk":
                    if (_userData.gameData.difficulty2 < param)
                        return 0;
                    break;
            }

            // The unit is found by unitDatas.id and its master record by unitId, both matching
            // slgUnitId.
            UnitData ud = _userData.unitData.player.Find(x => x.unitDatas.id == slgUnitId);
            HeroineDataSet hds = LDDataSetBase<LDHeroineDataSet, HeroineDataSet>.Instance.Find(a => a.unitId == slgUnitId);
            List<HeroineDataSet> originHds = LDDataSetBase<LDHeroineDataSet, HeroineDataSet>.Instance.FindAll(a => a.origin == hds.origin);
            bool isInsert = true;
            if (originHds.Count == 0)
            {
                if (ud.release == 2)
                {
                    foreach (HeroineDataSet hdsNow in originHds)
                    {
                        if (_userData.unitData.player.Find(x => x.id == hdsNow.unitId).release != -1)
                        {
                            isInsert = false;
                            break;
                        }
                    }
                }
                else
                    isInsert = ud.release == -1;
            }
            else
            {
                // The unit is inserted when it is on standby -1 or was released (2).
                isInsert = (ud.standby == -1 || ud.release == 2);
            }
            if (isInsert)
            {
                if (ud.release == -1)
                {
                    // lv and maxLv hold exp values, not levels. A unit joining for the first time
                    // is raised to the highest exp among units sharing the origin of advId "a".
                    int maxLv = 0;
                    int lv = 0;
                    HeroineDataSet originData = LDDataSetBase<LDHeroineDataSet, HeroineDataSet>.Instance.Find(a => a.advId == "a");
                    if (originData != null)
                    {
                        List<HeroineDataSet> heroData = LDDataSetBase<LDHeroineDataSet, HeroineDataSet>.Instance.FindAll(a => a.origin == originData.origin);
                        foreach (HeroineDataSet heroDs in heroData)
                        {
                            lv = _userData.unitData.player.Find(x => x.id == heroDs.unitId).levelData.exp;
                            if (maxLv < lv)
                                maxLv = lv;
                        }
                    }
                    if (ud.levelData.exp < maxLv)
                    {
                        ud.levelData.exp = maxLv;
                    }
                }
                // Same join steps as AddSlgUnit; returns -1 when the unit was inserted and 0 when
                // it was not.
                ud.standby = 0;
                ud.release = 1;
                ud.GetStatusRefresh(ud.dominion);
                return -1;
            }
            return 0;
        }

        public void UnitUnchanging(bool mode)
        {
            // Only an existing key is updated. If unitUnchanging was never defined, this call does
            // nothing and the checks that read it stay false.
            if (this._Flg.ContainsKey("unitUnchanging"))
                this._Flg["unitUnchanging"] = mode;
        }

        /// <summary>
        /// Each group of saved heroine slots grants title pair 0 to one advId when any slot in the
        /// group has joined. The return value of AddUnitTitle is not used.
        /// </summary>
        public void AddUnitTitleVbs(string none)
        {
            // ヒルダ＆ヒルダM＆ヒルダS
            if (UserDataSet.Save.heroineData[10].joinedAdv || UserDataSet.Save.heroineData[44].joinedAdv || UserDataSet.Save.heroineData[45].joinedAdv)
            {
                AddUnitTitle("k", 0);
            }
            // イシュタルM
            if (UserDataSet.Save.heroineData[12].joinedAdv || UserDataSet.Save.heroineData[47].joinedAdv)
            {
                AddUnitTitle("m", 0);
            }
            // イシュタルS＆イシュタルM
            if (UserDataSet.Save.heroineData[13].joinedAdv || UserDataSet.Save.heroineData[48].joinedAdv || UserDataSet.Save.heroineData[49].joinedAdv)
            {
                AddUnitTitle("n", 0);
            }
            // ラッカM＆ラッカS
            if (UserDataSet.Save.heroineData[22].joinedAdv || UserDataSet.Save.heroineData[57].joinedAdv)
            {
                AddUnitTitle("y1", 0);
            }
            // アルトリアM
            if (UserDataSet.Save.heroineData[23].joinedAdv)
            {
                AddUnitTitle("y2", 0);
            }
            // アルトリアS
            if (UserDataSet.Save.heroineData[24].joinedAdv)
            {
                AddUnitTitle("y3", 0);
            }
            // アラネアE＆アラネアS
            if (UserDataSet.Save.heroineData[25].joinedAdv || UserDataSet.Save.heroineData[58].joinedAdv)
            {
                AddUnitTitle("y4", 0);
            }
        }
    }
}
