/*
 * Lists and adds tool/material entries. FillList clears the given tree and stops there when the
 * count for the PolicyToolMaterial table is zero. Otherwise it adds one node per row whose
 * is-active column equals DatabaseCommon.Yes, ordered by item number. SaveData inserts one row
 * marked active, using the tool number both as the parameter id and as the item number.
 */
using Microsoft.Data.SqlClient;

namespace JalviNor
{
    public class TableCompanyPolicyToolMaterial
    {
        private readonly DatabaseInit databaseInit = new DatabaseInit();
        private const string Initialization = nameof(Initialization);
        private readonly string sqlConnectString = string.Empty;

        /// <summary>
        /// 会社の方針関連のデータベースを操作するためのクラスがインスタンス化されました
        /// </summary>
        public TableCompanyPolicyToolMaterial()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(Initialization);
        }

        public bool FillList(DevComponents.AdvTree.AdvTree advTree1)
        {
            var returningValue = true;

            var updateTable = new Table();
            // Cleared first, so an empty table leaves an empty tree and still returns true.
            advTree1.Nodes.Clear();
            // An empty where clause asks for the count of the whole table.
            if (updateTable.GetSqlCount(DatabaseTable.PolicyToolMaterial, string.Empty) == 0)
            {
                return true;
            }

            const string sqlCommand =
                DatabaseCommon.SelectSql + DatabaseColumn.ToolListItemNumber + DatabaseCommon.Comma + DatabaseColumn.ToolListItemName + DatabaseCommon.WhereSql + DatabaseColumn.ToolListIsActive + DatabaseCommon.Equal + DatabaseCommon.SingleQuotes +
                DatabaseCommon.Yes + DatabaseCommon.SingleQuotes + DatabaseCommon.ColumnSortAsc + DatabaseColumn.ToolListItemNumber;
            try
            {
                using (var sqlConnection = new SqlConnection(sqlConnectString))
                {
                    using (var sqlCommand1 = new SqlCommand(sqlCommand, sqlConnection))
                    {
                        sqlConnection.Open();

                        using SqlDataReader reader = sqlCommand1.ExecuteReader();
                        while (reader.Read())
                        {
                            // Convert.ToInt16 throws on DBNull or on values outside the Int16
                            // range. The catch then ends the fill with the nodes added so far.
                            var sortIndex = System.Convert.ToInt16(reader[DatabaseColumn.ToolListItemNumber]);
                            var itemName = System.Convert.ToString(reader[DatabaseColumn.ToolListItemName])!;
                            var advNode = new DevComponents.AdvTree.Node
                            {
                                Text = itemName
                            };
                            // The node text is the item name and the extra cell shows the item
                            // number in invariant culture. For example, item 7 named "Drill" gives
                            // a node "Drill" with cell "7".
                            var returnValue1 = advNode.Cells.Add(new DevComponents.AdvTree.Cell(sortIndex.ToString(System.Globalization.CultureInfo.InvariantCulture)));

                            var returnValue2 = advTree1.Nodes.Add(advNode);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // After reporting, the method returns false; any nodes added before the failure
                // stay in the tree.
                ErrorCatch.ShowErrorMessage(ErrorCatch.GetErrorLineNumber(ex), ErrorCatch.CaptionFillTree, ex.Message);
                returningValue = false;
            }

            return returningValue;
        }

        public void SaveData(string toolName, int toolNumber)
        {
            var updateTable = new Table();

            var localToolName = StringFunctions.ConvertToDoubleQuotes(toolName);

            // Here the columns are named, and toolNumber fills both the parameter id and item
            // number. Only the tool name is quoted and converted, and the row is marked active
            // with DatabaseCommon.Yes.
            var sqlCommand =
                DatabaseCommon.InsertSql + DatabaseTable.PolicyToolMaterial + DatabaseCommon.Parentheses + DatabaseColumn.ToolListParametersId + DatabaseCommon.Comma + DatabaseColumn.ToolListItemNumber + DatabaseCommon.Comma + DatabaseColumn.ToolListItemName +
                DatabaseCommon.Comma + DatabaseColumn.ToolListIsActive + DatabaseCommon.WordValues + DatabaseCommon.ParenthesesLeft + toolNumber + DatabaseCommon.Comma + toolNumber + DatabaseCommon.Comma +
                DatabaseCommon.SingleQuotes + localToolName + DatabaseCommon.SingleQuotes + DatabaseCommon.Comma + DatabaseCommon.SingleQuotes + DatabaseCommon.Yes + DatabaseCommon.SingleQuotes + DatabaseCommon.ParenthesesRight;

            // The StoreData result is not passed back, so callers get no indication of whether the
            // insert succeeded.
            var getReturn = updateTable.StoreData(DatabaseTable.PolicyToolMaterial, string.Empty, sqlCommand);
        }
    }
}
