/*
 * Modal window that lists the stance of each enabled battle division. CreateWindow builds one
 * panel per enabled division from BattleCalc, putting dominion-0 divisions under the first parent
 * and all others under the second, and then sets isCreate. View makes the window modal and runs
 * ShowMove, which waits for isCreate before growing the window and then arms onSkip. A right click
 * then calls Close, whose HideMove slides the window up and restores the modal state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using CoreSystem.SoundManager;
using DataSet;
using DG.Tweening;
using UnityEngine;

namespace BattleSystem
{
	public class StanceInterfaceControl : ControlBase
	{
		private void Start()
		{
			this.divisions = new List<DivisionData>();
			this.stancePanel = new List<GameObject>();
			this.isCreate = false;
			this.isShow = false;
		}

		public void CreateWindow()
		{
			// The panel slot comes from list position. Dominion-0 divisions use their index
			// directly, so they must sit at indices 0-2. Other divisions subtract 3, so they must
			// sit at indices 3-5.
			this.divisions = this.calc.battleDivision;
			for (int i = 0; i < this.divisions.Count; i++)
			{
				if (this.divisions[i].ENABLE)
				{
					GameObject gameObject;
					if (this.divisions[i].dominion == 0)
					{
						gameObject = UnityEngine.Object.Instantiate<GameObject>(this.stancePrefab[0], this.stanceParent[0].transform);
						gameObject.GetComponent<StanceDivisionControl>().SetPositon(i);
					}
					else
					{
						gameObject = UnityEngine.Object.Instantiate<GameObject>(this.stancePrefab[1], this.stanceParent[1].transform);
						gameObject.GetComponent<StanceDivisionControl>().SetPositon(i - 3);
					}
					// Six sprite slots, one per unit position. Slots whose unit passes CheckUnit
					// get the unit's icon loaded; the others keep the value SetInitialize fills
					// them with, given here as null.
					List<Sprite> list = DataSetDef.SetInitialize<Sprite>(6, null);
					for (int j = 0; j < this.divisions[i].unit.Count; j++)
					{
						if (this.divisions[i].CheckUnit(j))
						{
							list[j] = CoreSystem.AssetLoad.Load<Sprite>(BattleCalc.GetUnitImage(this.divisions[i].unit[j].unitDatas.image1[0], "ic") ?? "");
						}
					}
					// SetComment must run before CreatePolicy and CreateAlignment, because they
					// index the comment lists it builds.
					gameObject.GetComponent<StanceDivisionControl>().SetComment();
					gameObject.GetComponent<StanceDivisionControl>().CreateIcons(list);
					gameObject.GetComponent<StanceDivisionControl>().CreatePolicy(this.divisions[i].policy);
					gameObject.GetComponent<StanceDivisionControl>().CreateAlignment(this.divisions[i].alignment);
					gameObject.name = this.divisions[i].unique;
					this.stancePanel.Add(gameObject);
				}
			}
			this.isCreate = true;
		}

		private IEnumerator ShowMove()
		{
			// Resetting the position undoes the 720 offset left by HideMove, so the window reopens
			// centred. Scale 0 keeps it invisible until it grows.
			this.Window.GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
			this.Window.GetComponent<RectTransform>().localPosition = new Vector3(0f, 0f, 0f);
			// Stays here while the predicate is true, that is, until CreateWindow has set
			// isCreate.
			yield return new WaitForSecondsSkipFunc(-1f, () => !this.isCreate);
			// onSkip is set only when the grow tween finishes, so a right click during opening
			// does nothing.
			yield return this.Window.GetComponent<RectTransform>().DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBack).OnComplete(delegate()
			{
				this.onSkip = true;
			}).WaitForCompletion();
			yield break;
		}

		private IEnumerator HideMove()
		{
			// RestorModal runs only after the slide-out tween has completed.
			yield return this.Window.GetComponent<RectTransform>().DOAnchorPosY(720f, 0.5f, false).SetEase(Ease.InBack).WaitForCompletion();
			CoreModalControl.Instance.RestorModal();
			yield break;
		}

		public void OnSkillEnter(int n)
		{
		}

		public void OnSkillExit()
		{
		}

		public void View()
		{
			CDebug.Logx(CDEnum.BTL, "＋＋モーダル化[" + base.gameObject.name + "]＋＋＋");
			CoreModalControl.Instance.ActiveModal(base.gameObject);
			SoundManager5.Instance.PlaySystem("", this.click, 0f);
			base.StartCoroutine(this.ShowMove());
		}

		public void Close()
		{
			base.StartCoroutine(this.HideMove());
			SoundManager5.Instance.PlaySystem("", this.cancel, 0f);
		}

		private void Update()
		{
		}

		public override IEnumerator OnOpen()
		{
			this.IsShow = true;
			CDebug.Logx(CDEnum.BTL, "<color=red>TacticalInterfaceControl.OnOpen() 実行</color>");
			base.OnUnlockInput();
			yield break;
		}

		public override IEnumerator OnClose()
		{
			CDebug.Logx(CDEnum.BTL, "<color=red>TacticalInterfaceControl.OnClose() 実行</color>");
			this.IsShow = false;
			yield break;
		}

		public override void OnPreOpen(GameObject robj)
		{
			base.OnPreOpen(robj);
		}

		public override void OnKeyUpdate()
		{
		}

		/// <summary>
		/// onSkip is cleared before Close, so repeated right clicks start only one hide until
		/// ShowMove arms it again.
		/// </summary>
		public override void OnRightClick()
		{
			if (this.onSkip)
			{
				this.onSkip = false;
				this.Close();
			}
		}

		public override void OnClick()
		{
		}

		public void OnNext()
		{
		}

		[SerializeField]
		private AudioClip click;

		[SerializeField]
		private AudioClip cancel;

		[SerializeField]
		private AudioClip others;

		public BattleCalc calc;

		public GameObject Window;

		public GameObject close;

		public List<GameObject> stancePrefab;

		public List<GameObject> stanceParent;

		private List<DivisionData> divisions;

		private List<GameObject> stancePanel;

		private bool isCreate;

		private bool isShow;

		private bool onSkip;
	}
}
