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
        public void PartOpen_ListsFindsAndDeletesParts()
        {
            Ui.Exec("DELETE FROM tblPart WHERE PartNumber LIKE 'RaldaRa-%'");
            Ui.Exec("INSERT INTO tblPart (PartNumber, AlternateKey, PartName, State, Version) VALUES ('RaldaRa-100', '#', 'Bracket', 0, 0), ('RaldaRa-200', '#', 'Flange', 0, 0)");
            Ui.Exec("DELETE FROM Security WHERE UserName = 'raldara-clerk'");
            Ui.Exec("DELETE FROM TableUserRoles WHERE Role = 'RaldaRa-Clerk'");
            Ui.Exec("INSERT INTO Security (UserName, UserRole, IsCustom, SecurityPart) VALUES ('raldara-clerk', 'RaldaRa-Clerk', 0, 0)");
            Ui.Exec("INSERT INTO TableUserRoles (Role, UserType, SecurityPart) VALUES ('RaldaRa-Clerk', 1, 20)"); // reads (4) and deletes (16) parts
            Ui.Run(() =>
            {
                using (var partOpen = new RaldaRa.Part.PartOpen { UserName = "raldara-clerk", DataType = RaldaRa.Part.PartOpen.DataType_Part })
                {
                    Ui.Show(partOpen);
                    Ui.Field<Control>(partOpen, "textSearchBasic").Text = "RaldaRa-2";
                    Ui.Call(partOpen, "Search");
                    var tree = Ui.Field<DevExpress.XtraTreeList.TreeList>(partOpen, "treePart");
                    Assert.Equal(new[] { "RaldaRa-200" }, tree.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Select(n => n.GetValue(tree.Columns[0]).ToString()));
                    tree.SelectNode(tree.Nodes[0]);
                    Ui.OnDialog<Form>(box => box.DialogResult = DialogResult.Yes); // "Are you sure you want to delete the part …?"
                    Ui.Click(partOpen, "buttonDelete_Click");
                    Ui.Call(partOpen, "Search");
                    Assert.Empty(tree.Nodes);
                }
            });
            Assert.Equal(0L, Convert.ToInt64(Ui.Scalar("SELECT COUNT(*) FROM tblPart WHERE PartNumber = 'RaldaRa-200'")));
        }
    
        [Fact]
        public void PartOpen_ExportsTheListedParts()
        {
            Ui.Exec("DELETE FROM tblPart WHERE PartNumber LIKE 'RaldaRa-E%'");
            Ui.Exec("INSERT INTO tblPart (PartNumber, AlternateKey, PartName, State, Version) VALUES ('RaldaRa-E1', '#', 'Bracket', 0, 0), ('RaldaRa-E2', 'B', 'Flange', 0, 0)");
            Ui.Exec("DELETE FROM Fixed_Reports WHERE Name = 'RaldaRa part list'");
            Ui.Exec("INSERT INTO Fixed_Reports (Code, Source, Name, Type, Description) VALUES (900, @p0, 'RaldaRa part list', 2, 'Listed parts')", JalviNor.MyRegistry.DataType_Part);
            string workbook = System.IO.Path.Combine(JalviNor.MyRegistry.GetPathExportTarget(false), "exportParts.xls");
            System.IO.File.Delete(workbook);
            Ui.Run(() =>
            {
                using (var partOpen = new RaldaRa.Part.PartOpen { UserName = "tester", DataType = RaldaRa.Part.PartOpen.DataType_Part })
                {
                    Ui.Show(partOpen);
                    Ui.Field<Control>(partOpen, "textSearchBasic").Text = "RaldaRa-E";
                    Ui.Call(partOpen, "Search");
                    Ui.OnDialog<RaldaRa.ReportSelect>(report =>
                    {
                        var reports = Ui.Field<DevExpress.XtraTreeList.TreeList>(report, "treeList1");
                        reports.SelectNode(reports.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Single(n => n.GetValue(reports.Columns[0]).ToString() == "RaldaRa part list"));
                        Ui.Click(report, "buttonOK_Click");
                    });
                    Ui.Click(partOpen, "buttonPrint_Click");
                }
            }, "Do you have the file open?", "exportParts.xlsx"); // no installed export template to copy; the preview reads an .xlsx of the same name
            using (var package = new OfficeOpenXml.ExcelPackage(new System.IO.FileInfo(workbook)))
            {
                var sheet = package.Workbook.Worksheets[1];
                Assert.Equal(new[] { "RaldaRa-E1", "#", "Bracket" }, new[] { sheet.Cells["A2"].Text, sheet.Cells["C2"].Text, sheet.Cells["E2"].Text });
                Assert.Equal(new[] { "RaldaRa-E2", "B", "Flange" }, new[] { sheet.Cells["A3"].Text, sheet.Cells["C3"].Text, sheet.Cells["E3"].Text });
            }
        }

        [Fact]
        public void SelectReport_OkHandsTheSelectedReportToTheViewer()
        {
            string reports = System.IO.Path.Combine(JalviNor.MyRegistry.GetPathProgram(false), "Database");
            string ini = System.IO.Path.Combine(reports, "ReportRaldaRa.ini");
            System.IO.Directory.CreateDirectory(reports);
            System.IO.File.WriteAllText(ini, "Report=RaldaRa parts\nDatabase=7\nQuery=SELECT * FROM tblPart WHERE PartNumber = 'SELECTED-ITEM'\n");
            try
            {
                Ui.Run(() =>
                {
                    using (var select = new RaldaRa.SelectReport(7, "RaldaRa-1"))
                    {
                        Ui.Show(select);
                        Ui.Field<RaldaRa.SelectListControl2>(select, "selectListControl1").SelectedItem = "RaldaRa parts";
                        Ui.Click(select, "buttonOK_Click");
                    }
                }, "Error show Report Viewer"); // no viewer installed here
            }
            finally
            {
                System.IO.File.Delete(ini);
            }
            Assert.Equal(System.IO.Path.Combine(reports, "ReportRaldaRa.rdlx"), JalviNor.MyRegistry.ReportFileName);
            Assert.Equal("SELECT * FROM tblPart WHERE PartNumber = 'RaldaRa-1'", JalviNor.MyRegistry.ReportQuery);
        }

        [Fact]
        public void PartOpen_LoadingTheRememberedSearchDropsOnlyThePlaceholder()
        {
            Ui.Exec("DELETE FROM UserSearch WHERE UserName = 'raldara-searcher'");
            Ui.Exec("INSERT INTO UserSearch (SearchName, UserName, DatabaseType, VariableIndex, CustomName, Criteria, Query, SortOrder) " +
                    "VALUES ('<new>', 'raldara-searcher', 1, 1, '', 'RaldaRa-1', '', 0), ('RaldaRa-Bolts', 'raldara-searcher', 1, 1, '', 'RaldaRa-2', '', 0)");
            bool remember = JalviNor.MyRegistry.FileOpenRememberSearch;
            string remembered = JalviNor.MyRegistry.FileOpenPartSearchAdvItem;
            JalviNor.MyRegistry.FileOpenRememberSearch = true;
            JalviNor.MyRegistry.FileOpenPartSearchAdvItem = "RaldaRa-Bolts";
            try
            {
                Ui.Run(() =>
                {
                    using (var partOpen = new RaldaRa.Part.PartOpen { UserName = "raldara-searcher", DataType = RaldaRa.Part.PartOpen.DataType_Part })
                        Ui.Show(partOpen);
                });
            }
            finally
            {
                JalviNor.MyRegistry.FileOpenRememberSearch = remember;
                JalviNor.MyRegistry.FileOpenPartSearchAdvItem = remembered;
            }
            Assert.Equal("RaldaRa-Bolts", Api.ApiHost.Rows("SELECT SearchName FROM UserSearch WHERE UserName = 'raldara-searcher'"));
        }

        [Fact]
        public void PartOpen_SavedSearchComesBackRowByRow()
        {
            Ui.Exec("DELETE FROM CustomFields WHERE FieldName = 'RaldaRa-Flag'");
            Ui.Exec("INSERT INTO CustomFields (DataType, FieldName, SortIndex, FieldType) VALUES (0, 'RaldaRa-Flag', 1, 3)"); // a checkbox field
            Ui.Exec("DELETE FROM UserSearch WHERE UserName = 'raldara-rows'");
            // The third entry names a custom field since removed.
            Ui.Exec("INSERT INTO UserSearch (SearchName, UserName, DatabaseType, VariableIndex, CustomName, Criteria, Query, SortOrder) VALUES " +
                    "('RaldaRa-Rows', 'raldara-rows', 1, 1, '', 'RaldaRa-Bracket', '', 1), ('RaldaRa-Rows', 'raldara-rows', 1, 99, 'RaldaRa-Flag', 'Y', '', 2), ('RaldaRa-Rows', 'raldara-rows', 1, 99, 'RaldaRa-Gone', '', '', 3)");
            bool remember = JalviNor.MyRegistry.FileOpenRememberSearch;
            JalviNor.MyRegistry.FileOpenRememberSearch = false;
            try
            {
                Ui.Run(() =>
                {
                    using (var partOpen = new RaldaRa.Part.PartOpen { UserName = "raldara-rows", DataType = RaldaRa.Part.PartOpen.DataType_Part })
                    {
                        Ui.Show(partOpen);
                        var search = Ui.Field<RaldaRa.Part.PartOpenSearchAdvanced>(partOpen, "partOpenSearchAdvanced1");
                        // Shown as the Advanced choice shows it.
                        Ui.Field<Control>(partOpen, "panelSearchAdvanced").Visible = true;
                        search.PrepareAdvancedSearch();
                        Assert.Equal("RaldaRa-Bracket", Ui.Field<Control>(search, "textVariable1").Text);
                        Assert.True(Ui.Field<CheckBox>(search, "checkVariable2").Checked);
                        // Saved again and reloaded, the box stays checked.
                        search.SaveSearch("RaldaRa-Again");
                        var tree = Ui.Field<DevExpress.XtraTreeList.TreeList>(search, "treeSavedSearch");
                        tree.FocusedNode = tree.Nodes[tree.Nodes.Count - 1]; // selecting it loads it
                        Assert.Equal("RaldaRa-Again", Ui.Field<Control>(search, "textSearchName").Text);
                        Assert.True(Ui.Field<CheckBox>(search, "checkVariable2").Checked);
                    }
                });
            }
            finally
            {
                JalviNor.MyRegistry.FileOpenRememberSearch = remember;
                Ui.Exec("DELETE FROM CustomFields WHERE FieldName = 'RaldaRa-Flag'");
            }
            Assert.Equal("RaldaRa-Flag = 1", Ui.Scalar("SELECT Query FROM UserSearch WHERE SearchName = 'RaldaRa-Again' AND CustomName = 'RaldaRa-Flag'"));
        }

        [Fact]
        public void PartOpen_SavedSearchKeepsEmptyDatesAndCustomPicks()
        {
            Ui.Exec("DELETE FROM CustomFields WHERE FieldName = 'RaldaRa-Pick'");
            Ui.Exec("INSERT INTO CustomFields (DataType, FieldName, SortIndex, FieldType) VALUES (0, 'RaldaRa-Pick', 1, 4)"); // a drop-down field
            Ui.Exec("CREATE TABLE IF NOT EXISTS `RaldaRa-Pick$` (Maternal VARCHAR(255), Valid VARCHAR(5))");
            Ui.Exec("DELETE FROM `RaldaRa-Pick$`");
            Ui.Exec("INSERT INTO `RaldaRa-Pick$` (Maternal, Valid) VALUES ('Red', '1'), ('Blue', '1')");
            Ui.Exec("DELETE FROM UserSearch WHERE UserName = 'raldara-picks'");
            try
            {
                Ui.Run(() =>
                {
                    using (var partOpen = new RaldaRa.Part.PartOpen { UserName = "raldara-picks", DataType = RaldaRa.Part.PartOpen.DataType_Part })
                    {
                        Ui.Show(partOpen);
                        var search = Ui.Field<RaldaRa.Part.PartOpenSearchAdvanced>(partOpen, "partOpenSearchAdvanced1");
                        Ui.Field<Control>(partOpen, "panelSearchAdvanced").Visible = true;
                        search.PrepareAdvancedSearch();
                        // Ready By with no dates given, then the custom field with Blue picked.
                        Ui.Field<ComboBox>(search, "comboVariable1").SelectedIndex = search.MySearchCombobox.FindIndex(c => c.VariableName == "Ready By");
                        Ui.Field<ComboBox>(search, "comboVariable2").SelectedIndex = search.MySearchCombobox.FindIndex(c => c.VariableName == "RaldaRa-Pick");
                        Ui.Field<DevExpress.XtraEditors.TokenEdit>(search, "tokenVariable2").SelectItem("Blue");
                        search.SaveSearch("RaldaRa-Picks");
                        var tree = Ui.Field<DevExpress.XtraTreeList.TreeList>(search, "treeSavedSearch");
                        tree.FocusedNode = tree.Nodes[0]; // selecting it loads it
                        Assert.Equal(new object[] { "Blue" }, Ui.Field<DevExpress.XtraEditors.TokenEdit>(search, "tokenVariable2").SelectedItems);
                    }
                });
            }
            finally
            {
                Ui.Exec("DELETE FROM CustomFields WHERE FieldName = 'RaldaRa-Pick'");
                Ui.Exec("DROP TABLE `RaldaRa-Pick$`");
            }
        }

        [Fact]
        public void PartOpen_DeletedSavedSearchesLeaveTheTreeAsStored()
        {
            Ui.Exec("DELETE FROM UserSearch WHERE UserName = 'raldara-drop'");
            Ui.Exec("INSERT INTO UserSearch (SearchName, UserName, DatabaseType, VariableIndex, CustomName, Criteria, Query, SortOrder) VALUES " +
                    "('RaldaRa-A', 'raldara-drop', 1, 1, '', 'A', '', 1), ('RaldaRa-B', 'raldara-drop', 1, 1, '', 'B', '', 1), ('RaldaRa-C', 'raldara-drop', 1, 1, '', 'C', '', 1)");
            string[] names = null;
            Ui.Run(() =>
            {
                using (var partOpen = new RaldaRa.Part.PartOpen { UserName = "raldara-drop", DataType = RaldaRa.Part.PartOpen.DataType_Part })
                {
                    Ui.Show(partOpen);
                    var search = Ui.Field<RaldaRa.Part.PartOpenSearchAdvanced>(partOpen, "partOpenSearchAdvanced1");
                    Ui.Field<Control>(partOpen, "panelSearchAdvanced").Visible = true;
                    search.PrepareAdvancedSearch();
                    var tree = Ui.Field<DevExpress.XtraTreeList.TreeList>(search, "treeSavedSearch");
                    // The middle search is deleted, then the one that took its place.
                    foreach (string name in new[] { "RaldaRa-B", "RaldaRa-C" })
                    {
                        tree.FocusedNode = tree.FindNodes(n => n.GetDisplayText(0) == name)[0]; // selecting it loads it
                        Ui.Click(search, "buttonSearchDelete_Click");
                    }
                    names = tree.Nodes.Select(n => n.GetDisplayText(0)).ToArray();
                }
            });
            Assert.Equal(new[] { "RaldaRa-A" }, names);
            Assert.Equal("RaldaRa-A", Ui.Scalar("SELECT GROUP_CONCAT(DISTINCT SearchName) FROM UserSearch WHERE UserName = 'raldara-drop'"));
        }

        [Fact]
        public void PartOpen_AppliesTheUserRole()
        {
            Ui.Exec("DELETE FROM Security WHERE UserName = 'raldara-reader'");
            Ui.Exec("DELETE FROM TableUserRoles WHERE Role = 'RaldaRa-Reader'");
            Ui.Exec("INSERT INTO Security (UserName, UserRole, IsCustom, SecurityPart) VALUES ('raldara-reader', 'RaldaRa-Reader', 0, 0)");
            Ui.Exec("INSERT INTO TableUserRoles (Role, UserType, SecurityPart) VALUES ('RaldaRa-Reader', 1, 4)");
            Ui.Run(() =>
            {
                using (var partOpen = new RaldaRa.Part.PartOpen { UserName = "raldara-reader", DataType = RaldaRa.Part.PartOpen.DataType_Part })
                {
                    Ui.Show(partOpen);
                    // The role grants reading parts (4) and nothing else.
                    Assert.True(Ui.Field<Control>(partOpen, "panelButtonSelect").Visible);
                    Assert.False(Ui.Field<Control>(partOpen, "panelButtonDelete").Visible);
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
        public void MaterialEditor_SavesNewMaterialShownInTheFamilyView()
        {
            Ui.Exec("DELETE FROM Material_Library WHERE ItemNumber LIKE 'RaldaRa-%'");
            // Test mode opens the material editor in-process instead of the external database program.
            JalviNor.MyRegistry.SystemTest = true;
            try
            {
                Ui.Run(() =>
                {
                    using (var select = new RaldaRa.DatabaseSelect { DatabaseCode = JalviNor.MyDatabaseConstants.DatabaseCode_Material })
                    {
                        select.InitializeControl();
                        Ui.Show(select);
                        Ui.OnDialog<RaldaRa.Database.Material.Material>(material =>
                        {
                            var control = Ui.Field<RaldaRa.Database.Material.MaterialControl>(material, "materialControl1");
                            Ui.Field<Control>(control, "textNumber").Text = "RaldaRa-AL6061";
                            Ui.Field<Control>(control, "textName").Text = "Aluminium 6061";
                            Ui.Field<Control>(control, "comboFamily").Text = "RaldaRa-Aluminium";
                            Ui.Click(control, "buttonOK_Click");
                        });
                        var panel = Ui.Field<RaldaRa.DatabaseSelectPanel>(select, "databaseSelectPanel1");
                        Ui.Click(panel, "buttonNew_Click");
                        Ui.Click(panel, "checkGroupFamily_Click");
                        Assert.Contains("RaldaRa-Aluminium", Ui.Field<RaldaRa.DatabaseSelectTree>(panel, "databaseSelectTree1").Nodes.Cast<DevComponents.AdvTree.Node>().Select(n => n.Text));
                    }
                });
            }
            finally
            {
                JalviNor.MyRegistry.SystemTest = false;
            }
            Assert.Equal("Aluminium 6061", Ui.Scalar("SELECT ItemName FROM Material_Library WHERE ItemNumber = 'RaldaRa-AL6061'"));

            // A density with no speed/feed name is kept when the material is opened and saved again.
            Ui.Exec("UPDATE Material_Library SET Density = 2.5 WHERE ItemNumber = 'RaldaRa-AL6061'");
            Ui.Run(() =>
            {
                using (var material = Ui.Show(new RaldaRa.Database.Material.Material { ItemNumber = "RaldaRa-AL6061" }))
                    Ui.Click(Ui.Field<RaldaRa.Database.Material.MaterialControl>(material, "materialControl1"), "buttonOK_Click");
            });
            Assert.Equal(2.5, Convert.ToDouble(Ui.Scalar("SELECT Density FROM Material_Library WHERE ItemNumber = 'RaldaRa-AL6061'")));
        }

        [Fact]
        public void StandardEditor_AddsStandardShownInBothViews()
        {
            Ui.Exec("DELETE FROM FEStandard WHERE FEID LIKE 'RaldaRa-%'");
            Ui.Run(() =>
            {
                using (var select = new RaldaRa.DatabaseSelect { DatabaseCode = JalviNor.MyDatabaseConstants.DatabaseCode_Standard })
                {
                    select.InitializeControl();
                    Ui.Show(select);
                    Ui.OnDialog<RaldaRa.Database.Standard.EditStandard>(editor =>
                    {
                        var control = Ui.Field<RaldaRa.Database.Standard.EditStandardControl>(editor, "editStandardControl1");
                        Ui.Field<Control>(control, "textItemName").Text = "RaldaRa-Deburr";
                        Ui.Field<Control>(control, "textDescription").Text = "Deburr edges";
                        Ui.Field<Control>(control, "comboFamily").Text = "RaldaRa-Finish";
                        Ui.Click(control, "buttonOK_Click");
                    });
                    var panel = Ui.Field<RaldaRa.DatabaseSelectPanel>(select, "databaseSelectPanel1");
                    Ui.Click(panel, "buttonNew_Click");
                    var tree = Ui.Field<RaldaRa.DatabaseSelectTree>(panel, "databaseSelectTree1");
                    Ui.Click(panel, "checkGroupFamily_Click");
                    var family = tree.Nodes.Cast<DevComponents.AdvTree.Node>().Single(n => n.Text == "RaldaRa-Finish");
                    family.Expand();
                    Assert.Equal(new[] { "RaldaRa-Deburr" }, family.Nodes.Cast<DevComponents.AdvTree.Node>().Select(n => n.Text));
                    Ui.Click(panel, "checkGroupAlphabetic_Click");
                    Assert.Contains("RaldaRa-Deburr", tree.Nodes.Cast<DevComponents.AdvTree.Node>().Select(n => n.Text));
                }
            });
        }

        [Fact]
        public void DatabaseSelect_DeletesStandard()
        {
            Ui.Exec("DELETE FROM FEStandard WHERE FEID LIKE 'RaldaRa-%'");
            Ui.Exec("INSERT INTO FEStandard (FEID, Description, Family) VALUES ('RaldaRa-Drill', 'Drill a hole', 'RaldaRa')");
            Ui.Run(() =>
            {
                using (var select = new RaldaRa.DatabaseSelect { DatabaseCode = JalviNor.MyDatabaseConstants.DatabaseCode_Standard })
                {
                    select.InitializeControl();
                    Ui.Show(select);
                    var panel = Ui.Field<RaldaRa.DatabaseSelectPanel>(select, "databaseSelectPanel1");
                    var tree = Ui.PickAlphabetic(panel, "RaldaRa-Drill");
                    Ui.OnDialog<Form>(box => box.DialogResult = DialogResult.Yes); // "Delete 'RaldaRa-Drill'?"
                    Ui.Click(panel, "buttonDelete_Click");
                    Assert.DoesNotContain("RaldaRa-Drill", tree.Nodes.Cast<DevComponents.AdvTree.Node>().Select(n => n.Text));
                }
            });
            Assert.Equal(0L, Convert.ToInt64(Ui.Scalar("SELECT COUNT(*) FROM FEStandard WHERE FEID = 'RaldaRa-Drill'")));
        }

        [Fact]
        public void DatabaseSelect_CopiesStandard()
        {
            Ui.Exec("DELETE FROM FEStandard WHERE FEID LIKE 'RaldaRa-%'");
            Ui.Exec("INSERT INTO FEStandard (FEID, Description, Family) VALUES ('RaldaRa-Tap', 'Tap a thread', 'RaldaRa')");
            Ui.Run(() =>
            {
                using (var select = new RaldaRa.DatabaseSelect { DatabaseCode = JalviNor.MyDatabaseConstants.DatabaseCode_Standard })
                {
                    select.InitializeControl();
                    Ui.Show(select);
                    var panel = Ui.Field<RaldaRa.DatabaseSelectPanel>(select, "databaseSelectPanel1");
                    var tree = Ui.PickAlphabetic(panel, "RaldaRa-Tap");
                    Ui.OnDialog<RaldaRa.Copy>(copy =>
                    {
                        Ui.Field<TextBox>(copy, "textTo").Text = "RaldaRa-Tap2";
                        Ui.Click(copy, "buttonOK_Click");
                    });
                    Ui.Click(panel, "buttonCopy_Click");
                    Assert.Contains("RaldaRa-Tap2", tree.Nodes.Cast<DevComponents.AdvTree.Node>().Select(n => n.Text));
                }
            });
            Assert.Equal("Tap a thread", Ui.Scalar("SELECT Description FROM FEStandard WHERE FEID = 'RaldaRa-Tap2'"));
        }

        [Fact]
        public void DatabaseSelect_CopiesTwoLibraryStandards()
        {
            Ui.Exec("DELETE FROM FEStandard WHERE FEID LIKE 'RaldaRa-%'");
            // The library view lists the setup's library table and copies from the table class's.
            foreach (var table in new[] { "LibraryStandard", "LibraryFEStandard" })
            {
                Ui.Exec($"DELETE FROM {table} WHERE FEID LIKE 'RaldaRa-%'");
                Ui.Exec($"INSERT INTO {table} (FEID, Description, Family) VALUES ('RaldaRa-Hone', 'Hone', 'RaldaRa'), ('RaldaRa-Ream', 'Ream', 'RaldaRa')");
            }
            Ui.Run(() =>
            {
                using (var select = new RaldaRa.DatabaseSelect { DatabaseCode = JalviNor.MyDatabaseConstants.DatabaseCode_Standard })
                {
                    select.InitializeControl();
                    Ui.Show(select);
                    var panel = Ui.Field<RaldaRa.DatabaseSelectPanel>(select, "databaseSelectPanel1");
                    Ui.Click(panel, "checkDisplayLibrary_Click");
                    Ui.CtrlClick(Ui.PickAlphabetic(panel, "RaldaRa-Hone"), "RaldaRa-Ream");
                    Ui.Click(panel, "buttonCopy_Click");
                }
            }, "The selected items were copied from the library.");
            Assert.Equal("Hone;Ream", Api.ApiHost.Rows("SELECT Description FROM FEStandard WHERE FEID LIKE 'RaldaRa-%' ORDER BY FEID"));
        }

        [Fact]
        public void FixtureEditor_AddsFixtureListedAndDeleted()
        {
            Ui.Exec("DELETE FROM TableFixtures WHERE ItemNumber LIKE 'RaldaRa-%'");
            Ui.Run(() =>
            {
                using (var select = new RaldaRa.DatabaseSelect { DatabaseCode = JalviNor.MyDatabaseConstants.DatabaseCode_Fixture })
                {
                    select.InitializeControl();
                    Ui.Show(select);
                    Ui.OnDialog<RaldaRa.Database.Standard.EditStandard>(editor =>
                    {
                        var control = Ui.Field<RaldaRa.Database.Standard.EditStandardControl>(editor, "editStandardControl1");
                        Ui.Field<Control>(control, "textItemNumber").Text = "RaldaRa-F1";
                        Ui.Field<Control>(control, "textItemName").Text = "Vise";
                        Ui.Click(control, "buttonOK_Click");
                    });
                    var panel = Ui.Field<RaldaRa.DatabaseSelectPanel>(select, "databaseSelectPanel1");
                    Ui.Click(panel, "buttonNew_Click");
                    Ui.PickAlphabetic(panel, "RaldaRa-F1");
                    Ui.OnDialog<Form>(box => box.DialogResult = DialogResult.Yes); // "Delete 'RaldaRa-F1'?"
                    Ui.Click(panel, "buttonDelete_Click");
                }
            });
            Assert.Equal(0L, Convert.ToInt64(Ui.Scalar("SELECT COUNT(*) FROM TableFixtures WHERE ItemNumber = 'RaldaRa-F1'")));
        }

        [Fact]
        public void DatabaseConnect_EndsAtTheLicenceRefusal()
        {
            bool connected = true;
            Ui.Run(() => connected = new EldaFen.Interop.Costimator().DatabaseConnect(), "Program is not setup properly");
            Assert.False(connected);
            Assert.Contains(Ui.Messages, m => m.Contains("Program is not setup properly"));
        }

        /// <summary>Each selection lists the template's rules, which read hidden strings (TableTemplateRule): that end is passed over.</summary>
        private static void ClickPastHiddenStrings(Button button) => ClickPastHiddenStrings(button.PerformClick);

        private static void ClickPastHiddenStrings(Action action)
        {
            try { action(); }
            catch (TypeInitializationException e) when (e.TypeName == "A.EmbeddedStrings") { }
        }

        [Fact]
        public void TemplateEditor_ListsAddsAndDeletesTemplates()
        {
            Ui.Exec("DELETE FROM Template WHERE TemplateName LIKE 'RaldaRa-%'");
            Ui.Exec("INSERT INTO Template (TemplateName, Note, DateChanged, InLibraryFlag) VALUES ('RaldaRa-Milled', '', NOW(), 0)");
            Ui.Run(() =>
            {
                // The editor's body, hosted as TemplateEditor hosts it, behind the form's setup and licence check.
                using (var host = new Form())
                {
                    var control = new RaldaRa.Database.TemplateEditor.TemplateEditorControl { Dock = DockStyle.Fill };
                    host.Controls.Add(control);
                    Ui.Show(host);
                    var list = Ui.Field<ListBox>(control, "listTemplates");
                    Assert.Contains("RaldaRa-Milled", list.Items.Cast<string>());
                    Ui.OnDialog<RaldaRa.Database.TemplateEditor.TemplateEditorAdd>(add =>
                    {
                        // Added as a copy: the part-type records of a plain add are made through the template rules, which read hidden strings.
                        var copyFrom = Ui.Field<ComboBox>(add, "comboTemplates");
                        Ui.Call(add, "comboTemplates_DropDown", copyFrom, EventArgs.Empty);
                        copyFrom.SelectedItem = "RaldaRa-Milled";
                        Ui.Field<Control>(add, "textTemplateName").Text = "RaldaRa-Turned";
                        Ui.Click(add, "buttonOk_Click");
                    });
                    ClickPastHiddenStrings(Ui.Field<Button>(control, "buttonNew"));
                    Assert.Contains("RaldaRa-Turned", list.Items.Cast<string>());
                    ClickPastHiddenStrings(() => list.SelectedItem = "RaldaRa-Milled");
                    Ui.OnDialog<Form>(box => box.DialogResult = DialogResult.Yes); // "Delete template 'RaldaRa-Milled'?"
                    ClickPastHiddenStrings(Ui.Field<Button>(control, "buttonDelete"));
                    Assert.DoesNotContain("RaldaRa-Milled", list.Items.Cast<string>());
                }
            }, "A.EmbeddedStrings"); // the rules list reads hidden strings (TableTemplateRule)
            Assert.Equal("RaldaRa-Turned", Ui.Scalar("SELECT GROUP_CONCAT(TemplateName) FROM Template WHERE TemplateName LIKE 'RaldaRa-%'"));
        }

        [Fact]
        public void CostModeler_SavesTypedFormulaAsksBeforeLeavingAnEditAndMovesRows()
        {
            Ui.Exec("DELETE FROM CostModel WHERE ItemName LIKE 'RaldaRa-%'");
            Ui.Exec("DELETE FROM CostModelDetail WHERE ItemName LIKE 'RaldaRa-%'");
            Ui.Exec("INSERT INTO CostModel (ItemName, Description, Family, DateChanged, InLibraryFlag) VALUES ('RaldaRa-Saw', 'Saw cut', 'Cutting', NOW(), 0)");
            Ui.Exec("INSERT INTO CostModelDetail (ItemName, VariableName, DisplayName, LineNumber, LineType, ControlType, Formula) " +
                    "VALUES ('RaldaRa-Saw', '_LABOR_TOTAL', 'Labor', 0, 1, 10, 'Cuts*Holes'), ('RaldaRa-Saw', 'Cuts', 'Cuts', 1, 0, 2, '2'), ('RaldaRa-Saw', 'Holes', 'Holes', 2, 0, 2, '3')");
            bool asked = false;
            Ui.Run(() =>
            {
                using (var designer = new RaldaRa.Database.CostModeler.ModelDesigner { ItemName = "RaldaRa-Saw" })
                {
                    Ui.Show(designer);
                    Assert.True(designer.Visible);
                    Assert.Equal("Saw cut", designer.Description);
                    Assert.EndsWith("[RaldaRa-Saw]", designer.Text);
                    // Grid rows: labor total, separator, Cuts, Holes. Cuts' formula is typed over (Backspace, 5 at its end).
                    var grid = Ui.Field<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(designer, "superGridControl1");
                    Ui.Drag(grid, 2, 2);
                    var formula = Ui.Field<DevComponents.DotNetBar.Controls.RichTextBoxEx>(Ui.Field<RaldaRa.FormulaEditorControl>(designer, "editFormula"), "richTextBoxEx1").RichTextBox;
                    formula.SelectionStart = formula.TextLength;
                    Ui.Type(formula, "\b5");
                    var displayName = Ui.Field<Control>(designer, "textDisplayName");
                    displayName.Text = "Cuts made";
                    Ui.OnDialog<Form>(box => { asked = true; box.DialogResult = DialogResult.Cancel; }); // "Do you want to save the changes to the current parameter?"
                    Ui.Drag(grid, 3, 3);
                    Assert.True(asked);
                    Assert.Equal(2, grid.PrimaryGrid.ActiveRow.Index);
                    Assert.Equal("Cuts made", displayName.Text);
                    Ui.Click(designer, "buttonSave_Click");
                    Ui.Drag(grid, 3, 2); // Holes dragged onto Cuts, then edited in its new place
                    displayName.Text = "Holes drilled";
                    Ui.Click(designer, "buttonSave_Click");
                    Ui.Click(designer, "buttonOK_Click");
                    Assert.Equal(DialogResult.OK, designer.DialogResult);
                }
            });
            // The saved lines replace the stored ones, in the grid's order.
            Assert.Equal("_LABOR_TOTAL LABOR COST TOTAL;Holes Holes drilled;Cuts Cuts made", Api.ApiHost.Rows("SELECT CONCAT(VariableName, ' ', DisplayName) FROM CostModelDetail WHERE ItemName = 'RaldaRa-Saw' ORDER BY LineNumber"));
            Assert.Equal("5", Ui.Scalar("SELECT Formula FROM CostModelDetail WHERE ItemName = 'RaldaRa-Saw' AND VariableName = 'Cuts'"));
        }

        [Fact]
        public void FormulaEditor_AcceptsAFunctionOfTwoArguments()
        {
            Ui.Run(() =>
            {
                using (var form = new Form())
                {
                    var editor = new RaldaRa.FormulaEditorControl();
                    form.Controls.Add(editor);
                    Ui.Show(form);
                    editor.SetLocalVariableArray(new System.Collections.Generic.List<string> { "Cuts" });
                    editor.Text = "MAX(Cuts, 2)";
                    Assert.True(editor.ValidateFormula());
                }
            });
        }

        [Fact]
        public void DoubleInput_LeavingALoneMinusShowsZero()
        {
            Ui.Run(() =>
            {
                using (var form = new Form())
                {
                    var input = new RaldaRa.DoubleInputControl();
                    form.Controls.Add(input);
                    Ui.Show(form);
                    Ui.Type(Ui.Field<TextBox>(input, "textBoxX1"), "-");
                    Ui.Call(input, "DoubleInputControl_Leave", input, EventArgs.Empty);
                    Assert.Equal("0.00", input.Text);
                }
            });
        }

        [Fact]
        public void ModelTable_AddRowActivatesTheEntryRow()
        {
            Ui.Run(() =>
            {
                using (var table = new RaldaRa.Database.CostModeler.DatabaseModelTable())
                {
                    Ui.Show(table);
                    Ui.Field<Control>(table, "textTableName").Text = "RaldaRa-Drill";
                    foreach (var column in new[] { "10", "20" })
                    {
                        Ui.Field<Control>(table, "textNewColumn").Text = column;
                        Ui.Click(table, "buttonAddColumn_Click");
                    }
                    Ui.Click(table, "buttonAddRow_Click");
                    var grid = Ui.Field<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(table, "superGridControl1");
                    Assert.Same(((DevComponents.DotNetBar.SuperGrid.GridRow)grid.PrimaryGrid.Rows.Last()).Cells[0], grid.ActiveCell);
                }
            });
        }

        [Fact]
        public void MaterialRecovery_DeletedMaterialStaysDeleted()
        {
            Ui.Exec("DELETE FROM MTMaterialScrap WHERE ItemName LIKE 'RaldaRa-%'");
            Ui.Exec("INSERT INTO MTMaterialScrap (ItemName, Plant, ScrapPrice, UnitMeasure) VALUES ('RaldaRa-Brass', 'Main', 1.5, 0)");
            Ui.Run(() =>
            {
                using (var recovery = new RaldaRa.Database.Material.MaterialRecovery())
                {
                    Ui.Show(recovery);
                    var tree = Ui.Field<DevComponents.AdvTree.AdvTree>(recovery, "advTreeMaterial");
                    tree.SelectedNode = tree.Nodes.Cast<DevComponents.AdvTree.Node>().Single(n => n.Text == "RaldaRa-Brass");
                    Ui.Click(recovery, "buttonMaterialDelete_Click");
                    recovery.Close();
                }
            });
            Assert.Equal(0L, Convert.ToInt64(Ui.Scalar("SELECT COUNT(*) FROM MTMaterialScrap WHERE ItemName = 'RaldaRa-Brass'")));
        }

        [Fact]
        public void ModelTable_RefusesADuplicateColumnUnderALabel()
        {
            Ui.Run(() =>
            {
                using (var table = new RaldaRa.Database.CostModeler.DatabaseModelTable())
                {
                    Ui.Show(table);
                    Ui.Field<Control>(table, "textTableName").Text = "RaldaRa-Drill";
                    Ui.Field<ComboBox>(table, "comboColumnLabel").SelectedIndex = 0;
                    foreach (var column in new[] { "Size", "10", "10" })
                    {
                        Ui.Field<Control>(table, "textNewColumn").Text = column;
                        Ui.Click(table, "buttonAddColumn_Click");
                    }
                    Assert.Equal(2, Ui.Field<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(table, "superGridControl1").PrimaryGrid.Columns.Count);
                }
            }, "You have already entered the column '10'");
        }

        [Fact]
        public void PartDetailStandard_EditsDetail()
        {
            Ui.Exec("DELETE FROM tblPart WHERE PartNumber = 'RaldaRa-D1'");
            Ui.Exec("DELETE FROM PartDetail WHERE PartNumber = 'RaldaRa-D1'");
            Ui.Exec("INSERT INTO tblPart (PartNumber, AlternateKey, PartName, State, Version) VALUES ('RaldaRa-D1', '#', 'Plate', 1, 0)");
            Ui.Exec("INSERT INTO PartDetail (PartNumber, AlternateKey, Version, State, Route, Operation, OperationNumber, DetailNumber, DetailText, ItemName, Uses, UsesType, TimeValue, TimeUnit, Note, DateChanged) " +
                    "VALUES ('RaldaRa-D1', '#', 0, 1, 'Standard', 10, 10, 1, 'RaldaRa-Deburr', 'RaldaRa-Deburr', 1, 0, 1.5, 2, 'Check burrs', NOW())");
            bool changed = false;
            string shownNote = null;
            Ui.Run(() =>
            {
                Ui.OnDialog<RaldaRa.NoteEditor>(editor =>
                {
                    shownNote = editor.Note;
                    editor.Note = "Check burrs twice";
                    Ui.Click(editor, "buttonOK_Click");
                });
                Ui.OnDialog<RaldaRa.PartDetailStandard>(dialog =>
                {
                    var control = Ui.Field<RaldaRa.PartDetailStandardControl>(dialog, "partDetailStandardControl1");
                    Ui.Field<DevComponents.Editors.DoubleInput>(control, "doubleUses").Value = 4;
                    Ui.Click(control, "doubleUses_Leave");
                    Ui.Click(control, "buttonNote_Click");
                    Ui.Click(control, "buttonOK_Click");
                });
                var detail = new RaldaRa.PartDetail { PartNumber = "RaldaRa-D1", AlternateKey = "#", Version = 0, State = 1, Route = "Standard", Operation = 10, DetailNumber = 1, ProcessCode = JalviNor.MyConstants.ProcessCode_Standard };
                changed = detail.LaunchPartDetailEditor(false);
            });
            Assert.Equal(4.0, Convert.ToDouble(Ui.Scalar("SELECT Uses FROM PartDetail WHERE PartNumber = 'RaldaRa-D1' AND DetailNumber = 1")));
            Assert.Equal("Check burrs", shownNote);
            Assert.Equal("Check burrs twice", Ui.Scalar("SELECT Note FROM PartDetail WHERE PartNumber = 'RaldaRa-D1' AND DetailNumber = 1"));
            Assert.True(changed);
        }

        [Fact]
        public void PartOperation_SpeedFeedIsTheOperationsOwnElseThePartsOnlyMaterials()
        {
            Ui.Exec("DELETE FROM PartOperation WHERE PartNumber = 'RaldaRa-S1'");
            Ui.Exec("DELETE FROM Part_Material WHERE Part_Number = 'RaldaRa-S1'");
            Ui.Exec("INSERT INTO PartOperation (PartNumber, AlternateKey, Version, State, Route, Operation, SpeedFeed) VALUES ('RaldaRa-S1', '#', 0, 1, 'Standard', 10, ''), ('RaldaRa-S1', '#', 0, 1, 'Standard', 20, 'RaldaRa-Fast')");
            Ui.Exec("INSERT INTO Part_Material (Part_Number, Alternate_Key, Version, State, Detail_Number, Item_Number, Speed_Feed) VALUES ('RaldaRa-S1', '#', 0, 1, 1, 'RaldaRa-Steel', 'RaldaRa-Slow')");
            Ui.Exec("DELETE FROM Part_Material_Array WHERE Part_Number = 'RaldaRa-S1'");
            Ui.Exec("INSERT INTO Part_Material_Array (Part_Number, Alternate_Key, Version, State, Detail_Number_Array, Item_Number, Speed_Feed) VALUES ('RaldaRa-S1', '#', 0, 1, 1, 'RaldaRa-Steel', 'RaldaRa-Slow')");
            string speedFeed = null, stored = null, indexSpeedFeed = null;
            Ui.Run(() =>
            {
                new RaldaRa.Part.PartOperation().GetSpeedFeed("RaldaRa-S1", "#", 0, 1, "Standard", 10, out speedFeed);
                new RaldaRa.Part.PartOperation().GetSpeedFeed("RaldaRa-S1", "#", 0, 1, "Standard", 20, out stored);
                new RaldaRa.Part.PartOperation().GetMaterialIndex("RaldaRa-S1", "#", 0, 1, "Standard", 10, out _, out indexSpeedFeed);
            });
            // Operation 10 holds none: operation 20's is not its own.
            Assert.Equal("RaldaRa-Slow", speedFeed);
            Assert.Equal("RaldaRa-Fast", stored);
            Assert.Equal("RaldaRa-Slow", indexSpeedFeed);
        }

        [Fact]
        public void PartDetailCostModel_EditsDetail()
        {
            Ui.Exec("DELETE FROM tblPart WHERE PartNumber = 'RaldaRa-M1'");
            Ui.Exec("DELETE FROM PartDetail WHERE PartNumber = 'RaldaRa-M1'");
            Ui.Exec("DELETE FROM PartDetailCostModelDetail WHERE PartNumber = 'RaldaRa-M1'");
            // The detail's own lines, as a cost model's are stored: its input and its labour cost total.
            Ui.Exec("INSERT INTO PartDetailCostModelDetail (PartNumber, AlternateKey, Version, State, Route, Operation, DetailNumber, LineType, LineNumber, VariableName, Formula, ControlType) " +
                    "VALUES ('RaldaRa-M1', '#', 0, 1, 'Standard', 10, 1, 0, 1, 'Cuts', '2', 2), ('RaldaRa-M1', '#', 0, 1, 'Standard', 10, 1, 1, 2, 'COSTPIECE', 'Cuts*3', 10)");
            Ui.Exec("DELETE FROM CostModelDetail WHERE ItemName = 'RaldaRa-Saw'");
            Ui.Exec("DELETE FROM CostModel WHERE ItemName = 'RaldaRa-Saw'");
            Ui.Exec("INSERT INTO tblPart (PartNumber, AlternateKey, PartName, State, Version) VALUES ('RaldaRa-M1', '#', 'Bar', 1, 0)");
            Ui.Exec("INSERT INTO PartDetail (PartNumber, AlternateKey, Version, State, Route, Operation, OperationNumber, DetailNumber, DetailText, DateChanged) VALUES ('RaldaRa-M1', '#', 0, 1, 'Standard', 10, 10, 1, 'RaldaRa-Saw', NOW())");
            Ui.Exec("INSERT INTO CostModelDetail (ItemName, VariableName, LineNumber, Formula) VALUES ('RaldaRa-Saw', 'Cuts', 1, '2')");
            Ui.Exec("INSERT INTO CostModel (ItemName, Description, Family, DateChanged, InLibraryFlag) VALUES ('RaldaRa-Saw', 'Saw cut', 'Cutting', NOW(), 0)");
            bool changed = false;
            Ui.Run(() =>
            {
                Ui.OnDialog<RaldaRa.PartDetailModel>(dialog =>
                    Ui.Field<Button>(Ui.Field<RaldaRa.PartDetailModelControl>(dialog, "partDetailModelControl1"), "buttonOK").PerformClick());
                var detail = new RaldaRa.PartDetail { PartNumber = "RaldaRa-M1", AlternateKey = "#", Version = 0, State = 1, Route = "Standard", Operation = 10, DetailNumber = 1, ProcessCode = JalviNor.MyConstants.ProcessCode_Model };
                changed = detail.LaunchPartDetailEditor(false);
            });
            Assert.True(changed);
            Assert.Equal(1, Convert.ToInt32(Ui.Scalar("SELECT HasChanged FROM tblPart WHERE PartNumber = 'RaldaRa-M1' AND State = 1")));
        }
    }
}
