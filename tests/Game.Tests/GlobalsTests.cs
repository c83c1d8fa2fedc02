using System.Collections.Generic;
using Xunit;
using _ExtensionMethods;

namespace Game.Tests
{
    public class GlobalsTests
    {
        [Fact]
        public void DoubleMixesWithBuiltInNumbersAsBattleMathUsesIt()
        {
            // BattleCalc: d = (DOUBLE)(FLOAT)x; d *= (1 - 0.015 * ((DOUBLE)(FLOAT)wall).Sqrt); d = d < 0d ? (DOUBLE)0 : d;
            DOUBLE d = (DOUBLE)(FLOAT)(100 + 21);
            d *= (1 - 0.015 * ((DOUBLE)(FLOAT)400).Sqrt);
            Assert.Equal(121 * 0.7, (double)d, 10);
            DOUBLE neg = (DOUBLE)5 - 8;
            Assert.True(neg < 0d);
            // LD_DataSet_Item: (int)((DOUBLE)(float)(ex / coef)).Sqrt + 1
            Assert.Equal(4, (int)((DOUBLE)(float)(90 / 10)).Sqrt + 1);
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
    }
}
