namespace BattleSkill;

/// <summary>
/// 状態異常 SkillsControl.GetAilment() の番号(DataSetDef.STR_TAGAILMENT の並び)
/// </summary>
public enum Ailment
{
    回復阻害 = 3,     // H105 呪の一撃
    封魔 = 5,         // H107 封印攻撃
}

/// <summary>
/// ユニットの所属勢力(UnitData.dominion)
/// </summary>
public enum ENUM_UNIT_SIDE
{
    プレイヤー側 = 0,
}
