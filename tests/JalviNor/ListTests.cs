using System;
using System.Linq;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using JalviNor;
using JalviNor.Tables;
using Xunit;

namespace Tests
{
    public class ListTests
    {
        public ListTests() => EngineDb.Use();

        [Fact]
        public void Lists_ShapesAndPlantsComeBack()
        {
            using var combo = new ComboBoxEx();
            new MaterialShape().FillComboBoxEx(combo);
            var crane = combo.Items.Cast<ComboItem>().Single(i => i.Text == "Crane Rail");
            Assert.Equal(25, crane.Value);

            var plants = new TablePlant();
            Assert.True(plants.AddMissingPlant("ListTests-Plant"));
            Assert.True(plants.AddMissingPlant("ListTests-Plant"));
            Assert.Equal(1, plants.FillList().Count(p => p == "ListTests-Plant"));
        }

        [Fact]
        public void Plants_SavingAnEditedPlantLeavesTheOthers()
        {
            foreach (var name in new[] { "ListTests-PlantA", "ListTests-PlantB" })
                Assert.True(new TablePlant { IsNew = true, PlantName = name, AlternatePlant = name + "-Alt", DateChanged = DateTime.Today }.SaveData());
            Assert.True(new TablePlant { IsNew = false, PlantName = "ListTests-PlantA", AlternatePlant = "ListTests-Changed", DateChanged = DateTime.Today }.SaveData());

            var plants = new TablePlant();
            Assert.True(plants.FillArray());
            Assert.Equal("ListTests-Changed", plants.GetArrayAlternate("ListTests-PlantA"));
            Assert.Equal("ListTests-PlantB-Alt", plants.GetArrayAlternate("ListTests-PlantB"));
        }

        [Fact]
        public void Lists_WorkCenterProcessesComeBack()
        {
            var table = new Table();
            Assert.True(table.MyExecuteNonQuery("DELETE FROM tblWorkCenter WHERE WorkCenterNumber = 'ListTests-WC'"));
            Assert.True(table.MyExecuteNonQuery("INSERT INTO tblWorkCenter (WorkCenterNumber, ProcessCode, DetailCode, ProcessName, DetailName) VALUES " +
                "('ListTests-WC', 209, 1, 'Cost Model', 'ListTests-Model'), ('ListTests-WC', 103, 1, '', '')"));
            using var tree = new AdvTree();
            new TableWorkCenterProcess { TableName = "dbo.[tblWorkCenter]" }.FillTreeFamily(tree, 0, "ListTests-WC", string.Empty);
            // The deburr record's names come from its codes.
            Assert.Equal(new[] { "Cost Model", "Deburr" }, tree.Nodes.Cast<Node>().Select(n => n.Text).ToArray());
        }

        [Fact]
        public void WorkCenters_SearchListsTheSelectedTablesRows()
        {
            var table = new Table();
            Assert.True(table.MyExecuteNonQuery("DELETE FROM [AIM Work Center] WHERE [Item Number] LIKE 'ListTests-AIM%'"));
            Assert.True(table.MyExecuteNonQuery("INSERT INTO [AIM Work Center] ([Item Number], [Item Name], Description) VALUES ('ListTests-AIM1', 'ListTests-Lathe', 'Turning')"));
            // The other table has no such rows; the default source is the AIM table.
            Assert.Equal(0, table.GetSqlCount("[hsmWorks - Work Center]", "[Item Number] LIKE 'ListTests-AIM%'"));
            // Found by its number, and by its name alone.
            foreach (string search in new[] { "ListTests-AIM", "ListTests-Lathe" })
            {
                string[] found = null;
                Ui.Run(() =>
                {
                    using var tree = new AdvTree();
                    Assert.True(new TableWorkCenter().FillTreeSingle(tree, search));
                    found = tree.Nodes.Cast<Node>().Select(n => n.Text).ToArray();
                });
                Assert.Equal(new[] { "ListTests-AIM1" }, found);
            }
            Ui.Run(() =>
            {
                using var tree = new AdvTree();
                Assert.True(new TableWorkCenter().FillTreeAlpha(tree, "ListTests-AIM"));
                Assert.Equal("ListTests-AIM1", Assert.Single(tree.Nodes.Cast<Node>()).Text);
                Assert.Equal("Turning", new TableWorkCenter().FillArray("ListTests-AIM")[0, 1]);
            });
        }

