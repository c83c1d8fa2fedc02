/*
 * Contract for components that take data and display it: an interface with update, set and clear,
 * and an abstract CoreMonoBehaviour base whose only member is SetData. The base class does not
 * implement the interface.
 */
using UnityEngine;

namespace CoreSystem
{
	/// <summary>
	/// データを受けて表示する部品の約束。
	/// </summary>
	public interface IStatusHandler
	{
		void UpdateData();
		/// <summary>
		/// params lets callers pass any number of values, including none.
		/// </summary>
		void SetData(params object[] obj);
		void ClearData();
	}

	/// <summary>
	/// データを受けて表示する部品の基底。
	/// </summary>
	public abstract class StatusHandlerBase : CoreMonoBehaviour
	{
		public abstract void SetData(params object[] obj);
	}
}
