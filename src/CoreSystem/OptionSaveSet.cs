using System;

namespace CoreSystem
{
	/// <summary>
	/// 設定の保存先。Save が今の設定。
	/// </summary>
	public static class OptionSaveSet
	{
		public static OptionDataSet Save = new OptionDataSet();
	}

	/// <summary>
	/// 設定の中身。
	/// </summary>
	[Serializable]
	public class OptionDataSet
	{
		public BattleOption battleOption = new BattleOption();
		public DefaultOption defaultOption = new DefaultOption();

		/// <summary>戦闘の設定</summary>
		[Serializable]
		public class BattleOption
		{
			/// <summary>パーティクル演出を出すか</summary>
			public bool particle = true;
			/// <summary>クリックで次へ進むか（false なら clickWait 秒で進む）</summary>
			public bool click = false;
			/// <summary>クリック待ちを使わない時の待ち秒数（値は選んだもの）</summary>
			public float clickWait = 0.25f;
			/// <summary>自動戦闘</summary>
			public bool auto = true;
			/// <summary>演出の待ち秒数（値は選んだもの）</summary>
			public float waitTime = 0.5f;
			/// <summary>声を抑えるか</summary>
			public bool hoarseness = false;
			/// <summary>カットインを出すか</summary>
			public bool viewCutin = true;
			/// <summary>師団プレートを出すか</summary>
			public bool viewPlate = true;
			/// <summary>対戦パネルを出すか</summary>
			public bool viewVersus = true;
			/// <summary>まとめて表示するか</summary>
			public bool collective = false;
			/// <summary>戦闘会話の表示（0:出す）</summary>
			public int script = 0;
			/// <summary>ステータス表示（BattleView.STATUS_MODE_UNIT / STATUS_MODE_DIVISION）</summary>
			public int statusMode = 0;
			/// <summary>ツールチップの待ち秒数（値は選んだもの）</summary>
			public float tooltip = 0.5f;
		}

		/// <summary>全体の設定</summary>
		[Serializable]
		public class DefaultOption
		{
			/// <summary>確認ダイアログを出すか</summary>
			public bool optionDialog = true;

			/// <summary>画面ごとの常時オン設定（雇用画面は 1:演出 2:リセット を使う）。数は 8 とした。</summary>
			public bool[] Dialogs = new bool[8];
		}
	}
}