        [Fact]
        public void WorkCenters_CopyStoresTheNewItem()
        {
            var table = new Table();
            Assert.True(table.MyExecuteNonQuery("DELETE FROM [hsmWorks - Work Center] WHERE [Item Number] LIKE 'ListTests-HW%'"));
            Assert.True(table.MyExecuteNonQuery("INSERT INTO [hsmWorks - Work Center] ([Item Number], [Item Name]) VALUES ('ListTests-HW1', 'Mill')"));
            Ui.Run(() => Assert.True(new TableWorkCenter().Copy("ListTests-HW1", "ListTests-HW2", 0)));
            Assert.Equal(1, table.GetSqlCount("[hsmWorks - Work Center]", "[Item Number] = 'ListTests-HW2' AND [Item Name] = 'Mill'"));
        }

        [Fact]
        public void MaterialHandling_ItemWithBracesIsFoundAndRead()
        {
            var table = new Table();
            Assert.True(table.MyExecuteNonQuery("DELETE FROM MaterialHandling WHERE ItemName LIKE 'ListTests-Crate%'"));
            Assert.True(new TableMaterialHandling { IsNew = true, ItemName = "ListTests-Crate {large}", Description = "Crate", DateChanged = DateTime.Today }.SaveData());
            string[] found = null;
            Ui.Run(() =>
            {
                using var tree = new AdvTree();
                new TableMaterialHandling().FillTreeAlpha(tree, 0, "ListTests-Crate {");
                found = tree.Nodes.Cast<Node>().Select(n => n.Text).ToArray();
            });
            Assert.Equal(new[] { "ListTests-Crate {large}" }, found);
            var item = new TableMaterialHandling();
            Assert.False(item.CheckIsNew("ListTests-Crate {large}"));
            Assert.True(item.GetData("ListTests-Crate {large}"));
            Assert.Equal("Crate", item.Description);
        }

        [Fact]
        public void Table_IntegersAboveSixteenBitsComeBack()
        {
            int value = 0;
            bool read = false;
            Ui.Run(() => read = new Table().GetSqlInteger("SELECT 40000", out value));
            Assert.True(read);
            Assert.Equal(40000, value);
            // Counts over more rows than 16 bits hold (MariaDB's sequence table of 40000 rows).
            Assert.Equal(40000, new Table().GetSqlCount("seq_1_to_40000"));
            Ui.Run(() => value = new Table().GetSqlCountDistinct("seq_1_to_40000", "seq"));
            Assert.Equal(40000, value);
        }

        [Fact]
        public void Lists_TemplatesAndMaterialFamiliesComeBack()
        {
            var template = new TableTemplate { TemplateName = "ListTests-Template", Note = "test" };
            if (!template.DoesExist("ListTests-Template"))
                Assert.True(template.SaveData(true));
            Assert.Contains("ListTests-Template", template.FillTemplateList());

            var material = new TableMaterial { ItemNumber = "ListTests-Mat1", ItemName = "Steel 1018", Family = "ListTests-Steel", Shape = (int)Shapes.Round_Bar, Density = 0.283 };
            Assert.True(material.SaveData());
            Assert.Contains("ListTests-Steel", material.GetFamilyArray());
        }

