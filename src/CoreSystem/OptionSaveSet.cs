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
