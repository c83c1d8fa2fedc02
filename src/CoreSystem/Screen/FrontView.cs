/*
 * Fades a full-screen black image in and out using unscaled real time. Every public method goes
 * through Fade with a start value, an end value, a duration and a delay. The IEnumerator overloads
 * leave starting the coroutine to the caller, while the overloads that take owner start it on
 * owner. alpha keeps the last value set, so close fades begin from the curtain's current darkness.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem
{
	/// <summary>
	/// 画面前面の黒幕。開く時は幕を消し、閉じる時は幕を下ろす。
	/// alpha を秒単位で変化させる。終わるまで待てる IEnumerator を返す（owner を渡す形は owner のコルーチンとして始めて返す）。
	/// </summary>
	public class FrontView : MonoBehaviour
	{
		[SerializeField]
		[SetComponent("Front")]
		private Image _Front;

		/// <summary>既定の開閉時間（秒）：呼び出し側が時間を渡さない OpenMotion() 用</summary>
		private const float DefaultTime = 0.5f;

		/// <summary>現在の幕の濃さ（0:開 1:閉）</summary>
		public float alpha { get; private set; }

		/// <summary>開く（幕を消す）</summary>
		public IEnumerator OpenMotion()
		{
			// Opening always starts from fully black (1), whatever the current alpha; closing
			// starts from alpha.
			return this.Fade(1f, 0f, DefaultTime, 0f);
		}

		/// <summary>開く：owner のコルーチンとして始める（待つ時は戻り値を yield する）</summary>
		public Coroutine OpenMotion(float time, MonoBehaviour owner)
		{
			return owner.StartCoroutine(this.Fade(1f, 0f, time, 0f));
		}

		public Coroutine OpenMotion(float time, float delay, MonoBehaviour owner)
		{
			return owner.StartCoroutine(this.Fade(1f, 0f, time, delay));
		}

		/// <summary>開く（効果時間 time の後 fadetime かけて幕を消す）</summary>
		public IEnumerator OpenMotionWait(float time, float fadetime)
		{
			// Note the argument order: time is the delay and fadetime is the duration.
			return this.Fade(1f, 0f, fadetime, time);
		}

		/// <summary>閉じる（幕を下ろす）</summary>
		public IEnumerator CloseMotion(float time, float delay = 0f)
		{
			return this.Fade(this.alpha, 1f, time, delay);
		}

		/// <summary>閉じる：owner のコルーチンとして始める（待つ時は戻り値を yield する）</summary>
		public Coroutine CloseMotion(float time, MonoBehaviour owner)
		{
			return owner.StartCoroutine(this.Fade(this.alpha, 1f, time, 0f));
		}

		public Coroutine CloseMotion(float time, float delay, MonoBehaviour owner)
		{
			return owner.StartCoroutine(this.Fade(this.alpha, 1f, time, delay));
		}

		/// <summary>幕を重ねて閉じる（mode 0:半分まで 1:全部）</summary>
		public IEnumerator CloseMotionAdd(int mode, float time, float delay)
		{
			// Mode 0 fades to half darkness; any other mode fades to full black.
			return this.Fade(this.alpha, (mode == 0) ? 0.5f : 1f, time, delay);
		}

		private IEnumerator Fade(float from, float to, float time, float delay)
		{
			if (delay > 0f)
			{
				// WaitForSecondsRealtime keeps the delay running when Time.timeScale is 0,
				// matching the real-time fade below.
				yield return new WaitForSecondsRealtime(delay);
			}
			this.SetAlpha(from);
			float start = Time.realtimeSinceStartup;
			// A time of 0 or less skips the loop and jumps straight to the target. For example,
			// with time 0.5, at 0.25 s an opening fade sets Lerp(1, 0, 0.5) = 0.5.
			while (time > 0f && Time.realtimeSinceStartup - start < time)
			{
				this.SetAlpha(Mathf.Lerp(from, to, (Time.realtimeSinceStartup - start) / time));
				yield return null;
			}
			// The last frame inside the loop stops short of the target, so the exact end value is
			// set here.
			this.SetAlpha(to);
		}

		private void SetAlpha(float a)
		{
			this.alpha = a;
			if (this._Front != null)
			{
				this._Front.color = new Color(0f, 0f, 0f, a);
				// A fully open curtain is turned off rather than left as a transparent black
				// image.
				this._Front.gameObject.SetActive(a > 0f);
			}
		}
	}
}