        [Fact]
        public void CostModelTable_RenameMovesTheTableAndItsCells()
        {
            var table = new Table();
            table.MyExecuteNonQuery("DELETE FROM CostModelTable WHERE Number LIKE 'ListTests-Rate%'");
            table.MyExecuteNonQuery("DELETE FROM CostModelTableGrid WHERE TableName LIKE 'ListTests-Rate%'");
            Assert.True(new TableCostModelTable { TableName = "ListTests-Rate1", RowLabel = "Size" }.StoreData());
            table.MyExecuteNonQuery("INSERT INTO CostModelTableGrid (TableName, ColumnTitle, RowTitle, ElementValue) VALUES ('ListTests-Rate1', 'Cost', '10', '2.5')");

            Assert.True(new TableCostModelTable().RenameItem("ListTests-Rate1", "ListTests-Rate2"));
            var renamed = new TableCostModelTable();
            Assert.True(renamed.GetData("ListTests-Rate2"));
            Assert.Equal("Size", renamed.RowLabel);
            Assert.Equal(0, table.GetSqlCount("CostModelTable", "Number = 'ListTests-Rate1'"));
            Assert.Equal(1, table.GetSqlCount("CostModelTableGrid", "TableName = 'ListTests-Rate2'"));
        }

        [Fact]
        public void CostModel_ASaveTheServerRefusesKeepsTheStoredModel()
        {
            var table = new Table();
            table.MyExecuteNonQuery("DELETE FROM CostModel WHERE ItemName = 'ListTests-Model'");
            Assert.True(new TableCostModel { ItemName = "ListTests-Model", Description = "Stored" }.StoreData());
            // The server refuses the new record, as on a lost connection.
            Assert.True(table.MyExecuteNonQuery("CREATE TRIGGER ListTests_Refuse BEFORE INSERT ON CostModel FOR EACH ROW " +
                "IF NEW.Description = 'Refused' THEN SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'ListTests refuses'; END IF"));
            try
            {
                Ui.Run(() => Assert.False(new TableCostModel { ItemName = "ListTests-Model", Description = "Refused" }.StoreData()), "ListTests refuses");
            }
            finally { table.MyExecuteNonQuery("DROP TRIGGER ListTests_Refuse"); }
            var stored = new TableCostModel();
            Assert.True(stored.GetData("ListTests-Model"));
            Assert.Equal("Stored", stored.Description);
        }

        [Fact]
        public void Lists_PartTypesOfATemplateComeBack()
        {
            string name = "ListTests-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.True(new TableTemplate { TemplateName = name, Note = "" }.SaveData(true));
            foreach (int partType in new[] { 3, 1, 3 })
                Assert.True(new TableTemplateType { TemplateName = name, PartType = partType, Face1 = 1, Face2 = 1, Face3 = 1, Face4 = 1, Face5 = 1, Face6 = 1 }.SaveData(true));

            using var combo = new ComboBoxEx();
            Assert.True(new TableTemplateType().FillPartTypeCombo(name, combo));
            Assert.Equal(new object[] { 1, 3 }, combo.Items.Cast<ComboItem>().Select(i => i.Value).ToArray());
            // A template that is not stored has no part types to list.
            Assert.False(new TableTemplateType().FillPartTypeCombo(name + "-missing", combo));
        }

        [Fact]
        public void TemplateMap_ReorderingOneModelsRulesLeavesTheOtherModels()
        {
            var table = new Table();
            Assert.True(table.MyExecuteNonQuery("DELETE FROM TemplateMap WHERE DetailName LIKE 'ListTests-%'"));
            Assert.True(table.MyExecuteNonQuery("INSERT INTO TemplateMap (PartType, FeatureType, ProcessCode, DetailCode, DetailName, RuleIndex, Rule) VALUES " +
                "(1, 2, 209, 0, 'ListTests-ModelA', 1, 'A'), (1, 2, 209, 0, 'ListTests-ModelB', 1, 'B')"));
            var map = new TableTemplateMap();
            map.ChangeRuleIndex(1, 2, 209, 0, "ListTests-ModelA", 1, 1001);
            using var tree = new AdvTree();
            foreach (var (model, index) in new[] { ("ListTests-ModelA", "1001"), ("ListTests-ModelB", "1") })
            {
                Assert.True(map.FillTree_Rule(1, 2, 209, 0, model, tree));
                Assert.Equal(index, tree.Nodes.Cast<Node>().Single().Cells[1].Text);
            }
        }
    }
}
