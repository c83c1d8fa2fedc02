/*
 * Exposes one lazily created shared object that owns four function helpers, all built together on
 * the first read of Instance.
 */
using FunctionDataSets;

namespace DataSet
{
	/// <summary>
	/// ファンクションデータセット
	/// データ（ユニット・パーティ・アイテム・スキル）を操作する関数群の窓口
	/// </summary>
	public class FunctionDataSet
	{
		private static FunctionDataSet _instance = null;

		/// <summary>シングルトン</summary>
		public static FunctionDataSet Instance
		{
			get { return _instance = _instance ?? new FunctionDataSet(); }
		}

		/// <summary>ユニットデータ</summary>
		public UnitDataFunction unitDataF;
		/// <summary>パーティデータ</summary>
		public PartyDataFunction partyDataF;
		/// <summary>アイテムデータ（消費アイテム）</summary>
		public ItemDataFunction itemDataF;
		/// <summary>スキル制御</summary>
		public SkillsControlFunction skillsControlF;

		private FunctionDataSet()
		{
			// Assigning _instance before building the helpers means a helper constructor that
			// reads Instance gets this object instead of starting another construction.
			_instance = this;
			unitDataF = new UnitDataFunction();
			partyDataF = new PartyDataFunction();
			itemDataF = new ItemDataFunction();
			skillsControlF = new SkillsControlFunction();
		}
	}
}
