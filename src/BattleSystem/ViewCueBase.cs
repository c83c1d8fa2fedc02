/*
 * Base for views driven by queued tag lines. AddCue queues lines and ExecCue arms execution with a
 * callback. The derived class's Update must call UpdateCall, which feeds lines to OnExecCue while
 * no synchronized coroutine is running. StartCoroutineSynchronized raises the _running count that
 * holds back the next line, and the callback fires once the queue is empty and the count is back
 * to zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace BattleSystem
{
    /// <summary>
    /// タグ(キュー)で動くビューの基底。
    /// AddCue で積んだタグ行を ExecCue で先頭から順に OnExecCue へ渡す。次の行は、前の行で
    /// StartCoroutineSynchronized された演出が終わってから渡し、すべて終わったらコールバックを呼ぶ。
    /// </summary>
    public abstract class ViewCueBase : MonoBehaviour
    {
        private readonly Queue<string> _cues = new Queue<string>();

        private Action _callback;

        private bool _execute;

        /// <summary>実行中の同期コルーチン数</summary>
        private int _running;

        /// <summary>表示中かどうか</summary>
        public bool IsShow { get; set; }

        /// <summary>キューを流してよいか(ダイアログ表示中は止める)</summary>
        [HideInInspector]
        public bool isStandBy = true;

        /// <summary>オプション設定</summary>
        protected CoreSystem.OptionDataSet _optoinData => CoreSystem.OptionSaveSet.Save;

        /// <summary>ユーザーデータ</summary>
        protected UserDataSet _userData => UserDataSet.Save;

        public abstract void ResetControlComponents();

        public abstract void SetControlComponents();

        /// <summary>初期化(積まれたキューを捨てる)</summary>
        public virtual void SetInitialize(object obj)
        {
            ResetCue();
        }

        /// <summary>引数なしの初期化(BattleControl.Start の呼び方)</summary>
        public void SetInitialize()
        {
            SetInitialize(null);
        }

        /// <summary>毎フレームの描画更新</summary>
        public virtual void DrawUpdate()
        {
        }

        /// <summary>タグ一行を処理する(tag[0] が命令、以降がオプション)</summary>
        public abstract void OnExecCue(string[] tag);

        public void ResetCue()
        {
            _cues.Clear();
        }

        public void AddCue(string cue)
        {
            _cues.Enqueue(cue);
        }

        /// <summary>積まれたキューの実行を始める。全演出の終了で callback を呼ぶ</summary>
        public void ExecCue(Action callback)
        {
            // With nothing queued and nothing running, the next UpdateCall invokes callback at
            // once.
            _callback = callback;
            _execute = true;
        }

        /// <summary>キューを処理する。派生クラスの Update から毎フレーム呼ぶ</summary>
        protected void UpdateCall()
        {
            DrawUpdate();
            // DrawUpdate has already run at this point, so a view paused by isStandBy, or idle
            // without ExecCue, still redraws every frame.
            if (!_execute || !isStandBy)
            {
                return;
            }
            //前のキューの演出(同期コルーチン)が終わってから次のキューへ進む
            while (_cues.Count > 0 && _running == 0)
            {
                // A line whose handler starts no synchronized coroutine lets the next line run in
                // the same frame. A line that does start one ends the loop until _running drops
                // back to zero.
                string cue = _cues.Dequeue();
                if (!string.IsNullOrEmpty(cue))
                {
                    OnExecCue(cue.Split(' '));
                }
            }
            if (_running > 0 || _cues.Count > 0)
            {
                return;
            }
            // The callback is cleared before it is invoked. A callback that calls ExecCue again
            // therefore keeps its new callback and re-arms the queue.
            _execute = false;
            Action callback = _callback;
            _callback = null;
            callback?.Invoke();
        }

        /// <summary>キューの終了待ちに数えるコルーチンを開始する</summary>
        public Coroutine StartCoroutineSynchronized(IEnumerator routine)
        {
            _running++;
            return StartCoroutine(Synchronized(routine));
        }

        private IEnumerator Synchronized(IEnumerator routine)
        {
            yield return StartCoroutine(routine);
            _running--;
        }
    }
}
