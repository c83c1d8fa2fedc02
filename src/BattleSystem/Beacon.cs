namespace BattleSystem;

/// <summary>
/// 戦闘ユニット(UnitMotionControl.guideBeacons)の表示位置の番号。
/// 並びはプレハブの guideBeacons の並び(4 番は攻撃台詞の位置として BattleView が直接使う)。
/// </summary>
public enum Beacon
{
    Hit = 0,
    Damage = 1,
    Bottom = 2,
    Status = 3,
    Plate = 4,
    Environment = 5,
}
