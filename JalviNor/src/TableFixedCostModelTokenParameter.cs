using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;

namespace JalviNor
{
    /// <summary>
    /// Caches the named parameters of the fixed cost model tokens (the functions a formula can
    /// call) once per instance: for each token, its parameter names by position.
    /// </summary>
    public class TableFixedCostModelTokenParameter
    {
        private readonly string sqlConnectString;
        private readonly DatabaseInit databaseInit = new DatabaseInit();
        private readonly List<FixedCostModelTokenParameterList> listParameter = new List<FixedCostModelTokenParameterList>();

        public TableFixedCostModelTokenParameter()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(MTGlobals.ModelSelectionID);
        }

        public struct FixedCostModelTokenParameterList
        {
            public FixedCostModelTokenParameterList(string setTokenName, int setParameterNumber, string setParameterName) : this()
            {
                TokenName = setTokenName;
                ParameterNumber = setParameterNumber;
                ParameterName = setParameterName;
            }

            public string TokenName { get; set; }
            public int ParameterNumber { get; set; }
            public string ParameterName { get; set; }
        }

        // Fill the parameter array once, in token and position order
        public bool FillArray()
        {
            if (listParameter.Count > 0)
            {
                return true;
            }

            var sqlCommand = "SELECT TokenName, ParameterNumber, ParameterName FROM FixedCostModelTokenParameters ORDER BY TokenName, ParameterNumber";

            try
            {
                using (var connection = new SqlConnection(sqlConnectString))
                using (var selectCommand = new SqlCommand(sqlCommand, connection))
                {
                    connection.Open();
                    using (var reader = selectCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            listParameter.Add(new FixedCostModelTokenParameterList(Convert.ToString(reader["TokenName"]),
                                Convert.ToInt16(reader["ParameterNumber"]), Convert.ToString(reader["ParameterName"])));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("FillArray", "TableFixedCostModelTokenParameter", ex.Message);
                return false;
            }

            return true;
        }

        // The name of a token's parameter at a position (1 = first), or empty when it has none
        public string FindParameter(string setTokenName, int setParameterNumber)
        {
            foreach (var parameter in listParameter)
            {
                if (parameter.ParameterNumber == setParameterNumber &&
                    string.Compare(parameter.TokenName, setTokenName, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return parameter.ParameterName;
                }
            }

            return string.Empty;
        }

        // True when the segment is one of the token's parameter names
        public bool IsToken(string setTokenName, string setSegment)
        {
            foreach (var parameter in listParameter)
            {
                if (string.Compare(parameter.TokenName, setTokenName, StringComparison.OrdinalIgnoreCase) == 0 &&
                    string.Compare(parameter.ParameterName, setSegment, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
