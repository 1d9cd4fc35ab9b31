using JalviNor;
using JalviNor.Tables.Part;
using Xunit;

namespace Tests
{
    public class PartCalculateTests
    {
        public PartCalculateTests() => EngineDb.Use();

        [Fact]
        public void Part_WithQuantityRow_IsCalculatedAndTotalsReadBack()
        {
            Assert.True(new TablePart { PartNumber = "PartCalculateTests-1", AlternateKey = "Default", Version = 0, State = 1, PartName = "Calc" }.StoreData());

            var quantity = new TablePartQuantity { PartNumber = "PartCalculateTests-1", AlternateKey = "Default", Version = 0, State = 1 };
            quantity.AddQuantityArray(100, "Main", 100, "Standard", 5, 1, 10, 0, false, 100, 0, 0, 0, true);
            Assert.True(quantity.StoreArray());
            Assert.True(quantity.StoreArray());   // stored again: the row is updated, not doubled

            // One more row through the single-row save, twice: stored once, values kept.
            for (int i = 0; i < 2; i++)
                Assert.True(new TablePartQuantity { PartNumber = "PartCalculateTests-1", AlternateKey = "Default", Version = 0, State = 1,
                    Plant = "Main", Quantity = 500, RunQuantity = 500, Route = "Standard", ScrapRate = 2, Setups = 1, LearningCurvePercent = 100 }.StoreData());

            var read = new TablePartQuantity();
            Assert.True(read.FillQuantityArray("PartCalculateTests-1", "Default", 0, 1));
            Assert.Equal(2, read.MyQuantityArray.Count);
            var row = read.MyQuantityArray.Find(q => q.Quantity == 100);
            Assert.Equal(100, row.RunQuantity);
            Assert.Equal(5, row.ScrapRate);
            Assert.Equal(2, read.MyQuantityArray.Find(q => q.Quantity == 500).ScrapRate);

            Assert.True(new JalviNor.PartCalculate.PartCalculate().Calculate("PartCalculateTests-1", "Default", 0, 1, "Main", 100));
            var totals = new TablePartTotal();
            Assert.True(totals.FillArray("PartCalculateTests-1", "Default", 0, 1, "Main", 100));
            // A part without operations or material costs nothing: no column holds a value.
            for (int column = 1; column <= 100; column++)
                Assert.False(totals.GetArrayValue(column, out double value, out _) && value != 0);
        }
    }
}
