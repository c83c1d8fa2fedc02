/*
 * Shows queued confirmation dialogs one at a time through CoreModalControl, using a single shared
 * instance. That instance is either placed in the scene and wired in Awake, or built at runtime
 * under a "DialogCanvas" object. QueueDialog adds an entry to the static queue, and when nothing
 * is open, ShowNext moves it into _current and asks the modal controller to activate the dialog.
 * OnOpen fills the panel from _current, and a button click stores the answer and hands the close
 * to the modal controller. OnClose then clears _current, runs the callback and opens the next
 * waiting entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using CoreSystem;
using CoreSystem.Expander;

/// <summary>
/// 確認ダイアログ。QueueDialog で積まれた順に一つずつモーダルとして開き、
/// プレイヤーがボタン（Check は OK、YesNo は Yes / No）を押すと閉じて callback に答え（OK・Yes は true）を渡す。
/// </summary>
public class DialogControl : ControlBase
{
	public enum Mode
	{
		Check,
		YesNo,
	}

	private class Entry
	{
		public string title;
		public string text;
		public Action<bool> callback;
		public Mode mode;
	}

	/// <summary>
	/// Static, so waiting entries do not depend on which instance exists; isDialog reads both this
	/// and _current.
	/// </summary>
	private static readonly Queue<Entry> _queue = new Queue<Entry>();
	/// <summary>
	/// Set by ShowNext's dequeue and cleared in OnClose; QueueDialog checks it to decide whether to
	/// open the new entry at once.
	/// </summary>
	private static Entry _current;
	private static DialogControl _instance;

	[SerializeField]
	[SetComponent("Panel")]
	private GameObject _panel;

	[SerializeField]
	[SetComponent("Panel/Title")]
	private TextMeshProUGUI _title;

	[SerializeField]
	[SetComponent("Panel/Text")]
	private TextMeshProUGUI _text;

	[SerializeField]
	[SetComponent("Panel/OK")]
	private ButtonExpander _ok;

	[SerializeField]
	[SetComponent("Panel/Yes")]
	private ButtonExpander _yes;

	[SerializeField]
	[SetComponent("Panel/No")]
	private ButtonExpander _no;

	/// <summary>
	/// Reset to false on every open, so a close that comes without a button press reports false to
	/// the callback.
	/// </summary>
	private bool _answer;

	/// <summary>ダイアログを出している・待っているか</summary>
	public static bool isDialog
	{
		// For example, one dialog open with two waiting gives true, and it stays true until the
		// last one has closed.
		get { return _current != null || _queue.Count > 0; }
	}

	/// <summary>ダイアログを積む（出ていなければすぐ出す）</summary>
	public static void QueueDialog(string title, string text, Action<bool> callback, Mode mode)
	{
		_queue.Enqueue(new Entry { title = title, text = text, callback = callback, mode = mode });
		// While a dialog is open the new entry only waits; OnClose picks it up later.
		if (_current == null)
		{
			ShowNext();
		}
	}

	private static void ShowNext()
	{
		// Reached from both QueueDialog and OnClose; with an empty queue, _current stays null and
		// isDialog turns false.
		if (_queue.Count == 0)
		{
			return;
		}
		_current = _queue.Dequeue();
		CoreModalControl.Instance.ActiveModal(GetInstance().gameObject);
	}

	// シーンに無ければ作る
	private static DialogControl GetInstance()
	{
		// AddComponent runs Awake at once, which sets _instance but skips Wire because _panel is
		// still null; Build then creates the children and wires them.
		if (_instance == null)
		{
			DialogControl dc = new GameObject("DialogCanvas").AddComponent<DialogControl>();
			dc.Build();
		}
		return _instance;
	}

	/// <summary>
	/// Guards Wire so the button listeners are added only once, even though both Awake and Build
	/// can reach it.
	/// </summary>
	private bool _wired;

	private void Awake()
	{
		_instance = this;
		// A dialog placed in the scene already has its serialized references, so it wires here; a
		// runtime one wires in Build instead.
		if (this._panel != null)
		{
			this.Wire();
		}
	}

	// ボタンを答えに結ぶ
	private void Wire()
	{
		if (this._wired)
		{
			return;
		}
		this._wired = true;
		this._ok.onClick.AddListener(this.OnYes);
		this._yes.onClick.AddListener(this.OnYes);
		this._no.onClick.AddListener(this.OnNo);
		// The panel starts hidden; OnOpen turns it on for each entry.
		this._panel.SetActive(false);
	}

	private void Build()
	{
		_instance = this;
		// Each Place call creates any missing objects along the path, and these paths are the same
		// as the SetComponent paths on the fields.
		this._panel = ScreenBuilder.Place<Transform>(this.transform, "Panel").gameObject;
		this._title = ScreenBuilder.Place<TextMeshProUGUI>(this.transform, "Panel/Title");
		this._text = ScreenBuilder.Place<TextMeshProUGUI>(this.transform, "Panel/Text");
		this._ok = ScreenBuilder.Place<ButtonExpander>(this.transform, "Panel/OK");
		this._yes = ScreenBuilder.Place<ButtonExpander>(this.transform, "Panel/Yes");
		this._no = ScreenBuilder.Place<ButtonExpander>(this.transform, "Panel/No");
		this.Wire();
	}

	public override IEnumerator OnOpen()
	{
		// IsShow keeps an already open dialog from being refilled; with no current entry nothing
		// is drawn, but input is still unlocked below.
		if (!this.IsShow && _current != null)
		{
			this.IsShow = true;
			this._answer = false;
			this._title.text = _current.title;
			this._text.text = _current.text;
			// Check shows only OK, and YesNo shows Yes and No; OK and Yes share the OnYes
			// listener.
			this._ok.gameObject.SetActive(_current.mode == Mode.Check);
			this._yes.gameObject.SetActive(_current.mode == Mode.YesNo);
			this._no.gameObject.SetActive(_current.mode == Mode.YesNo);
			this._panel.SetActive(true);
			Debug.Log("[Dialog] " + (string.IsNullOrEmpty(_current.title) ? "" : _current.title + " / ") + _current.text + (_current.mode == Mode.Check ? " [OK]" : " [Yes] [No]"));
		}
		this.OnUnlockInputFirst();
		yield break;
	}

	public override IEnumerator OnClose()
	{
		this.IsShow = false;
		// _current is cleared before the callback runs, so a callback that queues a new dialog
		// sees nothing open and its QueueDialog shows it right away.
		this.OnlockInput();
		this._panel.SetActive(false);
		Entry done = _current;
		_current = null;
		if (done != null && done.callback != null)
		{
			done.callback(this._answer);
		}
		// If the callback has already opened a new dialog, _current is set again and the queue is
		// not advanced a second time.
		if (_current == null)
		{
			ShowNext();
		}
		yield break;
	}

	/// <summary>OK・Yes ボタン</summary>
	public void OnYes(ButtonEventData e)
	{
		this.Answer(true);
	}

	/// <summary>No ボタン</summary>
	public void OnNo(ButtonEventData e)
	{
		this.Answer(false);
	}

	private void Answer(bool b)
	{
		// A click that arrives when nothing is open, or after the dialog has closed, is dropped.
		if (_current == null || !this.IsShow)
		{
			return;
		}
		this._answer = b;
		Debug.Log("[Dialog] " + (b ? "Yes" : "No"));
		// The answer is not delivered here; the callback receives _answer in OnClose.
		CoreModalControl.Instance.RestorModal(this.gameObject);
	}
}
