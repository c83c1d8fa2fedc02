using System.Collections.Generic;
using DataSet;

/// <summary>
/// ユーザーデータ（ゲームの状態）
/// UserDataSet.Save が現在のセーブデータ。各部の状態と振る舞いは各部の partial ファイルが持つ。
/// </summary>
public partial class UserDataSet
{
    /// <summary>現在のセーブデータ</summary>
    public static UserDataSet Save { get; set; } = new UserDataSet();

    /// <summary>師団（player / enemy）</summary>
    public DivisionDataControl divisions;
    /// <summary>ユニット（player / enemy）</summary>
    public UnitDataControl unitData;
    /// <summary>マップ</summary>
    public MapDataControl mapData;
    /// <summary>勢力</summary>
    public ForceData forceData;
    /// <summary>ヒロイン</summary>
    public HeroineDataControl heroineData;
    /// <summary>所持アイテム</summary>
    public ItemDataControl itemData;

    /// <summary>敵師団表（マップ・戦闘ごとに読み込み直す）</summary>
    public static LDDivisionDataSet enemyDivisions;

    /// <summary>スキルの保存文字列（ユニット index → SkillSaveData.sb_Str の並び）</summary>
    public static Dictionary<int, List<string>> skillsStrDic = new Dictionary<int, List<string>>();
}
