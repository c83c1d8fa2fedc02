// Stand-in for DOTween's shortcut extensions (ShortcutExtensions, DOTweenModuleUI, DOTweenModuleSprite, the
// TextMesh Pro module): the DO* methods the game calls on Transform, RectTransform, Image, Text, TMP text,
// SpriteRenderer, CanvasGroup, Camera and Material (DOFloat), each a tween of that property targeting the object.
using System;
using DG.Tweening.Core;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    static class Shortcut
    {
        internal static TweenerCore<T> On<T>(TweenerCore<T> t, object target) { t.target = target; return t; }
        internal static Color Alpha(Color c, float a) { c.a = a; return c; }

        /// <summary>Shake: random offsets of the given strength (fading out if asked) that end at the start value.</summary>
        internal static TweenerCore<Vector3> Shake(TweenerCore<Vector3> t, Vector3 strength, int vibrato, float randomness, bool fadeOut)
        {
            var rnd = new System.Random(t.GetHashCode());
            t.custom = (tw, e) =>
            {
                if (e >= 1f) { tw.setter(tw.startValue); return; }
                int step = (int)(e * Math.Max(1, vibrato));
                var r = new System.Random(rnd.Next() ^ step);
                float k = fadeOut ? 1f - e : 1f;
                float ang = (float)(r.NextDouble() * 2.0 - 1.0) * Mathf.Max(randomness, 1f) * Mathf.Deg2Rad;
                var dir = new Vector3(Mathf.Cos(ang + step * Mathf.PI), Mathf.Sin(ang + step * Mathf.PI), (float)(r.NextDouble() * 2.0 - 1.0));
                tw.setter(tw.startValue + Vector3.Scale(dir, strength) * k);
            };
            t.easeType = Ease.Linear;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        // ---- Transform ----
        public static TweenerCore<Vector3> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            // The snapping flag is ignored in this stub and in every shortcut below that takes it,
            // unlike DOTween, which rounds the tweened values to whole numbers when it is true.
            return Shortcut.On(DOTween.To(() => target.position, x => target.position = x, endValue, duration), target);
        }
        public static TweenerCore<Vector3> DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Shortcut.On(DOTween.To(() => target.position, x => target.position = x, new Vector3(endValue, 0f, 0f), duration).Axis(0, target.position), target);
        }
        public static TweenerCore<Vector3> DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Shortcut.On(DOTween.To(() => target.position, x => target.position = x, new Vector3(0f, endValue, 0f), duration).Axis(1, target.position), target);
        }
        public static TweenerCore<Vector3> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Shortcut.On(DOTween.To(() => target.localPosition, x => target.localPosition = x, endValue, duration), target);
        }
        public static TweenerCore<Vector3> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Shortcut.On(DOTween.To(() => target.localPosition, x => target.localPosition = x, new Vector3(0f, endValue, 0f), duration).Axis(1, target.localPosition), target);
        }
        public static TweenerCore<Vector3> DOLocalMoveZ(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Shortcut.On(DOTween.To(() => target.localPosition, x => target.localPosition = x, new Vector3(0f, 0f, endValue), duration).Axis(2, target.localPosition), target);
        }
        public static TweenerCore<Vector3> DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Shortcut.On(DOTween.To(() => target.localScale, x => target.localScale = x, endValue, duration), target);
        }
        public static TweenerCore<Vector3> DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }
        public static TweenerCore<Vector3> DOScaleX(this Transform target, float endValue, float duration)
        {
            return Shortcut.On(DOTween.To(() => target.localScale, x => target.localScale = x, new Vector3(endValue, 0f, 0f), duration).Axis(0, target.localScale), target);
        }
        public static TweenerCore<Vector3> DOScaleY(this Transform target, float endValue, float duration)
        {
            return Shortcut.On(DOTween.To(() => target.localScale, x => target.localScale = x, new Vector3(0f, endValue, 0f), duration).Axis(1, target.localScale), target);
        }
        /// <summary>Fast: the shortest rotation to the end angles; FastBeyond360: the angles themselves are tweened.</summary>
        public static TweenerCore<Vector3> DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            TweenerCore<Vector3> t = DOTween.To(() => target.localEulerAngles, x => target.localEulerAngles = x, endValue, duration);
            if (mode == RotateMode.Fast)
                t.lerp = (a, b, k) => Quaternion.SlerpUnclamped(Quaternion.Euler(a), Quaternion.Euler(b), k).eulerAngles;
            return Shortcut.On(t, target);
        }
        public static TweenerCore<Vector3> DOShakePosition(this Transform target, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f, bool snapping = false, bool fadeOut = true)
        {
            return target.DOShakePosition(duration, new Vector3(strength, strength, strength), vibrato, randomness, snapping, fadeOut);
        }
        public static TweenerCore<Vector3> DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90f, bool snapping = false, bool fadeOut = true)
        {
            TweenerCore<Vector3> t = DOTween.To(() => target.localPosition, x => target.localPosition = x, Vector3.zero, duration);
            return Shortcut.On(Shortcut.Shake(t, strength, vibrato, randomness, fadeOut), target);
        }
        /// <summary>Moves to endValue while hopping numJumps times up to jumpPower above the straight path.</summary>
        public static TweenerCore<Vector3> DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            // This stub returns one tween, unlike DOTween, whose DOJump builds and returns a
            // Sequence of a move and up-and-down hops.
            TweenerCore<Vector3> t = DOTween.To(() => target.position, x => target.position = x, endValue, duration);
            int jumps = Math.Max(1, numJumps);
            t.custom = (tw, e) =>
            {
                Vector3 p = Vector3.LerpUnclamped(tw.startValue, tw.endValue, e);
                p.y += jumpPower * Mathf.Abs(Mathf.Sin(e * Mathf.PI * jumps));
                tw.setter(p);
            };
            return Shortcut.On(t, target);
        }

        // ---- Camera, Material ----
        public static TweenerCore<float> DOFieldOfView(this Camera target, float endValue, float duration)
        {
            return Shortcut.On(DOTween.To(() => target.fieldOfView, x => target.fieldOfView = x, endValue, duration), target);
        }
        public static TweenerCore<float> DOFloat(this Material target, float endValue, string property, float duration)
        {
            return Shortcut.On(DOTween.To(() => target.GetFloat(property), x => target.SetFloat(property, x), endValue, duration), target);
        }

        // ---- any target: kill / complete the tweens on it ----
        public static int DOKill(this Component target, bool complete = false) { return DOTween.Kill(target, complete); }
        public static int DOKill(this Material target, bool complete = false) { return DOTween.Kill(target, complete); }
        public static int DOComplete(this Component target, bool withCallbacks = false) { return DOTween.Complete(target, withCallbacks); }
        public static int DOComplete(this Material target, bool withCallbacks = false) { return DOTween.Complete(target, withCallbacks); }

        /// <summary>Only one axis moves: the others keep the values they have when the tween runs.</summary>
        internal static TweenerCore<Vector3> Axis(this TweenerCore<Vector3> t, int axis, Vector3 current)
        {
            Vector3 end = current;
            end[axis] = t.endValue[axis];
            t.endValue = end;
            DOSetter<Vector3> set = t.setter;
            DOGetter<Vector3> get = t.getter;
            t.setter = v => { Vector3 now = get(); now[axis] = v[axis]; set(now); };
            Func<Vector3, Vector3, Vector3> add = t.add;
            t.add = (a, b) => { Vector3 r = a; r[axis] = a[axis] + b[axis]; return r; };
            return t;
        }

        /// <summary>Only the alpha moves (the colour channels keep their current values).</summary>
        internal static TweenerCore<Color> AlphaOnly(this TweenerCore<Color> t)
        {
            DOSetter<Color> set = t.setter;
            DOGetter<Color> get = t.getter;
            t.setter = c => set(Shortcut.Alpha(get(), c.a));
            t.add = (a, b) => Shortcut.Alpha(a, a.a + b.a);
            return t;
        }
    }

    public static class DOTweenModuleUI
    {
        public static TweenerCore<Color> DOFade(this Graphic target, float endValue, float duration)
        {
            return Shortcut.On(DOTween.To(() => target.color, x => target.color = x, Shortcut.Alpha(target.color, endValue), duration).AlphaOnly(), target);
        }
        public static TweenerCore<Color> DOFade(this Image target, float endValue, float duration) { return DOFade((Graphic)target, endValue, duration); }
        public static TweenerCore<Color> DOFade(this Text target, float endValue, float duration) { return DOFade((Graphic)target, endValue, duration); }
        public static TweenerCore<Color> DOColor(this Graphic target, Color endValue, float duration)
        {
            return Shortcut.On(DOTween.To(() => target.color, x => target.color = x, endValue, duration), target);
        }
        public static TweenerCore<Color> DOColor(this Image target, Color endValue, float duration) { return DOColor((Graphic)target, endValue, duration); }
        public static TweenerCore<float> DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return Shortcut.On(DOTween.To(() => target.alpha, x => target.alpha = x, endValue, duration), target);
        }
        public static TweenerCore<float> DOFillAmount(this Image target, float endValue, float duration)
        {
            return Shortcut.On(DOTween.To(() => target.fillAmount, x => target.fillAmount = x, Mathf.Clamp01(endValue), duration), target);
        }
        public static TweenerCore<Vector2> DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return Shortcut.On(DOTween.To(() => target.anchoredPosition, x => target.anchoredPosition = x, endValue, duration), target);
        }
        public static TweenerCore<Vector2> DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return Shortcut.On(DOTween.To(() => target.anchoredPosition, x => target.anchoredPosition = x, new Vector2(endValue, 0f), duration).Axis2(0, target.anchoredPosition), target);
        }
        public static TweenerCore<Vector2> DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return Shortcut.On(DOTween.To(() => target.anchoredPosition, x => target.anchoredPosition = x, new Vector2(0f, endValue), duration).Axis2(1, target.anchoredPosition), target);
        }
        public static TweenerCore<Vector3> DOAnchorPos3D(this RectTransform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Shortcut.On(DOTween.To(() => target.anchoredPosition3D, x => target.anchoredPosition3D = x, endValue, duration), target);
        }

        internal static TweenerCore<Vector2> Axis2(this TweenerCore<Vector2> t, int axis, Vector2 current)
        {
            Vector2 end = current;
            end[axis] = t.endValue[axis];
            t.endValue = end;
            DOSetter<Vector2> set = t.setter;
            DOGetter<Vector2> get = t.getter;
            t.setter = v => { Vector2 now = get(); now[axis] = v[axis]; set(now); };
            t.add = (a, b) => { Vector2 r = a; r[axis] = a[axis] + b[axis]; return r; };
            return t;
        }
    }

    public static class DOTweenModuleSprite
    {
        public static TweenerCore<Color> DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            return Shortcut.On(DOTween.To(() => target.color, x => target.color = x, Shortcut.Alpha(target.color, endValue), duration).AlphaOnly(), target);
        }
        public static TweenerCore<Color> DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            return Shortcut.On(DOTween.To(() => target.color, x => target.color = x, endValue, duration), target);
        }
    }

    public static class ShortcutExtensionsTMPText
    {
        public static TweenerCore<Color> DOFade(this TMP_Text target, float endValue, float duration)
        {
            return Shortcut.On(DOTween.To(() => target.color, x => target.color = x, Shortcut.Alpha(target.color, endValue), duration).AlphaOnly(), target);
        }
        public static TweenerCore<Color> DOColor(this TMP_Text target, Color endValue, float duration)
        {
            return Shortcut.On(DOTween.To(() => target.color, x => target.color = x, endValue, duration), target);
        }
    }
}
