using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tests.Api
{
    /// <summary>
    /// The jobs on an opened part, run from the CAD host's start on a part each test stores: one
    /// quantity row for plant Main, work centers WC-1 (with CM-1 among its models) and WC-2, cost
    /// model CM-1 (CUTS = 2*3, labour total CUTS + 4, stored as the cost modeler saves it) and time
    /// model CM-T (MINUTES = 3, TIMEPIECE = MINUTES*2). The engine's dialogs are answered as a user answers them.
    /// </summary>
    [Collection("RaldaRa dialogs")]
    public class PartJobTests
    {
        static PartJobTests()
        {
            ApiHost.Sql("DELETE FROM [hsmWorks - Work Center] WHERE [Item Number] IN ('WC-1', 'WC-2')");
            ApiHost.Sql("INSERT INTO [hsmWorks - Work Center] ([Item Number], [Item Name]) VALUES ('WC-1', 'Saw'), ('WC-2', 'Mill')");
            ApiHost.Sql("DELETE FROM tblWorkCenter WHERE WorkCenterNumber = 'WC-1'");
            ApiHost.Sql("INSERT INTO tblWorkCenter (WorkCenterNumber, ProcessCode, DetailCode, ProcessName, DetailName) VALUES ('WC-1', 209, 1, 'Cost Model', 'CM-1')");
            ApiHost.Sql("DELETE FROM CostModel WHERE ItemName IN ('CM-1', 'CM-T')");
            ApiHost.Sql("DELETE FROM CostModelDetail WHERE ItemName IN ('CM-1', 'CM-T')");
            ApiHost.Insert("CostModel", "ItemName", "CM-1", "Description", "Saw cut", "DateChanged", DateTime.Now);
            ApiHost.Insert("CostModel", "ItemName", "CM-T", "Description", "Saw time", "DateChanged", DateTime.Now);
            ApiHost.Sql("INSERT INTO CostModelDetail (ItemName, LineType, LineNumber, VariableName, Formula, ControlType) " +
                "VALUES ('CM-1', 0, 1, 'CUTS', '2*3', 10), ('CM-1', 1, 2, '_LABOR_TOTAL', 'CUTS + 4', 10), " +
                "('CM-T', 0, 1, 'MINUTES', '3', 2), ('CM-T', 1, 2, 'TIMEPIECE', 'MINUTES*2', 10)");
        }

        /// <summary>Stores the part (saved, state 0), optionally with operation 10 on WC-1, and opens it.</summary>
        private static ApiHost Open(string part, bool withOperation = false, string route = "Standard")
        {
            foreach (string table in new[] { "tblPart", "PartOperation", "PartDetail", "PartDetailCostModelDetail", "part_detail_cost_model", "PartTotal" })
                ApiHost.Sql("DELETE FROM " + table + " WHERE " + (table == "part_detail_cost_model" ? "part_number" : "PartNumber") + " = @p0", part);
            ApiHost.Sql("DELETE FROM tblPartQuantity WHERE partnumber = @p0", part);
            ApiHost.Insert("tblPart", "PartNumber", part, "AlternateKey", "Default", "Version", 0, "State", 0,
                "View_Plant", "Main", "View_Quantity", 100, "DefaultPlant", "Main");
            ApiHost.Insert("tblPartQuantity", "partnumber", part, "alternatekey", "Default", "partversion", 0, "partstate", 0,
                "plant", "Main", "runquantity", 100, "quantity", 100, "route", route);
            if (withOperation)
                ApiHost.Insert("PartOperation", "PartNumber", part, "AlternateKey", "Default", "Version", 0, "State", 0,
                    "Route", route, "Operation", 10, "WorkCenterNumber", "WC-1", "WorkCenterName", "Saw");
            var host = new ApiHost();
            Assert.Contains("PartOpen = True", host.Call("Costimator.PartOpen", part, "Default", "0"));
            return host;
        }

        /// <summary>Picks an item from the selection dialog's A-Z list and clicks Select.</summary>
        private static Action<Form> Select(string item) => form =>
        {
            if (form is RaldaRa.DatabaseSelect select)
            {
                object panel = Member(select, "databaseSelectPanel1");
                Member(panel, "checkGroupAlphabetic_Click", null, EventArgs.Empty);
                var tree = (RaldaRa.DatabaseSelectTree)Member(panel, "databaseSelectTree1");
                ((DevComponents.AdvTree.AdvTree)Member(tree, "advTree1")).SelectedNode = tree.Nodes.Cast<DevComponents.AdvTree.Node>().Single(n => n.Text == item);
                Member(panel, "buttonSelect_Click", null, EventArgs.Empty);
            }
        };

        private static object Member(object owner, string name, params object[] args)
        {
            const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
            var field = owner.GetType().GetField(name, flags);
            return field != null ? field.GetValue(owner) : owner.GetType().GetMethod(name, flags).Invoke(owner, args);
        }

        [Fact]
        public void OpenSaveAndCloseAPart()
        {
            var host = Open("API-P1");
            Assert.Equal("1", ApiHost.Rows("SELECT COUNT(*) FROM tblPart WHERE PartNumber = @p0 AND State = 1", "API-P1"));
            Assert.Contains("PartSave = True", host.Call("Costimator.PartSave"));
            Assert.Contains("PartClose = True", host.Call("Costimator.PartClose"));
            Assert.Equal("0", ApiHost.Rows("SELECT COUNT(*) FROM tblPart WHERE PartNumber = @p0 AND State = 1", "API-P1"));
            // The add-in's wrapper opens by part number alone, under the default alternate key.
            Assert.Contains("PartOpen = True", host.Call("PartOpen", "API-P1"));
            Assert.Contains("PartSave = True", host.Call("PartSave"));
            Assert.Contains("ClosePart = True", host.Call("ClosePart"));
            Assert.Empty(host.Messages);

            string unknown = host.Call("Costimator.PartOpen", "API-NONE", "Default", "0");
            Assert.Contains("PartOpen = False", unknown);
            Assert.StartsWith("Cannot open part API-NONE.", ApiHost.Value(unknown, "GetErrorMessage()"));
        }

        [Fact]
        public void OperationsAreAddedCopiedMovedAndDeleted()
        {
            var host = Open("API-P2");
            Assert.Contains("PartOperationAdd = 10", host.Call(Select("WC-1"), "Costimator.PartOperationAdd", "0"));
            Assert.Contains("PartOperationCopy = True", host.Call("Costimator.PartOperationCopy", "10", "20"));
            Assert.Contains("PartOperationMove = True", host.Call("Costimator.PartOperationMove", "20", "30"));
            Assert.Equal("10,WC-1,Saw;30,WC-1,Saw", ApiHost.Rows("SELECT Operation, WorkCenterNumber, WorkCenterName FROM PartOperation WHERE PartNumber = @p0 ORDER BY Operation", "API-P2"));
            Assert.Contains("PartOperationDelete = True", host.Call("Costimator.PartOperationDelete", "30"));
            Assert.Equal("10", ApiHost.Rows("SELECT Operation FROM PartOperation WHERE PartNumber = @p0", "API-P2"));
            Assert.Empty(host.Messages);
        }

        [Fact]
        public void DetailsAreAddedCopiedMovedAndDeleted()
        {
            // The host adds a cost model detail through the model's dialog, which opens on the route Main;
            // its OK is pressed as a user does, so only a dialog that shows a labour cost is OKed.
            var host = Open("API-P3", withOperation: true, route: "Main");
            Action<Form> modelOk = form =>
            {
                if (form is RaldaRa.PartDetailModel model)
                    ((Button)Member(Member(model, "partDetailModelControl1"), "buttonOK")).PerformClick();
            };
            Assert.Contains("PartDetailCostModel = True", host.Call(modelOk, "Costimator.PartDetailCostModel", "True", "API-P3", "Default", "10", "1", "CM-1"));
            Assert.Equal("CUTS,6;COSTPIECE,10", ApiHost.Rows("SELECT VariableName, OutputValue FROM PartDetailCostModelDetail WHERE PartNumber = @p0 AND DetailNumber = 1 ORDER BY LineNumber", "API-P3"));
            // Another, picked from the models of the operation's work center.
            Assert.Contains("PartDetailAdd = 1", host.Call(form => { Select("CM-1")(form); modelOk(form); }, "Costimator.PartDetailAdd", "10", "1"));
            // Editing it opens the model's dialog on the part's own lines; OK stores them recalculated.
            ApiHost.Sql("UPDATE PartDetailCostModelDetail SET Formula = '2*5' WHERE PartNumber = @p0 AND DetailNumber = 2 AND VariableName = 'CUTS'", "API-P3");
            Assert.Contains("PartDetailEdit = True", host.Call(modelOk, "Costimator.PartDetailEdit", "10", "2"));
            Assert.Equal("CUTS,10;COSTPIECE,14", ApiHost.Rows("SELECT VariableName, OutputValue FROM PartDetailCostModelDetail WHERE PartNumber = @p0 AND DetailNumber = 2 ORDER BY LineNumber", "API-P3"));

            Assert.Contains("PartDetailCopy = True", host.Call("Costimator.PartDetailCopy", "10", "1", "10", "3"));
            // Moved behind itself, the detail closes up with the rest: the numbers stay 1 to 3.
            Assert.Contains("PartDetailMove = True", host.Call("Costimator.PartDetailMove", "10", "10", "3", "4"));
            Assert.Equal("1,CM-1;2,CM-1;3,CM-1", ApiHost.Rows("SELECT DetailNumber, DetailText FROM PartDetail WHERE PartNumber = @p0 ORDER BY DetailNumber", "API-P3"));
            Assert.Contains("PartDetailDelete = True", host.Call("Costimator.PartDetailDelete", "10", "3"));
            Assert.Equal("1;2", ApiHost.Rows("SELECT DetailNumber FROM PartDetail WHERE PartNumber = @p0 ORDER BY DetailNumber", "API-P3"));
            // Saving stores the details and their model lines as the part's saved record (state 0).
            Assert.Contains("PartSave = True", host.Call("Costimator.PartSave"));
            Assert.Contains("PartClose = True", host.Call("Costimator.PartClose"));
            Assert.Equal("1;2", ApiHost.Rows("SELECT DetailNumber FROM PartDetail WHERE PartNumber = @p0 AND State = 0 ORDER BY DetailNumber", "API-P3"));
            Assert.Equal("1,6;1,10;2,10;2,14", ApiHost.Rows("SELECT DetailNumber, OutputValue FROM PartDetailCostModelDetail WHERE PartNumber = @p0 AND State = 0 ORDER BY DetailNumber, LineNumber", "API-P3"));
            Assert.Empty(host.Messages);
        }

        [Fact]
        public void QuantityChange()
        {
            var host = Open("API-P4");
            Assert.Contains("PartQuantityChange = True", host.Call("Costimator.PartQuantityChange", "Main", "250"));
            Assert.Equal("Main,250", ApiHost.Rows("SELECT View_Plant, View_Quantity FROM tblPart WHERE PartNumber = @p0 AND State = 1", "API-P4"));
            Assert.Equal("100;250", ApiHost.Rows("SELECT quantity FROM tblPartQuantity WHERE partnumber = @p0 AND partstate = 1 ORDER BY quantity", "API-P4"));
        }

        [Fact]
        public void WorkCenterChange()
        {
            var host = Open("API-P5", withOperation: true);
            Assert.Contains("PartWorkCenterChange = True", host.Call(Select("WC-2"), "Costimator.PartWorkCenterChange", "10"));
            Assert.Equal("WC-2,Mill", ApiHost.Rows("SELECT WorkCenterNumber, WorkCenterName FROM PartOperation WHERE PartNumber = @p0 AND State = 1", "API-P5"));
            Assert.Empty(host.Messages);
        }

        [Fact]
        public void CostModelOfADetailIsCalculated()
        {
            var host = Open("API-P6");
            var output = host.Call("Costimator.PartDetailCostModelCalculate", "API-P6", "Default", "0", "1", "Standard", "10", "1", "CM-1");
            Assert.Contains("PartDetailCostModelCalculate = True", output);
            Assert.Equal("10", ApiHost.Value(output, "setValue"));
            // A time model is costed at the operation's labor rate for the plant: 6 min at 30 an hour.
            ApiHost.Insert("PartOperation", "PartNumber", "API-P6", "AlternateKey", "Default", "Version", 0, "State", 1,
                "Route", "0", "Operation", 10, "Plant", "Main", "LaborRate", 30);
            output = host.Call("Costimator.PartDetailCostModelCalculate", "API-P6", "Default", "0", "1", "Standard", "10", "1", "CM-T");
            Assert.Equal("3", ApiHost.Value(output, "setValue"));
            Assert.Empty(host.Messages);
        }

        [Fact]
        public void ResponseXmlHoldsOperationsAndTotals()
        {
            var host = Open("API-P7", withOperation: true);
            // A cost model detail whose model gave 36 s a piece.
            ApiHost.Insert("PartDetail", "PartNumber", "API-P7", "AlternateKey", "Default", "Version", 0, "State", 1, "Route", "Standard",
                "Operation", 10, "OperationNumber", 10, "DetailNumber", 1, "RecordCode", JalviNor.MyConstants.RecordCode_CostModel, "ProcessCode", JalviNor.MyConstants.ProcessCode_Model, "DetailText", "CM-1");
            ApiHost.Insert("part_detail_cost_model", "part_number", "API-P7", "alternate_key", "Default", "version", 0, "state", 1,
                "route", "Standard", "operation", 10, "detail_number", 1, "item_name", "CM-1", "time_piece", 36);
            string file = Path.Combine(Path.GetTempPath(), "api-response.xml");
            host.Call("Costimator.SetXmlResponseFile", file);
            Assert.Equal("", ApiHost.Value(host.Call("Costimator.ExportXml", "True"), "GetErrorMessage()"));
            string xml = File.ReadAllText(file);
            Assert.Contains("<Operation Index=\"10\">", xml);
            Assert.Contains("<Workcenter>WC-1</Workcenter>", xml);
            Assert.Contains("<laborTime>36.00</laborTime>", xml);
        }

        [Fact]
        public void MaterialPricePerLb()
        {
            ApiHost.Sql("DELETE FROM ItemMaster WHERE ItemCode2 = 'API-M9'");
            ApiHost.Sql("DELETE FROM MaterialVendorPriceListItemMaster WHERE ItemCode = 'API-M9'");
            ApiHost.Insert("ItemMaster", "ItemCode2", "API-M9");
            ApiHost.Sql("INSERT INTO MaterialVendorPriceListItemMaster (ItemCode, VendorNumber, PlantCode, Minimum, Maximum, Price) " +
                "VALUES ('API-M9', 'V1', 'Main', 0, 50, 2.5), ('API-M9', 'V1', 'Main', 50, 1000, 2)");
            var host = new ApiHost();
            Assert.Contains("GetMaterialPricePerLb = 2", host.Call("Costimator.GetMaterialPricePerLb", "API-M9", "V1", "Main", "100"));
            Assert.Contains("GetMaterialPricePerLb = 0", host.Call("Costimator.GetMaterialPricePerLb", "API-NONE", "V1", "Main", "100"));
        }

        [Fact]
        public void DatabaseVersionAndUpdate()
        {
            var host = new ApiHost();
            Assert.Contains("GetVersionDatabase = 1.0.0.400", host.Call("Costimator.GetVersionDatabase"));
            ApiHost.Sql("DELETE FROM Rbs_UserRole");
            Assert.Contains("DatabaseUpdate = True", host.Call("Costimator.DatabaseUpdate", "True"));
            Assert.Equal("ADMINISTRATOR,0;PRICELIST,1;REVIEWER,36;SUPERUSER,1;VENDOR UPDATE,1",
                ApiHost.Rows("SELECT Role, SecurityPart FROM Rbs_UserRole ORDER BY Role"));
        }
    }
}
