/*
 * Reveals the TextMeshPro text on the same object from the start by raising maxVisibleCharacters.
 * Play resets the clock, Update advances progress each frame while isPlaying, and Draw turns
 * progress into a character count. Assigning progress or disabling the object jumps straight to
 * that value and stops playback.
 */
using UnityEngine;
using TMPro;

namespace BattleSystem
{
	/// <summary>
	/// 文字を頭から順に出す演出。Play で delay 秒後から duration 秒かけて progress を 0→1 にし、
	/// 同じオブジェクトの文字を progress の割合だけ見せる。progress を直接入れると（1 で全部）そこで止まる。
	/// </summary>
	public class TypefaceAnimator : MonoBehaviour
	{
		/// <summary>かける秒数</summary>
		public float duration = 1f;

		/// <summary>始めるまでの秒数</summary>
		public float delay = 0f;

		private float _progress = 1f;
		private float _time;

		/// <summary>動いているか</summary>
		public bool isPlaying { get; private set; }

		/// <summary>進み具合（0..1）</summary>
		public float progress
		{
			get { return this._progress; }
			set
			{
				this._progress = Mathf.Clamp01(value);
				this.isPlaying = false;
				this.Draw();
			}
		}

		/// <summary>頭から出し始める（隠れている時は進めようがないので、すぐ全部を見せて終わる）</summary>
		public void Play()
		{
			this._time = 0f;
			this._progress = this.isActiveAndEnabled ? 0f : 1f;
			this.isPlaying = this.isActiveAndEnabled;
			this.Draw();
		}

		public void Stop()
		{
			this.isPlaying = false;
		}

		/// <summary>隠されたら全部を見せて止まる（隠れている間は進まないので、終わりを待つ側が止まらないように）</summary>
		private void OnDisable()
		{
			this.progress = 1f;
		}

		private void Update()
		{
			if (!this.isPlaying)
			{
				return;
			}
			this._time += Time.deltaTime;
			float t = this._time - this.delay;
			// With delay 0.5 and duration 2, at 1.5 s elapsed t is 1 and progress is 0.5. A
			// duration of zero or less jumps from 0 to 1 as soon as the delay has passed.
			this._progress = (this.duration > 0f) ? Mathf.Clamp01(t / this.duration) : ((t >= 0f) ? 1f : 0f);
			if (this._progress >= 1f)
			{
				this.isPlaying = false;
			}
			this.Draw();
		}

		private void Draw()
		{
			TMP_Text text = this.GetComponent<TMP_Text>();
			if (text != null && text.text != null)
			{
				// A 10-character text at progress 0.33 shows RoundToInt(3.3) = 3 characters.
				text.maxVisibleCharacters = Mathf.RoundToInt(text.text.Length * this._progress);
			}
		}
	}
}
