/*
 * Reads rows of dbo.FixedFeature for one part type, ordered by FeatureType, into three shapes:
 * TreeList items, ComboItem entries in a ListBoxAdv, and the FeatureList records held in
 * MyFeatureList. GetFeatureType looks up a single FeatureType by feature name. The constructor
 * builds the connection string and copies three option flags from a LicenseKey14. FillTree and
 * FillListBox keep only rows whose MethodType1 or MethodType2 flag is matched by the corresponding
 * flag, while FillFeatureList keeps every row. Each method opens its own connection, but
 * MyFeatureList holds data only after FillFeatureList has run.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Data.SqlClient;
using DevComponents.DotNetBar;
using DevComponents.Editors;

namespace JalviNor.Tables
{
    public class TableFixedFeature
    {
        public class TreeList
        {
            public string DisplayName { get; set; }

            public int FeatureType { get; set; }

            public bool MethodType1 { get; set; }

            public bool MethodType2 { get; set; }
        }

        /// <summary>
        /// Full copy of one dbo.FixedFeature row as loaded by FillFeatureList; PartType comes from
        /// the method argument, not from a column, so every record in one fill shares it.
        /// </summary>
        public class FeatureList
        {
            public FeatureList(int setPartType, int setFeatureType,
                               string setFeatureName, string setDisplayName, int setPreProcessStep,
                               bool setMethodType1, bool setMethodType2)
            {
                PartType = setPartType;
                FeatureType = setFeatureType;
                FeatureName = setFeatureName;
                DisplayName = setDisplayName;
                PreProcessStep = setPreProcessStep;
                MethodType1 = setMethodType1;
                MethodType2 = setMethodType2;
            }

            public int PartType { get; set; }

            public int FeatureType { get; set; }

            public string FeatureName { get; set; }

            public string DisplayName { get; set; }

            public int PreProcessStep { get; set; }

            public bool MethodType1 { get; set; }

            public bool MethodType2 { get; set; }
        }

        private readonly string sqlConnectString;
        private readonly DatabaseInit databaseInit = new DatabaseInit();
        /// <summary>
        /// Filled only by FillFeatureList, which clears it first; MyFeatureList returns this same
        /// instance, so callers see later refills and clears.
        /// </summary>
        private readonly List<FeatureList> myFeatureList = new List<FeatureList>();

        public TableFixedFeature()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(nameof(EnumDatabaseInit.MetalTester));

            // The flags are read once here, so FillTree and FillListBox use the option state as it
            // was at construction.
            var licensing = new LicenseKey14(string.Empty, true);
            LicensePartCreate = licensing.Option_3Dfx_PartCreate;
            LicenseFeatureExtraction = licensing.Option_3Dfx_FeatureExtraction;
            License_3Dfx_Assembly = licensing.Option_3Dfx_Assembly;
        }

        public List<FeatureList> MyFeatureList => myFeatureList;

        private bool LicensePartCreate { get; set; }

        private bool LicenseFeatureExtraction { get; set; }

        public bool License_3Dfx_Assembly { get; set; }

        /// <summary>
        /// Unlike the other fill methods, a failure here is not shown as a message but rethrown as
        /// ApplicationException carrying the original message plus a fixed suffix, so callers must
        /// catch it.
        /// </summary>
        public List<TreeList> FillTree(int setPartType)
        {
            var tempStr = $"SELECT * FROM dbo.FixedFeature WHERE PartType='{setPartType}' ORDER BY FeatureType;";
            var LTreeList1 = new List<TreeList>();
            try
            {
                using (var myCon = new SqlConnection(sqlConnectString))
                {
                    using (var myCommand = new SqlCommand(tempStr, myCon))
                    {
                        myCon.Open();
                        using (var myAdapter = myCommand.ExecuteReader())
                        {
                            while (myAdapter.Read())
                            {
                                var methodType1 = Convert.ToBoolean(myAdapter["MethodType1"]);
                                var methodType2 = Convert.ToBoolean(myAdapter["MethodType2"]);

                                // Skips the row unless one route is licensed. Example: MethodType1
                                // true, MethodType2 false, LicensePartCreate false gives !(false)
                                // & !(false) = true, so the row is dropped.
                                if (!(LicensePartCreate & methodType1) & !(LicenseFeatureExtraction & methodType2)) { continue; }

                                // Convert.ToInt16 throws OverflowException for a FeatureType
                                // outside -32768 to 32767, which ends the whole fill through the
                                // catch below.
                                var myTreeList = new TreeList
                                {
                                    FeatureType = Convert.ToInt16(myAdapter["FeatureType"]),
                                    DisplayName = Convert.ToString(myAdapter["DisplayName"]),
                                    MethodType1 = methodType1,
                                    MethodType2 = methodType2
                                };
                                LTreeList1.Add(myTreeList);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "dbFixedFeature LTreeList1 Error.");
            }
            return LTreeList1;
        }

        /// <summary>
        /// Clears listBox before querying, then adds one ComboItem per licensed row with the
        /// display name as Text and FeatureType as Value. If the query fails, the message is shown
        /// and false returned, and the box keeps whatever items were added before the failure.
        /// </summary>
        public bool FillListBox(int setPartType, ListBoxAdv listBox)
        {
            var tempStr = $"SELECT * FROM dbo.FixedFeature WHERE PartType='{setPartType}' ORDER BY FeatureType;";
            listBox.Items.Clear();
            try
            {
                using (var myConnection = new SqlConnection(sqlConnectString))
                {
                    using (var myCommand = new SqlCommand(tempStr, myConnection))
                    {
                        myConnection.Open();
                        using (var mySqlRead = myCommand.ExecuteReader())
                        {
                            while (mySqlRead.Read())
                            {
                                int featureType = Convert.ToInt16(mySqlRead["FeatureType"]);
                                var displayName = Convert.ToString(mySqlRead["DisplayName"]);
                                var methodType1 = Convert.ToBoolean(mySqlRead["MethodType1"]);
                                var methodType2 = Convert.ToBoolean(mySqlRead["MethodType2"]);
                                var isInLicense = false;
                                if ((LicensePartCreate & methodType1) | (LicenseFeatureExtraction & methodType2))
                                { isInLicense = true; }

                                if (isInLicense)
                                {
                                    var comboBox1 = new ComboItem();
                                    comboBox1.Text = displayName;
                                    comboBox1.Value = featureType;
                                    listBox.Items.Add(comboBox1);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                return false;
            }

            // Selects the first entry only when something was added; an empty result leaves no
            // selection and still returns true.
            if (listBox.Items.Count > 0)
            {
                listBox.SelectedIndex = 0;
            }
            return true;
        }

        /// <summary>
        /// Replaces myFeatureList with every row for the part type, without the license filter. On
        /// failure it shows the message and returns false, leaving only the rows read before the
        /// error.
        /// </summary>
        public bool FillFeatureList(int setPartType)
        {
            var tempStr = $"SELECT * FROM dbo.FixedFeature WHERE PartType='{setPartType}' ORDER BY FeatureType;";
            myFeatureList.Clear();
            try
            {
                using (var myConnection = new SqlConnection(sqlConnectString))
                {
                    using (var myCommand = new SqlCommand(tempStr, myConnection))
                    {
                        myConnection.Open();
                        using (var mySqlRead = myCommand.ExecuteReader())
                        {
                            while (mySqlRead.Read())
                            {
                                // A NULL column arrives as DBNull, which Convert.ToInt16 and
                                // Convert.ToBoolean reject with an exception, so one such row
                                // fails the whole fill.
                                var featureType = Convert.ToInt16(mySqlRead["FeatureType"]);
                                var featureName = Convert.ToString(mySqlRead["FeatureName"]);
                                var displayName = Convert.ToString(mySqlRead["DisplayName"]);
                                var preProcessStep = Convert.ToInt16(mySqlRead["PreProcessStep"]);
                                var methodType1 = Convert.ToBoolean(mySqlRead["MethodType1"]);
                                var methodType2 = Convert.ToBoolean(mySqlRead["MethodType2"]);
                                myFeatureList.Add(new FeatureList(setPartType, featureType,
                                                                  featureName, displayName, preProcessStep, methodType1, methodType2));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// ExecuteScalar gives the first column of the first row, so duplicate feature names yield
        /// whichever row the server returns first.
        /// </summary>
        public int GetFeatureType(int setPartType, string setFeatureName)
        {
            var tempStr = "SELECT FeatureType FROM dbo.FixedFeature WHERE PartType=@PartType " +
                    "AND FeatureName=@FeatureName;";
            int retInt;
            try
            {
                using (var myConnection = new SqlConnection(sqlConnectString))
                {
                    using (var myCommand = new SqlCommand(tempStr, myConnection))
                    {
                        myCommand.Parameters.AddWithValue("@PartType", setPartType);
                        myCommand.Parameters.AddWithValue("@FeatureName", setFeatureName);
                        myConnection.Open();
                        var result = myCommand.ExecuteScalar();
                        // No row (null) or a NULL FeatureType returns 0 at once without any
                        // message, because this return skips the check below.
                        if (result == null || result == DBNull.Value)
                        {
                            return 0;
                        }
                        retInt = Convert.ToInt32(result);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                return 0;
            }

            // Only a row whose FeatureType is 0 reaches this message. The method still returns 0,
            // so callers cannot tell it apart from a missing row or a query error by the value
            // alone.
            if (retInt == 0)
            {
                var errMsg = $"Unknown feature type: {setFeatureName}\";";
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, errMsg);
            }
            return retInt;
        }
    }
}
