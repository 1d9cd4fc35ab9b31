/*
 * Reads, writes and derives values for one row of PELPartMaterialDetailDim, keyed by part number,
 * alternate key, version, state and detail number. GetData first counts matching rows through
 * Table, then loads every stored column into the properties and derives length, width and
 * thickness from Shape. StoreData counts on the same key to choose between an INSERT and an UPDATE
 * built from the current properties. GetDouble and GetInteger fetch one named column for any key
 * without touching the properties. CalculatePartWeight also uses Shape, stock and unit values that
 * GetData does not load, so a caller sets those before calling it.
 */
using Microsoft.Data.SqlClient;
using System;

namespace JalviNor
{
    public class TablePartMaterialDimension
    {
        /// <summary>
        /// Used only by GetData's direct read; the count, store and single-value queries go through
        /// Table instead.
        /// </summary>
        private readonly string sqlConnectString;

        private readonly DatabaseInit databaseInit = new();

        /// <summary>
        /// Used only by CalculatePartWeight to convert the stock weight per unit into the part's
        /// unit.
        /// </summary>
        private readonly UnitConversion unitConv = new();

        public TablePartMaterialDimension()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(DatabaseNames.MTEST10Database);
            // These defaults hold until GetData or a caller overwrites them; Version and
            // DetailNumber stay 0, so StoreData refuses to save until DetailNumber is set above
            // zero.
            AlternateKey = "*";

            State = 1;

            Shape = 0;

            UnitStock = -1;

            UnitPart = -1;
        }

        // get/set defaults

        #region PROPERTIES --------------------------------------------------------<

        public string PartNumber { get; set; }

        public string AlternateKey { get; set; }

        public int Version { get; set; }

        public int State { get; set; }

        public int DetailNumber { get; set; }

        public int Process { get; set; }

        public double Dimension1 { get; set; }

        public double Dimension2 { get; set; }

        public double Dimension3 { get; set; }

        public double Dimension4 { get; set; }

        public double Dimension5 { get; set; }

        public double Dimension6 { get; set; }

        public double Dimension7 { get; set; }

        public double Dimension8 { get; set; }

        public int GrainDirection { get; set; }

        public double CrossSectionalArea { get; set; }

        public double WeightPerPiece { get; set; }

        public double NetWeight { get; set; }

        public double PartsPer { get; set; }

        public double RemainingStock { get; set; }

        public bool IsBlank { get; set; }

        public double BlankWeight { get; set; }

        public double PartsPerBlank { get; set; }

        public double Coverage { get; set; }

        public double Area { get; set; }

        public double SurfaceArea { get; set; }

        public double Volume { get; set; }

        public int CalculationType { get; set; }

        public int UnitDimension { get; set; }

        public string Note { get; set; }

        /// <summary>
        /// Compared with Shapes values by the weight and dimension methods; it is not read from or
        /// written to the table.
        /// </summary>
        public int Shape { get; set; }

        /// <summary>
        /// Inch selects factor 13 in CalculatePartWeight and any other value selects 23; it is also
        /// the source unit for the conversion to UnitPart.
        /// </summary>
        public int UnitStock { get; set; }

        public int UnitPart { get; set; }

        /// <summary>
        /// StockLength and StockWeight are inputs for CalculatePartWeight only and are not stored
        /// in the table.
        /// </summary>
        public double StockLength { get; set; }

        public double StockWeight { get; set; }

        /// <summary>
        /// Set by CalculatePartWeight, as a product or a sum of Dimension1 and Dimension2 depending
        /// on Shape.
        /// </summary>
        public double PartSize { get; set; }

        /// <summary>
        /// PartLength, PartWidth and PartThickness are recomputed at the end of a successful
        /// GetData.
        /// </summary>
        public double PartLength { get; set; }

        public double PartWidth { get; set; }

        public double PartThickness { get; set; }

        #endregion

        /// <summary>
        /// The key arguments are copied into the properties first, so they stay set even when no
        /// row exists or the read fails.
        /// </summary>
        public bool GetData(string setPartNumber, string setAlternateKey, int setPartVersion, int setPartState, int setDetailNumber)
        {
            string keyPartNumber = StringFunctions.ConvertToDoubleQuotes(setPartNumber);

            string keyAlternateKey = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);

