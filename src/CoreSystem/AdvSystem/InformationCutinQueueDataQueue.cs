/*
 * Notice entries queued in a plain list, each holding an index, a content string and a type
 * string.
 */
using System.Collections.Generic;

namespace CoreSystem.AdvSystem
{
	/// <summary>
	/// 積まれたお知らせ１件（番号・"背景,アイコン,名前,文" などの内容・種類）
	/// </summary>
	public class InformationCutinQueueData
	{
		public int index;
		public string data = "";
		public string type = "";
	}

	/// <summary>
	/// お知らせの待ち行列（ゲームの保存データに入る）
	/// </summary>
	public class InformationCutinQueueDataQueue : List<InformationCutinQueueData>
	{
	}
}
