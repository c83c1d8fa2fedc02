/*
 * Fills a small division panel from a DivisionData: text fields and stat gauges come straight from
 * the data, and up to six face icons are resolved from the division's member indexes. GetUnit
 * turns those indexes into UnitData from the saved enemy or player list, with null for empty or
 * out-of-range slots. ClearData hides the panel and drops the data, and OnUnitInfoView sends one
 * member of the current data to an IShowInfo component.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using CoreSystem;
using TMPro;
using DataSet;
using CoreSystem.Expander;


/// <summary>
/// 簡易中隊ハンドラクラス
/// </summary>
public class MapSmallDivisionHandler : StatusHandlerBase
{

	[SerializeField, SetComponent("panel/num")]
	private TextMeshProUGUI _num;
	[SerializeField, SetComponent("panel/unique")]
	private TextMeshProUGUI _unique;
	[SerializeField, SetComponent("panel/Pow")]
	private ValueControl _Pow;
	[SerializeField, SetComponent("panel/Def")]
	private ValueControl _Def;
	[SerializeField, SetComponent("panel/Spd")]
	private ValueControl _Spd;
	[SerializeField, SetComponent("panel/Wis")]
	private ValueControl _Wis;
	[SerializeField, SetComponent("panel/Life")]
	private ValueControl _Life;
	[SerializeField, SetComponent("panel/GaugeSp")]
	private ValueControl _GaugeSp;
	[SerializeField, SetComponent("panel/APar")]
	private ValueControl _APar;

	[SerializeField, SetComponent("panel/UnitIcon/icon_leader")]
	private RectTransform _LeaderImage;
	private int _Leader = 0;

	[SerializeField, SetComponent("panel/TCost")]
	private ValueControl _TCost;
	[SerializeField, SetComponent("panel/UnitIcon/face{0}/Icon", 6)]
	private Image[] _Icons;

	[SerializeField, SetComponent("panel")]
	private GameObject _panel;
	[SerializeField, SetComponent("Background/Panel/Toggle/Label")]
	private TextMeshProUGUI _LabelSkill;

	[SerializeField]
	private GameObject _showInfo;
	[SerializeField]
	private viewCallbackEvent _viewCallback;

	[SerializeField]
	private bool _revLeader = false;

	public DivisionData data { get; private set; }

	private void Start()
	{

	}
	private void Update()
	{

	}
	public void ClearData()
	{
		// After this, OnUnitInfoView must not be called until SetData runs again, because it reads
		// data.unit directly.
		data = null;
		_panel.SetActive(false);

	}
	/// <summary>
	/// インフォメーション表示
	/// </summary>
	/// <param name="obj"></param>
	public override void SetData(params object[] obj)
	{
		// A null first argument leaves the previous data and panel state untouched; only a
		// non-null one is cast and shown.
		if (obj[0] != null)
		{
			data = (DivisionData)obj[0];
			// The index is zero-based, so index 0 is shown as "1".
			_num.text = (data.index + 1).ToString();
			_unique.text = data.unique;
			// The life gauge gets the same HP as value and max, so it is drawn full.
			_Life.value1 = data.HP;
			_Life.max1 = data.HP;
			_Pow.value1 = data.POW;
			_Def.value1 = data.DEF;
			_Spd.value1 = data.SPD;
			_Wis.value1 = data.WIS;

			// Any dominion other than the player's reads from the enemy unit list.
			List<UnitData> uds = GetUnit(data.divs, !(data.dominion == DataSetDef.PLYER_DOMINION));
			// Each of the six icons is hidden first and shown again only when its slot has a unit,
			// so icons from an earlier division never stay visible. The list from GetUnit must
			// hold at least six entries.
			for (int j = 0; j < 6; j++)
			{
				_Icons[j].gameObject.SetActive(false);
				if (uds[j] != null)
				{
					Debug.Log(StringExtensions.Params("uds[{0}] = {1}", j, StringExtensions.Params("unitresource@bfs{0}:ic{0}", uds[j].image1[0])));

					_Icons[j].sprite = AssetLoad.Load<Sprite>(StringExtensions.Params("unitresource@bfs{0}:ic{0}", uds[j].image1[0]));
					_Icons[j].gameObject.SetActive(true);
				}
			}
			_panel.SetActive(true);
		}
	}

	/// <summary>
	/// 編成中のインデックスから中隊の持つ人をゲット
	/// </summary>
	/// <param name="divs">中隊</param>
	/// <param name="b">敵かどうか</param>
	/// <returns></returns>
	public List<UnitData> GetUnit(List<int> divs, bool b)
	{
		// Indexes in divs point into this list, so the enemy flag must match the division's side.
		List<UnitData> luds = b ? UserDataSet.Save.unitData.enemy : UserDataSet.Save.unitData.player;
		List<UnitData> divx = new List<UnitData>();
		for (int i = 0; i < DataSetDef.DIVISIONDATASET_DIVS; i++)
		{
			// An entry counts only if it is above NONINDEX and below the list size; anything else
			// adds null, so the result always has DIVISIONDATASET_DIVS entries in slot order.
			if (divs[i] > DataSetDef.NONINDEX && divs[i] < luds.Count)
			{
				divx.Add(luds[divs[i]]);
			}
			else
			{
				divx.Add(null);
			}
		}
		return divx;
	}
	public void OnUnitInfoView(ButtonEventData e)
	{
		// The button index selects from data.unit, not from the list GetUnit builds, and data must
		// already be set.
		UnitData ud = data.unit[e.buttonIndex];
		if (ud != null)
		{
			_showInfo.GetComponent<IShowInfo>().InfomationDrawData(ud);
		}
	}

	[System.Serializable]
	public class viewCallbackEvent : UnityEvent<int> { }

}
