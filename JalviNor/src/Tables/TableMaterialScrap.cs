/*
 * Reads, writes and deletes scrap price rows in the MTMaterialScrap table, keyed by an item name
 * and a plant. Lookups open their own connection with the connection string built in the
 * constructor and pass arguments as SQL parameters. Writes and deletes instead format values into
 * SQL text and hand it to a Table helper. GetData leaves its result in ScrapPrice and UnitMeasure.
 * The fill methods load distinct item names into a combo box or tree, and the plants of one item
 * into a tree, so a UI can drill from material to plant.
 */
namespace JalviNor.Tables
{
    using System;
    using Microsoft.Data.SqlClient;
    using DevComponents.AdvTree;
    using DevComponents.DotNetBar.Controls;

    public class TableMaterialScrap
    {
        /// <summary>
        /// Built once in the constructor from the "ConnectBird" setting and shared by every read
        /// method; write and delete methods go through Table instead.
        /// </summary>
        private readonly string sqlConnectString;
        private readonly DatabaseInit databaseInit = new();

        public TableMaterialScrap()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql("ConnectBird");
        }
        #region Public properties

        /// <summary>
        /// Set by GetData from the matching row; SaveData does not read it and takes the price as
        /// an argument.
        /// </summary>
        public double ScrapPrice { get; set; }

        public int UnitMeasure { get; set; }

        #endregion

        #region Sql read\write

        /// <summary>
        /// Looks up the row for one item/plant pair and copies its price and unit into the
        /// properties, so callers read the result from ScrapPrice and UnitMeasure.
        /// </summary>
        public bool GetData(string setItemName, string setPlant)
        {
            const string SqlSelect = "SELECT * FROM [MFDDataBase].[ConnectBird].[MTMaterialScrap] WHERE ItemName = @itemName AND Plant = @plant";
            try
            {
                using SqlConnection sqlConnection = new(sqlConnectString);
                using SqlCommand sqlCommand = new(SqlSelect, sqlConnection);
                // A null argument is sent as DBNull, because AddWithValue cannot take a plain null
                // value.
                sqlCommand.Parameters.AddWithValue("@itemName", (object)setItemName ?? DBNull.Value);
                sqlCommand.Parameters.AddWithValue("@plant", (object)setPlant ?? DBNull.Value);
                sqlConnection.Open();
                using SqlDataReader sqlReader = sqlCommand.ExecuteReader();

                // If several rows match, the last one read wins; if none match, both properties
                // keep whatever values they held before the call.
                while (sqlReader.Read())
                {
                    ScrapPrice = Convert.ToDouble(sqlReader["ScrapPrice"]);
                    // ToInt16 accepts only values from -32768 to 32767; a stored 40000 throws
                    // OverflowException, which the catch below handles.
                    UnitMeasure = Convert.ToInt16(sqlReader["UnitMeasure"]);
                }
            }
            catch (Exception ex)
            {
                // The error is shown to the user and not rethrown.
                ErrorCatch.ShowErrorMessage(NetFunctions.GetCurrentMethod(), "Select error", ex.Message);
            }
            return true;
        }

        public bool SaveData(string setItemName, string setPlant, double setScrapPrice, int setUnitMeasure)
        {
            // The names are run through ConvertToDoubleQuotes because they go straight into the
            // SQL text below, not through parameters.
            string itemName = StringFunctions.ConvertToDoubleQuotes(setItemName);
            string plant = StringFunctions.ConvertToDoubleQuotes(setPlant);

            string sqlCommand;
            Table table = new();

            // Access to MTMaterialScrap table
            string sqlSelect = string.Format("ItemName = {0} AND Plant = {1}", itemName, plant);
            // The row count for this item/plant pair chooses the statement: zero rows gives an
            // INSERT, one or more gives an UPDATE.
            if (table.GetSqlCount("[MFDDataBase].[ConnectBird].[MTMaterialScrap]", sqlSelect) == 0)
            {
                sqlCommand = "INSERT [MFDDataBase].[ConnectBird].[MTMaterialScrap](ItemName,Plant,ScrapPrice,UnitMeasure) VALUES({0}, {1}, {2}, {3})";
            }
            else
            {
                // Placeholders {0} and {1} appear twice, so the SET and the WHERE clause get the
                // same item and plant values.
                sqlCommand = "UPDATE [MFDDataBase].[ConnectBird].[MTMaterialScrap] SET ItemName = {0},Plant = {1},ScrapPrice = {2},UnitMeasure = {3} WHERE ItemName = {0} AND Plant = {1}";
            }
            // Invariant culture keeps the decimal point in the price, so 12.5 is written as 12.5
            // and not as 12,5 under a culture that uses a comma.
            string sqlStore = string.Format(System.Globalization.CultureInfo.InvariantCulture, sqlCommand, itemName, plant, setScrapPrice, setUnitMeasure);

            // The result of Table.StoreData becomes the method's result.
            if (!table.StoreData("[MFDDataBase].[ConnectBird].[MTMaterialScrap]", string.Empty, sqlStore))
            {
                return false;
            }
            return true;
        }

