// Stand-in for DOTween (Demigiant's tween engine, namespace DG.Tweening): tweens and sequences advanced by the
// engine's frame clock that reach their end values, with eases, delays, loops (Restart/Yoyo/Incremental),
// relative and From tweens, callbacks, Kill/Complete, WaitForCompletion, DOTween.To/Sequence/Kill/KillAll/
// CompleteAll. The DO* shortcuts the game calls are in DOTweenShortcuts.cs.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening.Core
{
    /// <summary>A tween of one value from the getter to an end value (Lerp by the eased time).</summary>
    public sealed class TweenerCore<T> : Tweener
    {
        internal DOGetter<T> getter;
        internal DOSetter<T> setter;
        internal T startValue, endValue, changeValue;
        internal Func<T, T, float, T> lerp;       // start, end, t → value
        internal Func<T, T, T> add;               // for relative and incremental
        internal Func<T, T, T> sub;
        internal bool fromSet;
        internal bool fromRelative;
        internal Action<TweenerCore<T>, float> custom; // shakes and jumps: value for eased time

        internal override bool Startup()
        {
            if (this.TargetGone) return false;
            if (this.fromSet) return true;
            this.startValue = this.getter();
            if (this.isRelative) this.endValue = this.add(this.startValue, this.endValue);
            this.changeValue = this.sub(this.endValue, this.startValue);
            return true;
        }

        internal void SetFrom(bool relative)
        {
            T current = this.getter();
            T from = relative ? this.add(current, this.endValue) : this.endValue;
            this.startValue = from;
            this.endValue = current;
            this.changeValue = this.sub(this.endValue, this.startValue);
            this.fromSet = true;
            this.startupDone = true;
            this.setter(from);
        }

        internal override void Apply(int loop, float pos, bool fireCallbacks)
        {
            float time = this.loopType == LoopType.Yoyo && loop % 2 == 1 ? this.duration - pos : pos;
            float e = EaseCurve.Evaluate(this.easeType, time, this.duration, this.easeOvershoot, this.easePeriod);
            if (this.duration <= 0f) e = this.loopType == LoopType.Yoyo && loop % 2 == 1 ? 0f : 1f;
            if (this.custom != null) { this.custom(this, e); return; }
            T s = this.startValue, end = this.endValue;
            if (this.loopType == LoopType.Incremental)
                for (int i = 0; i < loop; i++) { s = this.add(s, this.changeValue); end = this.add(end, this.changeValue); }
            this.setter(this.lerp(s, end, e));
        }
    }
}

namespace DG.Tweening
{
    public enum Ease
    {
        Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic,
        InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo, InCirc, OutCirc,
        InOutCirc, InElastic, OutElastic, InOutElastic, InBack, OutBack, InOutBack, InBounce, OutBounce, InOutBounce,
        Flash, InFlash, OutFlash, InOutFlash,
    }
    public enum LoopType { Restart, Yoyo, Incremental }
    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
    public delegate void TweenCallback();

    /// <summary>Penner's easing equations, as DOTween computes them (overshoot 1.70158, elastic period 0).</summary>
    static class EaseCurve
    {
        const float PiOver2 = Mathf.PI * 0.5f;
        const float TwoPi = Mathf.PI * 2f;

