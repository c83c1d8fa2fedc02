/*
 * Fills and clears one title row. SetData copies a TitleDataSet into the row's labels and icons
 * and tags the row's button with the title's index, so clicks passed to
 * MedalCanvasControl.OnSetTitle identify the title again. The attached skill id is kept from
 * SetData so that OnButtonComment can ask the canvas for that skill's comment. ResetDraw hides the
 * row and unchecks its button.
 */
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace EmployScene
{
	public class TitlelistsBlockHandler : CoreMonoBehaviour
	{
		private void Start()
		{
		}

		private void Update()
		{
		}

		public void SetData(TitleDataSet d, bool b, ItemData im = null)
		{
			// The medal image is optional. When present, it shows an icon only if an item is
			// given, loaded by a name built from the part of the id before the first '-' plus the
			// full id.
			if (this._medal != null)
			{
				if (im!=null)
				{
					string name = "itemresource@{0}:{1}".Params(new object[]
					{
						im.id.Split('-')[0],
						im.id
					});
					this._medal.sprite = AssetLoad.Load<Sprite>(name);
					this._medal.enabled = true;
				}
				else
				{
					this._medal.enabled = false;
				}
			}
			// pos 0 shows both the prefix and suffix markers, 1 shows only the prefix and 2 shows
			// only the suffix.
			this._prefix.SetActive(d.pos == 0 || d.pos == 1);
			this._suffix.SetActive(d.pos == 0 || d.pos == 2);
			this._name.text = d.name;
			// d needs at least four status entries to match the row's four status fields.
			this._status[0].value1 = d.status[0].power;
			this._status[1].value1 = d.status[1].power;
			this._status[2].value1 = d.status[2].power;
			this._status[3].value1 = d.status[3].power;
			this._tribe.text = d.tribe;
			this._special.text = d.special;
			// A divine of -1 hides the icon; any other value indexes the DivineImageObjects sprite
			// list.
			if (d.divine > -1)
			{
				this._divine.enabled = true;
				this._divine.sprite = this._divines.sprites[d.divine];
			}
			else
			{
				this._divine.enabled = false;
			}
			if (!StringExtensions.IsEmpty(d.attach.name))
			{
				this._attach.text = this.SetSkillBlock(d.attach.name, d.attach.power);
			}
			else
			{
				this._attach.text = "";
			}
			// Stored even when the attach name is empty, so OnButtonComment always uses the latest
			// title's skill id.
			this.skillid = d.attach.id;
			// The button index is the title's index, which OnSetTitle uses to find the title in
			// the list.
			this._button.buttonIndex = d.index;
			this._button.SetActiveCheck(b);
			this._panel.SetActive(true);
		}

		public string SetSkillBlock(string nm, int pw)
		{
			string result = "";
			if (!StringExtensions.IsEmpty(nm))
			{
				// A power under 1000 is shown after the name, so ("nm", 30) gives "nm 30", while
				// 1000 or more shows the name alone. An empty name gives "".
				if (pw < 1000)
				{
					result = "{0} {1}".Params(new object[]
					{
						nm,
						pw
					});
				}
				else
				{
					result = "{0}".Params(new object[]
					{
						nm
					});
				}
			}
			return result;
		}

		public void ResetDraw()
		{
			this._button.SetActiveCheck(false);
			this._panel.SetActive(false);
		}

		public void SetButton(bool b)
		{
			this._button.SetActiveCheck(b);
		}

		public void SetButtonEnable(bool b)
		{
			this._button.SetInteractable(b, Array.Empty<bool>());
		}

		public void OnSetButton(ButtonEventData e)
		{
			// Clicks go to MedalCanvasControl, which ignores them in preview mode.
			this._medalCanvas.OnSetTitle(e);
		}

		public void OnButtonComment(ButtonEventData e)
		{
			this._medalCanvas.OnTitlesEnter(this.skillid);
		}

		[SerializeField]
		[SetComponent("panel")]
		private GameObject _panel;

		[SerializeField]
		[SetComponent("panel/medal")]
		private Image _medal;

		[SerializeField]
		[SetComponent("panel/pos/prefix")]
		private GameObject _prefix;

		[SerializeField]
		[SetComponent("panel/pos/suffix")]
		private GameObject _suffix;

		[SerializeField]
		[SetComponent("panel/name")]
		private ValueControl _name;

		[SerializeField]
		[SetComponent("panel/status{0}", 4)]
		private ValueControl[] _status;

		[SerializeField]
		[SetComponent("panel/tribe")]
		private ValueControl _tribe;

		[SerializeField]
		[SetComponent("panel/special")]
		private ValueControl _special;

		[SerializeField]
		[SetComponent("panel/divine")]
		private Image _divine;

		[SerializeField]
		[SetAsset("DivineImageObjects")]
		private DivineImageObject _divines;

		[SerializeField]
		[SetComponent("panel/attach")]
		private ValueControl _attach;

		[SerializeField]
		[SetComponent("panel/Button")]
		private ButtonExpander _button;

		[SerializeField]
		private MedalCanvasControl _medalCanvas;

		/// <summary>
		/// Skill id of the shown title's attachment; it stays empty until SetData runs.
		/// </summary>
		private string skillid = "";
	}
}
