using System.Collections.Generic;

namespace CoreSystem.AdvSystem
{
	/// <summary>
	/// ルートの今の位置（ゲームの保存データに入る。続きからはこのノードから始める）と、
	/// ノードを出る時の出口の差し替え
	/// </summary>
	public class RootManagerSaveNode
	{
		/// <summary>ルートのデータ名</summary>
		public string root = "";

		/// <summary>今のノードの guid</summary>
		public string guid = "";

		/// <summary>今のノードを出る時にこの名前の出口があればそちらへ（ノードに入るたびに空にする）</summary>
		public string over = "";

		/// <summary>
		/// ノードをまたいで残る出口の差し替え（この名前の出口を持つノードではそちらへ）。
		/// 呼び出し側は [0] だけを書く。数は 4 とした。
		/// </summary>
		public string[] overflag = new string[4];

		/// <summary>出口ごとの選んだ出口（SetSelectGoNode：出口名 → 代わりの出口名。ノードに入るたびに空にする）</summary>
		public Dictionary<string, string> select = new Dictionary<string, string>();

		/// <summary>セーブ欄に出す名前</summary>
		public string SaveName = "";

		/// <summary>セーブ欄に出す副題</summary>
		public string SaveSubName = "";
	}
}
