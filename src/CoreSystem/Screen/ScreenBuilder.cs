/*
 * Builds UI objects at runtime from slash-separated paths, reusing any parts that already exist;
 * DialogControl.Build uses it.
 */
using UnityEngine;

namespace CoreSystem
{
	/// <summary>
	/// 実行中に作る画面（ダイアログ・案内）の部品をパスの位置に置く。
	/// </summary>
	internal static class ScreenBuilder
	{
		/// <summary>root からの path のオブジェクト（無い所は作る）に T を付けて返す</summary>
		public static T Place<T>(Transform root, string path) where T : Component
		{
			Transform t = root;
			foreach (string name in path.Split('/'))
			{
				// Find looks only at direct children here, so the path is walked one segment at a
				// time, and calling twice with the same path returns the same object.
				Transform c = t.Find(name);
				if (c == null)
				{
					c = new GameObject(name).transform;
					c.SetParent(t, false);
				}
				t = c;
			}
			T comp = t.GetComponent<T>();
			// An existing component is reused rather than a second one added.
			return (comp != null) ? comp : t.gameObject.AddComponent<T>();
		}
	}
}
