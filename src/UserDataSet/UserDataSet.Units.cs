using System;
using System.Collections.Generic;
using DataSet;

/// <summary>
/// ユーザーデータ：ゲーム進行・陣営の場の状態と、ユニット・師団・勢力・ヒロイン・アイテムの初期状態（units担当分）
/// </summary>
public partial class UserDataSet
{
    private GameData _gameData;
    private List<DivisionDataField> _divisionField;

    /// <summary>ゲーム進行データ</summary>
    public GameData gameData
    {
        get { return _gameData ?? (_gameData = new GameData()); }
        set { _gameData = value; }
    }

    /// <summary>陣営ごとの戦場の状態（城壁・バリアー）。項数は DataSetDef.DIVISIONDATASET_DOMINION_COUNT</summary>
    public List<DivisionDataField> divisionField
    {
        get { return _divisionField = DataSetDef.SetList(_divisionField, DataSetDef.DIVISIONDATASET_DOMINION_COUNT); }
        set { _divisionField = value; }
    }

    /// <summary>
    /// 新しいユーザーデータ（空の師団・ユニット・勢力・ヒロイン・所持アイテム）
    /// </summary>
    public UserDataSet()
    {
        divisions = new DivisionDataControl();
        unitData = new UnitDataControl();
        mapData = new MapDataControl();
        forceData = new ForceData();
        heroineData = new HeroineDataControl();
        itemData = new ItemDataControl();
    }
}
