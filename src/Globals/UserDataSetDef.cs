/// <summary>
/// ユーザーデータの定義型。EquipFunction / GameAiFunction が using で別名を付けるだけで
/// どのメンバーも読まないため、型だけを置く。
/// </summary>
public static class UserDataSetDef
{
    /// <summary>装備の対象</summary>
    public class ItemTarget { }
    /// <summary>編成</summary>
    public class DataFormation { }
    /// <summary>AI 編成</summary>
    public class DataFormationAi { }
    /// <summary>AI 編成（第二案）</summary>
    public class DataFormationAi2 { }
}
