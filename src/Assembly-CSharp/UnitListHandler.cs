/*
 * Drives a paged unit list screen with six menu modes. SetData gets the mode's unit list and three
 * counts from an IUnitListHandler on the same object. In category and favorite modes it filters
 * and sorts that list by the shared static SwitchFlag, then shows the matching button group.
 * SetDataPage hands each unit block its slot for the slider's page; in division and storage modes
 * it also wires six rows of per-division buttons. SetData has to run before SetDataPage, because
 * only SetData fetches the handler and rebuilds the list. Drop, drag and double-click events are
 * passed on to serialized events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using DG.Tweening;
using UnityEngine;

public class UnitListHandler : CoreMonoBehaviour, IModalStartDelay, CoreSystem.Expander.IValuePagesSlider2Control
{
	/// <summary>
	/// Static, so the filter settings are shared by every instance; Start only calls Reset2, which
	/// leaves the search, job, type, divine and equip choices in place.
	/// </summary>
	public static SwitchFlag switchs = new SwitchFlag();

	[SerializeField]
	private MenuMode _menuMode;

	[SerializeField]
	private UnitBlockHandler[] _block;

	[SetComponent("pages")]
	[SerializeField]
	private ValueControl _pages;

	/// <summary>
	/// Used only by the page add and sub buttons, separately from the slider's page.
	/// </summary>
	private int _page;

	[SetComponent("buttonplate/Division")]
	[SerializeField]
	private ButtonExpander _Division;

	[SetComponent("buttonplate/Stor")]
	[SerializeField]
	private ButtonExpander _Stor;

	[SetComponent("buttonplate/favorite")]
	[SerializeField]
	private ButtonExpander _Favorite;

	[SetComponent("buttonplate/Sub{0}", 3)]
	[SerializeField]
	private ButtonExpander[] _Sub;

	[SetComponent("filterset")]
	[SerializeField]
	private UnitListFilterHandler _filterset;

	[SerializeField]
	[SetComponent("unitlist/count/count{0}", 3)]
	private ValueControl[] _count;

	[SerializeField]
	[SetComponent("unitlist/vcount")]
	private ValueControl _vcount;

	[SetComponent("unitlist/listbuton")]
	[SerializeField]
	private GameObject _listbuton;

	[SetComponent("unitlist/divbuton")]
	[SerializeField]
	private GameObject _divbuton;

	[SetComponent("unitlist/divbutton/stor{0}", 6)]
	[SerializeField]
	private ButtonExpander[] _stors;

	[SetComponent("unitlist/divbutton/delete{0}", 6)]
	[SerializeField]
	private ButtonExpander[] _deletes;

	[SetComponent("unitlist/divbutton/set{0}", 6)]
	[SerializeField]
	private ButtonExpander[] _set;

	[SetComponent("unitlist/divbutton/drop{0}", 6)]
	[SerializeField]
	private ButtonExpander[] _drop;

	/// <summary>
	/// Fetched lazily on the first SetData.
	/// </summary>
	private IUnitListHandler _IUnitListHandler;

	[SerializeField]
	private bool _motherOpen;

	[SerializeField]
	private ExpanderButtonEvent _OnDrop;

	[SerializeField]
	private ExpanderButtonEvent _OnEndDrug;

	[SerializeField]
	private ExpanderButtonEvent _OnDoubleClick;

	[SerializeField]
	private ExpanderButtonEvent _OnNumberDoubleClick;

	[SerializeField]
	protected ExpanderButtonEvent _OnSelect;

	[SerializeField]
	private UnitInfoHandler _UnitInfoHandler;

	[SerializeField]
	private ValuePagesSlider2Control _slider;

	private List<DataSet.UnitData> _unitList = new List<DataSet.UnitData>();

	public MenuMode menuMode
	{
		get
		{
			return this._menuMode;
		}
		set
		{
			this._menuMode = value;
		}
	}

	private List<DataSet.UnitData> _datas
	{
		get
		{
			return UserDataSet.Save.unitData.player;
		}
	}

	private void Awake()
	{
		// Registers this object with the slider as its page event target.
		this._slider.SetEvent(this);
	}

	private void Start()
	{
		// Clears only the employ, compti and division filters at startup.
		UnitListHandler.switchs.Reset2();
		this._filterset.SetMenu();
		this.SetMenu(this._menuMode);
	}

	private void Update()
	{
	}

	public void SetMenuSwitch(ButtonEventData e)
	{
		// Button indexes map to modes by enum order, so index 4 selects division; switching modes
		// always returns to page 0.
		this._menuMode = (MenuMode)Enum.ToObject(typeof(MenuMode), e.buttonIndex);
		this._slider.page = 0;
		this.SetMenu(this._menuMode);
		this.SetData(this._slider.page);
	}

	/// <summary>
	/// Enables every mode button, then disables only the one for the current mode so it can't be
	/// pressed again.
	/// </summary>
	public void SetMenu(MenuMode m)
	{
		this._menuMode = m;
		this._Favorite.interactable = true;
		this._Division.interactable = true;
		this._Stor.interactable = true;
		for (int i = 0; i < this._Sub.Length; i++)
		{
			this._Sub[i].interactable = true;
		}
		switch (this._menuMode)
		{
		case MenuMode.cate0:
			this._Sub[0].interactable = false;
			break;
		case MenuMode.cate1:
			this._Sub[1].interactable = false;
			break;
		case MenuMode.cate2:
			this._Sub[2].interactable = false;
			break;
		case MenuMode.favorite:
			this._Favorite.interactable = false;
			break;
		case MenuMode.division:
			this._Division.interactable = false;
			break;
		case MenuMode.stor:
			this._Stor.interactable = false;
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// The page shown is taken from the slider rather than from pn.
	/// </summary>
	public void SetData(int pn)
	{
		this._vcount.value1 = 0.0;
		if (this._IUnitListHandler == null)
		{
			this._IUnitListHandler = base.GetComponent<IUnitListHandler>();
		}
		this._unitList.Clear();
		this._unitList = this._IUnitListHandler.GetUnitList(this._menuMode);
		// Expects at least three counts back.
		int[] unitCount = this._IUnitListHandler.GetUnitCount();
		this._count[0].value1 = unitCount[0];
		this._count[1].value1 = unitCount[1];
		this._count[2].value1 = unitCount[2];
		// Division and storage modes skip filtering, so the visible count stays at the 0 set
		// above.
		switch (this._menuMode)
		{
		case MenuMode.cate0:
		case MenuMode.cate1:
		case MenuMode.cate2:
		case MenuMode.favorite:
			this._unitList = this.SetDataFilter(this._unitList);
			this._listbuton.SetActive(true);
			this._divbuton.SetActive(false);
			break;
		case MenuMode.division:
		case MenuMode.stor:
			this._listbuton.SetActive(false);
			this._divbuton.SetActive(true);
			break;
		}
		this.SetDataPage(this._slider.page);
	}

	/// <summary>
	/// In division and storage modes each row is a division: row r shows division pn + r, so pn + 5
	/// must be a valid division index. Blocks are six per row, and block j uses list index pn * 6 +
	/// j.
	/// </summary>
	public void SetDataPage(int pn)
	{
		if (this.menuMode == MenuMode.stor || this.menuMode == MenuMode.division)
		{
			this._slider.SetMax(UserDataSet.Save.divisions.player.Count, 6);
			int i = 0;
			int num = pn;
			while (i < 6)
			{
				if (this._stors != null && this._deletes != null)
				{
					FunctionSets.DivUnitData data = new FunctionSets.DivUnitData();
					data.num = num;
					// Storage rows carry the token "stors" and division rows carry "units".
					data.token = ((this.menuMode != MenuMode.stor) ? "units" : "stors");
					bool flag = true;
					if (this.menuMode == MenuMode.division)
					{
						DataSet.DivisionData t = UserDataSet.Save.divisions.player[num];
						// In division mode a row's buttons work only when the division is a leader
						// and IsPositionEnable is false; in storage mode they always work.
						flag = !t.IsPositionEnable && t.IsLeader;
					}
					if (this._stors[i] != null)
					{
						(this._stors[i].MLabelTarget as TMPro.TMP_Text).text = (num + 1).ToString();
						this._stors[i].expanderData.Set(data);
						this._stors[i].SetInteractable(flag, new bool[] { true, true });
						this._stors[i].GetComponent<DrugExpander>().enabled = flag;
					}
					if (this._deletes[i] != null)
					{
						this._deletes[i].buttonIndex = num;
						this._deletes[i].SetInteractable(flag, new bool[] { true, true });
					}
				}
				// The set and drop buttons are wired only in division mode.
				if (this._set != null && this._drop != null && this.menuMode == MenuMode.division)
				{
					FunctionSets.DivUnitData data2 = new FunctionSets.DivUnitData();
					data2.num = num;
					data2.token = "units";
					DataSet.DivisionData divisionData = UserDataSet.Save.divisions.player[num];
					bool flag2 = !divisionData.IsPositionEnable && divisionData.IsLeader;
					if (this._set[i] != null)
					{
						this._set[i].buttonIndex = num;
						this._set[i].SetInteractable(flag2, new bool[] { true, true });
					}
					if (this._drop[i] != null)
					{
						this._drop[i].buttonIndex = num;
						this._drop[i].SetInteractable(flag2, new bool[] { true, true });
					}
				}
				i++;
				num++;
			}
		}
		else
		{
			// Outside division and storage modes the slider range comes from the filtered list
			// length, with six blocks per row.
			this._slider.SetMaxHight(this._unitList.Count, this._block.Length, 6);
		}
		for (int j = 0; j < this._block.Length; j++)
		{
			int num2 = pn * 6 + j;
			FunctionSets.DivUnitData data3 = new FunctionSets.DivUnitData();
			data3.division = null;
			// An index past the end of the list gives an empty slot with a null unit.
			data3.unit = ((num2 < 0 || num2 >= this._unitList.Count) ? null : this._unitList[num2]);
			// For example, page 2 and block 7 give list index 19, row 3 and position 19.
			data3.num = num2 / 6;
			data3.pos = num2;
			data3.token = "unit";
			data3.mother = -1;
			// The handler sees the slot data before the lock flags below are set; the block
			// receives it only after they are.
			this._IUnitListHandler.SetDivUnitData(data3);
			switch (this._menuMode)
			{
			case MenuMode.cate0:
			case MenuMode.cate1:
			case MenuMode.cate2:
			case MenuMode.favorite:
				// A list slot's first lock follows the unit's standby state, and an empty slot
				// gets false.
				data3.numLock[0] = ((data3.unit != null) ? data3.unit.IsStandbyEnable : false);
				data3.numLock[1] = true;
				break;
			case MenuMode.division:
			{
				// In division mode both locks follow the row's division, so every block in a row
				// shares them.
				bool flag3 = !UserDataSet.Save.divisions.player[data3.num].IsPositionEnable;
				data3.numLock[0] = flag3;
				data3.numLock[1] = flag3;
				break;
			}
			case MenuMode.stor:
				data3.numLock[0] = false;
				data3.numLock[1] = true;
				break;
			}
			this._block[j].SetData(data3);
		}
	}

	/// <summary>
	/// Passing true jumps back to the first page before the list is rebuilt.
	/// </summary>
	public void UpdateData(bool rst = false)
	{
		if (rst)
		{
			this._slider.page = 0;
		}
		this.SetData(this._slider.page);
	}

	/// <summary>
	/// Redraws the current page from the list already built, without fetching or filtering again,
	/// then clears the unit info handler's stack.
	/// </summary>
	public void UpdateDataPage()
	{
		this.SetDataPage(this._slider.page);
		this._UnitInfoHandler.ClearStack();
	}

	/// <summary>
	/// Each unit must pass every gate. Once a CheckFlag call gets false it returns false, so a
	/// rejection always carries through to the end. The result is sorted and its length goes to the
	/// visible count.
	/// </summary>
	public List<DataSet.UnitData> SetDataFilter(List<DataSet.UnitData> ul)
	{
		List<DataSet.UnitData> list = new List<DataSet.UnitData>();
		for (int i = 0; i < ul.Count; i++)
		{
			DataSet.UnitData ud = ul[i];
			bool flag = true;
			// A non-empty search is a substring match on the field chosen by searchs; any other
			// searchs value matches everything.
			if (!UnitListHandler.switchs.search.IsEmpty())
			{
				switch (UnitListHandler.switchs.searchs)
				{
				case 0:
					if (!ud.unique.Contains(UnitListHandler.switchs.search))
					{
						flag = false;
					}
					break;
				case 1:
					if (!ud.tribe.Contains(UnitListHandler.switchs.search))
					{
						flag = false;
					}
					break;
				case 2:
					if (!ud.special.Contains(UnitListHandler.switchs.search))
					{
						flag = false;
					}
					break;
				case 3:
					if (!ud.GetSkillNames().Contains(UnitListHandler.switchs.search))
					{
						flag = false;
					}
					break;
				}
			}
			// employ[0] governs units whose release is 1 and employ[1] those whose release is 0,
			// so turning off employ[0] hides only release-1 units.
			flag = this.CheckFlag(flag, UnitListHandler.switchs.employ[0], ud.release, 1);
			flag = this.CheckFlag(flag, UnitListHandler.switchs.employ[1], ud.release, 0);
			flag = this.CheckFlag(flag, UnitListHandler.switchs.jobs, ud.job);
			// A unit is dropped when its type string equals the type name of any switched-off type
			// slot.
			flag = this.CheckFlag(flag, UnitListHandler.switchs.types, (int j) => ud.TYPE == DataSetDef.STR_UNITDATASET_TYPE[j]);
			if (flag)
			{
				// A unit with a second divine passes when either of its divines is enabled; with
				// only one, that divine decides.
				if (ud.divine[1] != -1)
				{
					bool b = this.CheckFlag(true, UnitListHandler.switchs.divines, ud.divine[0]);
					bool a = this.CheckFlag(true, UnitListHandler.switchs.divines, ud.divine[1]);
					if (!b && !a)
					{
						flag = false;
					}
				}
				else
				{
					flag = this.CheckFlag(flag, UnitListHandler.switchs.divines, ud.divine[0]);
				}
			}
			if (flag)
			{
				// Passes when any of the three equip IDs is enabled; an ID outside the 14 slots
				// counts as enabled.
				bool b2 = this.CheckFlag(true, UnitListHandler.switchs.equips, ud.unitDatas.equipID[0]);
				bool a2 = this.CheckFlag(true, UnitListHandler.switchs.equips, ud.unitDatas.equipID[1]);
				bool flag2 = this.CheckFlag(true, UnitListHandler.switchs.equips, ud.unitDatas.equipID[2]);
				if (!b2 && !a2 && !flag2)
				{
					flag = false;
				}
			}
			// divs 1 keeps only units assigned to a division, 2 keeps only unassigned ones, and
			// any other value keeps both.
			switch (UnitListHandler.switchs.divs)
			{
			case 1:
				if (ud.DIVISION == null)
				{
					flag = false;
				}
				break;
			case 2:
				if (ud.DIVISION != null)
				{
					flag = false;
				}
				break;
			}
			if (flag)
			{
				list.Add(ud);
			}
		}
		list = this.CheckSort(UnitListHandler.switchs.sorts, UnitListHandler.switchs.sortupdown, list);
		this._vcount.value1 = list.Count;
		return list;
	}

	/// <summary>
	/// Descending when b is true. Both orderings are stable, so equal keys keep their input order.
	/// </summary>
	public List<DataSet.UnitData> CheckSortExec<TKey>(bool b, List<DataSet.UnitData> d, Func<DataSet.UnitData, TKey> fc)
	{
		if (b)
		{
			return d.OrderByDescending((DataSet.UnitData a) => fc(a)).ToList();
		}
		return d.OrderBy((DataSet.UnitData a) => fc(a)).ToList();
	}

	/// <summary>
	/// An unknown sort mode returns the same list unsorted.
	/// </summary>
	public List<DataSet.UnitData> CheckSort(int m, bool b, List<DataSet.UnitData> d)
	{
		switch (m)
		{
		case 0:
			return this.CheckSortExec<int>(b, d, (DataSet.UnitData a) => a.index);
		case 1:
			return this.CheckSortExec<string>(b, d, (DataSet.UnitData a) => a.unique);
		case 2:
			return this.CheckSortExec<int>(b, d, (DataSet.UnitData a) => a.levelData.level);
		case 3:
			return this.CheckSortExec<int>(b, d, (DataSet.UnitData a) => a.hp.max);
		case 4:
			return this.CheckSortExec<int>(b, d, (DataSet.UnitData a) => a.unitDatas.rank);
		case 5:
			return this.CheckSortExec<int>(b, d, (DataSet.UnitData a) => a.status.pow);
		case 6:
			return this.CheckSortExec<int>(b, d, (DataSet.UnitData a) => a.status.def);
		case 7:
			return this.CheckSortExec<int>(b, d, (DataSet.UnitData a) => a.status.wis);
		case 8:
			return this.CheckSortExec<int>(b, d, (DataSet.UnitData a) => a.status.spd);
		case 9:
			return this.CheckSortExec<int>(b, d, (DataSet.UnitData a) => a.cost);
		default:
			return d;
		}
	}

	/// <summary>
	/// Fails only when slot c exists and is off; for example c = 2 with b[2] false gives false,
	/// while c = 20 on 7 slots keeps rc.
	/// </summary>
	public bool CheckFlag(bool rc, bool[] b, int c)
	{
		return this.CheckFlag(rc, b, (int i) => c == i);
	}

	/// <summary>
	/// When rc is false it is returned as is; otherwise the result is false as soon as any index
	/// chosen by c has its slot switched off.
	/// </summary>
	public bool CheckFlag(bool rc, bool[] b, Func<int, bool> c)
	{
		bool result = rc;
		if (rc)
		{
			for (int i = 0; i < b.Length; i++)
			{
				if (c(i) && !b[i])
				{
					result = false;
					break;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Rejects only when the value n equals the case c and that case's switch b is off.
	/// </summary>
	public bool CheckFlag(bool rc, bool b, int n, int c)
	{
		bool result = rc;
		if (rc && n == c && !b)
		{
			result = false;
		}
		return result;
	}

	public void SetMenuMode(MenuMode m)
	{
	}

	public void UpdateStatus()
	{
		for (int i = 0; i < this._block.Length; i++)
		{
			this._block[i].UpdateStatus();
		}
	}

	/// <summary>
	/// Wraps past the pages control's value2 back to 0, so with value2 = 3 the page goes 3, then 0.
	/// </summary>
	public void OnPageAdd(ButtonEventData e)
	{
		this._page++;
		this._page = ((this._page <= (int)this._pages.value2) ? this._page : 0);
		this.SetDataPage(this._page);
	}

	public void OnPageSub(ButtonEventData e)
	{
		this._page--;
		// Stepping below 0 wraps to the last page, value2.
		this._page = ((this._page >= 0) ? this._page : ((int)this._pages.value2));
		this.SetDataPage(this._page);
	}

	public void OnFilterShow(ButtonEventData e)
	{
		this._filterset.gameObject.SetActive(!this._filterset.gameObject.activeSelf);
		// The button's sprite follows the panel's new open state.
		e.selectTarget.GetComponent<ButtonExpander>().SetSwapSpriteDisble(this._filterset.gameObject.activeSelf);
	}

	public void OnSetFavorite(ExpanderData e)
	{
		// Ignored in division and storage modes.
		if (this.menuMode != MenuMode.stor && this.menuMode != MenuMode.division)
		{
			FunctionSets.DivUnitData divUnitData = e.Get<FunctionSets.DivUnitData>();
			divUnitData.unit.favorite = !divUnitData.unit.favorite;
			// Only redraws the blocks and doesn't refilter, so in favorite mode an unfavorited
			// unit stays listed until the next SetData.
			for (int i = 0; i < this._block.Length; i++)
			{
				this._block[i].UpdateData();
			}
		}
	}

	public void OnDrop(ButtonEventData e)
	{
		this._OnDrop.Invoke(e);
	}

	public void OnEndDrug(ButtonEventData e)
	{
		this._OnEndDrug.Invoke(e);
	}

	public void OnDoubleClick(ButtonEventData e)
	{
		this._OnDoubleClick.Invoke(e);
	}

	/// <summary>
	/// In division mode the double click is passed on. In storage mode it resets the temporary
	/// divisions at the clicked index, reapplies leader integrity and rebuilds the list. Other
	/// modes ignore it.
	/// </summary>
	public void OnNumberDoubleClick(ButtonEventData e)
	{
		switch (this._menuMode)
		{
		case MenuMode.division:
			this._OnNumberDoubleClick.Invoke(e);
			break;
		case MenuMode.stor:
			FunctionSet.Instance.division.ResetTempDivs(e.buttonIndex);
			FunctionSet.Instance.division.SetLeaderIntegrityAll();
			this.UpdateData(false);
			break;
		}
	}

	public void OnPageSlider(float e)
	{
		// Rebuilds from the slider's own page, so the slider value passed in isn't read.
		this.UpdateData(false);
	}

	/// <summary>
	/// Every slot set to true means no filtering. Slot counts: jobs 7, types 13, divines 6, mothers
	/// 14, equips 14, employ 2, compti 4; jobs, divines and equips are indexed by the unit's raw
	/// values.
	/// </summary>
	public class SwitchFlag
	{
		public int searchs;

		public string search;

		public int jobsopt;

		public bool[] jobs;

		public bool[] types;

		public bool[] divines;

		public bool[] mothers;

		public bool[] equips;

		public bool[] employ;

		public bool[] compti;

		public int divs;

		public bool sortupdown;

		public int sorts;

		public SwitchFlag()
		{
			this.Reset();
		}

		public void Reset()
		{
			this.searchs = 0;
			this.search = "";
			this.jobsopt = -1;
			this.jobs = new bool[7];
			for (int i = 0; i < this.jobs.Length; i++)
			{
				this.jobs[i] = true;
			}
			this.types = new bool[13];
			for (int j = 0; j < this.types.Length; j++)
			{
				this.types[j] = true;
			}
			this.divines = new bool[6];
			for (int k = 0; k < this.divines.Length; k++)
			{
				this.divines[k] = true;
			}
			// 母体の絞り込み（UnitListFilterHandler の母体ボタン 14 個）
			this.mothers = new bool[14];
			for (int h = 0; h < this.mothers.Length; h++)
			{
				this.mothers[h] = true;
			}
			this.equips = new bool[14];
			for (int l = 0; l < this.equips.Length; l++)
			{
				this.equips[l] = true;
			}
			this.employ = new bool[2];
			for (int m = 0; m < this.employ.Length; m++)
			{
				this.employ[m] = true;
			}
			this.compti = new bool[4];
			for (int n = 0; n < this.compti.Length; n++)
			{
				this.compti[n] = true;
			}
			this.sortupdown = false;
			this.sorts = 0;
			this.divs = 0;
		}

		/// <summary>
		/// A partial reset: search text, sort order and the job, type, divine, mother and equip
		/// slots keep their current values.
		/// </summary>
		public void Reset2()
		{
			this.employ = new bool[2];
			for (int i = 0; i < this.employ.Length; i++)
			{
				this.employ[i] = true;
			}
			this.compti = new bool[4];
			for (int j = 0; j < this.compti.Length; j++)
			{
				this.compti[j] = true;
			}
			this.divs = 0;
		}
	}

	/// <summary>
	/// The order matters, because SetMenuSwitch converts button indexes straight to these values.
	/// </summary>
	public enum MenuMode
	{
		cate0,
		cate1,
		cate2,
		favorite,
		division,
		stor
	}
}
