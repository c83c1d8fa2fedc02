/*
 * Plays an assist cut-in of up to three sliding portraits, each with a line of text, over a
 * background band and an animated title. SetPlay resets the state, then CutinUnit stores the code,
 * lays out the slots in InitUnit and starts the PlayUnit coroutine. PlayUnit runs staggered
 * DOTween sequences and waits until the isMove counter falls back to zero. It then collapses the
 * background and starts Close, which waits for allComplete before restoring resting values and
 * clearing isPlay. While isPlay holds, ClickSkip lets a mouse release complete all tweens and
 * start Close early.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using BattleSystem;
using DG.Tweening;
using TMPro;
using CoreSystem.SoundManager;
using CoreSystem;

namespace BattleSystem
{
	public class AssistCutinControl2: MonoBehaviour
	{
		/// <summary>
		/// Call this before CutinUnit, because InitUnit and PlayUnit append to and index these
		/// freshly created lists.
		/// </summary>
		public void SetPlay()
		{
			this.isPlay = true;
			this.allComplete = false;
			this.endTitle = false;
			this.yoffset = new List<int>();
			this.unit = new List<AssistCutinControl2.CutinUnitData>();
			this.script = new List<AssistCutinControl2.CutinScriptData>();
		}

		public void CutinUnit(AssistCutinCode cc)
		{
			this.code = cc;
			this.InitUnit();
			base.StartCoroutine(this.PlayUnit());
		}

		/// <summary>
		/// Each of the first code.image.Count slots is filled from the same index of code.image,
		/// code.text and the per-id y offsets, so those lists must be at least that long and hold
		/// no more than three entries.
		/// </summary>
		private void InitUnit()
		{
			CDebug.Logx(CDEnum.BTL, "アシストカットイン["+this.code.side.ToString()+"]の準備：", Array.Empty<object>());
			for (int i = 0; i < this.code.id.Count; i++)
			{
				CDebug.Logx(CDEnum.BTL, "code.id[" + i.ToString() + "]=" + this.code.id[i].ToString(), Array.Empty<object>());
				this.yoffset.Add(CutinOffset.GetOffset(this.code.id[i])[1]);
			}
			// All three slots are hidden first, so slots not used by this cut-in stay invisible.
			for (int j = 0; j < 3; j++)
			{
				this.images[j].GetComponent<Image>().enabled = false;
				this.texts[j].GetComponent<TextMeshProUGUI>().enabled = false;
			}
			for (int k = 0; k < this.code.image.Count; k++)
			{
				// Each filled slot adds one to isMove, and the completion of that slot's text
				// tween in PlayUnit takes one away.
				this.isMove++;
				this.unit.Add(new AssistCutinControl2.CutinUnitData(k, this.code.side, this.yoffset[k]));
				this.images[k].transform.localScale = new Vector3((float)this.unit[k].flip, 1f, 1f);
				this.images[k].GetComponent<RectTransform>().anchoredPosition = this.unit[k].start;
				this.images[k].GetComponent<Image>().sprite = AssetLoad.Load<Sprite>(this.code.image[k] ?? "");
				this.images[k].GetComponent<Image>().SetNativeSize();
				this.images[k].GetComponent<Image>().enabled = true;
				// Sets the pivot to the sprite's own pivot as a fraction of its rect: a pivot of
				// (200, 50) in a 400x100 rect gives (0.5, 0.5).
				this.images[k].GetComponent<RectTransform>().pivot = new Vector2(this.images[k].GetComponent<Image>().sprite.pivot.x / this.images[k].GetComponent<Image>().sprite.rect.width, this.images[k].GetComponent<Image>().sprite.pivot.y / this.images[k].GetComponent<Image>().sprite.rect.height);
				this.script.Add(new AssistCutinControl2.CutinScriptData(k, this.code.text[k], this.code.side));
				this.texts[k].GetComponent<TextMeshProUGUI>().text = this.script[k].script;
				this.texts[k].GetComponent<RectTransform>().anchoredPosition = this.script[k].start;
				this.texts[k].GetComponent<TextMeshProUGUI>().enabled = true;
				// The laser scroll direction follows the side. Side 0 gets -3 and any other side
				// gets 3, which is the same value on every pass of the loop.
				if (this.code.side == 0)
				{
					this.laser[0].material.SetFloat("_X_speed", -3f);
				}
				else
				{
					this.laser[0].material.SetFloat("_X_speed", 3f);
				}
			}
			// The background starts with zero height, and PlayUnit grows it to full height.
			this.cutinBG.GetComponent<RectTransform>().localScale = new Vector3(1f, 0f, 1f);
			this.cutin.SetActive(true);
		}

		private void PlaySound(int n)
		{
			SoundManager5.Instance.PlaySound("", "effectaudio/" + DataSetDef.STR_BATTLE_SOUNDS[n], 0f, false);
		}

		/// <summary>
		/// Most durations are multiplied by view.xWait. The loop indexes images, texts, unit and
		/// script by code.unit, so code.unit must not be longer than code.image.
		/// </summary>
		private IEnumerator PlayUnit()
		{
			this.title.SetActive(true);
			this.title.GetComponents<TypefaceAnimator>()[0].duration = 1.5f * this.view.xWait;
			this.title.GetComponents<TypefaceAnimator>()[0].delay = 0.5f * this.view.xWait;
			this.title.GetComponents<TypefaceAnimator>()[0].Play();
			CDebug.Logx(CDEnum.BTL, "カットイン(Unit["+this.code.unit.Count.ToString()+"])開始", Array.Empty<object>());
			this.cutinBG.GetComponent<UVScroll>().Play((this.code.side == 1) ? 3 : 0);
			float num = (float)((this.code.side == 0) ? 25 : -25);
			this.cutinBG.GetComponent<RectTransform>().DOLocalRotate(new Vector3(0f, num, 0f), 0.25f * this.view.xWait, RotateMode.Fast);
			this.title.GetComponent<RectTransform>().DOLocalRotate(new Vector3(0f, num, 0f), 0.25f * this.view.xWait, RotateMode.Fast);
			this.cutinBG.GetComponent<RectTransform>().DOScaleY(1f, 0.5f * this.view.xWait);
			List<Sequence> anims = new List<Sequence>();
			List<Sequence> anims2 = new List<Sequence>();
			for (int i = 0; i < this.code.unit.Count; i++)
			{
				anims.Add(DOTween.Sequence());
				anims2.Add(DOTween.Sequence());
				// Each portrait waits 0.25 s per index, slides from start to middle and then
				// drifts to xoffset. For side 0 and index 1, it goes from x 1600 to 0 and then to
				// -88. When any sequence finishes it calls TitleEnd, and only the first of those
				// calls takes effect.
				anims[i].AppendInterval(0.25f * (float)i).Append(this.images[i].GetComponent<RectTransform>().DOAnchorPosX(this.unit[i].middle.x, 0.5f * this.view.xWait, false).OnStart(delegate()
				{
					this.PlaySound(1);
				})).Join(this.images[i].GetComponent<RectTransform>().DOAnchorPosX(this.unit[i].xoffset, 2f * this.view.xWait, false).SetDelay(0.4f * this.view.xWait)).AppendInterval(0.1f).AppendCallback(delegate()
				{
					this.TitleEnd(this.title);
				});
				// Text lines use a 0.3 s stagger, and finishing the drift tween lowers isMove.
				anims2[i].AppendInterval(0.3f * (float)i).Append(this.texts[i].GetComponent<RectTransform>().DOAnchorPosX(this.script[i].middle.x, 0.5f * this.view.xWait, false)).Join(this.texts[i].GetComponent<RectTransform>().DOAnchorPosX(this.script[i].xoffset, 2f * this.view.xWait, false).SetDelay(0.4f * this.view.xWait).OnComplete(delegate()
				{
					CDebug.Logx(CDEnum.BTL, "<color=red>###アシスト実行終了###</color>", Array.Empty<object>());
					this.isMove--;
				}));
			}
			// Any running ClickSkip is stopped first so only one poller exists per play.
			if (this.clickSkip != null)
			{
				base.StopCoroutine(this.clickSkip);
				this.clickSkip = null;
			}
			if (this.clickSkip == null)
			{
				this.clickSkip = base.StartCoroutine(this.ClickSkip());
			}
			// The condition stays true while any text tween is still running.
			yield return new WaitForSecondsSkipFunc(-1f, (() => this.isMove > 0));
			// This is a realtime wait, so Time.timeScale does not affect it.
			yield return new WaitForSecondsRealtime(0.5f * this.view.zWait);
			// allComplete is set only when the collapse finishes, and Close, started right after,
			// holds until then.
			this.cutinBG.GetComponent<RectTransform>().DOScaleY(0f, 0.5f * this.view.xWait).OnComplete(delegate()
			{
				this.allComplete = true;
			});
			base.StartCoroutine(this.Close());
			yield break;
		}

		private void PlayVoice()
		{
		}

		/// <summary>
		/// endTitle makes the exit animation run once per play. The title needs at least two
		/// TypefaceAnimator components, and the second one plays the exit.
		/// </summary>
		private void TitleEnd(GameObject obj)
		{
			if (!this.endTitle)
			{
				this.endTitle = true;
				CDebug.Logx(CDEnum.BTL, "タイトルエンド処理:=" + obj, Array.Empty<object>());
				if (obj != null && obj.activeSelf)
				{
					obj.GetComponents<TypefaceAnimator>()[0].duration = 1.5f * this.view.xWait;
					obj.GetComponents<TypefaceAnimator>()[1].Play();
				}
			}
		}

		/// <summary>
		/// Both PlayUnit and ClickSkip can start this. It puts the title, background and laser back
		/// to fixed values so the next play starts from the same state.
		/// </summary>
		public IEnumerator Close()
		{
			CDebug.Logx(CDEnum.BTL, "終了処理待機：" + this.allComplete.ToString(), Array.Empty<object>());
			yield return new WaitForSecondsSkipFunc(-1f, (() => !this.allComplete));
			CDebug.Logx(CDEnum.BTL, "<color=red>！終了処理開始！</color>：" + this.allComplete.ToString(), Array.Empty<object>());
			this.cutinBG.GetComponent<UVScroll>().Stop();
			this.title.GetComponent<Text>().color = Color.white;
			this.title.GetComponents<TypefaceAnimator>()[0].progress = 0f;
			this.title.GetComponents<TypefaceAnimator>()[1].progress = 0f;
			this.title.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, 220f, 0f);
			this.cutinBG.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
			this.cutinBG.GetComponent<RectTransform>().localEulerAngles = Vector3.zero;
			this.laser[0].material.SetFloat("_X_speed", -3f);
			if (this.clickSkip != null)
			{
				base.StopCoroutine(this.clickSkip);
				this.clickSkip = null;
			}
			this.cutin.SetActive(false);
			this.title.SetActive(false);
			this.isPlay = false;
			CDebug.Logx(CDEnum.BTL, "アシストカットイン終了", Array.Empty<object>());
			yield break;
		}

		/// <summary>
		/// Polls once per frame. Clearing isPlay before starting Close ends the loop, and Close
		/// also clears it.
		/// </summary>
		private IEnumerator ClickSkip()
		{
			while (this.isPlay)
			{
				if (Input.GetMouseButtonUp(0))
				{
					this.isPlay = false;
					CDebug.Logx(CDEnum.BTL, "アシストカットイン クリック スキップ", Array.Empty<object>());
					// Finishing every tween, including ones outside this cut-in, jumps the slides
					// to their final positions. The title animators are set to fully played to
					// match.
					DOTween.CompleteAll(false);
					if (this.title.activeSelf)
					{
						this.title.GetComponents<TypefaceAnimator>()[0].progress = 1f;
						this.title.GetComponents<TypefaceAnimator>()[1].progress = 1f;
					}
					base.StartCoroutine(this.Close());
					break;
				}
				yield return null;
			}
			yield break;
		}

		private void Start()
		{
		}

		private void Update()
		{
		}

		public BattleCalc calc;

		public BattleView view;

		public GameObject title;

		public GameObject cutin;

		public GameObject cutinBG;

		public List<GameObject> images;

		public List<GameObject> texts;

		public List<RawImage> laser;

		public bool isPlay;

		/// <summary>
		/// Number of filled slots whose text tween has not finished yet.
		/// </summary>
		private int isMove;

		private bool allComplete;

		private bool endTitle;

		private AssistCutinCode code;

		private List<int> yoffset;

		private List<AssistCutinControl2.CutinScriptData> script;

		private List<AssistCutinControl2.CutinUnitData> unit;

		private Coroutine clickSkip;

		/// <summary>
		/// Text positions share y = -78. For side 0 and n = 2, a line enters at x 1600, stops at
		/// 720 and drifts to 574, and any other side mirrors the x values.
		/// </summary>
		private class CutinScriptData
		{
			public CutinScriptData(int n, string s, int d)
			{
				this.script = s;
				int num = -78;
				if (d == 0)
				{
					this.start = new Vector2(1600f, (float)num);
					this.middle = new Vector2((float)(-240 + 480 * n), (float)num);
					this.end = new Vector2(-1600f, (float)num);
					this.xoffset = -450 + 512 * n;
					return;
				}
				this.start = new Vector2(-1600f, (float)num);
				this.middle = new Vector2((float)(240 - 480 * n), (float)num);
				this.end = new Vector2(1600f, (float)num);
				this.xoffset = 450 - 512 * n;
			}

			public string script;

			public Vector2 start;

			public Vector2 middle;

			public Vector2 end;

			public int xoffset;
		}

		/// <summary>
		/// flip is used as the x scale to mirror the portrait. For side 0 and n = 0, the portrait
		/// moves from 1600 to -480 and then to -600, and the other side is mirrored.
		/// </summary>
		private class CutinUnitData
		{
			public CutinUnitData(int n, int d, int y)
			{
				this.SetPosition(n, d, y);
			}

			private void SetPosition(int n, int d, int yo)
			{
				if (d == 0)
				{
					this.flip = 1;
					this.start = new Vector2(1600f, (float)yo);
					this.middle = new Vector2((float)(-480 + 480 * n), (float)yo);
					this.end = new Vector2(-1600f, (float)yo);
					this.xoffset = -600 + 512 * n;
					return;
				}
				this.flip = -1;
				this.start = new Vector2(-1600f, (float)yo);
				this.middle = new Vector2((float)(480 - 480 * n), (float)yo);
				this.end = new Vector2(1600f, (float)yo);
				this.xoffset = 600 - 512 * n;
			}

			public int flip;

			public Vector2 start;

			public Vector2 middle;

			public Vector2 end;

			public int xoffset;
		}
	}
}
