namespace BattleSystem;

/// <summary>
/// 戦闘効果音 DataSetDef.STR_BATTLE_SOUNDS の番号
/// </summary>
public enum BTSound
{
    MagicAvoid = 1,     // ads18_magic_ready_01
    Heal = 3,           // ads20_magic_holy_02
    Block = 6,          // ads14_shield_guard_01
    Scele = 8,          // ads16_beatdown_01
}
