/*
 * Shows a unit's name and one line of dialogue in a panel, optionally plays that line's voice, and
 * hides the panel when a wait ends. Init must run first, because it attaches the panel to a camera
 * and target and sets the view that the waits read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using CoreSystem;

namespace BattleSystem
{
	/// <summary>攻撃準備中に、攻撃時のセリフ表示を行うクラス</summary>
	public class AttackScript : PanelViewBase
	{
		/// <summary>攻撃準備状況セリフ表示</summary>
		public IEnumerator View(List<string> s)
		{
			this.OnView();
			// s is read as name, line and voice name, so it needs three entries here. Full-width
			// spaces and semicolons are removed from the line.
			this.script.text = s[1].Replace("　", "").Replace(";", "");
			this.unitName.text = s[0];
            // The voice is loaded and played only when the third entry is not empty.
            if (!s[2].IsEmpty())
            {
                CDebug.Logx(CDEnum.BTL, "攻撃セリフ音声：" + s[2], Array.Empty<object>());
                AudioClip voice = AssetLoad.Load<AudioClip>("voiceaudio/" + s[2]);
                CoreSystem.SoundManager.SoundManager5.Instance.PlayVoice(voice, s[2], false, 0);
            }
			// The panel stays up while the condition on view.isClickSkip holds.
			yield return new WaitForSecondsSkipFunc(-1f, (() => !this.view.isClickSkip));
			this.Hide();
			yield break;
		}

		/// <summary>エンカウント準備状況セリフ表示</summary>
		public IEnumerator EncountView(List<string> s)
		{
			this.OnView();
			// Uses only the name and the line, and also removes the corner bracket quotes.
			this.script.text = s[1].Replace("　", "").Replace(";", "").Replace("「", "").Replace("」", "");
			this.unitName.text = s[0];
			// The panel is held on a condition tied to the battle controller's isEncount.
			yield return new WaitForSecondsSkipFunc(-1f, (() => this.view.btlCtrl.isEncount));
			this.Hide();
			yield break;
		}

		/// <summary>攻撃セリフパネルを消去します</summary>
		public void Hide()
		{
			CDebug.Logx(CDEnum.BTL, "攻撃セリフパネル消去", Array.Empty<object>());
			this.isView = false;
			this.OnDelete();
		}

		/// <summary>攻撃セリフパネルの初期化処理</summary>
		public void Init(Camera cam, GameObject obj, Transform target, Vector2 offset, BattleView bv)
		{
			this.Init(this.unit, bv, null);
			this.SetCamera(cam, obj);
			this.OnConvert(target, offset);
			this.GetComponent<RectTransform>().localScale = Vector3.one;
			// In click mode xWait is -1; otherwise it is the view's xWait.
			this.xWait = (this.view.isClick ? (-1f) : (1f * this.view.xWait));
		}

		/// <summary>攻撃セリフパネルを削除します</summary>
		public void OnDelete()
		{
			this.OnClose();
		}

		/// <summary>攻撃セリフパネルを削除します</summary>
		public void OnClose()
		{
			base.OnClose();
		}

		/// <summary>攻撃準備セリフ用テキスト</summary>
		public TextMeshProUGUI script;

		/// <summary>攻撃準備セリフ用ユニット名テキスト</summary>
		public TextMeshProUGUI unitName;

		/// <summary>攻撃準備セリフウェイト</summary>
		private float xWait;

		/// <summary>表示フラグ</summary>
		private bool isView;
	}
}
