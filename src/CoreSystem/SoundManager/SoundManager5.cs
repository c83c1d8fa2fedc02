/*
 * Records what the game asks to play instead of producing audio. Every request goes through Play
 * or the private PlayBgm, and each one that is accepted writes a Debug.Log line. The object keeps
 * the current BGM name, a list of ambient loops and a list of looping sounds, so the Stop methods
 * can report and clear them. One shared instance is created the first time Instance is read.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CoreSystem.SoundManager
{
	/// <summary>
	/// ゲームのサウンド窓口（効果音・システム音・BGM・ボイス・環境音）。
	/// この環境には音の出口が無いので、鳴らす物を記録してログに出す。
	/// </summary>
	public class SoundManager5
	{
		private static SoundManager5 _instance;

		public static SoundManager5 Instance
		{
			get
			{
				// The instance is created lazily on first access; the protected constructor keeps
				// outside code from making a second copy, though subclasses still can.
				if (_instance == null)
				{
					_instance = new SoundManager5();
				}
				return _instance;
			}
		}

		protected SoundManager5()
		{
		}

		/// <summary>鳴っているBGM（無ければ null）</summary>
		public string bgm { get; private set; }

		/// <summary>鳴っている環境音</summary>
		public readonly List<string> atoms = new List<string>();

		/// <summary>鳴らし続けている効果音・ボイス（StopAllwoBgm で止める）</summary>
		public readonly List<string> sounds = new List<string>();

		/// <summary>効果音</summary>
		public void PlaySound(string key, AudioClip clip, float delay = 0f, bool loop = false)
		{
			this.Play("sound", key, Name(clip), delay, loop ? "loop" : null);
		}

		/// <summary>効果音（リソースのパス）</summary>
		public void PlaySound(string key, string path, float delay = 0f, bool loop = false)
		{
			this.Play("sound", key, path, delay, loop ? "loop" : null);
		}

		/// <summary>システム音</summary>
		public void PlaySystem(AudioClip clip)
		{
			this.Play("system", "", Name(clip), 0f, null);
		}

		public void PlaySystem(string key, AudioClip clip, float delay = 0f)
		{
			this.Play("system", key, Name(clip), delay, null);
		}

		/// <summary>システム音（リソースのパス、音量）</summary>
		public void PlaySystem(string key, string path, float volume)
		{
			this.Play("system", key, path, 0f, "volume " + volume);
		}

		/// <summary>ボイス</summary>
		public void PlayVoice(AudioClip clip, string key, bool loop = false, float delay = 0f)
		{
			this.Play("voice", key, Name(clip), delay, loop ? "loop" : null);
		}

		/// <summary>BGM（restart：同じ曲でも最初から）</summary>
		public void PlayBgm(AudioClip clip, bool restart = false)
		{
			this.PlayBgm(clip, null, 0f, restart);
		}

		/// <summary>BGM（key：曲名、fade：切り替えの秒数）</summary>
		public void PlayBgm(AudioClip clip, string key, float fade)
		{
			this.PlayBgm(clip, key, fade, false);
		}

		private void PlayBgm(AudioClip clip, string key, float fade, bool restart)
		{
			// A non-empty key wins over the clip name, so PlayBgm(clip, "battle", 1f) logs and
			// stores "battle" even when clip is null.
			string name = string.IsNullOrEmpty(key) ? Name(clip) : key;
			// Returning early when the name equals the current bgm keeps a repeated request from
			// logging again; restart=true skips that check and logs the same track anew.
			if (name == null || (name == this.bgm && !restart))
			{
				return;
			}
			this.bgm = name;
			Debug.Log("[Sound] bgm " + name + (fade > 0f ? " (fade " + fade + "s)" : ""));
		}

		public void StopBgm(float fade = 0f)
		{
			if (this.bgm == null)
			{
				return;
			}
			Debug.Log("[Sound] stop bgm " + this.bgm + (fade > 0f ? " (fade " + fade + "s)" : ""));
			this.bgm = null;
		}

		/// <summary>環境音（鳴らし続ける）</summary>
		public void PlayAtoms(string path)
		{
			// Contains makes each ambient path play once; a second PlayAtoms with the same path
			// neither logs nor adds a duplicate until StopAtoms clears the list.
			if (this.atoms.Contains(path))
			{
				return;
			}
			this.atoms.Add(path);
			this.Play("atoms", "", path, 0f, "loop");
		}

		public void StopAtoms()
		{
			if (this.atoms.Count == 0)
			{
				return;
			}
			Debug.Log("[Sound] stop atoms " + string.Join(", ", this.atoms));
			this.atoms.Clear();
		}

		/// <summary>BGM以外を全て止める</summary>
		public void StopAllwoBgm()
		{
			this.StopAtoms();
			if (this.sounds.Count > 0)
			{
				Debug.Log("[Sound] stop " + string.Join(", ", this.sounds));
				this.sounds.Clear();
			}
		}

		private void Play(string kind, string key, string name, float delay, string option)
		{
			// A null clip yields a null name from Name, so such requests end here without logging
			// or being recorded.
			if (string.IsNullOrEmpty(name))
			{
				return;
			}
			// Only looping non-ambient sounds are kept in sounds; ambient loops are already
			// tracked in atoms by PlayAtoms, so StopAllwoBgm does not report them twice.
			if (kind != "atoms" && option == "loop")
			{
				this.sounds.Add(name);
			}
			Debug.Log("[Sound] " + kind + " " + name + (string.IsNullOrEmpty(key) ? "" : " [" + key + "]") + (delay > 0f ? " (delay " + delay + "s)" : "") + (option != null ? " (" + option + ")" : ""));
		}

		private static string Name(AudioClip clip)
		{
			return (clip != null) ? clip.name : null;
		}
	}
}
