using System.Collections.Generic;
using Xunit;
using _ExtensionMethods;

namespace Game.Tests
{
    public class GlobalsTests : FreshStart
    {
        [Fact]
        public void LevelAndExperienceRoundTripThroughDoubleSqrt()
        {
            // LevelData.GetLevel: (int)((DOUBLE)(float)(ex / 10)).Sqrt + 1、GetExp: (lv-1)^2 × 10
            var ld = new DataSet.LevelData();
            Assert.Equal(160, ld.GetExp(5));
            Assert.Equal(5, ld.GetLevel(160));
            Assert.Equal(4, ld.GetLevel(159));
            Assert.Equal(1, ld.GetLevel(0));
        }

        [Fact]
        public void DoubleMixesWithBuiltInNumbersAsBattleMathUsesIt()
        {
            // BattleCalc: d = (DOUBLE)(FLOAT)x; d *= (1 - 0.015 * ((DOUBLE)(FLOAT)wall).Sqrt); d = d < 0d ? (DOUBLE)0 : d;
            DOUBLE d = (DOUBLE)(FLOAT)(100 + 21);
            d *= (1 - 0.015 * ((DOUBLE)(FLOAT)400).Sqrt);
            Assert.Equal(121 * 0.7, (double)d, 10);
            DOUBLE neg = (DOUBLE)5 - 8;
            Assert.True(neg < 0d);
            // FLOAT / FLOAT stays single precision (master_card_book: Per => (FLOAT)now / (FLOAT)max)
            float per = (FLOAT)1 / (FLOAT)3;
            Assert.Equal(1f / 3f, per);
        }

        [Fact]
        public void ParamsFormatsAndIsEmptyTreatsNullAsEmpty()
        {
            Assert.Equal("unitresource@bfs7:uw7", "unitresource@bfs{0}:uw{0}".Params(7));
            Assert.True(((string)null).IsEmpty());
            Assert.True("".IsEmpty());
            Assert.False("A".IsEmpty());
        }

        [Fact]
        public void TribeStringsAreMatchedAgainstDefinitionWords()
        {
            Assert.True("魔死".NTCompareStr("人", "死"));
            Assert.False("魔".NTCompareStr("死"));
            Assert.Equal(2, "超魔超".NTCountStr("超"));
            Assert.Equal(new List<int> { 0, 1, 1 }, "魔死".NTGetStrListIndex(new List<string> { "人", "魔", "死" }));
            Assert.Equal("魔死", "魔X死".NTCheckStr(new List<string> { "人", "魔", "死" }));
        }

        [Fact]
        public void SetList2ValAppliesEachModeFromOffsetAndLeavesOutOfRangeListsAlone()
        {
            var l = new List<int> { 1, 2, 3, 4 };
            DataSetDef.SetList2Val(l, 2, 1, DataSetDef.ENUM_SETPOWVAL.加算, 10, 20);
            Assert.Equal(new List<int> { 1, 12, 23, 4 }, l);
            DataSetDef.SetList2Val(l, 2, 2, DataSetDef.ENUM_SETPOWVAL.乗算, 2);
            Assert.Equal(new List<int> { 1, 12, 46, 8 }, l);
            DataSetDef.SetList2Val(l, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, 7, 9);
            DataSetDef.SetList2Val(l, 2, 0, DataSetDef.ENUM_SETPOWVAL.除算, 2);
            DataSetDef.SetList2Val(l, 2, 1, DataSetDef.ENUM_SETPOWVAL.減算, 1, 2);
            Assert.Equal(new List<int> { 3, 3, 44, 8 }, l);
            // 範囲外（offset + cnt が項数を超える / offset が NONINDEX）は変えない
            DataSetDef.SetList2Val(l, 3, 2, DataSetDef.ENUM_SETPOWVAL.加算, 100);
            DataSetDef.SetList2Val(l, 1, -1, DataSetDef.ENUM_SETPOWVAL.加算, 100);
            Assert.Equal(new List<int> { 3, 3, 44, 8 }, l);
        }
    }
}
