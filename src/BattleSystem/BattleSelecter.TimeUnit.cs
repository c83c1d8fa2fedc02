/*
 * Gives the day and night values of DataSetDef.ENUM_TIME as int constants, for comparing time
 * values stored as int.
 */
namespace BattleSystem
{
    public partial class BattleSelecter
    {
        /// <summary>時刻(times / gameData.weekTime.time の値)</summary>
        public static class TIME_UNIT
        {
            public const int DAY = (int)DataSetDef.ENUM_TIME.昼;
            public const int NIGHT = (int)DataSetDef.ENUM_TIME.夜;
        }
    }
}
