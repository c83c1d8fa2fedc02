/*
 * Holds one untyped value on a GameObject, plus a link to the data dropped on it, with typed reads
 * that fall back to the type's default.
 */
using UnityEngine;

namespace CoreSystem.Expander
{
	/// <summary>
	/// オブジェクト（一覧の項目・ボタン）に結び付けるデータ。
	/// </summary>
	public class ExpanderData : MonoBehaviour
	{
		private object _data;

		public object Data
		{
			get { return this._data; }
			set { this._data = value; }
		}

		/// <summary>落とされた物のデータ（DropReciever が落とされた時に結ぶ）</summary>
		internal ExpanderData dropped;

		/// <summary>イベントのデータ：[0] は受けた物（自分）、[1] は落とされた物</summary>
		public ExpanderData this[int index]
		{
			// Any index other than 0, such as 1 or 5, returns dropped.
			get { return (index == 0) ? this : this.dropped; }
		}

		public bool IsNull
		{
			get { return this._data == null; }
		}

		public void Set(object obj)
		{
			this._data = obj;
		}

		public void Clear()
		{
			this._data = null;
		}

		public T Get<T>()
		{
			// A type mismatch also gives the default: a boxed int read with Get<long>() returns 0.
			return (this._data is T) ? (T)this._data : default(T);
		}

		/// <summary>オブジェクトに付いたデータ</summary>
		public static T Get<T>(GameObject obj)
		{
			ExpanderData ed = (obj != null) ? obj.GetComponent<ExpanderData>() : null;
			return (ed != null) ? ed.Get<T>() : default(T);
		}
	}
}
