/*
 * Keeps the recollection-mode flag and a list of read scenes. Each scene key is stored without its
 * trailing ';', so recording and checking use the same form.
 */
using System.Collections.Generic;

namespace CoreSystem.AdvSystem
{
	/// <summary>
	/// アドベンチャーの保存データ（回想モードと既読のシーンの記録）
	/// </summary>
	public class AdvDataControlUser
	{
		/// <summary>回想モード（おまけから見ている時）か</summary>
		public bool RecollectionMode = false;

		/// <summary>既読のシーンの記録（"S_シナリオ名;saveTagControl" など、末尾の ';' を除いて持つ）</summary>
		public List<string> sceneLog = new List<string>();

		/// <summary>シーンを既読にする</summary>
		public void SetSceneLog(string log)
		{
			// TrimEnd strips every trailing ';', so "S_a;" and "S_a;;" both record "S_a", and
			// duplicates are skipped.
			string key = log.TrimEnd(';');
			if (!this.sceneLog.Contains(key))
			{
				this.sceneLog.Add(key);
			}
		}

		/// <summary>シーンが既読か</summary>
		public bool CheckSceneLog(string log)
		{
			return this.sceneLog.Contains(log.TrimEnd(';'));
		}
	}
}
