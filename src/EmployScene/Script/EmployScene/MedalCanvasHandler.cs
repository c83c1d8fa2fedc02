/*
 * Shows the same medal panel as MedalCanvasControl, but as a plain CoreMonoBehaviour with no modal
 * open or close coroutines and no input locking. Its visibility is driven only by Show, Show(int),
 * Hide and the OnShow toggle. `select` holds the current medal slot and is passed to
 * TitlelistsHandler.UpdateData after each change and to EmpolyControl for every set, delete and
 * title assignment. The GetFilter methods filter LDTitleDataSet by medal id and position and order
 * the result through GetFilterSort, putting positions 1, then 0, then 2.
 */
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using EquipScene;
using FunctionSets;
using System.Collections.Generic;
using UnityEngine;

namespace EmployScene
{
	public class MedalCanvasHandler : CoreMonoBehaviour , MedalCanvasInterface
	{
		public bool IsPanelShow
		{
			get
			{
				return this._panel.activeSelf;
			}
		}

		private void Awake()
		{
			// The panel starts hidden until Show or OnShow runs.
			this._panel.SetActive(false);
		}

		private void Start()
		{
		}

		private void Update()
		{
		}

		public void PanelActive(bool b)
		{
			this._panel.SetActive(b);
		}

		public void DrawUpdate()
		{
			this._EquipCanvas.SetFilter(17);
			this._EquipCanvas.SetData(0);
			this._Titlelists.UpdateData(this.select);
		}

		public void MedalUpdate(object obj)
		{
			if (((ItemData)obj)!=null)
			{
				this._Titlelists.ViewData((ItemData)obj);
			}
		}

		public void OnSelectMedal(ButtonEventData e)
		{
			EmployData employData = FunctionSet.Instance.employ.employData;
			// A repeat click on the selected slot copies the stored medal back into tmedal. Any
			// click then rebuilds the list for the clicked slot.
			if (this.select == e.buttonIndex)
			{
				employData.tmedal[this.select] = employData.medal[this.select];
			}
			this.select = e.buttonIndex;
			this._Titlelists.UpdateData(this.select);
		}

		public void OnSetMedalEvent(object obj)
		{
			// A null obj is skipped; a non-ItemData obj makes the cast throw.
			if (((ItemData)obj)!=null)
			{
				this.OnSetMedal((ItemData)obj);
			}
		}

		public void OnSetMedal(ItemData im)
		{
			this._parent.OnSetMedal(im, this.select);
			this._Titlelists.UpdateData(this.select);
		}

		public void OnDeleteMedal(ButtonEventData e)
		{
			// The slot comes from the button and not from `select`, yet the rebuild still uses
			// `select`.
			this._parent.OnDeleteMedal(e.buttonIndex);
			this._Titlelists.UpdateData(this.select);
		}

		public void OnDeleteMedal()
		{
			this._parent.OnDeleteMedal(this.select);
			this._Titlelists.UpdateData(this.select);
		}

		public void OnViewMedal(ItemData im)
		{
			this._Titlelists.ViewData(im);
		}

		public void OnRecallMedal()
		{
			this._Titlelists.UpdateData(this.select);
		}

		public void OnSetTitle(ButtonEventData e)
		{
			// In preview mode (testview) the rows come from GetFilterAll, so title clicks do
			// nothing until UpdateData clears the flag.
			if (!this._Titlelists.testview)
			{
				TitleDataSet titleDataSet = this._Titlelists.titles.Find((TitleDataSet a) => a.index == e.buttonIndex);
				this._parent.OnSetTitle(titleDataSet, this.select);
				this._Titlelists.UpdateData(this.select);
			}
		}

		public void OnSkillComment(string id)
		{
			string value = "";
			// A missing passive leaves the comment empty.
			PassiveDataSet passiveDataSet = LDPassiveDataSet.Instance.Find((PassiveDataSet a) => a.id == id);
			if (passiveDataSet!=null)
			{
				value = passiveDataSet.comment;
			}
			this._scomment.text = value;
		}

		public void OnTitlesEnter(string id)
		{
			// A hover during preview ends the preview by rebuilding the slot's list.
			if (this._Titlelists.testview)
			{
				this._Titlelists.UpdateData(this.select);
				return;
			}
			this.OnSkillComment(id);
		}

