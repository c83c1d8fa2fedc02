/*
 * Holds game-progress and per-side battlefield state inside the user data. A new UserDataSet gets
 * empty containers for divisions, units, map, force, heroines and items. Game data and the field
 * list are filled in when they are read.
 */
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
        // Created on first read when no game data was set or loaded.
        get { return _gameData ?? (_gameData = new GameData()); }
        set { _gameData = value; }
    }

    /// <summary>陣営ごとの戦場の状態（城壁・バリアー）。[自軍, 敵軍] の 2 項（BattleCalc.CalcField の walls・panelLists と同じ数）</summary>
    public List<DivisionDataField> divisionField
    {
        // Each read passes the current list and the count 2, one entry for the player side and one
        // for the enemy side, to SetList and stores the result back.
        get { return _divisionField = DataSetDef.SetList(_divisionField, 2); }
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
