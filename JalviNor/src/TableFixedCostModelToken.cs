/*
 * Loads the FixedCostModelTokens table into an in-memory list and looks tokens up by name, copying
 * the matched record into private fields that the Get methods return. Lookups search only this
 * list, so FillArray is normally called before GetLocalVariables; with an empty list every lookup
 * returns false. The connection string is built once, in the constructor, from
 * MTGlobals.ModelSelectionID. The getters reflect whichever lookup last succeeded, and GetIsFound
 * reports whether the most recent one did.
 */
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;

namespace JalviNor
{
    public class TableFixedCostModelToken
    {
        // Global instance - these keep their values throughout the class
        private readonly string sqlConnectString;
        private bool isFound;
        /// <summary>
        /// Stays -1 until the first successful lookup copies a category in.
        /// </summary>
        private int thisCategory = -1;
        private string thisSubCategory = string.Empty;
        private string thisTokenFull = string.Empty;
        private int thisNumberParameters;
        private string thisNote = string.Empty;

        // An instance of DatabaseInit() to retrieve the database connection string
        private readonly DatabaseInit databaseInit = new DatabaseInit();

        // A list of the fixed cost model tokens
        private readonly List<FixedCostModelTokenList> listFixedCostModelToken = new List<FixedCostModelTokenList>();

        // Constructor
        public TableFixedCostModelToken()
        {
            // Build the database connection string
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(MTGlobals.ModelSelectionID);
        }

        // A fixed cost model token
        public struct FixedCostModelTokenList
        {
            // Constructor
            public FixedCostModelTokenList(string setTokenName, int setCategory, string setSubCategory, string setTokenFull,
                                           int setNumberParameters, string setNote) : this()
            {
                TokenName = setTokenName;
                Category = setCategory;
                SubCategory = setSubCategory;
                TokenFull = setTokenFull;
                NumberParameters = setNumberParameters;
                Note = setNote;
            }

            // Getters and Setters
            public string TokenName { get; set; }

            public int Category { get; set; }

            public string SubCategory { get; set; }

            public string TokenFull { get; set; }

            public int NumberParameters { get; set; }

            public string Note { get; set; }
        }

        // A list to search quickly for a match to the variables in the model
        public List<FixedCostModelTokenList> MyFixedCostModelTokenList => listFixedCostModelToken;

        // Find a token by name and keep its values
        public bool GetLocalVariables(string setTokenName)
        {
            // See if the name matches one stored in the token list
            foreach (var cstModelToken in listFixedCostModelToken)
            {
                // The match ignores case with ordinal rules, and the first match in list order
                // wins. Because the list is loaded sorted by TokenName, the first of any duplicate
                // names is the one taken.
                if (string.Compare(setTokenName, cstModelToken.TokenName, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    isFound = true;
                    thisCategory = cstModelToken.Category;
                    thisSubCategory = cstModelToken.SubCategory;
                    thisTokenFull = cstModelToken.TokenFull;
                    thisNumberParameters = cstModelToken.NumberParameters;
                    thisNote = cstModelToken.Note;
                    return true;
                }
            }

            // A miss clears only isFound; the other fields keep the values of the previous match,
            // so callers should check the return value or GetIsFound before using the getters.
            isFound = false;
            return false; // no token match found
        }

        // Getters
        public bool GetIsFound() => isFound;

        /// <summary>
        /// Each getter returns the value copied by the last successful GetLocalVariables call.
        /// </summary>
        public int GetCategory() => thisCategory;

        public string GetSubCategory() => thisSubCategory;

        public string GetTokenFull() => thisTokenFull;

        public int GetNumberParameters() => thisNumberParameters;

        public string GetNote() => thisNote;

        // Fill the tokens array with the Fixed Cost Model tokens in order of display
        public bool FillArray()
        {
            // Don't bother
            if (listFixedCostModelToken.Count > 0)
            {
                // The list loads once per instance; later calls return true without querying, so
                // table changes made after the first load are not picked up.
                return true;
            }

            var sqlCommand = "SELECT * FROM FixedCostModelTokens ORDER BY TokenName";

            try
            {
                using (var connection = new SqlConnection(sqlConnectString))
                {
                    using (var selectCommand = new SqlCommand(sqlCommand, connection))
                    {
                        connection.Open();

                        using (var reader = selectCommand.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var setTokenName = Convert.ToString(reader["TokenName"]);
                                // Convert.ToInt16 throws on a null column or on a value outside
                                // -32768 to 32767, which ends the load through the catch below.
                                var setCategory = Convert.ToInt16(reader["Category"]);
                                var setSubCategory = Convert.ToString(reader["SubCategory"]);
                                var setTokenFull = Convert.ToString(reader["TokenFull"]);
                                var setNumberParameters = Convert.ToInt16(reader["NumParameters"]);
                                var setNote = Convert.ToString(reader["Note"]);

                                // The short values read above widen to the struct's int
                                // properties.
                                listFixedCostModelToken.Add(new FixedCostModelTokenList(setTokenName, setCategory,
                                    setSubCategory, setTokenFull, setNumberParameters, setNote));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("ClearTable", "TableFixedCostModelToken", ex.Message);
                // Rows read before the exception stay in the list, so a later FillArray call sees
                // a non-empty list and returns true without reading the rest.
                return false;
            }

            return true;
        }
    }
}
