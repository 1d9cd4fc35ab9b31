/*
 * Maps rows of the Part_Material and Part_Material_Array tables onto a single in-memory object for
 * reading and writing part material details. GetData loads one row, keyed by part number,
 * alternate key, version, state and detail number, into the public properties, then derives the
 * stock dimensions from Shape. StoreData writes those properties back, inserting a new row or
 * updating the matching one after checking whether the key already exists. FillPartMaterialArray
 * fills a separate list of index/item/speed-feed entries. The remaining methods are single-value
 * lookups that build SQL text and hand it to the Table helper class.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Microsoft.Data.SqlClient;

namespace JalviNor
{
    public class TablePartMaterial
    {
        /// <summary>
        /// Built once in the constructor from the configured database type; every method that opens
        /// its own SqlConnection reuses it.
        /// </summary>
        private readonly string sqlConnectString;
        private readonly DatabaseInit databaseInit = new DatabaseInit();
        /// <summary>
        /// Owned by this instance and exposed by reference through MyPartMaterialArray, so a caller
        /// holding that list sees it emptied and refilled on each FillPartMaterialArray call.
        /// </summary>
        private readonly List<PartMaterialArray> partMaterialArray = new List<PartMaterialArray>();
        /// <summary>
        /// Defaults a new record to alternate key "D", state 1 and the current time, so StoreData
        /// can run without GetData having been called first.
        /// </summary>
        public TablePartMaterial()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(MiscellaneousRoutines.iMRPDatabaseType);
            AlternateKey = "D";
            State = 1;
            DateChangedDatabase = DateTime.Now;
        }

        public string PartNumber
        {
            get; set;
        }
        public string AlternateKey
        {
            get; set;
        }
        /// <summary>
        /// Version, State and DetailNumber are integers written straight into the SQL text rather
        /// than passed as parameters.
        /// </summary>
        public int Version
        {
            get; set;
        }
        public int State
        {
            get; set;
        }
        public int DetailNumber
        {
            get; set;
        }
        public string ItemNumber
        {
            get; set;
        }
        public string ItemName
        {
            get; set;
        }
        public string Description
        {
            get; set;
        }
        public string Family
        {
            get; set;
        }
        public string SpeedFeed
        {
            get; set;
        }
        public int MeasureSell
        {
            get; set;
        }
        public double Markup
        {
            get; set;
        }
        /// <summary>
        /// StoreData reads this to choose how SpecificGravity is derived: 0 scales Density by a
        /// factor, and any other value copies Density.
        /// </summary>
        public int UnitType
        {
            get; set;
        }
        public int Shape
        {
            get; set;
        }
        public double Dimension1
        {
            get; set;
        }
        public double Dimension2
        {
            get; set;
        }
        public double Dimension3
        {
            get; set;
        }
        public double Length
        {
            get; set;
        }
        public double Weight
        {
            get; set;
        }
        public double Density
        {
            get; set;
        }
        public double SpecificGravity
        {
            get; set;
        }
        public double CrossSectionalArea
        {
            get; set;
        }
        public double StockWeight
        {
            get; set;
        }
        public bool IsCustom
        {
            get; set;
        }
        public bool InclSGA
        {
            get; set;
        }
        public bool InclProfit
        {
            get; set;
        }
        public bool EntireStock
        {
            get; set;
        }
        /// <summary>
        /// Only overwritten by GetData when the column is non-empty. Otherwise it keeps the
        /// constructor's timestamp or the value from an earlier load.
        /// </summary>
        public DateTime DateChangedDatabase
        {
            get; set;
        }
        public string Note
        {
            get; set;
        }
        public bool UpdatePriceFlag
        {
            get; set;
        }
        /// <summary>
        /// StockDiameter, StockWidth and StockThickness are not table columns. GetData fills them
        /// from Shape and the three dimensions, and StoreData does not write them.
        /// </summary>
        public double StockDiameter
        {
            get; set;
        }
        public double StockWidth
        {
            get; set;
        }
        public double StockThickness
        {
            get; set;
        }
        /// <summary>
        /// Returns the live list, not a copy.
        /// </summary>
        public List<PartMaterialArray> MyPartMaterialArray
        {
            get
            {
                return partMaterialArray;
            }
        }
        /// <summary>
        /// Loads every Part_Material_Array row for the given key into the list, ordered by
        /// Detail_Number_Array. Returns false after showing an error dialog if the query fails,
        /// leaving whatever rows were added before the failure. The list is cleared first, so an
        /// empty result leaves it empty and still returns true.
        /// </summary>
        public bool FillPartMaterialArray(string partNumber, string alternateKey, int partVersion, int partState)
        {
            partMaterialArray.Clear();

            // Strings go in as parameters while the integer version and state are interpolated.
            // For example, version 2 and state 1 produce "AND Version = 2 AND State = 1".
            var sqlStatement = "SELECT * FROM Part_Material_Array " +
                "WHERE Part_Number = @Part_Number AND Alternate_Key = @Alternate_Key " +
                $"AND Version = {partVersion} AND State = {partState} ORDER BY Detail_Number_Array";

            try
            {
                using var sqlConnection = new SqlConnection(sqlConnectString);
                using var sqlCommand = new SqlCommand(sqlStatement, sqlConnection);
                sqlCommand.Parameters.AddWithValue("@Part_Number", partNumber ?? string.Empty);
                sqlCommand.Parameters.AddWithValue("@Alternate_Key", alternateKey ?? string.Empty);
                sqlConnection.Open();
                using var sqlReader = sqlCommand.ExecuteReader();
                while (sqlReader.Read())
                {
                    // Convert.ToInt16 throws for values outside -32768..32767. The catch below
                    // turns that into a false return.
                    int index = Convert.ToInt16(sqlReader["Detail_Number_Array"]);
                    string number = Convert.ToString(sqlReader["Item_Number"]);
                    string speedFeed = Convert.ToString(sqlReader["Speed_Feed"]);
                    partMaterialArray.Add(new PartMaterialArray()
                    {
                        Index = index,
                        Number = number,
                        SpeedFeed = speedFeed
                    });
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("Database Operation Error", "Fill Part Material Array", ex.Message);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Sets the five key properties from the arguments before anything else. A false return
        /// from the count check therefore still leaves the object keyed to the requested row, with
        /// its other properties unchanged.
        /// </summary>
        public bool GetData(string setPartNumber, string setAlternateKey, int setPartVersion, int setPartState, int setDetailNumber)
        {
            // These quoted forms serve only the existence check below. The real read uses the raw
            // strings as parameters.
            string partNumber1 = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string altKey1 = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);

            PartNumber = setPartNumber;
            AlternateKey = setAlternateKey;
            Version = setPartVersion;
            State = setPartState;
            DetailNumber = setDetailNumber;

            Table eTable = new();
            string sqlSearch = $"SELECT * FROM Part_Material " +
                $"WHERE Part_Number = {partNumber1} AND Alternate_Key = {altKey1} " +
                $"AND Version = {Version} AND State = {State} AND Detail_Number = {DetailNumber}";

            // A zero count returns false without opening a connection or recomputing the stock
            // dimensions.
            if (eTable.GetSqlCount("Part_Material", sqlSearch) <= 0) return false;

            string sqlString = "SELECT * FROM Part_Material " +
                "WHERE Part_Number = @Part_Number " +
                $"AND Alternate_Key = @Alternate_Key AND Version = {Version} " +
                $"AND State = {State} AND Detail_Number = {DetailNumber}";

            try
            {
                using var sqlConnection = new SqlConnection(sqlConnectString);
                using var sqlCommand = new SqlCommand(sqlString, sqlConnection);
                sqlCommand.Parameters.AddWithValue("@Part_Number", setPartNumber ?? string.Empty);
                sqlCommand.Parameters.AddWithValue("@Alternate_Key", setAlternateKey ?? string.Empty);
                sqlConnection.Open();
                using var sqlReader = sqlCommand.ExecuteReader();

                // The key should match at most one row. If several did, each read overwrites the
                // properties, and the last row's values remain.
                while (sqlReader.Read())
                {
                    PartNumber = sqlReader["Part_Number"].ToString();
                    AlternateKey = sqlReader["Alternate_Key"].ToString();
                    Version = Convert.ToInt16(sqlReader["Version"]);
                    State = Convert.ToInt16(sqlReader["State"]);
                    DetailNumber = Convert.ToInt16(sqlReader["Detail_Number"]);
                    ItemNumber = sqlReader["Item_Number"].ToString();
                    ItemName = sqlReader["Item_Name"].ToString();
                    Description = sqlReader["Description"].ToString();
                    Family = sqlReader["Family"].ToString();
                    SpeedFeed = sqlReader["Speed_Feed"].ToString();
                    MeasureSell = Convert.ToInt16(sqlReader["Measure_Sell"]);
                    Markup = Convert.ToDouble(sqlReader["Markup"]);
                    UnitType = Convert.ToInt16(sqlReader["Unit_Type"]);
                    Shape = Convert.ToInt16(sqlReader["Shape"]);
                    Dimension1 = Convert.ToDouble(sqlReader["Dim_1"]);
                    Dimension2 = Convert.ToDouble(sqlReader["Dim_2"]);
                    Dimension3 = Convert.ToDouble(sqlReader["Dim_3"]);
                    Length = Convert.ToDouble(sqlReader["Length"]);
                    Weight = Convert.ToDouble(sqlReader["Weight"]);
                    Density = Convert.ToDouble(sqlReader["Density"]);
                    SpecificGravity = Convert.ToDouble(sqlReader["Specific_Gravity"]);
                    CrossSectionalArea = Convert.ToDouble(sqlReader["Cross_Sectional_Area"]);
                    StockWeight = Convert.ToDouble(sqlReader["Stock_Weight"]);
                    IsCustom = Convert.ToBoolean(sqlReader["Is_Custom"]);
                    InclSGA = Convert.ToBoolean(sqlReader["Incl_SGA"]);
                    InclProfit = Convert.ToBoolean(sqlReader["Incl_Profit"]);
                    EntireStock = Convert.ToBoolean(sqlReader["Entire_Stock"]);
                    // Convert.ToString yields an empty string for DBNull, so a null date column
                    // skips the assignment instead of throwing.
                    if (!string.IsNullOrEmpty(Convert.ToString(sqlReader["Date_Changed_Database"])))
                        DateChangedDatabase = Convert.ToDateTime(sqlReader["Date_Changed_Database"]);
                    Note = sqlReader["Note"].ToString();
                    UpdatePriceFlag = Convert.ToBoolean(sqlReader["Update_Price_Flag"]);
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("Database Operation Error", "Get Part Material Details", ex.Message);
                return false;
            }

            // Runs only after a successful read, so the derived stock dimensions always match the
            // Shape and dimensions just loaded.
            StockDiameter = GetStockDiameter();
            StockWidth = GetStockWidth();
            StockThickness = GetStockThickness();
            return true;
        }
        /// <summary>
        /// Returns false without touching the database when PartNumber is null or empty. It also
        /// changes several properties as a side effect: DetailNumber when it was 0, plus Density
        /// and SpecificGravity.
        /// </summary>
        public bool StoreData()
        {

            if (string.IsNullOrEmpty(PartNumber))
                return false;

            string partNumber1 = StringFunctions.ConvertToDoubleQuotes(PartNumber);
            string altKey1 = StringFunctions.ConvertToDoubleQuotes(AlternateKey);

            // Booleans become 1 or 0 and are written into the SQL text as literals.
            int iIsCustom = IsCustom == true ? 1 : 0;
            int iUpdatePriceFlag = UpdatePriceFlag == true ? 1 : 0;
            int iInclSGA = InclSGA == true ? 1 : 0;
            int iInclProfit = InclProfit == true ? 1 : 0;
            int iEntireStock = EntireStock == true ? 1 : 0;

            // Converting a double to double leaves the value as it is, so the stored weight equals
            // Weight.
            double dWeight = Convert.ToDouble(Weight, CultureInfo.CurrentCulture);

            bool bNew = true;
            // A detail number of 0 means "next free slot". With 3 rows already under this part,
            // alternate key, version and state, DetailNumber becomes 4. This count is outside the
            // try block, so any exception here reaches the caller.
            if (DetailNumber == 0)
            {
                string sqlSearch1 = $"SELECT * FROM Part_Material WHERE Part_Number = {partNumber1} " +
                    $"AND Alternate_Key = {altKey1} " +
                    $"AND Version = {Version} AND State = {State}";
                Table eT1 = new();
                int iCount = Convert.ToInt16(eT1.GetSqlCount("Part_Material", sqlSearch1));
                DetailNumber = iCount + 1;
            }

            // Runs for both supplied and derived detail numbers. A matching row switches the
            // statement from INSERT to UPDATE.
            string sqlSearch = $"SELECT * FROM Part_Material WHERE Part_Number = {partNumber1} " +
                $"AND Alternate_Key = {altKey1} AND Version = {Version} AND State = {State} AND Detail_Number = {DetailNumber}";
            Table eT2 = new();
            if (eT2.GetSqlCount("Part_Material", sqlSearch) > 0)
                bNew = false;

            TableMaterial eTableMaterial = new();
            // Replaces any Density the caller set with the value TableMaterial.UpdateDensity
            // returns for the item and unit type, so the stored density and specific gravity
            // always come from that lookup.
            Density = eTableMaterial.UpdateDensity(ItemNumber, UnitType);

            // For unit type 0, a density of 0.283 gives 0.283 × 27.68 = 7.83344. For any other
            // unit type, SpecificGravity equals Density.
            if (UnitType == 0)
                SpecificGravity = Density * 27.68;
            else
                SpecificGravity = Density;

            string sqlString = "INSERT INTO Part_Material " +
                "(Part_Number, Alternate_Key, Version, State, Detail_Number, Item_Number, Item_Name, Description, Family, Speed_Feed, " +
                "Measure_Sell, Markup, Unit_Type, Shape, Dim_1, Dim_2, Dim_3, Length, Weight, Density, Specific_Gravity, " +
                "Cross_Sectional_Area, Stock_Weight, Is_Custom, Incl_SGA, Incl_Profit, Entire_Stock, Date_Changed_Database, Note, " +
                "Update_Price_Flag) " +
                "VALUES (@Part_Number, @Alternate_Key, " +
                $"{Version}, {State}, {DetailNumber}, " +
                "@Item_Number, @Item_Name, @Description, @Family, " +
                $"@Speed_Feed, {MeasureSell}, @Markup, {UnitType}, " +
                $"{Shape}, @Dim_1, @Dim_2, @Dim_3, " +
                "@Length, @Weight, @Density, @Specific_Gravity, " +
                "@Cross_Sectional_Area, @Stock_Weight, " +
                $"{iIsCustom}, {iInclSGA}, {iInclProfit}, {iEntireStock}, " +
                $"@Date_Changed_Database, @Note, {iUpdatePriceFlag})";
            // The UPDATE leaves the five key columns unchanged and matches on them in its WHERE
            // clause, so it rewrites only the data columns of the existing row.
            if (!bNew)
            {
                sqlString = "UPDATE Part_Material SET " +
                    "Item_Number=@Item_Number, Item_Name=@Item_Name, Description=@Description, Family=@Family, Speed_Feed=@Speed_Feed,  " +
                    "Measure_Sell=" + MeasureSell + ", " +
                    $"Markup=@Markup, Unit_Type={UnitType}, Shape={Shape}, Dim_1=@Dim_1, Dim_2=@Dim_2, Dim_3=@Dim_3, Length=@Length, " +
                    "Weight=@Weight, Density=@Density, Specific_Gravity=@Specific_Gravity, Cross_Sectional_Area=@Cross_Sectional_Area, Stock_Weight=@Stock_Weight, " +
                    $"Is_Custom={iIsCustom}, Incl_SGA={iInclSGA}, Incl_Profit={iInclProfit}, Entire_Stock={iEntireStock}, " +
                    $"Date_Changed_Database=@Date_Changed_Database, Note=@Note, Update_Price_Flag={iUpdatePriceFlag}" +
                    " WHERE Part_Number = @Part_Number AND Alternate_Key = @Alternate_Key " +
                    $"AND Version = {Version} AND State = {State} AND Detail_Number = {DetailNumber}";
            }
            try
            {
                // One parameter set serves both statements. Every placeholder used by either the
                // INSERT or the UPDATE is added, and null strings are sent as empty strings.
                using var sqlConnection = new SqlConnection(sqlConnectString);
                using var sqlCommand = new SqlCommand(sqlString, sqlConnection);
                // Built explicitly, so the DateTime value is passed through as-is. Neither
                // statement changes DateChangedDatabase itself; callers must set it if they want a
                // new timestamp.
                SqlParameter sqlParameter = new("@Date_Changed_Database", DateChangedDatabase);
                sqlCommand.Parameters.Add(sqlParameter);
                sqlCommand.Parameters.AddWithValue("@Part_Number", PartNumber ?? string.Empty);
                sqlCommand.Parameters.AddWithValue("@Alternate_Key", AlternateKey ?? string.Empty);
                sqlCommand.Parameters.AddWithValue("@Item_Number", ItemNumber ?? string.Empty);
                sqlCommand.Parameters.AddWithValue("@Item_Name", ItemName ?? string.Empty);
                sqlCommand.Parameters.AddWithValue("@Description", Description ?? string.Empty);
                sqlCommand.Parameters.AddWithValue("@Family", Family ?? string.Empty);
                sqlCommand.Parameters.AddWithValue("@Speed_Feed", SpeedFeed ?? string.Empty);
                sqlCommand.Parameters.AddWithValue("@Note", Note ?? string.Empty);
                sqlCommand.Parameters.AddWithValue("@Markup", Markup);
                sqlCommand.Parameters.AddWithValue("@Dim_1", Dimension1);
                sqlCommand.Parameters.AddWithValue("@Dim_2", Dimension2);
                sqlCommand.Parameters.AddWithValue("@Dim_3", Dimension3);
                sqlCommand.Parameters.AddWithValue("@Length", Length);
                sqlCommand.Parameters.AddWithValue("@Weight", dWeight);
                sqlCommand.Parameters.AddWithValue("@Density", Density);
                sqlCommand.Parameters.AddWithValue("@Specific_Gravity", SpecificGravity);
                sqlCommand.Parameters.AddWithValue("@Cross_Sectional_Area", CrossSectionalArea);
                sqlCommand.Parameters.AddWithValue("@Stock_Weight", StockWeight);
                sqlConnection.Open();
                var sqlRowsAffected = sqlCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("Database Operation Error", "Store Part Material Details", ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// setField is written into the SELECT list and the ORDER BY clause as-is, so it must be a
        /// valid column name or expression. outList is whatever list Table.GetSqlStringList returns
        /// for that query.
        /// </summary>
        public void GetSqlStringDistinctList(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setField, out List<string> outList)
        {
            string partNumber = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string altKey = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);

            string sqlString = $"SELECT DISTINCT {setField} FROM Part_Material " +
                $"WHERE Part_Number = {partNumber} " +
                $"AND Alternate_Key = {altKey} " +
                $"AND Version = {setVersion} AND State = {setState} ORDER BY {setField}";

            Table eTable = new();
            eTable.GetSqlStringList(sqlString, out List<string> tempList, true);
            outList = tempList;
        }
        /// <summary>
        /// Passes the table, the field and a full SELECT to Table.GetSqlCountField. The Int16
        /// conversion throws if that result exceeds 32767.
        /// </summary>
        public int GetCount(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setField)
        {
            string partNumber = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string altKey = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);

            string sqlString = $"SELECT * FROM Part_Material " +
                $"WHERE Part_Number = {partNumber} " +
                $"AND Alternate_Key = {altKey} " +
                $"AND Version = {setVersion} AND State = {setState}";

            Table eTable = new();
            int iValue = Convert.ToInt16(eTable.GetSqlCountField("Part_Material", setField, sqlString));
            return iValue;
        }
        public int GetCountDistinct(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setField)
        {
            string partNumber = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string altKey = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);

            // GetSqlCountDistinct takes the condition alone and adds its own WHERE.
            string sqlString = $"Part_Number = {partNumber} " +
                $"AND Alternate_Key = {altKey} " +
                $"AND Version = {setVersion} AND State = {setState}";

            Table eTable = new();
            return eTable.GetSqlCountDistinct("Part_Material", setField, sqlString);
        }
        /// <summary>
        /// A detail number of 0 drops the Detail_Number condition, so the query covers every detail
        /// row of the part version and state. The value returned is whatever Table.GetSqlString
        /// picks from those rows.
        /// </summary>
        public string GetString(string setPartNumber, string setAlternateKey, int setVersion, int setState, int setDetailNumber, string setField)
        {
            string partNumber = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string altKey = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);

            string sqlString = $"SELECT {setField} FROM Part_Material " +
                $"WHERE Part_Number = {partNumber} " +
                $"AND Alternate_Key = {altKey} " +
                $"AND Version = {setVersion} AND State = {setState} AND Detail_Number = {setDetailNumber}";
            if (setDetailNumber == 0)
            {
                sqlString = $"SELECT {setField} FROM Part_Material " +
                    $"WHERE Part_Number = {partNumber} " +
                    $"AND Alternate_Key = {altKey} " +
                    $"AND Version = {setVersion} AND State = {setState}";
            }
            Table eTable = new();
            // A false return from the helper becomes an empty string, so a missing row and an
            // empty stored value look the same to callers.
            if (!eTable.GetSqlString(sqlString, out string strValue, false))
                return string.Empty;
            return strValue;
        }
        /// <summary>
        /// Returns 0 whenever Table.GetSqlDouble reports failure, so a missing row and a stored
        /// zero look the same to callers.
        /// </summary>
        public double GetDouble(string setPartNumber, string setAlternateKey, int setVersion, int setState, int setDetailNumber, string setField)
        {
            string partNumber = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string altKey = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);

            string sqlString = $"SELECT {setField} FROM Part_Material " +
                $"WHERE Part_Number = {partNumber} " +
                $"AND Alternate_Key = {altKey} " +
                $"AND Version = {setVersion} AND State = {setState} AND Detail_Number = {setDetailNumber}";

            Table eTable = new();
            if (!eTable.GetSqlDouble(sqlString, out double dValue))
                return 0;
            return dValue;
        }
        /// <summary>
        /// Follows the same pattern as GetDouble: a failed lookup returns 0.
        /// </summary>
        public int GetInteger(string setPartNumber, string setAlternateKey, int setVersion, int setState, int setDetailNumber, string setField)
        {
            string partNumber = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string altKey = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);

            string sqlString = $"SELECT {setField} FROM Part_Material " +
                $"WHERE Part_Number = {partNumber} " +
                $"AND Alternate_Key = {altKey} " +
                $"AND Version = {setVersion} AND State = {setState} AND Detail_Number = {setDetailNumber}";

            Table eTable = new();
            if (!eTable.GetSqlInteger(sqlString, out int iValue))
                return 0;
            return iValue;
        }
        /// <summary>
        /// Only shapes 11 and 12 have a diameter, taken from Dimension1. Every other shape,
        /// including any code not listed, gives 0.
        /// </summary>
        public double GetStockDiameter()
        {
            return Shape switch
            {
                0 or 1 or 2 or 3 or 4 or 5 or 6 or 7 or 8 or 9 or 15 => 0,
                11 or 12 => Dimension1,
                _ => 0,
            };
        }
        /// <summary>
        /// Shapes 1 and 2 take width from Dimension2, and shapes 3, 8–10 and 13–15 take it from
        /// Dimension1. For example, shape 1 with dimensions 0.5, 4, 2 gives width 4. Shape 4 is not
        /// listed and falls to the default 0.
        /// </summary>
        public double GetStockWidth()
        {
            return Shape switch
            {
                0 or 5 or 6 or 7 or 11 or 12 => 0,
                1 or 2 => Dimension2,
                3 or 8 or 9 or 10 or 13 or 14 or 15 => Dimension1,
                _ => 0,
            };
        }
        /// <summary>
        /// Follows the same grouping as GetStockWidth but shifted one dimension along. Shapes 1 and
        /// 2 use Dimension3, and shapes 3, 8–10 and 13–15 use Dimension2. Shape 1 with dimensions
        /// 0.5, 4, 2 gives thickness 2.
        /// </summary>
        public double GetStockThickness()
        {
            return Shape switch
            {
                0 or 4 or 5 or 6 or 7 or 11 or 12 => 0,
                1 or 2 => Dimension3,
                3 or 8 or 9 or 10 or 13 or 14 or 15 => Dimension2,
                _ => 0,
            };
        }
    }
    /// <summary>
    /// One entry per Part_Material_Array row, filled by FillPartMaterialArray. Index holds
    /// Detail_Number_Array, Number holds Item_Number and SpeedFeed holds Speed_Feed.
    /// </summary>
    public class PartMaterialArray
    {
        public PartMaterialArray() { }
        public int Index
        {
            get; set;
        }
        public string Number
        {
            get; set;
        }
        public string SpeedFeed
        {
            get; set;
        }
    }
}
