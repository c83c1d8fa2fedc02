/*
 * Draws one cell of the equipment list, with the item icon and its free count, and forwards
 * selections to the owning EquipListHandler.
 */
using System;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using UnityEngine;
using UnityEngine.UI;

namespace EquipScene
{
	public class EquipListBlockHandler : CoreMonoBehaviour
	{
		[SerializeField] EquipListHandler _parent;
		[SerializeField, SetComponent("panel")] GameObject _panel;
		[SerializeField, SetComponent("panel/item")] Image _item;
		[SerializeField, SetComponent("panel/count")] ValueControl _count;

		[SerializeField, SetComponent("Button")] ButtonExpander _Button;

		[SerializeField, SetComponent("Button")] ExpanderData _expanderData;

		public ItemData _data;
		[SerializeField] bool _medalMode = false;

		void Start()
		{
		}
		void Update()
		{
		}

		/// <summary>
		/// A null item hides the panel and clears the button data. Otherwise the count is max minus
		/// equips, e.g. 5 owned with 2 equipped shows 3. In medal mode the icon turns gray unless
		/// an employ unit is selected and GetEmployGrowth accepts the item.
		/// </summary>
		public void SetData(ItemData obj)
		{
			if (obj != null)
			{
				_expanderData.Set(obj);
				_data = obj;
				if (!_data.id.IsEmpty())
				{
					string path = "itemresource@{0}:{1}".Params(_data.id.Split('-')[0], _data.id);
					AssetLoad.UpdateImage(_item, path);
				}
				// The color is reset to white on each call so gray from an earlier medal-mode call
				// does not carry over.
				_item.color = Color.white;
				_count.value1 = _data.max - _data.equips;
				if (_medalMode)
				{
					var efn = FunctionSet.Instance.employ;
					bool b = efn.employData.selectUnit != null ? FunctionSet.Instance.employ.GetEmployGrowth(efn.employData.selectUnit, obj) : false;
					_item.color = b ? Color.white : Color.gray;
				}

				_panel.SetActive(true);
			}
			else
			{
				_expanderData.Set(null);
				_data = null;
				_panel.SetActive(false);
			}
		}

		public void OnSelect(ButtonEventData e)
		{
			_parent.OnSelect(e);
		}
		public void OnDoubleClick(ButtonEventData e)
		{

		}
	}
}
