/*
 * Runs a hire announcement popup. SetData must be called first: it stores the image key and fills
 * a localized message template with the given text. OnOpen clears the text, loads the sprite named
 * by that key, parks the image at y 610, shows the panel and plays the clip. It then bounces the
 * image down to y 80 over half a second, completes the tween after a skippable half-second wait,
 * shows the message and unlocks input. OnClose hides the panel and locks input again, and a right
 * click or OnHide restores the modal.
 */
using System.Collections;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class EmployUnitEventControl : ControlBase
{
	[SerializeField]
	[SetComponent("Panel", null, null)]
	private GameObject _Panel;

	[SerializeField]
	[SetComponent("Panel/Text", null, null)]
	private TextMeshProUGUI _text;

	[SerializeField]
	[SetComponent("Panel/Image", null, null)]
	private Image _image;

	[SetComponent("Panel/Mask", null, null)]
	[SerializeField]
	private GameObject _mask;

	[SerializeField]
	private AudioClip _audioClip;

	public string Text = "";

	public string Images = "";

	private bool skip;

	private bool ev;

	private void Start()
	{
		// The panel stays hidden until OnOpen turns it on.
		this._Panel.SetActive(false);
	}

	private void Update()
	{
	}

	public void SetData(string img, string txt, HeroineData n, bool enb)
	{
		this.ev = enb;
		this.Images = img;
		this.Text = TextResource.Get("scene_employ", "雇用メッセージ", false).Params(txt);
	}

	/// <summary>
	/// Buckets the spawn count into tiers 0 to 4, for example 12 gives 2 and 21 gives 4; chaos
	/// spawns are tier 5 whatever their count.
	/// </summary>
	private int GetSpawnCount(HeroineData hd)
	{
		if (hd.spawns.chaos)
		{
			return 5;
		}
		if (hd.spawns.count <= 4)
		{
			return 0;
		}
		if (hd.spawns.count <= 10)
		{
			return 1;
		}
		if (hd.spawns.count <= 15)
		{
			return 2;
		}
		if (hd.spawns.count <= 20)
		{
			return 3;
		}
		return 4;
	}

	public override IEnumerator OnOpen()
	{
		base.IsShow = true;
		this._text.text = "";
		string t = "unitresource@bfs{0}:bf{0}".Params(this.Images);
		this._image.sprite = AssetLoad.Load<Sprite>(t);
		this._image.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 610f);
		this._Panel.SetActive(true);
		this.PlaySound(this._audioClip, null, null);
		this._image.GetComponent<RectTransform>().DOAnchorPosY(80f, 0.5f, false).SetEase(Ease.OutBounce);
		yield return new WaitForSecondsSkip(0.5f, null, null);
		// Snaps the bounce to its end position at y 80, so the image is placed correctly however
		// the wait above ended.
		this._image.GetComponent<RectTransform>().DOComplete(false);
		this._text.text = this.Text;
		this.OnUnlockInputFirst();
		yield break;
	}

	public override IEnumerator OnClose()
	{
		base.IsShow = false;
		this.OnlockInput();
		this._Panel.SetActive(false);
		yield break;
	}

	public override void OnKeyUpdate()
	{
	}

	public override void OnRightClick()
	{
		CoreModalControl.Instance.RestorModal();
	}

	public void OnHide(ButtonEventData e)
	{
		CoreModalControl.Instance.RestorModal();
	}
}
