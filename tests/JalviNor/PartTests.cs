using System;
using JalviNor;
using JalviNor.Tables.Part;
using Xunit;

namespace Tests
{
    public class PartTests
    {
        public PartTests() => EngineDb.Use();

        [Fact]
        public void Licence_IsRefusedWhenNoKeyIsStored()
        {
            Assert.False(new LicenseKey14(string.Empty, true).IsKeyValid());
            // A key of the right length whose version field is not 14 is refused too.
            Assert.False(new LicenseKey14(new string('A', 44), false).IsKeyValid());
        }

        [Fact]
        public void MaterialPrice_SavedAgainKeepsTheNewValues()
        {
            var price = new TablePartMaterialPrice { PartNumber = "PartTests-P1", AlternateKey = "Primary", Version = 1, State = 1, Plant = "Main", Quantity = 10, TotalWeight = 1.5, PriceDate = DateTime.Today };
            Assert.True(price.StoreData());
            price.TotalWeight = 2.5;
            Assert.True(price.StoreData());
            Assert.Equal(2.5, new TablePartMaterialPrice().GetMaterialPrice("PartTests-P1", "Primary", 1, 1));
        }

        [Fact]
        public void Part_NewPartKeepsItsDueDate()
        {
            new Table().MyExecuteNonQuery("DELETE FROM tblPart WHERE PartNumber = 'PartTests-Due'");
            var due = new DateTime(2030, 5, 6);
            Assert.True(new TablePart { PartNumber = "PartTests-Due", PartName = "Bracket", DateDue = due }.StoreData());
            Assert.True(new TablePart().GetDate("PartTests-Due", "Default", 0, 1, "DateDue", out DateTime? stored));
            Assert.Equal(due, stored);
        }

        [Fact]
        public void Operation_WithoutSpeedFeedTakesThePartMaterialsOne()
        {
            var table = new Table();
            table.MyExecuteNonQuery("DELETE FROM PartOperation WHERE PartNumber = 'PartTests-SF'");
            table.MyExecuteNonQuery("DELETE FROM Part_Material WHERE Part_Number = 'PartTests-SF'");
            table.MyExecuteNonQuery("INSERT INTO PartOperation (PartNumber, AlternateKey, Version, State, Route, Operation) VALUES ('PartTests-SF', 'Default', 1, 1, 'Main', 10)");
            table.MyExecuteNonQuery("INSERT INTO Part_Material (Part_Number, Alternate_Key, Version, State, Detail_Number, Speed_Feed) VALUES ('PartTests-SF', 'Default', 1, 1, 1, 'SF-STEEL')");
            var operation = new TablePartOperation();
            Assert.True(operation.GetPartDetailValues("PartTests-SF", "Default", 1, 1, "Main", 10));
            Assert.Equal("SF-STEEL", operation.SpeedFeed);
        }
    }
}
