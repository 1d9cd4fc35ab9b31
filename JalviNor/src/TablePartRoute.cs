/*
 * Reads and writes one PartRoutes row, keyed by part number, alternate key, version, state and
 * route, through the instance's public properties. GetData fills the properties from an existing
 * row. StoreData writes them back, inserting when the key is new and otherwise updating Plant and
 * Note. A typical round trip is GetData, change Plant or Note, then StoreData.
 */
using System;
using Microsoft.Data.SqlClient;

namespace JalviNor
{
    public class TablePartRoute
    {
        readonly DatabaseInit databaseInit = new();
        readonly string sqlConnectString = string.Empty;

        /// <summary>
        /// New instances start with AlternateKey [none], State 1 and CommonNet.DefaultRoute. These
        /// become part of the key that StoreData writes unless they are changed first.
        /// </summary>
        public TablePartRoute()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(CommonNet.Database);

            AlternateKey = "[none]";
            State = 1;
            Route = CommonNet.DefaultRoute;
        }

        public string PartNumber { get; set; }
        public string AlternateKey { get; set; }
        public long Version { get; set; }
        public int State { get; set; }
        public string Route { get; set; }
        public string Plant { get; set; }
        public string Note { get; set; }

        /// <summary>
        /// When no row matches the key, returns false before touching the properties, so the caller
        /// keeps its earlier values on a miss. Otherwise the parameterized select copies the row
        /// into the properties, and the last row wins if several match.
        /// </summary>
        public bool GetData(string partNumber, string alternateKey, long partVersion, int partState, string partRoute)
        {
            var sqlPartNumber = StringFunctions.ConvertToDoubleQuotes(partNumber);
            var sqlAlternateKey = StringFunctions.ConvertToDoubleQuotes(alternateKey);
            var sqlDataRoute = StringFunctions.ConvertToDoubleQuotes(partRoute);

            var myTable = new Table();
            var sqlString = $"WHERE PartNumber = {sqlPartNumber} AND AlternateKey = {sqlAlternateKey} AND Version = {partVersion} AND State = {partState} AND Route = {sqlDataRoute}";

            if (myTable.GetSqlCount("PartRoutes", sqlString) <= 0)
            {
                return false;
            }


            var sqlCmd = "SELECT * FROM PartRoutes WHERE PartNumber = @PartNumber AND AlternateKey = @AlternateKey AND Version = @Version AND State = @State AND Route = @Route";

            try
            {
                using (var sqlConnection = new SqlConnection(sqlConnectString))
                using (var cmd = new SqlCommand(sqlCmd, sqlConnection))
                {
                    cmd.Parameters.AddWithValue("@PartNumber", partNumber);
                    cmd.Parameters.AddWithValue("@AlternateKey", alternateKey);
                    cmd.Parameters.AddWithValue("@Version", partVersion);
                    cmd.Parameters.AddWithValue("@State", partState);
                    cmd.Parameters.AddWithValue("@Route", partRoute);

                    sqlConnection.Open();

                    using var myReader = cmd.ExecuteReader();
                    while (myReader.Read())
                    {
                        // PartNumber	AlternateKey Version State Route Plant Note   

                        PartNumber = myReader["PartNumber"].ToString();
                        AlternateKey = myReader["AlternateKey"].ToString();
                        // Version and State go through Convert.ToInt16, so a stored value outside
                        // -32768 to 32767 throws. The catch turns that into false, with the
                        // columns read before it already copied.
                        Version = Convert.ToInt16(myReader["Version"]);
                        State = Convert.ToInt16(myReader["State"]);
                        Route = myReader["Route"].ToString();
                        Plant = myReader["Plant"].ToString();
                        Note = myReader["Note"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(nameof(TablePartRoute), nameof(GetData), ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The count query picks the statement. With no row for the key, an INSERT writes all seven
        /// columns. Otherwise an UPDATE changes only Plant and Note, since the other five columns
        /// are the key that finds the row. Strings pass through
        /// StringFunctions.ConvertToDoubleQuotes into the SQL text, and the result is whatever
        /// Table.StoreData reports.
        /// </summary>
        public bool StoreData()
        {
            var sqlPartNumber = StringFunctions.ConvertToDoubleQuotes(PartNumber);
            var sqlAlternateKey = StringFunctions.ConvertToDoubleQuotes(AlternateKey);
            var sqlRoute = StringFunctions.ConvertToDoubleQuotes(Route);
            var sqlPlant = StringFunctions.ConvertToDoubleQuotes(Plant);
            var sqlNote = StringFunctions.ConvertToDoubleQuotes(Note);

            var isNewRecord = true;
            var myDatabase = new Table();
            var mySqlDataCount = $"WHERE PartNumber = {sqlPartNumber} AND AlternateKey = {sqlAlternateKey} AND Version = {Version} AND State = {State} AND Route = {sqlRoute}";

            if (myDatabase.GetSqlCount("PartRoutes", mySqlDataCount) > 0)
            {
                isNewRecord = false;
            }

            // Insert or update the Dataset record.
            var mySqlCmd = $"INSERT INTO PartRoutes (PartNumber, AlternateKey, Version, State, Route, Plant, Note) VALUES ({sqlPartNumber}, {sqlAlternateKey}, {Version}, {State}, {sqlRoute}, {sqlPlant}, {sqlNote})";

            if (!isNewRecord)
            {
                mySqlCmd = $"UPDATE PartRoutes SET Plant = {sqlPlant}, Note = {sqlNote} WHERE PartNumber = {sqlPartNumber} AND AlternateKey = {sqlAlternateKey} AND Version = {Version} AND State = {State} AND Route = {sqlRoute}";
            }

            if (!myDatabase.StoreData("PartRoutes", string.Empty, mySqlCmd))
            {
                return false;
            }

            return true;
        }
    }
}
