/*
 * Loads setup, labor and burden rates and related setup figures for one part operation from the
 * PartOperation table. GetRates is the entry point: it settles which plant to read, falling back
 * from the argument to the part's stored plant, then through plant alternates, and finally to
 * CommonNet.DefaultPlant. It then calls GetData, which fills the public properties. GetData and
 * GetCount fix the route at '0', and GetRates uses GetCount to learn whether the chosen plant has
 * a row at all.
 */
using System;
using JalviNor.Tables.Part;
using Microsoft.Data.SqlClient;

namespace JalviNor
{
    public class TablePartOperationRates
    {
        const string Route = "0";

        readonly string sqlConnectString;
        readonly DatabaseInit databaseInit = new();

        public TablePartOperationRates()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(CommonNet.Database);
        }

        /// <summary>
        /// These hold the result of the last GetData call. Each call first resets them to zero or
        /// false, so they read as zero when no row matched.
        /// </summary>
        public double SetupRate { get; set; }
        public double LaborRate { get; set; }
        public double BurdenRate { get; set; }
        public bool OverrideDefault { get; set; }
        public double SetupBase { get; set; }
        public double SetupTool { get; set; }
        public double Allowance { get; set; }
        public double NumberOperators { get; set; }

        /// <summary>
        /// Reads one PartOperation row by its full key and copies its columns into the rate
        /// properties. The return value says only whether the query ran without an exception. A key
        /// with no row still returns true with every property at zero, and if several rows match,
        /// the last one read wins.
        /// </summary>
        private bool GetData(string setPartNumber, string setAlternateKey, int setVersion, int setState, int setOperation, string setPlant)
        {
            SetupRate = 0;
            LaborRate = 0;
            BurdenRate = 0;
            OverrideDefault = false;
            SetupBase = 0;
            SetupTool = 0;
            Allowance = 0;
            NumberOperators = 0;

            var mySqlQuery = "SELECT * FROM PartOperation WHERE PartNumber = @PartNumber AND AlternateKey = @AlternateKey AND Version = @Version AND State = @State AND Route = '0' AND Operation = @Operation AND Plant = @Plant";

            try
            {
                using (var sqlConnection = new SqlConnection(sqlConnectString))
                {
                    using (var cmd = new SqlCommand(mySqlQuery, sqlConnection))
                    {
                        cmd.Parameters.AddWithValue("@PartNumber", setPartNumber);
                        cmd.Parameters.AddWithValue("@AlternateKey", setAlternateKey);
                        cmd.Parameters.AddWithValue("@Version", setVersion);
                        cmd.Parameters.AddWithValue("@State", setState);
                        cmd.Parameters.AddWithValue("@Operation", setOperation);
                        cmd.Parameters.AddWithValue("@Plant", setPlant);

                        sqlConnection.Open();

                        using var myReader = cmd.ExecuteReader();
                        while (myReader.Read())
                        {
                            SetupRate = Convert.ToDouble(myReader["SetupRate"]);
                            LaborRate = Convert.ToDouble(myReader["LaborRate"]);
                            BurdenRate = Convert.ToDouble(myReader["BurdenRate"]);
                            OverrideDefault = Convert.ToBoolean(myReader["OverrideDefaultRates"]);
                            SetupBase = Convert.ToDouble(myReader["SetupBase"]);
                            SetupTool = Convert.ToDouble(myReader["SetupTool"]);
                            Allowance = Convert.ToDouble(myReader["Allowance"]);
                            NumberOperators = Convert.ToDouble(myReader["NumberOperators"]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a null column that Convert cannot turn into a number,
                // goes to ErrorCatch.ShowErrorMessage and returns false. Properties read before
                // the failing column keep their new values.
                ErrorCatch.ShowErrorMessage(nameof(TablePartOperationRates), nameof(GetData), ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Example: setPlant is empty, the part's Plant column holds B, and B has an operation row.
        /// B is not the default, so the loop below reads plant B. Had B no row, GetCount would
        /// return 0, the plant would switch to the default, and one GetData call would decide the
        /// result.
        /// </summary>
        public bool GetRates(string setPartNumber, string setAlternateKey, int setVersion, int setState, int setOperation, string setPlant)
        {
            // Determine the Plant for the Part, use the default value - if not OK.
            var myTablePart = new TablePart();
            var plant = setPlant;

            if (string.IsNullOrEmpty(plant))
            {
                plant = myTablePart.GetString(setPartNumber, setAlternateKey, setVersion, setState, "Plant");

                if (string.IsNullOrEmpty(plant))
                {
                    plant = CommonNet.DefaultPlant;
                }
            }

            // A plant with no operation row for this key is dropped at once in favour of the
            // default plant.
            if (GetCount(setPartNumber, setAlternateKey, setVersion, setState, setOperation, plant) == 0)
            {
                plant = CommonNet.DefaultPlant;
            }

            // The comparison ignores case, so a plant that differs from the default only in letter
            // case also takes this single-read path.
            if (string.Compare(plant, CommonNet.DefaultPlant, StringComparison.OrdinalIgnoreCase) == 0)
            {
                if (!GetData(setPartNumber, setAlternateKey, setVersion, setState, setOperation, plant))
                {
                    return false;
                }

                return true;
            }

            // Loop through the alternates.
            var myTablePlant = new TablePlant();
            // The plant table supplies both the loop limit and the alternate chain. Its size caps
            // the number of passes, so a chain of alternates that leads back on itself cannot loop
            // forever.
            myTablePlant.FillArray();

            var count = myTablePlant.GetArraySize();
            var looper = 0;

            while (looper < count)
            {
                looper++;

                // Because GetData returns true whenever the query runs, this exits on the first
                // pass unless the read throws. The alternate steps below are reached only after a
                // failed read.
                if (GetData(setPartNumber, setAlternateKey, setVersion, setState, setOperation, plant))
                {
                    return true;
                }

                // An empty alternate maps to the default plant, and reaching the default ends the
                // search with one read there.
                plant = myTablePlant.GetArrayAlternate(plant);

                if (string.IsNullOrEmpty(plant))
                {
                    plant = CommonNet.DefaultPlant;
                }

                if (string.Compare(plant, CommonNet.DefaultPlant, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    if (!GetData(setPartNumber, setAlternateKey, setVersion, setState, setOperation, plant))
                    {
                        return false;
                    }

                    return true;
                }
            }

            return GetData(setPartNumber, setAlternateKey, setVersion, setState, setOperation, CommonNet.DefaultPlant);
        }

        /// <summary>
        /// Counts route '0' rows for the key through Table.GetSqlCount. The three strings pass
        /// through StringFunctions.ConvertToDoubleQuotes and are spliced into the WHERE text, while
        /// the numbers are written in directly.
        /// </summary>
        public long GetCount(string setPartNumber, string setAlternateKey, int setVersion, int setState, int setOperation, string setPlant)
        {
            var sqlPartNumber = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            var sqlAlternateKey = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);
            var sqlPlant = StringFunctions.ConvertToDoubleQuotes(setPlant);

            var sqlQuery = $"WHERE PartNumber = {sqlPartNumber} AND AlternateKey = {sqlAlternateKey} AND Version = {setVersion} AND State = {setState} AND Route = '0' AND Operation = {setOperation} AND Plant = {sqlPlant}";

            var myTable = new Table();
            return myTable.GetSqlCount("PartOperation", sqlQuery);
        }

        /// <summary>
        /// Reads one named column from one PartOperation row, with a route chosen by the caller.
        /// The field name is bracketed with any ] doubled, so A]B becomes [A]]B]. A failed read
        /// returns 0, which looks the same as a stored zero.
        /// </summary>
        public double GetDouble(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setRoute, int setOperation, string setPlant, string setField)
        {
            var sqlPartNumber = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            var sqlAlternateKey = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);
            var sqlRoute = StringFunctions.ConvertToDoubleQuotes(setRoute);
            var sqlPlant = StringFunctions.ConvertToDoubleQuotes(setPlant);

            var sqlSelect = $"SELECT [{setField.Replace("]", "]]")}] FROM PartOperation WHERE PartNumber = {sqlPartNumber} AND AlternateKey = {sqlAlternateKey} AND Version = {setVersion} AND State = {setState} AND Route = {sqlRoute} AND Operation = {setOperation} AND Plant = {sqlPlant}";

            var myTable = new Table();
            if (!myTable.GetSqlDouble(sqlSelect, out var myNumber))
            {
                return 0;
            }

            return myNumber;
        }
    }
}
