/*
 * Keeps one stack of open screens on a lazily created object that survives scene loads.
 * ActiveModal locks the screen below, then pushes and activates the new one and runs its open
 * coroutine. RestorModal removes one entry and runs its OnClose; if that entry was the top, by
 * default it reopens the new top. Prune, called first by the reads and by ActiveModal,
 * RestorModal, CloseAll and SetLock, drops entries whose object was destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using CoreSystem;

/// <summary>
/// 開いている画面（モーダル）の積み重ね。
/// ActiveModal で画面を上に積み（下の画面の入力を止め、OnPreOpen → OnOpen）、
/// RestorModal で閉じて（OnClose）下の画面に戻す（OnOpen：IsShow のままなので入力を戻す）。
/// キー・右クリック・決定は一番上の画面にだけ届く。
/// </summary>
public class CoreModalControl : MonoBehaviour
{
	private static CoreModalControl _instance;

	public static CoreModalControl Instance
	{
		get
		{
			if (_instance == null)
			{
				// Created on first access and kept across scene loads, so the stack outlives
				// scenes.
				GameObject go = new GameObject("CoreModalControl");
				_instance = go.AddComponent<CoreModalControl>();
				DontDestroyOnLoad(go);
			}
			return _instance;
		}
	}

	/// <summary>
	/// ルートの流れ（ノード遷移）への引き継ぎ口。ルートマネージャが設定する。
	/// ModalGoNode / RestorModalGoNode はノード名をここへ渡す。
	/// </summary>
	public static Action<string> OnGoNode;

	/// <summary>積んだ画面</summary>
	private class Modal
	{
		public GameObject obj;
		public ControlBase control;
		/// <summary>
		/// Set for screens without ControlBase, or by SetLock; it blocks input from reaching the
		/// top.
		/// </summary>
		public bool locked;
	}

	private readonly List<Modal> _stack = new List<Modal>();

	/// <summary>積んでいる画面の数</summary>
	public int Count
	{
		get
		{
			this.Prune();
			return this._stack.Count;
		}
	}

	/// <summary>一番上の画面</summary>
	public GameObject avtiveGameObject
	{
		get
		{
			this.Prune();
			return (this._stack.Count > 0) ? this._stack[this._stack.Count - 1].obj : null;
		}
	}

	/// <summary>名前（シーン内のパス）の画面を開く</summary>
	public void ActiveModal(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
		{
			Debug.LogWarning("CoreModalControl.ActiveModal: " + name + " が見つかりません");
			return;
		}
		this.ActiveModal(go);
	}

	/// <summary>画面を一番上に積んで開く（既に一番上なら何もしない）</summary>
	public void ActiveModal(GameObject obj)
	{
		this.Prune();
		GameObject below = this.avtiveGameObject;
		if (below == obj)
		{
			return;
		}
		// A screen already deeper in the stack is moved to the top rather than stacked twice.
		this._stack.RemoveAll(m => m.obj == obj);
		if (below != null)
		{
			ControlBase bc = below.GetComponent<ControlBase>();
			if (bc != null)
			{
				bc.OnlockInput();
			}
		}
		var modal = new Modal { obj = obj, control = obj.GetComponent<ControlBase>() };
		// ControlBase の無い画面（待機用キャンバスなど）は SetLock(false) まで入力を受けない
		modal.locked = (modal.control == null);
		this._stack.Add(modal);
		if (!obj.activeSelf)
		{
			obj.SetActive(true);
		}
		// The open runs as a coroutine, so OnOpen may finish in a later frame after this call
		// returns.
		this.StartCoroutine(this.Open(modal, below));
	}

	private IEnumerator Open(Modal modal, GameObject below)
	{
		if (modal.control == null)
		{
			yield break;
		}
		modal.control.OnPreOpen(below);
		if (modal.control is IModalStartDelay)
		{
			// 同じフレームの他の Start を待つ
			yield return null;
		}
		yield return this.StartCoroutine(modal.control.OnOpen());
	}

	/// <summary>
	/// 画面を閉じる（obj が無ければ一番上）。
	/// 閉じたのが一番上なら、isOpen の時は下の画面に戻す（OnOpen）。false の時は下の画面は入力を止めたまま。
	/// </summary>
	public void RestorModal(GameObject obj = null, bool isOpen = true)
	{
		this.Prune();
		if (this._stack.Count == 0)
		{
			return;
		}
		int index = (obj == null) ? this._stack.Count - 1 : this._stack.FindIndex(m => m.obj == obj);
		// An obj that is not in the stack is ignored.
		if (index < 0)
		{
			return;
		}
		Modal modal = this._stack[index];
		bool top = (index == this._stack.Count - 1);
		this._stack.RemoveAt(index);
		// Only closing the top with isOpen reopens the screen below; closing a lower entry leaves
		// the top untouched.
		Modal next = (top && isOpen && this._stack.Count > 0) ? this._stack[this._stack.Count - 1] : null;
		this.StartCoroutine(this.Close(modal, next));
	}

	private IEnumerator Close(Modal modal, Modal next)
	{
		if (modal.control != null)
		{
			yield return this.StartCoroutine(modal.control.OnClose());
		}
		// 閉じる間に別の画面が積まれたら、下の画面には戻さない
		if (next != null && next.control != null && next.obj != null && this._stack.Count > 0 && this._stack[this._stack.Count - 1] == next)
		{
			yield return this.StartCoroutine(next.control.OnOpen());
		}
	}

	/// <summary>全ての画面を閉じてからシーンを変える</summary>
	public void RestorModalGoScene(string name)
	{
		this.StartCoroutine(this.CloseAll(() => this.ModalLoadScene(name)));
	}

	/// <summary>シーンを変える（積んだ画面は捨てる）</summary>
	public void ModalLoadScene(string name)
	{
		// The stack is cleared without calling OnClose on its screens.
		this._stack.Clear();
		SceneManager.LoadScene(name);
	}

	/// <summary>全ての画面を閉じてからルートの流れのノードへ</summary>
	public void RestorModalGoNode(string name)
	{
		this.StartCoroutine(this.CloseAll(() => this.ModalGoNode(name)));
	}

	/// <summary>ルートの流れのノードへ（積んだ画面は捨てる）</summary>
	public void ModalGoNode(string name)
	{
		this._stack.Clear();
		if (OnGoNode == null)
		{
			Debug.LogWarning("CoreModalControl.ModalGoNode: ルートの流れが未設定 (" + name + ")");
			return;
		}
		OnGoNode(name);
	}

	private IEnumerator CloseAll(Action then)
	{
		this.Prune();
		// Screens are closed one at a time from the top, each waiting for its OnClose. Those
		// without ControlBase, or not shown, are just removed.
		while (this._stack.Count > 0)
		{
			Modal modal = this._stack[this._stack.Count - 1];
			this._stack.RemoveAt(this._stack.Count - 1);
			if (modal.control != null && modal.control.IsShow)
			{
				yield return this.StartCoroutine(modal.control.OnClose());
			}
		}
		// Runs after the last close finishes, so the scene or node change happens with an empty
		// stack.
		then();
	}

	/// <summary>一番上の画面の入力を止める（true）・受け付ける（false）</summary>
	public void SetLock(bool b)
	{
		this.Prune();
		if (this._stack.Count > 0)
		{
			this._stack[this._stack.Count - 1].locked = b;
		}
	}

	/// <summary>一番上の画面が入力を受け付けているか</summary>
	public bool IsInputTop
	{
		get
		{
			this.Prune();
			if (this._stack.Count == 0)
			{
				return false;
			}
			Modal top = this._stack[this._stack.Count - 1];
			// Input needs both conditions: the entry is not locked, and its ControlBase, when
			// present, accepts input.
			return !top.locked && (top.control == null || top.control.IsInput);
		}
	}

	/// <summary>パスのオブジェクトをクリックする</summary>
	public static void ExecuteEventClick(string path)
	{
		GameObject go = GameObject.Find(path);
		if (go == null)
		{
			Debug.LogWarning("CoreModalControl.ExecuteEventClick: " + path + " が見つかりません");
			return;
		}
		// Sends a synthetic left click straight to the object's click handler, without raycasting.
		var ev = new PointerEventData(EventSystem.current);
		ev.button = PointerEventData.InputButton.Left;
		ExecuteEvents.Execute(go, ev, ExecuteEvents.pointerClickHandler);
	}

	private void Update()
	{
		if (!this.IsInputTop)
		{
			return;
		}
		// Safe to index because IsInputTop returned false on an empty stack.
		ControlBase top = this._stack[this._stack.Count - 1].control;
		if (top == null)
		{
			return;
		}
		top.OnKeyUpdate();
		// A right click in the same frame wins over a left click or Return.
		if (Input.GetMouseButtonDown(1))
		{
			top.OnRightClick();
		}
		else if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Return))
		{
			top.OnClick();
		}
	}

	// 破棄された画面（シーンが変わった等）を取り除く
	private void Prune()
	{
		this._stack.RemoveAll(m => m.obj == null);
	}
}
