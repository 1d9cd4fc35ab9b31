/*
 * Loads the feature variables for one part type, and optionally one feature type, into a list held
 * on the instance, and answers unit-of-measure lookups from that list.
 * FillFixedFeatureVariableList reads the fixed table first and the user table second. It clears
 * the list before reading, so each call replaces what an earlier call loaded. userStartIndex marks
 * where the user rows begin, and FillVariableList relies on it to wrap user names in dollar signs.
 * GetUnitMeasureFromArray and GetUnitMeasure_List read only the stored list, so a fill must run
 * before them. A negative feature type selects every feature type for the part and keeps each
 * row's own FeatureType.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Data.SqlClient;

namespace JalviNor.Tables
{
    public class TableFixedFeatureVariable
    {
        private readonly string sqlConnectString;
        private readonly DatabaseInit databaseInit = new DatabaseInit();
        /// <summary>
        /// Fixed rows come first, followed by user rows; the fill and lookup methods share this
        /// list.
        /// </summary>
        private readonly List<FixedFeatureVariable> myFixedFeatureVariable = [];
        /// <summary>
        /// The number of fixed rows, which is also the index of the first user row.
        /// </summary>
        private int userStartIndex;

        public TableFixedFeatureVariable()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql("MTZDatabase");
        }

        /// <summary>
        /// Returns the same list instance, so changes a caller makes are seen by the lookups.
        /// </summary>
        public List<FixedFeatureVariable> MyFixedFeatureVariable { get => myFixedFeatureVariable; }

        /// <summary>
        /// The default of -1 selects rows of all feature types for the part.
        /// </summary>
        public bool FillFixedFeatureVariableList(int setPartType, int setFeatureType = -1)
        {
            myFixedFeatureVariable.Clear();

            string mySql = $"SELECT * FROM Fixed_FeatureVariable WHERE FeatureType = {setFeatureType} AND PartType = {setPartType} ORDER BY Code";

            // For example, (4, -1) selects every row with PartType 4, whatever its feature type.
            if (setFeatureType < 0)
                mySql = $"SELECT * FROM Fixed_FeatureVariable WHERE PartType = {setPartType} ORDER BY Code";

            try
            {
                using (SqlConnection sqlConnection = new(sqlConnectString))
                {
                    using (SqlCommand sqlCommand = new(mySql, sqlConnection))
                    {
                        sqlConnection.Open();

                        using SqlDataReader dataReader = sqlCommand.ExecuteReader();
                        while (dataReader.Read())
                        {
                            // With a feature type given, the query already filtered on it, so it
                            // is used as is; otherwise the row's own FeatureType is read.
                            int ft = setFeatureType;
                            if (setFeatureType < 0)
                                ft = Convert.ToInt16(dataReader["FeatureType"]);

                            string vn = Convert.ToString(dataReader["Name"]);
                            int um = Convert.ToInt16(dataReader["UnitMeasure"]);
                            myFixedFeatureVariable.Add(new FixedFeatureVariable(ft, vn, um));
                        }
                    }

                    // This is recorded before any user rows are added; with 5 fixed rows, user
                    // rows start at index 5.
                    userStartIndex = myFixedFeatureVariable.Count;

                    // User rows are filtered by feature type and part type, or by part type only
                    // when setFeatureType is negative.
                    mySql = $"SELECT * FROM Fixed_FeatureVariable_User WHERE FeatureType = {setFeatureType} AND PartType = {setPartType} ORDER BY Code";

                    if (setFeatureType < 0)
                        mySql = $"SELECT * FROM Fixed_FeatureVariable_User WHERE PartType = {setPartType} ORDER BY Code";

                    // The second command reuses the open connection. The first reader was disposed
                    // at the end of its block, which matters because a SqlConnection allows only
                    // one open reader by default.
                    using (SqlCommand sqlCommand = new(mySql, sqlConnection))
                    {
                        using SqlDataReader dataReader = sqlCommand.ExecuteReader();
                        while (dataReader.Read())
                        {
                            int ft = setFeatureType;
                            if (setFeatureType < 0)
                                ft = Convert.ToInt16(dataReader["FeatureType"]);

                            string vn = Convert.ToString(dataReader["Name"]);
                            int um = Convert.ToInt16(dataReader["UnitMeasure"]);
                            // Lookup-only names are stored with a leading dollar sign, so "Depth"
                            // becomes "$Depth".
                            if (Convert.ToBoolean(dataReader["Lookup_Only"]))
                                vn = "$" + vn;
                            myFixedFeatureVariable.Add(new FixedFeatureVariable(ft, vn, um));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is reported and false is returned; the list may hold the rows read
                // before the failure.
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// If the fill fails, an empty list is returned. User names get a dollar sign on each side:
        /// a plain user "Depth" gives "$Depth$", and a lookup-only one gives "$$Depth$" because it
        /// is already stored as "$Depth".
        /// </summary>
        public List<string> FillVariableList(int setPartType, int setFeatureType)
        {
            List<string> vList = [];
            List<string> vListUser = [];

            if (FillFixedFeatureVariableList(setPartType, setFeatureType))
            {
                // The first userStartIndex entries are the fixed rows.
                for (int i = 0; i < userStartIndex; i++)
                {
                    vList.Add(MyFixedFeatureVariable[i].VariableName);
                }

                // get user variables
                for (int i = userStartIndex; i < MyFixedFeatureVariable.Count; i++)
                {
                    vListUser.Add(MyFixedFeatureVariable[i].VariableName);
                }
            }

            // User names are appended after all fixed names.
            if (vListUser.Count > 0)
            {
                foreach (string t in vListUser)
                {
                    string uv = "$" + t + "$";
                    vList.Add(uv);
                }
            }

            return vList;
        }

        public int GetUnitMeasureFromArray(int setFeatureType, string setVariableName)
        {
            // A null or empty name returns 0 without searching.
            if (string.IsNullOrEmpty(setVariableName)) return 0;
            int um = 0;
            // The key has the same form as SearchString, so feature type 2 with "Depth" gives
            // "2,Depth". The match is case-sensitive, and lookup-only user names need their
            // leading dollar sign. The first match supplies the unit, and 0 means no match.
            string search = $"{setFeatureType},{setVariableName}";
            List<FixedFeatureVariable> mList = myFixedFeatureVariable.FindAll(n => n.SearchString == search);
            if (mList.Count > 0)
                um = mList [0].UnitMeasure;

            return um;
        }

        /// <summary>
        /// Matches on feature type and the exact name in list order. Fixed rows therefore take
        /// precedence over a user row with the same name, and 0 is returned when nothing matches.
        /// </summary>
        public int GetUnitMeasure_List(int setPartType, int setFeatureType, string setVariableName)
        {
            if (string.IsNullOrEmpty(setVariableName)) return 0;
            foreach (FixedFeatureVariable t in MyFixedFeatureVariable)
            {
                if (setFeatureType == t.FeatureType)
                {
                    if (setVariableName == t.VariableName)
                        return t.UnitMeasure;
                }
            }

            return 0;
        }

        /// <summary>
        /// SearchString is built once in the constructor as "featureType,name" for
        /// GetUnitMeasureFromArray.
        /// </summary>
        public class FixedFeatureVariable
        {
            public string VariableName { get; set; }
            public int FeatureType { get; set; }
            public int UnitMeasure { get; set; }
            public string SearchString { get; set; }

            public FixedFeatureVariable(int setFeatureType, string setVariableName, int setUnitMeasure)
            {
                FeatureType = setFeatureType;
                VariableName = setVariableName;
                UnitMeasure = setUnitMeasure;
                SearchString = $"{setFeatureType},{setVariableName}";
            }
        }
    }
}