            PartNumber = setPartNumber;

            AlternateKey = setAlternateKey;

            Version = setPartVersion;

            State = setPartState;

            DetailNumber = setDetailNumber;

            Table table = new();

            // The existence count uses key strings from ConvertToDoubleQuotes, while the read
            // below passes the same keys as parameters.
            string sqlQuery = $"PartNumber = {keyPartNumber} AND AlternateKey = {keyAlternateKey} AND Version = {Version} AND State = {State} AND DetailNumber = {DetailNumber}";

            long count = table.GetSqlCount("PELPartMaterialDetailDim", sqlQuery);

            // A zero or negative count returns false before any connection opens, and only the key
            // properties have changed.
            if (count <= 0)
            {
                return false;
            }

            // Shape, the unit and stock properties and the derived dimensions are not in this
            // column list and keep their in-memory values.
            string sqlCommand = $"SELECT PartNumber, AlternateKey, Version, State, DetailNumber, Process, Dimension1, Dimension2, Dimension3, Dimension4, Dimension5, Dimension6, Dimension7, Dimension8," +
                $" GrainDirection, CrossSectionalArea, WeightPerPiece, NetWeight, PartsPer, RemainingStock, IsBlank, BlankWeight, PartsPerBlank, Coverage, Area, SurfaceArea, Volume, CalculationType, UnitDimension, Note" +
                $" FROM PELPartMaterialDetailDim WHERE PartNumber = @PartNumber AND AlternateKey = @AlternateKey AND Version = {Version} AND State = {State} AND DetailNumber = {DetailNumber}";

            try
            {
                using SqlConnection connection = new(sqlConnectString);

                using SqlCommand command = new(sqlCommand, connection);

                command.Parameters.Add(new SqlParameter("@PartNumber", setPartNumber ?? string.Empty));

                command.Parameters.Add(new SqlParameter("@AlternateKey", setAlternateKey ?? string.Empty));

                connection.Open();

                using SqlDataReader dataReader = command.ExecuteReader();

                // If several rows matched the key, the loop leaves the last row's values in the
                // properties.
                while (dataReader.Read())
                {
                    PartNumber = dataReader["PartNumber"].ToString();

                    AlternateKey = dataReader["AlternateKey"].ToString();

                    // Integer columns pass through Convert.ToInt16, so a stored value outside
                    // -32768 to 32767 throws OverflowException, which is caught below and returns
                    // false.
                    Version = Convert.ToInt16(dataReader["Version"]);

                    State = Convert.ToInt16(dataReader["State"]);

                    DetailNumber = Convert.ToInt16(dataReader["DetailNumber"]);

                    Process = Convert.ToInt16(dataReader["Process"]);

                    // A NULL in any numeric or bit column makes the Convert call throw, which also
                    // ends in the catch with the properties partly filled.
                    Dimension1 = Convert.ToDouble(dataReader["Dimension1"]);

                    Dimension2 = Convert.ToDouble(dataReader["Dimension2"]);

                    Dimension3 = Convert.ToDouble(dataReader["Dimension3"]);

                    Dimension4 = Convert.ToDouble(dataReader["Dimension4"]);

                    Dimension5 = Convert.ToDouble(dataReader["Dimension5"]);

                    Dimension6 = Convert.ToDouble(dataReader["Dimension6"]);

                    Dimension7 = Convert.ToDouble(dataReader["Dimension7"]);

                    Dimension8 = Convert.ToDouble(dataReader["Dimension8"]);

                    GrainDirection = Convert.ToInt16(dataReader["GrainDirection"]);

                    CrossSectionalArea = Convert.ToDouble(dataReader["CrossSectionalArea"]);

                    WeightPerPiece = Convert.ToDouble(dataReader["WeightPerPiece"]);

                    NetWeight = Convert.ToDouble(dataReader["NetWeight"]);

                    PartsPer = Convert.ToDouble(dataReader["PartsPer"]);

                    RemainingStock = Convert.ToDouble(dataReader["RemainingStock"]);

                    IsBlank = Convert.ToBoolean(dataReader["IsBlank"]);

                    BlankWeight = Convert.ToDouble(dataReader["BlankWeight"]);

                    PartsPerBlank = Convert.ToDouble(dataReader["PartsPerBlank"]);

                    Coverage = Convert.ToDouble(dataReader["Coverage"]);

                    Area = Convert.ToDouble(dataReader["Area"]);

                    SurfaceArea = Convert.ToDouble(dataReader["SurfaceArea"]);

                    Volume = Convert.ToDouble(dataReader["Volume"]);

                    CalculationType = Convert.ToInt16(dataReader["CalculationType"]);

                    UnitDimension = Convert.ToInt16(dataReader["UnitDimension"]);

                    // A NULL Note becomes an empty string.
                    Note = dataReader["Note"].ToString();
                }
            }
            catch (Exception ex)
            {
                // After a failure, PartLength, PartWidth and PartThickness are not recomputed and
                // keep their earlier values.
                ErrorCatch.ShowErrorMessage("SyleLioDb.TablePartMaterialDimension", "GetData", ex.Message);

                return false;
            }

