/*
 * Plays the title screen's camera and UI transitions with DOTween and exposes them as coroutines.
 * Each motion starts its tweens and then waits a fixed time with WaitForSecondsRealtime, so the
 * wait ignores Time.timeScale and ends at about the same time as the longest tween. ShowMotion
 * brings the title in, and the start motions move the camera away and close the front view.
 * StartSettingMotion and StartSettingBackMotion move the camera forward and back for the settings
 * screen, and SetInitialize fills the version text.
 */
using CoreSystem;
using CoreSystem.SoundManager;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace TitleScene
{
	public class TitleView : ViewBase
	{
		private void Awake()
		{
		}

		private void Start()
		{
		}

		private void Update()
		{
		}

		public IEnumerator CloseMotion()
		{
			SoundManager5.Instance.StopBgm(0.5f);
			// Unlike the other motions, this waits on the front view's own close coroutine.
			yield return _FrontView.CloseMotion(0.5f, this);
			yield break;
		}

		public IEnumerator StartMotion()
		{
			SoundManager5.Instance.StopBgm(1f);
			if (this._startSound != null)
			{
				SoundManager5.Instance.PlaySystem(this._startSound);
			}
			// The camera moves 1000 units forward over 2 s while the front view closes in
			// parallel. The front view call is not yielded, so the 2 s wait below sets the length
			// of the whole motion.
			this._MainCamera.transform.DOLocalMove(new Vector3(0f, 0f, 1000f), 2f, false).SetEase(Ease.InQuint);
			this._FrontView.CloseMotion(1f, 1f, this);
			yield return new WaitForSecondsRealtime(2f);
			yield break;
		}

		public IEnumerator DirectStartMotion()
		{
			if (this._opneSound != null)
			{
				SoundManager5.Instance.PlaySystem(this._opneSound);
			}
			// Moves down by 1200 and forward by 500 while the title UI fades out, and the 2 s wait
			// matches the camera tween.
			this._MainCamera.transform.DOLocalMove(new Vector3(0f, -1200f, 500f), 2f, false).SetEase(Ease.InQuint);
			if (this._Logo != null)
			{
				this._Logo.DOFade(0f, 0.5f).SetEase(Ease.Linear);
			}
			if (this._Panel != null)
			{
				this._Panel.GetComponent<CanvasGroup>().DOFade(0f, 0.5f).SetEase(Ease.Linear);
			}
			if (this._UiPanel != null)
			{
				this._UiPanel.DOAnchorPosY(0f, 0.5f, false).SetEase(Ease.InQuart);
			}
			this._FrontView.CloseMotion(1f, 1f, this);
			yield return new WaitForSecondsRealtime(2f);
			yield break;
		}

		public IEnumerator StartSettingMotion()
		{
			// After this, logo and panel are transparent and the UI panel sits at y 0.
			// StartSettingBackMotion undoes exactly these changes.
			this._MainCamera.transform.DOLocalMove(new Vector3(0f, 0f, 100f), 1f, false).SetEase(Ease.InOutCubic);
			if (this._Logo != null)
			{
				this._Logo.DOFade(0f, 0.5f).SetEase(Ease.Linear);
			}
			if (this._Panel != null)
			{
				this._Panel.GetComponent<CanvasGroup>().DOFade(0f, 0.5f).SetEase(Ease.Linear);
			}
			if (this._UiPanel != null)
			{
				this._UiPanel.DOAnchorPosY(0f, 0.5f, false).SetEase(Ease.InQuart);
			}
			yield return new WaitForSecondsRealtime(1f);
			yield break;
		}

		public Coroutine OnStartSettingBackMotion(object[] arg)
		{
			// The argument array is ignored. Returning the Coroutine lets a caller yield on the
			// motion.
			return base.StartCoroutine(this.StartSettingBackMotion());
		}

		public IEnumerator StartSettingBackMotion()
		{
			// Fade-ins are delayed 0.5 s so they start while the camera is halfway back, and the
			// full motion lasts 1 s (0.5 s delay plus 0.5 s fade). These fields are not
			// null-checked, so they must be bound.
			this._MainCamera.transform.DOLocalMove(new Vector3(0f, 0f, 0f), 1f, false).SetEase(Ease.InOutCubic);
			this._Logo.DOFade(1f, 0.5f).SetDelay(0.5f).SetEase(Ease.Linear);
			this._Panel.GetComponent<CanvasGroup>().DOFade(1f, 0.5f).SetDelay(0.5f).SetEase(Ease.Linear);
			this._UiPanel.DOAnchorPosY(60f, 0.5f, false).SetDelay(0.5f).SetEase(Ease.OutQuart);
			yield return new WaitForSecondsRealtime(1f);
			yield break;
		}

		public Coroutine OnOpenMotion(object[] arg)
		{
			return base.StartCoroutine(this.ShowMotion());
		}

		public IEnumerator ShowMotion()
		{
			this.IsShow = true;
			if (this._opneSound != null)
			{
				SoundManager5.Instance.PlaySystem(this._opneSound);
			}
			this._FrontView.OpenMotion(1.5f, this);
			this._MainCamera.transform.DOLocalMove(new Vector3(0f, -1200f, 0f), 3f, false).SetEase(Ease.OutQuint);
			// Alpha and UI position are reset before tweening, so the intro starts hidden whatever
			// state the previous motion left behind.
			this._Title_Panel.alpha = 0f;
			this._Title_Panel.DOFade(1f, 2f).SetDelay(1f).SetEase(Ease.Linear);
			this._Panel.GetComponent<CanvasGroup>().alpha = 0f;
			this._Panel.GetComponent<CanvasGroup>().DOFade(1f, 1f).SetDelay(2f).SetEase(Ease.Linear);
			this._UiPanel.anchoredPosition = new Vector2(0f, 0f);
			this._UiPanel.DOAnchorPos(new Vector2(0f, 60f), 1f, false).SetDelay(2f).SetEase(Ease.OutCubic);
			// The longest tweens end at 3 s: the camera runs 3 s, the title fades for 2 s after a
			// 1 s delay, and the panel fades for 1 s after a 2 s delay. The 3.5 s wait covers them
			// all, and the DOComplete calls then snap everything to its final value.
			yield return new WaitForSecondsRealtime(3.5f);
			this._MainCamera.transform.DOComplete(false);
			this._Logo.DOComplete(false);
			this._Title_Panel.DOComplete(false);
			this._Panel.DOComplete(false);
			this._Panel.GetComponent<CanvasGroup>().DOComplete(false);
			this._UiPanel.DOComplete(false);
			yield break;
		}

		public IEnumerator ShowHandoverMotion()
		{
			this.IsShow = true;
			this._FrontView.OpenMotion(1.5f, 0f, this);
			// The camera is placed at z -100 first so the 2 s move to z 100 starts from a known
			// point.
			this._MainCamera.transform.localPosition = new Vector3(0f, 0f, -100f);
			this._MainCamera.transform.DOLocalMove(new Vector3(0f, 0f, 100f), 2f, false).SetEase(Ease.OutQuint);
			yield return new WaitForSecondsRealtime(2f);
			yield break;
		}

		private void StopMotion()
		{
			// KillAll stops every running DOTween tween in the game, not only this view's. The UI
			// panel is then snapped to y 60, its resting position once shown.
			DOTween.KillAll(false);
			if (this._UiPanel != null)
			{
				this._UiPanel.anchoredPosition = new Vector2(0f, 60f);
			}
		}

		public override void SetInitialize(object obj)
		{
			this._GameText.text = "Game Version " + GameDatas.Instance.gameVersion + " " + GameDatas.Instance.AppendVersion;
			Resolution currentResolution = Screen.currentResolution;
			// The format has eight placeholders, filled in order from the eight values in the
			// array.
			this._SystemText.text = string.Format("System Version {0} {1} {2} {3}/{4}MB {5}x{6}@{7}Hz", new object[]
			{
				GameDatas.Instance.systemVersion,
				SystemInfo.operatingSystem,
				SystemInfo.graphicsDeviceType,
				SystemInfo.graphicsDeviceName,
				SystemInfo.graphicsMemorySize,
				currentResolution.width,
				currentResolution.height,
				currentResolution.refreshRate
			});
			base.soundManager.StopAllwoBgm();
		}

		public override void DrawUpdate()
		{
		}

		[SerializeField]
		[SetComponent("TitleCanvas/Title_Panel/Logo", null)]
		private Image _Logo;

		[SerializeField]
		[SetComponent("TitleCanvas/Title_Panel", null)]
		private CanvasGroup _Title_Panel;

		[SerializeField]
		[SetComponent("TitleCanvas/Title_Panel/Panel", null)]
		private RectTransform _Panel;

		[SerializeField]
		[SetComponent("UiCanvas/UiPanel", null)]
		private RectTransform _UiPanel;

		[SerializeField]
		[SetComponent("UiCanvas/UiPanel/GameText", null)]
		private TextMeshProUGUI _GameText;

		[SerializeField]
		[SetComponent("UiCanvas/UiPanel/SystemText", null)]
		private TextMeshProUGUI _SystemText;

		[SerializeField]
		[SetComponent("./MainCamera", null)]
		private GameObject _MainCamera;

		[SerializeField]
		private AudioClip _opneSound;

		[SerializeField]
		private AudioClip _startSound;
	}
}
