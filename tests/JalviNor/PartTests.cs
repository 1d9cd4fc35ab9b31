using System;
using System.Linq;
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
        public void SqlServerVersionNumber_IsZeroWhenTheVersionCannotBeRead()
        {
            // The server here answers no SQL Server version query: the lookup shows its error.
            int version = -1;
            Ui.Run(() => version = new MyOperatingSystem().GetSqlServerVersionNumber(), "SQL版本");
            Assert.Equal(0, version);
        }

        [Fact]
        public void MaterialPrice_SavedAgainKeepsTheNewValues()
        {
            var price = new TablePartMaterialPrice { PartNumber = "PartTests-P1", AlternateKey = "Primary", Version = 1, State = 1, Plant = "Main", Quantity = 10, CostPiece = 3, TotalWeight = 1.5, PriceDate = DateTime.Today };
            Assert.True(price.StoreData());
            price.CostPiece = 4.25;
            price.TotalWeight = 2.5;
            Assert.True(price.StoreData());
            // The part's material price is its cost per piece, not its weight.
            Assert.Equal(4.25, new TablePartMaterialPrice().GetMaterialPrice("PartTests-P1", "Primary", 1, 1));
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

        [Fact]
        public void PartDetail_DeleteRenumbersTheDetailsAfterIt()
        {
            var table = new Table();
            table.MyExecuteNonQuery("DELETE FROM PartDetail WHERE PartNumber = 'PartTests-D1'");
            table.MyExecuteNonQuery("INSERT INTO PartDetail (PartNumber, AlternateKey, Version, State, Route, Operation, OperationNumber, DetailNumber, DetailText) VALUES " +
                "('PartTests-D1', 'Default', 1, 1, 'Standard', 10, 10, 1, 'A'), ('PartTests-D1', 'Default', 1, 1, 'Standard', 10, 10, 2, 'B'), ('PartTests-D1', 'Default', 1, 1, 'Standard', 10, 10, 3, 'C')");
            table.MyExecuteNonQuery("DELETE FROM To_Part_Total_Operation WHERE PartNumber = 'PartTests-D1'");
            // The operation's totals from an earlier calculation, with the detail still there.
            table.MyExecuteNonQuery("INSERT INTO To_Part_Total_Operation (PartNumber, AlternateKey, Version, State, Plant, RunQuantity, Operation, Type, Value) VALUES " +
                "('PartTests-D1', 'Default', 1, 1, 'Main', 100, 10, 1, 5)");
            Assert.True(new TablePartDetail().Delete("PartTests-D1", "Default", 1, 1, "Standard", 10, 1));
            // By default the part is recalculated.
            Assert.Equal(0, table.GetSqlCount("To_Part_Total_Operation", "PartNumber = 'PartTests-D1' AND Value = 5"));
            var details = new TablePartDetail();
            Assert.True(details.FillDetailArray("PartTests-D1", "Default", 1, 1, 10));
            Assert.Equal("1B,2C", string.Join(",", details.MyOperationDetailArray.Select(d => d.DetailNumber + d.DetailText)));
        }

        [Fact]
        public void PartOperation_DeleteRecalculatesThePartByDefault()
        {
            var table = new Table();
            table.MyExecuteNonQuery("DELETE FROM PartOperation WHERE PartNumber = 'PartTests-O1'");
            table.MyExecuteNonQuery("DELETE FROM To_Part_Total_Operation WHERE PartNumber = 'PartTests-O1'");
            table.MyExecuteNonQuery("INSERT INTO PartOperation (PartNumber, AlternateKey, Version, State, Route, Operation) VALUES " +
                "('PartTests-O1', 'Default', 1, 1, 'Standard', 10), ('PartTests-O1', 'Default', 1, 1, 'Standard', 20)");
            // Operation 20's totals from an earlier calculation.
            table.MyExecuteNonQuery("INSERT INTO To_Part_Total_Operation (PartNumber, AlternateKey, Version, State, Plant, RunQuantity, Operation, Type, Value) VALUES " +
                "('PartTests-O1', 'Default', 1, 1, 'Main', 100, 20, 1, 5)");
            // A fresh table, as the dialogs use: the part's key comes from the arguments alone.
            Assert.Equal(10, new TablePartOperation().GetInteger("PartTests-O1", "Default", 1, 1, "Standard", 10, "Operation"));
            Assert.True(new TablePartOperation().Delete("PartTests-O1", "Default", 1, 1, "Standard", 20));
            Assert.Equal(0, table.GetSqlCount("To_Part_Total_Operation", "PartNumber = 'PartTests-O1' AND Operation = 20"));
        }

        [Fact]
        public void PartOperation_RenumberGivesTheOperationsAndTheirDetailsTheNewNumbers()
        {
            var table = new Table();
            table.MyExecuteNonQuery("DELETE FROM PartOperation WHERE PartNumber = 'PartTests-R1'");
            table.MyExecuteNonQuery("DELETE FROM PartDetail WHERE PartNumber = 'PartTests-R1'");
            table.MyExecuteNonQuery("INSERT INTO PartOperation (PartNumber, AlternateKey, Version, State, Route, Operation) VALUES " +
                "('PartTests-R1', 'Default', 1, 1, 'Standard', 10), ('PartTests-R1', 'Default', 1, 1, 'Standard', 30)");
            table.MyExecuteNonQuery("INSERT INTO PartDetail (PartNumber, AlternateKey, Version, State, Route, Operation, DetailNumber) VALUES ('PartTests-R1', 'Default', 1, 1, 'Standard', 30, 1)");
            var operations = new TablePartOperation();
            Assert.True(operations.Renumber("PartTests-R1", "Default", 1, 1, "Standard", 100, 5));
            Assert.Equal(new[] { 100, 105 }, operations.GetOperationList("PartTests-R1", "Default", 1, 1, "Standard"));
            Assert.Equal(1, table.GetSqlCount("PartDetail", "PartNumber = 'PartTests-R1' AND Operation = 105"));
        }

        [Fact]
        public void DetailCalculation_CheckTimeLineWithoutCheckTimeRecordStoresItsTimes()
        {
            var table = new Table();
            // The record-code table of code 440 (Standard), which schema.sql does not hold.
            Assert.True(table.MyExecuteNonQuery("CREATE TABLE IF NOT EXISTS Standard (PART_NUMBER VARCHAR(255), ALT_KEY VARCHAR(255), VERSION INT, STATE INT, ROUTE VARCHAR(255), OPERATION INT, DETAIL_NUMBER INT, RUN_TIME DOUBLE, APPLY_TOOL_CHANGES_TO_SETUPS DOUBLE)"));
            table.MyExecuteNonQuery("DELETE FROM PART_DETAIL WHERE PART_NUMBER = 'PartTests-C1'");
            table.MyExecuteNonQuery("DELETE FROM Standard WHERE PART_NUMBER = 'PartTests-C1'");
            table.MyExecuteNonQuery("INSERT INTO PART_DETAIL (PART_NUMBER, ALT_KEY, VERSION, STATE, ROUTE, OPERATION, DETAIL_NUMBER, REC_CODE) VALUES ('PartTests-C1', 'Default', 1, 1, 'Standard', 10, 1, 440)");
            table.MyExecuteNonQuery("INSERT INTO Standard (PART_NUMBER, ALT_KEY, VERSION, STATE, ROUTE, OPERATION, DETAIL_NUMBER, RUN_TIME, APPLY_TOOL_CHANGES_TO_SETUPS) VALUES ('PartTests-C1', 'Default', 1, 1, 'Standard', 10, 1, 30, 0)");
            var detail = new JalviNor.PartCalculate.PartCalculateOperationDetail { PartNumber = "PartTests-C1", AlternateKey = "Default", Version = 1, State = 1, Route = "Standard", Operation = 10, DetailNumber = 1, Plant = "Main", RunQuantity = 100, TotalQuantity = 100, RecordCode = 440, RefreshRates = false };
            // The line has no check-time record: its check-time columns come back null.
            Ui.Run(() => Assert.True(detail.Calculate()));
            Assert.Equal(30, new TablePartTotalOperationDetail().GetDouble("PartTests-C1", "Default", 1, 1, 10, 1, "Main", 100, 14));
        }

        [Fact]
        public void OperationDetailTotals_AreReadUnderTheGivenPartKey()
        {
            var table = new Table();
            foreach (string sql in new[] { "DELETE FROM tblPart WHERE PartNumber = 'PartTests-T1'", "DELETE FROM tblPartQuantity WHERE partnumber = 'PartTests-T1'",
                "DELETE FROM To_Part_Total_Operation_Detail WHERE PartNumber = 'PartTests-T1'",
                "INSERT INTO tblPart (PartNumber, AlternateKey, Version, State) VALUES ('PartTests-T1', 'Default', 2, 1)",
                "INSERT INTO tblPartQuantity (partnumber, alternatekey, partversion, partstate, plant, runquantity) VALUES ('PartTests-T1', 'Default', 2, 1, 'Main', 100)",
                "INSERT INTO To_Part_Total_Operation_Detail (PartNumber, AlternateKey, Version, State, Plant, RunQuantity, Operation, Detail, Type, Value) VALUES ('PartTests-T1', 'Default', 2, 1, 'Main', 100, 10, 1, 3, 7.5)" })
                Assert.True(table.MyExecuteNonQuery(sql));
            var totals = new TablePartTotalOperationDetail();
            Assert.True(totals.FillArray("PartTests-T1", "Default", 2, 1, "Main", 100, 10, 1));
            var row = Assert.Single(totals.MyPartTotalDetailArray);
            Assert.Equal("PartTests-T1/Default/2/1", $"{row.PartNumber}/{row.AlternateKey}/{row.Version}/{row.State}");
            Assert.Equal(7.5, new TablePartTotalOperationDetail().GetDouble("PartTests-T1", "Default", 2, 1, 10, 1, "Main", 100, 3));
        }
    }
}
