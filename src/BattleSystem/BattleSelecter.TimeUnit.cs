namespace BattleSystem;

public partial class BattleSelecter
{
    /// <summary>時刻(times / gameData.weekTime.time の値)</summary>
    public static class TIME_UNIT
    {
        public const int DAY = 0;
        public const int NIGHT = 1;
    }
}
