/*
 * Fills one division's stance panel. SetPositon places the panel vertically by slot, and
 * CreateIcons shows the unit sprites. CreatePolicy and CreateAlignment set an icon, label and
 * description for the division's policy and alignment. They read the lists that SetComment builds,
 * so SetComment has to be called first.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using CoreSystem;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem
{
	public class StanceDivisionControl : MonoBehaviour
	{
		public void SetComment()
		{
			this.policyComm = new List<string>
			{
				"師団内ユニットの攻撃値上昇/計略タイプ師団への与ダメージ+25％",
				"師団内ユニットの防御値上昇/進撃タイプ師団への与ダメージ+25％",
				"師団内ユニットの速度値知力値上昇/防備タイプ師団への与ダメージ+25％",
				"師団内ユニットの全ステータス上昇"
			};
			this.alignmentComm = new List<string>
			{
				"混沌勢力師団と敵対し、混沌タイプ師団への与ダメージ+25％",
				"秩序勢力師団と敵対し、秩序タイプ師団への与ダメージ+25％",
				"秩序と混沌勢力師団に優位であり、秩序・混沌タイプ師団への与ダメージ+25％",
				"破滅勢力師団に優位であり、破滅タイプ師団への与ダメージ+25％"
			};
		}

		/// <summary>
		/// n indexes y, so only 0, 1 and 2 are valid, giving a local Y of 0, -128 and 128
		/// respectively.
		/// </summary>
		public void SetPositon(int n)
		{
			Vector2 localPosition = base.GetComponent<RectTransform>().localPosition;
			localPosition.y = (float)this.y[n];
			base.GetComponent<RectTransform>().localPosition = localPosition;
		}

		/// <summary>
		/// p needs at least as many entries as icons. A null entry hides that icon rather than
		/// clearing its sprite.
		/// </summary>
		public void CreateIcons(List<Sprite> p)
		{
			for (int i = 0; i < this.icons.Count; i++)
			{
				if (p[i].IsNull())
				{
					this.icons[i].enabled = false;
				}
				else
				{
					this.icons[i].sprite = p[i];
				}
			}
		}

		/// <summary>
		/// A negative index leaves slot 0's icon and texts unchanged. Otherwise i must be valid for
		/// policyImage, the policy label table and the four comments.
		/// </summary>
		public void CreatePolicy(int i)
		{
			if (i > -1)
			{
				this.icon[0].sprite = this.policyImage[i];
				this.lavel[0].text = DataSetDef.STR_UNITDATASET_POLICY[i];
				this.comment[0].text = this.policyComm[i];
			}
		}

		public void CreateAlignment(int i)
		{
			if (i > -1)
			{
				this.icon[1].sprite = this.alignmentImage[i];
				this.lavel[1].text = DataSetDef.STR_UNITDATASET_ALIGNMENT[i];
				this.comment[1].text = this.alignmentComm[i];
			}
		}

		private void Start()
		{
		}

		private void Update()
		{
		}

		public List<Image> icons;

		public List<Sprite> policyImage;

		public List<Sprite> alignmentImage;

		private List<string> policyComm;

		private List<string> alignmentComm;

		public List<Image> icon;

		public List<TextMeshProUGUI> lavel;

		public List<TextMeshProUGUI> comment;

		private List<int> y = new List<int>
		{
			0,
			-128,
			128
		};
	}
}
