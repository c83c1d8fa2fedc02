/*
 * Fills an item detail panel from the ItemData held by the handler, and ViewClear blanks it again.
 * ViewData sets the icon, name, rarity (in two slots), price and sale price with currency icons,
 * stock and limit, equip count, four status powers, two attached skill names and the comment. When
 * the item names a material found in the saved item list, it also shows that material's icon and
 * the cost against its max. SetSkillBlock turns a passive id into a linked name, and
 * OnSkillComment swaps the comment text for a skill's description.
 */
using System;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using UnityEngine;
using UnityEngine.UI;

public class MedalInfoHandler : InfoHandlerBase
{
	[SerializeField]
	[SetComponent("panel/name", null, null)]
	private ValueControl _name;

	[SetComponent("panel/icon", null, null)]
	[SerializeField]
	private Image _icon;

	[SerializeField]
	[SetComponent("panel/inf{0}", 6)]
	private ValueControl[] _inf;

	[SetAsset("PaysImageObjects")]
	[SerializeField]
	private PaysImageObject _paysImage;

	[SetComponent("panel/sta{0}", 4)]
	[SerializeField]
	private ValueControl[] _sta;

	[SerializeField]
	[SetComponent("panel/skillItem{0}", 2)]
	private ValueControl[] _skillItem;

	[SetComponent("panel/comment", null, null)]
	[SerializeField]
	private ValueControl _comment;

	[SetComponent("panel/material", null, null)]
	[SerializeField]
	private ValueControl _material;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public override void ViewData()
	{
		ItemData itemData = base.GetData<ItemData>();
		if (itemData != null)
		{
			// The resource folder is the part of the id before the first '-', so an id "a-3" gives
			// "itemresource@a:a-3"; an id with no '-' uses the whole id for both parts.
			string t = "itemresource@{0}:{1}".Params(itemData.id.Split(new char[] { '-' })[0], itemData.id);
			AssetLoad.UpdateImage(this._icon, t);
			this._icon.enabled = true;
			this._name.text = itemData.name;
			this._inf[0].value1 = (double)itemData.rare;
			this._inf[5].value1 = (double)itemData.rare;
			this._inf[1].value1 = (double)itemData.price;
			// Equip type 15 takes pay icon variant 2 and every other type takes variant 3; the
			// sale price on the next lines follows the same rule.
			this._inf[1].targetImage.sprite = ((itemData.equipType.id == 15) ? this._paysImage.GetPay(1, 2) : this._paysImage.GetPay(1, 3));
			// Shows 0 when the item is not on sale, whatever saleprice holds.
			this._inf[2].value1 = (double)((!itemData.sale) ? 0 : itemData.saleprice);
			this._inf[2].targetImage.sprite = ((itemData.equipType.id == 15) ? this._paysImage.GetPay(2, 2) : this._paysImage.GetPay(2, 3));
			this._inf[3].value1 = (double)itemData.max;
			this._inf[3].max1 = (double)itemData.limit;
			this._inf[4].value1 = (double)itemData.equips;
			// Assumes status has at least four entries and attach has at least two.
			this._sta[0].value1 = (double)itemData.status[0].power;
			this._sta[1].value1 = (double)itemData.status[1].power;
			this._sta[2].value1 = (double)itemData.status[2].power;
			this._sta[3].value1 = (double)itemData.status[3].power;
			for (int i = 0; i < 2; i++)
			{
				this.SetSkillBlock(this._skillItem, i, itemData.attach[i].id);
			}
			this._comment.text = itemData.comment;
			// The material row is optional on this panel.
			if (this._material != null)
			{
				// Resets the row before the lookup, so a previous item's material doesn't stay on
				// screen when this item has none or its material isn't found.
				this._material.value1 = 0.0;
				this._material.value2 = 0.0;
				this._material.targetImage.enabled = false;
				this._material.TextTarget.color = Color.white;
				if (!itemData.material.IsEmpty())
				{
					ItemData itemData2 = UserDataSet.Save.itemData.Find((ItemData a) => a.id == itemData.material);
					if (itemData2 != null)
					{
						this._material.value1 = (double)itemData.cost;
						this._material.value2 = (double)itemData2.max;
						// Red means the cost exceeds the material's max, for example cost 5
						// against max 3.
						this._material.TextTarget.color = ((itemData.cost <= itemData2.max) ? Color.white : Color.red);
						this._material.targetImage.enabled = true;
						this._material.targetImage.sprite = AssetLoad.Load<Sprite>("itemresource@{0}:{1}".Params(itemData2.id.Split(new char[] { '-' })[0], itemData2.id));
					}
				}
			}
		}
	}

	public override void ViewClear()
	{
		this._icon.enabled = false;
		this._name.text = "";
		this._inf[0].value1 = 0.0;
		this._inf[5].value1 = 0.0;
		this._inf[1].value1 = 0.0;
		this._inf[2].value1 = 0.0;
		this._inf[3].value1 = 0.0;
		this._inf[3].max1 = 0.0;
		this._inf[4].value1 = 0.0;
		this._sta[0].value1 = 0.0;
		this._sta[1].value1 = 0.0;
		this._sta[2].value1 = 0.0;
		this._sta[3].value1 = 0.0;
		for (int i = 0; i < 2; i++)
		{
			this._skillItem[i].text = "";
			// Drops the skill link so hovering an empty slot shows nothing.
			this._skillItem[i].GetComponent<InfoEventHandler>().SetID("");
		}
		this._comment.text = "";
		if (this._material != null)
		{
			this._material.value1 = 0.0;
			this._material.value2 = 0.0;
			this._material.targetImage.enabled = false;
			this._material.TextTarget.color = Color.white;
		}
	}

	/// <summary>
	/// Shows the raw id with no link first; only an id found among the passives is replaced by its
	/// name and gets the link, so an unknown id stays as plain text.
	/// </summary>
	public void SetSkillBlock(ValueControl v, string id)
	{
		v.text = id;
		v.GetComponent<InfoEventHandler>().SetID("");
		PassiveDataSet passiveDataSet = UserDataSet.passiveDataSet.Find((PassiveDataSet a) => a.id == id);
		if (passiveDataSet != null)
		{
			v.text = passiveDataSet.name;
			v.GetComponent<InfoEventHandler>().SetID(id);
		}
	}

	public void SetSkillBlock(ValueControl[] v, int ix, string id)
	{
		this.SetSkillBlock(v[ix], id);
	}

	/// <summary>
	/// Overwrites the item comment set by ViewData; an unknown id blanks it.
	/// </summary>
	public void OnSkillComment(string id)
	{
		string text = "";
		PassiveDataSet passiveDataSet = UserDataSet.passiveDataSet.Find((PassiveDataSet a) => a.id == id);
		if (passiveDataSet != null)
		{
			text = passiveDataSet.comment;
		}
		this._comment.text = text;
	}
}