        internal static float Evaluate(Ease ease, float time, float duration, float overshoot, float period)
        {
            if (duration <= 0f) return 1f;
            float t = time / duration;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1f - Mathf.Cos(t * PiOver2);
                case Ease.OutSine: return Mathf.Sin(t * PiOver2);
                case Ease.InOutSine: return -0.5f * (Mathf.Cos(Mathf.PI * t) - 1f);
                case Ease.InQuad: return t * t;
                case Ease.OutQuad: return -t * (t - 2f);
                case Ease.InOutQuad: t *= 2f; return t < 1f ? 0.5f * t * t : -0.5f * ((t - 1f) * (t - 3f) - 1f);
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: t -= 1f; return t * t * t + 1f;
                case Ease.InOutCubic: t *= 2f; if (t < 1f) return 0.5f * t * t * t; t -= 2f; return 0.5f * (t * t * t + 2f);
                case Ease.InQuart: return t * t * t * t;
                case Ease.OutQuart: t -= 1f; return -(t * t * t * t - 1f);
                case Ease.InOutQuart: t *= 2f; if (t < 1f) return 0.5f * t * t * t * t; t -= 2f; return -0.5f * (t * t * t * t - 2f);
                case Ease.InQuint: return t * t * t * t * t;
                case Ease.OutQuint: t -= 1f; return t * t * t * t * t + 1f;
                case Ease.InOutQuint: t *= 2f; if (t < 1f) return 0.5f * t * t * t * t * t; t -= 2f; return 0.5f * (t * t * t * t * t + 2f);
                case Ease.InExpo: return t == 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
                case Ease.OutExpo: return t >= 1f ? 1f : -Mathf.Pow(2f, -10f * t) + 1f;
                case Ease.InOutExpo:
                    if (t == 0f) return 0f;
                    if (t >= 1f) return 1f;
                    t *= 2f;
                    return t < 1f ? 0.5f * Mathf.Pow(2f, 10f * (t - 1f)) : 0.5f * (-Mathf.Pow(2f, -10f * (t - 1f)) + 2f);
                case Ease.InCirc: return -(Mathf.Sqrt(1f - t * t) - 1f);
                case Ease.OutCirc: t -= 1f; return Mathf.Sqrt(1f - t * t);
                case Ease.InOutCirc: t *= 2f; if (t < 1f) return -0.5f * (Mathf.Sqrt(1f - t * t) - 1f); t -= 2f; return 0.5f * (Mathf.Sqrt(1f - t * t) + 1f);
                case Ease.InElastic: return Elastic(t, period, true);
                case Ease.OutElastic: return 1f - Elastic(1f - t, period, true);
                case Ease.InOutElastic: return t < 0.5f ? 0.5f * Elastic(t * 2f, period, true) : 1f - 0.5f * Elastic(2f - t * 2f, period, true);
                case Ease.InBack: return t * t * ((overshoot + 1f) * t - overshoot);
                case Ease.OutBack: t -= 1f; return t * t * ((overshoot + 1f) * t + overshoot) + 1f;
                case Ease.InOutBack:
                    {
                        float s = overshoot * 1.525f;
                        t *= 2f;
                        if (t < 1f) return 0.5f * (t * t * ((s + 1f) * t - s));
                        t -= 2f;
                        return 0.5f * (t * t * ((s + 1f) * t + s) + 2f);
                    }
                case Ease.InBounce: return 1f - Bounce(1f - t);
                case Ease.OutBounce: return Bounce(t);
                case Ease.InOutBounce: return t < 0.5f ? (1f - Bounce(1f - t * 2f)) * 0.5f : Bounce(t * 2f - 1f) * 0.5f + 0.5f;
                // The Flash eases return the linear time here. DOTween makes them flash back and
                // forth between the start and end values, using the overshoot and period settings.
                case Ease.Flash: case Ease.InFlash: case Ease.OutFlash: case Ease.InOutFlash: return t;
                default: return -t * (t - 2f); // Unset: DOTween's default OutQuad
            }
        }

        /// <summary>
        /// The amplitude is fixed at 1 here, and the last argument is ignored. DOTween instead uses
        /// the ease's overshoot value as the elastic amplitude, which changes the curve whenever it
        /// is above 1.
        /// </summary>
        static float Elastic(float t, float period, bool _)
        {
            if (t <= 0f) return 0f;
            if (t >= 1f) return 1f;
            float p = period == 0f ? 0.3f : period;
            float s = p / 4f;
            t -= 1f;
            return -(Mathf.Pow(2f, 10f * t) * Mathf.Sin((t - s) * TwoPi / p));
        }

