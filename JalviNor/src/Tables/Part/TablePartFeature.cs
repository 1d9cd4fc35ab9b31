/*
 * Reads, saves, counts and deletes rows of the Part Feature table. Rows are keyed by part number,
 * alternate key, version and state, and carry a feature name, a type and a group order. FillArray
 * replaces MyPartFeature with the rows of one part version, and StoreData sends the instance
 * properties to a stored procedure. GetSqlCount tells how many rows share a key and a feature
 * name, and Delete removes every feature of one part version. Each method opens its own
 * connection, and errors go to ErrorCatch with a false or zero result rather than an exception.
 */
using JalviNor.Properties;
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace JalviNor.Tables.Part
{
    public class TablePartFeature
    {
        /// <summary>
        /// Cleared at the start of each FillArray call, so it holds only the rows of the latest
        /// load.
        /// </summary>
        public List<PartFeature> MyPartFeature { get; set; } = new List<PartFeature>();
        /// <summary>
        /// GroupId holds the value of the GroupOrder column. The names differ, but FillArray and
        /// StoreData map the two to each other.
        /// </summary>
        public struct PartFeature
        {
            public PartFeature(string setFeatureName, int setFeatureType, int setGroupId)
            {
                FeatureName = setFeatureName;
                FeatureType = setFeatureType;
                GroupId = setGroupId;
            }
            public string FeatureName { get; set; }
            public int FeatureType { get; set; }
            public int GroupId { get; set; }
        }

        private readonly string sqlConnectString;
        private readonly DatabaseInit databaseInit = new DatabaseInit();

        /// <summary>
        /// These are the defaults for StoreData: alternate key "00" and state 1. Version,
        /// FeatureType and GroupId start at 0, and PartNumber starts at null.
        /// </summary>
        public TablePartFeature()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(Resources.DatabaseName);
            AlternateKey = @"00";
            State = 1;
        }

        public string PartNumber { get; set; }
        public string AlternateKey { get; set; }
        public int Version { get; set; }
        public int State { get; set; }
        public string FeatureName { get; set; }
        public int FeatureType { get; set; }
        public int GroupId { get; set; }

        public bool FillArray(string setPartNumber, string setAlternateKey, int setVersion, int setState)
        {
            MyPartFeature.Clear();

            //Build SQL statement
            const string sqlExpression = @"SELECT * FROM [dbo].[Part Feature] WHERE Number= @Number And AlternateKey = @AlternateKey And Version = @Version And [State] = @State";

            try
            {
                using var connection = new SqlConnection(sqlConnectString);
                using var command = new SqlCommand(sqlExpression, connection);
                // A null part number or alternate key becomes DBNull, which matches no row under
                // the default ANSI_NULLS setting, so the call returns true with an empty list.
                command.Parameters.Add(@"@Number", SqlDbType.NVarChar).Value = (object)setPartNumber ?? DBNull.Value;
                command.Parameters.Add(@"@AlternateKey", SqlDbType.NVarChar).Value = (object)setAlternateKey ?? DBNull.Value;
                command.Parameters.Add(@"@Version", SqlDbType.Int).Value = setVersion;
                command.Parameters.Add(@"@State", SqlDbType.SmallInt).Value = setState;
                connection.Open();
                using SqlDataReader reader = command.ExecuteReader();

                while (reader.Read())
                {
                    string myFeatureName = Convert.ToString(reader[@"Name"]);
                    // Both Type and GroupOrder go through Int16, so a NULL column or a value
                    // beyond the SmallInt range throws. The catch then returns false, and the list
                    // keeps the rows read before the error.
                    int myFeatureType = Convert.ToInt16(reader[@"Type"]);
                    int myGroupId = Convert.ToInt16(reader[@"GroupOrder"]);
                    MyPartFeature.Add(new PartFeature(myFeatureName, myFeatureType, myGroupId));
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
            // A null or empty FeatureName is treated as nothing to store and reported as success
            // without opening a connection.
            if (string.IsNullOrEmpty(FeatureName))
                return true;

            try
            {
                using var connection = new SqlConnection(sqlConnectString);
                using var command = new SqlCommand(@"PartFeature_Store", connection);

                command.CommandType = CommandType.StoredProcedure;
                // All values come from the instance properties set by the caller, not from
                // MyPartFeature.
                command.Parameters.Add(@"@Number", SqlDbType.NVarChar).Value = PartNumber;
                command.Parameters.Add(@"@AlternateKey", SqlDbType.NVarChar).Value = AlternateKey;
                command.Parameters.Add(@"@Version", SqlDbType.Int).Value = Version;
                command.Parameters.Add(@"@State", SqlDbType.SmallInt).Value = State;
                command.Parameters.Add(@"@Name", SqlDbType.NVarChar).Value = FeatureName;
                command.Parameters.Add(@"@Type", SqlDbType.SmallInt).Value = FeatureType;
                command.Parameters.Add(@"@GroupOrder", SqlDbType.SmallInt).Value = GroupId;
                
                connection.Open();
                _ = command.ExecuteNonQuery();
            }
            catch (Exception error)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, error.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns how many rows match the full key plus the feature name. A failed query also
        /// yields 0 after the error is shown, so "no row" and "failure" look alike to the caller.
        /// </summary>
        public int GetSqlCount(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setFeatureName)
        {
            //Build SQL statement
            const string sqlExpression = @"SELECT COUNT(*) FROM [dbo].[Part Feature]  WHERE Number= @Number AND AlternateKey = @AlternateKey AND Version = @Version AND [State] = @State AND Name = @Name";

            try
            {
                using var connection = new SqlConnection(sqlConnectString);
                using var command = new SqlCommand(sqlExpression, connection);
                command.Parameters.Add(@"@Number", SqlDbType.NVarChar).Value = (object)setPartNumber ?? DBNull.Value;
                command.Parameters.Add(@"@AlternateKey", SqlDbType.NVarChar).Value = (object)setAlternateKey ?? DBNull.Value;
                command.Parameters.Add(@"@Version", SqlDbType.Int).Value = setVersion;
                command.Parameters.Add(@"@State", SqlDbType.SmallInt).Value = setState;
                command.Parameters.Add(@"@Name", SqlDbType.NVarChar).Value = (object)setFeatureName ?? DBNull.Value;
                connection.Open();
                // ExecuteScalar gives the COUNT(*) value as an int, and Convert.ToInt16 narrows
                // it. A count above 32767 therefore throws OverflowException and ends in the catch
                // returning 0.
                return Convert.ToInt16(command.ExecuteScalar());
            }
            catch (Exception error)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, error.Message);
                return 0;
            }
        }

        /// <summary>
        /// Removes every row of the given part version at once, whatever its feature name. It
        /// returns true whether zero or many rows went, and false only after an exception.
        /// </summary>
        public bool Delete(string setPartNumber, string setAlternateKey, int setVersion, int setState)
        {
            const string sqlExpression = @"DELETE FROM [dbo].[Part Feature] where Number = @Number and AlternateKey = @AlternateKey and Version = @Version and State = @State";

            try
            {
                using var connection = new SqlConnection(sqlConnectString);
                using var command = new SqlCommand(sqlExpression, connection);
                // Null key parts become DBNull, which matches nothing under the default ANSI_NULLS
                // setting, so no row is deleted.
                command.Parameters.Add(@"@Number", SqlDbType.NVarChar).Value = (object)setPartNumber ?? DBNull.Value;
                command.Parameters.Add(@"@AlternateKey", SqlDbType.NVarChar).Value = (object)setAlternateKey ?? DBNull.Value;
                command.Parameters.Add(@"@Version", SqlDbType.Int).Value = setVersion;
                command.Parameters.Add(@"@State", SqlDbType.SmallInt).Value = setState;
                connection.Open();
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
