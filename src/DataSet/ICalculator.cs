namespace DataSet
{
    /// <summary>
    /// 戦闘計算（BattleCalc）に渡す攻撃側：インデックスと陣営。UnitData が実装する。
    /// （SkillBase.GetBattleCalcObj(ICalculator) の引数）
    /// </summary>
    public interface ICalculator
    {
        int index { get; }
        int dominion { get; }
    }
}
