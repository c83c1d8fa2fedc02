using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace CoreSystem.Expander
{
	/// <summary>
	/// ButtonExpander のクリックが処理に渡す内容。
	/// </summary>
	public class ButtonEventData
	{
		/// <summary>ボタンの番号（シーンで設定）</summary>
		public int buttonIndex;

		/// <summary>ボタンに付いたデータ</summary>
		public ExpanderData expanderData;

		/// <summary>クリックされたオブジェクト</summary>
		public GameObject selectTarget;

		/// <summary>元のポインタイベント</summary>
		public PointerEventData eventData;
	}

	/// <summary>
	/// ButtonEventData を受ける処理の並び（シーンで結び付ける）。
	/// </summary>
	[Serializable]
	public class ExpanderButtonEvent : UnityEvent<ButtonEventData>
	{
	}
}
