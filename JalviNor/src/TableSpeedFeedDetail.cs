/*
 * Looks up cutting speed and feed figures for one item from the SPEED_DETAIL table of the
 * speed/feed database that the item resolves to. GetSFM and GetIPR each refill the shared row list
 * through FillArray and then scan it. If the requested unit system has no rows, they retry once
 * with the opposite system and scale results back to the requested unit with a UnitConversion
 * factor. GetSFM takes the first speed row, while GetIPR uses a single feed row directly or fits a
 * Regression over several rows at the given diameter.
 */
using System;
using Microsoft.Data.SqlClient;

namespace JalviNor
{
    public class TableSpeedFeedDetail
    {
        #region Declarations

        /// <summary>
        /// One SPEED_DETAIL row: Type says which figure the row carries, Dimension is the x value
        /// used by the IPR regression, and Value is the stored figure; all three are fixed once
        /// constructed.
        /// </summary>
        private struct SFDetail
        {
            public SFDetail(int setType, double setDimension, double setValue)
                : this()
            {
                Type = setType;
                Dimension = setDimension;
                Value = setValue;
            }

            public int Type { get; private set; }
            public double Dimension { get; private set; }
            public double Value { get; private set; }
        }

        /// <summary>
        /// Codes compared against SPEED_DETAIL.Type; rows carrying any other code are skipped by
        /// both lookups.
        /// </summary>
        private const int SF_TYPE_SFM = 1;
        private const int SF_TYPE_IPR = 3;

        private readonly string sqlConnectString;

        /// <summary>
        /// Shared buffer that FillArray clears and refills, read by GetIPR and GetSFM straight
        /// after each fill, so every lookup works only on the rows of its own query.
        /// </summary>
        private readonly System.Collections.Generic.List<SFDetail> listSFDetail = new System.Collections.Generic.List<SFDetail>();

        private readonly DatabaseInit databaseInit = new DatabaseInit();
        #endregion

        public TableSpeedFeedDetail()
        {
            // Default Constructor

            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(Enumerators.Database.DatabaseSpeedFeed.ToString());

        }

        /// <summary>
        /// Returns false when the table cannot be read, when neither unit system has rows, or when
        /// no row has the IPR type; otherwise value holds the feed in setUnit at setDiameter.
        /// </summary>
        public bool GetIPR(string setItemName, int setToolMaterial, int setCutType, int setProcess, int setUnit, double setDiameter, out double value)
        {
            value = 0;
            var unitSetDatabase = setUnit;

            if (!FillArray(setItemName, setProcess, unitSetDatabase, setToolMaterial, setCutType))
            {
                return false;
            }

            if (listSFDetail.Count <= 0)
            {
                // The swap only goes between the two systems: English becomes Metric and any other
                // code becomes English, so at most two queries are made.
                unitSetDatabase = unitSetDatabase == Enumerators.Unit.English.GetHashCode() ? Enumerators.Unit.Metric.GetHashCode() : Enumerators.Unit.English.GetHashCode();

                if (!FillArray(setItemName, setProcess, unitSetDatabase, setToolMaterial, setCutType))
                {
                    return false;
                }

                if (listSFDetail.Count <= 0)
                {
                    return false;
                }
            }

            var regression = new Regression();
            regression.ClearArray();
            regression.InputValue = setDiameter;
            regression.IsLockValues = true;

            var sigmaCount = 0;
            var sigmaValue = 0D;

            foreach (var sfDetail in listSFDetail)
            {
                var sftype = sfDetail.Type;
                var dimension = sfDetail.Dimension;
                var itemValue = sfDetail.Value;

                if (sftype != SF_TYPE_IPR) continue;
                sigmaCount += 1;
                var newDimension = dimension;
                sigmaValue = itemValue;

                // The same factor scales both Dimension and Value, so regression points and
                // diameter are in the caller's units, e.g. factor 25.4 turns point (0.5, 0.004)
                // into (12.7, 0.1016).
                if (setUnit != unitSetDatabase)
                {
                    var unitConversion = new UnitConversion();
                    var conversionFactor = unitConversion.GetUnitConvert(unitSetDatabase, setUnit, Enumerators.UnitType.Ipr.GetHashCode());
                    newDimension *= conversionFactor;
                    sigmaValue *= conversionFactor;
                }

                regression.AddArrayEntry(newDimension, sigmaValue);
            }

            // With exactly one IPR row, sigmaValue still holds that row's converted value, so it
            // is returned without fitting a line.
            if (sigmaCount == 1)
            {
                value = sigmaValue;
                return true;
            }

            // Two or more points are fitted by Regression, evaluated at InputValue (setDiameter),
            // with IsLockValues set before any entries are added.
            if (sigmaCount >= 2)
            {
                if (!regression.Calculate(out value))
                {
                    return false;
                }

                return true;
            }

            // Reached only when rows exist but none has the IPR type.
            return false;
        }