        static float Bounce(float t)
        {
            if (t < 1f / 2.75f) return 7.5625f * t * t;
            if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
            if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
            t -= 2.625f / 2.75f;
            return 7.5625f * t * t + 0.984375f;
        }
    }

    public abstract class Tween
    {
        internal object target;
        internal TweenCallback onStart, onComplete;

        internal float duration;
        internal float delay;
        internal float elapsedDelay;
        internal bool delayComplete = true;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease easeType = DOTween.defaultEaseType;
        internal float easeOvershoot = 1.70158f;
        internal float easePeriod;
        internal bool isRelative;
        internal bool autoKill = true;
        internal bool active = true;
        internal bool isPlaying = true;
        internal bool startupDone;
        internal bool playedOnce;
        internal bool isComplete;
        internal float position;          // time within the current loop
        internal int completedLoops;
        internal Sequence sequenceParent;

        internal float FullDuration { get { return this.loops < 0 ? float.PositiveInfinity : this.duration * this.loops; } }
        internal float FullPosition { get { return this.completedLoops * this.duration + this.position; } }

        /// <summary>Sets the tween to the given point of its whole run (all loops), firing its callbacks.</summary>
        internal void Goto(float fullPosition, bool fireCallbacks = true)
        {
            if (!this.active) return;
            if (!this.startupDone)
            {
                this.startupDone = true;
                if (!this.Startup()) { DOTween.KillTween(this, false); return; }
            }
            if (!this.playedOnce)
            {
                this.playedOnce = true;
                if (fireCallbacks) Fire(this.onStart, this);
            }
            float full = this.FullDuration;
            if (fullPosition >= full) fullPosition = full;
            if (fullPosition < 0f) fullPosition = 0f;
            int loop = this.duration > 0f ? (int)(fullPosition / this.duration) : (this.loops < 0 ? 0 : this.loops);
            float pos = this.duration > 0f ? fullPosition - loop * this.duration : 0f;
            bool ended = this.loops >= 0 && fullPosition >= full;
            if (ended) { loop = Math.Max(0, this.loops - 1); pos = this.duration; }
            this.completedLoops = loop;
            this.position = pos;
            try { this.Apply(loop, pos, fireCallbacks); }
            catch (Exception e)
            {
                Debug.LogException(e);
                DOTween.KillTween(this, false);
                return;
            }
            if (ended && !this.isComplete)
            {
                this.isComplete = true;
                this.isPlaying = false;
                if (fireCallbacks || this.sequenceParent == null) Fire(this.onComplete, this);
                if (this.autoKill && this.sequenceParent == null) DOTween.KillTween(this, false);
            }
        }

        internal static void Fire(TweenCallback cb, Tween t)
        {
            if (cb == null) return;
            try { cb(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        /// <summary>Captures the start values; false when the target is gone.</summary>
        internal virtual bool Startup() { return true; }
        internal abstract void Apply(int loop, float pos, bool fireCallbacks);

        /// <summary>The target is a destroyed Unity object (DOTween's safe mode kills such tweens).</summary>
        internal bool TargetGone { get { return this.target is UnityEngine.Object o && o == null; } }

        /// <summary>Advances by dt seconds of the frame clock.</summary>
        internal void Advance(float dt)
        {
            if (!this.isPlaying || !this.active) return;
            if (this.TargetGone) { DOTween.KillTween(this, false); return; }
            if (!this.delayComplete)
            {
                this.elapsedDelay += dt;
                if (this.elapsedDelay < this.delay) return;
                dt = this.elapsedDelay - this.delay;
                this.delayComplete = true;
            }
            this.Goto(this.startupDone ? this.FullPosition + dt : dt);
        }
    }

    public abstract class Tweener : Tween { }

    public sealed class Sequence : Tween
    {
        sealed class Item
        {
            internal float at;
            internal float end;
            internal Tween tween;
            internal TweenCallback callback;
            internal bool fired;
        }

        readonly List<Item> items = new List<Item>();
        float lastInsert;
        float sequencePos;

        internal Sequence() { this.easeType = Ease.Linear; }

        internal void Insert(float atPosition, Tween t)
        {
            if (t == null || !t.active || t.sequenceParent != null) return;
            DOTween.tweens.Remove(t);
            atPosition += t.delay;
            this.lastInsert = atPosition;
            t.sequenceParent = this;
            if (t.loops < 0) t.loops = 1;
            t.autoKill = false;
            t.delay = t.elapsedDelay = 0f;
            t.delayComplete = true;
            t.isPlaying = false;
            var item = new Item { at = atPosition, end = atPosition + t.duration * t.loops, tween = t };
            this.items.Add(item);
            if (item.end > this.duration) this.duration = item.end;
        }
        internal void InsertCallback(float atPosition, TweenCallback callback)
        {
            this.items.Add(new Item { at = atPosition, end = atPosition, callback = callback });
            if (atPosition > this.duration) this.duration = atPosition;
        }
        internal float Length { get { return this.duration; } set { this.duration = value; } }
        internal float LastInsert { get { return this.lastInsert; } }
        internal IEnumerable<Tween> Children() { foreach (Item i in this.items) if (i.tween != null) yield return i.tween; }

        internal override void Apply(int loop, float pos, bool fireCallbacks)
        {
            float time = this.loopType == LoopType.Yoyo && loop % 2 == 1 ? this.duration - pos : pos;
            float e = EaseCurve.Evaluate(this.easeType, time, this.duration, this.easeOvershoot, this.easePeriod);
            float t = this.duration > 0f ? e * this.duration : 0f;
            if (this.duration <= 0f) t = 0f;
            bool newLoop = loop != this.lastLoop;
            this.lastLoop = loop;
            if (newLoop) foreach (Item i in this.items) i.fired = false;
            foreach (Item i in this.items)
            {
                if (i.callback != null)
                {
                    if (!i.fired && t >= i.at) { i.fired = true; if (fireCallbacks) Fire(i.callback, this); }
                    continue;
                }
                if (t < i.at && !i.tween.startupDone) continue;
                i.tween.Goto(Mathf.Clamp(t - i.at, 0f, i.end - i.at), fireCallbacks);
            }
            this.sequencePos = t;
        }
        int lastLoop;
    }

    /// <summary>Waits in a coroutine until the tween is killed or complete.</summary>
    sealed class TweenWait : YieldInstruction
    {
        readonly Tween tween;
        internal TweenWait(Tween t) { this.tween = t; }
        internal override bool KeepWaiting { get { return this.tween.active && !this.tween.isComplete; } }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        public static Ease defaultEaseType = Ease.OutQuad;
        static bool hooked;

        static void Hook()
        {
            if (hooked) return;
            hooked = true;
            PlayerLoop.lateUpdateHooks += Update;
        }

        static void Update()
        {
            foreach (Tween t in tweens.ToArray())
                if (t.active) t.Advance(Time.deltaTime);
        }

        internal static T Add<T>(T t) where T : Tween
        {
            Hook();
            tweens.Add(t);
            return t;
        }

        internal static void KillTween(Tween t, bool complete)
        {
            if (!t.active) return;
            if (complete) CompleteTween(t, true);
            if (!t.active) return;
            t.active = false;
            t.isPlaying = false;
            tweens.Remove(t);
            if (t is Sequence s) foreach (Tween c in s.Children()) { c.active = false; }
        }

        internal static void CompleteTween(Tween t, bool withCallbacks)
        {
            if (!t.active || t.loops < 0 || t.isComplete) return;
            t.delayComplete = true;
            t.Goto(t.FullDuration, withCallbacks || !(t is Sequence));
            if (!t.isComplete) { t.isComplete = true; Tween.Fire(t.onComplete, t); }
            if (t.active && t.autoKill && t.sequenceParent == null) KillTween(t, false);
        }

        static TweenerCore<T> Make<T>(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration,
            Func<T, T, float, T> lerp, Func<T, T, T> add, Func<T, T, T> sub)
        {
            var t = new TweenerCore<T> { getter = getter, setter = setter, endValue = endValue, duration = duration, lerp = lerp, add = add, sub = sub };
            return Add(t);
        }

        public static TweenerCore<float> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Make(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t, (a, b) => a + b, (a, b) => a - b);
        }
        public static TweenerCore<int> To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return Make(getter, setter, endValue, duration, (a, b, t) => (int)Math.Round(a + (b - a) * (double)t), (a, b) => a + b, (a, b) => a - b);
        }
        public static TweenerCore<Vector2> To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            return Make(getter, setter, endValue, duration, Vector2.LerpUnclamped, (a, b) => a + b, (a, b) => a - b);
        }
        public static TweenerCore<Vector3> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Make(getter, setter, endValue, duration, Vector3.LerpUnclamped, (a, b) => a + b, (a, b) => a - b);
        }
        public static TweenerCore<Vector4> To(DOGetter<Vector4> getter, DOSetter<Vector4> setter, Vector4 endValue, float duration)
        {
            return Make(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t, (a, b) => a + b, (a, b) => a - b);
        }
        public static TweenerCore<Color> To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            return Make(getter, setter, endValue, duration, Color.LerpUnclamped, (a, b) => a + b, (a, b) => a - b);
        }

        public static Sequence Sequence() { return Add(new Sequence()); }

        static bool Matches(Tween t, object targetOrId)
        {
            // Only the tween's target is compared, because these tweens carry no id. DOTween's
            // Kill and Complete also match an id that was set with SetId.
            return Equals(t.target, targetOrId);
        }

        /// <summary>Kills the tweens whose target is targetOrId; returns how many.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            int n = 0;
            foreach (Tween t in tweens.ToArray()) if (t.active && Matches(t, targetOrId)) { KillTween(t, complete); n++; }
            return n;
        }
        public static int KillAll(bool complete = false)
        {
            int n = 0;
            foreach (Tween t in tweens.ToArray()) if (t.active) { KillTween(t, complete); n++; }
            return n;
        }
        public static int Complete(object targetOrId, bool withCallbacks = false)
        {
            int n = 0;
            foreach (Tween t in tweens.ToArray()) if (t.active && Matches(t, targetOrId)) { CompleteTween(t, withCallbacks); n++; }
            return n;
        }
        public static int CompleteAll(bool withCallbacks = false)
        {
            int n = 0;
            foreach (Tween t in tweens.ToArray()) if (t.active) { CompleteTween(t, withCallbacks); n++; }
            return n;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { if (t != null) t.easeType = ease; return t; }
        public static T SetEase<T>(this T t, Ease ease, float overshoot) where T : Tween { if (t != null) { t.easeType = ease; t.easeOvershoot = overshoot; t.easePeriod = 0f; } return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (t == null || t.playedOnce) return t;
            t.delay = delay;
            t.elapsedDelay = 0f;
            t.delayComplete = delay <= 0f;
            return t;
        }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { if (t != null && !t.playedOnce) t.loops = loops == 0 ? 1 : loops; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { if (t != null && !t.playedOnce) { t.loops = loops == 0 ? 1 : loops; t.loopType = loopType; } return t; }
        public static T SetRelative<T>(this T t) where T : Tween { return t.SetRelative(true); }
        public static T SetRelative<T>(this T t, bool isRelative) where T : Tween { if (t != null && !t.startupDone) t.isRelative = isRelative; return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { if (t != null) t.target = target; return t; }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onStart = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onComplete = action; return t; }

        /// <summary>Sets the target to the given value now and tweens back to where it was.</summary>
        public static TweenerCore<T> From<T>(this TweenerCore<T> t) { return t.From(false); }
        public static TweenerCore<T> From<T>(this TweenerCore<T> t, bool isRelative)
        {
            if (t == null || !t.active || t.startupDone || t.custom != null) return t;
            t.SetFrom(isRelative || t.isRelative);
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t) { s.Insert(s.Length, t); return s; }
        public static Sequence Join(this Sequence s, Tween t) { s.Insert(s.LastInsert, t); return s; }
        public static Sequence Insert(this Sequence s, float atPosition, Tween t) { s.Insert(atPosition, t); return s; }
        public static Sequence AppendInterval(this Sequence s, float interval) { s.Length += interval; return s; }
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) { s.InsertCallback(s.Length, callback); return s; }
        public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback) { s.InsertCallback(atPosition, callback); return s; }
    }

    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween { if (t != null && t.active && !t.isComplete) t.isPlaying = true; return t; }
        public static void Kill(this Tween t, bool complete = false) { if (t != null) DOTween.KillTween(t, complete); }
        public static void Complete(this Tween t) { t.Complete(false); }
        public static void Complete(this Tween t, bool withCallbacks) { if (t != null) DOTween.CompleteTween(t, withCallbacks); }
        public static bool IsActive(this Tween t) { return t != null && t.active; }
        public static YieldInstruction WaitForCompletion(this Tween t) { return new TweenWait(t); }
    }
}
