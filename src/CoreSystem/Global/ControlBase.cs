/*
 * Gives modal screens default open and close handling and an IsInput flag that CoreModalControl
 * checks before delivering keys and clicks to the top screen.
 */
using System.Collections;
using UnityEngine;
using CoreSystem;

/// <summary>
/// モーダル画面（CoreModalControl が積む画面）の基底。
/// 開く時 OnPreOpen → OnOpen、閉じる時 OnClose が呼ばれる。上の画面から戻る時も OnOpen が呼ばれ、
/// IsShow で初回か戻りかを見分ける。入力（キー・右クリック・決定）は一番上で入力を受け付けている画面にだけ届く。
/// </summary>
public class ControlBase : ComponentsBase
{
	/// <summary>画面前面の幕（開閉演出、無い画面もある）</summary>
	[SerializeField]
	protected FrontView _FrontView;

	/// <summary>表示中か</summary>
	public bool IsShow { get; set; }

	/// <summary>入力を受け付けているか</summary>
	public bool IsInput { get; private set; }

	/// <summary>モーダル遷移時（開く・戻る）</summary>
	public virtual IEnumerator OnOpen()
	{
		// An already shown screen is being returned to, so only input is unlocked. A first open
		// sets IsShow and goes through OnUnlockInputFirst.
		if (this.IsShow)
		{
			this.OnUnlockInput();
		}
		else
		{
			this.IsShow = true;
			this.OnUnlockInputFirst();
		}
		yield break;
	}

	/// <summary>モーダル遷移時（閉じる）</summary>
	public virtual IEnumerator OnClose()
	{
		// Clearing IsShow makes the next OnOpen count as a first open.
		this.IsShow = false;
		this.OnlockInput();
		yield break;
	}

	/// <summary>開く直前（robj：下にある画面）</summary>
	public virtual void OnPreOpen(GameObject robj)
	{
	}

	/// <summary>キー入力（一番上の画面に毎フレーム）</summary>
	public virtual void OnKeyUpdate()
	{
	}

	/// <summary>右クリック</summary>
	public virtual void OnRightClick()
	{
	}

	/// <summary>決定キー</summary>
	public virtual void OnClick()
	{
	}

	/// <summary>入力を止める</summary>
	public void OnlockInput()
	{
		this.IsInput = false;
	}

	/// <summary>入力を受け付ける</summary>
	public void OnUnlockInput()
	{
		this.IsInput = true;
	}

	/// <summary>開き終えて初めて入力を受け付ける</summary>
	public void OnUnlockInputFirst()
	{
		// This currently does exactly what OnUnlockInput does.
		this.OnUnlockInput();
	}
}
