namespace BattleSystem
{
    public partial class BattleControl
    {
        /// <summary>procWaitSwitch に入れる待機解除値</summary>
        public static class WaitEnd
        {
            /// <summary>エフェクトテスト入力の終了：次の処理(エフェクトテスト)へ進む</summary>
            public const int Effect = 4;
        }
    }
}
