/*
 * Loads the template detail map rows for one part type into a private list. Each row also gets a
 * process name and, for process codes 103 to 105, a detail name from MyDatabaseConstants. FillList
 * clears the list first, so each call replaces the earlier contents. Errors are reported through
 * ErrorCatch, and false is returned.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Data.SqlClient;

namespace JalviNor.Tables
{
    public class TableFixedTemplateDetailMap
    {
        private readonly DatabaseInit databaseInit = new DatabaseInit();
        /// <summary>
        /// The empty initial value is overwritten in the constructor.
        /// </summary>
        private readonly string sqlConnectString = string.Empty;
        /// <summary>
        /// Holds one DetailMap per row read by the latest FillList.
        /// </summary>
        private readonly List<DetailMap> myDetailMap = [];

        public TableFixedTemplateDetailMap()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql("MTZDatabase");
        }

        public bool FillList(int setPartType)
        {
            myDetailMap.Clear();

            // The statement has no ORDER BY, so rows arrive in whatever order the database
            // returns.
            string mySql = $"SELECT * FROM Fixed_TemplateDetailMap WHERE PartType = {setPartType}";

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
                            // Values outside the short range make these conversions throw, and the
                            // catch below handles that.
                            int type = Convert.ToInt16(dataReader["FeatureType"]);
                            int process = Convert.ToInt16(dataReader["ProcessCode"]);
                            int detail = Convert.ToInt16(dataReader["DetailType"]);
                            string model = Convert.ToString(dataReader["ModelVariable"]);
                            string attr = Convert.ToString(dataReader["DetailAttribute"]);

                            // A process name is looked up for every row, whatever its process
                            // code.
                            string pn = MyDatabaseConstants.ProcessName(process);

                            // The detail name stays empty for any process code other than 103, 104
                            // or 105. For example, process 104 with detail 7 uses
                            // GetDetailName_Mill(7).
                            string dn = "";
                            switch (process)
                            {
                                case 103:
                                    dn = MyDatabaseConstants.GetDetailName_Drill(detail);
                                    break;
                                case 104:
                                    dn = MyDatabaseConstants.GetDetailName_Mill(detail);
                                    break;
                                case 105:
                                    dn = MyDatabaseConstants.GetDetailName_Turn(detail);
                                    break;
                            }

                            myDetailMap.Add(new DetailMap(type, process, detail, pn, dn, model, attr));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is reported and false is returned; the list may keep the rows read
                // before the failure.
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Holds one map row: DetailCode comes from the DetailType column, and the two names come
        /// from the lookups above.
        /// </summary>
        internal class DetailMap
        {
            public DetailMap(int setFeatureType, int setProcessCode, int setDetailCode, string setProcessName, string setDetailName, string setModelVariable, string setDetailAttribute)
            {
                FeatureType = setFeatureType;
                ProcessCode = setProcessCode;
                DetailCode = setDetailCode;
                ProcessName = setProcessName;
                DetailName = setDetailName;
                ModelVariable = setModelVariable;
                DetailAttribute = setDetailAttribute;
            }

            public int FeatureType { get; set; }
            public int ProcessCode { get; set; }
            public int DetailCode { get; set; }
            public string ProcessName { get; set; }
            public string DetailName { get; set; }
            public string ModelVariable { get; set; }
            public string DetailAttribute { get; set; }
        }
    }
}