		public List<TitleDataSet> GetFilter(ItemData im, int pos)
		{
			List<TitleDataSet> list = new List<TitleDataSet>();
			if (im!=null)
			{
				int medalId = EmployData.GetMedalId(im);
				// Position 0 means no position filter. For positions 1 and 2, titles with pos 0
				// are admitted as well.
				if (pos == 0)
				{
					list = LDTitleDataSet.Instance.FindAll((TitleDataSet a) => a.medal[0] == medalId);
				}
				else
				{
					list = LDTitleDataSet.Instance.FindAll((TitleDataSet a) => a.medal[0] == medalId && (a.pos == pos || a.pos == 0));
				}
				// Logs the item id, its medal id and the match count on every call with an item.
				Debug.Log(string.Concat(new object[]
				{
					"id= ",
					im.id,
					" mx= ",
					medalId,
					" tb= ",
					list.Count
				}));
			}
			return this.GetFilterSort(list);
		}

		public List<TitleDataSet> GetFilter(int mx, int pos)
		{
			List<TitleDataSet> list = new List<TitleDataSet>();
			// An mx of -1 means no medal and gives an empty list.
			if (mx != -1)
			{
				list = LDTitleDataSet.Instance.FindAll((TitleDataSet a) => a.medal[0] == mx && (pos == 0 || a.pos == pos || a.pos == 0));
				Debug.Log("mx= " + mx + " tb= " + list.Count);
			}
			return this.GetFilterSort(list);
		}

		public List<TitleDataSet> GetFilterAll(ItemData im)
		{
			List<TitleDataSet> list = new List<TitleDataSet>();
			if (im!=null)
			{
				// The medal index is the integer after the first '-' minus one, so "a-3" gives 2.
				// An id that lacks that part makes this throw.
				int mx = int.Parse(im.id.Split('-')[1]) - 1;
				list = LDTitleDataSet.Instance.FindAll((TitleDataSet a) => a.medal[0] == mx);
			}
			return this.GetFilterSort(list);
		}

		/// <summary>
		/// Stable ordering by pos 1, 0, 2 that leaves out entries with any other pos. For example,
		/// [0, 2, 1] becomes [1, 0, 2].
		/// </summary>
		public List<TitleDataSet> GetFilterSort(List<TitleDataSet> tb)
		{
			List<TitleDataSet> list = new List<TitleDataSet>();
			int[] array = new int[]
			{
				1,
				0,
				2
			};
			for (int i = 0; i < 3; i++)
			{
				for (int j = 0; j < tb.Count; j++)
				{
					if (tb[j].pos == array[i])
					{
						list.Add(tb[j]);
					}
				}
			}
			return list;
		}

		public List<TitleDataSet> GetFilterSelect(int im)
		{
			// Slot 0 filters position 1 and slot 1 filters position 2.
			return this.GetFilter(im, this.select + 1);
		}

		public TitleDataSet GetFilterSelectFirst(int im)
		{
			List<TitleDataSet> filter = this.GetFilter(im, this.select + 1);
			if (filter.Count <= 0)
			{
				// Returns null when the filter finds nothing.
				return null;
			}
			return filter[0];
		}

		public void Show()
		{
			this._panel.SetActive(true);
			this._parent.OnInitMedal();
			this.DrawUpdate();
		}

		public void Show(int n)
		{
			this._panel.SetActive(true);
			this._parent.OnInitMedal();
			// The slot is set first so the list rebuild shows slot n.
			this.select = n;
			this._Titlelists.UpdateData(this.select);
			this.DrawUpdate();
		}

		public void Hide()
		{
			this._panel.SetActive(false);
		}

		public void OnShow(ButtonEventData e)
		{
			// Toggle: a hidden panel gets Show() and a visible one gets Hide().
			if (!this._panel.activeSelf)
			{
				this.Show();
				return;
			}
			this.Hide();
		}

		/// <summary>
		/// Owner that performs medal and title changes and the initialisation.
		/// </summary>
		[SerializeField]
		private EmpolyControl _parent;

		[SerializeField]
		[SetComponent("panel")]
		private GameObject _panel;

		[SerializeField]
		[SetComponent("this")]
		private EquipListHandler _EquipCanvas;

		[SerializeField]
		[SetComponent("panel/titlelist")]
		private TitlelistsHandler _Titlelists;

		[SerializeField]
		[SetComponent("panel/comment")]
		private ValueControl _scomment;

		/// <summary>
		/// Current medal slot, used as an index into employData.tmedal and employData.titles.
		/// </summary>
		public int select;
	}


}
