using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    [Collection("RaldaRa dialogs")]
    public class RaldaRaJobTests
    {
        [Fact]
        public void PartOpen_ListsAndFindsParts()
        {
            Ui.Exec("DELETE FROM tblPart WHERE PartNumber LIKE 'RaldaRa-%'");
            Ui.Exec("INSERT INTO tblPart (PartNumber, AlternateKey, PartName, State, Version) VALUES ('RaldaRa-100', '#', 'Bracket', 0, 0), ('RaldaRa-200', '#', 'Flange', 0, 0)");
            Ui.Run(() =>
            {
                using (var partOpen = new RaldaRa.Part.PartOpen { UserName = "tester", DataType = RaldaRa.Part.PartOpen.DataType_Part })
                {
                    Ui.Show(partOpen);
                    Ui.Field<Control>(partOpen, "textSearchBasic").Text = "RaldaRa-2";
                    Ui.Call(partOpen, "Search");
                    var tree = Ui.Field<DevExpress.XtraTreeList.TreeList>(partOpen, "treePart");
                    Assert.Equal(new[] { "RaldaRa-200" }, tree.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Select(n => n.GetValue(tree.Columns[0]).ToString()));
                }
            });
        }
    
        [Fact]
        public void CopyPart_CopiesPart()
        {
            Ui.Exec("DELETE FROM tblPart WHERE PartNumber LIKE 'RaldaRa-C%'");
            Ui.Exec("INSERT INTO tblPart (PartNumber, AlternateKey, PartName, State, Version) VALUES ('RaldaRa-C1', '#', 'Shaft', 0, 0)");
            Ui.Run(() =>
            {
                using (var copyPart = new RaldaRa.CopyPart { FromPartNumber = "RaldaRa-C1", FromAlternateKey = "#" })
                {
                    Ui.Show(copyPart);
                    Ui.Field<Control>(copyPart, "textToPartNumber").Text = "RaldaRa-C2";
                    Ui.Click(copyPart, "buttonOK_Click");
                    Assert.Equal(DialogResult.OK, copyPart.DialogResult);
                }
            });
            Assert.Equal("Shaft", Ui.Scalar("SELECT PartName FROM tblPart WHERE PartNumber = 'RaldaRa-C2' AND AlternateKey = '#'"));
        }
    
        [Fact]
        public void MaterialEditor_SavesNewMaterial()
        {
            Ui.Exec("DELETE FROM Material_Library WHERE ItemNumber LIKE 'RaldaRa-%'");
            // Test mode opens the material editor in-process instead of the external database program.
            JalviNor.MyRegistry.SystemTest = true;
            try
            {
                Ui.Run(() =>
                {
                    using (var select = new RaldaRa.DatabaseSelect { DatabaseCode = 8 })
                    {
                        select.InitializeControl();
                        Ui.Show(select);
                        Ui.OnDialog<RaldaRa.Database.Material.Material>(material =>
                        {
                            var control = Ui.Field<RaldaRa.Database.Material.MaterialControl>(material, "materialControl1");
                            Ui.Field<Control>(control, "textNumber").Text = "RaldaRa-AL6061";
                            Ui.Field<Control>(control, "textName").Text = "Aluminium 6061";
                            Ui.Click(control, "buttonOK_Click");
                        });
                        Ui.Click(Ui.Field<RaldaRa.DatabaseSelectPanel>(select, "databaseSelectPanel1"), "buttonNew_Click");
                    }
                });
            }
            finally
            {
                JalviNor.MyRegistry.SystemTest = false;
            }
            Assert.Equal("Aluminium 6061", Ui.Scalar("SELECT ItemName FROM Material_Library WHERE ItemNumber = 'RaldaRa-AL6061'"));
        }

        [Fact]
        public void CostModeler_OpensModel()
        {
            Ui.Exec("DELETE FROM CostModel WHERE ItemName LIKE 'RaldaRa-%'");
            Ui.Exec("INSERT INTO CostModel (ItemName, Description, Family, DateChanged, InLibraryFlag) VALUES ('RaldaRa-Saw', 'Saw cut', 'Cutting', NOW(), 0)");
            Ui.Run(() =>
            {
                using (var designer = new RaldaRa.Database.CostModeler.ModelDesigner { ItemName = "RaldaRa-Saw" })
                {
                    Ui.Show(designer);
                    Assert.True(designer.Visible);
                    Assert.Equal("Saw cut", designer.Description);
                    Assert.EndsWith("[RaldaRa-Saw]", designer.Text);
                }
            });
        }

        [Fact]
        public void PartDetailStandard_EditsDetail()
        {
            Ui.Exec("DELETE FROM tblPart WHERE PartNumber = 'RaldaRa-D1'");
            Ui.Exec("DELETE FROM PartDetail WHERE PartNumber = 'RaldaRa-D1'");
            Ui.Exec("INSERT INTO tblPart (PartNumber, AlternateKey, PartName, State, Version) VALUES ('RaldaRa-D1', '#', 'Plate', 1, 0)");
            Ui.Exec("INSERT INTO PartDetail (PartNumber, AlternateKey, Version, State, Route, Operation, OperationNumber, DetailNumber, DetailText, ItemName, Uses, UsesType, TimeValue, TimeUnit, DateChanged) " +
                    "VALUES ('RaldaRa-D1', '#', 0, 1, 'Standard', 10, 10, 1, 'RaldaRa-Deburr', 'RaldaRa-Deburr', 1, 0, 1.5, 2, NOW())");
            bool changed = false;
            Ui.Run(() =>
            {
                Ui.OnDialog<RaldaRa.PartDetailStandard>(dialog =>
                {
                    var control = Ui.Field<RaldaRa.PartDetailStandardControl>(dialog, "partDetailStandardControl1");
                    Ui.Field<DevComponents.Editors.DoubleInput>(control, "doubleUses").Value = 4;
                    Ui.Click(control, "doubleUses_Leave");
                    Ui.Click(control, "buttonOK_Click");
                });
                var detail = new RaldaRa.PartDetail { PartNumber = "RaldaRa-D1", AlternateKey = "#", Version = 0, State = 1, Route = "Standard", Operation = 10, DetailNumber = 1, ProcessCode = 204 };
                changed = detail.LaunchPartDetailEditor(false);
            });
            Assert.Equal(4.0, Convert.ToDouble(Ui.Scalar("SELECT Uses FROM PartDetail WHERE PartNumber = 'RaldaRa-D1' AND DetailNumber = 1")));
            Assert.True(changed);
        }

        [Fact]
        public void PartDetailCostModel_EditsDetail()
        {
            Ui.Exec("DELETE FROM tblPart WHERE PartNumber = 'RaldaRa-M1'");
            Ui.Exec("DELETE FROM PartDetail WHERE PartNumber = 'RaldaRa-M1'");
            Ui.Exec("DELETE FROM PartModel WHERE ModelName = 'RaldaRa-Saw'");
            Ui.Exec("DELETE FROM CostModel WHERE ItemName = 'RaldaRa-Saw'");
            Ui.Exec("INSERT INTO tblPart (PartNumber, AlternateKey, PartName, State, Version) VALUES ('RaldaRa-M1', '#', 'Bar', 1, 0)");
            Ui.Exec("INSERT INTO PartDetail (PartNumber, AlternateKey, Version, State, Route, Operation, OperationNumber, DetailNumber, DetailText, DateChanged) VALUES ('RaldaRa-M1', '#', 0, 1, 'Standard', 10, 10, 1, 'RaldaRa-Saw', NOW())");
            Ui.Exec("INSERT INTO PartModel (ModelName) VALUES ('RaldaRa-Saw')");
            Ui.Exec("INSERT INTO CostModel (ItemName, Description, Family, DateChanged, InLibraryFlag) VALUES ('RaldaRa-Saw', 'Saw cut', 'Cutting', NOW(), 0)");
            bool changed = false;
            Ui.Run(() =>
            {
                Ui.OnDialog<RaldaRa.PartDetailModel>(dialog =>
                    Ui.Click(Ui.Field<RaldaRa.PartDetailModelControl>(dialog, "partDetailModelControl1"), "buttonOK_Click"));
                var detail = new RaldaRa.PartDetail { PartNumber = "RaldaRa-M1", AlternateKey = "#", Version = 0, State = 1, Route = "Standard", Operation = 10, DetailNumber = 1, ProcessCode = 209 };
                changed = detail.LaunchPartDetailEditor(false);
            });
            Assert.True(changed);
            Assert.Equal(1, Convert.ToInt32(Ui.Scalar("SELECT HasChanged FROM tblPart WHERE PartNumber = 'RaldaRa-M1' AND State = 1")));
        }
    }
}
