/*
 * Loads and saves rows of the Part Detail Feature table. Each row is keyed by part number,
 * alternate key, version and state, and carries an operation, a detail number and a feature name.
 * The FillArray overloads replace the contents of MyPartDetailFeature with the rows matching a
 * key. StoreData writes a single row taken from the instance properties through a stored
 * procedure. Each call opens and disposes its own connection, and every failure is reported
 * through ErrorCatch and turned into a false return instead of an exception.
 */
using JalviNor.Properties;
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace JalviNor.Tables.Part
{
    public class TablePartDetailFeatureNew
    {
        /// <summary>
        /// This is the result list of the FillArray calls. Each call clears it first, so it holds
        /// only the rows of the latest query.
        /// </summary>
        public List<PartDetailFeature> MyPartDetailFeature { get; set; } = new List<PartDetailFeature>();
        /// <summary>
        /// A value-type row holding the three non-key columns that are read back; the part key is
        /// not stored in it.
        /// </summary>
        public struct PartDetailFeature
        {
            public PartDetailFeature(int setOperation, int setDetailNumber, string setFeatureName)
            {
                Operation = setOperation;
                DetailNumber = setDetailNumber;
                FeatureName = setFeatureName;
            }
            public int Operation { get; set; }
            public int DetailNumber { get; set; }
            public string FeatureName { get; set; }
        }

        private readonly string sqlConnectString;
        private readonly DatabaseInit databaseInit = new DatabaseInit();

        /// <summary>
        /// These are the defaults StoreData sends when the caller sets nothing else: alternate key
        /// "00", state 1 and route "1". Version, Operation and DetailNumber start at 0.
        /// </summary>
        public TablePartDetailFeatureNew()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(Resources.DatabaseName);
            AlternateKey = @"00";
            State = 1;
            Route = @"1";
        }

        public string PartNumber { get; set; }
        public string AlternateKey { get; set; }
        public int Version { get; set; }
        public int State { get; set; }
        public string Route { get; set; }
        public int Operation { get; set; }
        public int DetailNumber      { get; set; }
        public string FeatureName { get; set; }

        public bool FillArray(string setPartNumber, string setAlternateKey, int setVersion, int setState)
        {
            MyPartDetailFeature.Clear();

            //Build SQL statement
            const string sqlExpression = @"SELECT * FROM [dbo].[Part Detail Feature] WHERE Number= @Number And AlternateKey = @AlternateKey And Version = @Version And [State] = @State";

            try
            {
                using var connection = new SqlConnection(sqlConnectString);
                using var command = new SqlCommand(sqlExpression, connection);
                // A null part number or alternate key is sent as DBNull. Under the default
                // ANSI_NULLS setting "= NULL" matches no row, so such a call returns true with an
                // empty list.
                command.Parameters.Add(@"@Number", SqlDbType.NVarChar).Value = (object)setPartNumber ?? DBNull.Value;
                command.Parameters.Add(@"@AlternateKey", SqlDbType.NVarChar).Value = (object)setAlternateKey ?? DBNull.Value;
                command.Parameters.Add(@"@Version", SqlDbType.Int).Value = setVersion;
                command.Parameters.Add(@"@State", SqlDbType.SmallInt).Value = setState;
                connection.Open();
                using SqlDataReader reader = command.ExecuteReader();

                while (reader.Read())
                {
                    string myFeatureName = Convert.ToString(reader[@"Name"]);
                    // Convert.ToInt16 throws on a NULL column or on a value beyond 32767. The loop
                    // then ends in the catch with false, and the rows read so far stay in the
                    // list.
                    int myOperation = Convert.ToInt16(reader[@"Operation"]);
                    int myDetailNumber = Convert.ToInt16(reader[@"DetailNumber"]);
                    MyPartDetailFeature.Add(new PartDetailFeature(myOperation, myDetailNumber, myFeatureName));
                }
            }
            catch (Exception error)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, error.Message);
                return false;
            }
            return true;
        }

        public bool FillArray(string setPartNumber, string setAlternateKey, int setVersion, int setState, int setOperation, int setDetailNumber)
        {
            MyPartDetailFeature.Clear();
            //Build SQL statement
            string sqlExpression = @"SELECT * FROM [dbo].[Part Detail Feature]  WHERE Number= @Number AND AlternateKey = @AlternateKey AND Version = @Version AND [State] = @State AND Operation = @Operation AND DetailNumber = @DetailNumber";

            // An operation of 0 acts as a wildcard: the query drops both the Operation and the
            // DetailNumber filters and returns every detail feature of the part version. The two
            // extra parameters are still added below and are simply not referenced.
            if (setOperation == 0)
            {
                sqlExpression = @"SELECT * FROM [dbo].[Part Detail Feature]  WHERE Number= @Number AND AlternateKey = @AlternateKey AND Version = @Version AND [State] = @State";
            }

            try
            {
                using var connection = new SqlConnection(sqlConnectString);
                using var command = new SqlCommand(sqlExpression, connection);
                command.Parameters.Add(@"@Number", SqlDbType.NVarChar).Value = (object)setPartNumber ?? DBNull.Value;
                command.Parameters.Add(@"@AlternateKey", SqlDbType.NVarChar).Value = (object)setAlternateKey ?? DBNull.Value;
                command.Parameters.Add(@"@Version", SqlDbType.Int).Value = setVersion;
                command.Parameters.Add(@"@State", SqlDbType.SmallInt).Value = setState;
                command.Parameters.Add(@"@Operation", SqlDbType.Int).Value = setOperation;
                command.Parameters.Add(@"@DetailNumber", SqlDbType.SmallInt).Value = setDetailNumber;
                connection.Open();
                using SqlDataReader reader = command.ExecuteReader();

                while (reader.Read())
                {
                    int myOperation = Convert.ToInt16(reader[@"Operation"]);
                    int myDetailNumber = Convert.ToInt16(reader[@"DetailNumber"]);
                    string myFeatureName = Convert.ToString(reader[@"Name"]);
                    MyPartDetailFeature.Add(new PartDetailFeature(myOperation, myDetailNumber, myFeatureName));
                }
            }
            catch (Exception error)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, error.Message);
                return false;
            }
            return true;
        }

        public bool StoreData()
        {
            // A null or empty FeatureName makes StoreData return true without touching the
            // database, so a skipped row and a written one look the same to the caller.
            if (string.IsNullOrEmpty(FeatureName))
                return true;

            try
            {
                using var connection = new SqlConnection(sqlConnectString);
                using var command = new SqlCommand(@"PartDetailFeature_Store", connection);

                command.CommandType = CommandType.StoredProcedure;

                // The values come from the instance properties, not from MyPartDetailFeature, so
                // they must be set before the call. Route is sent here, although FillArray never
                // reads it back.
                command.Parameters.Add(@"@Number", SqlDbType.NVarChar).Value = PartNumber;
                command.Parameters.Add(@"@AlternateKey", SqlDbType.NVarChar).Value = AlternateKey;
                command.Parameters.Add(@"@Version", SqlDbType.Int).Value = Version;
                command.Parameters.Add(@"@State", SqlDbType.SmallInt).Value = State;
                command.Parameters.Add(@"@Route", SqlDbType.NVarChar).Value = Route;
                command.Parameters.Add(@"@Operation", SqlDbType.Int).Value = Operation;
                command.Parameters.Add(@"@DetailNumber", SqlDbType.SmallInt).Value = DetailNumber;
                command.Parameters.Add(@"@Name", SqlDbType.NVarChar).Value = FeatureName;
                
                connection.Open();
                // The affected-row count is discarded; success means only that no exception was
                // thrown.
                _ = command.ExecuteNonQuery();
            }
            catch (Exception error)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, error.Message);
                return false;
            }

            return true;
        }
    }
}
