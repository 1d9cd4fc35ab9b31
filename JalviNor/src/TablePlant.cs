/*
 * Stores, loads and copies plant records in a SQL Server table and feeds plant names to plain
 * lists and an AdvTree. The methods that run their own SQL each open a fresh connection from the
 * string built once in the constructor, while counts, single-value lookups and simple inserts go
 * through the Table helper. The public properties hold one plant's fields, and SaveData writes
 * them as an insert or as an update keyed on PlantName, chosen by IsNew. FillArray loads name and
 * alternate pairs into a private list that GetArraySize and GetArrayAlternate read afterwards, so
 * it has to run before them. Failures are shown through ErrorCatch and reported as a bool or an
 * empty result instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.AdvTree;
using Microsoft.Data.SqlClient;

namespace JalviNor
{
    public class TablePlant
    {
        /// <summary>
        /// Built once per instance in the constructor and reused by every method that opens its own
        /// SqlConnection.
        /// </summary>
        private readonly string sqlConnectString;
        /// <summary>
        /// Cache of plant name and alternate pairs filled only by FillArray. Nothing clears it, so
        /// a second FillArray call appends the same rows again. GetArrayAlternate returns the first
        /// match, so the duplicates do not change its answer.
        /// </summary>
        private readonly List<PlantStruct> structPlant = new();

        private readonly DatabaseInit databaseInit = new();

        public TablePlant()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(ApplicationConstants.DatabaseTypeSql);
        }

        public string PlantName { get; set; }
        public string PlantCode { get; set; }
        public string ShipAddress { get; set; }
        public string ShipCity { get; set; }
        public string ShipState { get; set; }
        public string ShipCountry { get; set; }
        public string ShipZip { get; set; }
        public string ShipPhone { get; set; }
        public string ShipFax { get; set; }
        public string BillAddress { get; set; }
        public string BillCity { get; set; }
        public string BillState { get; set; }
        public string BillCountry { get; set; }
        public string BillZip { get; set; }
        public string BillPhone { get; set; }
        public string BillFax { get; set; }
        public bool IsDefault { get; set; }
        public string Currency { get; set; }
        public double ProductionHoursPerShift { get; set; }
        public double ProductionDaysPerWeek { get; set; }
        public double ProductionShiftsPerDay { get; set; }
        public double SGA { get; set; }
        public double Profit { get; set; }
        public string Note { get; set; }
        public DateTime DateChanged { get; set; }

        /// <summary>
        /// Written and read only through SaveData here; other methods read the AlternatePlant
        /// column directly from the database.
        /// </summary>
        public string AlternatePlant { get; set; }
        /// <summary>
        /// Chooses the statement in SaveData: true means INSERT, false means UPDATE of the row
        /// whose PlantName equals the current PlantName.
        /// </summary>
        public bool IsNew { get; set; }

        public bool SaveData()
        {
            string aSql;
            // Both statements use the same parameter names, so one parameter set below serves
            // either branch. Because the UPDATE matches on PlantName, changing PlantName and
            // saving with IsNew false updates the row with the new name, if one exists, and leaves
            // the old row unchanged.
            if (IsNew)
                aSql = "INSERT INTO PlantTable (PlantName, PlantCode, ShipAddress, ShipCity, ShipState, " +
                       "ShipCountry, ShipZip, ShipPhone, ShipFax, BillAddress, " +
                       "BillCity, BillState, BillCountry, BillZip, BillPhone, BillFax, " +
                       "IsDefault, Currency, ProductionHoursPerShift, ProductionDaysPerWeek, " +
                       "ProductionShiftsPerDay, SGA, Profit, Note, DateChanged, AlternatePlant) " +
                       "VALUES(@PlantName, @PlantCode, @ShipAddress, @ShipCity, @ShipState, " +
                       "@ShipCountry, @ShipZip, @ShipPhone, @ShipFax, @BillAddress, " +
                       "@BillCity, @BillState, @BillCountry, @BillZip, @BillPhone, @BillFax, " +
                       "@IsDefault, @Currency, @ProductionHoursPerShift, @ProductionDaysPerWeek, " +
                       "@ProductionShiftsPerDay, @SGA, @Profit, @Note, @DateChanged, @AlternatePlant)";
            else
                aSql = "UPDATE PlantTable SET PlantName = @PlantName, PlantCode = @PlantCode, ShipAddress = @ShipAddress, " +
                       "ShipCity = @ShipCity, ShipState = @ShipState, ShipCountry = @ShipCountry, " +
                       "ShipZip = @ShipZip, ShipPhone = @ShipPhone, ShipFax = @ShipFax, BillAddress = @BillAddress, " +
                       "BillCity = @BillCity, BillState = @BillState, BillCountry = @BillCountry, BillZip = @BillZip, " +
                       "BillPhone = @BillPhone, BillFax = @BillFax, IsDefault = @IsDefault, Currency = @Currency, " +
                       "ProductionHoursPerShift = @ProductionHoursPerShift, ProductionDaysPerWeek = @ProductionDaysPerWeek, ProductionShiftsPerDay = @ProductionShiftsPerDay, " +
                       "SGA = @SGA, Profit = @Profit, Note = @Note, DateChanged = @DateChanged, AlternatePlant = @AlternatePlant " +
                       "WHERE PlantName = @PlantName";

            try
            {
                using var conn = new SqlConnection(sqlConnectString);
                using var cmd = new SqlCommand(aSql, conn);
                AddTextParameter(cmd, "@PlantName", PlantName);
                AddTextParameter(cmd, "@PlantCode", PlantCode);
                AddTextParameter(cmd, "@ShipAddress", ShipAddress);
                AddTextParameter(cmd, "@ShipCity", ShipCity);
                AddTextParameter(cmd, "@ShipState", ShipState);
                AddTextParameter(cmd, "@ShipCountry", ShipCountry);
                AddTextParameter(cmd, "@ShipZip", ShipZip);
                AddTextParameter(cmd, "@ShipPhone", ShipPhone);
                AddTextParameter(cmd, "@ShipFax", ShipFax);
                AddTextParameter(cmd, "@BillAddress", BillAddress);
                AddTextParameter(cmd, "@BillCity", BillCity);
                AddTextParameter(cmd, "@BillState", BillState);
                AddTextParameter(cmd, "@BillCountry", BillCountry);
                AddTextParameter(cmd, "@BillZip", BillZip);
                AddTextParameter(cmd, "@BillPhone", BillPhone);
                AddTextParameter(cmd, "@BillFax", BillFax);
                // The flag is sent as 1 or 0 in an Int parameter.
                cmd.Parameters.Add("@IsDefault", SqlDbType.Int).Value = IsDefault ? 1 : 0;
                AddTextParameter(cmd, "@Currency", Currency);
                cmd.Parameters.Add("@ProductionHoursPerShift", SqlDbType.Float).Value = ProductionHoursPerShift;
                cmd.Parameters.Add("@ProductionDaysPerWeek", SqlDbType.Float).Value = ProductionDaysPerWeek;
                cmd.Parameters.Add("@ProductionShiftsPerDay", SqlDbType.Float).Value = ProductionShiftsPerDay;
                cmd.Parameters.Add("@SGA", SqlDbType.Float).Value = SGA;
                cmd.Parameters.Add("@Profit", SqlDbType.Float).Value = Profit;
                AddTextParameter(cmd, "@Note", Note);
                AddTextParameter(cmd, "@AlternatePlant", AlternatePlant);
                // This constructor infers the SQL type from the DateTime value. The returned
                // parameter is not used again.
                var parameter1 = new SqlParameter("@DateChanged", DateChanged);
                var parameter2 = cmd.Parameters.Add(parameter1);
                conn.Open();
                // The affected row count is not checked, so an UPDATE that matches no row still
                // ends with true.
                var x = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Any failure while connecting or executing shows a message and reports false.
                ErrorCatch.ShowErrorMessage("TablePlant", "SaveData", ex.Message);
                return false;
            }

            return true;
        }

        private static void AddTextParameter(SqlCommand cmd, string name, string value)
        {
            // A null property becomes an empty string, so these text columns are written as empty
            // text, never as DBNull.
            cmd.Parameters.Add(name, SqlDbType.NVarChar).Value = value ?? string.Empty;
        }

        public List<string> FillList()
        {
            var returnListString = new List<string>();

            try
            {
                using (var conn = new SqlConnection(sqlConnectString))
                using (var cmd = new SqlCommand(TableProgramConstants.SqlPlantFillSingle, conn))
                {
                    conn.Open();
                    using var reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        // ToString on a DBNull value yields an empty string, so a NULL name
                        // appears as an empty entry.
                        var sName = reader["PlantName"].ToString();
                        returnListString.Add(sName);
                    }
                }
            }
            catch (Exception ex)
            {
                // On error the list holds the names read before the failure, which may be none.
                ErrorCatch.ShowErrorMessage("TablePlant", "FillList", ex.Message);
            }
            return returnListString;
        }

        /// <summary>
        /// Appends to structPlant without clearing it first. Returns false only when the query or
        /// read throws.
        /// </summary>
        public bool FillArray()
        {
            try
            {
                using (var conn = new SqlConnection(sqlConnectString))
                using (var cmd = new SqlCommand(TableProgramConstants.SqlPlantFillAlternate, conn))
                {
                    conn.Open();
                    using var reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        var sName = reader["PlantName"].ToString();
                        var sAlternate = reader["AlternatePlant"].ToString();
                        structPlant.Add(new PlantStruct(sName, sAlternate));
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("TablePlant", "FillArray", ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks by count whether a plant with this name exists and stores a new record only when
        /// the count is zero. It returns true when the plant was already there or was stored, and
        /// false only when StoreData fails.
        /// </summary>
        public bool AddMissingPlant(string plantName)
        {
            var cTable = new Table();
            // The converted name is the one formatted into both the filter and the store text.
            var newPlantName = StringFunctions.ConvertToDoubleQuotes(plantName);
            var singleFilter = string.Format(TableProgramConstants.FilterPlantSingle, newPlantName);
            var cnt = cTable.GetSqlCount(TableNameConstants.TableNamePlant, singleFilter);
            if (cnt == 0)
            {
                var storeSql = string.Format(TableProgramConstants.StoreDataPlant, newPlantName);
                if (!cTable.StoreData(TableNameConstants.TableNamePlant, string.Empty, storeSql))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Clears the tree first, so an empty count or a failure leaves it empty. Each row becomes
        /// a node whose text is the plant name, with one extra cell holding DateChanged as text.
        /// The method returns true on every path.
        /// </summary>
        public bool FillTreeSingle(AdvTree tree, int viewType, string search)
        {
            tree.Nodes.Clear();

            var cTable = new Table();
            var filter = string.Empty;
            var searchFilter = string.Empty;
            // With no search text both filters stay empty, so the count covers the whole table and
            // the select gets an empty filter.
            if (!string.IsNullOrEmpty(search))
            {
                var newSearch = StringFunctions.ConvertToDoubleQuotes(search);
                // One filter is used for the count and a separate one is formatted into the tree
                // query.
                filter = string.Format(TableProgramConstants.FilterPlantSingle1, newSearch);
                searchFilter = string.Format(TableProgramConstants.FilterPlantSearch, newSearch);
            }

            var lCount = cTable.GetSqlCount(TableNameConstants.TableNamePlant, filter);
            // Skips the query when nothing matches.
            if (lCount == 0)
                return true;

            var sSql = string.Format(TableProgramConstants.SqlPlantFillTreeSingle, searchFilter);

            try
            {
                using (var conn = new SqlConnection(sqlConnectString))
                using (var cmd = new SqlCommand(sSql, conn))
                {
                    conn.Open();
                    using var reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        var sName = reader["PlantName"].ToString();
                        var sDate = reader["DateChanged"].ToString();
                        var aNode = new Node { Text = sName };
                        aNode.Cells.Add(new Cell(sDate));
                        tree.Nodes.Add(aNode);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("TablePlant", "FillTreeSingle", ex.Message);
                // Errors are shown but still reported as true.
                return true;
            }

            return true;
        }

        /// <summary>
        /// Runs the CopyPlant stored procedure. Copy type 0 changes to 1 when the source is flagged
        /// as in the library, which also skips the overwrite prompt. Types 0 and 2 ask before
        /// replacing an existing target. Example: type 0, source not in library, target already
        /// present; the user is asked, a No returns false, and a Yes runs the procedure with
        /// CopyType 0.
        /// </summary>
        public bool Copy(string setCopyFrom, string setCopyTo, int setCopyType)
        {
            var newCopyFrom = StringFunctions.ConvertToDoubleQuotes(setCopyFrom);
            var newCopyTo = StringFunctions.ConvertToDoubleQuotes(setCopyTo);
            // Taken before any prompt, so the timestamp is the time of the call, not the time the
            // user answers.
            var timeProc = DateTime.Now;
            var cTable = new Table();
            if (setCopyType == 0)
            {
                var singleFilter = string.Format(TableProgramConstants.FilterPlantSingle, newCopyFrom);
                // False is returned when the library flag cannot be read, before anything is
                // copied.
                if (!cTable.GetInLibraryFlag(TableNameConstants.TableNamePlant, singleFilter, out var isInLibrary))
                    return false;
                if (isInLibrary) setCopyType = 1;
            }

            if (setCopyType is 0 or 2)
            {
                var singleFilter = string.Format(TableProgramConstants.FilterPlantSingle, newCopyTo);
                if (cTable.GetSqlCount(TableNameConstants.TableNamePlant, singleFilter) > 0)
                {
                    var qResult = ErrorCatch.ShowMessageBoxYesNo(
                        string.Format(
                            "Do you want to replace the Plant data information file called: {0}", setCopyTo),
                        string.Empty,
                        MessageBoxDefaultButton.Button1);
                    if (!qResult) return false;
                }
            }

            try
            {
                using var conn = new SqlConnection(sqlConnectString);
                using var cmd = new SqlCommand("CopyPlant", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                // The procedure receives the names as given; the converted forms are used only in
                // the filter strings.
                cmd.Parameters.Add("@CopyFrom", SqlDbType.NVarChar).Value = setCopyFrom;
                cmd.Parameters.Add("@CopyTo", SqlDbType.NVarChar).Value = setCopyTo;
                cmd.Parameters.Add("@TimeProc", SqlDbType.DateTime).Value = timeProc;
                cmd.Parameters.Add("@CopyType", SqlDbType.SmallInt).Value = setCopyType;
                conn.Open();
                var rows = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("TablePlant", "Copy", ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Zero until FillArray has run successfully.
        /// </summary>
        public int GetArraySize()
        {
            return structPlant.Count;
        }

        /// <summary>
        /// Case-insensitive linear search of the cache, for example "main" matches "Main". Returns
        /// the first match's alternate, or an empty string when no entry matches or FillArray has
        /// not run.
        /// </summary>
        public string GetArrayAlternate(string setPlant)
        {
            foreach (var p in structPlant)
            {
                if (string.Compare(setPlant, p.Name, StringComparison.OrdinalIgnoreCase) == 0)
                    return p.Alternate;
            }

            return string.Empty;
        }

        /// <summary>
        /// Plant controls are shown only when the license enables the plant database and the table
        /// holds at least two rows. Zero or one row returns false.
        /// </summary>
        public bool ShowPlantControls()
        {
            var cLicense = new LicenseKey14(string.Empty, true);
            if (!cLicense.DatabasePlant) return false;

            var cTable = new Table();
            var lCount = cTable.GetSqlCount(TableNameConstants.TableNamePlant, "");
            if (lCount <= 1) return false;

            return true;
        }

        /// <summary>
        /// Returns "Main" when the license lacks the plant database or the table is empty. With
        /// exactly one row it returns that row's value from the single-plant query. With more rows
        /// it uses the second query and returns an empty string when that finds nothing. The
        /// success flag from GetSqlString is not checked in either branch.
        /// </summary>
        public string GetDefaultPlant()
        {
            var cLicense = new LicenseKey14(string.Empty, true);
            if (!cLicense.DatabasePlant) return "Main";

            var cTable = new Table();
            var lCount = cTable.GetSqlCount(TableNameConstants.TableNamePlant, "");
            if (lCount == 0) return "Main";

            if (lCount == 1)
            {
                var sSql = TableProgramConstants.SqlPlantFillSingle;
                cTable.GetSqlString(sSql, out var returnString, true);
                return returnString;
            }

            var sSql1 = TableProgramConstants.SqlPlantFillSingle1;
            cTable.GetSqlString(sSql1, out var returnString1, true);
            if (!string.IsNullOrEmpty(returnString1))
                return returnString1;
            return string.Empty;
        }

        /// <summary>
        /// Read-only pair built through the primary constructor; the private setters are not called
        /// after construction.
        /// </summary>
        private struct PlantStruct(string setName, string setAlternate)
        {
            public string Name { get; private set; } = setName;

            public string Alternate { get; private set; } = setAlternate;
        }
    }
}
