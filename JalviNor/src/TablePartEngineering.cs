/*
 * Loads the engineering numbers recorded for one part key from the PartEngineering table into a
 * list that the object keeps and reuses. The connection string is built once in the constructor.
 * FillEngineeringList clears and refills that list, and MyEngineeringList returns the same list
 * object. A reference a caller kept earlier therefore shows the result of every later fill.
 */
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;

namespace JalviNor
{
    public class TablePartEngineering
    {
        private readonly string sqlConnectString;

        private readonly DatabaseInit databaseInit = new();

        private readonly List<string> partEngineeringList = [];

        public TablePartEngineering()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(DatabaseNames.MTEST10Database);
        }

        // get/set defaults

        #region PROPERTIES --------------------------------------------------------<

        public List<string> MyEngineeringList
        {
            get { return partEngineeringList; }
        }

        #endregion

        #region METHODS -----------------------------------------------------------<

        public bool FillEngineeringList(string partNumber, string alternateKey, int partVersion, int partState)
        {
            // Clearing first means a failed call leaves only rows read before the error, never
            // rows from an earlier call.
            partEngineeringList.Clear();

            // Part number and alternate key go in as parameters, while version and state are
            // integers written straight into the text; rows come back sorted by EngNumber.
            string sqlCommand = $"SELECT EngNumber FROM PartEngineering WHERE PartNumber = @PartNumber AND AlternateKey = @AlternateKey AND Version = {partVersion} AND State = {partState} ORDER BY EngNumber";

            try
            {
                using SqlConnection connection = new(sqlConnectString);

                using SqlCommand command = new(sqlCommand, connection);

                // A null part number or key is sent as an empty string, so it matches only rows
                // stored with an empty value.
                command.Parameters.Add(new SqlParameter("@PartNumber", partNumber ?? string.Empty));

                command.Parameters.Add(new SqlParameter("@AlternateKey", alternateKey ?? string.Empty));

                connection.Open();

                using SqlDataReader dataReader = command.ExecuteReader();

                while (dataReader.Read())
                {
                    // A NULL EngNumber is added as an empty string rather than skipped.
                    string tmpEngNumber = dataReader["EngNumber"].ToString();

                    partEngineeringList.Add(tmpEngNumber);
                }
            }
            catch (Exception ex)
            {
                // Every exception from connecting, querying or reading ends here; false is the
                // only way a caller can tell a failure from a part with no engineering numbers.
                ErrorCatch.ShowErrorMessage("SyleLioDb.TablePartEngineering", "FillEngineeringList", ex.Message);

                return false;
            }

            return true;
        }

        #endregion
    }
}
