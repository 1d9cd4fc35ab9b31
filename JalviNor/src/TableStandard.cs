/*
 * Loads, saves, copies and lists time-standard records keyed by FEID, held in the FEStandard table
 * or in LibraryFEStandard, and keeps one record's fields in this object's properties. GetData
 * fills the properties from whichever of the two tables holds the ID, and SaveData writes them
 * back as an insert or an update depending on IsNew, which a caller can decide with CheckIsNew.
 * The tree methods fill an AdvTree either as a flat list (FillTreeAlpha) or as family nodes
 * (FillTreeFamily) whose children FillTreeFamilySub adds on demand. Methods that query directly
 * open their own connection from the string built in the constructor and report exceptions through
 * ErrorCatch, returning false where they return bool.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;
using Microsoft.Data.SqlClient;
using System;
using System.Data;
using System.Windows.Forms;

namespace JalviNor
{
    public class TableStandard
    {
        /// <summary>
        /// Built once in the constructor from the "COMMON" entry and shared by every query this
        /// class runs itself.
        /// </summary>
        private readonly string sqlConnectString;
        /// <summary>
        /// Helper used for table lookup, row counts, the library flag and single-integer queries.
        /// </summary>
        private readonly Table table = new();
        private readonly DatabaseInit databaseInit = new();

        public TableStandard()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql("COMMON");
        }

        public string ItemName { get; set; }

        public string Description { get; set; }

        public string Family { get; set; }

        /// <summary>
        /// Read from and written to the TimeStandard column.
        /// </summary>
        public double TimeValue { get; set; }

        /// <summary>
        /// Filled with Convert.ToInt16, so a stored value outside the short range throws inside
        /// GetData and makes it return false.
        /// </summary>
        public int TimeUnit { get; set; }

        public double UsesDefault { get; set; }

        /// <summary>
        /// Stored in the TimeOrDistance column; GetUsesType reads the same column without loading
        /// the whole record.
        /// </summary>
        public int UsesType { get; set; }

        public string Note { get; set; }

        public DateTime DateChanged { get; set; }

        /// <summary>
        /// Saved as a smallint 1 or 0 by SaveData; GetData does not read it back.
        /// </summary>
        public bool InLibraryFlag { get; set; }

        /// <summary>
        /// Chooses INSERT when true and UPDATE keyed by FEID when false in SaveData.
        /// </summary>
        public bool IsNew { get; set; }

        /// <summary>
        /// InDatabaseOrLibrary decides which table to read; an empty name means the ID is in
        /// neither and the method returns false before touching the database. Each row read
        /// overwrites every property, so with several matching rows the last one wins.
        /// </summary>
        public bool GetData(string setItemName)
        {
            // Return false if item not found
            string tableName = table.InDatabaseOrLibrary("FEStandard", "LibraryFEStandard", "FEID", setItemName, true);
            if (string.IsNullOrEmpty(tableName))
                return false;

            // The table name is formatted into the text because SQL parameters cannot name a
            // table; it comes only from the lookup above.
            string sqlString = string.Format(@"SELECT * FROM {0} WHERE FEID=@FEID", tableName);
            try
            {
                using (SqlConnection conn = new(sqlConnectString))
                {
                    using (SqlCommand cmd = new(sqlString, conn))
                    {
                        // A null ID is sent as an empty string.
                        cmd.Parameters.Add("@FEID", SqlDbType.NVarChar).Value = setItemName ?? string.Empty;
                        conn.Open();
                        using SqlDataReader reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            ItemName = setItemName;
                            // Convert.ToString turns a NULL column into an empty string, while the
                            // numeric and date conversions below throw on NULL, which the catch
                            // turns into a message and false.
                            Description = Convert.ToString(reader["Description"]);
                            Family = Convert.ToString(reader["Family"]);
                            TimeValue = Convert.ToDouble(reader["TimeStandard"]);
                            TimeUnit = Convert.ToInt16(reader["TimeUnit"]);
                            UsesDefault = Convert.ToDouble(reader["DefaultValue"]);
                            UsesType = Convert.ToInt16(reader["TimeOrDistance"]);
                            Note = Convert.ToString(reader["Notes"]);
                            DateChanged = Convert.ToDateTime(reader["DateChanged"]);
                        }
                    }
                }
            }
            catch (Exception er)
            {
                ErrorCatch.ShowErrorMessage("SQL Error", "TableStandard.GetData", er.Message);
                return false;
            }
            return true;
        }

        public bool SaveData()
        {
            // The InLibraryFlag column is a smallint, so the bool is mapped to 1 or 0.
            short inLibrary = (short)(InLibraryFlag ? 1 : 0);
            string sqlString;
            if (IsNew)
            {
                sqlString = @"INSERT INTO FEStandard(FEID,Description,Family,TimeStandard,TimeUnit,DefaultValue,TimeOrDistance,Notes,InLibraryFlag,DateChanged) " +
                    "VALUES(@FEID,@Description,@Family,@TimeStandard,@TimeUnit,@DefaultValue,@TimeOrDistance,@Notes,@InLibraryFlag,@DateChanged)";
            }
            else
            {
                // The update matches on FEID, so ItemName must already hold the stored ID;
                // changing it makes the WHERE match a different row or none.
                sqlString = @"UPDATE FEStandard SET Description=@Description,Family=@Family,TimeStandard=@TimeStandard,TimeUnit=@TimeUnit,DefaultValue=@DefaultValue," +
                    "TimeOrDistance=@TimeOrDistance,Notes=@Notes,InLibraryFlag=@InLibraryFlag,DateChanged=@DateChanged WHERE FEID=@FEID";
            }
            try
            {
                using (SqlConnection conn = new(sqlConnectString))
                {
                    using (SqlCommand cmd = new(sqlString, conn))
                    {
                        // This parameter's SQL type is inferred from the DateTime value rather
                        // than set explicitly like the others.
                        SqlParameter param = new("DateChanged", DateChanged);
                        cmd.Parameters.Add(param);
                        // Null strings are sent as empty strings, so these columns are written as
                        // '' rather than NULL.
                        cmd.Parameters.Add("@FEID", SqlDbType.NVarChar).Value = ItemName ?? string.Empty;
                        cmd.Parameters.Add("@Description", SqlDbType.NVarChar).Value = Description ?? string.Empty;
                        cmd.Parameters.Add("@Family", SqlDbType.NVarChar).Value = Family ?? string.Empty;
                        cmd.Parameters.Add("@TimeStandard", SqlDbType.Float).Value = TimeValue;
                        cmd.Parameters.Add("@TimeUnit", SqlDbType.Int).Value = TimeUnit;
                        cmd.Parameters.Add("@DefaultValue", SqlDbType.Float).Value = UsesDefault;
                        cmd.Parameters.Add("@TimeOrDistance", SqlDbType.Int).Value = UsesType;
                        cmd.Parameters.Add("@Notes", SqlDbType.NVarChar).Value = Note ?? string.Empty;
                        cmd.Parameters.Add("@InLibraryFlag", SqlDbType.SmallInt).Value = inLibrary;
                        conn.Open();
                        int rowsUpdated = cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception er)
            {
                ErrorCatch.ShowErrorMessage("SQL Error", "TableStandard.SaveData", er.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false when at least one FEStandard row already has this FEID; LibraryFEStandard
        /// is not counted.
        /// </summary>
        public bool CheckIsNew(string setItemName)
        {
            // The converted name is placed directly into the WHERE text rather than passed as a
            // parameter.
            string textToSearch = StringFunctions.ConvertToDoubleQuotes(setItemName);
            string whereString = string.Format(@"WHERE FEID={0}", textToSearch);
            if (table.GetSqlCount("FEStandard", whereString) > 0)
                return false;

            return true;
        }

        public bool FillFamilyCombo(ComboBoxEx comboBox)
        {
            // Cleared first so repeated calls do not stack duplicate families.
            comboBox.Items.Clear();
            string sqlString = @"SELECT DISTINCT Family FROM FEStandard";
            try
            {
                using (SqlConnection conn = new(sqlConnectString))
                {
                    using (SqlCommand cmd = new(sqlString, conn))
                    {
                        conn.Open();
                        using SqlDataReader reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            // A NULL family comes back as DBNull, whose ToString gives an empty
                            // entry in the list.
                            string itemString = reader[0].ToString();
                            comboBox.Items.Add(itemString);
                        }
                    }
                }
            }
            catch (Exception er)
            {
                ErrorCatch.ShowErrorMessage("SQL Error", "TableStandard.FillFamilyCombo", er.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Clears the tree and adds one node per FEID in ID order, with the description in an extra
        /// cell; an empty or null search text lists every row of FEStandard.
        /// </summary>
        public void FillTreeAlpha(AdvTree advTree, int setDisplayType, string setSearchText)
        {
            advTree.Nodes.Clear();
            string searchString = string.Empty;
            if (!string.IsNullOrEmpty(setSearchText))
            {
                // The search text is matched anywhere in Description, e.g. "weld" matches "Spot
                // weld 2mm".
                searchString = @" WHERE Description LIKE N'%' + @SearchText + N'%'";
            }
            string sqlString = string.Format(@"SELECT FEID,Description FROM FEStandard{0} ORDER BY FEID", searchString);
            try
            {
                using (SqlConnection conn = new(sqlConnectString))
                {
                    using (SqlCommand cmd = new(sqlString, conn))
                    {
                        // Added even when no WHERE clause refers to it, so the same command setup
                        // serves both cases.
                        cmd.Parameters.Add("@SearchText", SqlDbType.NVarChar).Value = setSearchText ?? string.Empty;
                        conn.Open();
                        using SqlDataReader reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            string itemName = reader["FEID"].ToString();
                            string description = reader["Description"].ToString();
                            Node treeNode = new()
                            {
                                Name = itemName,
                                Text = itemName
                            };
                            _ = treeNode.Cells.Add(new Cell(description));
                            _ = advTree.Nodes.Add(treeNode);
                        }
                    }
                }
            }
            catch (Exception er)
            {
                ErrorCatch.ShowErrorMessage("SQL Error", "TableStandard.FillTreeAlpha", er.Message);
            }
        }

        /// <summary>
        /// Adds one expandable top-level node per distinct family without clearing the tree first;
        /// the FindNodeByText check stops a family already shown from being added again. A display
        /// type of 1 reads the library table, any other value FEStandard.
        /// </summary>
        public void FillTreeFamily(AdvTree advTree, int setDisplayType, string setSearchText)
        {
            string searchString = string.Empty;
            if (!string.IsNullOrEmpty(setSearchText))
            {
                searchString = @" WHERE Description LIKE N'%' + @SearchText + N'%'";
            }
            string tableName = "FEStandard";
            if (setDisplayType == 1)
            {
                tableName = "LibraryFEStandard";
            }
            // With a search text only families that have at least one matching description appear.
            string sqlString = string.Format(@"SELECT DISTINCT Family FROM {0}{1} ORDER BY Family", tableName, searchString);
            try
            {
                using (SqlConnection conn = new(sqlConnectString))
                {
                    using (SqlCommand cmd = new(sqlString, conn))
                    {
                        cmd.Parameters.Add("@SearchText", SqlDbType.NVarChar).Value = setSearchText ?? string.Empty;
                        conn.Open();
                        using SqlDataReader reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            string familyString = reader["Family"].ToString();
                            // NULL and empty families both appear under one "(None)" node;
                            // FillTreeFamilySub relies on this exact label to query them back.
                            if (string.IsNullOrEmpty(familyString))
                                familyString = @"(None)";

                            bool addFlag = true;
                            if (advTree.FindNodeByText(familyString, true) != null)
                                addFlag = false;
                            if (addFlag)
                            {
                                Node treeNode = new()
                                {
                                    Name = string.Empty,
                                    Text = familyString,
                                    ExpandVisibility = eNodeExpandVisibility.Visible
                                };
                                _ = advTree.Nodes.Add(treeNode);
                            }
                        }
                    }
                }
            }
            catch (Exception er)
            {
                ErrorCatch.ShowErrorMessage("SQL Error", "TableStandard.FillTreeFamily", er.Message);
            }
        }

        /// <summary>
        /// Loads the items of one family node as its children, using the same table choice and
        /// search filter as FillTreeFamily so that the children match the family list.
        /// </summary>
        public void FillTreeFamilySub(AdvTree advTree, int setDisplayType, string setSearchText, Node parentNode)
        {
            string parentString = parentNode.Text;
            string familyString;
            // "(None)" maps back to rows whose Family is empty or NULL, mirroring how
            // FillTreeFamily built that label.
            if (string.CompareOrdinal(parentString, @"(None)") == 0)
            {
                familyString = @" WHERE (Family='' OR Family IS NULL)";
            }
            else
            {
                familyString = @" WHERE Family=@Family";
            }
            string searchString = string.Empty;
            if (!string.IsNullOrEmpty(setSearchText))
            {
                searchString = @" AND Description LIKE N'%' + @SearchText + N'%'";
            }
            string tableName = "FEStandard";
            if (setDisplayType == 1)
            {
                tableName = "LibraryFEStandard";
            }
            string sqlString = string.Format(@"SELECT FEID,Description FROM {0}{1}{2} ORDER BY FEID", tableName, familyString, searchString);
            try
            {
                using (SqlConnection conn = new(sqlConnectString))
                {
                    using (SqlCommand cmd = new(sqlString, conn))
                    {
                        // Added in both branches; the "(None)" query simply does not refer to it.
                        cmd.Parameters.Add("@Family", SqlDbType.NVarChar).Value = parentString ?? string.Empty;
                        cmd.Parameters.Add("@SearchText", SqlDbType.NVarChar).Value = setSearchText ?? string.Empty;
                        conn.Open();
                        using SqlDataReader reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            string itemName = reader["FEID"].ToString();
                            string description = reader["Description"].ToString();
                            Node treeNode = new();
                            treeNode.Name = itemName;
                            treeNode.Text = itemName;
                            _ = treeNode.Cells.Add(new Cell(description));
                            // Items are appended under the given family node rather than at the
                            // tree's top level.
                            _ = parentNode.Nodes.Add(treeNode);
                        }
                    }
                }
            }
            catch (Exception er)
            {
                ErrorCatch.ShowErrorMessage("SQL Error", "TableStandard.FillTreeFamilySub", er.Message);
            }
        }

        /// <summary>
        /// Copies one record through the spCopyFE stored procedure. A type 0 request whose source
        /// carries the library flag becomes type 1; types 0 and 2 ask before overwriting an
        /// existing target in FEStandard, and type 1 skips that check. Returns false on a failed
        /// flag lookup, a declined overwrite or an SQL error.
        /// </summary>
        public bool Copy(string setCopyFrom, string setCopyTo, int setCopyType)
        {
            string textToCopyFrom = StringFunctions.ConvertToDoubleQuotes(setCopyFrom);
            string textToCopyTo = StringFunctions.ConvertToDoubleQuotes(setCopyTo);
            // Taken once, before any prompt, and passed to the procedure as the change date.
            DateTime changedDate = DateTime.Now;

            // Check to see if copying from Library table
            if (setCopyType == 0)
            {
                string whereString = string.Format(@"WHERE FEID={0}", textToCopyFrom);
                // A failed flag lookup stops the copy before any prompt or write.
                if (!table.GetInLibraryFlag("FEStandard", whereString, out bool inLibFlag))
                    return false;

                if (inLibFlag)
                    setCopyType = 1;
            }

            // Check if name already exists
            if (setCopyType == 0 || setCopyType == 2)
            {
                string whereString = string.Format(@"WHERE FEID={0}", textToCopyTo);
                if (table.GetSqlCount("FEStandard", whereString) > 0)
                {
                    // Example: copying "A" to "B" with type 0 when "B" exists shows the prompt;
                    // answering No returns false and the procedure is never called.
                    if (!ErrorCatch.ShowMessageBoxYesNo(string.Format(@"{0} already exists.  Overwrite existing {0}?", setCopyTo), "", MessageBoxDefaultButton.Button1))
                        return false;
                }
            }

            // Otherwise, save data
            try
            {
                using (SqlConnection conn = new(sqlConnectString))
                {
                    using SqlCommand cmd = new(@"spCopyFE", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The procedure gets the raw names, not the converted text used in the WHERE
                    // strings above.
                    _ = cmd.Parameters.Add("@CopyFrom", SqlDbType.NVarChar).Value = setCopyFrom;
                    _ = cmd.Parameters.Add("@CopyTo", SqlDbType.NVarChar).Value = setCopyTo;
                    _ = cmd.Parameters.Add("@DateChanged", SqlDbType.DateTime).Value = changedDate;
                    _ = cmd.Parameters.Add("@CopyType", SqlDbType.SmallInt).Value = setCopyType;
                    conn.Open();
                    int rowsUpdated = cmd.ExecuteNonQuery();
                }
            }
            catch (Exception er)
            {
                ErrorCatch.ShowErrorMessage("SQL Error", "TableStandard.Copy", er.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads only the TimeOrDistance value for one FEID; the helper's success result is
        /// discarded, so the caller gets whatever it left in the out value.
        /// </summary>
        public int GetUsesType(string setItemName)
        {
            string textToSearch = StringFunctions.ConvertToDoubleQuotes(setItemName);
            string sqlString = string.Format(@"SELECT TimeOrDistance FROM FEStandard WHERE FEID={0}", textToSearch);
            _ = table.GetSqlInteger(sqlString, out int numberFound);
            return numberFound;
        }
    }
}
