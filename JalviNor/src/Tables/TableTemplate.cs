/*
 * Manages rows of the Template table: loading, saving, copying, renaming, deleting and listing
 * them, and working out which part types a template has from TemplateFeature rows. The constructor
 * builds the connection string once and reads the license options. Each query then opens its own
 * connection or uses a new Table helper. GetData and Copy set TemplateName and then call
 * GetSpecialValues, which reads TemplateName, so the PartType_ flags are only filled after one of
 * them has run. GetData, SaveData, Copy and FillTreeAlpha show errors through ErrorCatch instead
 * of throwing them; the part-type overload of FillTemplateList has no catch.
 */
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace JalviNor.Tables
{
    public partial class TableTemplate
    {
        /// <summary>
        /// Built once in the constructor and shared by every direct ADO.NET query in this class.
        /// </summary>
        readonly string sqlConnectString;
        readonly DatabaseInit databaseInit = new DatabaseInit();

        public TableTemplate()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(Database);
            // The three option values are copied into plain bool properties, so this instance
            // keeps the values read at construction.
            LicenseKey14 licenseKey14 = new LicenseKey14(string.Empty,true);
            LicensePartCreate = licenseKey14.Option_3Dfx_PartCreate;
            LicenseFeatureExtraction = licenseKey14.Option_3Dfx_FeatureExtraction;
            License_3Dfx_Assembly = licenseKey14.Option_3Dfx_Assembly;
        }

        public DateTime DateChanged { get; set; }
        public bool InLibraryFlag { get; set; }
        public string Note { get; set; }

        /// <summary>
        /// Only GetSpecialValues sets these, each on its own, so one template can be both Mill and
        /// Turn.
        /// </summary>
        public bool PartType_Mill { get; set; }
        public bool PartType_Turn { get; set; }
        public bool PartType_SheetMetal { get; set; }

        public bool LicensePartCreate { get; set; }
        public bool LicenseFeatureExtraction { get; set; }
        public bool License_3Dfx_Assembly { get; set; }
        public string TemplateName { get; set; }

        public bool GetData(string setTemplateName)
        {
            string sql = "SELECT * FROM Template WHERE TemplateName=@TemplateName";

            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand sqlCommand = new SqlCommand(sql, sqlConnection))
                    {
                        // A null name becomes DBNull, and under standard SQL null comparison "="
                        // then matches no row.
                        sqlCommand.Parameters.Add("@TemplateName", System.Data.SqlDbType.NVarChar).Value = (object)setTemplateName ?? DBNull.Value;
                        sqlConnection.Open();
                        using (SqlDataReader reader = sqlCommand.ExecuteReader())
                        {
                            // If no row matches, every property keeps its earlier value,
                            // TemplateName included. If several rows match, the last one read
                            // wins.
                            while (reader.Read())
                            {
                                // TemplateName changes only when a row is found, so
                                // GetSpecialValues below uses either this name or the previous
                                // one.
                                TemplateName = setTemplateName;
                                Note = Convert.ToString(reader["Note"]);
                                DateChanged = Convert.ToDateTime(reader["DateChanged"]);
                                InLibraryFlag = Convert.ToBoolean(reader["InLibraryFlag"]);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is shown but does not return; the method still goes on to refresh the
                // part-type flags.
                ErrorCatch.ShowErrorMessage(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message);
            }
            // The result comes only from GetSpecialValues, which as written returns true.
            if (!GetSpecialValues())
                return false;
            return true;
        }

        public bool SaveData(bool setIsNew)
        {
            // The timestamp is set before the write, so the property holds the new time even if
            // the save then fails.
            DateChanged = DateTime.Now;
            // The flag goes into the SQL text as a literal 1 or 0 at {0}, while the other values
            // are parameters. For example, true gives "...InLibraryFlag=1 WHERE
            // TemplateName=@TemplateName".
            int param_3_sql = InLibraryFlag ? 1 : 0;

            string sqlPreString;
            // The update is keyed on TemplateName, so SaveData cannot change a template's name;
            // that is done through Rename.
            if (setIsNew) sqlPreString = "INSERT INTO Template (TemplateName,Note,DateChanged,InLibraryFlag) " + "VALUES (@TemplateName,@Note,@DateChanged,{0})";
            else sqlPreString = "UPDATE Template SET Note=@Note, DateChanged=@DateChanged,InLibraryFlag={0} " + "WHERE TemplateName=@TemplateName";

            string sql = string.Format(sqlPreString, param_3_sql);

            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand sqlCommand = new SqlCommand(sql, sqlConnection))
                    {
                        sqlCommand.Parameters.Add("@TemplateName", System.Data.SqlDbType.NVarChar).Value = (object)TemplateName ?? DBNull.Value;
                        sqlCommand.Parameters.Add("@Note", System.Data.SqlDbType.NVarChar).Value = (object)Note ?? DBNull.Value;
                        SqlParameter param_4 = new SqlParameter("@DateChanged", DateChanged);
                        SqlParameter param = sqlCommand.Parameters.Add(param_4);

                        sqlConnection.Open();
                        // The row count is not checked, so an update that matches no row still
                        // returns true.
                        int rowsAffected = sqlCommand.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The result of DeleteFromDatabase is discarded, so this returns true whether or not a row
        /// was removed.
        /// </summary>
        public bool Delete(string setTemplateName)
        {
            string param_1_sql = StringFunctions.ConvertToDoubleQuotes(setTemplateName);
            string sqlCondition = "TemplateName=" + param_1_sql;

            Table table = new Table();
            _ = table.DeleteFromDatabase(TableName, sqlCondition);
            return true;
        }

        public bool DoesExist(string setTemplateName)
        {
            string param_1_sql = StringFunctions.ConvertToDoubleQuotes(setTemplateName);
            string sqlCondition = "TemplateName=" + param_1_sql;

            Table table = new Table();

            // Any count other than zero counts as existing.
            if(table.GetSqlCount(TableName,sqlCondition) == 0)
                return false;

            return true;
        }

        /// <summary>
        /// setCopyType 0 becomes 1 when the source is flagged as in the library, and only types 0
        /// and 2 get the overwrite check. Example: Copy("A","B",0) with A in the library runs the
        /// procedure with type 1 and does not look for an existing B.
        /// </summary>
        public bool Copy(string setCopyFrom, string setCopyTo, int setCopyType)
        {
            string param_1_sql = StringFunctions.ConvertToDoubleQuotes(setCopyFrom);
            string param_2_sql = StringFunctions.ConvertToDoubleQuotes(setCopyTo);
            DateTime date_changed = DateTime.Now;

            string sql;
            Table table = new Table();

            // Determine if the copy from is from library
            if (setCopyType == 0)
            {
                string sqlCondition = "TemplateName=" + param_1_sql;
                // If the flag cannot be read, the copy stops before anything is written.
                if (!table.GetInLibraryFlag(TableName, sqlCondition, out bool inLibraryFlag))
                    return false;
                if (inLibraryFlag)
                    setCopyType = 1;
            }

            // Determine if the copy to exists (only if copy from is not from library)
            if (setCopyType == 0 || setCopyType == 2)
            {
                string sqlCondition = "TemplateName=" + param_2_sql;
                if (table.GetSqlCount(TableName,sqlCondition) > 0)
                {
                    // Answering No cancels the copy. Yes runs the stored procedure with the same
                    // arguments.
                    if (!ErrorCatch.ShowMessageBoxYesNo("The Template " + setCopyTo + " already exists.  Do you want to overwrite it?", "", MessageBoxDefaultButton.Button1))
                        return false;
                }
            }

            // Do the copy
            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(sqlConnectString))
                {
                    sql = "Template_Copy";
                    using (SqlCommand sqlCommand = new SqlCommand(sql, sqlConnection))
                    {
                        sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                        // The raw names are passed here, not the quoted forms built above, because
                        // parameters need no quoting.
                        sqlCommand.Parameters.Add("@param_1_sql", System.Data.SqlDbType.NVarChar).Value = setCopyFrom;
                        sqlCommand.Parameters.Add("@param_2_sql", System.Data.SqlDbType.NVarChar).Value = setCopyTo;
                        sqlCommand.Parameters.Add("@date_changed", System.Data.SqlDbType.DateTime).Value = date_changed;
                        sqlCommand.Parameters.Add("@copy_type", System.Data.SqlDbType.SmallInt).Value = setCopyType;

                        sqlConnection.Open();
                        int rowsAffected = sqlCommand.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message);
                return false;
            }
            // After a copy this object refers to the destination and its part-type flags are
            // refreshed, but Note, DateChanged and InLibraryFlag are not reloaded; GetData does
            // that.
            TemplateName = setCopyTo;
            _ = GetSpecialValues();
            return true;
        }

        public bool Rename(string setItemFrom, string setItemTo)
        {
            Table table = new Table();
            // Returns exactly what DatabaseRename reports.
            if (!table.DatabaseRename(TableName, "TemplateName", setItemFrom, setItemTo, false))
                return false;
            return true;
        }

        public bool FillTemplateCombo(DevComponents.DotNetBar.Controls.ComboBoxEx comboBox, bool setIncludeLibrary = false)
        {
            List<string> templateList = FillTemplateList(setIncludeLibrary);

            // The combo is cleared first and then filled in FillTemplateList order, library names
            // last.
            comboBox.Items.Clear();
            foreach (string item in templateList)
            {
                int added = comboBox.Items.Add(item);
            }

            return true;
        }

        public bool FillTreeAlpha(DevComponents.AdvTree.AdvTree advTree, int setDisplayType, string setSearchText, bool setHideInLibrary = false)
        {
            advTree.Nodes.Clear();

            string selectClause = "TemplateName";
            // A display type of 1 adds DISTINCT; any other value lists every matching row.
            if (setDisplayType == 1)
                selectClause = "Distinct TemplateName";

            string sqlCondition = string.Empty;

            if (!string.IsNullOrEmpty(setSearchText))
            {
                string sqlHideInLibrary = string.Empty;
                if (setHideInLibrary)
                    sqlHideInLibrary = " AND InLibraryFlag=0 ";
                // LIKE uses the search text exactly as given, with no wildcards added. "Br%"
                // matches every name starting with Br, while "Br" matches only the name Br. Hiding
                // library rows is joined with AND.
                sqlCondition = " WHERE TemplateName like @SearchText" + sqlHideInLibrary;
            }
            else if (setHideInLibrary)
                sqlCondition = " WHERE InLibraryFlag=0 ";

            string sql = "SELECT " + selectClause + " FROM " + TableName + " " + sqlCondition + " ORDER BY TemplateName";

            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand sqlCommand = new SqlCommand(sql, sqlConnection))
                    {
                        if (!string.IsNullOrEmpty(setSearchText))
                            sqlCommand.Parameters.Add("@SearchText", System.Data.SqlDbType.NVarChar).Value = setSearchText;
                        sqlConnection.Open();
                        using (SqlDataReader reader = sqlCommand.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                string itemName = reader["TemplateName"].ToString();

                                DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node
                                {
                                    Name = itemName,
                                    Text = itemName
                                };

                                // Each node uses the template name as both its Name and its Text.
                                int nodeIndex = advTree.Nodes.Add(node);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The tree was cleared at the start, so after an error it keeps only the nodes
                // added before the failure.
                ErrorCatch.ShowErrorMessage("CreateTreeAlpha", nameof(FillTreeAlpha), ex.Message);
                return false;
            }
            return true;
        }

        public List<string> FillTemplateList(bool setIncludeLibrary = false)
        {
            Table table = new Table();

            string whereClause = " WHERE InLibraryFlag=0 ";

            string sql = "Select TemplateName FROM Template " + whereClause;

            // Non-library names come first, in whatever order GetSqlStringList returns, since this
            // query has no ORDER BY.
            _ = table.GetSqlStringList(sql, out List<string> listCustomer, true);

            if (setIncludeLibrary)
            {
                // Get Library list
                sql = "Select TemplateName FROM Template WHERE InLibraryFlag=1 ORDER BY TemplateName ";

                // Library names are added after the others, sorted by name.
                _ = table.GetSqlStringList(sql, out List<string> listLibrary, true);

                if (listLibrary.Count > 0)
                {
                    foreach (string item in listLibrary)
                    {
                        listCustomer.Add(item);
                    }
                }
            }
            // Distinct keeps the first occurrence in order. Example: ["A","B"] plus library
            // ["B","L"] gives ["A","B","L"].
            return listCustomer.Distinct().ToList();
        }

        public List<string> FillTemplateList(int setPartType)
        {
            // Only the templates that have the part type among their types.
            var ofPartType = new List<string>();
            using (var sqlConnection = new SqlConnection(sqlConnectString))
            using (var sqlCommand = new SqlCommand("SELECT TemplateName FROM " + ProductDatabaseConstants.CommonNameSet.ReferenceType + " WHERE PartType = @PartType", sqlConnection))
            {
                sqlCommand.Parameters.AddWithValue("@PartType", setPartType);
                sqlConnection.Open();
                using (SqlDataReader sqlReader = sqlCommand.ExecuteReader())
                    while (sqlReader.Read())
                        ofPartType.Add(sqlReader.GetString(0));
            }
            // The result keeps the order of the full list, library names included. Names found in
            // the reference table but not in Template are dropped. Example: full ["A","B","L"] and
            // part-type names ["L","X"] give ["L"].
            return FillTemplateList(true).Where(ofPartType.Contains).ToList();
        }

        bool GetSpecialValues()
        {
            string param_1_sql = StringFunctions.ConvertToDoubleQuotes(TemplateName);

            Table table = new Table();

            // The flags are reset first so values from a previous template do not carry over when
            // no feature rows match.
            PartType_Mill = false;
            PartType_Turn = false;
            PartType_SheetMetal = false;

            // The quoted name and each PartTypeEnum value are placed into this condition, which is
            // counted against TemplateFeature; a count above zero sets the matching flag.
            string sqlPreString = "Select BODY_TEMPLATE FROM " + TableName + " WHERE TemplateName={0} AND PART_TYPE={1}";
            string sqlString = string.Format(sqlPreString, param_1_sql, (int)PartTypeEnum.Mill);
            if (table.GetSqlCount("TemplateFeature",sqlString) > 0)
                PartType_Mill = true;

            sqlString = string.Format(sqlPreString, param_1_sql, (int)PartTypeEnum.SheetMetal);
            if (table.GetSqlCount("TemplateFeature", sqlString) > 0)
                PartType_SheetMetal = true;

            sqlString = string.Format(sqlPreString, param_1_sql, (int)PartTypeEnum.Turn);
            if (table.GetSqlCount("TemplateFeature", sqlString) > 0)
                PartType_Turn = true;

            return true;
        }
    }
}
