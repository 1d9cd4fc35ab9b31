using DevComponents.AdvTree;
using Microsoft.Data.SqlClient;
using System;

namespace JalviNor
{
    public class TableExportTokens
    {
        // Global instance - these keep their values throughtout the class
        private readonly DatabaseInit databaseInit = new DatabaseInit();
        private readonly string sqlConnectString = string.Empty;

        // Constructor
        public TableExportTokens()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(MTGlobals.ModelSelectionID);

            TokenClass = string.Empty;
            TokenName = string.Empty;
            DisplayOrder = 0;
            VariableType = 0;
            OutputType = 0;
            VariableSize = 0;
            TokenCategory = 0;
            Note = string.Empty;
        }

        // Getters and Setters
        public string TokenClass { get; set; }

        public string TokenName { get; set; }

        public int DisplayOrder { get; set; }

        public int VariableType { get; set; }

        public int OutputType { get; set; }

        public int VariableSize { get; set; }

        public int TokenCategory { get; set; }

        public string Note { get; set; }

        public bool ClearTable()
        {
            return true;
        }

        // This function is called to fill the advanced tree object
        //
        // Every token class gets a node at the top level, and every token with a non-zero
        // display order is added below the node of its class.
        public bool FillTree(AdvTree advTree)
        {
            var dataTokenClass = string.Empty;

            // Clear the tree every time
            advTree.Nodes.Clear();
            var newClassNode = new Node();

            // Any failure shows a message and returns false; nodes added before the failure stay
            // in the tree.
            try
            {
                using (var connection = new SqlConnection(sqlConnectString))
                {
                    using (var selectCommand = new SqlCommand("Select * From FileExportTokens Order By VariableClass, DisplayOrder", connection))
                    {
                        connection.Open();

                        using (var reader = selectCommand.ExecuteReader())
                        {
                            // Iterate through the rows of the result set get the fields
                            while (reader.Read())
                            {
                                var tableClass = reader["VariableClass"].ToString();
                                var variableName = reader["VariableName"].ToString();
                                // Convert.ToInt16 throws for a DBNull or a value outside Int16,
                                // which ends the whole fill through the catch below and leaves a
                                // partly built tree.
                                var displayNum = Convert.ToInt16(reader["DisplayOrder"]);
                                var columnType = reader["VariableType"].ToString();
                                var columnFormat = reader["OutputType"].ToString();
                                var columnId = reader["VariableSize"].ToString();
                                var columnName = reader["TokenCategory"].ToString();
                                var columnDocs = reader["Note"].ToString();

                                // Rows with a display order of zero or less are skipped, so a
                                // class whose tokens all have a zero order gets no node at all.
                                if (displayNum > 0) // All defined tokens to be output have a non-zero display order
                                {
                                    var addNewClassNode = false;

                                    // Create a class node (from the TokenClass) only if that node does not already exist
                                    if (string.Compare(dataTokenClass, tableClass, StringComparison.OrdinalIgnoreCase) == 0)
                                    {
                                        // FindTokenMatch starts from a FindNodeByText result and
                                        // reads its Text before any null check, so a search that
                                        // finds nothing throws and ends the fill.
                                        if (!FindTokenMatch(advTree, tableClass, out _))
                                        {
                                            addNewClassNode = true;
                                        }
                                    }
                                    else
                                    {
                                        addNewClassNode = true;
                                    }

                                    if (addNewClassNode)
                                    {
                                        // Add new tree view item
                                        newClassNode = new Node
                                        {
                                            Text = tableClass
                                        };

                                        // The class node carries a single "Values" cell, while
                                        // token nodes carry six cells, the last one repeating the
                                        // class name.
                                        var columnValues = newClassNode.Cells.Add(new Cell("Values"));
                                        var newItem = advTree.Nodes.Add(newClassNode);
                                        dataTokenClass = tableClass;
                                    }

                                    var newSubNode = new Node
                                    {
                                        Text = variableName
                                    };

                                    var subColumnType = newSubNode.Cells.Add(new Cell(columnType));
                                    var subColumnFormat = newSubNode.Cells.Add(new Cell(columnFormat));
                                    var subColumnId = newSubNode.Cells.Add(new Cell(columnId));
                                    var subColumnName = newSubNode.Cells.Add(new Cell(columnName));
                                    var subColumnDocs = newSubNode.Cells.Add(new Cell(columnDocs));
                                    var fileToken = newSubNode.Cells.Add(new Cell(tableClass));

                                    // Each token goes under the most recently created class node,
                                    // which depends on the query's ordering by class.
                                    var newItem2 = newClassNode.Nodes.Add(newSubNode);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("Fill Tree (Export)", "TableExportTokens", ex.Message);
                return false;
            }

            return true;
        }

        // Get an integer from the record of a token
        public int GetTokenClass(string tokenClass, string tokenName)
        {
            // Quotes are doubled so the names stay inside the SQL literals, since this query is
            // built as text rather than with parameters.
            var sqlCommand = $"Select * From FileExportTokens Where VariableClass = '{EscapeSqlText(tokenClass)}' AND VariableName = '{EscapeSqlText(tokenName)}'";

            var table = new Table();
            // The integer is whatever GetSqlInteger takes from this select of all columns; -1
            // means that call reported failure.
            if (table.GetSqlInteger(sqlCommand, out int integerResult))
            {
                return integerResult;
            }

            return -1; // in case nothing is found
        }

        // Gets the record of a token
        public bool SetLocalVariables(string setTokenClass, string setTokenName)
        {
            // When several rows match, the loop below keeps the values of the last one; when none
            // match, the properties keep their earlier values and the method still returns true.
            var sqlCommand = "Select * From FileExportTokens Where VariableClass = @tokenClass AND VariableName = @tokenName";

            try
            {
                using (var connection = new SqlConnection(sqlConnectString))
                {
                    using (var selectCommand = new SqlCommand(sqlCommand, connection))
                    {
                        // A null argument is sent as an empty string, so it matches only rows with
                        // an empty class or name, never NULL columns.
                        selectCommand.Parameters.AddWithValue("@tokenClass", (object)setTokenClass ?? string.Empty);
                        selectCommand.Parameters.AddWithValue("@tokenName", (object)setTokenName ?? string.Empty);

                        connection.Open();

                        // Fill the local variable with the records found in the table that match the token
                        using (var reader = selectCommand.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                TokenClass = reader["VariableClass"].ToString();
                                TokenName = reader["VariableName"].ToString();
                                // The Int16 conversions throw on DBNull or out-of-range values,
                                // and the catch then returns false with only the earlier
                                // properties set.
                                DisplayOrder = Convert.ToInt16(reader["DisplayOrder"]);
                                VariableType = Convert.ToInt16(reader["VariableType"]);
                                OutputType = Convert.ToInt16(reader["OutputType"]);
                                TokenCategory = Convert.ToInt16(reader["TokenCategory"]);
                                VariableSize = Convert.ToInt16(reader["VariableSize"]);
                                Note = reader["Note"].ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("SetLocalVariable", "TableExportTokens", ex.Message);
                return false;
            }

            return true;
        }

        // Given a dataTokenClass, figure out if this class node exists in the tree already
        private bool FindTokenMatch(AdvTree advTree, string dataTokenClass, out Node nodeFound)
        {
            // While we have nodes that match, keep looking till find the match at the Level=0
            nodeFound = advTree.FindNodeByText(dataTokenClass, true);
            // The loop continues the search past matches that are not top-level class nodes, such
            // as a token with the same text as a class.
            do
            {
                if (string.Compare(dataTokenClass, nodeFound.Text, StringComparison.OrdinalIgnoreCase) == 0 &&
                    nodeFound.Level == 0)
                {
                    return true;
                }

                // Passing the previous match continues the search after it instead of restarting
                // from the top.
                nodeFound = advTree.FindNodeByText(dataTokenClass, nodeFound, true);
            } while (nodeFound != null);

            return false;
        }

        // Double the quotes of a text that goes into a SQL literal
        private static string EscapeSqlText(string value)
        {
            // A null value stays null, which ends up as an empty literal in the query.
            return value?.Replace("'", "''");
        }
    }
}
