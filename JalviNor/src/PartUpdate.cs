/*
 * Reloads and recalculates a part's work-center data, then saves the part. Callers set PartNumber,
 * AlternateKey, Version, State and Route, or pass most of them to the five-argument UpdateAll,
 * which then checks the key and runs UpdateWorkCenter. That method does nothing when no
 * work-center row matches. Otherwise it runs the PartLoad stored procedure, calculates with
 * PartCalculate, clears UpdatePriceFlag on the matching rows and calls SavePart, stopping with
 * false at the first step that fails.
 */
using System;
using System.Data;
using Microsoft.Data.SqlClient;
using System.Windows.Forms;

using JalviNor.PartCalculate;
using JalviNor.Tables.Part;

namespace JalviNor
    {
    public class PartUpdate
        {
        readonly String sqlConnectString;
        readonly DatabaseInit databaseInit = new DatabaseInit();

        /// <summary>
        /// The defaults let UpdateAll run once PartNumber is set: state 1, the default alternate
        /// key and route, and Version 0 unless assigned. The connection string targets the
        /// work-center database.
        /// </summary>
        public PartUpdate()
            {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(Constants.kNWWorkCenterDB);
            AlternateKey = Constants.kDefaultAlternateKey;
            State = 1;
            Route = Constants.kDefaultRoute;
            }

        public string PartNumber { get; set; }
        public string AlternateKey { get; set; }
        public int Version { get; set; }
        public int State { get; set; }
        public string Route { get; set; }
        bool SaveNormal { get; set; }

        /// <summary>
        /// Copies the arguments into the properties so they stay on the instance for later calls,
        /// then delegates to the one-argument overload.
        /// </summary>
        public bool UpdateAll(string setPartNumber, string setAlternateKey, int setVersion,
                              int setState, bool setSaveNormal)
            {
            PartNumber = setPartNumber;
            AlternateKey = setAlternateKey;
            Version = setVersion;
            State = setState;
            SaveNormal = setSaveNormal;
            return (UpdateAll(setSaveNormal));
            }

        public bool UpdateAll(bool setSaveNormal)
            {
            SaveNormal = setSaveNormal;
            // A missing part number stops the update with a message box and returns false. An
            // empty alternate key is instead replaced with the default.
            if (string.IsNullOrEmpty(PartNumber))
                {
                DialogResult dlgAlert = MessageBox.Show(@"No Part Number was provided.");
                return false;
                }

            if (string.IsNullOrEmpty(AlternateKey))
                AlternateKey = Constants.kDefaultAlternateKey;

            if (!UpdateWorkCenter())
                return false;

            return true;
            }

        bool UpdateWorkCenter()
            {
            string numTm = StringFunctions.ConvertToDoubleQuotes(PartNumber);
            string keyTm = StringFunctions.ConvertToDoubleQuotes(AlternateKey);
            string stTm = StringFunctions.ConvertToDoubleQuotes(Route);

            Table workCenterTableUtilities = new Table();
            TablePart tablePart = new TablePart();

            // The values, quoted by ConvertToDoubleQuotes, are formatted into a filter on all five
            // key fields, including Route.
            string wcQueryString =
                String.Format(@"PartNumber = {0} " +
                              "AND AlternateKey = {1} " +
                              "AND Version = {2} " +
                              "AND State = {3} " +
                              "AND Route = {4}",
                              numTm, keyTm, Version, State, stTm);

            // No matching work-center row counts as success: nothing is reloaded, calculated or
            // saved.
            if (0 == workCenterTableUtilities.GetSqlCount(Constants.kWorkCenterTable, wcQueryString))
                {
                return true;
                }

            // Reload and Recalculate
            try
                {
                using (SqlConnection sqlConnector = new SqlConnection(sqlConnectString))
                    {
                    // PartLoad receives part number, alternate key and state only. Null strings
                    // are sent as DBNull, and CommandTimeout is measured in seconds.
                    using (SqlCommand sqlCommand =
                        new SqlCommand("EXEC PartLoad @PartNumber=@PartNumber, " +
                                       "@AlternateKey=@AlternateKey, @PartState=@PartState", sqlConnector))
                        {
                        sqlCommand.Parameters.AddWithValue("@PartNumber", (object)PartNumber ?? DBNull.Value);
                        sqlCommand.Parameters.AddWithValue("@AlternateKey", (object)AlternateKey ?? DBNull.Value);
                        sqlCommand.Parameters.AddWithValue("@PartState", State);
                        sqlCommand.CommandTimeout = 5000;
                        sqlConnector.Open();
                        int intReturned = sqlCommand.ExecuteNonQuery();
                        }
                    }
                }
            catch (Exception error)
                {
                // Any failure opening the connection or executing is shown to the user and ends
                // the update with false before calculation starts.
                ErrorCatch.ShowErrorMessage("The EXEC STORED PROCEDURE PartLoad Failed.",
                                            "Error Occurred on EXEC. PartUpdate.UpdateWorkCenter.1)",
                                            error.Message);
                return (false);
                }

            // Work center and net weight are read from the part row only after PartLoad has run,
            // then handed to Calculate.
            string wkCenter = tablePart.GetString(PartNumber, AlternateKey, Version, State, "WorkCenter");
            double weight = tablePart.GetDouble(PartNumber, AlternateKey, Version, State, "PartWeightNet");

            PartCalculate.PartCalculate partCalc = new PartCalculate.PartCalculate();
            if (!partCalc.Calculate(PartNumber, AlternateKey, Version, State, wkCenter, weight))
                return false;

            //Store The Calculated Fields
            string updateString = string.Format("PartNumber = {0} " +
                                                "AND AlternateKey = {1} " +
                                                "AND Version = {2} " +
                                                "AND State = {3} " +
                                                "AND Route = {4}",
                                                numTm, keyTm, Version, State, stTm);

            // The price flag is cleared on the same five-field filter only after Calculate
            // succeeds. SavePart then runs by number, key and version, and a false from either
            // step returns false.
            if (!workCenterTableUtilities.StoreData(Constants.kWorkCenterTable, string.Empty, "UPDATE " + Constants.kWorkCenterTable + " SET UpdatePriceFlag = 0 WHERE " + updateString))
                return false;

            if (!tablePart.SavePart(PartNumber, AlternateKey, Version))
                return false;

            return true;
            }
        }
    }
