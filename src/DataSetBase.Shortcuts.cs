using System.Collections.Generic;
using System.Runtime.Serialization;
using DataSet;

/// ////////////////////////////////////////////////////////////////////////
/// データセットの基底クラス : 現在のゲームデータ・マスターデータへの近道
/// (行クラスの中から gameD.difficulty, unitDS.Find(...) のように使う)
/// ////////////////////////////////////////////////////////////////////////
public partial class DataSetBase
{
    /// <summary>ゲーム進行データ</summary>
    [IgnoreDataMember]
    public GameData gameD { get { return UserDataSet.Save.gameData; } }

    /// <summary>軍団データ (自軍・敵軍)</summary>
    [IgnoreDataMember]
    public DivisionDataControl divisionD { get { return UserDataSet.Save.divisions; } }

    /// <summary>戦闘中の陣営ごとのフィールド要素 (城壁・バリア)</summary>
    [IgnoreDataMember]
    public List<DivisionDataField> divisionF { get { return UserDataSet.Save.divisionField; } }

    /// <summary>ユニットデータ (自軍・敵軍)</summary>
    [IgnoreDataMember]
    public UnitDataControl unitD { get { return UserDataSet.Save.unitData; } }

    /// <summary>勢力データ</summary>
    [IgnoreDataMember]
    public ForceData forceD { get { return UserDataSet.Save.forceData; } }

    /// <summary>所持アイテムデータ</summary>
    [IgnoreDataMember]
    public ItemDataControl itemDC { get { return UserDataSet.Save.itemData; } }

    /// <summary>敵軍団マスター (難易度別に読み込んだもの)</summary>
    [IgnoreDataMember]
    public LDDivisionDataSet enemyDivisionsDS { get { return UserDataSet.enemyDivisions; } }

    /// <summary>ユニットマスター</summary>
    [IgnoreDataMember]
    public LDUnitDataSet unitDS { get { return LDUnitDataSet.Instance; } }

    /// <summary>アイテムマスター</summary>
    [IgnoreDataMember]
    public LDItemDataSet itemDS { get { return LDItemDataSet.Instance; } }

    /// <summary>タイトルマスター</summary>
    [IgnoreDataMember]
    public LDTitleDataSet titleDS { get { return LDTitleDataSet.Instance; } }

    /// <summary>地形マスター</summary>
    [IgnoreDataMember]
    public LDGeographDataSet geographDS { get { return LDGeographDataSet.Instance; } }
}
