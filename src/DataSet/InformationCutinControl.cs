/*
 * Shows two kinds of notices on one canvas that is built lazily. Notices queued with number 0 are
 * cutins. Update takes them one at a time from a shared static queue, shows the text for the
 * parsed number of real-time seconds, and plays an optional sound. Notices with any other number
 * wait in a second static queue. When SetDialogId is called for that number, they move into
 * _showing and the object opens as a modal. Next walks through the pages, and closing runs the
 * stored callback once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using CoreSystem;
using CoreSystem.Expander;
using CoreSystem.SoundManager;

namespace DataSet
{
	/// <summary>
	/// お知らせのカットインと、画面ごとの案内。
	/// 番号 0 のお知らせ（"文,秒,画像,音"）は積まれた順に画面端へ秒数だけ出す（QueueInfoNow は先頭に割り込む）。
	/// 番号が 0 以外のお知らせ（"背景,アイコン,名前,文"）はその番号の画面が SetDialogId を呼んだ時に
	/// モーダルとして順に出し、プレイヤーが Next を押して読み進める。読み終えると閉じて下の画面に戻す。
	/// </summary>
	public class InformationCutinControl : ControlBase
	{
		/// <summary>
		/// One queued notice: its number, its comma-split fields, and the type string given by the
		/// caller.
		/// </summary>
		private class Info
		{
			public int id;
			public string[] data;
			public string type;
		}

		/// <summary>
		/// These queues are static, so notices can be queued before the canvas object exists.
		/// Number 0 goes to _cutins and every other number goes to _dialogs.
		/// </summary>
		private static readonly List<Info> _cutins = new List<Info>();
		private static readonly List<Info> _dialogs = new List<Info>();
		private static InformationCutinControl _instance;

		public static InformationCutinControl Instance
		{
			get
			{
				if (_instance == null)
				{
					// AddComponent runs Awake at once, and Awake sets _instance. Because the panel
					// does not exist yet, Awake skips wiring, and Build then places the children
					// and wires them.
					InformationCutinControl ic = new GameObject("InformationCutinCanvas").AddComponent<InformationCutinControl>();
					ic.Build();
				}
				return _instance;
			}
		}

		[SerializeField]
		[SetComponent("Cutin")]
		private GameObject _cutin;

		[SerializeField]
		[SetComponent("Cutin/Text")]
		private TextMeshProUGUI _cutinText;

		[SerializeField]
		[SetComponent("Panel")]
		private GameObject _panel;

		[SerializeField]
		[SetComponent("Panel/Name")]
		private TextMeshProUGUI _name;

		[SerializeField]
		[SetComponent("Panel/Text")]
		private TextMeshProUGUI _text;

		[SerializeField]
		[SetComponent("Panel/Next")]
		private ButtonExpander _next;

		/// <summary>
		/// Notices taken from _dialogs for the current modal, in order. Index 0 is the page on
		/// screen.
		/// </summary>
		private readonly List<Info> _showing = new List<Info>();
		private Action _callback;
		/// <summary>
		/// The real-time moment after which Update may replace or hide the current cutin.
		/// </summary>
		private float _cutinEnd;
		/// <summary>
		/// Lets Wire add the Next listener only once, whether Awake or Build reaches it first.
		/// </summary>
		private bool _wired;

		/// <summary>お知らせを積む</summary>
		public static void QueueInfo(int id, string data, string type)
		{
			Add(id, data, type, false);
		}

		/// <summary>お知らせを先頭に割り込ませる</summary>
		public static void QueueInfoNow(int id, string data, string type)
		{
			Add(id, data, type, true);
		}

		private static void Add(int id, string data, string type, bool now)
		{
			// A null data string becomes one empty field, so data[0] always exists for Update and
			// ShowPage.
			var info = new Info { id = id, data = (data ?? "").Split(','), type = type };
			List<Info> list = (id == 0) ? _cutins : _dialogs;
			if (now)
			{
				list.Insert(0, info);
			}
			else
			{
				list.Add(info);
			}
			// Only cutins need the canvas at queue time, because its Update is what drains
			// _cutins. Dialogs wait until a screen calls SetDialogId.
			if (id == 0)
			{
				// カットインを流す本体を用意する
				InformationCutinControl ic = Instance;
			}
		}

		/// <summary>番号 id の読まれていない案内の数</summary>
		public int IsDialogingCount(int id)
		{
			// Counts matching notices without removing them, so the queue is left unchanged.
			return _dialogs.FindAll(a => a.id == id).Count;
		}

		/// <summary>番号 id の案内を出す（無ければすぐ callback）。読み終えると callback を呼ぶ。</summary>
		public void SetDialogId(int id, Action callback = null)
		{
			// Gathers the matching notices in queue order and takes them out of the shared queue.
			// A later call for the same number then finds none and runs its callback at once.
			List<Info> list = _dialogs.FindAll(a => a.id == id);
			if (list.Count == 0)
			{
				if (callback != null)
				{
					callback();
				}
				return;
			}
			_dialogs.RemoveAll(a => a.id == id);
			this._showing.AddRange(list);
			this._callback = callback;
			CoreModalControl.Instance.ActiveModal(this.gameObject);
		}

		private void Awake()
		{
			_instance = this;
			if (this._panel != null)
			{
				this.Wire();
			}
		}

		private void Build()
		{
			_instance = this;
			this._cutin = ScreenBuilder.Place<Transform>(this.transform, "Cutin").gameObject;
			this._cutinText = ScreenBuilder.Place<TextMeshProUGUI>(this.transform, "Cutin/Text");
			this._panel = ScreenBuilder.Place<Transform>(this.transform, "Panel").gameObject;
			this._name = ScreenBuilder.Place<TextMeshProUGUI>(this.transform, "Panel/Name");
			this._text = ScreenBuilder.Place<TextMeshProUGUI>(this.transform, "Panel/Text");
			this._next = ScreenBuilder.Place<ButtonExpander>(this.transform, "Panel/Next");
			this.Wire();
		}

		private void Wire()
		{
			if (this._wired)
			{
				return;
			}
			this._wired = true;
			this._next.onClick.AddListener(this.OnNext);
			this._panel.SetActive(false);
			this._cutin.SetActive(false);
		}

		private void Update()
		{
			// Keeps the current cutin on screen until its time passes. A time of zero lets the
			// next queued cutin replace it on the following frame.
			if (Time.realtimeSinceStartup < this._cutinEnd)
			{
				return;
			}
			if (_cutins.Count == 0)
			{
				// Hides the cutin only once its time has run out and nothing else is waiting.
				if (this._cutin.activeSelf)
				{
					this._cutin.SetActive(false);
				}
				return;
			}
			Info info = _cutins[0];
			_cutins.RemoveAt(0);
			// "文,秒,画像,音"
			string text = info.data[0];
			float time;
			// A missing or non-numeric seconds field counts as 0. float.TryParse reads the number
			// using the current culture.
			if (info.data.Length < 2 || !float.TryParse(info.data[1], out time))
			{
				time = 0f;
			}
			this._cutinText.text = text;
			this._cutin.SetActive(true);
			this._cutinEnd = Time.realtimeSinceStartup + time;
			Debug.Log("[Info] " + text);
			// The sound is the fourth field. "Hello,3" shows for three seconds with no sound.
			if (info.data.Length > 3 && info.data[3].Length > 0)
			{
				SoundManager5.Instance.PlaySound("", info.data[3], 0f);
			}
		}

		public override IEnumerator OnOpen()
		{
			// IsShow stops a repeated open from resetting the panel to the first page.
			if (!this.IsShow)
			{
				this.IsShow = true;
				this._panel.SetActive(true);
				this.ShowPage();
			}
			this.OnUnlockInputFirst();
			yield break;
		}

		public override IEnumerator OnClose()
		{
			this.IsShow = false;
			this.OnlockInput();
			this._panel.SetActive(false);
			// The callback is cleared before it runs, so a callback that opens another dialog
			// keeps the new callback it sets.
			Action cb = this._callback;
			this._callback = null;
			if (cb != null)
			{
				cb();
			}
			yield break;
		}

		/// <summary>Next ボタン：次の案内へ、最後なら閉じる</summary>
		public void OnNext(ButtonEventData e)
		{
			// Ignores presses while the panel is closed or when no page is left.
			if (!this.IsShow || this._showing.Count == 0)
			{
				return;
			}
			this._showing.RemoveAt(0);
			if (this._showing.Count > 0)
			{
				this.ShowPage();
				return;
			}
			// After the last page, the panel is closed through the modal control instead of being
			// hidden here.
			CoreModalControl.Instance.RestorModal(this.gameObject);
		}

		// "背景,アイコン,名前,文"
		private void ShowPage()
		{
			string[] d = this._showing[0].data;
			// With four or more fields, the name is field 2 and the text is field 3. With fewer
			// fields there is no name and the text is the last field, so "Hi" shows just "Hi".
			string name = (d.Length > 3) ? d[2] : "";
			string word = (d.Length > 3) ? d[3] : d[d.Length - 1];
			this._name.text = name;
			this._text.text = word;
			Debug.Log("[Info " + this._showing[0].id + "] " + (name.Length > 0 ? name + ": " : "") + word + " [Next]");
		}
	}
}
