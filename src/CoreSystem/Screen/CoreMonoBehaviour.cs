/*
 * Base component that gives subclasses a set of sound clips assigned in the scene and short access
 * to SoundManager5.Instance. PlaySound plays a clip through PlaySystem and then runs an optional
 * callback.
 */
using System;
using UnityEngine;
using CoreSystem.SoundManager;

namespace CoreSystem
{
	/// <summary>
	/// コアライブラリの全コンポーネントの基底。サウンド窓口と共通効果音を持つ。
	/// </summary>
	public class CoreMonoBehaviour : MonoBehaviour
	{
		/// <summary>共通効果音（シーンで割り当てる）</summary>
		[SerializeField]
		protected SoundResources soundResources = new SoundResources();

		/// <summary>サウンド窓口</summary>
		protected SoundManager5 soundManager
		{
			// Reads the instance on every access; no reference is cached here.
			get { return SoundManager5.Instance; }
		}

		/// <summary>効果音を鳴らす（clip が無ければ何もしない）</summary>
		public void PlaySound(AudioClip clip, string key = null, Action onPlay = null)
		{
			// A null clip returns before the callback, so onPlay runs only when a clip was played.
			if (clip == null)
			{
				return;
			}
			// A null key is passed on as an empty string.
			SoundManager5.Instance.PlaySystem(key ?? "", clip, 0f);
			if (onPlay != null)
			{
				onPlay();
			}
		}
	}

	/// <summary>
	/// 画面共通の効果音セット
	/// </summary>
	[Serializable]
	public class SoundResources
	{
		/// <summary>
		/// Slots assigned in the inspector; any of them can stay null, and PlaySound then does
		/// nothing.
		/// </summary>
		public AudioClip Click;
		public AudioClip Close;
		public AudioClip Check;
		public AudioClip Sets;
		public AudioClip Tick;
	}
}
