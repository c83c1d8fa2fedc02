/*
 * Runs the map screen of a turn-based campaign: it loads the map scenes and map state, replays
 * animations, handles town and unit selection and player orders, and runs the enemy turn. OnOpen
 * reads UserDataSet.Save.mapData.mapstate to pick a path: first start, return after turn end,
 * return from a player battle, return from an enemy battle, or plain standby. Every visible change
 * is queued on the shared _cue with Clear, Add and CueStartWait, so a new sequence discards
 * whatever was queued before. Selection state lives in _udat (UIDatas in the save data), and
 * mapstate must be set before any scene switch, because the next OnOpen uses it to decide how to
 * resume. Battles switch to BattleScene through OnBattleStart, and mission end or turn end
 * switches to FinalResultView.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.Expander;
using CoreSystem.SoundManager;
using DataSet;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace MapScene
{
    /// <summary>
    /// Map screen controller; OnOpen and OnClose override ControlBase hooks, and Start hands this
    /// object to CoreModalControl as the active modal.
    /// </summary>
    public class MapSceneControl : ControlBase, IModalStartDelay
    {
        /// <summary>
        /// Holds one MapTargetHandler per map entry; used to look targets up by town id, to read
        /// their world positions and to draw or reset the selection highlight.
        /// </summary>
        [SerializeField]
        [SetComponent("this")]
        private TargetDrawer    _TargetDrawer;
        /// <summary>
        /// Draws the connection lines between towns; its colours are reset whenever the selection
        /// is cleared.
        /// </summary>
        [SerializeField]
        [SetComponent("this")]
        private LineDrawer      _LineDrawer;
        /// <summary>
        /// Shared motion queue; each sequence must Clear it first, then Add motions in play order
        /// and yield CueStartWait to wait for playback to finish.
        /// </summary>
        [SerializeField]
        [SetComponent("this")]
        private MapMotionCueControl _cue;

        public class MapCache
        {
            public DataSet.DivisionData         divs;
            public List<DataSet.UnitData>      units;
        }

        // キャッシュ
        private List<DataSet.MapData>   mapdata;

        /// <summary>
        /// Camera scroll and zoom handler; its TargetPosision is what SetPositionBackup stores into
        /// mapData.position.
        /// </summary>
        [SerializeField]
        private MapMove2Handler     _MapMoveHandler;

        /// <summary>
        /// Top bar of unit counts; redrawn with DrawUpdate after any change in division placement.
        /// </summary>
        [SerializeField]
        [SetComponent("TopUnitCanvas")]
        private TopUnitHandler      _topUnit;

        /// <summary>
        /// Division and town status panels (town info, division info, player and enemy lists, unit
        /// info) that the show and hide handlers drive.
        /// </summary>
        [SerializeField]
        [SetComponent("this")]
        // 部隊情報表示用オブジェクト
        private DivStatusFunction   _divStatusFunction;

        // 部隊情報表示用オブジェクト
        [SerializeField]
        private DivStatusControl    _DivStatusControl;

        // 下部メニュー用オブジェクト
        [SerializeField]
        [SetComponent("BottomCanvas")]
        private BottomMenuHandler   _BottomCanvas;
        /// <summary>
        /// Turned off while animations or modal panels are busy, so clicks on 3D map objects are
        /// ignored; OnPlayerMove and OnPlayerHeld turn it back on when they finish.
        /// </summary>
        [SerializeField]
        private PhysicsRaycaster    _PhysicsRaycaster;

        [SerializeField]
        private AudioClip           _MoveAudio;
        [SerializeField]
        private AudioClip           _Move2Audio;

        [SerializeField]
        private AudioClip           _EnemyReinAudio;

        [SerializeField]
        private AudioClip           _BattleAudio;
        [SerializeField]
        private AudioClip           _DeadAudio;
        [SerializeField]
        private AudioClip           _HeldAudio;

        [SerializeField]
        private AudioClip           _UnitSelectAudio;
        [SerializeField]
        private AudioClip           _TownSelectAudio;

        [SerializeField]
        private ButtonExpander      _ZoomSwitchButton;

        /// <summary>
        /// Zoom toggle, persisted in SystemDataSet flags under "MapScene_ZoomSwitch" and defaulting
        /// to true when no flag is stored.
        /// </summary>
        public bool     ZoomSwitch = true;

        /// <summary>
        /// Division-hiding toggle, persisted under "MapScene_DivHidenSwitch" and defaulting to
        /// false.
        /// </summary>
        public  bool    DivHidenSwitch = false;

        [SerializeField]
        private ButtonExpander      _DivHidenSwitchButton;

        /// <summary>
        /// True when headData.mode is 1; event battles lock the camera, skip zoomStart and always
        /// route control to the header's start town instead of free selection.
        /// </summary>
        public  bool    IsEventBattle;

        /// <summary>
        /// Mirrors of the _udat selection, copied every frame by Update; -1 or an empty string
        /// means that slot has nothing selected.
        /// </summary>
        public  int     IsSelect;
        public  int     selectTown;
        public  string  selectUnit0;
        public  string  selectUnit1;
        public  string  selectUnit2;


        /// <summary>
        /// Resolved through FunctionSet.Instance on each access, so it always reflects the current
        /// game loop instance.
        /// </summary>
        private FunctionSets.GameLoopEvents     _gameloop
        {
            get
            {
                return FunctionSet.Instance.gameloop;
            }
        }
        /// <summary>
        /// Selection state stored inside the save data; because it persists there, the
        /// battle-return handlers can read the selection made before the battle.
        /// </summary>
        private	UIMapData   _udat
        {
            get { return UserDataSet.Save.mapData.UIDatas; }
        }

        public void GetMapCache()
        {
        }

        void    Awake()
        {

        }
        // Use this for initialization
        void Start()
        {
            // Restores both persisted toggles, each followed by a button refresh so the buttons
            // match the stored values.
            ZoomSwitch  = SystemDataSet.Save.Flg.GetValue<bool>("MapScene_ZoomSwitch", true);
            ZoomSwitchButtonUpdate();
            DivHidenSwitch = SystemDataSet.Save.Flg.GetValue<bool>("MapScene_DivHidenSwitch", false);
            DivHidenButtonUpdate();

            // Must be set before OnOpen runs, since OnOpen uses it for the camera lock and for
            // every branch choice.
            IsEventBattle = UserDataSet.Save.mapData.headData.mode == 1;

            // Registers this object with the modal system; the OnOpen flow below begins from
            // there.
            CoreModalControl.Instance.ActiveModal(this.gameObject);
        }
        /// <summary>
        /// Static, so it outlives this scene instance; it remembers the last BGM key so a reopened
        /// map passes 2 rather than 0 to PlayBgm when the track is the same.
        /// </summary>
        private static string musictemp = "";

        /// <summary>
        /// Loads everything the map needs: BGM, the mapobjects bundle, every map scene
        /// (additively), the day/night setting, camera limits, targets, lines and bottom-menu
        /// locks. OnOpen calls it on each full reload.
        /// </summary>
        IEnumerator StartMap()
        {
            MissionDataSet md   = UserDataSet.Save.gameData.missionData;
            MapHeadData     hd  = UserDataSet.Save.mapData.headData;
            int             mx  = UserDataSet.Save.gameData.weekTime.time;

            // A new mission clears the remembered key, so its first track is always started with
            // mode 0.
            if (UserDataSet.Save.mapData.mapstate == UIMapState.first)
            {
                musictemp = "";
            }
            // BGM is chosen by weekTime.time; EnemyTurnFunction uses index time + 2, so with time
            // 1 the player track is bgm[1] and the enemy track is bgm[3]. Returning from an enemy
            // battle skips the change, and an empty entry leaves the current music alone.
            if (UserDataSet.Save.mapData.mapstate != UIMapState.enemybattle && !String.IsNullOrEmpty(hd.bgm[mx]))
            {
                string rec = "musicaudio/" + hd.bgm[mx];
                yield return AssetLoad.AssetBundleMount(rec);
                var b = AssetLoad.LoadToUnMount<AudioClip>(rec);
                // A null clip leaves the current BGM playing.
                if (b != null)
                {
                    // A different key restarts playback with mode 0 and records the key; the same
                    // key is handed over with mode 2.
                    if (musictemp != hd.bgm[mx])
                    {
                        musictemp = hd.bgm[mx];
                        SoundManager5.Instance.PlayBgm(b, musictemp, 0);
                    }
                    else
                    {
                        SoundManager5.Instance.PlayBgm(b, musictemp, 2);
                    }
                }
            }

            yield return AssetLoad.AssetBundleMount("mapobjects");
            CDebug.Logx(CDEnum.MAP, "hd.scene = {0}", hd.scene.Count);
            // Each non-empty scene name has its bundle "maps/<name>" mounted before the scene is
            // loaded additively; empty entries are skipped.
            for (int i = 0; i < hd.scene.Count; i++)
            {
                if (String.IsNullOrEmpty(hd.scene[i]))
                    continue;
                yield return AssetLoad.AssetBundleMount("maps/" + hd.scene[i]);
                yield return SceneManager.LoadSceneAsync(hd.scene[i], LoadSceneMode.Additive);
            }
            // The first scene entry is the main map; once loaded it becomes the active scene, so
            // objects created afterwards go into it.
            Scene scene = SceneManager.GetSceneByName(hd.scene[0]);
            while (!scene.isLoaded)
            {
                yield return null;
            }
            SceneManager.SetActiveScene(scene);
            // Applies the time of day to the first root object that carries a MapDayniteHandler;
            // later matches are ignored.
            foreach(var go in scene.GetRootGameObjects())
            {
                var work = go.GetComponent<MapDayniteHandler>();

                if (work != null)
                {
                    work.SetDaynite(mx);
                    break;
                }
            }

            // Bounds camera scrolling to the header's limit rectangle.
            _MapMoveHandler.SetLimitRect(hd.limitpos);
            // Caches the enabled map entries; BattleClose later looks up origin towns by id in
            // this list.
            mapdata         = UserDataSet.Save.mapData.GetEnable();
            CDebug.Logx(CDEnum.MAP, "MapScene.mapdata = {0}", mapdata.Count);

            _TargetDrawer.DrawTargets(mapdata);
            _TargetDrawer.OnFlagUpdate();

            // Raycasts stay off while lines are drawn and during the entry animations that follow.
            _PhysicsRaycaster.enabled = false;
            _LineDrawer.DrawLines(mapdata);

            // Locks the win button above difficulty 1; debug switch 2 overrides the lock.
            _BottomCanvas.WinLock   = UserDataSet.Save.gameData.difficulty > 1;
            if (CoreSystem.GameDatas.debugSwitch[2])
            {
                _BottomCanvas.WinLock   =false;
            }

            // Event battles (mode 1) lock the turn-end button.
            _BottomCanvas.TurnLock  = hd.mode == 1;
            _BottomCanvas.UpdateData();

            // The end-of-frame wait lets the drawn targets and lines settle before callers start
            // cue animations.
            _gameloop.OnOpenCheck();
            yield return new WaitForEndOfFrame();
            CDebug.Logx(CDEnum.MAP, "MapScene.StartMap end");
        }
        
        // Update is called once per frame
        void Update()
        {
            // Inspector-visible copy of the selection, refreshed each frame with -1 or "" for
            // empty slots.
            IsSelect    = _udat.IsSelect;
            selectTown  = _udat.selectTown == null ? -1: _udat.selectTown.id;
            selectUnit0 = _udat.selectUnit[0] == null ? "": _udat.selectUnit[0].id;
            selectUnit1 = _udat.selectUnit[1] == null ? "": _udat.selectUnit[1].id;
            selectUnit2 = _udat.selectUnit[2] == null ? "": _udat.selectUnit[2].id;
        }
        /// <summary>
        /// Two paths: if IsShow is already true the map was only covered by another modal and just
        /// unlocks input; otherwise it reloads the map and resumes from the saved mapstate.
        /// </summary>
        public override IEnumerator OnOpen()
        {
            // Event battles keep the camera fixed.
            if (IsEventBattle)
                _MapMoveHandler.Camera.IsLock = true;
            else
                _MapMoveHandler.Camera.IsLock = false;

            if (IsShow)
            {
                OnUnlockInput();
                if (IsEventBattle == false)
                    _MapMoveHandler.zoomStart = true;
            }
            else
            {
                // Set before any yield, so a reentrant OnOpen during loading takes the light
                // unlock path.
                IsShow = true;
                // 起動直後
                if (UserDataSet.Save.mapData.mapstate == UIMapState.first)
                {
                    yield return StartMap();

                    UserDataSet.Save.mapData.SetDiv2TownPosion();

                    _topUnit.DrawUpdate();
                    _BottomCanvas.UpdateData();

                    UserDataSet.Save.mapData.mapstate        = UIMapState.firsted;
                    _gameloop.OnMapSceneStart();

                    UserDataSet.Save.mapData.ClearEnemyCue();

                    _udat.Reset();
                    _BottomCanvas.UpdateData();
                    UserDataSet.Save.mapData.mapstate        = UIMapState.standby;
                    // Event battles use the low fixed-camera intro; normal missions drop in the
                    // units with OnMissionFirst.
                    if (IsEventBattle)
                        yield return OnBatttleMissionFirst();
                    else
                        yield return OnMissionFirst(false);
                    _topUnit.DrawUpdate();
                    _BottomCanvas.UpdateData();

                    // After the intro an event battle opens the start town's status; otherwise a
                    // pending dialog id 2 is shown with input still locked, and only when none is
                    // pending is input unlocked.
                    if (IsEventBattle)
                    {
                        MapTargetHandler mth = _TargetDrawer.GetTarget(UserDataSet.Save.mapData.headData.start);
                        EventTurnFunction(mth.mapData);
                    }
                    else if (InformationCutinControl.Instance.IsDialogingCount(2)>0)
                    {
                        InformationCutinControl.Instance.SetDialogId(2);
                    }
                    else
                    {
                        UnlockProcess();
                    }
                }
                else
                {
                    // Returning from another scene; mapstate tells which step to resume.
                    CDebug.Logx(CDEnum.MAP, StringExtensions.Yellow("MapScene ReStart"));
                    // ターン終了後
                    if (UserDataSet.Save.mapData.mapstate == UIMapState.turnend)
                    {
                        _gameloop.OnTurnEnd();

                        UserDataSet.Save.mapData.mapstate = UIMapState.turnended;
                        CDebug.Logx(CDEnum.MAP, "ターン終了");
                        CDebug.Logx(CDEnum.MAP, "ミッション終了判定 TrunEnd");
                        _gameloop.OnEndCheck(FunctionSets.GameLoopEvents.EndState.TrunEnd);
                        if (UserDataSet.Save.mapData.result != 0)
                        {
                            // sceneend makes OnClose skip its close motion.
                            UserDataSet.Save.mapData.mapstate = UIMapState.sceneend;
                            yield return OnMapSceneEnd(2);
                        }
                        else
                        {

                            // The state goes to standby before OnTurnStart, so the start-of-turn
                            // hook runs in standby.
                            UserDataSet.Save.mapData.mapstate        = UIMapState.standby;
                            _gameloop.OnTurnStart();

                            yield return StartMap();

                            UserDataSet.Save.mapData.SetDiv2TownPosion();

                            _topUnit.DrawUpdate();
                            _BottomCanvas.UpdateData();

                            _BottomCanvas.UpdateData();
                            yield return OnMissionStandby();
                            _udat.Reset();
                            UnlockProcess();
                        }
                        // Leaves here so the shared reload below and the final SetPositionBackup
                        // do not run a second time.
                        yield break;
                    }

                    // Shared reload for battle returns and plain resumes.
                    yield return StartMap();

                    UserDataSet.Save.mapData.SetDiv2TownPosion();

                    _topUnit.DrawUpdate();
                    _BottomCanvas.UpdateData();

                    // battle and enemybattle were set just before their BattleScene switch; any
                    // other state resumes as standby.
                    switch (UserDataSet.Save.mapData.mapstate)
                    {
                        case UIMapState.battle:
                            yield return StateBattleEnd();
                            break;
                        case UIMapState.enemybattle:
                            yield return StateEnemyBattleEnd();
                            break;
                        default:
                            CDebug.Logx(CDEnum.MAP, "OnMissionStandby");
                            yield return OnMissionStandby();
                            // Event battles always return to the start town's status panel; normal
                            // missions clear selection and highlights and give control back.
                            if (IsEventBattle)
                            {
                                UserDataSet.Save.mapData.mapstate = UIMapState.standby;
                                MapTargetHandler mth = _TargetDrawer.GetTarget(UserDataSet.Save.mapData.headData.start);
                                EventTurnFunction(mth.mapData);
                            }
                            else
                            {
                                UserDataSet.Save.mapData.mapstate = UIMapState.standby;
                                _udat.Reset();
                                _TargetDrawer.SelectReset();
                                UnlockProcess();
                            }
                            break;
                    }
                }
                // Saves the camera position reached after the restore animation.
                SetPositionBackup();
            }
        }
        /// <summary>
        /// Hands control back to the player; the zoom-in start is skipped in event battles, where
        /// the camera is locked.
        /// </summary>
        void    UnlockProcess()
        {
            OnUnlockInput();

            if (IsEventBattle == false)
                _MapMoveHandler.zoomStart = true;
        }
        /// <summary>
        /// Stores the camera target in the save data, so the position survives scene switches.
        /// </summary>
        void    SetPositionBackup()
        {
            UserDataSet.Save.mapData.position        = _MapMoveHandler.TargetPosision;
        }
        /// <summary>
        /// Moves the camera back to the stored position; the animation sequences call this before
        /// they play.
        /// </summary>
        void    SetPositionRecall()
        {
            _MapMoveHandler.SetTargetPosision(UserDataSet.Save.mapData.position, true);
        }

        /// <summary>
        /// Runs the mission intro separately from OnOpen: true plays the event-battle intro and
        /// opens the start town's status, false plays the normal intro and unlocks input.
        /// </summary>
        public IEnumerator  FirstTurnFunction(bool b)
        {
            if (b)
            {
                yield return OnBatttleMissionFirst();
                MapTargetHandler mth = _TargetDrawer.GetTarget(UserDataSet.Save.mapData.headData.start);
                EventTurnFunction(mth.mapData);
                CoreModalControl.Instance.ActiveModal("DivStatusCanvas");
            }
            else
            {
                yield return OnMissionFirst(false);
                UnlockProcess();
            }
        }

        /// <summary>
        /// Selects mp as both source and target town, then opens DivStatusCanvas, which takes over
        /// input for the event battle.
        /// </summary>
        public void EventTurnFunction(MapData mp)
        {
            CDebug.Logx(CDEnum.MAP, StringExtensions.Field("_TargetDrawer.targets[0].mapData", mp));
            CDebug.Logx(CDEnum.MAP, StringExtensions.Field("_udat.targetTown", mp));

            _udat.SetSelectTown(mp);
            _udat.SetTargetTown(mp);

            CoreModalControl.Instance.ActiveModal("DivStatusCanvas");
        }
        /// <summary>
        /// Resumes after a player-started battle. Event missions check for mission end right away;
        /// normal missions first play the capture or retreat sequence.
        /// </summary>
        public IEnumerator  StateBattleEnd()
        {
            UserDataSet.Save.mapData.mapstate = UIMapState.standby;
            CDebug.Logx(CDEnum.MAP, "戦闘復帰");

            _gameloop.OnBattleEnd();

            if (IsEventBattle)
            {
                yield return OnBatttleMissionStandby();
                CDebug.Logx(CDEnum.MAP, "ミッション終了判定 PlayerBattle");
                // Any nonzero result ends the mission, and that result is passed on.
                _gameloop.OnEndCheck(FunctionSets.GameLoopEvents.EndState.PlayerBattle);
                if (UserDataSet.Save.mapData.result != 0)
                {
                    yield return OnMapSceneEnd(UserDataSet.Save.mapData.result);
                }
                else
                {
                    MapTargetHandler mth = _TargetDrawer.GetTarget(UserDataSet.Save.mapData.headData.start);
                    EventTurnFunction(mth.mapData);
                }
            }
            else
            {
                // battleData.result of -1 or -3 counts as a win and triggers the capture sequence;
                // any other value plays the retreat sequence.
                bool win = UserDataSet.Save.gameData.battleData.result == -1 || UserDataSet.Save.gameData.battleData.result == -3;

                yield return win ? BattleTurnFunction() : BattleTurnLoseFunction();

                CDebug.Logx(CDEnum.MAP, "ミッション終了判定 PlayerBattle");
                _gameloop.OnEndCheck(FunctionSets.GameLoopEvents.EndState.PlayerBattle);
                // Only result 1 ends the mission here; other values clear selection and continue
                // the player turn.
                if (UserDataSet.Save.mapData.result == 1)
                {
                    yield return OnMapSceneEnd(1);
                }
                else
                {
                    _udat.Reset();
                    _TargetDrawer.SelectReset();

                    UnlockProcess();
                }
            }
        }
        /// <summary>
        /// Turn-end handling without a reload: a nonzero end check result ends with 2, otherwise
        /// the map is restored to standby and input is unlocked.
        /// </summary>
        public IEnumerator  StateTurnEnd()
        {
            UserDataSet.Save.mapData.mapstate = UIMapState.standby;
            CDebug.Logx(CDEnum.MAP, "ターン終了");
            CDebug.Logx(CDEnum.MAP, "ミッション終了判定 TrunEnd");
            _gameloop.OnEndCheck(FunctionSets.GameLoopEvents.EndState.TrunEnd);
            if (UserDataSet.Save.mapData.result != 0)
            {
                yield return OnMapSceneEnd(2);
            }
            else
            {
                _BottomCanvas.UpdateData();
                yield return OnMissionStandby();
                _udat.Reset();
                UnlockProcess();
            }
        }
        /// <summary>
        /// Applies a won battle: the selected divisions leave their current towns and become the
        /// only corps of _udat.selectTown, the town is shifted with 0, and the result is animated.
        /// </summary>
        public IEnumerator BattleTurnFunction()
        {
            MapData             ms = _udat.selectTown;
            List<DivisionData>  ds;
            AudioClip           ac;
            ds = UserDataSet.Save.divisions.player;

            DataSet.MapDivisions    dvTmp = new DataSet.MapDivisions(_udat);
            // The capture sound is the default; it is replaced when the division leader has a win
            // voice, chosen from leader id and loyalty and loaded from "voiceaudio/<name>".
            ac = _HeldAudio;

            UnitData    ldr = FunctionSet.Instance.mapvoice.GetDivisionLeader(dvTmp.dest);
            if (ldr != null)
            {
                string str = FunctionSet.Instance.mapvoice.GetWinVoice(ldr.id, ldr.loyalty);
                if (!StringExtensions.IsEmpty(str))
                {
                    string rec = "voiceaudio/" + str;
                    yield return AssetLoad.AssetBundleMount(rec);
                    ac = AssetLoad.LoadToUnMount<AudioClip>(rec);
                }
            }
            CDebug.Logx(CDEnum.MAP, "占領");
            // Removes each participating division from the corps of the town at its position;
            // entries that are null or at position -1 have no town and are skipped.
            for (int i = 0; i < dvTmp.Count; i ++)
            {
                if (dvTmp[i] != null && dvTmp[i].position != -1)
                {
                    UserDataSet.Save.mapData.GetID(dvTmp[i].position).CorpsRemove(dvTmp[i]);
                }
            }
            // The town's corps are cleared and then filled from dvTmp.dest, so any earlier
            // occupants are replaced.
            ms.CorpsRemove();
            ms.CorpsAdd(dvTmp.dest);
            ms.TownShift(0);

            SetPositionRecall();

            // Order matters: positions first, then lines, flags and the town marker reflect the
            // new owner, then the front view opens, the voice plays and all units return to
            // standby.
            _cue.Clear();
            _cue.Add(MAPMOTIONS.PosUpdateStandbyAll, new object[]{-1, -1});
            _cue.Add(MAPMOTIONS.LineUpdate);
            _cue.Add(MAPMOTIONS.FlagUpdate);
            _cue.Add(MAPMOTIONS.TownUpdate, new object[]{ms.id});
            _cue.Add(MAPMOTIONS.FrontOpen, new object[] {0.3f, 0.3f});
            if (ac                  != null)
            {
                _cue.Add(MAPMOTIONS.Audio, new object[]{ac});
            }
            _cue.Add(MAPMOTIONS.StandbyAll, new object[]{-1, -1});

            yield return _cue.CueStartWait();
        }
        /// <summary>
        /// Retreat after a lost battle: no map data changes, only flags are refreshed and units
        /// return to their places, with the leader's lose voice if one exists.
        /// </summary>
        public IEnumerator  BattleTurnLoseFunction()
        {
            var po = UserDataSet.Save.mapData.position;
            SetPositionRecall();

            AudioClip   ac  = null;
            UnitData    ldr = FunctionSet.Instance.mapvoice.GetDivisionLeader(_udat.GetDivisions());
            if (ldr != null)
            {
                string str = FunctionSet.Instance.mapvoice.GetLoseVoice(ldr.id);
                if (!StringExtensions.IsEmpty(str))
                {
                    string rec = "voiceaudio/" + str;
                    yield return AssetLoad.AssetBundleMount(rec);
                    ac = AssetLoad.LoadToUnMount<AudioClip>(rec);
                }
            }
            _TargetDrawer.OnFlagUpdate();
            _cue.Clear();
            _cue.Add(MAPMOTIONS.PosUpdateStandbyAll, new object[]{-1, -1});
            _cue.Add(MAPMOTIONS.FrontOpen, new object[] {0.3f, 0.3f});
            if (ac                  != null)
            {
                _cue.Add(MAPMOTIONS.Audio, new object[]{ac});
            }
            _cue.Add(MAPMOTIONS.StandbyAll, new object[]{-1, -1});

            yield return _cue.CueStartWait();
        }
        /// <summary>
        /// Leaving for a player battle: stops BGM, then animates each distinct town the selected
        /// units came from moving toward _udat.selectTown before the front view closes.
        /// </summary>
        public IEnumerator BattleClose()
        {
            SoundManager5.Instance.StopBgm(0.2f);

            List<int>   cmap = new List<int>();
            // Collects the town ids of the three selection slots without duplicates; two units
            // from the same town give one entry.
            for (int n = 0; n < 3; n++)
            {
                if (_udat.selectUnit[n] != null)
                {
                    int l = _udat.selectUnit[n].position;

                    if (!cmap.Contains(l))
                    {
                        cmap.Add(l);
                    }
                }
            }

            _cue.Clear();
            _cue.Add(MAPMOTIONS.Audio, new object[]{_BattleAudio});
            for (int j = 0; j < cmap.Count; j ++)
            {
                MapData m   = mapdata.Find(a => a.id == cmap[j]);
                Debug.Log("cmap[" + j + "]= " + cmap[j] + " = " + m);
                // Marks which corps slots move: a selected unit in slot i is stored as -(i + 1),
                // so a unit in slot 1 gives b = {0, -2, 0}, and unmarked slots stay 0.
                var b = new int[3];
                for (int n = 0; n < 3; n++)
                {
                    if (_udat.selectUnit[n]   != null)
                    {
                        int i = m.corps.FindIndex(a => a == _udat.selectUnit[n].id);
                        if (i != -1)
                        {
                            b[i]    = -(i + 1);
                        }
                    }
                }
                Debug.Log("b= " + b[0] + ":" + b[1] + ":" + b[2]);
                _cue.Add(MAPMOTIONS.UnitMove2, new object[]{cmap[j], _udat.selectTown.id, b});
            }

            // Closes the front view over 1 second so the scene switch happens behind it.
            _cue.Add(MAPMOTIONS.FrontCloseWait, new object[]{1.0f, 0f});

            yield return _cue.CueStartWait();
        }

        /// <summary>
        /// Hides the map when leaving it: locks input, saves the camera, then plays a close motion
        /// chosen by mapstate.
        /// </summary>
        public override IEnumerator OnClose ()
        {
            IsShow = false;

            OnlockInput();

            SetPositionBackup();
            Debug.Log("_udat.selectTown= " + _udat.selectTown);
            Debug.Log("_udat.targetTown= " + _udat.targetTown);
            switch (UserDataSet.Save.mapData.mapstate)
            {
                // Event battles just close with the battle sound; normal battles play the
                // troop-gathering sequence in BattleClose.
                case UIMapState.battle:
                    if (IsEventBattle)
                    {
                        SoundManager5.Instance.StopBgm(0.2f);
                        PlaySound(_BattleAudio);
                        yield return _FrontView.CloseMotionAdd(0, 1.0f, 0f);
                    }
                    else
                    {
                        yield return BattleClose();
                    }
                    break;
                case UIMapState.enemybattle:
                    PlaySound(_BattleAudio);
                    if (_FrontView != null)
                        yield return _FrontView.CloseMotionAdd(0, 0.5f, 0f);
                    break;
                case UIMapState.sceneend:
                    // no action
                    break;
                // Turn end closes with the first argument 1 instead of 0.
                case UIMapState.turnend:
                    yield return _FrontView.CloseMotionAdd(1, 0.5f, 0f);
                    break;
                default:
                    if (_FrontView != null)
                        yield return _FrontView.CloseMotion(0.5f,0f);
                    break;
            }
        }
        public override void OnKeyUpdate()
        {
        }
        /// <summary>
        /// Right click hides the status panels, clears highlights, and then drops the whole
        /// selection.
        /// </summary>
        public override void OnRightClick()
        {
            OnHideStatusReset();

            _udat.Reset();
        }

        /// <summary>
        /// Opening animation for a normal mission: player-held occupied towns drop in first, then
        /// the camera snaps to a height of 60 above the start town, then other occupied towns drop
        /// in, the front opens and the camera moves to the start position.
        /// </summary>
        public IEnumerator  OnMissionFirst(bool b)
        {
            // The start town's position is converted by TopViewScroll into the camera point the
            // motions expect.
            Vector3 p2  = _TargetDrawer.GetStartTargetsPos(UserDataSet.Save.mapData.headData.start);
            p2          = _MapMoveHandler.Camera.TopViewScroll(p2);

            _cue.Clear();

            for (int i = 0; i < _TargetDrawer.targets.Count; i ++)
            {
                MapTargetHandler mh = _TargetDrawer.targets[i];
                // Only towns with a dominion of -1 or higher that hold corps get a drop motion;
                // here only the player's dominion.
                if (mh.mapData.dominion > -1 && mh.mapData.IsCorps() && mh.mapData.dominion == DataSetDef.PLYER_DOMINION)
                {
                    _cue.Add(MAPMOTIONS.DropShow, new object[]{i});
                }
            }
            _cue.Add(MAPMOTIONS.CameraRaw, new object[]{new Vector3(p2.x, 60f, p2.z)});
            _cue.Add(MAPMOTIONS.CameraRawPos, new object[]{new Vector3(p2.x, 60f, p2.z)});

            for (int i = 0; i < _TargetDrawer.targets.Count; i ++)
            {
                MapTargetHandler mh = _TargetDrawer.targets[i];
                // Same filter for every dominion other than the player's, played after the camera
                // snap.
                if (mh.mapData.dominion > -1 && mh.mapData.IsCorps() && mh.mapData.dominion != DataSetDef.PLYER_DOMINION)
                {
                    Vector3 pos = _TargetDrawer.targets[i].transform.position;
                    _cue.Add(MAPMOTIONS.DropShow, new object[]{i});
                }
            }
            _cue.Add(MAPMOTIONS.FrontOpen, new object[]{1.0f, 0f});
            _cue.Add(MAPMOTIONS.StandbyAll, new object[]{-1, -1});
            _cue.Add(MAPMOTIONS.Camera, new object[]{p2});

            yield return _cue.CueStartWait();
        }
        /// <summary>
        /// Standard resume animation: camera back to the saved position, all units to standby,
        /// front view opened over 0.3 seconds.
        /// </summary>
        public IEnumerator OnMissionStandby()
        {
            var  position = UserDataSet.Save.mapData.position;
            SetPositionRecall();

            _cue.Clear();
            _cue.Add(MAPMOTIONS.PosUpdateStandbyAll, new object[]{-1, -1});
            _cue.Add(MAPMOTIONS.FrontOpen, new object[] {0.3f, 0.3f});

            yield return _cue.CueStartWait();
        }
        /// <summary>
        /// Ends the mission by clearing pending enemy actions and switching to FinalResultView; the
        /// outcome is whatever mapData.result already holds.
        /// </summary>
        public IEnumerator OnMapSceneEnd(int win)
        {
            UserDataSet.Save.mapData.ClearEnemyCue();
            var position = UserDataSet.Save.mapData.position;

            CoreModalControl.Instance.RestorModalGoScene("FinalResultView");
            yield break;
        }

        /// <summary>
        /// Event-battle intro: camera snaps lower than in a normal mission, at 40 instead of 60,
        /// and no drop animations play.
        /// </summary>
        public IEnumerator  OnBatttleMissionFirst()
        {
            Vector3 p2  = _TargetDrawer.GetStartTargetsPos(UserDataSet.Save.mapData.headData.start);
            p2          = _MapMoveHandler.Camera.TopViewScroll(p2);

            _cue.Clear();
            _cue.Add(MAPMOTIONS.CameraRaw, new object[]{new Vector3(p2.x, 40f, p2.z)});
            _cue.Add(MAPMOTIONS.CameraRawPos, new object[]{new Vector3(p2.x, 40f, p2.z)});

            _cue.Add(MAPMOTIONS.PosUpdateStandbyAll, new object[]{-1, -1});
            _cue.Add(MAPMOTIONS.FrontOpen, new object[]{1.0f, 0f});
            _cue.Add(MAPMOTIONS.Camera, new object[]{p2});

            yield return _cue.CueStartWait();
        }
        /// <summary>
        /// Event-battle resume: same as OnMissionStandby but without reading the saved position
        /// first.
        /// </summary>
        public IEnumerator OnBatttleMissionStandby()
        {
            SetPositionRecall();

            _cue.Clear();
            _cue.Add(MAPMOTIONS.PosUpdateStandbyAll, new object[]{-1, -1});
            _cue.Add(MAPMOTIONS.FrontOpen, new object[] {0.3f, 0.3f});
            yield return _cue.CueStartWait();
        }
        public void OnHideStatusDivision()
        {
            _divStatusFunction.OnHide();
        }
        /// <summary>
        /// Full reset of panels, target highlight and line colours; use it where the selection
        /// display must disappear completely.
        /// </summary>
        public void OnHideStatusReset()
        {
            _divStatusFunction.OnHide();
            _TargetDrawer.SelectReset();
            _LineDrawer.SetLineColorReseet();
        }
        /// <summary>
        /// Both handlers pass !IsStack, so when the unit info is stacked OnHideStatus receives
        /// false and does nothing.
        /// </summary>
        public void OnHideStatusEnter()
        {
            OnHideStatus(!_divStatusFunction.UnitInfo.IsStack);
        }
        public void OnHideStatusTrigger(BaseEventData ev)
        {
            OnHideStatus(!_divStatusFunction.UnitInfo.IsStack);
        }
        // ステータス表示隠し
        public void OnHideStatus(bool lc = true)
        {
            if (lc)
            {
                if (_udat.IsSelect == 1)
                {
                    _divStatusFunction.UnitInfo.OnHide();
                    _divStatusFunction.DivisionInfo.OnHide();
                    // With a town not owned by the player the player list is hidden, otherwise the
                    // enemy list is hidden.
                    if (_udat.selectTown.dominion != DataSetDef.PLYER_DOMINION)
                    {
                        _divStatusFunction.PlayerList.OnHide();
                    }
                    else
                    {
                        _divStatusFunction.EnemyList.OnHide();
                    }

                    OnShowTown(_udat.selectTown);
                }
                else if (_udat.IsSelect == 2)
                {
                    _divStatusFunction.PlayerList.OnHide();
                    _divStatusFunction.EnemyList.OnHide();
                    _divStatusFunction.UnitInfo.OnHide();
                    _divStatusFunction.DivisionInfo.OnHide();
                    OnShowUnit(_udat.selectTown, 0);
                }
                else
                {
                    _divStatusFunction.OnHide();
                }
            }
        }
        /// <summary>
        /// Shows town info and the division info for slot n of town m; a null m hides only the unit
        /// info.
        /// </summary>
        public void OnShowUnit(MapData m, int n)
        {
            _divStatusFunction.UnitInfo.OnHide();
            if (m != null)
            {
                _divStatusFunction.TownInfo.OnShow(m, 0f);

                if (m.dominion == DataSetDef.PLYER_DOMINION)
                {
	                MapDivisions    ds = m.GetCorps2Div();
                    _divStatusFunction.DivisionInfo.OnShow(ds.dest, n);
                }
                else
                {
	                MapDivisions    ds = m.GetCorps2Div();
                    _divStatusFunction.DivisionInfo.OnShow(ds.dest, n);
                }
            }
        }

        public void OnHideUnit()
        {
            OnHideStatusReset();
        }
        /// <summary>
        /// Selecting a unit in another town first clears the old selection, so a selection never
        /// spans two towns.
        /// </summary>
        public void OnSelectUnit(MapData m, int n)
        {
            if (_udat.selectTown != m)
            {
                _udat.Reset();
            }

            // SetUnit updates the selection; IsSelect 0 afterwards means nothing remains selected,
            // and all highlights are cleared.
            _udat.SetUnit(m, n, m.GetDivisions());

            if (_udat.IsSelect == 0)
            {
                _udat.Reset();
                OnHideStatusReset();
                _TargetDrawer.SelectReset();
                _LineDrawer.SetLineColorReseet();
            }
            else
            {
                _TargetDrawer.SelectDraw(_udat);
                // For towns with dominion 0, lines to the towns the current selection can move to
                // are coloured.
                if (m.dominion == 0)
                {
                    List<MapData>   m2s = UserDataSet.Save.mapData.GetEnablePlayerMove(m, _udat, true);
                    _LineDrawer.SetLineColor(m2s);
                }

                OnSelectUnitShow();
            }

            PlaySound(_UnitSelectAudio);
        }
        /// <summary>
        /// Slot 0 is used for player-owned towns and 1 for all others.
        /// </summary>
        public void OnSelectUnitShow()
        {
            MapDivisions    dsm = _udat.selectTown.GetCorps2Div();
            int n               = _udat.selectTown.dominion == DataSetDef.PLYER_DOMINION ? 0 : 1;
            _divStatusFunction.DivisionInfo.OnShow(dsm.dest, n);
        }
        /// <summary>
        /// Activates the lines from m to each town returned by GetEnablePlayerEnemyLinks; ids is
        /// passed through to SetLineActive.
        /// </summary>
        public void DrawLinesSelect(MapData m, bool sd, int ids)
        {
            List<MapData>   ms  = UserDataSet.Save.mapData.GetEnablePlayerEnemyLinks(m, sd);
            List<int>       i2s = new List<int>();
            for (int i = 0; i < ms.Count; i ++)
            {
                i2s.Add(ms[i].id);
            }
            _LineDrawer.SetLineActive(m.id, i2s, ids);
        }
        /// <summary>
        /// Shows town info and its divisions, loading the player or enemy division list to match
        /// the town's owner.
        /// </summary>
        public void OnShowTown(MapData m)
        {
            _divStatusFunction.UnitInfo.OnHide();
            CDebug.Logx(CDEnum.MAP, "mapdata = " + m.id);
            if (m != null)
            {
                _divStatusFunction.TownInfo.OnShow(m, 0f);
                bool            pl = m.dominion == DataSetDef.PLYER_DOMINION;
                List<DivisionData>  ds = pl ? UserDataSet.Save.divisions.player : UserDataSet.Save.divisions.enemy;
	            MapDivisions    dspl  = m.GetCorps2Div();
                _divStatusFunction.GetDivs(ds);
                _divStatusFunction.DivisionInfo.OnShow(dspl.dest, pl ? 0 : 1);
            }
        }
        public void OnHideTown(PointerEventData ev)
        {
            _divStatusFunction.OnHide();
        }
        public void OnHideTown2(PointerEventData ev)
        {
            _divStatusFunction.OnHide2();
        }

        /// <summary>
        /// Clicking the already selected town deselects it; any other click selects it, locks
        /// input, saves the camera, scrolls to the town and opens DivStatusCanvas, which then owns
        /// input.
        /// </summary>
        public void OnSelectTown(MapData m)
        {
            if (_udat.IsSelect != 0 && _udat.selectTown == m)
            {
                _udat.Reset();

                _TargetDrawer.SelectReset();
            }
            else
            {
                _udat.SetTown(m);

                _TargetDrawer.SelectDraw(_udat);

                OnlockInput();
                _PhysicsRaycaster.enabled = false;

                SetPositionBackup();

                Vector3  pos     = _TargetDrawer.GetTarget(_udat.selectTown.id).transform.position;
                pos = _MapMoveHandler.Camera.TopViewScroll(pos); 
                PlaySound(_TownSelectAudio);
                _MapMoveHandler.SetCamera(pos, false);
                _LineDrawer.SetLineColorReseet();

                CoreModalControl.Instance.ActiveModal("DivStatusCanvas");
            }
        }
        /// <summary>
        /// Refreshes unit positions in every player town except m, then the top bar.
        /// </summary>
        public void OnPlayerTownUpdate(MapData m)
        {
            List<MapData>    mpl = UserDataSet.Save.mapData.GetEnableDminion(DataSetDef.PLYER_DOMINION);
            for (int i = 0; i < mpl.Count; i ++)
            {
                if (mpl[i].id != m.id)
                {
                    _TargetDrawer.GetTarget(mpl[i].id).OnPosUpdate();
                }
            }
            _topUnit.DrawUpdate();
        }
        /// <summary>
        /// Moves the selected divisions into m. Slot moves are read before CorpsShift changes the
        /// data; the animation then plays from the updated data, and input returns only after it
        /// finishes.
        /// </summary>
        public IEnumerator OnPlayerMove(MapData m)
        {
            OnHideStatusReset();
            List<DataSet.DivisionData>  ds = UserDataSet.Save.divisions.player;

            OnlockInput();
            _PhysicsRaycaster.enabled = false;

            _TargetDrawer.SelectReset();

            CDebug.Logx(CDEnum.MAP, StringExtensions.Params("id = {0} -> {1}", _udat.selectTown.id, m.id));
            DataSet.MapDivisions    dvTmp = new DataSet.MapDivisions(_udat);
            // Must run before CorpsShift, because afterwards the source town no longer lists the
            // moving divisions.
            int[]                   b       = _udat.selectTown.GetCorpsMove(dvTmp.from);
            m.CorpsShift(_udat.selectTown, dvTmp);
            _udat.SetLockDivision();

            _cue.Clear();
            _cue.Add(MAPMOTIONS.Audio, new object[]{_MoveAudio});
            _cue.Add(MAPMOTIONS.Outside, new object[]{_udat.selectTown.id, b});
            _cue.Add(MAPMOTIONS.Inside, new object[]{m.id});
            _cue.Add(MAPMOTIONS.PosUpdate, new object[]{_udat.selectTown.id});
            _cue.Add(MAPMOTIONS.PosUpdate, new object[]{m.id});
            _cue.Add(MAPMOTIONS.Standby, new object[]{_udat.selectTown.id});
            _cue.Add(MAPMOTIONS.Standby, new object[]{m.id});

            yield return _cue.CueStartWait();

            // Selection is cleared after the move, so the next order starts fresh.
            _udat.Reset();
            _PhysicsRaycaster.enabled = true;

            OnUnlockInput();
        }
        /// <summary>
        /// Attack order: only the march is animated, and the map data stays unchanged until the
        /// battle returns. The selection is kept so OnBattleStart and the return path can read it.
        /// </summary>
        public IEnumerator OnPlayerAttack(MapData m)
        {
            OnHideStatusReset();
            _TargetDrawer.SelectReset();
            _udat.targetTown        = m;
            List<DataSet.DivisionData>  ds = UserDataSet.Save.divisions.player;

            DataSet.MapDivisions    dvTmp = new DataSet.MapDivisions(_udat);
            int[]   b       = _udat.selectTown.GetCorpsMove(dvTmp.from);

            _cue.Clear();
            _cue.Add(MAPMOTIONS.Audio, new object[] {_Move2Audio});
            _cue.Add(MAPMOTIONS.UnitMove, new object[]{_udat.selectTown.id, _udat.targetTown.id, b});

            yield return _cue.CueStartWait();

            _udat.SetLockDivision();
            // mapstate must be battle before the scene switch, so OnOpen resumes through
            // StateBattleEnd.
            UserDataSet.Save.mapData.mapstate = UIMapState.battle;
            OnBattleStart(_udat, DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE.自軍);
        }
        /// <summary>
        /// Takes town m without a battle: slot moves are computed, the divisions shift into m, m is
        /// shifted with 0, the march and capture are animated, and then the mission end check runs.
        /// </summary>
        public IEnumerator OnPlayerHeld(MapData m)
        {
            _TargetDrawer.SelectReset();
            _PhysicsRaycaster.enabled = false;

            _udat.targetTown         = m;
            AudioClip   ac  = _HeldAudio;

            DataSet.MapDivisions    dvTmp = new DataSet.MapDivisions(_udat);
            // The three-argument form is given the target town and false, unlike the plain move in
            // OnPlayerMove.
            int[]                   b       = _udat.selectTown.GetCorpsMove(dvTmp.from, _udat.targetTown, false);

            UnitData    ldr = FunctionSet.Instance.mapvoice.GetDivisionLeader(dvTmp.dest);
            if (ldr != null)
            {
                string str = FunctionSet.Instance.mapvoice.GetWinVoice(ldr.id, ldr.loyalty);
                if (!StringExtensions.IsEmpty(str))
                {
                    string rec = "voiceaudio/" + str;
                    yield return AssetLoad.AssetBundleMount(rec);
                    ac = AssetLoad.LoadToUnMount<AudioClip>(rec);
                }
            }
            _udat.targetTown.CorpsShift(_udat.selectTown, dvTmp);
            _udat.targetTown.TownShift(0);

            _udat.SetLockDivision();
            _cue.Clear();
            _cue.Add(MAPMOTIONS.Audio, new object[] {_Move2Audio});
            _cue.Add(MAPMOTIONS.UnitMove, new object[]{_udat.selectTown.id, _udat.targetTown.id, b});
            _cue.Add(MAPMOTIONS.PosUpdate, new object[] {_udat.targetTown.id});
            _cue.Add(MAPMOTIONS.PosUpdate, new object[] {_udat.selectTown.id});
            _cue.Add(MAPMOTIONS.Audio, new object[]{ac});
            _cue.Add(MAPMOTIONS.TownUpdate, new object[]{_udat.targetTown.id});
            _cue.Add(MAPMOTIONS.LineUpdate);
            _cue.Add(MAPMOTIONS.FlagUpdate);
            _cue.Add(MAPMOTIONS.DropIDAll, new object[]{_udat.targetTown.id});

            _cue.Add(MAPMOTIONS.Standby, new object[]{_udat.targetTown.id});
			_cue.Add(MAPMOTIONS.Standby, new object[]{_udat.selectTown.id});

            yield return _cue.CueStartWait();

            // The move hook and selection reset run before the end check, so a mission ending here
            // leaves no selection.
            _gameloop.OnPleyerMove();

            _udat.Reset();

            CDebug.Logx(CDEnum.MAP, "ミッション終了判定 PlayerHeld");
            _gameloop.OnEndCheck(FunctionSets.GameLoopEvents.EndState.PlayerHeld);
            // Any nonzero result ends the mission; otherwise raycasts and input return to the
            // player.
            if (UserDataSet.Save.mapData.result != 0)
            {
                yield return OnMapSceneEnd(UserDataSet.Save.mapData.result);
            }
            else
            {

                _PhysicsRaycaster.enabled = true;

                OnUnlockInput();
            }
        }
        public void DrawLinesUpdates(bool b)
        {
            _LineDrawer.SetLineActiveAll(b);
        }
        /// <summary>
        /// Shows the selected town with its divisions in the enemy list, with one header entry for
        /// the town.
        /// </summary>
        public void OnSelectTownShow()
        {
            _divStatusFunction.TownInfo.OnShow(this._udat.selectTown, 0f);
            var divs    = _udat.selectTown.GetCorps2Div();

            var div2    = _divStatusFunction.GetDivs(UserDataSet.Save.divisions.enemy);
            DivStatusFunction.TempMapHeadData tmd = new DivStatusFunction.TempMapHeadData(_udat.selectTown.id, 0, _udat.selectTown.name);
            _divStatusFunction.EnemyList.OnShow(divs.dest, div2.dest, new List<DivStatusFunction.TempMapHeadData>(){tmd}, 0f);
        }

        /// <summary>
        /// Fills battleData from the selection cu and switches to BattleScene; sd decides which
        /// side the selected units fight on.
        /// </summary>
        public void OnBattleStart(UIMapData cu, DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE sd = DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE.自軍)
        {
            BattleDataControl		b       = UserDataSet.Save.gameData.battleData;
            // geograph index 0 is used by day and 1 at night.
            int dn = UserDataSet.Save.gameData.Day ? 0 : 1;
            b.battleField  = cu.targetTown.geograph[dn];

            b.baseName     = cu.targetTown.name;
            b.attacker     = (int)sd;

            // mode is true only when attacker is 0.
            b.mode      = b.attacker == 0;

            // Attacking side: player takes each selected unit's index; enemy takes positions in
            // the enemy division list of the target town's three corps ids, skipping empty or
            // unknown ids. Example: corps {"a", "", "c"} with only "c" found at 4 gives enemy =
            // [4].
            if (b.attacker == 0)
            {
                List<int> p     = new List<int>();
                for (int i = 0; i < cu.selectUnit.Length; i ++)
                {
                    if (cu.selectUnit[i] != null)
                    {
                        p.Add(cu.selectUnit[i].index);
                    }
                }
                b.player     = p;

                List<int> el     = new List<int>();
                for (int i = 0; i < 3; i ++)
                {
                    if (!StringExtensions.IsEmpty(cu.targetTown.corps[i]))
                    {
                        var i2 = UserDataSet.Save.divisions.enemy.FindIndex(a => a.id == cu.targetTown.corps[i]);
                        if (i2 != -1)
                            el.Add(i2);
                    }
                }
                b.enemy    = el;
            }
            else
            {
                // Defending side: player is built from the target town's corps found in the player
                // list, and enemy from the selected units' ids found in the enemy list.
                List<int> p     = new List<int>();
                for (int i = 0; i < 3; i ++)
                {
                    if (!StringExtensions.IsEmpty(cu.targetTown.corps[i]))
                    {
                        var i2 = UserDataSet.Save.divisions.player.FindIndex(a => a.id == cu.targetTown.corps[i]);
                        if (i2 != -1)
                            p.Add(i2);
                    }
                }
                b.player     = p;

                List<int> el     = new List<int>();
                for (int i = 0; i < cu.selectUnit.Length; i ++)
                {
                    if (cu.selectUnit[i] != null)
                    {
                        CDebug.Logx(CDEnum.MAP, "cu.selectUnit[i]=", cu.selectUnit[i]);
                        var i2 = UserDataSet.Save.divisions.enemy.FindIndex(a => a.id == cu.selectUnit[i].id);
                        if (i2 != -1)
                            el.Add(i2);
                    }
                }
                b.enemy    = el;

            }
            CDebug.Logx(CDEnum.MAP, "gamedata.battleData.player({0}) = {1}", b.player.Count, String.Join("/", b.player.ConvertAll<String>(a => a.ToString()).ToArray()));
            CDebug.Logx(CDEnum.MAP, "gamedata.battleData.enemy({0}) = {1}", b.enemy.Count, String.Join("/", b.enemy.ConvertAll<String>(a => a.ToString()).ToArray()));

            CoreModalControl.Instance.RestorModalGoScene("BattleScene");
        }
        /// <summary>
        /// Returns the leader divisions in dl whose IsPositionEnable is false, wrapped in a
        /// MapDivisions.
        /// </summary>
        public DataSet.MapDivisions GetDivsEnable(List<DataSet.DivisionData> dl)
        {
            List<DataSet.DivisionData>  mdl = new List<DataSet.DivisionData>();
            for (int i = 0; i < dl.Count; i ++)
            {
                if (dl[i].IsLeader && dl[i].IsPositionEnable == false)
                {
                    mdl.Add(dl[i]);
                }
            }
            return new MapDivisions(mdl);
        }
        /// <summary>
        /// Each toggle flips the value, saves it immediately and refreshes its button.
        /// </summary>
        public void OnZoomSwitch(ButtonEventData e)
        {
            ZoomSwitch  = !ZoomSwitch;
            SystemDataSet.Save.Flg.SetValue("MapScene_ZoomSwitch", ZoomSwitch);
            ZoomSwitchButtonUpdate();
        }
        public void ZoomSwitchButtonUpdate()
        {
            if (_ZoomSwitchButton != null)
                _ZoomSwitchButton.SetActiveCheck(ZoomSwitch);
        }
        public void OnDivHiden(ButtonEventData e)
        {
            DivHidenSwitch  = !DivHidenSwitch;
            SystemDataSet.Save.Flg.SetValue("MapScene_DivHidenSwitch", DivHidenSwitch);
            DivHidenButtonUpdate();
        }
        public void DivHidenButtonUpdate()
        {
            if (_DivHidenSwitchButton != null)
                _DivHidenSwitchButton.SetActiveCheck(DivHidenSwitch);
        }

        /// <summary>
        /// Forced win: locks input and ends the mission with result 3.
        /// </summary>
        public void OnWin()
        {
            _PhysicsRaycaster.enabled   = false;
            OnlockInput();
            UserDataSet.Save.mapData.mapstate        = DataSet.UIMapState.standby;
            StartCoroutine(StateWinEnd(3));
        }
        /// <summary>
        /// Asks a yes/no question first; only a yes answer runs OnLoseFunction.
        /// </summary>
        public void OnLose(ButtonEventData e)
        {
            DialogControl.QueueDialog("", "戦線放棄しますか？", (bool b) => {if (b) OnLoseFunction(); }, DialogControl.Mode.YesNo);
        }
        /// <summary>
        /// Forced loss: same as OnWin but with result 2.
        /// </summary>
        public void OnLoseFunction()
        {
            _PhysicsRaycaster.enabled   = false;
            OnlockInput();
            UserDataSet.Save.mapData.mapstate        = DataSet.UIMapState.standby;
            StartCoroutine(StateWinEnd(2));

        }
        /// <summary>
        /// The result is written before OnMapSceneEnd, because the result view reads it from the
        /// save data.
        /// </summary>
        public IEnumerator  StateWinEnd(int n)
        {
            CDebug.Logx(CDEnum.MAP, "ミッション強制終了");
            UserDataSet.Save.mapData.result         = n;
            yield return OnMapSceneEnd(n);
        }
        /// <summary>
        /// Ends the player turn: locks input, hides panels, marks the state as enemy and runs the
        /// enemy turn in a coroutine.
        /// </summary>
        public void OnTurn()
        {
            _PhysicsRaycaster.enabled   = false;
            OnlockInput();

            OnHideStatusReset();
            _divStatusFunction.OnHide();
            UserDataSet.Save.mapData.mapstate        = DataSet.UIMapState.enemy;
            this.StartCoroutine(TurnFunction());
        }
        public IEnumerator  TurnFunction()
        {
            // Closes an open status modal and waits 0.3 seconds of real time before the enemy turn
            // moves the camera.
            if (_DivStatusControl.IsShow)
            {
                CoreModalControl.Instance.RestorModal(_DivStatusControl.gameObject, false);

                yield return new WaitForSecondsRealtime(0.3f);
            }
            // Saves the player's camera position and height before the enemy animations move it.
            UserDataSet.Save.mapData.plyerposition  = _MapMoveHandler.TargetPosision;
            UserDataSet.Save.mapData.plyerpositionh = _MapMoveHandler.TargetHightMove;

            _gameloop.OnEnemyTurnStart();

            yield return EnemyTurnFunction();
        }
        
        /// <summary>
        /// Resumes after a battle the enemy started. Result 1 means the enemy took the target town,
        /// so its divisions shift in and the town changes to the attacker's dominion; otherwise the
        /// map is just restored.
        /// </summary>
        public IEnumerator  StateEnemyBattleEnd()
        {
            UserDataSet.Save.mapData.mapstate = UIMapState.enemy;
            CDebug.Logx(CDEnum.MAP, "敵戦闘復帰 = {0}", UserDataSet.Save.gameData.battleData.result);

            _gameloop.OnEnemyTurnBattleEnd();
            
            if (UserDataSet.Save.gameData.battleData.result == 1)
            {
                AudioClip           ac  = null;
                // The voice comes from the leader of the losing defenders in the target town,
                // loaded from "voiceaudio/<name>" when it exists.
                UnitData            ldr = FunctionSet.Instance.mapvoice.GetDivisionLeader(_udat.targetTown.GetDivisionsList());
                if (ldr != null)
                {
                    string str = FunctionSet.Instance.mapvoice.GetLoseVoice(ldr.id);
                    if (!StringExtensions.IsEmpty(str))
                    {
                        string rec = "voiceaudio/" + str;
                        yield return AssetLoad.AssetBundleMount(rec);
                        ac = AssetLoad.LoadToUnMount<AudioClip>(rec);
                    }
                }

                List<DivisionData>      es = UserDataSet.Save.divisions.enemy;
                DataSet.MapDivisions    dvTmp = new DataSet.MapDivisions(_udat);
                _udat.targetTown.CorpsShift(_udat.selectTown, dvTmp);
                _udat.targetTown.TownShift(_udat.selectTown.dominion);

                SetPositionRecall();

                _TargetDrawer.OnFlagUpdate();
                _cue.Clear();
                _cue.Add(MAPMOTIONS.PosUpdateStandbyAll, new object[]{-1, -1});
                _cue.Add(MAPMOTIONS.FrontOpen, new object[] {0.3f, 0.3f});
                if (ac                  != null)
                {
                    _cue.Add(MAPMOTIONS.Audio, new object[]{ac});
                }

                yield return _cue.CueStartWait();

            }
            else
            {
                yield return OnMissionStandby();
            }

            CDebug.Logx(CDEnum.MAP, "ミッション終了判定 EnemyBattle");
            _gameloop.OnEndCheck(FunctionSets.GameLoopEvents.EndState.EnemyBattle);
            // Only result 2 ends the mission; otherwise the enemy turn continues with the
            // remaining cue entries.
            if (UserDataSet.Save.mapData.result == 2)
            {
                yield return OnMapSceneEnd(2);
            }
            else
            {
                yield return EnemyTurnFunction();
            }
        }

        /// <summary>
        /// Plays queued enemy actions one by one. A battle leaves the scene, and
        /// StateEnemyBattleEnd calls this again for the rest; once the cue is empty the turn ends
        /// through FinalResultView.
        /// </summary>
        public IEnumerator EnemyTurnFunction()
        {
            CDebug.Logx(CDEnum.MAP, "EnemyTurnFunction mx = {0}:{1}", UserDataSet.Save.gameData.weekTime.time, UserDataSet.Save.mapData.headData.bgm.Count);

            if (UserDataSet.Save.mapData.IsEnemyCue)
            {
                SetPositionBackup();

                MapBaseHeadDataSet  hd = UserDataSet.Save.mapData.headData;
                int                 mx  = UserDataSet.Save.gameData.weekTime.time;

                {
                    // The enemy track sits two entries after the player track of the same time
                    // slot.
                    string rec = StringExtensions.Params("musicaudio/{0}", hd.bgm[mx + 2]);
                    yield return AssetLoad.AssetBundleMount(rec);
                    var ac      = AssetLoad.LoadToUnMount<AudioClip>(rec);
                    {
                        // cue start
                        for (int i = 0; i < 99; i++)
                        {
                            if (!UserDataSet.Save.mapData.IsEnemyCue)
                            {
                                break;
                            }

                            if (ac != null)
                            {
                                SoundManager5.Instance.PlayBgm(ac, hd.bgm[mx + 2], 0);
                            }

                            // Loads the next enemy action into _udat: a source town means a move,
                            // a null source means reinforcements.
                            UserDataSet.Save.mapData.GetEnemyCue(_udat);

                            if (_udat.selectTown != null)
                            {
                                // Targets with dominion 0 or below are handled: with corps present
                                // it is a battle, otherwise a capture; targets with a positive
                                // dominion are skipped.
                                if (_udat.targetTown.dominion <= 0)
                                {
                                    // 敵軍のみ
                                    if (_udat.targetTown.IsCorps())
                                    {
                                        CDebug.Logx(CDEnum.MAP, "敵戦闘");
                                        // State is set before the battle switch so the return path
                                        // runs StateEnemyBattleEnd, and yield break leaves the
                                        // remaining entries queued.
                                        UserDataSet.Save.mapData.mapstate = UIMapState.enemybattle;
                                        yield return OnEnemyAttack(_udat);
                                        yield break;
                                    }
                                    else
                                    {
                                        CDebug.Logx(CDEnum.MAP, "敵占領");
                                        yield return OnEnemyHoed(_udat);
                                    }
                                }
                            }
                            else
                            {
                                // 戦力再配置
                                CDebug.Logx(CDEnum.MAP, "敵再配置");
                                yield return EnemyTurnRein(_udat);
                            }
                        }
                    }
                    // The turn-end switch happens only when the cue has emptied and no result was
                    // set.
                    if (!UserDataSet.Save.mapData.IsEnemyCue && UserDataSet.Save.mapData.result == 0)
                    {
                        UserDataSet.Save.mapData.mapstate        = UIMapState.turnend;

                        _gameloop.OnEnemyTurnEnd();

                        CoreModalControl.Instance.RestorModalGoScene("FinalResultView");
                    }
                }
            }
            else
            {
                // With nothing queued, the enemy turn ends at once.
                UserDataSet.Save.mapData.mapstate        = UIMapState.turnend;

                _gameloop.OnEnemyTurnEnd();

                CoreModalControl.Instance.RestorModalGoScene("FinalResultView");
                yield break;
            }
        }
        /// <summary>
        /// Asks the game loop for the reinforcement placements for cu.reinDivision, then shows each
        /// one in order: camera to the town, sound, a drop into the given slot and a position
        /// update.
        /// </summary>
        public IEnumerator EnemyTurnRein(UIMapData cu)
        {
            _cue.Clear();
            List<UIMapData>     reinSet     = _gameloop.EnemyReinforcements(cu.reinDivision);
            for (int i = 0; i < reinSet.Count; i ++)
            {
                UIMapData pm    = reinSet[i];
                Vector3 pos = _TargetDrawer.GetTarget(pm.selectTown.id).transform.position;
                _cue.Add(MAPMOTIONS.CameraTown, new object[]{pos});
                _cue.Add(MAPMOTIONS.Audio, new object[]{_EnemyReinAudio});
                _cue.Add(MAPMOTIONS.DropID, new object[]{pm.selectTown.id, pm.selectIndex} );
                _cue.Add(MAPMOTIONS.PosUpdate, new object[]{pm.selectTown.id});
            }

            yield return _cue.CueStartWait();
            _topUnit.DrawUpdate();
        }
        /// <summary>
        /// Enemy attack: plays the march toward the target, then starts the battle with the
        /// selected divisions on the enemy side; the map data changes only in StateEnemyBattleEnd.
        /// </summary>
        public IEnumerator OnEnemyAttack(UIMapData cu)
        {
            DataSet.MapDivisions    dvTmp = new DataSet.MapDivisions(cu);
            // true here, unlike the false passed for an uncontested capture.
            int[]       b       = cu.selectTown.GetCorpsMove(dvTmp.from, cu.targetTown, true);

            _cue.Clear();

            Vector3     startpos = _TargetDrawer.GetTarget(cu.selectTown.id).transform.position;
            Vector3     endpos   = _TargetDrawer.GetTarget(cu.targetTown.id).transform.position;

            _cue.Add(MAPMOTIONS.CameraTown, new object[]{endpos});
            _cue.Add(MAPMOTIONS.Audio, new object[]{_Move2Audio});
            _cue.Add(MAPMOTIONS.UnitMove2, new object[]{cu.selectTown.id, cu.targetTown.id, b});

            yield return _cue.CueStartWait();
            UserDataSet.Save.mapData.mapstate        = UIMapState.enemybattle;
            OnBattleStart(cu, DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE.敵軍);
        }
        /// <summary>
        /// Enemy capture without a battle: data first (corps shift, town taken into the source
        /// town's dominion), then the animation, then the mission end check, where result 2 ends
        /// the mission.
        /// </summary>
        public IEnumerator OnEnemyHoed(UIMapData cu)
        {
            DataSet.MapDivisions    dvTmp = new DataSet.MapDivisions(cu);
            int[]   b               = cu.selectTown.GetCorpsMove(dvTmp.from, cu.targetTown, false);
            cu.targetTown.CorpsShift(cu.selectTown, dvTmp);
            cu.targetTown.TownShift(cu.selectTown.dominion);

            _cue.Clear();

            Vector3     startpos = _TargetDrawer.GetTarget(cu.selectTown.id).transform.position;
            Vector3     endpos   = _TargetDrawer.GetTarget(cu.targetTown.id).transform.position;

            _cue.Add(MAPMOTIONS.CameraTown, new object[]{endpos});
            _cue.Add(MAPMOTIONS.Audio, new object[] {_Move2Audio});
            _cue.Add(MAPMOTIONS.UnitMove, new object[]{cu.selectTown.id, cu.targetTown.id, b});

            _cue.Add(MAPMOTIONS.PosUpdate, new object[] {cu.targetTown.id});
            _cue.Add(MAPMOTIONS.PosUpdate, new object[] {cu.selectTown.id});
            _cue.Add(MAPMOTIONS.Audio, new object[]{_HeldAudio});
            _cue.Add(MAPMOTIONS.TownUpdate, new object[]{cu.targetTown.id});
            _cue.Add(MAPMOTIONS.LineUpdate);
            _cue.Add(MAPMOTIONS.FlagUpdate);
            _cue.Add(MAPMOTIONS.DropIDAll, new object[]{cu.targetTown.id});


            _cue.Add(MAPMOTIONS.Standby, new object[]{cu.targetTown.id});
			_cue.Add(MAPMOTIONS.Standby, new object[]{cu.selectTown.id});

            yield return _cue.CueStartWait();

            CDebug.Logx(CDEnum.MAP, "ミッション終了判定 EnemyHeld");
            _gameloop.OnEndCheck(FunctionSets.GameLoopEvents.EndState.EnemyHeld);
            if (UserDataSet.Save.mapData.result == 2)
            {
                yield return OnMapSceneEnd(2);
            }
        }
        /// <summary>
        /// Clears the source town's corps, keeps only dvTmp.from, and animates the departing slots
        /// with the death sound.
        /// </summary>
        public IEnumerator OnEnemyDead(UIMapData cu)
        {
            List<DataSet.DivisionData>  ds = UserDataSet.Save.divisions.enemy;

            DataSet.MapDivisions    dvTmp = new DataSet.MapDivisions(cu);
            int[]   b       = cu.selectTown.GetCorpsMove(dvTmp.from);
            cu.selectTown.CorpsRemove();
            cu.selectTown.CorpsSet(dvTmp.from);

            _cue.Clear();
            _cue.Add(MAPMOTIONS.Audio, new object[] {_DeadAudio});
            _cue.Add(MAPMOTIONS.Outside, new object[]{cu.selectTown.id, b});

            _cue.Add(MAPMOTIONS.PosUpdate, new object[] {cu.selectTown.id});
            _cue.Add(MAPMOTIONS.Standby, new object[]{cu.selectTown.id});

            yield return _cue.CueStartWait();
            _topUnit.DrawUpdate();
        }
    }
}
