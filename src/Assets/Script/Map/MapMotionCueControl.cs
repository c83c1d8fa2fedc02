/*
 * Plays one map-scene animation cue at a time: QueExec takes a cue, branches on its MAPMOTIONS
 * mode, unboxes the values packed into its option array, and drives the front view, the camera
 * move handler, the map targets or the line drawer. Cases that must finish before the cue ends
 * yield the nested coroutine or a wait. Instant cases either yield a single frame or end without
 * yielding at all. Targets are addressed either by list position in _TargetDrawer.targets or by an
 * id passed to GetTarget, and the two are not interchangeable. The serialized references are the
 * only state the cases use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using MapScene;
using FrontView = CoreSystem.FrontView;

namespace MapScene
{

    public class MapMotionCueControl : MotionCueControlBase<MAPMOTIONS>
    {
        /// <summary>
        /// Serialized references are assigned in the Inspector and default to null, so a missing
        /// assignment only shows up as a NullReferenceException when a cue that touches that
        /// reference runs.
        /// </summary>
        [SerializeField]
        TargetDrawer _TargetDrawer = null;
        [SerializeField]
        LineDrawer _LineDrawer = null;
        [SerializeField]
        MapMove2Handler _MapMoveHandler = null;
        [SerializeField]
        FrontView _FrontView = null;
        Vector3 _stackpos;



        void Awake()
        {

        }


        void Start()
        {
        }
        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// Coroutine body for a single cue. Every option slot is an object unboxed with an exact
        /// cast, so the producer must box exactly the type read here: a double in a float slot or a
        /// long in an int slot throws InvalidCastException, and a slot index past the end of option
        /// also throws.
        /// </summary>
        public override IEnumerator QueExec(MotionCueControlBase<MAPMOTIONS>.CUE obj)
        {
            switch (obj.mode)
            {
                case MAPMOTIONS.FrontOpen:
                    {
                        // FrontOpen and FrontCloseWait read two floats from slots 0 and 1, while
                        // FrontClose reads no options and passes the fixed values 0.2 and 0.0 in
                        // the same two argument positions.
                        var gerneSe = (float)obj.option[0];
                        var fadetime = (float)obj.option[1];
                        yield return _FrontView.OpenMotionWait(gerneSe, fadetime);
                    }
                    break;
                case MAPMOTIONS.FrontClose:
                    {
                        yield return _FrontView.CloseMotion(0.2f, 0.0f);
                    }
                    break;
                case MAPMOTIONS.FrontCloseWait:
                    {
                        var gerneSe = (float)obj.option[0];
                        var fadetime = (float)obj.option[1];
                        yield return _FrontView.CloseMotion(gerneSe, fadetime);
                    }
                    break;
                case MAPMOTIONS.Camera:
                    // Only this camera case animates: it waits for a one-second OutQuart move,
                    // whereas the Set* cases below place the camera immediately and then yield a
                    // single frame.
                    var target = (Vector3)obj.option[0];
                    yield return _MapMoveHandler.MoveCamera(target, 1.0f, false, Ease.OutQuart);
                    break;
                // CameraTownZoom, CameraTown and CameraRaw run identical code, so changing one of
                // them leaves the other two as they are.
                case MAPMOTIONS.CameraTownZoom:
                    {
                        var target2 = (Vector3)obj.option[0];
                        _MapMoveHandler.SetCamera(target2, false);
                        yield return null;
                    }
                    break;
                case MAPMOTIONS.CameraTown:
                    {
                        var target2 = (Vector3)obj.option[0];
                        _MapMoveHandler.SetCamera(target2, false);
                        yield return null;
                    }
                    break;
                case MAPMOTIONS.CameraRaw:
                    {
                        var target2 = (Vector3)obj.option[0];
                        _MapMoveHandler.SetCamera(target2, false);
                        yield return null;
                    }
                    break;
                case MAPMOTIONS.CameraRawPos:
                    {
                        var target2 = (Vector3)obj.option[0];
                        _MapMoveHandler.SetPositionCamera(target2, false);
                        yield return null;
                    }
                    break;
                case MAPMOTIONS.CameraTownID:
                    {
                        // Here id indexes the targets list directly, so it is a list position
                        // rather than an id resolved through GetTarget, and an out-of-range value
                        // throws.
                        var id = (int)obj.option[0];
                        var position = _TargetDrawer.targets[id].transform.position;
                        _MapMoveHandler.SetCamera(position, false);
                        yield return null;
                    }
                    break;
                case MAPMOTIONS.CameraTownHF:
                    {
                        var targetA = (Vector3)obj.option[0];
                        var targetB = (Vector3)obj.option[1];
                        var height = (float)obj.option[2];
                        // Only the xz midpoint of the two targets and the height from slot 2 reach
                        // SetTargetPosision, because center.y is overwritten after the Lerp.
                        // Example: A=(0,0,0), B=(10,0,4), height 20 gives center (5,20,2).
                        var dis = Mathf.Abs(targetA.magnitude - targetB.magnitude) * 3;
                        dis = dis < 0 ? 0 : dis;
                        targetA.y = targetB.y = dis;

                        var center = Vector3.Lerp(targetA, targetB, 0.5f);
                        center.y = height;
                        _MapMoveHandler.SetTargetPosision(center, false);
                        yield return null;
                    }
                    break;
                case MAPMOTIONS.CameraPos:
                    {
                        var targetA = (Vector3)obj.option[0];
                        _MapMoveHandler.SetTargetPosision(targetA, false);
                        yield return null;
                    }
                    break;
                case MAPMOTIONS.Drop:
                    {
                        var id = (int)obj.option[0];
                        // Drop also indexes the targets list by position, while DropID and
                        // DropIDAll resolve their value through GetTarget.
                        var th = _TargetDrawer.targets[id];
                        yield return th.SetUnitDrops(true);


                    }
                    break;
                case MAPMOTIONS.DropID:
                    {
                        var dropid = (int)obj.option[0];
                        var th = _TargetDrawer.GetTarget(dropid);
                        // The int in slot 1 is passed as the first SetUnitDrops argument with
                        // false, true; DropNoWait passes 0, false, false and dropAll passes 0,
                        // true, false to the same overload.
                        var type = (int)obj.option[1];
                        CDebug.Logx(CDEnum.MAP, "MAPMOTIONS.dropId {0},{1}", dropid, th);
                        yield return th.SetUnitDrops(type, false, true);


                    }
                    break;
                case MAPMOTIONS.DropIDAll:
                    {
                        var dropid = (int)obj.option[0];
                        var th = _TargetDrawer.GetTarget(dropid);
                        CDebug.Logx(CDEnum.MAP, "MAPMOTIONS.dropId {0},{1}", dropid, th);
                        yield return th.SetUnitDrops(true);
                    }
                    break;
                case MAPMOTIONS.UnDropID:
                    {
                        var dropid = (int)obj.option[0];
                        var th = _TargetDrawer.GetTarget(dropid);
                        // UnDropID passes the int[] from slot 1 to UnitUnDrops, while UnDropIDAll
                        // calls the overload with no arguments.
                        var ids = (int[])obj.option[1];
                        CDebug.Logx(CDEnum.MAP, "MAPMOTIONS.UnDropID {0},{1}", dropid, th);
                        yield return th.UnitUnDrops(ids);
                    }
                    break;
                case MAPMOTIONS.UnDropIDAll:
                    {
                        var dropid = (int)obj.option[0];
                        var th = _TargetDrawer.GetTarget(dropid);
                        CDebug.Logx(CDEnum.MAP, "MAPMOTIONS.UnDropID {0},{1}", dropid, th);
                        yield return th.UnitUnDrops();
                    }
                    break;
                case MAPMOTIONS.DropShow:
                    {
                        var warpid = (int)obj.option[0];
                        // Despite the variable name, this value is a list position into targets,
                        // not an id for GetTarget.
                        var th = _TargetDrawer.targets[warpid];
                        CDebug.Logx(CDEnum.MAP, "MAPMOTIONS.DropShow {0},{1}", warpid, th);
                        yield return th.SetUnitDropsShow();
                    }
                    break;
                case MAPMOTIONS.PosUpdate:
                    {
                        var id = (int)obj.option[0];
                        // Nothing is yielded, so this cue ends in the same frame it starts.
                        // LineUpdate, FlagUpdate, Audio and the Standby and PosUpdate variants
                        // below behave the same way.
                        _TargetDrawer.GetTarget(id).OnPosUpdate();

                    }
                    break;
                case MAPMOTIONS.TownUpdate:
                    {
                        var id = (int)obj.option[0];
                        var th = _TargetDrawer.GetTarget(id);
                        yield return th.OnTownUpdate();
                    }
                    break;
                case MAPMOTIONS.LineUpdate:
                    {
                        _LineDrawer.DrawLinesUpdate();
                    }
                    break;
                case MAPMOTIONS.FlagUpdate:
                    {
                        _TargetDrawer.OnFlagUpdate();
                    }
                    break;
                case MAPMOTIONS.Outside:
                    {
                        var id = (int)obj.option[0];
                        var targetSrc = _TargetDrawer.GetTarget(id);
                        // The int[] in slot 1 goes straight to OnOutside on the source target,
                        // which the cue then waits on.
                        var attackids = (int[])obj.option[1];

                        yield return targetSrc.OnOutside(attackids);

                    }
                    break;
                case MAPMOTIONS.Inside:
                    {
                        var id = (int)obj.option[0];
                        var th = _TargetDrawer.GetTarget(id);
                        yield return th.SetUnitInside();
                    }
                    break;
                case MAPMOTIONS.DropNoWait:
                    {
                        var warpid = (int)obj.option[0];
                        yield return _TargetDrawer.targets[warpid].SetUnitDrops(0, false, false);
                    }
                    break;
                case MAPMOTIONS.dropAll:
                    {
                        // Targets are processed one after another: each target's drop coroutine
                        // must finish before the next starts, so the total time grows with the
                        // target count.
                        for (int i = 0; i < _TargetDrawer.targets.Count; i++)
                        {
                            yield return _TargetDrawer.targets[i].SetUnitDrops(0, true, false);
                        }
                        // After the half-second pause, yield break ends the coroutine, which is
                        // why this case needs no break statement.
                        yield return new WaitForSeconds(0.5f);
                        yield break;

                    }
                case MAPMOTIONS.UnitMove:
                    {

                        var id1 = (int)obj.option[0];
                        var id2 = (int)obj.option[1];
                        var ids = (int[])obj.option[2];

                        var targetSrc = _TargetDrawer.GetTarget(id1);
                        var targetDst = _TargetDrawer.GetTarget(id2);
                        yield return targetSrc.OnMoveUnit(ids, targetDst.transform.position);

                    }
                    break;
                case MAPMOTIONS.UnitMove2:
                    {

                        // Slots 0 and 1 are source and destination ids for GetTarget, and slot 2
                        // holds the unit ids handed to the move.
                        var id1 = (int)obj.option[0];
                        var id2 = (int)obj.option[1];
                        var ids = (int[])obj.option[2];

                        var targetSrc = _TargetDrawer.GetTarget(id1);
                        var targetDst = _TargetDrawer.GetTarget(id2);

                        // ちょっとめり込むよ～
                        float lrdis;
                        Vector3 sumpos;
                        {
                            // The end point lies on the straight line from source to destination,
                            // 7 units short of the destination. Example: src (0,0,0) and dst
                            // (20,0,0) give magnitude 20, lrdis 13 and sumpos (13,0,0). Below 7
                            // units lrdis is negative, and MoveTowards then moves away from dst:
                            // at distance 5, sumpos is 2 units behind src.
                            var diffpos = targetDst.transform.position - targetSrc.transform.position;
                            lrdis = diffpos.magnitude - 7.0f;
                            sumpos = Vector3.MoveTowards(targetSrc.transform.position, targetDst.transform.position, lrdis);
                        }

                        yield return targetSrc.OnMoveUnit3(ids, sumpos);
                    }
                    break;
                case MAPMOTIONS.Wait:
                    {
                        // WaitForSeconds uses scaled time, so a zero or paused Time.timeScale
                        // stretches this wait.
                        var time = (float)obj.option[0];
                        yield return new WaitForSeconds(time);
                    }
                    break;

                case MAPMOTIONS.unitwarpout:
                    {
                        var id = (int)obj.option[0];
                        // Slots 0 and 2 are read while slot 1 is skipped, so option still needs at
                        // least three elements for the bool[] cast to succeed.
                        var dists = (bool[])obj.option[2];

                        var targetSrc = _TargetDrawer.GetTarget(id);

                    }
                    break;
                case MAPMOTIONS.unitwarpin:
                    {
                        var id = (int)obj.option[0];
                        // Same layout as unitwarpout: the id goes through GetTarget and the bool[]
                        // from slot 2 goes to OnInside, which the cue waits on.
                        var dists = (bool[])obj.option[2];

                        var targetSrc = _TargetDrawer.GetTarget(id);

                        yield return targetSrc.OnInside(dists);

                    }
                    break;
                case MAPMOTIONS.Action:
                    {
                        // The delegate runs synchronously inside the coroutine, so an exception it
                        // throws ends this cue. The frame yield afterwards lets one frame pass
                        // before the cue finishes.
                        obj.action();
                        yield return null;
                    }
                    break;
                case MAPMOTIONS.Audio:
                    var seaudio = (AudioClip)obj.option[0];
                    // The clip is only started and not awaited, so the cue finishes at once while
                    // the sound is still playing.
                    soundManager.PlaySystem(seaudio);

                    break;

                case MAPMOTIONS.StandbyAll:
                    {

                        // The StandbyAll, PosUpdateAll and PosUpdateStandbyAll cases read two ids;
                        // -1 means no exclusion and adds a null placeholder instead of a target.
                        // Example: options {3, -1} exclude the target GetTarget(3) returns, and
                        // every other entry of targets is updated.
                        var normalcameraid = (int)obj.option[0];
                        var nokikamera = (int)obj.option[1];

                        List<MapTargetHandler> ignoreSrc = new List<MapTargetHandler>();
                        ignoreSrc.Add((normalcameraid != -1) ? _TargetDrawer.GetTarget(normalcameraid) : null);
                        ignoreSrc.Add((nokikamera != -1) ? _TargetDrawer.GetTarget(nokikamera) : null);

                        for (int i = 0; i < _TargetDrawer.targets.Count; i++)
                        {
                            // Exclusion compares target objects with Contains, so a target that
                            // appears twice in the list is skipped at both positions.
                            if (!ignoreSrc.Contains(_TargetDrawer.targets[i]))
                                _TargetDrawer.targets[i].UnitUpdateStandby();
                        }
                    }
                    break;
                case MAPMOTIONS.Standby:
                    {
                        var id = (int)obj.option[0];
                        // Standby updates one target found with GetTarget, without the exclusion
                        // list used by StandbyAll.
                        _TargetDrawer.GetTarget(id).UnitUpdateStandby();
                    }
                    break;
                case MAPMOTIONS.StandbyLock:
                    {
                        var id = (int)obj.option[0];
                        // StandbyLock also resolves its single id through GetTarget and returns
                        // without yielding.
                        _TargetDrawer.GetTarget(id).UnitUpdateStandbyLockUpdate();
                    }
                    break;
                case MAPMOTIONS.PosUpdateAll:
                    {

                        var normalcameraid = (int)obj.option[0];
                        var nokikamera = (int)obj.option[1];

                        List<MapTargetHandler> ignoreSrc = new List<MapTargetHandler>();
                        ignoreSrc.Add((normalcameraid != -1) ? _TargetDrawer.GetTarget(normalcameraid) : null);
                        ignoreSrc.Add((nokikamera != -1) ? _TargetDrawer.GetTarget(nokikamera) : null);

                        // Same exclusion scheme as StandbyAll, but each remaining target gets
                        // OnPosUpdate instead of UnitUpdateStandby.
                        for (int i = 0; i < _TargetDrawer.targets.Count; i++)
                        {
                            if (!ignoreSrc.Contains(_TargetDrawer.targets[i]))
                                _TargetDrawer.targets[i].OnPosUpdate();
                        }
                    }
                    break;
                case MAPMOTIONS.PosUpdateStandbyAll:
                    {

                        var normalcameraid = (int)obj.option[0];
                        var nokikamera = (int)obj.option[1];

                        List<MapTargetHandler> ignoreSrc = new List<MapTargetHandler>();
                        ignoreSrc.Add((normalcameraid != -1) ? _TargetDrawer.GetTarget(normalcameraid) : null);
                        ignoreSrc.Add((nokikamera != -1) ? _TargetDrawer.GetTarget(nokikamera) : null);

                        for (int i = 0; i < _TargetDrawer.targets.Count; i++)
                        {
                            if (!ignoreSrc.Contains(_TargetDrawer.targets[i]))
                            {
                                // For each target, the position update runs before the standby
                                // update, and both finish before the loop moves on to the next
                                // target.
                                _TargetDrawer.targets[i].OnPosUpdate();
                                _TargetDrawer.targets[i].UnitUpdateStandby();
                            }
                        }
                    }
                    break;
                case MAPMOTIONS.enemymove:
                    break;
            }

        }
        
    }

}
