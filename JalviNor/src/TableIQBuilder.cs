/*
 * Fills a DevComponents tree with the rows of the IQ layout list, optionally filtered by a search
 * term on RowTitle. It first counts the matching rows through the Table helper and returns early
 * when there are none. Otherwise it reads ItemName and Description on a new connection built from
 * the connection string set in the constructor.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Layout;
using System;
using System.Windows.Forms;

using Microsoft.Data.SqlClient;

namespace JalviNor
{
    public class TableIQBuilder
    {
        DatabaseInit databaseInit = new DatabaseInit();
        string sqlConnectString = string.Empty;

        public TableIQBuilder()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(FenriRa.DatabaseType.FieldEngineerFE);
        }

        /// <summary>
        /// Each node shows ItemName, with Description in a second cell, and the nodes are ordered
        /// by RowTitle even though RowTitle is not displayed. Returns true on every path, including
        /// after an error has been shown.
        /// </summary>
        public bool FillTreeSingle(AdvTree tree, int dataType, int viewType, string search)
        {
            tree.Nodes.Clear();

            Table table = new Table();

            string searchCon = string.Empty;
            string searchOrder = string.Empty;
            if (!string.IsNullOrEmpty(search))
            {
                string searchText = StringFunctions.ConvertToDoubleQuotes(search);
                // Two forms of one filter: searchCon starts with WHERE for the count query, and
                // searchOrder starts with AND to follow the WHERE 1 = 1 in the select. For the
                // search abc, both match rows whose RowTitle contains abc.
                searchCon = string.Format("WHERE (RowTitle LIKE CONCAT('%', {0}, '%')) ", searchText);
                searchOrder = string.Format("AND (RowTitle LIKE CONCAT('%', {0}, '%')) ", searchText);
            }

            int rowCount = table.GetSqlCount(FenriRa.TableName.TableIQLayoutList, searchCon);
            // With zero matches the tree stays cleared and no select runs.
            if (rowCount == 0) return true;

            string sqlstring = string.Format("SELECT ItemName, Description FROM " + FenriRa.TableName.TableIQLayoutList + " WHERE 1 = 1 {0}ORDER BY RowTitle ASC", searchOrder);

            try
            {
                using (SqlConnection con = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand command = new SqlCommand(sqlstring, con))
                    {
                        con.Open();
                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                string head = reader["ItemName"].ToString();
                                string name = reader["Description"].ToString();
                                Node node = new Node()
                                {
                                    Text = head
                                };
                                node.Cells.Add(new Cell(name));
                                int addNode = tree.Nodes.Add(node);
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                ErrorCatch.ShowErrorMessage(nameof(TableIQBuilder), FenriRa.FunctionName.TableIQBuilderFillTreeSingle, Ex.Message);
            }
            return true;
        }
    }
}
