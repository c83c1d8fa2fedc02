using System;
using System.Collections.Generic;
using DataSet;

/// <summary>
/// ユーザーデータ：ユニット・師団・勢力・ゲーム進行の保存対象（units担当分）
/// </summary>
public static partial class UserDataSet
{
    public partial class Save
    {
        private static GameData _gameData;
        private static UnitDataControl _unitData;
        private static DivisionDataControl _divisions;
        private static List<DivisionDataField> _divisionField;
        private static ForceData _forceData;
        private static HeroineDataControl _heroineData;
        private static List<ItemData> _itemData;

        /// <summary> ゲーム進行データ </summary>
        public static GameData gameData
        {
            get { return _gameData ?? (_gameData = new GameData()); }
            set { _gameData = value; }
        }

        /// <summary> ユニット（自軍・敵軍） </summary>
        public static UnitDataControl unitData
        {
            get { return _unitData ?? (_unitData = new UnitDataControl()); }
            set { _unitData = value; }
        }

        /// <summary> 師団（自軍・敵軍） </summary>
        public static DivisionDataControl divisions
        {
            get { return _divisions ?? (_divisions = new DivisionDataControl()); }
            set { _divisions = value; }
        }

        /// <summary> 陣営ごとの戦場の状態 [自軍, 敵軍] </summary>
        public static List<DivisionDataField> divisionField
        {
            get { return _divisionField = DataSetDef.SetList(_divisionField, DataSetDef.DIVISIONDATASET_DOMINION_COUNT); }
            set { _divisionField = value; }
        }

        /// <summary> 勢力 </summary>
        public static ForceData forceData
        {
            get { return _forceData ?? (_forceData = new ForceData()); }
            set { _forceData = value; }
        }

        /// <summary> ヒロイン </summary>
        public static HeroineDataControl heroineData
        {
            get { return _heroineData ?? (_heroineData = new HeroineDataControl()); }
            set { _heroineData = value; }
        }

        /// <summary> 所持アイテム </summary>
        public static List<ItemData> itemData
        {
            get { return _itemData ?? (_itemData = new List<ItemData>()); }
            set { _itemData = value; }
        }
    }
}
