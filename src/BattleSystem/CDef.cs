/*
 * Holds the constants for division selection: side and flag enums valued 0 and 1, and a limit on
 * divisions per side, indexed in that same player-then-enemy order.
 */
namespace BattleSystem;

/// <summary>
/// 師団選択(DivisionSelecter)の定数
/// </summary>
public static class CDef
{
    /// <summary>陣営</summary>
    public enum BattlePosition
    {
        Player = 0,
        Enemy = 1,
    }

    /// <summary>フラグ値(DivisionDataSet.useAssist など)</summary>
    public enum BoolToFlag
    {
        No = 0,
        Yes = 1,
    }

    /// <summary>陣営ごとの師団(レギオン)数の上限[自軍, 敵軍]。戦闘師団は自軍0-2・敵軍3-5の各3</summary>
    public static readonly int[] PartyCountLimit = { 3, 3 };
}
