/*
 * Pointer handler on a medal entry that carries an ItemData. Hovering previews all of that medal's
 * titles through MedalCanvasControl.OnViewMedal. A left click made while nothing is being dragged
 * assigns the medal to the current slot. Exiting does nothing.
 */
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using UnityEngine;
using UnityEngine.EventSystems;

namespace EmployScene
{
	public class TitlelistsReceiver : CoreMonoBehaviour, IPointerEnterHandler, IEventSystemHandler, IPointerExitHandler, IPointerClickHandler
	{
		private void Start()
		{
		}

		private void Update()
		{
		}

		public void OnPointerEnter(PointerEventData ev)
		{
			ItemData itemData = this._ExpanderData.Get<ItemData>();
			if (itemData!=null)
			{
				this._medalCanvas.OnViewMedal(itemData);
			}
		}

		public void OnPointerClick(PointerEventData ev)
		{
			ItemData itemData = this._ExpanderData.Get<ItemData>();
			if (itemData!=null && !ev.pointerDrag && ev.button == PointerEventData.InputButton.Left)
			{
				this._medalCanvas.OnSetMedal(itemData);
			}
		}

		public void OnPointerExit(PointerEventData eventData)
		{
		}

		[SerializeField]
		protected ExpanderData _ExpanderData;

		[SerializeField]
		private MedalCanvasControl _medalCanvas;
	}
}
