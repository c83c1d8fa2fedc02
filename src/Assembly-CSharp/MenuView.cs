/*
 * Menu view whose only behaviour is a black Front image used as a curtain. Awake shows it opaque
 * at the origin. OpenMotion fades it out over 0.5 s and then deactivates it. CloseMotion fades it
 * back in over 0.3 s. Callers run these coroutines and wait on them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
using DG.Tweening;

public class MenuView : ViewBase {

	[SerializeField] [SetComponent("Front")] private Image _Front;

	void Awake() {
		_Front.gameObject.SetActive(true);
		_Front.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
		_Front.color = new Color(0.0f, 0.0f, 0.0f, 1.0f);
	}

	void Start() {
	}

	void Update() {
	}

	public IEnumerator OpenMotion() {
		// 開始時は黒幕を表示させておく
		_Front.color = new Color(0.0f, 0.0f, 0.0f, 1.0f);
		_Front.gameObject.SetActive(true);
		_Front.DOFade(0.0f, 0.5f).SetEase(Ease.Linear);
		// Waits in realtime for the tween's duration before deactivating the curtain, so it is not
		// switched off mid-fade.
		yield return new WaitForSecondsRealtime(0.5f);
		_Front.gameObject.SetActive(false);
		yield break;
	}

	public IEnumerator CloseMotion() {
		// 終了時は黒幕を非表示にしておく
		_Front.color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
		_Front.gameObject.SetActive(true);
		_Front.DOFade(1.0f, 0.3f).SetEase(Ease.Linear);
		// The curtain is left active and opaque after closing; OpenMotion resets its colour before
		// fading.
		yield return new WaitForSecondsRealtime(0.3f);
		yield break;
	}

	//-------------------------------------------------------------------------
	// 汎用
	//-------------------------------------------------------------------------

	// UIのセットアップ
	public override void SetInitialize(object obj) {
	}

	public override void DrawUpdate() {
	}
}
