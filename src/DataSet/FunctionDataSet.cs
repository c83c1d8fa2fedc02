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
		/// <summary>師団データ</summary>
		public DivisionDataFunction divisionDataF;
		/// <summary>ステータス計算</summary>
		public CalcStatusFunction calcStatusF;
		/// <summary>戦闘計算</summary>
		public BattleCalcFunction battleCalcF;

		private FunctionDataSet()
		{
			_instance = this;
			unitDataF = new UnitDataFunction();
			partyDataF = new PartyDataFunction();
			itemDataF = new ItemDataFunction();
			skillsControlF = new SkillsControlFunction();
			divisionDataF = new DivisionDataFunction();
			calcStatusF = new CalcStatusFunction();
			battleCalcF = new BattleCalcFunction();
		}
	}
}