        public bool GetSFM(string setItemName, int setToolMaterial, int setCutType, int setProcess, int setUnit, out double value)
        {
            value = 0;
            var unitSetDatabase = setUnit;

            if (!FillArray(setItemName, setProcess, unitSetDatabase, setToolMaterial, setCutType))
            {
                return false;
            }

            if (listSFDetail.Count <= 0)
            {
                unitSetDatabase = unitSetDatabase == Enumerators.Unit.English.GetHashCode() ? Enumerators.Unit.Metric.GetHashCode() : Enumerators.Unit.English.GetHashCode();

                if (!FillArray(setItemName, setProcess, unitSetDatabase, setToolMaterial, setCutType))
                {
                    return false;
                }

                if (listSFDetail.Count <= 0)
                {
                    return false;
                }
            }

            foreach (var detail in listSFDetail)
            {
                var type = detail.Type;
                var itemValue = detail.Value;

                // Only the first SFM row is used; any further SFM rows are ignored.
                if (type != SF_TYPE_SFM) continue;
                value = itemValue;

                if (setUnit != unitSetDatabase)
                {
                    var unitConversion = new UnitConversion();
                    var conversionFactor = unitConversion.GetUnitConvert(unitSetDatabase, setUnit, Enumerators.UnitType.Sfm.GetHashCode());
                    value *= conversionFactor;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Resolves which database holds the item's SPEED_FEED table, then loads every row matching
        /// item, process, unit, tool material and cut type into listSFDetail; true means the query
        /// ran, even if it found no rows.
        /// </summary>
        private bool FillArray(string setItemName, int setProcess, int setUnit, int setToolMaterial, int setCutType)
        {
            var table = new Table();
            var speedFeedFile = table.InDatabaseOrLibrary(Enumerators.Database.DatabaseSpeedFeed.ToString(), Enumerators.FolderName.Tables.ToString(), Enumerators.Tables.SPEED_FEED.ToString(), setItemName, true);

            if (string.IsNullOrEmpty(speedFeedFile))
            {
                // The list is not cleared on this path, but both callers stop on false and never
                // read it.
                return false;
            }

            // The resolved database name is switched to with USE inside the same batch, because
            // the connection string is built only for the speed/feed database.
            var databaseUse = $"USE {speedFeedFile}\n";

            listSFDetail.Clear();

            var sqlStatement = $"{databaseUse}SELECT * FROM SPEED_DETAIL WHERE Item_Name=@ItemName And Process={setProcess} And Unit={setUnit} And Tool_Material={setToolMaterial} And Cut_Type={setCutType}";

            try
            {
                using (var sqlConn = new SqlConnection(sqlConnectString))
                using (var command = new SqlCommand(sqlStatement, sqlConn))
                {
                    command.Parameters.AddWithValue("@ItemName", (object)setItemName ?? DBNull.Value);
                    sqlConn.Open();

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Type is read as a 16-bit integer and widened to int for the struct.
                            var type = Convert.ToInt16(reader["Type"]);
                            var dimension = Convert.ToDouble(reader["Dimension"]);
                            var value = Convert.ToDouble(reader["Value"]);
                            listSFDetail.Add(new SFDetail(type, dimension, value));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rows read before the failure stay in the list, but the callers return false
                // without using them.
                ErrorCatch.ShowErrorMessage(sqlStatement, Enumerators.ErrorEnvironment.DatabaseError.ToString(), ex.Message);
                return false;
            }

            return true;
        }
    }
}
