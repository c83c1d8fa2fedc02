/*
 * Shows one battle conversation line at a time: ViewScript resets the dialog through Init, picks
 * the name alignment and portrait from the speaker side, slides that portrait in, plays an
 * optional voice, then types the text out and waits until typing ends. OnClick lets the player
 * finish the typing early. HideScript deactivates the dialog and, when the shown line carried the
 * end flag, hands modal control back through CoreModalControl. OnOpen shows the panel and unlocks
 * input only on the first open. OnClose hides the panel and calls the view's WaitReleaser.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO.Compression;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CoreSystem;
using DataSet;
using Common;
using CoreSystem.DebugCode;

namespace BattleSystem {
	public class ScriptControl : ControlBase {
		[SerializeField]
		private BattleView view;
		[SerializeField]
		private BattleCalc calc;

		private DataSet.GameData gamedata => UserDataSet.Save.gameData;

		// リセット処理
		public override void ResetControlComponents() {
			SetControlComponents();
		}

		// コンポーネント取得処理
		public override void SetControlComponents(){
		}

		private void Awake(){
		}

		/// <summary>
		/// Clears both portraits by removing the sprite and setting alpha 0, so a portrait stays
		/// invisible unless ViewScript sets alpha 1 on the speaking side.
		/// </summary>
		public void Init()
		{
			CDebug.Logx(CDEnum.BTL,"戦闘会話開始");
			image[0].GetComponent<Image>().sprite = null;
			image[1].GetComponent<Image>().sprite = null;
			image[0].GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
			image[1].GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
			namePlate.text = "";
			lines.GetComponent<Text>().text = "";
			gameObject.SetActive(true);
			isClick = false;
		}

		/// <summary>
		/// Copied from the script line in ViewScript; HideScript reads it to decide whether to
		/// restore the modal state.
		/// </summary>
		bool	End;		//戦闘終了

		// スクリプト会話表示
		public IEnumerator ViewScript(ScriptCode SC) {
			End = SC.end;
			Init();
			// Side 0 puts the name on the right and uses portrait image[0]; side 1 puts it on the
			// left and uses image[1]; any other value centres the name and shows no portrait.
			switch (SC.side) {
				case 0:
					namePlate.alignment = TextAnchor.MiddleRight;
					break;
				case 1:
					namePlate.alignment = TextAnchor.MiddleLeft;
					break;
				default:
					namePlate.alignment = TextAnchor.MiddleCenter;
					break;
			}
			namePlate.text = SC.name;
			if (SC.side == 0 || SC.side == 1) {
				image[SC.side].GetComponent<Image>().sprite = AssetLoad.Load<Sprite>(SC.image ?? "");
				image[SC.side].GetComponent<Image>().SetNativeSize();
				image[SC.side].GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
				// With From() the portrait slides in from 560 units right (side 0) or left (side
				// 1) to its laid-out spot, and the time scales with view.xWait.
				image[SC.side].GetComponent<RectTransform>().DOAnchorPosX(SC.side == 0 ? 560 : -560, 0.75f* view.xWait).From().SetEase(Ease.OutCubic);
			}
			yield return new WaitForSecondsRealtime(0.25f * view.xWait);
			// Voice playback is skipped when the field is null, empty or the literal "none".
			if (SC.voice != "none" && !string.IsNullOrEmpty(SC.voice))
			{
				CoreSystem.SoundManager.SoundManager5.Instance.PlaySound("", SC.voice, 0f);
			}
			var linecount = SC.lines.Length;
			// Typing time grows with text length: 40 characters at xWait 1 give 40 × 0.075 = 3
			// seconds.
			var duration = linecount * 0.075f * view.xWait;
			lines.GetComponent<TypefaceAnimator>().duration = duration;
			// Semicolons in the script text become line breaks.
			lines.GetComponent<Text>().text = SC.lines.Replace(";","\n");
			lines.GetComponent<TypefaceAnimator>().Play();
			// Waits on the typing animator's isPlaying flag, so the line ends when typing finishes
			// or after OnClick stops it.
			yield return new WaitForSecondsSkipFunc(-1, () => lines.GetComponent<TypefaceAnimator>().isPlaying);
			isClick = false;
		}

		private bool isClick;
		private void WaitClick() {
			isClick = true;
			CDebug.Logx(CDEnum.BTL, "※ScriptControl:クリック待ち通過：");
		}
		private Coroutine clickWait;

		public GameObject panel;

		// スクリプト会話非表示
		public void HideScript() {
			CDebug.Logx(CDEnum.BTL, "戦闘会話終了");
			if (End)
			{
				CoreModalControl.Instance.RestorModal(gameObject,false);
			}
			gameObject.SetActive(false);
		}

		public void OnNext() {
			CDebug.Logx(CDEnum.BTL,"<color=red><b>ScriptDialog.OnNext()</b></color>");

			OnlockInput();
		}

		public override IEnumerator OnOpen() {
			CDebug.Logx(CDEnum.BTL,"<color=red><b>ScriptDialog.OnOpen(" + IsShow + ")</b></color>");

			// This guard stops a repeated open from reactivating the panel or unlocking input a
			// second time.
			if (!IsShow) {
				IsShow = true;
				panel.SetActive(true);

				OnUnlockInputFirst();
			}
			yield break;
		}

		public override IEnumerator OnClose() {
			CDebug.Logx(CDEnum.BTL,"<color=red><b>ScriptDialog.OnClose()</b></color>");

			IsShow = false;
			panel.SetActive(false);
			view.WaitReleaser();
			yield break;
		}

		public override void OnKeyUpdate() {
		}

		public override void OnRightClick() {
		}

		/// <summary>
		/// A click during typing jumps progress to 1 and stops the animation so the whole line
		/// appears. Once typing has finished, a click does nothing here.
		/// </summary>
		public override void OnClick() {
			if (lines.GetComponent<TypefaceAnimator>().isPlaying)
			{
				CDebug.Logx(CDEnum.BTL, "おんくりっく！");
				lines.GetComponent<TypefaceAnimator>().progress = 1;
				lines.GetComponent<TypefaceAnimator>().Stop();
			}
		}

		public List<GameObject> image;
		public Text namePlate;
		public GameObject lines;
	}
}
