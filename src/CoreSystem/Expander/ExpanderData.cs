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
