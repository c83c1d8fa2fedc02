namespace DataSet
{
    /// <summary> 勢力の資源（forceData.resource の並び、DataSetDef.ENUM_FORCEDATA_BUDGET と同じ） </summary>
    public enum ENUM_FORCE_RESOURCE { 食料, 魔力, 資材, 資金, 医療, 軍備 }

    /// <summary> マップ画面の状態 </summary>
    public enum UIMapState { first, firsted, standby, battle, enemy, enemybattle, turnend, turnended, sceneend }

    /// <summary> 状態異常（SkillBook.GetAilment() の並び、DataSetDef.STR_TAGAILMENT と同じ） </summary>
    public enum SkillAilmentFlag { 愚者の嘘, 毒, 麻痺, 呪, 魅了, 封印, 解除, 攻撃削減, 防御削減, 速度削減, 知力削減, 凍結, 停止 }

    /// <summary> 効果対象（DataSetDef.STR_EFFECT_TARGET の添字） </summary>
    public enum EffectTarget { 味方 = (int)DataSetDef.ENUM_EFFECT_TARGET.自軍単体 }
}
