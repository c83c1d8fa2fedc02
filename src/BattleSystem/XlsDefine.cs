namespace BattleSystem;

/// <summary>
/// エフェクト表示の定義
/// </summary>
public static class XlsDefine
{
    /// <summary>
    /// 防御側エフェクトの表示方法(BattleControl の displayType)
    /// 0:目標ごと 1:先頭の目標のみ 2:陣営中央の爆発(typeExplosion)
    /// </summary>
    public enum TargetEffectVos
    {
        Head = 0,
        Foot = 1,
        Center = 2,
    }
}
