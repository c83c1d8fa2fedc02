/*
 * Minimal modal control. On Start it registers its object with CoreModalControl. OnOpen unlocks
 * input, using the first-open variant and setting IsShow on the first call. OnClose clears IsShow
 * and locks input.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using CoreSystem;

public class TempControl : ControlBase {
	void Start() {
		CoreModalControl.Instance.ActiveModal(gameObject);
	}

	void Update() {
	}

	public override IEnumerator OnOpen() {
		// IsShow separates a reopen, which uses the plain unlock, from the first open.
		if(IsShow) {
			OnUnlockInput();
		}
		else {
			IsShow = true;
			OnUnlockInputFirst();
		}
		yield break;
	}

	public override IEnumerator OnClose() {
		IsShow = false;
		OnlockInput();
		yield break;
	}

	//-------------------------------------------------------------------------

	// キー入力
	public override void OnKeyUpdate() {
	}

	// 右クリック
	public override void OnRightClick() {
	}

	// 決定キー
	public override void OnClick() {
	}
}
