/*
 * Holds one terrain row of master data and turns its base wall into a clamped wall strength.
 * LDGeographDataSet is the list of these rows, and it is loaded through LDDataSetBase. The player
 * side adds a flat bonus to the base wall. The enemy side scales the base wall by two difficulty
 * steps. Both results are limited to the MIN_ and MAX_DIVISIONDATA_WALL bounds.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>
    /// 地形 (戦場) マスター : UserDataSet.geographDataSet / LDGeographDataSet.Instance
    /// </summary>
    public class LDGeographDataSet : LDDataSetBase<LDGeographDataSet, GeographDataSet>
    {
    }

    /// ////////////////////////////////////////////////////////////////////////
    /// 地形データセット
    /// ////////////////////////////////////////////////////////////////////////
    [DataContract]
    public class GeographDataSet : DataSetBase
    {
        /// <summary>地形ID</summary>
        [DataMember]
        public int id;

        /// <summary>地形名</summary>
        [DataMember]
        public string name;

        /// <summary>画像 (0:背景画像, 1:天候 ";"区切り)</summary>
        [DataMember]
        public List<string> image;

        /// <summary>種族ごとの地形効果 (STR_GEOGRAPHDATASET_EFFECT 順, %)</summary>
        [DataMember]
        public List<int> effect;

        /// <summary>城壁の基本値</summary>
        [DataMember]
        public int wall;

        /// <summary>
        /// A new row starts with the NONINDEX id and the minimum wall bound, so GetWall on an
        /// unfilled row already lies inside the clamp range.
        /// </summary>
        public GeographDataSet()
        {
            id = DataSetDef.NONINDEX;
            name = DataSetDef.NULL;
            image = DataSetDef.SetInitialize(DataSetDef.GEOGRAPHDATASET_IMAGE, DataSetDef.NULL);
            effect = DataSetDef.SetInitialize(DataSetDef.GEOGRAPHDATASET_EFFECT, DataSetDef.INIT_GEOGRAPHDATASET_EFFECT);
            wall = DataSetDef.MIN_DIVISIONDATA_WALL;
        }

        /// <summary>自軍が守る時の城壁値 (基本値 + 城壁の加算値)</summary>
        public int GetWallPlayer(int add)
        {
            // Clamps the sum. With wall 100 and add -150, the sum of -50 is raised to the minimum
            // bound, and any sum above the maximum is cut down to it.
            return Math.Min(DataSetDef.MAX_DIVISIONDATA_WALL, Math.Max(DataSetDef.MIN_DIVISIONDATA_WALL, wall + add));
        }

        /// <summary>
        /// 敵が守る時の城壁値 (難易度で増す)
        /// 呼び出し側は難易度で増えることしか言わないため、難易度Ⅰ 1段ごとに +50%、難易度Ⅱ 1段ごとに +25% とした
        /// </summary>
        public int GetWallEnemy(int difficulty, int difficulty2)
        {
            // Uses integer percent. With wall 200, difficulty 2 and difficulty2 1, the factor is
            // 225, so 200*225/100 = 450 before clamping. Multiplying first keeps the fraction
            // until the final divide.
            int w = wall * (100 + 50 * difficulty + 25 * difficulty2) / 100;
            return Math.Min(DataSetDef.MAX_DIVISIONDATA_WALL, Math.Max(DataSetDef.MIN_DIVISIONDATA_WALL, w));
        }
    }
}
