using System;
using Microsoft.Data.SqlClient;

namespace JalviNor
{
    // Handling CostModelDetailLink table
    public class TableCostModelDetailLink 
    {
        private readonly string sqlConnectString;                   // SQL connection string
        private readonly DatabaseInit databaseInit = new DatabaseInit();              // Database initialization. Will load the connection string
        // ==================================================================================================
        public TableCostModelDetailLink()
        {
            // the connection variables
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(CommonFunctions.ActiveDatabaseCatalog); // the string that will connect onto the database
        }
        // ==================================================================================================
        public bool PopulateDetailLinkTable(string setItemName)
        {
            // Default is true
            bool isAllOk = true;
            // Convert quotes to double quote symbol
            string newItemName = StringFunctions.ConvertToDoubleQuotes(setItemName);
            // Query
            string strQuery = $"Select * from [CostModelDetail] where ItemName={newItemName}";
            // Define objects
            FunctionParse functionParse = new FunctionParse();
            Table myTable = new Table();
            try
            {
                using SqlConnection myConnection = new SqlConnection(sqlConnectString);
                using SqlCommand myCommand = new SqlCommand(strQuery, myConnection);
                myConnection.Open();
                using SqlDataReader reader = myCommand.ExecuteReader();
                // always call Read before accessing data
                while (reader.Read())
                {

                    // Block for the detail record
                    var variableNameValue = reader["VariableName"].ToString();
                    string newVariableName = StringFunctions.ConvertToDoubleQuotes(variableNameValue);
                    int lineNumberValue = Convert.ToInt16(reader["LineNumber"]);
                    string formulaValue = reader["Formula"].ToString();   // because value could be empty
                    // Party on the formula
                    // Count the parameters
                    int countParameters = 0;
                    if (formulaValue.IndexOf("EXTABL", StringComparison.Ordinal) >= 0 || formulaValue.IndexOf("DELTABLE", StringComparison.Ordinal) >= 0 || formulaValue.IndexOf("tbl", StringComparison.Ordinal)>=0)    // Formula has table reference in it
                    {
                        functionParse.ParseFormula(formulaValue, true);
                        countParameters += functionParse.GetCount("DELTABLE");    // the strange result is because FunctionParse uses token, which is underscore + name
                        countParameters += functionParse.GetCount("EXTABL");      // If no table reference, no need to spend the time parsing formula
                        countParameters += functionParse.GetCount("tbl");         
                    }
                    // now extract the field referenced
                    if (countParameters > 0)
                    {
                        for (int i = 1; i <= countParameters; i++)
                        {
                            // Get the parameter value
                            var parameterValue = functionParse.FindParameter("DELTABLE", "Parameter", i);  // tablename,field        
                            if (!string.IsNullOrEmpty(parameterValue))
                            {
                                // Build SQL statements
                                string newParameterValue = StringFunctions.ConvertToDoubleQuotes(parameterValue);
                                string insertString = $"Insert into CostModelDetailLink(ItemName,LineNumber,VariableName,TableFieldName) Values({newItemName},{lineNumberValue},{newVariableName},{newParameterValue})";
                                string updateString = $"Update CostModelDetailLink Set LineUsage=LineUsage+1 Where TableFieldName={newParameterValue}";
                                // insert or up update the table reference
                                myTable.StoreData(Table.CostModelDetailLinkTableName, updateString, insertString);  // If warning with insert/update parameter, forget it. This code will work.
                            }
                            parameterValue = functionParse.FindParameter("EXTABL", "Parameter", i);    // tablename,field
              
                            if (!string.IsNullOrEmpty(parameterValue))
                            {
                                string newParameterValue = StringFunctions.ConvertToDoubleQuotes(parameterValue);
                                string insertString = $"Insert into CostModelDetailLink(ItemName,LineNumber,VariableName,TableFieldName) Values({newItemName},{lineNumberValue},{newVariableName},{newParameterValue})";
                                string updateString = $"Update CostModelDetailLink Set LineUsage=LineUsage+1 Where TableFieldName={newParameterValue}";

                                var okStore1=myTable.StoreData(Table.CostModelDetailLinkTableName, updateString, insertString);  // If warning with insert/update parameter, forget it. This code will work.
                            }
                            parameterValue = functionParse.FindParameter("tbl", "Parameter", i);    // tablename,field
              
                            if (!string.IsNullOrEmpty(parameterValue))
                            {
                                string newParameterValue = StringFunctions.ConvertToDoubleQuotes(parameterValue);
                                string insertString = $"Insert into CostModelDetailLink(ItemName,LineNumber,VariableName,TableFieldName) Values({newItemName},{lineNumberValue},{newVariableName},{newParameterValue})";
                                string updateString = $"Update CostModelDetailLink Set LineUsage=LineUsage+1 Where TableFieldName={newParameterValue}";
                                var okStore2=myTable.StoreData(Table.CostModelDetailLinkTableName, updateString, insertString);  // If warning with insert/update parameter, forget it. This code will work.
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(CommonFunctions.CostModelProgramName, "Cost Model Detail Link Populate", ex.Message);
                isAllOk = false;
            }
            // Exit
            return isAllOk;
        }
        // ==================================================================================================
        public bool FixDetailLinkTable(bool setIsLibrary)
        {
            // Use this to repair the detail table of every record in the database - Custom use only
            // Read every pricing model detail record.  If not there, add it.  
            // If so, add clones and quantity.  No assurance that it will not double add.
            string tableOne = "CostModelDetail";
            string tableTwo = "CostModelDetailLink";
            if (setIsLibrary)
            {
                tableOne = "CostModelDetailLibraryRO";
                tableTwo = "CostModelDetailLinkLibraryRO";
            }
            // Build detail query
            string innerQuery = $"Select * from [{tableOne}]";
            FunctionParse functionParse = new FunctionParse();
            Table myTable = new Table();
            bool isAllOk = myTable.DeleteFromDatabase(tableTwo, "");   // Must remove everything
            try
            {
                using SqlConnection myConnection = new SqlConnection(sqlConnectString);
                using SqlCommand myCommand = new SqlCommand(innerQuery, myConnection);
                myConnection.Open();
                using SqlDataReader reader = myCommand.ExecuteReader();
                while (reader.Read())
                {
                    // Block for the detail record
                    string itemNameValue = Convert.ToString(reader["ItemName"]);
                    int lineNumberValue = Convert.ToInt16(reader["LineNumber"]);
                    string variableNameValue = reader["VariableName"].ToString();
                    string formulaValue = reader["Formula"].ToString();   // because value could be empty
                    // Party on the formula
                    // Count the parameters
                    int countParameters = 0;
                    // Query only records that have formulas
                    // because <$EXTABL> or </DELTABLE> or tbl are included in every sql search
                    if (formulaValue.IndexOf("EXTABL", StringComparison.Ordinal) >= 0 || formulaValue.IndexOf("DELTABLE", StringComparison.Ordinal) >= 0 || formulaValue.IndexOf("tbl", StringComparison.Ordinal)>=0)    // Formula has table reference in it
                    {
                        functionParse.ParseFormula(formulaValue, true);
                        countParameters += functionParse.GetCount("DELTABLE");    // the strange result is because FunctionParse uses token, which is underscore + name
                        countParameters += functionParse.GetCount("EXTABL");      // If no table reference, no need to parse formula
                        countParameters += functionParse.GetCount("tbl");         // If no table reference, no need to parse formula
                    }
                    // now extract the field referenced
                    if (countParameters > 0)
                    {
                        // convert quotes to double  single quote becomes double single
                        string newItemName = StringFunctions.ConvertToDoubleQuotes(itemNameValue);
                        string newVariableName = StringFunctions.ConvertToDoubleQuotes(variableNameValue);
                        for (int i = 1; i <= countParameters; i++)
                        {
                            // Get the parameter value
                            var parameterValue = functionParse.FindParameter("DELTABLE", "Parameter", i);  // tablename,field        
                            if (!string.IsNullOrEmpty(parameterValue))
                            {
                                // Build SQL statements
                                string newParameterValue = StringFunctions.ConvertToDoubleQuotes(parameterValue);
                                string newInsertString = $"Insert into [{tableTwo}] (ItemName,LineNumber,VariableName,TableFieldName) Values({newItemName},{lineNumberValue},{newVariableName},{newParameterValue})";
                                string newQueryString = $"Select VariableName,LineUsage from [{tableTwo}] Where TableFieldName={newParameterValue}";
                                // insert or up update the table reference
                                myTable.StoreData(tableTwo, newQueryString, newInsertString);  // If warning with insert/update parameter, forget it. This code will work.
                            }
                            parameterValue = functionParse.FindParameter("EXTABL", "Parameter", i);    // tablename,field
              
                            if (!string.IsNullOrEmpty(parameterValue))
                            {
                                string newParameterValue = StringFunctions.ConvertToDoubleQuotes(parameterValue);
                                string newInsertString = $"Insert into [{tableTwo}] (ItemName,LineNumber,VariableName,TableFieldName) Values({newItemName},{lineNumberValue},{newVariableName},{newParameterValue})";
                                string newQueryString = $"Select VariableName,LineUsage from [{tableTwo}] Where TableFieldName={newParameterValue}";
                                myTable.StoreData(tableTwo, newQueryString, newInsertString);  // If warning with insert/update parameter, forget it. This code will work.
                            }
                            parameterValue = functionParse.FindParameter("tbl", "Parameter", i);    // tablename,field
              
                            if (!string.IsNullOrEmpty(parameterValue))
                            {
                                string newParameterValue = StringFunctions.ConvertToDoubleQuotes(parameterValue);
                                string newInsertString = $"Insert into [{tableTwo}] (ItemName,LineNumber,VariableName,TableFieldName) Values({newItemName},{lineNumberValue},{newVariableName},{newParameterValue})";
                                string newQueryString = $"Select VariableName,LineUsage from [{tableTwo}] Where TableFieldName={newParameterValue}";
                                myTable.StoreData(tableTwo, newQueryString, newInsertString);  // If warning with insert/update parameter, forget it. This code will work.
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(CommonFunctions.CostModelProgramName, "Cost Model Detail Repair Read Detail", ex.Message);      
                return false;
            }
            // exit
            return true;
        }
    }
}
