/*
 * Base for an info panel that keeps what is shown now (_data, set on hover) apart from a pinned
 * item (_stack, set on click). SetData only stores data; drawing goes through UpdateData, which
 * calls the subclass's ViewData or ViewClear. OnHide falls back to the pinned item, so hovering
 * changes the view for a while and leaving restores the pin.
 */
using UnityEngine;

namespace CoreSystem
{
	/// <summary>
	/// 情報パネルの基底。
	/// 表示中のデータ（_data：ポインタを重ねた物）と、選択して固定したデータ（スタック）を持つ。
	/// 固定中にポインタが外れると固定したデータの表示に戻る。
	/// </summary>
	public abstract class InfoHandlerBase : CoreMonoBehaviour
	{
		/// <summary>表示中のデータ</summary>
		protected object _data;

		/// <summary>固定したデータ</summary>
		protected object _stack;

		/// <summary>固定中か</summary>
		public bool IsStack
		{
			get { return this._stack != null; }
		}

		/// <summary>データを表示に描く</summary>
		public abstract void ViewData();

		/// <summary>表示を消す</summary>
		public abstract void ViewClear();

		public virtual void SetData(object obj)
		{
			// Only stores the data; callers call OnShow or UpdateData to redraw.
			this._data = obj;
		}

		public T GetData<T>()
		{
			// A wrong type or null gives default(T), for example null for a class or 0 for int.
			return (this._data is T) ? (T)this._data : default(T);
		}

		/// <summary>選択中のデータ（固定中は固定したデータ、無ければ表示中のデータ）</summary>
		public T GetDataSelect<T>()
		{
			// The pinned item takes priority over the hovered one.
			object o = this._stack ?? this._data;
			return (o is T) ? (T)o : default(T);
		}

		public object GetStackData()
		{
			return this._stack;
		}

		/// <summary>データを固定して表示する</summary>
		public void SetDataStack(object obj)
		{
			this._stack = obj;
			this.SetData(obj);
			// Sets both the pin and the shown data to obj, then redraws.
			this.OnShow();
		}

		public void ClearStack()
		{
			// Neither redraws nor changes _data, so the current view stays until the next hover or
			// OnHide.
			this._stack = null;
		}

		/// <summary>固定も含めて消す</summary>
		public void ClearData()
		{
			this._stack = null;
			this._data = null;
			this.ViewClear();
		}

		/// <summary>表示中のデータを描き直す</summary>
		public void UpdateData()
		{
			if (this._data != null)
			{
				this.ViewData();
			}
			else
			{
				this.ViewClear();
			}
		}

		public void OnShow()
		{
			this.UpdateData();
		}

		/// <summary>
		/// ポインタが外れた時。固定中なら固定したデータに戻す。
		/// all が true なら固定も外して消す。
		/// </summary>
		public void OnHide(bool all = false)
		{
			if (all)
			{
				this._stack = null;
			}
			// Example: with A pinned and B hovered, OnHide() shows A again, and OnHide(true)
			// clears the panel; with no pin, leaving always clears.
			this._data = this._stack;
			this.UpdateData();
		}
	}
}