            // These depend on Shape, which GetData does not load, so they follow whatever Shape
            // already held (0 after construction).
            PartLength = GetPartLength();

            PartWidth = GetPartWidth();

            PartThickness = GetPartThickness();

            return true;
        }

        /// <summary>
        /// Needs a non-empty PartNumber and a DetailNumber above zero; otherwise it returns false
        /// and writes nothing.
        /// </summary>
        public bool StoreData()
        {
            if (string.IsNullOrEmpty(PartNumber))
            {
                return false;
            }

            string keyPartNumber = StringFunctions.ConvertToDoubleQuotes(PartNumber);

            string keyAlternateKey = StringFunctions.ConvertToDoubleQuotes(AlternateKey);

            string keyNote = StringFunctions.ConvertToDoubleQuotes(Note);

            // The bool is turned into 1 or 0 so it can be formatted into the SQL text as a bit
            // value.
            int isBlank = IsBlank ? 1 : 0;

            if (DetailNumber <= 0)
            {
                return false;
            }

            bool isNew = true;

            #region SQL COMMAND <

            Table table = new();

            string sqlQuery = $"PartNumber = {keyPartNumber} AND AlternateKey = {keyAlternateKey} AND Version = {Version} AND State = {State} AND DetailNumber = {DetailNumber}";

            // The same five-part key as GetData decides the command: any existing row means
            // UPDATE, none means INSERT.
            long count = table.GetSqlCount("PELPartMaterialDetailDim", sqlQuery);

            if (count > 0)
            {
                isNew = false;
            }

            // Placeholders {0} to {29} are filled by position at the string.Format call below; the
            // key strings and the note go in as returned by ConvertToDoubleQuotes, and numbers go
            // in bare.
            string sqlCommand = "INSERT INTO PELPartMaterialDetailDim (PartNumber, AlternateKey, Version, State, DetailNumber, Process, Dimension1, Dimension2, Dimension3, Dimension4, Dimension5, " +
            "Dimension6, Dimension7, Dimension8, GrainDirection, CrossSectionalArea, WeightPerPiece, NetWeight, PartsPer, RemainingStock, IsBlank, BlankWeight, PartsPerBlank, Coverage, Area, " +
            " SurfaceArea, Volume, CalculationType, UnitDimension, Note) VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}," +
            " {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}, {23}, {24}," +
            " {25}, {26}, {27}, {28}, {29})";

            if (!isNew)
            {
                // The UPDATE reuses the INSERT's argument indexes, with 0 to 4 as the WHERE key
                // and 5 to 29 as the values, so one argument list serves both templates and its
                // order must match both.
                sqlCommand = "UPDATE PELPartMaterialDetailDim SET Process = {5}, Dimension1 = {6}, Dimension2 = {7}, Dimension3 = {8}, Dimension4 = {9}, Dimension5 = {10}, Dimension6 = {11}, Dimension7 = {12}, Dimension8 = {13}," +
                " GrainDirection = {14}, CrossSectionalArea = {15}, WeightPerPiece = {16}, NetWeight = {17}, PartsPer = {18}, RemainingStock = {19}, IsBlank = {20}, BlankWeight = {21}, PartsPerBlank = {22}, Coverage = {23}, Area = {24}," +
                " SurfaceArea = {25}, Volume = {26}, CalculationType = {27}, UnitDimension = {28}, Note = {29} WHERE PartNumber = {0} AND AlternateKey = {1} AND Version = {2} AND State = {3} AND DetailNumber = {4}";
            }

            // InvariantCulture keeps a period as the decimal separator on any machine culture, so
            // 12.5 is written as 12.5 rather than 12,5.
            string sqlStoreData = string.Format(System.Globalization.CultureInfo.InvariantCulture, sqlCommand, keyPartNumber, keyAlternateKey, Version, State, DetailNumber, Process,
                Dimension1, Dimension2, Dimension3, Dimension4, Dimension5, Dimension6, Dimension7, Dimension8, GrainDirection, CrossSectionalArea, WeightPerPiece, NetWeight,
                PartsPer, RemainingStock, isBlank, BlankWeight, PartsPerBlank, Coverage, Area, SurfaceArea, Volume, CalculationType, UnitDimension, keyNote);

            // The result of Table.StoreData is passed straight back to the caller.
            if (!table.StoreData("PELPartMaterialDetailDim", string.Empty, sqlStoreData))
            {
                return false;
            }

            #endregion

            return true;
        }

        /// <summary>
        /// The column named by setField goes through QuoteColumn; a failed lookup returns 0, so
        /// callers cannot tell it from a stored zero, and no property changes.
        /// </summary>
        public double GetDouble(string setPartNumber, string setAlternateKey, int setVersion, int setState, int setDetailNumber, string setField)
        {
            string partNumber = StringFunctions.ConvertToDoubleQuotes(setPartNumber);

            string alKey = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);

            string sqlQuery = $"SELECT {QuoteColumn(setField)} FROM PELPartMaterialDetailDim WHERE PartNumber = {partNumber} AND AlternateKey = {alKey} AND Version = {setVersion} AND State = {setState} AND DetailNumber = {setDetailNumber}";

            Table table = new();

            if (!table.GetSqlDouble(sqlQuery, out double tmpPrice))
            {
                return 0;
            }

            return tmpPrice;
        }

        /// <summary>
        /// Works like GetDouble, but reads the value through GetSqlInteger and returns 0 when the
        /// lookup fails.
        /// </summary>
        public int GetInteger(string setPartNumber, string setAlternateKey, int setVersion, int setState, int setDetailNumber, string setField)
        {
            string partNumber = StringFunctions.ConvertToDoubleQuotes(setPartNumber);

            string alKey = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);

            string sqlQuery = $"SELECT {QuoteColumn(setField)} FROM PELPartMaterialDetailDim WHERE PartNumber = {partNumber} AND AlternateKey = {alKey} AND Version = {setVersion} AND State = {setState} AND DetailNumber = {setDetailNumber}";

            Table table = new();

            if (!table.GetSqlInteger(sqlQuery, out int tmpValue))
            {
                return 0;
            }

            return tmpValue;
        }

        /// <summary>
        /// SqlCommandBuilder.QuoteIdentifier wraps the name in square brackets and doubles any
        /// closing bracket inside it, so Area becomes [Area].
        /// </summary>
        private static string QuoteColumn(string field)
        {
            using SqlCommandBuilder builder = new();

            return builder.QuoteIdentifier(field ?? string.Empty);
        }

        #region PART WEIGHT METHODS ----------------------------------------------------<

        // CALCULATE PART WEIGHT PER PIECE
        // ENSURE Dimension1 THROUGH Dimension 8 ARE SET CORRECT

        public double CalculatePartWeight()
        {
            // WeightPerPiece is reset first, so any path that computes nothing returns 0.
            WeightPerPiece = 0;

            // IsBlank is recomputed here and overwrites any value loaded by GetData; both
            // BlankWeight and PartsPerBlank must be positive.
            IsBlank = BlankWeight > 0 && PartsPerBlank > 0;

            // For these shapes Dimension1 is taken as the weight itself, with no unit conversion
            // and no change to PartSize.
            if (Shape == (int)Shapes.Solid || Shape == (int)Shapes.Forging || Shape == (int)Shapes.Casting || Shape == (int)Shapes.Expression)
            {
                WeightPerPiece = Dimension1;

                return WeightPerPiece;
            }

            double unitFactor;

            // For these shapes weight is computed only when IsBlank is true; otherwise 0 is
            // returned and PartSize keeps its old value.
            if (Shape == (int)Shapes.BarRound || Shape == (int)Shapes.Bellows || Shape == (int)Shapes.Pipe)
            {
                // Calc weight of piece (length x width)

                if (IsBlank)
                {
                    // Example: Dimension1 4 and Dimension2 3 give a PartSize of 12.
                    PartSize = Dimension1 * Dimension2;

                    if (UnitStock == (int)Units.Inch)
                    {
                        unitFactor = 13.0f;
                    }
                    else
                    {
                        unitFactor = 23.0f;
                    }

                    // Example: StockWeight 26, StockLength 2 and Inch give 26 / (2 × 13) = 1. A
                    // StockLength of 0 does not throw but yields infinity, or NaN if StockWeight
                    // is also 0.
                    double stockSizeWeight = StockWeight / (StockLength * unitFactor);

                    double stockSizeWeightFactor = unitConv.GetUnitConvert(UnitStock, UnitPart, (int)PropertyTypes.PElPartMaterialDetailDim);

                    double unitedStockSizeWeight = stockSizeWeight * stockSizeWeightFactor;

                    // With a conversion factor of 1, the example gives 12 × 1 = 12.
                    WeightPerPiece = PartSize * unitedStockSizeWeight;
                }

                return WeightPerPiece;
            }

            // Weight bar or tube; (length + width)

            PartSize = Dimension1 + Dimension2;

            if (UnitStock == (int)Units.Inch)
            {
                unitFactor = 13.0f;
            }
            else
            {
                unitFactor = 23.0f;
            }

            double stockSizeWeightX = StockWeight / (StockLength * unitFactor);

            // This converts from UnitStock to UnitPart in the same way as the blank branch above.
            double stockSizeWeightFactorX = unitConv.GetUnitConvert(UnitStock, UnitPart, (int)PropertyTypes.PElPartMaterialDetailDim);

            double unitedStoryWeight = stockSizeWeightX * stockSizeWeightFactorX;

            WeightPerPiece = PartSize * unitedStoryWeight;

            return WeightPerPiece;
        }

        /// <summary>
        /// Only the listed shapes report Dimension1 as length; every other Shape, including the
        /// solid and casting kinds, gives 0.
        /// </summary>
        public double GetPartLength()
        {
            double tmpLength = 0;

            switch (Shape)
            {
                case (int)Shapes.Sheet:
                case (int)Shapes.BarSquare:
                case (int)Shapes.BarOctagon:
                case (int)Shapes.BarHex:
                case (int)Shapes.Plate:
                case (int)Shapes.PlateCplt:
                case (int)Shapes.PlatePlate:
                case (int)Shapes.PlateNotch:
                case (int)Shapes.Tube:
                case (int)Shapes.TubeSquare:
                case (int)Shapes.Angle:
                case (int)Shapes.Channel:
                case (int)Shapes.BarRectangle:
                case (int)Shapes.Extrusion:
                    tmpLength = Dimension1;
                    break;
                // This group returns Dimension1 too, the same result as the group above.
                case (int)Shapes.BarRound:
                case (int)Shapes.Bellows:
                case (int)Shapes.Pipe:
                    tmpLength = Dimension1;
                    break;
            }

            return tmpLength;
        }

        /// <summary>
        /// Only Angle has a width, taken from Dimension4; every other shape gives 0.
        /// </summary>
        public double GetPartWidth()
        {
            double tmpWidth = 0;

            if (Shape == (int)Shapes.Angle)
            {
                tmpWidth = Dimension4;
            }

            return tmpWidth;
        }

        /// <summary>
        /// Only Angle has a thickness, taken from Dimension5; every other shape gives 0.
        /// </summary>
        public double GetPartThickness()
        {
            double tmpThickness = 0;

            if (Shape == (int)Shapes.Angle)
            {
                tmpThickness = Dimension5;
            }

            return tmpThickness;
        }

        #endregion
    }
}
