/*
 * Fills the item detail panel from the ItemData held by the base handler: icon, name, rarity,
 * prices with currency icons, counts, four status values, two skill lines and the comment. When
 * present, a material line compares the material cost with the stock held. ViewClear resets the
 * same fields. Skill lines look up passive data by id and register that id with each line's
 * InfoEventHandler, and OnSkillComment replaces the comment with the passive's own comment.
 */
using System;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using UnityEngine;
using UnityEngine.UI;

namespace EquipScene
{
	public class EquipInfoHandler : InfoHandlerBase
	{
		[SerializeField, SetComponent("panel/name")] ValueControl _name;
		[SerializeField, SetComponent("panel/icon")] Image _icon;
		[SerializeField, SetComponent("panel/inf{0}", 6)] ValueControl[] _inf;
		[SerializeField, SetAsset("PaysImageObjects")] PaysImageObject _paysImage;
		[SerializeField, SetComponent("panel/sta{0}", 4)] ValueControl[] _sta;
		[SerializeField, SetComponent("panel/skillItem{0}", 2)] ValueControl[] _skillItem;
		[SerializeField, SetComponent("panel/comment")] ValueControl _comment;
		[SerializeField, SetComponent("panel/material")] ValueControl _material;

		void Start()
		{
		}
		void Update()
		{
		}

		//データ取得してイメージに表示する
		public override void ViewData()
		{
			ItemData im = GetData<ItemData>();
			if (im != null)
			{
				// The asset group is the part of the id before the first '-', e.g. id "a-01" loads
				// "itemresource@a:a-01".
				string path = "itemresource@{0}:{1}".Params(im.id.Split('-')[0], im.id);
				AssetLoad.UpdateImage(_icon, path);
				_icon.enabled = true;
				_name.text = im.name;
				_inf[0].value1 = im.rare;
				_inf[5].value1 = im.rare;
				_inf[1].value1 = im.price;
				// Type id 15 picks pay icon variant 2, and every other type picks variant 3.
				_inf[1].targetImage.sprite = im.equipType.id == 15 ? _paysImage.GetPay(1, 2) : _paysImage.GetPay(1, 3);
				// Items that cannot be sold show a sale price of 0.
				_inf[2].value1 = im.sale ? im.saleprice : 0;
				_inf[2].targetImage.sprite = im.equipType.id == 15 ? _paysImage.GetPay(2, 2) : _paysImage.GetPay(2, 3);
				_inf[3].value1 = im.max;
				_inf[3].max1 = im.limit;
				_inf[4].value1 = im.equips;

				// A power of -999 is displayed as 0.
				_sta[0].value1 = im.status[0].power == -999 ? 0 : im.status[0].power;
				_sta[1].value1 = im.status[1].power == -999 ? 0 : im.status[1].power;
				_sta[2].value1 = im.status[2].power == -999 ? 0 : im.status[2].power;
				_sta[3].value1 = im.status[3].power == -999 ? 0 : im.status[3].power;
				for (int i = 0; i < 2; i++)
					SetSkillBlock(_skillItem, i, im.attach[i].id, im.attach[i].power);

				_comment.text = im.comment;

				if (_material != null)
				{
					_material.value1 = 0;
					_material.value2 = 0;
					_material.targetImage.enabled = false;
					_material.TextTarget.color = Color.white;

					if (!im.material.IsEmpty())
					{
						// The cost is compared with the max of the matching item in save data; a
						// cost above the stock turns the text red, e.g. cost 5 with 3 held.
						var d = UserDataSet.Save.itemData.Find((a) => { return a.id == im.material; });
						if (d != null)
						{
							_material.value1 = im.cost;
							_material.value2 = d.max;
							_material.TextTarget.color = (im.cost > d.max) ? Color.red : Color.white;
							_material.targetImage.enabled = true;
							_material.targetImage.sprite = AssetLoad.Load<Sprite>("itemresource@{0}:{1}".Params(d.id.Split('-')[0], d.id));
						}
					}
				}
			}
		}

		//イメージを空っぽにする
		public override void ViewClear()
		{
			_icon.enabled = false;
			_name.text = "";
			_inf[0].value1 = 0;
			_inf[5].value1 = 0;
			_inf[1].value1 = 0;
			_inf[2].value1 = 0;
			_inf[3].value1 = 0;
			_inf[3].max1 = 0;
			_inf[4].value1 = 0;
			_sta[0].value1 = 0;
			_sta[1].value1 = 0;
			_sta[2].value1 = 0;
			_sta[3].value1 = 0;
			for (int i = 0; i < 2; i++)
			{
				_skillItem[i].text = "";
				_skillItem[i].GetComponent<InfoEventHandler>().SetID("");
			}
			_comment.text = "";

			if (_material != null)
			{
				_material.value1 = 0;
				_material.value2 = 0;
				_material.targetImage.enabled = false;
				_material.TextTarget.color = Color.white;
			}
		}

		/// <summary>
		/// If the passive is not found, the raw id stays as the text and no info id is set. The
		/// power is shown after the name only when it is between 1 and 999.
		/// </summary>
		public void SetSkillBlock(ValueControl v, string id, int pw)
		{
			v.text = id;
			v.GetComponent<InfoEventHandler>().SetID("");
			var f = UserDataSet.passiveDataSet.Find((a) => { return a.id == id; });
			if (f != null)
			{
				v.text = f.name;
				if (0 < pw && pw < 1000)
					v.text = "{0} {1}".Params(f.name, pw);
				else
					v.text = "{0}".Params(f.name);

				v.GetComponent<InfoEventHandler>().SetID(id);
			}
		}
		public void SetSkillBlock(ValueControl[] v, int ix, string id, int pw)
		{
			SetSkillBlock(v[ix], id, pw);
		}
		/// <summary>
		/// An unknown id clears the comment.
		/// </summary>
		public void OnSkillComment(string id)
		{
			string s = "";
			var f = UserDataSet.passiveDataSet.Find((a) => { return a.id == id; });
			if (f != null)
				s = f.comment;

			_comment.text = s;
		}
	}
}