        public bool DeleteMaterial(string setItemName)
        {
            string itemName = StringFunctions.ConvertToDoubleQuotes(setItemName);

            Table table = new();
            // The statement has no Plant condition, so it targets the item's rows for every plant.
            string sqlDeleteRecord = string.Format("DELETE FROM [MFDDataBase].[ConnectBird].[MTMaterialScrap] WHERE ItemName = {0}", itemName);
            if (!table.DeleteFromDatabase("[MFDDataBase].[ConnectBird].[MTMaterialScrap]", sqlDeleteRecord))
            {
                return false;
            }
            return true;
        }

        public bool DeletePlant(string setItemName, string setPlant)
        {
            string itemName = StringFunctions.ConvertToDoubleQuotes(setItemName);
            string plant = StringFunctions.ConvertToDoubleQuotes(setPlant);

            Table table = new();
            // Only a WHERE condition is built here, covering one item/plant pair.
            string sqlDeleteRecord = string.Format("ItemName = {0} AND Plant = {1}", itemName, plant);

            if (!table.DeleteFromDatabase("[MFDDataBase].[ConnectBird].[MTMaterialScrap]", sqlDeleteRecord))
            {
                return false;
            }
            return true;
        }

        public bool FillCombo(ComboBoxEx comboBox)
        {
            // Clearing first stops repeated calls from adding the same names twice.
            comboBox.Items.Clear();
            // DISTINCT lists an item stored for several plants only once.
            const string SqlSelect = "SELECT DISTINCT ItemName FROM [MFDDataBase].[ConnectBird].[MTMaterialScrap]";
            try
            {
                using SqlConnection sqlConnection = new(sqlConnectString);
                using SqlCommand sqlCommand = new(SqlSelect, sqlConnection);
                sqlConnection.Open();
                using SqlDataReader sqlReader = sqlCommand.ExecuteReader();

                while (sqlReader.Read())
                {
                    var itemName = sqlReader["ItemName"].ToString();
                    comboBox.Items.Add(itemName);
                }
            }
            catch (Exception ex)
            {
                // Names added before the failure stay in the combo box.
                ErrorCatch.ShowErrorMessage(NetFunctions.GetCurrentMethod(), "Select error", ex.Message);
                return false;
            }
            return true;
        }

        public bool FillTree_Material(AdvTree advTree)
        {
            advTree.Nodes.Clear();
            const string SqlSelect = "SELECT DISTINCT ItemName FROM [MFDDataBase].[ConnectBird].[MTMaterialScrap]";
            try
            {
                using SqlConnection sqlConnection = new(sqlConnectString);
                using SqlCommand sqlCommand = new(SqlSelect, sqlConnection);
                sqlConnection.Open();
                using SqlDataReader sqlReader = sqlCommand.ExecuteReader();

                while (sqlReader.Read())
                {
                    var itemName = sqlReader["ItemName"].ToString();
                    // The item name serves as both the node name and its visible text, so a node
                    // can be found by name.
                    Node node = new()
                    {
                        Name = itemName,
                        Text = itemName
                    };
                    _ = advTree.Nodes.Add(node);
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(NetFunctions.GetCurrentMethod(), "Select error", ex.Message);
                return false;
            }
            return true;
        }

        public bool FillTree_Plant(AdvTree advTree, string setMaterial)
        {
            advTree.Nodes.Clear();
            const string SqlSelect = "SELECT DISTINCT Plant FROM [MFDDataBase].[ConnectBird].[MTMaterialScrap] WHERE ItemName = @itemName";
            try
            {
                using SqlConnection sqlConnection = new(sqlConnectString);
                using SqlCommand sqlCommand = new(SqlSelect, sqlConnection);
                // A null material becomes DBNull, and "ItemName = NULL" matches no row under
                // standard SQL null comparison, which leaves the tree empty.
                sqlCommand.Parameters.AddWithValue("@itemName", (object)setMaterial ?? DBNull.Value);
                sqlConnection.Open();
                using SqlDataReader sqlReader = sqlCommand.ExecuteReader();

                while (sqlReader.Read())
                {
                    var plant = sqlReader["Plant"].ToString();
                    Node node = new()
                    {
                        Name = plant,
                        Text = plant
                    };
                    _ = advTree.Nodes.Add(node);
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(NetFunctions.GetCurrentMethod(), "Select error", ex.Message);
                return false;
            }
            return true;
        }

        #endregion
    }
}
