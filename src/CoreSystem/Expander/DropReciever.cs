/*
 * Receives drops of dragged objects. While enabled, it gives this object an ExpanderData if it has
 * none, links the dragged object's ExpanderData as its dropped entry, and raises onDrop with this
 * object as the target.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace CoreSystem.Expander
{
	/// <summary>
	/// ドラッグした項目（DrugExpander）を受ける所。落とされると onDrop を呼ぶ（eventData.pointerDrag が落とされた物）。
	/// 無効（enabled = false）の間は受けない。
	/// </summary>
	public class DropReciever : MonoBehaviour, IDropHandler
	{
		// 同じオブジェクトの ExpanderData（無ければ null）
		private ExpanderData _expanderData
		{
			get { return this.GetComponent<ExpanderData>(); }
		}

		/// <summary>落とされた時に呼ぶ処理</summary>
		public ExpanderButtonEvent onDrop = new ExpanderButtonEvent();

		public void OnDrop(PointerEventData eventData)
		{
			if (!this.enabled || eventData.pointerDrag == null)
			{
				return;
			}
			// Adding the component when it is absent means handlers always get a non-null
			// expanderData, and ed[1] returns the dropped data.
			ExpanderData ed = (this._expanderData != null) ? this._expanderData : this.gameObject.AddComponent<ExpanderData>();
			// This is null when the dragged object has no ExpanderData, and the link stays until
			// the next drop.
			ed.dropped = eventData.pointerDrag.GetComponent<ExpanderData>();
			this.onDrop.Invoke(new ButtonEventData
			{
				expanderData = ed,
				selectTarget = this.gameObject,
				eventData = eventData
			});
		}
	}
}
