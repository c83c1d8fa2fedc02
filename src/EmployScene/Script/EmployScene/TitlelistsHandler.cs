/*
 * Renders the medal panel's title list: the two slot buttons with their temporary medals and
 * assigned titles, and up to 14 title rows. UpdateData builds the list for one slot from
 * employData through MedalCanvasControl.GetFilter and clears testview. ViewData shows every title
 * of a hovered medal and sets testview, which the canvas checks to ignore title clicks. `titles`
 * keeps the data behind the rows so the canvas can look up a clicked row.
 */
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using FunctionSets;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EmployScene
{
	public class TitlelistsHandler : CoreMonoBehaviour
	{
		private void Start()
		{
		}

		private void Update()
		{
		}

		public void UpdateData(int sel)
		{
			this.testview = false;
			this.titles.Clear();
			EmployData employData = FunctionSet.Instance.employ.employData;
			int num = 0;
			// Slot 0 filters position 1 and slot 1 position 2. Any other value leaves num at 0,
			// which the filter treats as all positions.
			if (sel == 0)
			{
				num = 1;
			}
			if (sel == 1)
			{
				num = 2;
			}
			this._medal[0].SetActiveCheck(num == 1);
			this._medal[1].SetActiveCheck(num == 2);
			// For each slot, no temporary medal clears the icon, label and block, and a medal
			// without a title shows only the icon.
			for (int i = 0; i < 2; i++)
			{
				if (employData.tmedal[i]!=null)
				{
					string name = "itemresource@{0}:{1}".Params(new object[]
					{
						employData.tmedal[i].id.Split('-')[0],
						employData.tmedal[i].id
					});
					this._medal[i].IconTarget.sprite = AssetLoad.Load<Sprite>(name);
					this._medal[i].IconTarget.enabled = true;
					if (employData.titles[i]!=null)
					{
						this._medal[i].MLabelTarget.text = employData.titles[i].name;
						this._settitle[i].SetData(employData.titles[i], false, null);
					}
					else
					{
						this._medal[i].MLabelTarget.text = "";
						this._settitle[i].ResetDraw();
					}
				}
				else
				{
					this._medal[i].IconTarget.enabled = false;
					this._medal[i].MLabelTarget.text = "";
					this._settitle[i].ResetDraw();
				}
			}
			// Row j shows titles[j], so only the first 14 titles are drawn, and the row equal to
			// the slot's current title is checked.
			this.titles = this._medalCanvas.GetFilter(employData.tmedal[sel], num);
			for (int j = 0; j < 14; j++)
			{
				this._title[j].SetButton(false);
				if (j < this.titles.Count)
				{
					this._title[j].SetData(this.titles[j], this.titles[j] == employData.titles[sel], null);
				}
				else
				{
					this._title[j].ResetDraw();
				}
			}
		}

		public void ViewData(ItemData im)
		{
			if (im!=null)
			{
				// Preview rows are all unchecked and include titles of every position for the
				// medal.
				this.testview = true;
				this.titles.Clear();
				this.titles = this._medalCanvas.GetFilterAll(im);
				for (int i = 0; i < 14; i++)
				{
					this._title[i].SetButton(false);
					if (i < this.titles.Count)
					{
						this._title[i].SetData(this.titles[i], false, null);
					}
					else
					{
						this._title[i].ResetDraw();
					}
				}
				return;
			}
			// A null item clears the medal icons and all rows but leaves titles and testview
			// unchanged.
			this.ClearData();
		}

		public void ClearData()
		{
			for (int i = 0; i < 2; i++)
			{
				this._medal[i].IconTarget.enabled = false;
				this._medal[i].MLabelTarget.text = "";
			}
			for (int j = 0; j < 14; j++)
			{
				this._title[j].ResetDraw();
			}
		}

		[SerializeField]
		[SetComponent("medal{0}/Button", 2)]
		private ButtonExpander[] _medal;

		[SerializeField]
		[SetComponent("titlelists{0}", 2)]
		private TitlelistsBlockHandler[] _settitle;

		[SerializeField]
		[SetComponent("plate_list/list/title{0}", 14)]
		private TitlelistsBlockHandler[] _title;

		[SerializeField]
		private MedalCanvasControl _medalCanvas;

		/// <summary>
		/// Data behind the drawn rows, replaced on each UpdateData or ViewData.
		/// </summary>
		public List<TitleDataSet> titles = new List<TitleDataSet>();

		public bool testview;
	}

}
