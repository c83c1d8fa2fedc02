// Stand-in for Unity's coroutine machinery: Coroutine, YieldInstruction, WaitForSeconds, WaitForSecondsRealtime,
// WaitForEndOfFrame, WaitUntil, CustomYieldInstruction, AsyncOperation.
// A coroutine is a stack of IEnumerators: yielding an IEnumerator runs it nested, yielding a Coroutine waits for it.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
        /// <summary>True while the coroutine that yielded this must keep waiting (checked once per frame).</summary>
        internal virtual bool KeepWaiting { get { return false; } }
        internal virtual void Begin() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        readonly float seconds;
        float until;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
        internal override void Begin() { this.until = Time.time + this.seconds; }
        internal override bool KeepWaiting { get { return Time.time < this.until; } }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return this.keepWaiting; }
        public virtual void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float until = -1f;
        readonly float waitTime;
        public WaitForSecondsRealtime(float time) { this.waitTime = time; }
        public override bool keepWaiting
        {
            get
            {
                if (this.until < 0f) this.until = Time.realtimeSinceStartup + this.waitTime;
                if (Time.realtimeSinceStartup < this.until) return true;
                this.until = -1f;
                return false;
            }
        }
        public override void Reset() { this.until = -1f; }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return !this.predicate(); } }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal Action onActivate;
        /// <summary>
        /// done is the only loading state kept: progress reads 0.9 from the start until TryFinish
        /// or FinishNow sets it, then 1, never the lower values that Unity reports while loading.
        /// </summary>
        bool done;
        /// <summary>0 → 0.9 while loading; 0.9 until allowSceneActivation; 1 when done (as Unity reports it).</summary>
        public float progress { get { return this.done ? 1f : 0.9f; } }
        public bool allowSceneActivation { get; set; } = true;
        internal override bool KeepWaiting { get { return !this.done; } }

        /// <summary>Called by the frame loop: finishes the operation once activation is allowed.</summary>
        internal bool TryFinish()
        {
            if (this.done) return true;
            if (!this.allowSceneActivation) return false;
            this.onActivate?.Invoke();
            this.done = true;
            return true;
        }
        internal void FinishNow() { this.done = true; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        internal string methodName;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waitingOn;
        internal bool finished;
        internal bool endOfFrame;
        internal int startFrame = -1;
        internal bool WaitsEndOfFrame { get { return this.waitingOn is WaitForEndOfFrame; } }

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.root = routine;
            this.stack.Push(routine);
            PlayerLoop.coroutines.Add(this);
        }

        internal override bool KeepWaiting { get { return !this.finished; } }

        internal void Stop()
        {
            if (this.finished) return;
            this.finished = true;
            this.owner.coroutines.Remove(this);
            PlayerLoop.coroutines.Remove(this);
        }

        /// <summary>True when the coroutine waits for something that has not happened yet.</summary>
        internal bool Waiting()
        {
            switch (this.waitingOn)
            {
                case null: return false;
                case WaitForEndOfFrame _: return !this.endOfFrame;
                case YieldInstruction y: return y.KeepWaiting;
                default: return false;
            }
        }

        /// <summary>Runs the coroutine up to its next yield.</summary>
        internal void Step()
        {
            this.waitingOn = null;
            this.endOfFrame = false;
            this.startFrame = Time.frameCount;
            while (!this.finished && this.stack.Count > 0)
            {
                IEnumerator top = this.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e is System.Reflection.TargetInvocationException t && t.InnerException != null ? t.InnerException : e, this.owner);
                    this.Stop();
                    return;
                }
                if (!more) { this.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested)
                {
                    this.stack.Push(nested);
                    continue;
                }
                if (top is CustomYieldInstruction) return; // keeps waiting: asked again next frame
                if (y is YieldInstruction yi) { yi.Begin(); this.waitingOn = yi; }
                return;
            }
            this.Stop();
        }
    }
}
