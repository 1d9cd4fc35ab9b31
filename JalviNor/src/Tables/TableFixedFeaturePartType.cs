/*
 * Reads part-type rows from the Fixed_FeaturePartType table and answers lookups against them.
 * FillArray queries the table directly and returns one TableList per row in Code order.
 * GetPartType and IsValid call FillArray afresh on every call, so each lookup queries the database
 * again. The description column can hold several names separated by semicolons, and both lookups
 * compare each name without regard to case. FillPartTypeList and GetPartTypeName go through the
 * Table helper instead.
 */
using System;
using System.Collections.Generic;
using Microsoft.Data.SqlClient;

namespace JalviNor.Tables
{
    public class TableFixedFeaturePartType
    {
        private readonly string sqlConnectString;
        private readonly DatabaseInit databaseInit = new DatabaseInit();

        public TableFixedFeaturePartType()
        {
            // The connection string is built once per instance, and FillArray uses it for its
            // direct query.
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql("MTZDatabase");
        }

        public List<string> FillPartTypeList()
        {
            try
            {
                Table table = new Table();
                // The helper's return value is discarded; the names come back through the out
                // list.
                _ = table.GetSqlStringList("select proper_name from Fixed_FeaturePartType", out List<string> propertyList, false);
                return propertyList;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // A bare throw keeps the original stack trace after the exception is written to
                // the console.
                throw;
            }
        }

        public List<TableList> FillArray()
        {
            List<TableList> tableLists = [];
            try
            {
                using SqlConnection sqlConnection = new(sqlConnectString);
                using SqlCommand sqlCommand = new("SELECT * FROM Fixed_FeaturePartType ORDER BY Code", sqlConnection);
                sqlConnection.Open();

                using SqlDataReader dataReader = sqlCommand.ExecuteReader();
                while (dataReader.Read())
                {
                    // Convert.ToInt16 throws OverflowException for codes outside the short range,
                    // and Convert.ToBoolean throws on a null Show_Faces; the catch below wraps
                    // both.
                    TableList m = new()
                    {
                        PartType = Convert.ToInt16(dataReader ["Code"]),
                        PartTypeName = Convert.ToString(dataReader ["Proper_Name"]),
                        XmlPartTypeName = Convert.ToString(dataReader ["Part_Type_Description"]),
                        ShowFaces = Convert.ToBoolean(dataReader ["Show_Faces"])
                    };
                    tableLists.Add(m);
                }
            }
            catch (Exception ex)
            {
                // Only the message of the failing exception is carried into the new
                // ApplicationException.
                throw new ApplicationException(ex.Message + "in TableFixedFeaturePartType.FillArray()");
            }
            return tableLists;
        }

        /// <summary>
        /// Rows are scanned in Code order and the first match wins. For example, if the row with
        /// Code 3 has description "Bracket;Plate", GetPartType("plate") returns 3. It returns 0
        /// when no name matches.
        /// </summary>
        public int GetPartType(string setPartTypeName)
        {
            foreach (TableList li in FillArray())
            {
                foreach (string ss in li.XmlPartTypeName.Split(';'))
                {
                    if (string.Compare(setPartTypeName, ss, StringComparison.OrdinalIgnoreCase) == 0)
                        return li.PartType;
                }
            }

            return 0;
        }

        /// <summary>
        /// Returns true only when the row whose Code equals setPartType lists setPartTypeName among
        /// its semicolon-separated names. For example, (3, "plate") is true for the row above, but
        /// (4, "plate") is false.
        /// </summary>
        public bool IsValid(int setPartType, string setPartTypeName)
        {
            foreach (var li in FillArray())
            {
                foreach (string ss in li.XmlPartTypeName.Split(';'))
                {
                    if (setPartType == li.PartType)
                    {
                        if (string.Compare(setPartTypeName, ss, StringComparison.OrdinalIgnoreCase) == 0)
                            return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the Name of the PartType
        /// </summary>
        public string GetPartTypeName(int setPartType)
        {
            // The code is placed into the statement as an integer literal.
            string mySql = $"SELECT Proper_Name FROM Fixed_FeaturePartType WHERE Code = {setPartType}";

            Table table = new Table();

            // When the helper reports failure, an empty string is returned instead of the out
            // value.
            if (!table.GetSqlString(mySql, out string partName, true))
                return string.Empty;
            else
                return partName;
        }

        /// <summary>
        /// Holds one row: PartType from Code, PartTypeName from Proper_Name, XmlPartTypeName from
        /// Part_Type_Description and ShowFaces from Show_Faces.
        /// </summary>
        public class TableList
        {
            public int PartType { get; set; }
            public string PartTypeName { get; set; }
            public string XmlPartTypeName { get; set; }
            public bool ShowFaces { get; set; }
        }
    }
}
