/*
 * Aliases CDEnum.BTL as a constant nested inside BattleCalc.
 */
namespace BattleSystem
{
    public partial class BattleCalc
    {
        /// <summary>ログ区分(CDebug.Logx に渡す CDEnum)</summary>
        private static class MSG
        {
            public const CDEnum BTL = CDEnum.BTL;
        }
    }
}
