/*
 * Connects pointer events on a list item to an InfoHandlerBase panel. Entering sends the item's
 * ExpanderData.Data to the panel and redraws it. Leaving, when NotClear is false, returns the
 * panel to its pinned data. Clicking pins the data and raises onClick with it. UpdateCheck is a
 * polling step that sends the data again if the item's data changed while the pointer stays on it,
 * and subclasses define what counts as the same data through CheckEqualsStack.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using CoreSystem.Expander;

namespace CoreSystem
{
	/// <summary>
	/// 一覧の項目に付き、ポインタが重なると項目のデータ（同じオブジェクトの ExpanderData）を情報パネルに出す。
	/// 押すとデータを情報パネルに固定し、onClick にデータを渡す（EquipControl.OnSetEquip(object) などの受け口）。
	/// </summary>
	public abstract class InfoReceiverBase : CoreMonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
	{
		/// <summary>項目を押した時、項目のデータを受ける処理（シーンで結び付ける）</summary>
		public InfoReceiverEvent onClick = new InfoReceiverEvent();

		/// <summary>項目のデータ（同じオブジェクトの ExpanderData、無ければ付ける）</summary>
		protected ExpanderData _ExpanderData
		{
			get
			{
				// Reading this property adds an ExpanderData when none is present, so it can
				// change the object.
				ExpanderData ed = this.GetComponent<ExpanderData>();
				return (ed != null) ? ed : this.gameObject.AddComponent<ExpanderData>();
			}
		}

		/// <summary>出す先の情報パネル</summary>
		[SerializeField]
		public InfoHandlerBase infoHandlerBase;

		/// <summary>ポインタが外れても表示を残すか</summary>
		public bool NotClear = true;

		/// <summary>ポインタが重なっているか</summary>
		protected bool _isEnter;

		/// <summary>二つのデータが同じ物か</summary>
		public abstract bool CheckEqualsStack(object stack, object data);

		/// <summary>
		/// 毎フレームの確認：重なっている間に項目のデータが変わった（頁送りなど）なら出し直す。
		/// </summary>
		public void UpdateCheck()
		{
			if (!this._isEnter || this.infoHandlerBase == null || this._ExpanderData == null)
			{
				return;
			}
			object data = this._ExpanderData.Data;
			// Compares against what the panel shows now, not its pinned data; a mismatch, for
			// example after a page change, runs OnPointerEnter again.
			if (data != null && !this.CheckEqualsStack(this.infoHandlerBase.GetData<object>(), data))
			{
				// Passing null works because OnPointerEnter never reads its event argument.
				this.OnPointerEnter(null);
			}
		}

		public virtual void OnPointerEnter(PointerEventData ev)
		{
			this._isEnter = true;
			// Null data leaves the panel as it was, still showing the earlier data.
			if (this.infoHandlerBase != null && this._ExpanderData != null && this._ExpanderData.Data != null)
			{
				this.infoHandlerBase.SetData(this._ExpanderData.Data);
				this.infoHandlerBase.OnShow();
			}
		}

		public virtual void OnPointerExit(PointerEventData ev)
		{
			this._isEnter = false;
			// NotClear defaults to true, which keeps the last hovered data shown; when it is
			// false, OnHide returns the panel to the pinned item or clears it.
			if (!this.NotClear && this.infoHandlerBase != null)
			{
				this.infoHandlerBase.OnHide();
			}
		}

		/// <summary>押した時：項目のデータを情報パネルに固定し、onClick に渡す。空き行（データが無い、またはユニットの無い DivUnitData の行）は何もしない。</summary>
		public virtual void OnPointerClick(PointerEventData ev)
		{
			object data = this._ExpanderData.Data;
			FunctionSets.DivUnitData row = data as FunctionSets.DivUnitData;
			// Empty rows neither pin anything nor raise onClick.
			if (data == null || (row != null && !row.IsUnit))
			{
				return;
			}
			if (this.infoHandlerBase != null)
			{
				this.infoHandlerBase.SetDataStack(data);
			}
			// Listeners receive the raw object and must cast it themselves.
			this.onClick.Invoke(data);
		}
	}

	/// <summary>項目のデータを受ける処理の並び（シーンで結び付ける）</summary>
	[Serializable]
	public class InfoReceiverEvent : UnityEvent<object>
	{
	}
}
