/*
 * Reads, saves, copies and lists fixture or gage records in a SQL Server database, and works out
 * fixture and setup costs for one part operation. Three table names (main table, library table,
 * copy stored procedure) are shared by every method, default to the fixture set and are switched
 * by SetIsGage, so that call must come before any query meant for gage tables. GetData loads one
 * record into the properties and SaveData writes them back, inserting or updating according to
 * IsNew. The Fill methods load WinForms controls: a combo box of families, a flat tree of items,
 * or a family tree whose top level comes from FillTreeFamily and whose children are added per
 * family node by FillTreeFamilySub. Database failures are caught, shown through ErrorCatch and
 * turned into a false return or, for the void methods, simply ended.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;
using Microsoft.Data.SqlClient;
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace JalviNor {
    /// <summary>
    /// One instance holds the values of a single record together with the table set it reads from
    /// and writes to.
    /// </summary>
    public class TableFixture {
        private readonly string sqlConnectString;
        /// <summary>
        /// Helper used for the existence, count and library-flag lookups that run before the main
        /// queries.
        /// </summary>
        private readonly Table table = new();
        private readonly DatabaseInit databaseInit = new();
        /// <summary>
        /// Fixture tables are the default; SetIsGage rewrites these three names, and every method
        /// reads them at call time.
        /// </summary>
        private string TableNameDatabase = CCommon.TableFixtures;
        private string TableNameLibrary = CCommon.TableFixtureLibrary;
        private string TableNameCopy = CCommon.TableFixtureCopy;
        // ------------------------------------------------------
        // ---------------------- Attributes --------------------
        // ------------------------------------------------------

        public TableFixture() {

            // The connection string is built once per instance; each method opens and disposes its
            // own connection with it.
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql();
            DateChanged = DateTime.Now;
            InLibraryFlag = false;
            // A fresh instance counts as new, so SaveData inserts unless the caller clears IsNew,
            // and the record starts outside the library.
            IsNew =  true;

        }
        public string ItemNumber { get; set; }
        public string ItemName { get; set; }
        public string Description { get; set; }
        public string Family { get; set; }
        public double Cost { get; set; }
        /// <summary>
        /// In PartCalculate a cost type of 0 means the cost is charged per piece; any other value
        /// spreads it over the total quantity.
        /// </summary>
        public int CostType { get; set; }
        public double SetupTime { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// Holds the construction time until GetData replaces it with the stored value.
        /// </summary>
        public DateTime DateChanged { get; set; }
        /// <summary>
        /// SaveData writes this as 1 or 0; FillTreeAlpha can hide rows where it is set.
        /// </summary>
        public bool InLibraryFlag { get; set; }
        public bool IsNew { get; set; }



        // ------------------------------------------------------
        // ------------------------ Methods ---------------------
        // ------------------------------------------------------

        public void SetIsGage(bool value) {
            if (value) {
                //Let's do a gage table
                TableNameDatabase = CCommon.TableGages;
                TableNameLibrary = CCommon.TableGageLibrary;
                TableNameCopy = CCommon.TableGagesCopy;
            } else {
                //Let's do a Fixture table
                TableNameDatabase = CCommon.TableFixtures;
                TableNameLibrary = CCommon.TableFixtureLibrary;
                TableNameCopy = CCommon.TableFixtureCopy;
            }
        }
        /// <summary>
        /// The helper first reports which of the main or library tables holds the item; an empty
        /// answer returns false without querying. When the query matches several rows the last one
        /// wins, and when it matches none the properties stay unchanged and the method still
        /// returns true.
        /// </summary>
        public bool GetData(string setItemNumber) {

            string table = this.table.InDatabaseOrLibrary(TableNameDatabase, TableNameLibrary, CCommon.ItemNumber, setItemNumber);
            if (string.IsNullOrEmpty(table)) {
                return false;
            }
            string cleanItemNumber = StringFunctions.ConvertToDoubleQuotes(setItemNumber);
            // The table returned by the lookup becomes the FROM table, so library items are read
            // from the library table.
            string sql = string.Format(@"SELECT * FROM " + table + @" WHERE ItemNumber = " + cleanItemNumber + @";");
            try {


                using (SqlConnection cn = new SqlConnection(sqlConnectString)) {
                    using (SqlCommand cmd = new SqlCommand(sql, cn)) {
                        cn.Open();
                        using (SqlDataReader rdr = cmd.ExecuteReader()) {
                            while (rdr.Read()) {

                                // ItemNumber is taken from the argument, not from the row.
                                this.ItemNumber = setItemNumber;
                                this.ItemName = Convert.ToString(rdr[CCommon.ItemName]);
                                this.Description = Convert.ToString(rdr[CCommon.Description]);
                                this.Family = Convert.ToString(rdr[CCommon.Family]);
                                this.Cost = Convert.ToDouble(rdr[CCommon.Cost]);
                                this.CostType = Convert.ToInt16(rdr[CCommon.CostType]);
                                this.SetupTime = Convert.ToDouble(rdr[CCommon.SetupTime]);
                                this.Note = Convert.ToString(rdr[CCommon.Note]);
                                this.DateChanged = Convert.ToDateTime(rdr[CCommon.DateChanged]);
                            }
                        }
                    }
                }

            } catch (Exception ex) {
                // Properties assigned before a failure keep their new values.
                ErrorCatch.ShowErrorMessage(CCommon.Error, CCommon.MaterialLibraryDatabaseError, ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// IsNew selects INSERT or UPDATE, always against the main table and never the library.
        /// Text values go through ConvertToDoubleQuotes and are placed into the statement text, and
        /// numbers are formatted with the invariant culture so a cost of 12.5 appears as 12.5 even
        /// under a locale that writes 12,5.
        /// </summary>
        public bool SaveData() {
            string cleanItemNumber = StringFunctions.ConvertToDoubleQuotes(ItemNumber);
            string cleanItemName = StringFunctions.ConvertToDoubleQuotes(ItemName);
            string cleanDescription = StringFunctions.ConvertToDoubleQuotes(Description);
            string cleanFamily = StringFunctions.ConvertToDoubleQuotes(Family);
            string cleanNote = StringFunctions.ConvertToDoubleQuotes(Note);
            // The flag is written as 1 or 0.
            int inLibraryFlag = InLibraryFlag == true ? 1 : 0;


            string sql;
            // IsNew is not changed here; it keeps whatever the constructor or the caller set.
            if (IsNew) {
                sql = string.Format(CultureInfo.InvariantCulture, @"INSERT INTO {0} (ItemNumber, ItemName, Description, Family, Cost, CostType, SetupTime, Note, InLibraryFlag
) VALUES ({1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9});"
                    , TableNameDatabase, cleanItemNumber, cleanItemName, cleanDescription, cleanFamily
                    , Cost, CostType, SetupTime, cleanNote, inLibraryFlag);
            } else {
                // The row is matched by ItemNumber, so this path cannot change the item number
                // itself.
                sql = string.Format(CultureInfo.InvariantCulture, @"UPDATE {0} SET
ItemName = {1},
Description = {2},
Family = {3},
Cost = {4},
CostType = {5},
SetupTime = {6},
Note = {7},
InLibraryFlag = {8}
WHERE ItemNumber = {9}"
                    , TableNameDatabase, cleanItemName, cleanDescription, cleanFamily
                    , Cost, CostType, SetupTime, cleanNote, inLibraryFlag, cleanItemNumber);
            }
            try {


                using (SqlConnection cn = new SqlConnection(sqlConnectString)) {
                    using (SqlCommand cmd = new SqlCommand(sql, cn)) {
                        cmd.Parameters.Add(new SqlParameter(CCommon.DateChanged, DateChanged));
                        cn.Open();
                        // The affected-row count is not checked, so an update that matches no row
                        // still returns true.
                        int recordsChanged = cmd.ExecuteNonQuery();
                    }
                }

            } catch (Exception ex) {
                ErrorCatch.ShowErrorMessage(CCommon.Error, CCommon.SaveDataError, ex.Message);

                return false;
            }
            return true;
        }
        /// <summary>
        /// Counts rows with this number in the main table only and reports the number as new when
        /// the count is zero.
        /// </summary>
        public bool CheckIsNew(string setItemNumber) {

            string cleanItemNumber = StringFunctions.ConvertToDoubleQuotes(setItemNumber);
            
            string sql = string.Format(@"WHERE ItemNumber = " + cleanItemNumber + @";");
            if (table.GetSqlCount(TableNameDatabase, sql) > 0) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// The combo is cleared first, so a failed query leaves it empty or only partly filled.
        /// </summary>
        public bool FillFamilyCombo(ComboBoxEx comboBox) {
            comboBox.Items.Clear();

            // Families come from the main table only, one entry per distinct value in sorted
            // order.
            string sql = string.Format(@"SELECT DISTINCT family FROM " + TableNameDatabase + @" ORDER BY Family;");
            try {


                using (SqlConnection cn = new SqlConnection(sqlConnectString)) {
                    using (SqlCommand cmd = new SqlCommand(sql, cn)) {
                        cn.Open();
                        using (SqlDataReader rdr = cmd.ExecuteReader()) {
                            while (rdr.Read()) {
                                // A null family becomes an empty string through Convert.ToString
                                // and is still added as an entry.
                                var newItem = Convert.ToString(rdr[0]);
                                int newIndex = comboBox.Items.Add(newItem);
                            }
                        }
                    }
                }


            } catch (Exception ex) {
                ErrorCatch.ShowErrorMessage(CCommon.Error, CCommon.FixtureFamilyError, ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Builds a flat list with one node per item. A display type of 1 reads the library table,
        /// and any other value reads the main table.
        /// </summary>
        public bool FillTreeAlpha(AdvTree advTree, int setDisplayType, string setSearchText, bool setHideInLibrary = false) {
            advTree.Nodes.Clear();

            string mainTable = TableNameDatabase;
            if (setDisplayType == 1) {
                mainTable = TableNameLibrary;
            }

            string sqlSearch = string.Empty;
            // Search text and the hide option combine into one WHERE clause: both give the LIKE
            // test joined with the flag test, the hide option alone gives only the flag test, and
            // neither lists every row.
            if (!string.IsNullOrEmpty(setSearchText)) {
                string cleanSearch = StringFunctions.ConvertToDoubleQuotes(setSearchText);
                string hideInLibrary = string.Empty;
                if (setHideInLibrary) {
                    hideInLibrary = @" AND InLibraryFlag = 0";
                }
                // The search text goes into a LIKE test, and no wildcard is added in this method.
                sqlSearch = string.Format(@" WHERE(ItemNumber LIKE " + cleanSearch + @")" + hideInLibrary);
            } else if (setHideInLibrary) {
                sqlSearch = @" WHERE(InLibraryFlag = 0)";
            }

            string sql = string.Format(@"SELECT ItemNumber, ItemName, Description FROM " + mainTable + @" " + sqlSearch + @" ORDER BY ItemNumber;");
            try {


                using (SqlConnection cn = new SqlConnection(sqlConnectString)) {
                    using (SqlCommand cmd = new SqlCommand(sql, cn)) {
                        cn.Open();
                        using (SqlDataReader rdr = cmd.ExecuteReader()) {
                            while (rdr.Read()) {
                                string itemNumber = rdr[CCommon.ItemNumber].ToString();
                                string itemName = rdr[CCommon.ItemName].ToString();
                                string description = rdr[CCommon.Description].ToString();

                                // Node text is the item number, followed by name and description
                                // cells in the same order as the selected columns.
                                Node newNode = new() {
                                    Text = itemNumber
                                };
                                int newCell1 = newNode.Cells.Add(new Cell(itemName));
                                int newCell2 = newNode.Cells.Add(new Cell(description));
                                advTree.Nodes.Add(newNode);
                            }
                        }
                    }
                }

            } catch (Exception ex) {
                ErrorCatch.ShowErrorMessage(CCommon.Error, CCommon.FixtureDisplayError, ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Adds one top-level node per distinct family. Unlike FillTreeAlpha it does not clear the
        /// tree first, and with search text only families owning a matching item number appear.
        /// </summary>
        public void FillTreeFamily(AdvTree advTree, int setDisplayType, string setSearchText) {
            string sqlSearch = string.Empty;
            if (!string.IsNullOrEmpty(setSearchText)) {
                string cleanSearch = StringFunctions.ConvertToDoubleQuotes(setSearchText);
                sqlSearch = string.Format(@" WHERE(ItemNumber LIKE " + cleanSearch + @")");
            }

            string mainTable = TableNameDatabase;
            if (setDisplayType == 1) {
                mainTable = TableNameLibrary;
            }

            string sql = string.Format(@"SELECT DISTINCT family FROM " + mainTable + @" " + sqlSearch + @" ORDER BY Family;");
            try {


                using (SqlConnection cn = new SqlConnection(sqlConnectString)) {
                    using (SqlCommand cmd = new SqlCommand(sql, cn)) {
                        cn.Open();
                        using (SqlDataReader rdr = cmd.ExecuteReader()) {
                            while (rdr.Read()) {
                                string family = rdr[CCommon.Family].ToString();
                                // A null or empty family is shown as CCommon.SQLMissingString,
                                // which FillTreeFamilySub maps back to a null-or-empty test.
                                if (string.IsNullOrEmpty(family)) {
                                    family = CCommon.SQLMissingString;
                                }

                                //Look for Duplicates
                                bool addNode = true;
                                // DISTINCT can return both NULL and an empty string, and both map
                                // to the missing-family text; this lookup keeps that to one node
                                // and also stops repeated calls from adding a family twice.
                                Node foundNode = advTree.FindNodeByText(family, true);
                                if (foundNode != null) {
                                    addNode = false;
                                }

                                if (addNode) {
                                    Node newNode = new () {
                                        Name = string.Empty,
                                        Text = family,
                                        ExpandVisibility = eNodeExpandVisibility.Visible
                                    };
                                    _ = advTree.Nodes.Add(newNode);
                                }
                            }
                        }
                    }
                }
                } catch (Exception ex) {
                // Errors are only shown, since the method returns nothing.
                ErrorCatch.ShowErrorMessage(CCommon.Error, CCommon.FixtureDisplayError, ex.Message);
            }
        }
        /// <summary>
        /// Adds the items of the parent node's family as its children, without clearing any
        /// children it already has.
        /// </summary>
        public void FillTreeFamilySub(AdvTree advTree, int setDisplayType, string setSearchText, Node parentNode) {

            string parentFamily = parentNode.Text;
            string parentSearch;
            // The missing-family text becomes ISNULL(Family,'') = '', which matches both NULL and
            // empty families.
            if (string.CompareOrdinal(parentFamily, CCommon.SQLMissingString) == 0) {
                parentSearch = @"ISNULL(Family,'') = ''";
            } else {
                string cleanSearch = StringFunctions.ConvertToDoubleQuotes(parentFamily);
                parentSearch = string.Format(@"family = " + cleanSearch + @"");
            }

            string sqlSearch = string.Empty;
            if (!string.IsNullOrEmpty(setSearchText)) {
                string cleanSearch = StringFunctions.ConvertToDoubleQuotes(setSearchText);
                // The search is joined with AND because the family test already opened the WHERE
                // clause.
                sqlSearch = string.Format(@" AND(ItemNumber LIKE " + cleanSearch + @")");
            }

            string mainTable = TableNameDatabase;
            if (setDisplayType == 1) {
                mainTable = TableNameLibrary;
            }

            string sql = string.Format(@"SELECT ItemNumber, ItemName, Description FROM " + mainTable + @" WHERE " + parentSearch + @" " + sqlSearch + @" ORDER BY ItemNumber;");
            try {


                using (SqlConnection cn = new SqlConnection(sqlConnectString)) {
                    using (SqlCommand cmd = new SqlCommand(sql, cn)) {
                        cn.Open();
                        using (SqlDataReader rdr = cmd.ExecuteReader()) {
                            while (rdr.Read()) {

                                // Columns are read by position, matching the order in the SELECT
                                // list.
                                string itemNumber = rdr[0].ToString();
                                string itemName = rdr[1].ToString();
                                string description = rdr[2].ToString();

                                Node newNode = new();
                                // Item nodes carry the item number as both Name and Text, while
                                // family nodes have an empty Name.
                                newNode.Name = itemNumber;
                                newNode.Text = itemNumber;

                                _ = newNode.Cells.Add(new Cell(itemName));
                                _ = newNode.Cells.Add(new Cell(description));


                                _ = parentNode.Nodes.Add(newNode);
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                ErrorCatch.ShowErrorMessage(CCommon.Error, CCommon.FixtureDisplayError, ex.Message);
            }
        }
        /// <summary>
        /// Runs the stored procedure named by TableNameCopy with the source, target, current time
        /// and copy type. For example, type 0 on a source flagged as in the library becomes type 1
        /// and skips the overwrite prompt; types 0 and 2 ask before replacing an existing target.
        /// </summary>
        public bool Copy(string setCopyFrom, string setCopyTo, int setCopyType) {

            string copyFrom = StringFunctions.ConvertToDoubleQuotes(setCopyFrom);
            string copyTo = StringFunctions.ConvertToDoubleQuotes(setCopyTo);
            // One timestamp is taken and passed to the procedure as the change date.
            DateTime dateChanged = DateTime.Now;


            if (setCopyType == 0) {
                string checkDatabaseSql = string.Format(@"WHERE ItemNumber = " + copyFrom + @";");
                // The flag is read from the main table; a failed lookup ends the copy with false.
                if(table.GetInLibraryFlag(TableNameDatabase, checkDatabaseSql, out bool inLibrary)== false) {
                    return false;
                }
                if (inLibrary) {
                    setCopyType = 1;
                }
            }

            //Check for Overwrite
            if (setCopyType == 0 || setCopyType == 2) {
                // Only the main table is checked for an existing target number.
                string existsSql = string.Format(@"WHERE ItemNumber = {0};", copyTo);
                if (table.GetSqlCount(TableNameDatabase, existsSql) > 0) {
                    //Overwrite
                    if (ErrorCatch.ShowMessageBoxYesNo(
                        string.Format(@"The number (" + setCopyTo + @") is already in the Database. Overwrite?"), "", MessageBoxDefaultButton.Button1) == false) {
                        //Do not overwrite
                        return false;
                    }
                }
            }


            try {
                using (SqlConnection cn = new SqlConnection(sqlConnectString)) {
                    using (SqlCommand cmd = new SqlCommand(TableNameCopy, cn)) {
                        cmd.CommandType = CommandType.StoredProcedure;
                        // The procedure gets the raw numbers as typed parameters, while the quoted
                        // forms are used only in the WHERE text of the checks above.
                        _ = cmd.Parameters.Add("@CopyFrom", SqlDbType.NVarChar).Value = setCopyFrom;
                        _ = cmd.Parameters.Add("@CopyTo", SqlDbType.NVarChar).Value = setCopyTo;
                        _ = cmd.Parameters.Add("@dateChanged", SqlDbType.DateTime).Value = dateChanged;
                        _ = cmd.Parameters.Add("@type", SqlDbType.SmallInt).Value = setCopyType;

                        cn.Open();
                        int recordsAffected = cmd.ExecuteNonQuery();
                    }
                }
            } catch (Exception ex) {
                ErrorCatch.ShowErrorMessage(CCommon.Error, CCommon.CopyDataError, ex.Message);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Reads matching rows from a bracketed table named Fixture followed by the main table
        /// name. All outputs start at zero, and each row read overwrites them rather than adding to
        /// them, so with several rows the last one wins and with none the outputs stay zero.
        /// </summary>
        public bool PartCalculate(string setPartNumber, string setAlternateKey, int setPartVersion, int setPartState, string setPartRoute, int setOperationNumber, int setDetailNumber, double setQuantityTotal, double setSetupRate, out double setFixtureCost, out double setFixtureCostPiece, out double setSetupTime, out double setSetupTimePiece, out double setSetupCost, out double setSetupCostPiece) {

            setFixtureCost = 0;
            setFixtureCostPiece = 0;
            setSetupTime = 0;
            setSetupTimePiece = 0;
            setSetupCost = 0;
            setSetupCostPiece = 0;

            // A total quantity of zero or less is treated as 1, so the per-piece divisions below
            // never divide by zero.
            if (setQuantityTotal <= 0) {
                setQuantityTotal = 1;
            }

            string fixtureTable = string.Format(@"[dbo].[Fixture{0}]", TableNameDatabase);
            string sql = string.Format(@"SELECT * FROM {0} WHERE PartNumber = @PartNumber AND AlternateKey = @AlternateKey AND PartVersion = @PartVersion AND PartState = @PartState AND PartRoute = @PartRoute AND OperationNumber = @OperationNumber AND DetailNumber = @DetailNumber ORDER BY PartVersion DESC, PartState DESC, PartRoute DESC, OperationNumber, DetailNumber;",
                    fixtureTable);

            try {
                using (SqlConnection cn = new SqlConnection(sqlConnectString)) {
                    using (SqlCommand cmd = new SqlCommand(sql, cn)) {
                        // Null text keys are sent as DBNull, and every key value travels as a
                        // typed parameter.
                        _ = cmd.Parameters.Add("@PartNumber", SqlDbType.NVarChar).Value = (object)setPartNumber ?? DBNull.Value;
                        _ = cmd.Parameters.Add("@AlternateKey", SqlDbType.NVarChar).Value = (object)setAlternateKey ?? DBNull.Value;
                        _ = cmd.Parameters.Add("@PartVersion", SqlDbType.Int).Value = setPartVersion;
                        _ = cmd.Parameters.Add("@PartState", SqlDbType.Int).Value = setPartState;
                        _ = cmd.Parameters.Add("@PartRoute", SqlDbType.NVarChar).Value = (object)setPartRoute ?? DBNull.Value;
                        _ = cmd.Parameters.Add("@OperationNumber", SqlDbType.Int).Value = setOperationNumber;
                        _ = cmd.Parameters.Add("@DetailNumber", SqlDbType.Int).Value = setDetailNumber;
                        cn.Open();
                        using (SqlDataReader rdr = cmd.ExecuteReader()) {
                            while (rdr.Read()) {

                                double cost = Convert.ToDouble(rdr[CCommon.Cost]);
                                short costType = Convert.ToInt16(rdr[CCommon.CostType]);
                                double setupTimeRow = Convert.ToDouble(rdr[CCommon.SetupTime]);
                                double qantity = Convert.ToDouble(rdr[CCommon.Quantity]);


                                // With cost 20, row quantity 2 and total 50: cost type 0 gives 40
                                // per piece and 2000 in total; any other type gives 40 in total
                                // and 0.8 per piece.
                                setFixtureCost = cost * qantity;
                                switch (costType) {
                                    case 0:
                                        setFixtureCostPiece = setFixtureCost;
                                        setFixtureCost = setFixtureCost * setQuantityTotal;
                                        break;
                                    default:
                                        setFixtureCostPiece = setFixtureCost / setQuantityTotal;
                                        break;
                                }

                                setSetupTime = setupTimeRow;
                                // With a setup time of 30, a total of 50 and a setup rate of 2:
                                // 0.6 time per piece, setup cost 60, and 1.2 cost per piece.
                                setSetupTimePiece = setSetupTime / setQuantityTotal;

                                setSetupCost = setupTimeRow * setSetupRate;
                                setSetupCostPiece = setSetupTimePiece * setSetupRate;

                            }
                        }
                    }
                }
            } catch (Exception ex) {
                // On failure the outputs keep the zeros or the values from rows read before the
                // error.
                ErrorCatch.ShowErrorMessage(CCommon.Error, CCommon.FixtureCalculateError, ex.Message);
                return false;
            }
            return true;
        }
    }
}
