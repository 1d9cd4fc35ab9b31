using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;

namespace JalviNor
{
    /// <summary>
    /// The details a work center attaches to every operation placed on it, read in line order from
    /// the WorkCenterAutoAttach table.
    /// </summary>
    public class TableWorkCenterAutoAttach
    {
        private readonly string sqlConnectString;
        private readonly DatabaseInit databaseInit = new DatabaseInit();
        private readonly List<AutoAttachStruct> myDetailVariablesStruct = new List<AutoAttachStruct>();

        public TableWorkCenterAutoAttach(string setSubkey)
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(setSubkey);
        }

        public struct AutoAttachStruct
        {
            public AutoAttachStruct(int setRecordCode, int setProcessCode, int setDetailCode, string setDetailText) : this()
            {
                RecordCode = setRecordCode;
                ProcessCode = setProcessCode;
                DetailCode = setDetailCode;
                DetailText = setDetailText;
            }

            public int RecordCode { get; set; }
            public int ProcessCode { get; set; }
            public int DetailCode { get; set; }
            public string DetailText { get; set; }
        }

        public List<AutoAttachStruct> MyDetailVariablesStruct => myDetailVariablesStruct;

        // Fill the list with the work center's auto-attach lines; it stays empty on failure
        public bool FillArray(string setWorkCenterNumber)
        {
            myDetailVariablesStruct.Clear();
            const string sql = "SELECT RecordCode, ProcessCode, DetailCode, DetailText FROM WorkCenterAutoAttach WHERE WorkCenterNumber = @WorkCenterNumber ORDER BY LineNumber";

            try
            {
                using (var connection = new SqlConnection(sqlConnectString))
                using (var command = new SqlCommand(sql, connection))
                {
                    command.Parameters.AddWithValue("@WorkCenterNumber", setWorkCenterNumber ?? string.Empty);
                    connection.Open();
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            myDetailVariablesStruct.Add(new AutoAttachStruct(Convert.ToInt32(reader["RecordCode"]),
                                Convert.ToInt32(reader["ProcessCode"]), Convert.ToInt32(reader["DetailCode"]),
                                Convert.ToString(reader["DetailText"])));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                myDetailVariablesStruct.Clear();
                ErrorCatch.ShowErrorMessage("FillArray", "TableWorkCenterAutoAttach", ex.Message);
                return false;
            }

            return true;
        }
    }
}
