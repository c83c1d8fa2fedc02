/*
 * Makes an object draggable. A drag that begins while enabled sets isDrag and points pointerDrag
 * at this object, which DropReciever reads on drop. When that drag ends, onEndDrug is raised with
 * this object's ExpanderData, which may be null.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace CoreSystem.Expander
{
	/// <summary>
	/// ドラッグできる項目。ドラッグ中は pointerDrag がこのオブジェクトになり、離すと onEndDrug を呼ぶ。
	/// 無効（enabled = false）の間はドラッグしない。
	/// </summary>
	public class DrugExpander : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		// 同じオブジェクトの ExpanderData（無ければ null）
		private ExpanderData _expanderData
		{
			get { return this.GetComponent<ExpanderData>(); }
		}

		/// <summary>ドラッグを終えた時に呼ぶ処理</summary>
		public ExpanderButtonEvent onEndDrug = new ExpanderButtonEvent();

		/// <summary>ドラッグ中か</summary>
		public bool isDrag { get; private set; }

		public void OnBeginDrag(PointerEventData eventData)
		{
			if (!this.enabled)
			{
				return;
			}
			this.isDrag = true;
			eventData.pointerDrag = this.gameObject;
		}

		/// <summary>
		/// The body is empty, but implementing IDragHandler is what lets the event system pick this
		/// object as the drag target.
		/// </summary>
		public void OnDrag(PointerEventData eventData)
		{
		}

		public void OnEndDrag(PointerEventData eventData)
		{
			// A drag begun while disabled never set isDrag, so its end raises nothing.
			if (!this.isDrag)
			{
				return;
			}
			this.isDrag = false;
			this.onEndDrug.Invoke(new ButtonEventData
			{
				expanderData = this._expanderData,
				selectTarget = this.gameObject,
				eventData = eventData
			});
		}
	}
}
