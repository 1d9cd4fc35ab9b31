/*
 * Builds a list of tool material code and name pairs and looks up a name by its numeric code.
 * FillArray reads the standard TOOL_MATERIAL table and then appends COMPANY_TOOL_MATERIAL rows,
 * each stored as a two-element array of key then name. GetToolMaterialName refills the list on
 * every call and scans it in that order, so a standard entry is found before a company entry with
 * the same code.
 */
using System;
using Microsoft.Data.SqlClient;

namespace JalviNor
{
    public class TableSpeedFeedToolMaterial
    {
        #region Declarations

        private readonly string sqlConnectString;

        private readonly DatabaseInit databaseInit = new DatabaseInit();

        #endregion

        public TableSpeedFeedToolMaterial()
        {
            // Default Constructor

            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(Enumerators.Database.DatabaseSpeedFeed.ToString());
        }

        /// <summary>
        /// Returns the name of the first entry whose code equals value, or an empty string when
        /// none matches or nothing was read.
        /// </summary>
        public string GetToolMaterialName(int value)
        {
            var returnValue = string.Empty;
            var toolMaterialArray = FillArray();

            if (toolMaterialArray.Count == 0)
            {
                return returnValue;
            }

            // ReSharper disable once LoopCanBeConvertedToQuery
            foreach (var entry in toolMaterialArray)
            {
                // Each key must be numeric text within the Int16 range, or Convert.ToInt16 throws
                // here, since this loop has no catch.
                var toolMaterialValue = Convert.ToInt16(entry[0]);
                var toolMaterialName = entry[1];

                if (toolMaterialValue == value)
                {
                    return toolMaterialName;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// A failure reading TOOL_MATERIAL is reported but does not stop the company table from
        /// being read, so the result may hold only company rows.
        /// </summary>
        public System.Collections.Generic.List<string[]> FillArray()
        {
            var array = new System.Collections.Generic.List<string[]>();

            const string sqlStatement = "SELECT * FROM TOOL_MATERIAL";

            try
            {
                using (var sqlConn = new SqlConnection(sqlConnectString))
                using (var command = new SqlCommand(sqlStatement, sqlConn))
                {
                    sqlConn.Open();

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Tool_Material,Tool_Material_Name
                            var recordKey = reader["Tool_Material"].ToString();
                            var recordValue = reader["Tool_Material_Name"].ToString();
                            array.Add(new[] {
                                    recordKey,
                                    recordValue
                });

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(sqlStatement, Enumerators.ErrorEnvironment.DatabaseError.ToString(), ex.Message);
            }

            // Company rows are added after standard ones; order matters because lookups return the
            // first match.
            FillArrayCompanyPolicyToolMaterial(ref array);
            return array;
        }

        /// <summary>
        /// Appends COMPANY_TOOL_MATERIAL rows to the given list in the same key-then-name form; on
        /// error it reports the failure and leaves rows added so far in place.
        /// </summary>
        private void FillArrayCompanyPolicyToolMaterial(ref System.Collections.Generic.List<string[]> array)
        {
            const string sqlStatement = "SELECT * FROM COMPANY_TOOL_MATERIAL";

            try
            {
                using (var sqlConn = new SqlConnection(sqlConnectString))
                using (var command = new SqlCommand(sqlStatement, sqlConn))
                {
                    sqlConn.Open();
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Tool_Material,Tool_Material_Name
                            var recordKey = reader["Tool_Material"].ToString();
                            var recordValue = reader["Tool_Material_Name"].ToString();
                            array.Add(new[] {
                        recordKey,
                        recordValue
        });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(sqlStatement, Enumerators.ErrorEnvironment.DatabaseError.ToString(), ex.Message);
            }
        }
    }
}
