/*
 * Decodes small CSV texts with CsvDecoder into the unit and recipe tables, then checks which rows
 * survive and how their cells come out.
 */
using CoreSystem;
using DataSet;
using Xunit;
using Assert = Xunit.Assert;

namespace Game.Tests
{
    public class DataTests : FreshStart
    {
        // 見出し + コメント + データ行 (列0 は目印)
        const string UnitHead = "#,index,id,name,recipe,mother,type,category,rank,growth,cost,job,pay,divine[0],divine[1],policy,alignment,basic.pow,basic.def,basic.spd,basic.wis,basic.hp,tribe,special,skillBase[0].id,skillBase[0].name,skillBase[0].power\n";

        /// <summary>
        /// Builds one data row in UnitHead's column order: column 0 left empty so the row counts as
        /// data, id "u"+index, 400 in basic.hp, and power in skillBase[0].power. The trailing
        /// commas pad the remaining columns as empty cells.
        /// </summary>
        static string UnitRow(int index, string name, int mother, string power)
        {
            return "," + index + ",u" + index + "," + name + ",-1," + mother + ",亜人,人間兵,0,E,10,0,0,-1,-1,0,0,80,70,60,50,400,男人,,A001,火炎砲弾," + power
                + ",,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,\n";
        }

        [Fact]
        public void UnitTableRunsThroughItsProcessorsSkippingCommentsAndKeepingBadLinesUnfixed()
        {
            var list = new LDUnitDataSet();
            // The header and the line starting with # are not data, so only the two UnitRow lines
            // should be counted.
            string text = UnitHead + "#,コメント行\n" + UnitRow(0, "ルーク", 500, "") + UnitRow(1, "", 500, "");
            CsvDecoder.Decode(list, typeof(UnitDataSet), "LDUnitDataSet", text);

            Assert.Equal(2, list.Count);
            // 正常行: 前処理が範囲外の mother を -1 に、空のスキル威力を 1 に直す
            Assert.Equal("ルーク", list[0].name);
            Assert.Equal(-1, list[0].mother);
            Assert.Equal("A001", list[0].skillBase[0].id);
            Assert.Equal(1, list[0].skillBase[0].power);
            Assert.Equal(400, list[0].HP);
            // 名前の無い行は前処理のエラー経路: 直しを捨てて元の行のまま
            Assert.Equal(500, list[1].mother);
        }

        [Fact]
        public void UnreadableCellDropsTheRow()
        {
            var list = new LDRecipeDataSet();
            // Index "x" cannot be read as a number, so that row is dropped and rows 0 and 2 remain
            // in order; open 0 on row 2 does not drop it.
            CsvDecoder.Decode(list, typeof(RecipeDataSet), "LDRecipeDataSet", "#,index,open,id\n,0,1,u000\n,x,1,u001\n,2,0,u002\n");
            Assert.Equal(new[] { 0, 2 }, list.ConvertAll(a => a.index).ToArray());
        }
    }
}
