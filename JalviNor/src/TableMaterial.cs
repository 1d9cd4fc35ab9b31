/*
 * Loads, saves, copies and lists material records for a SQL Server material table, and fills
 * DevComponents AdvTree controls with them. Each instance holds one material's columns as
 * properties: GetData fills them from a row, SaveData writes them back as an insert or update, and
 * UpdateDensity reads a record and returns a unit-converted density. The tree methods build either
 * a flat list (FillTreeSingle) or a family level (FillTreeFamily) whose nodes FillTreeFamilySub
 * later fills with items. The single-field getters and GetData share the TableName property, which
 * caches the table the item was found in.
 */
using DevComponents.AdvTree;
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace JalviNor
{
    public class TableMaterial
    {

        /// <summary>
        /// Built once in the constructor and used by every method that opens its own SqlConnection;
        /// the Table helper calls take the "MTCalc_Tools" name instead.
        /// </summary>
        private readonly string sqlConnectString;
        private readonly DatabaseInit databaseInit = new DatabaseInit();

        public TableMaterial()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql("~/database_sql.txt");
        }

        public string ItemNumber { get; set; }
        public string ItemName { get; set; }
        public string Description { get; set; }
        public string Family { get; set; }
        public string SpeedFeed { get; set; }
        public int MeasureSell { get; set; }
        /// <summary>
        /// Maps to the column "Markup%", which must be bracketed in SQL text because of the percent
        /// sign.
        /// </summary>
        public double Markup { get; set; }
        public int UnitType { get; set; }
        public int Shape { get; set; }
        public double Dimension1 { get; set; }
        public double Dimension2 { get; set; }
        public double Dimension3 { get; set; }
        public double Dimension4 { get; set; }
        public double Length { get; set; }
        public double Weight { get; set; }
        public double Density { get; set; }
        public double SpecificGravity { get; set; }
        public double CrossSectionalArea { get; set; }
        public double StockWeight { get; set; }
        public string Source { get; set; }
        public string Note { get; set; }
        public DateTime DateChanged { get; set; }
        public string ScrapType { get; set; }
        public double Surcharge { get; set; }
        public bool UseEntireStock { get; set; }
        /// <summary>
        /// Written by SaveData, but GetData does not read it back, so after GetData it keeps its
        /// earlier value.
        /// </summary>
        public bool InLibraryFlag { get; set; }
        /// <summary>
        /// Set by GetData on every call, and by the GetSql* methods only while it is empty; once
        /// set, those methods reuse it even for a different item number.
        /// </summary>
        public string TableName { get; set; }



        /// <summary>
        /// Returns false when no table holds the item or when reading fails. If the query finds no
        /// row, the loop never runs and the method still returns true with the properties
        /// unchanged.
        /// </summary>
        public bool GetData(string setItemNumber)
        {
            var oTable = new Table();
            // An empty result means the item was not found, so nothing is queried.
            TableName = oTable.InDatabaseOrLibrary("MTCalc_Tools", "Material_Library", "ItemNumber", setItemNumber, true);
            if (string.IsNullOrEmpty(TableName))
            {
                return false;
            }

            // Only the table name is interpolated; the item number goes in as a parameter.
            string sqlText = $"SELECT * FROM {TableName} WHERE ItemNumber = @ItemNumber";

            try
            {
                using var connection = new SqlConnection(sqlConnectString);
                using var command = new SqlCommand(sqlText, connection);
                command.Parameters.AddWithValue("@ItemNumber", setItemNumber);
                connection.Open();
                using SqlDataReader reader = command.ExecuteReader();
                // With more than one matching row, each pass overwrites the properties, so the
                // last row wins.
                while (reader.Read())
                {
                    ItemNumber = setItemNumber;
                    ItemName = Convert.ToString(reader["ItemName"]);
                    Description = Convert.ToString(reader["Description"]);
                    Family = Convert.ToString(reader["Family"]);
                    SpeedFeed = Convert.ToString(reader["SpeedFeed"]);
                    // Convert.ToString turns a DBNull into an empty string, but the numeric, date
                    // and boolean conversions throw on DBNull, which lands in the catch and makes
                    // the whole load return false. FixNulls zeroes the nullable numeric columns
                    // for this reason.
                    MeasureSell = Convert.ToInt16(reader["MeasureSell"]);
                    Markup = Convert.ToDouble(reader["Markup%"]);
                    UnitType = Convert.ToInt16(reader["UnitType"]);
                    Shape = Convert.ToInt16(reader["Shape"]);
                    Dimension1 = Convert.ToDouble(reader["Dimension1"]);
                    Dimension2 = Convert.ToDouble(reader["Dimension2"]);
                    Dimension3 = Convert.ToDouble(reader["Dimension3"]);
                    Dimension4 = Convert.ToDouble(reader["Dimension4"]);
                    Length = Convert.ToDouble(reader["Length"]);
                    Weight = Convert.ToDouble(reader["Weight"]);
                    Density = Convert.ToDouble(reader["Density"]);
                    SpecificGravity = Convert.ToDouble(reader["SpecificGravity"]);
                    CrossSectionalArea = Convert.ToDouble(reader["CrossSectionalArea"]);
                    StockWeight = Convert.ToDouble(reader["StockWeight"]);
                    Source = Convert.ToString(reader["Source"]);
                    Note = Convert.ToString(reader["Note"]);
                    DateChanged = Convert.ToDateTime(reader["DateChanged"]);
                    ScrapType = Convert.ToString(reader["ScrapType"]);
                    Surcharge = Convert.ToDouble(reader["Surcharge"]);
                    UseEntireStock = Convert.ToBoolean(reader["UseEntireStock"]);
                }
            }
            catch (Exception ex)
            {
                // Any failure, whether connecting, reading a missing column or converting a value,
                // is reported here and leaves the properties partly filled up to the failing
                // column.
                ErrorCatch.ShowErrorMessage("TableMaterial", "TableMaterial_GetData", ex.Message);
                return false;
            }

            return true;
        }



        /// <summary>
        /// Always writes to Material_Library, whatever TableName holds. It chooses INSERT or UPDATE
        /// by first counting rows with the same item number.
        /// </summary>
        public bool SaveData()
        {
            // Without an item number there is no key to look up or write, so nothing is saved.
            if (string.IsNullOrEmpty(ItemNumber))
            {
                return false;
            }

            string sqlItemNumber = StringFunctions.ConvertToDoubleQuotes(ItemNumber);
            // Booleans are sent as 1 or 0.
            int sqlUseEntireStock = UseEntireStock ? 1 : 0;
            int sqlInLibraryFlag = InLibraryFlag ? 1 : 0;

            string sqlText = $"SELECT ItemNumber FROM Material_Library WHERE ItemNumber = {sqlItemNumber}";
            var oTable = new Table();
            // A count of zero means a new record. For example, a new number gives a count of 0 and
            // an INSERT; an existing one gives 1 and an UPDATE of that row.
            if (oTable.GetSqlCount("MTCalc_Tools", sqlText) == 0)
            {
                sqlText = "INSERT INTO Material_Library(ItemNumber, ItemName, Description, Family, SpeedFeed, MeasureSell, [Markup%], UnitType, Shape, Dimension1, Dimension2, Dimension3, Dimension4, Length, Weight, Density, SpecificGravity, CrossSectionalArea, StockWeight, Source, Note, DateChanged, ScrapType, Surcharge, UseEntireStock, InLibraryFlag) VALUES(@ItemNumber,@ItemName,@Description,@Family,@SpeedFeed,@MeasureSell,@Markup,@UnitType,@Shape,@Dimension1,@Dimension2,@Dimension3,@Dimension4,@Length,@Weight,@Density,@SpecificGravity,@CrossSectionalArea,@StockWeight,@Source,@Note,@DateChanged,@ScrapType,@Surcharge,@UseEntireStock,@InLibraryFlag)";
            }
            else
            {
                // ItemNumber is both set and used as the key, so this never renames a record;
                // saving under a new number takes the INSERT path above.
                sqlText = "UPDATE Material_Library SET ItemNumber = @ItemNumber, ItemName = @ItemName, Description = @Description, Family = @Family, SpeedFeed = @SpeedFeed, MeasureSell = @MeasureSell, [Markup%] = @Markup, UnitType = @UnitType, Shape = @Shape, Dimension1 = @Dimension1, Dimension2 = @Dimension2, Dimension3 = @Dimension3, Dimension4 = @Dimension4, Length = @Length, Weight = @Weight, Density = @Density, SpecificGravity = @SpecificGravity, CrossSectionalArea = @CrossSectionalArea, StockWeight = @StockWeight, Source = @Source, Note = @Note, DateChanged = @DateChanged, ScrapType = @ScrapType, Surcharge = @Surcharge, UseEntireStock = @UseEntireStock, InLibraryFlag = @InLibraryFlag WHERE ItemNumber = @ItemNumber";
            }

            try
            {
                using var connection = new SqlConnection(sqlConnectString);
                using var command = new SqlCommand(sqlText, connection);
                command.Parameters.AddWithValue("@ItemNumber", ItemNumber);
                // AddWithValue with a null value leaves the parameter unsent and the command
                // fails, so null strings are sent as empty strings.
                command.Parameters.AddWithValue("@ItemName", ItemName ?? string.Empty);
                command.Parameters.AddWithValue("@Description", Description ?? string.Empty);
                command.Parameters.AddWithValue("@Family", Family ?? string.Empty);
                command.Parameters.AddWithValue("@SpeedFeed", SpeedFeed ?? string.Empty);
                command.Parameters.AddWithValue("@MeasureSell", MeasureSell);
                command.Parameters.AddWithValue("@Markup", Markup);
                command.Parameters.AddWithValue("@UnitType", UnitType);
                command.Parameters.AddWithValue("@Shape", Shape);
                command.Parameters.AddWithValue("@Dimension1", Dimension1);
                command.Parameters.AddWithValue("@Dimension2", Dimension2);
                command.Parameters.AddWithValue("@Dimension3", Dimension3);
                command.Parameters.AddWithValue("@Dimension4", Dimension4);
                command.Parameters.AddWithValue("@Length", Length);
                command.Parameters.AddWithValue("@Weight", Weight);
                command.Parameters.AddWithValue("@Density", Density);
                command.Parameters.AddWithValue("@SpecificGravity", SpecificGravity);
                command.Parameters.AddWithValue("@CrossSectionalArea", CrossSectionalArea);
                command.Parameters.AddWithValue("@StockWeight", StockWeight);
                command.Parameters.AddWithValue("@Source", Source ?? string.Empty);
                command.Parameters.AddWithValue("@Note", Note ?? string.Empty);
                command.Parameters.AddWithValue("@ScrapType", ScrapType ?? string.Empty);
                command.Parameters.AddWithValue("@Surcharge", Surcharge);
                command.Parameters.AddWithValue("@UseEntireStock", sqlUseEntireStock);
                command.Parameters.AddWithValue("@InLibraryFlag", sqlInLibraryFlag);
                // The parameter type is inferred from the DateTime value; DateChanged is written
                // as held, not replaced with the current time.
                var parameter = new SqlParameter("@DateChanged", DateChanged);
                command.Parameters.Add(parameter);
                connection.Open();
                int result = command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("TableMaterial", "TableMaterial_SaveData", ex.Message);
                return false;
            }

            return true;
        }



        /// <summary>
        /// Clears the tree and lists matching items as top-level nodes whose text is the item
        /// number, with cells for name and description. It returns true even when the query fails,
        /// after reporting the error.
        /// </summary>
        public bool FillTreeSingle(AdvTree tree, int dataType, int viewType, string search)
        {
            // Clearing happens first, so a search with no hits leaves an empty tree.
            tree.Nodes.Clear();

            string sqlSearch = string.Empty;
            string sqlSearch2 = string.Empty;
            if (!string.IsNullOrEmpty(search))
            {
                // Doubling single quotes keeps the search text inside the string literal of the
                // counting query.
                string sqlFind = search.Replace("'", "''");
                sqlSearch = $"WHERE (ItemNumber LIKE '%{sqlFind}%') OR (Description LIKE '%{sqlFind}%')";
                sqlSearch2 = $"AND ((ItemNumber LIKE '%{sqlFind}%') OR (Description LIKE '%{sqlFind}%'))";
            }

            var oTable = new Table();
            // This count does not exclude the reference item, so it can be nonzero while the list
            // query below returns no rows.
            if (oTable.GetSqlCount("MTCalc_Tools", $"SELECT ItemNumber FROM Material_Library {sqlSearch}") == 0)
            {
                return true;
            }

            if (!string.IsNullOrEmpty(search))
            {
                // The list query replaces the literal filter with a parameterised one; @Find is
                // only added when a search is given, matching this branch.
                sqlSearch2 = "AND ((ItemNumber LIKE '%' + @Find + '%') OR (Description LIKE '%' + @Find + '%'))";
            }

            // Rows named 'ZZ_STOCKIN_REFERENCE ITEMS' are left out of the list.
            string sqlText = $"SELECT ItemNumber, ItemName, Description FROM Material_Library WHERE (ItemName <> 'ZZ_STOCKIN_REFERENCE ITEMS') {sqlSearch2}";

            try
            {
                using var connection = new SqlConnection(sqlConnectString);
                using var command = new SqlCommand(sqlText, connection);
                if (!string.IsNullOrEmpty(search))
                {
                    command.Parameters.AddWithValue("@Find", search);
                }
                connection.Open();

                using SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    string itemNumber = reader["ItemNumber"].ToString();
                    string itemName = reader["ItemName"].ToString();
                    string description = reader["Description"].ToString();

                    // The node text is the item number; cell order (name, then description) must
                    // match the tree's columns.
                    var node = new Node()
                    {
                        Text = itemNumber
                    };
                    int cellNdx1 = node.Cells.Add(new Cell(itemName));
                    int cellNdx2 = node.Cells.Add(new Cell(description));

                    int nodeNdx = tree.Nodes.Add(node);
                }

            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("TableMaterial", "TableMaterial_FillTreeSingle", ex.Message);
            }

            return true;
        }



        /// <summary>
        /// Adds one top-level node per distinct family, without clearing the tree first, and
        /// filters by the search text on item number or description. Rows named 'ZZ_REFERENCE ITEM'
        /// are not counted.
        /// </summary>
        public void FillTreeFamily(AdvTree advTree, string setSearch, int setSource = 1)
        {
            string searchTable = "Material_Library";
            if (setSource == 1)
            {
                searchTable = "Material_Library";
            }

            string subWhereQuery = string.Empty;
            if (!string.IsNullOrEmpty(setSearch))
            {
                subWhereQuery = "AND ((ItemNumber LIKE '%' + @Find + '%') OR (Description LIKE '%' + @Find + '%'))";
            }

            // GROUP BY yields one row per family value, but NULL and empty are separate groups.
            string sqlText = $"SELECT Family FROM {searchTable} WHERE ItemName <> 'ZZ_REFERENCE ITEM' {subWhereQuery} GROUP BY Family";
            try
            {
                using var connection = new SqlConnection(sqlConnectString);
                using var command = new SqlCommand(sqlText, connection);
                if (!string.IsNullOrEmpty(setSearch))
                {
                    command.Parameters.AddWithValue("@Find", setSearch);
                }
                connection.Open();

                using SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    string family = reader["Family"].ToString();
                    // Both NULL (DBNull.ToString gives an empty string) and empty families show as
                    // "No Family". For example, groups NULL and '' both become "No Family", and
                    // the check below keeps the second from adding a duplicate node.
                    if (string.IsNullOrEmpty(family))
                    {
                        family = "No Family";
                    }
                    bool createGroup = true;
                    // Skipping families already in the tree also means a repeated call adds
                    // nothing twice.
                    if (advTree.FindNodeByText(family, true) != null)
                    {
                        createGroup = false;
                    }

                    if (createGroup)
                    {
                        // The expand arrow is shown although the node has no children yet;
                        // FillTreeFamilySub fills items under a family node given to it.
                        var node = new Node()
                        {
                            Name = string.Empty,
                            Text = family,
                            ExpandVisibility = eNodeExpandVisibility.Visible
                        };
                        int nodeNdx = advTree.Nodes.Add(node);
                    }
                }

            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("TableMaterial", "TableMaterial_FillTreeFamily", ex.Message);
            }
        }



        /// <summary>
        /// Adds the items of the family named by setParentNode.Text as children of that node,
        /// without clearing existing children. The advTree argument is not used in the body.
        /// </summary>
        public void FillTreeFamilySub(AdvTree advTree, string setSearch, Node setParentNode, int setSource = 1)
        {
            string searchTable = "Material_Library";
            if (setSource == 1)
            {
                searchTable = "Material_Library";
            }

            string family = setParentNode.Text;

            string subWhereQuery1;
            // "No Family" is the label FillTreeFamily gives to NULL or empty families, so it is
            // mapped back to both. A real family literally named "No Family" would therefore list
            // the unnamed items instead.
            if (string.CompareOrdinal(family, "No Family") == 0)
            {
                subWhereQuery1 = "AND ((Family = '') Or (Family IS Null))";
            }
            else
            {
                subWhereQuery1 = "AND (Family = @Family)";
            }

            string subWhereQuery2 = string.Empty;
            if (!string.IsNullOrEmpty(setSearch))
            {
                subWhereQuery2 = "AND ((ItemNumber LIKE '%' + @Find + '%') OR (Description LIKE '%' + @Find + '%'))";
            }

            string sqlText = $"SELECT ItemNumber, ItemName, Description FROM {searchTable} WHERE (ItemName <> 'ZZ_REFERENCE ITEM') {subWhereQuery1} {subWhereQuery2}";
            try
            {
                using var connection = new SqlConnection(sqlConnectString);
                using var command = new SqlCommand(sqlText, connection);
                // @Family is added only when the query text contains it, that is, for every family
                // except "No Family".
                if (string.CompareOrdinal(family, "No Family") != 0)
                {
                    command.Parameters.AddWithValue("@Family", family ?? string.Empty);
                }
                if (!string.IsNullOrEmpty(setSearch))
                {
                    command.Parameters.AddWithValue("@Find", setSearch);
                }
                connection.Open();

                using SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    string itemNumber = reader["ItemNumber"].ToString();
                    string itemName = reader["ItemName"].ToString();
                    string description = reader["Description"].ToString();
                    var node = new Node
                    {
                        Name = itemNumber,
                        Text = itemNumber
                    };
                    int cellNdx1 = node.Cells.Add(new Cell(itemName));
                    int cellNdx2 = node.Cells.Add(new Cell(description));

                    // Name and Text are both the item number, so a node can be found by either.
                    int nodeNdx = setParentNode.Nodes.Add(node);
                }

            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("TableMaterial", "TableMaterial_FillTreeFamilySub", ex.Message);
            }
        }



        /// <summary>
        /// Returns each distinct Family value, with NULL showing as an empty string. On failure it
        /// returns whatever was read before the error.
        /// </summary>
        public List<string> GetFamilyArray()
        {
            var list = new List<string>();

            string sqlText = "SELECT DISTINCT(Family) FROM Material_Library";
            try
            {
                using var connection = new SqlConnection(sqlConnectString);
                using var command = new SqlCommand(sqlText, connection);
                connection.Open();

                using SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    string family = reader[0].ToString();
                    list.Add(family);
                }

            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("TableMaterial", "TableMaterial_GetSpeedFeedList", ex.Message);
            }

            return list;
        }



        /// <summary>
        /// The item numbers of one material family, from the same table as GetFamilyArray.
        /// </summary>
        public List<string> GetItemNumberArray(string setFamily)
        {
            // No try/catch here, so connection and query errors reach the caller. A null family is
            // sent as an empty string, which does not match rows whose Family is NULL.
            var list = new List<string>();
            using var connection = new SqlConnection(sqlConnectString);
            using var command = new SqlCommand("SELECT ItemNumber FROM Material_Library WHERE Family = @Family ORDER BY ItemNumber", connection);
            command.Parameters.AddWithValue("@Family", setFamily ?? string.Empty);
            connection.Open();
            using SqlDataReader reader = command.ExecuteReader();
            while (reader.Read())
                list.Add(reader[0].ToString());
            return list;
        }



        /// <summary>
        /// Returns false if the library-flag lookup fails, the user declines an overwrite, or the
        /// stored procedure fails. The copy itself is done by the MTCopyMaterial procedure.
        /// </summary>
        public bool Copy(string setCopyFrom, string setCopyTo, int setCopyType)
        {
            // copy types
            // 0 = check, if source is built in create in database vs. library
            // 1 = force create in database
            // 2 = force create in library

            string sqlFrom = StringFunctions.ConvertToDoubleQuotes(setCopyFrom);
            string sqlTo = StringFunctions.ConvertToDoubleQuotes(setCopyTo);
            DateTime sqlDateChanged = DateTime.Now;

            var oTable = new Table();
            // Example: with type 0 and a source whose flag is set, the type becomes 1, so the
            // overwrite check below is skipped and 1 is passed to the procedure.
            if (setCopyType == 0)
            {
                string sqlText1 = $"SELECT ItemNumber FROM Material_Library WHERE ItemNumber = {sqlFrom}";
                if (!oTable.GetInLibraryFlag("MTCalc_Tools", sqlText1, out var inLibraryFlag))
                {
                    return false;
                }

                if (inLibraryFlag)
                {
                    setCopyType = 1;
                }
            }

            // Only types 0 and 2 ask before overwriting an existing target; type 1 goes straight
            // to the procedure.
            if ((setCopyType == 0) || (setCopyType == 2))
            {
                string sqlText2 = $"SELECT ItemNumber FROM Material_Library WHERE ItemNumber = {sqlTo}";
                if (oTable.GetSqlCount("MTCalc_Tools", sqlText2) > 0)
                {
                    if (!ErrorCatch.ShowMessageBoxYesNo($"The Material Item Number {setCopyTo} already exists in the library. Are you sure you want to overwrite?", string.Empty, MessageBoxDefaultButton.Button1))
                    {
                        return false;
                    }
                }
            }

            try
            {
                using var connection = new SqlConnection(sqlConnectString);
                using var command = new SqlCommand("MTCopyMaterial", connection)
                {
                    CommandType = CommandType.StoredProcedure
                };
                command.Parameters.Add("@CopyFrom", SqlDbType.NVarChar).Value = setCopyFrom;
                command.Parameters.Add("@CopyTo", SqlDbType.NVarChar).Value = setCopyTo;
                // The change date is the local time at the moment of the call.
                command.Parameters.Add("@DateChanged", SqlDbType.DateTime).Value = sqlDateChanged;
                command.Parameters.Add("@CopyType", SqlDbType.SmallInt).Value = setCopyType;
                connection.Open();
                int result = command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("TableMaterial", "CopyMaterial", ex.Message);
                return false;
            }

            return true;
        }



        /// <summary>
        /// Reads one column of one item as a string. The field name is quoted by QuoteFieldName,
        /// while the table comes from the cached TableName or a fresh lookup.
        /// </summary>
        public bool GetSqlString(string setItemNumber, string setFieldName, out string value)
        {
            value = string.Empty;
            if (string.IsNullOrEmpty(setItemNumber) || string.IsNullOrEmpty(setFieldName))
            {
                return false;
            }

            var oTable = new Table();
            // Reuses a TableName from an earlier call, so a lookup is done only on the first use
            // of an instance.
            if (string.IsNullOrEmpty(TableName))
            {
                TableName = oTable.InDatabaseOrLibrary("MTCalc_Tools", "Material_Library", "ItemNumber", setItemNumber, true);
                if (string.IsNullOrEmpty(TableName))
                {
                    return false;
                }
            }

            string sqlItemNumber = StringFunctions.ConvertToDoubleQuotes(setItemNumber);
            // Example: field "Markup%" and table Material_Library give SELECT [Markup%] FROM
            // Material_Library WHERE ItemNumber = followed by the converted item number.
            string sqlText = $"SELECT {QuoteFieldName(setFieldName)} FROM {TableName} WHERE ItemNumber = {sqlItemNumber}";

            if (!oTable.GetSqlString(sqlText, out value, true))
            {
                return false;
            }

            return true;
        }



        /// <summary>
        /// Same path as GetSqlString, but the value is read through Table.GetSqlInteger, and value
        /// stays 0 on any early return.
        /// </summary>
        public bool GetSqlInteger(string setItemNumber, string setFieldName, out int value)
        {
            value = 0;
            if (string.IsNullOrEmpty(setItemNumber) || string.IsNullOrEmpty(setFieldName))
            {
                return false;
            }

            var oTable = new Table();
            if (string.IsNullOrEmpty(TableName))
            {
                TableName = oTable.InDatabaseOrLibrary("MTCalc_Tools", "Material_Library", "ItemNumber", setItemNumber, true);
                if (string.IsNullOrEmpty(TableName))
                {
                    return false;
                }
            }

            string sqlItemNumber = StringFunctions.ConvertToDoubleQuotes(setItemNumber);
            string sqlText = $"SELECT {QuoteFieldName(setFieldName)} FROM {TableName} WHERE ItemNumber = {sqlItemNumber}";

            if (!oTable.GetSqlInteger(sqlText, out value))
            {
                return false;
            }

            return true;
        }



        /// <summary>
        /// Same path as GetSqlString, read as a double; value stays 0 on any early return.
        /// </summary>
        public bool GetSqlDouble(string setItemNumber, string setFieldName, out double value)
        {
            value = 0;
            if (string.IsNullOrEmpty(setItemNumber) || string.IsNullOrEmpty(setFieldName))
            {
                return false;
            }

            var oTable = new Table();
            if (string.IsNullOrEmpty(TableName))
            {
                TableName = oTable.InDatabaseOrLibrary("MTCalc_Tools", "Material_Library", "ItemNumber", setItemNumber, true);
                if (string.IsNullOrEmpty(TableName))
                {
                    return false;
                }
            }

            string sqlItemNumber = StringFunctions.ConvertToDoubleQuotes(setItemNumber);
            string sqlText = $"SELECT {QuoteFieldName(setFieldName)} FROM {TableName} WHERE ItemNumber = {sqlItemNumber}";

            if (!oTable.GetSqlDouble(sqlText, out value))
            {
                return false;
            }

            return true;
        }



        /// <summary>
        /// Callers pass non-empty names, so fieldName is never null here.
        /// </summary>
        private static string QuoteFieldName(string fieldName)
        {
            string name = fieldName.Trim();
            // An already bracketed name is unwrapped and its doubled closing brackets undone
            // first, so it is not quoted twice. For example, "[Markup%]" becomes "Markup%" and
            // then "[Markup%]" again.
            if (name.Length > 1 && name[0] == '[' && name[name.Length - 1] == ']')
            {
                name = name.Substring(1, name.Length - 2).Replace("]]", "]");
            }

            // QuoteIdentifier wraps the name in brackets and doubles any inner ']', so "a]b"
            // becomes "[a]]b]".
            return new SqlCommandBuilder().QuoteIdentifier(name);
        }



        /// <summary>
        /// Returns the material's density in the part's unit, or 0 with ErrorCatch.Message set when
        /// either record cannot be read. It also overwrites ItemNumber, every GetData property, and
        /// Density when a speed-and-feed record supplies one.
        /// </summary>
        public double UpdateDensity(string setItemNumber, int setPartUnit)
        {
            ItemNumber = setItemNumber;
            // Loads UnitType, SpeedFeed and Density, which the steps below need.
            if (!GetData(ItemNumber))
            {
                ErrorCatch.Message = "TableMaterial.UpdateDensity: Could not get data for material item number";
                return 0;
            }

            // Density need to be in External Unit type
            if (!string.IsNullOrEmpty(SpeedFeed))
            {
                // A SpeedFeed of "DefaultMaterial", in any letter case, keeps the material's own
                // Density.
                if (string.Compare(SpeedFeed, "DefaultMaterial", StringComparison.OrdinalIgnoreCase) != 0)
                {
                    var tableSpeedFeed = new TableSpeedFeed();
                    if (!tableSpeedFeed.GetData(SpeedFeed))
                    {
                        ErrorCatch.Message = "TableMaterial_UpdateDensity: Could not get data for speed & feed item number";
                        return 0;
                    }

                    // Only a positive density is converted; zero or negative is passed through to
                    // Density as is.
                    double tabDensity = tableSpeedFeed.Density;
                    if (tabDensity > 0)
                    {
                        // The conversion factor multiplies the value, going from the
                        // speed-and-feed unit to the material's UnitType.
                        if (UnitType != tableSpeedFeed.Unit)
                        {
                            var unitConversion = new UnitConversion();
                            double unitTime = unitConversion.GetUnitConvert(tableSpeedFeed.Unit, UnitType, 18);
                            tabDensity = tabDensity * unitTime;
                        }
                    }

                    // This overwrites the loaded Density in memory only; nothing is saved.
                    Density = tabDensity;
                }
            }
            double density = Density;


            // Example: density 8 with a factor of 0.5 between UnitType and setPartUnit returns 4.
            // When the units match or the density is not positive, the value is returned
            // unchanged.
            if (density > 0)
            {
                if (UnitType != setPartUnit)
                {
                    var unitConversion = new UnitConversion();
                    double unitTime = unitConversion.GetUnitConvert(UnitType, setPartUnit, 18);
                    density = density * unitTime;
                }
            }

            return density;
        }



        public bool FixNulls()
        {
            // cannot be null - Must have value
            var oTable = new Table();

            string sqlText = "UPDATE Material_Library SET Dimension1 = 0 WHERE Dimension1 IS NULL";

            // A failed update returns false at once and the remaining columns are left unchanged.
            if (!oTable.MyExecuteNonQuery(sqlText))
            {
                return false;
            }

            sqlText = "UPDATE Material_Library SET Dimension2 = 0 WHERE Dimension2 IS NULL";

            if (!oTable.MyExecuteNonQuery(sqlText))
            {
                return false;
            }

            sqlText = "UPDATE Material_Library SET Dimension3 = 0 WHERE Dimension3 IS NULL";

            if (!oTable.MyExecuteNonQuery(sqlText))
            {
                return false;
            }

            sqlText = "UPDATE Material_Library SET Dimension4 = 0 WHERE Dimension4 IS NULL";

            if (!oTable.MyExecuteNonQuery(sqlText))
            {
                return false;
            }

            sqlText = "UPDATE Material_Library SET Length = 0 WHERE Length IS NULL";

            if (!oTable.MyExecuteNonQuery(sqlText))
            {
                return false;
            }


            sqlText = "UPDATE Material_Library SET Weight = 0 WHERE Weight IS NULL";

            if (!oTable.MyExecuteNonQuery(sqlText))
            {
                return false;
            }


            sqlText = "UPDATE Material_Library SET Density = 0 WHERE Density IS NULL";

            if (!oTable.MyExecuteNonQuery(sqlText))
            {
                return false;
            }

            sqlText = "UPDATE Material_Library SET SpecificGravity = 0 WHERE SpecificGravity IS NULL";

            if (!oTable.MyExecuteNonQuery(sqlText))
            {
                return false;
            }

            sqlText = "UPDATE Material_Library SET CrossSectionalArea = 0 WHERE CrossSectionalArea IS NULL";

            if (!oTable.MyExecuteNonQuery(sqlText))
            {
                return false;
            }

            sqlText = "UPDATE Material_Library SET StockWeight = 0 WHERE StockWeight IS NULL";

            if (!oTable.MyExecuteNonQuery(sqlText))
            {
                return false;
            }

            sqlText = "UPDATE Material_Library SET Surcharge = 0 WHERE Surcharge IS NULL";

            if (!oTable.MyExecuteNonQuery(sqlText))
            {
                return false;
            }

            sqlText = "UPDATE Material_Library SET UseEntireStock = 0 WHERE UseEntireStock IS NULL";

            if (!oTable.MyExecuteNonQuery(sqlText))
            {
                return false;
            }


            // The column name needs brackets because of the percent sign.
            sqlText = "UPDATE Material_Library SET [Markup%] = 0 WHERE [Markup%] IS NULL";

            if (!oTable.MyExecuteNonQuery(sqlText))
            {
                return false;
            }

            return true;
        }



    }
}
