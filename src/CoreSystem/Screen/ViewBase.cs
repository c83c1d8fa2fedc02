using UnityEngine;

namespace CoreSystem
{
	/// <summary>
	/// 画面の表示部の基底。SetInitialize で初期化し DrawUpdate で描き直す。
	/// </summary>
	public abstract class ViewBase : CoreMonoBehaviour
	{
		/// <summary>画面前面の幕（開閉演出）</summary>
		[SerializeField]
		protected FrontView _FrontView;

		/// <summary>表示中か</summary>
		public bool IsShow { get; set; }

		/// <summary>UIのセットアップ</summary>
		public abstract void SetInitialize(object obj);

		/// <summary>表示の更新</summary>
		public abstract void DrawUpdate();
	}
}
