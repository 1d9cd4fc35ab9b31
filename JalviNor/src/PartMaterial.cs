/*
 * Reads material and dimension values for one material detail of a part, and can convert them to a
 * unit the caller picks. Every getter takes the same key: part number, alternate key, version,
 * state and detail number. Each reads one named column through the TablePartMaterial or
 * TablePartMaterialDimension helper. Several getters first read StockShape to pick the column, and
 * return 0.0 for shapes they do not list. When setConvertUnit is not -1, the getter reads the
 * stored unit code; if it differs, the value is multiplied by a UnitConversion factor for the
 * matching quantity category, such as linear, load, area, volume or density.
 */
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using JalviNor.Tables.Part;

namespace JalviNor
    {
    public class PartMaterial
        {
        /// <summary>
        /// The four helpers are created once per PartMaterial and shared by every getter. tablePart
        /// answers part-level lookups keyed without a detail number. The two material helpers also
        /// take setDetailNumber, so each detail of a part can hold its own values.
        /// </summary>
        readonly TablePart tablePart = new TablePart();
        readonly TablePartMaterial tablePartMaterial = new TablePartMaterial();
        readonly TablePartMaterialDimension tablePartMaterialDimension = new TablePartMaterialDimension();
        readonly UnitConversion unitConv = new UnitConversion();

        public PartMaterial()
            {
            }

        public int FindMaterialDetail(string setPartNumber, string setAlternateKey,
                                      long setVersion, string setPartMaterial)
            {
            int intDetail = -1;
            return (intDetail);
            }

        //=============================================================================
        public int GetStockShape(string setPartNumber, string setAlternateKey,
                                 int setPartVersion, int setPartState, int setDetailNumber)
            {
            // Returns the raw StockShape code for this detail with no unit handling. The width,
            // thickness, diameter and wall-thickness getters below branch on these same codes, so
            // a code added here must also be handled in their switch statements.
            return (tablePartMaterial.GetInteger(setPartNumber, setAlternateKey, setPartVersion,
                                                 setPartState, setDetailNumber, "StockShape"));
            }

        //=============================================================================
        public double GetPartLength(string setPartNumber, string setAlternateKey,
                                    int setPartVersion, int setPartState, int setDetailNumber,
                                    int setConvertUnit)
            {
            // Part length comes from the dimension helper, not the material helper, and is read
            // before any unit question is asked.
            double dblLength = tablePartMaterialDimension.GetDouble(
                setPartNumber, setAlternateKey, setPartVersion,
                setPartState, setDetailNumber, "PartLength");

            // A setConvertUnit of -1 means no conversion: the stored value is returned in whatever
            // unit the record uses, and no unit lookup is made at all.
            if (-1 == setConvertUnit)
                {
                return (dblLength);
                }

            // Here the source unit is read from the part row through tablePart, keyed without
            // setDetailNumber. Every detail of the part is therefore treated as sharing this one
            // unit for length.
            int intUnit = tablePart.GetInteger(setPartNumber, setAlternateKey,
                                               setPartVersion, setPartState, "Unit");

            // Equal units skip the factor lookup. Otherwise the value is scaled as horizontal
            // linear measure; for example, a stored 2.0 with a returned factor of 25.4 becomes
            // 50.8.
            if (setConvertUnit != intUnit)
                {
                double dblConvert = unitConv.GetUnitConvert(intUnit, setConvertUnit,
                                                            Constants.kUnitHoriLinear);
                dblLength *= dblConvert;
                }
            return (dblLength);
            }

        //=============================================================================
        public double GetPartWidth(string setPartNumber, string setAlternateKey,
                                   int setPartVersion, int setPartState, int setDetailNumber,
                                   int setConvertUnit)
            {
            // The stock shape decides which dimension column stands for the part's width.
            int intStockShape = tablePartMaterial.GetInteger(setPartNumber, setAlternateKey,
                                                             setPartVersion, setPartState,
                                                             setDetailNumber, "StockShape");
            double dblWidth = 0.0;

            // Shapes 3, 8 and 13 read PartWidth and shape 10 reads OutsideDiameter. Any other
            // shape keeps 0.0, which stays 0.0 after any conversion, although the unit lookup
            // below still runs.
            switch (intStockShape)
                {
                case 3:
                case 8:
                case 13:
                    dblWidth = tablePartMaterialDimension.GetDouble(
                        setPartNumber, setAlternateKey, setPartVersion,
                        setPartState, setDetailNumber, "PartWidth");
                    break;

                case 10:
                    dblWidth = tablePartMaterialDimension.GetDouble(
                        setPartNumber, setAlternateKey, setPartVersion,
                        setPartState, setDetailNumber, "OutsideDiameter");
                    break;
                }

            if (-1 == setConvertUnit)
                {
                return (dblWidth);
                }

            // As in GetPartLength, the unit comes from the part row through tablePart rather than
            // from the material detail row.
            int intUnit = tablePart.GetInteger(setPartNumber, setAlternateKey,
                                               setPartVersion, setPartState, "Unit");

            if (setConvertUnit != intUnit)
                {
                double dblConvert = unitConv.GetUnitConvert(intUnit, setConvertUnit,
                                                            Constants.kUnitHoriLinear);
                dblWidth *= dblConvert;
                }
            return (dblWidth);
            }

        //=============================================================================
        public double GetPartThickness(string setPartNumber, string setAlternateKey,
                                       int setPartVersion, int setPartState, int setDetailNumber,
                                       int setConvertUnit)
            {
            int intStockShape = tablePartMaterial.GetInteger(setPartNumber, setAlternateKey,
                                                             setPartVersion, setPartState,
                                                             setDetailNumber, "StockShape");
            double dblThickness = 0.0;

            // Only shape 10 gets a PartThickness read. Every other shape returns 0.0, converted or
            // not.
            if (10 == intStockShape)
                {
                dblThickness = tablePartMaterialDimension.GetDouble(
                    setPartNumber, setAlternateKey, setPartVersion,
                    setPartState, setDetailNumber, "PartThickness");
                }

            if (-1 == setConvertUnit)
                {
                return (dblThickness);
                }

            // This unit is read from the material detail row with setDetailNumber, whereas
            // GetPartLength and GetPartWidth read it from the part row. The two can give different
            // results if the rows hold different unit codes.
            int intUnit = tablePartMaterial.GetInteger(setPartNumber, setAlternateKey,
                                                       setPartVersion, setPartState,
                                                       setDetailNumber, "Unit");

            if (setConvertUnit != intUnit)
                {
                double dblConvert = unitConv.GetUnitConvert(intUnit, setConvertUnit, Constants.kUnitHoriLinear);
                dblThickness *= dblConvert;
                }
            return (dblThickness);
            }

        //=============================================================================
        public double GetStockLength(string setPartNumber, string setAlternateKey,
                                     int setPartVersion, int setPartState, int setDetailNumber,
                                     int setConvertUnit)
            {
            // Stock length is read from the material row for every shape, with no shape filter.
            double dblLength = tablePartMaterial.GetDouble(setPartNumber, setAlternateKey,
                                                           setPartVersion, setPartState,
                                                           setDetailNumber, "StockLength");

            if (-1 == setConvertUnit)
                {
                return (dblLength);
                }

            int intUnit = tablePartMaterial.GetInteger(setPartNumber, setAlternateKey,
                                                       setPartVersion, setPartState,
                                                       setDetailNumber, "Unit");

            if (setConvertUnit != intUnit)
                {
                // StockShape is queried only when a conversion is needed. Shape 13 is scaled as
                // horizontal linear measure and every other shape as vertical linear measure. The
                // same pair of units can therefore yield different factors depending on the shape.
                if (13 == tablePartMaterial.GetInteger(setPartNumber, setAlternateKey,
                                                       setPartVersion, setPartState,
                                                       setDetailNumber, "StockShape"))
                    {
                    double dblConvert = unitConv.GetUnitConvert(intUnit, setConvertUnit,
                                                                Constants.kUnitHoriLinear);
                    dblLength *= dblConvert;
                    }
                else
                    {
                    double dblConvert = unitConv.GetUnitConvert(intUnit, setConvertUnit,
                                                                Constants.kUnitVertLinear);
                    dblLength *= dblConvert;
                    }
                }
            return (dblLength);
            }

        //=============================================================================
        public double GetStockWeight(string setPartNumber, string setAlternateKey,
                                     int setPartVersion, int setPartState, int setDetailNumber,
                                     int setConvertUnit)
            {
            // StockWeight is read for every shape, with no shape check, straight from the material
            // row.
            double dblWeight = tablePartMaterial.GetDouble(setPartNumber, setAlternateKey,
                                                           setPartVersion, setPartState,
                                                           setDetailNumber, "StockWeight");

            if (-1 == setConvertUnit)
                {
                return (dblWeight);
                }

            int intUnit = tablePartMaterial.GetInteger(setPartNumber, setAlternateKey,
                                                       setPartVersion, setPartState,
                                                       setDetailNumber, "Unit");

            if (setConvertUnit != intUnit)
                {
                // Weight is scaled under the load category rather than a linear one; for example,
                // a stored 10.0 with a returned factor of 0.5 gives 5.0.
                double dblConvert = unitConv.GetUnitConvert(intUnit, setConvertUnit,
                                                            Constants.kUnitLoad);
                dblWeight *= dblConvert;
                }
            return (dblWeight);
            }

        //=============================================================================
        public double GetStockDiameter(string setPartNumber, string setAlternateKey,
                                       int setPartVersion, int setPartState, int setDetailNumber,
                                       int setConvertUnit)
            {
            int intStockShape = tablePartMaterial.GetInteger(setPartNumber, setAlternateKey,
                                                             setPartVersion, setPartState,
                                                             setDetailNumber, "StockShape");
            double dblDiameter = 0.0;

            // Only shapes 4, 5, 11 and 12 carry a StockDiameter. Any other shape returns 0.0
            // whether or not conversion is requested.
            switch (intStockShape)
                {
                case 4:
                case 5:
                case 11:
                case 12:
                    dblDiameter = tablePartMaterial.GetDouble(setPartNumber, setAlternateKey,
                                                              setPartVersion, setPartState,
                                                              setDetailNumber, "StockDiameter");
                    break;
                }

            if (-1 == setConvertUnit)
                {
                return (dblDiameter);
                }

            int intUnit = tablePartMaterial.GetInteger(setPartNumber, setAlternateKey,
                                                       setPartVersion, setPartState,
                                                       setDetailNumber, "Unit");

            if (setConvertUnit != intUnit)
                {
                double dblConvert = unitConv.GetUnitConvert(intUnit, setConvertUnit,
                                                            Constants.kUnitHoriLinear);
                dblDiameter *= dblConvert;
                }
            return (dblDiameter);
            }

        //=============================================================================
        public double GetStockWallThickness(string setPartNumber, string setAlternateKey,
                                            int setPartVersion, int setPartState, int setDetailNumber,
                                            int setConvertUnit)
            {
            int intStockShape = tablePartMaterial.GetInteger(setPartNumber, setAlternateKey,
                                                             setPartVersion, setPartState,
                                                             setDetailNumber, "StockShape");
            double dblWallThick = 0.0;

            // Shape 9 takes its wall thickness from the StockLength column, while shapes 4, 11 and
            // 14 read WallThickness. All other shapes give 0.0.
            switch (intStockShape)
                {
                case 9:
                    dblWallThick = tablePartMaterial.GetDouble(setPartNumber, setAlternateKey,
                                                               setPartVersion, setPartState,
                                                               setDetailNumber, "StockLength");
                    break;

                case 4:
                case 11:
                case 14:
                    dblWallThick = tablePartMaterial.GetDouble(setPartNumber, setAlternateKey,
                                                               setPartVersion, setPartState,
                                                               setDetailNumber, "WallThickness");
                    break;
                }

            if (-1 == setConvertUnit)
                {
                return (dblWallThick);
                }

            int intUnit = tablePartMaterial.GetInteger(setPartNumber, setAlternateKey,
                                                       setPartVersion, setPartState,
                                                       setDetailNumber, "Unit");

            if (setConvertUnit != intUnit)
                {
                // Both sources are scaled with the horizontal linear factor. For shape 9 the same
                // StockLength column is scaled with the vertical factor in GetStockLength, so the
                // two getters can return different numbers for one stored value.
                double dblConvert = unitConv.GetUnitConvert(intUnit, setConvertUnit,
                                                            Constants.kUnitHoriLinear);
                dblWallThick *= dblConvert;
                }
            return (dblWallThick);
            }

        //=============================================================================
        public double GetStockWidth(string setPartNumber, string setAlternateKey,
                                    int setPartVersion, int setPartState, int setDetailNumber,
                                    int setConvertUnit)
            {
            int intStockShape = tablePartMaterial.GetInteger(setPartNumber, setAlternateKey,
                                                             setPartVersion, setPartState,
                                                             setDetailNumber, "StockShape");
            double dblWidth = 0.0;

            // Shapes 3, 4, 5 and 8 through 15 read StockWidth, and shapes 1 and 2 read
            // OutsideDiameter. Shapes 6, 7, 16 and any unlisted code leave 0.0.
            switch (intStockShape)
                {
                case 3:
                case 4:
                case 5:
                case 8:
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                    dblWidth = tablePartMaterial.GetDouble(setPartNumber, setAlternateKey,
                                                           setPartVersion, setPartState,
                                                           setDetailNumber, "StockWidth");
                    break;

                case 1:
                case 2:
                    dblWidth = tablePartMaterial.GetDouble(setPartNumber, setAlternateKey,
                                                           setPartVersion, setPartState,
                                                           setDetailNumber, "OutsideDiameter");
                    break;
                }

            if (-1 == setConvertUnit)
                {
                return (dblWidth);
                }
            // The unit comes from the material detail row, so conversion follows the detail's own
            // unit code.
            int intUnit = tablePartMaterial.GetInteger(setPartNumber, setAlternateKey,
                                                       setPartVersion, setPartState,
                                                       setDetailNumber, "Unit");

            if (setConvertUnit != intUnit)
                {
                double dblConvert = unitConv.GetUnitConvert(intUnit, setConvertUnit,
                                                            Constants.kUnitHoriLinear);
                dblWidth *= dblConvert;
                }
            return (dblWidth);
            }

        //=============================================================================
        public double GetStockThickness(string setPartNumber, string setAlternateKey,
                                        int setPartVersion, int setPartState, int setDetailNumber,
                                        int setConvertUnit)
            {
            int intStockShape = tablePartMaterial.GetInteger(setPartNumber, setAlternateKey,
                                                             setPartVersion, setPartState,
                                                             setDetailNumber, "StockShape");
            double dblThickness = 0.0;

            // Thickness comes from one of three columns by shape. Shapes 3, 8, 9, 10, 13 and 16
            // use StockThickness; 11, 12, 14 and 15 use StockWidth; 1 and 7 use StockLength.
            // Shapes 2, 4, 5, 6 and any other code return 0.0.
            switch (intStockShape)
                {
                case 3:
                case 8:
                case 9:
                case 10:
                case 13:
                case 16:
                    dblThickness = tablePartMaterial.GetDouble(setPartNumber, setAlternateKey,
                                                               setPartVersion, setPartState,
                                                               setDetailNumber, "StockThickness");
                    break;

                case 11:
                case 12:
                case 14:
                case 15:
                    dblThickness = tablePartMaterial.GetDouble(setPartNumber, setAlternateKey,
                                                               setPartVersion, setPartState,
                                                               setDetailNumber, "StockWidth");
                    break;
                case 1:
                case 7:
                    dblThickness = tablePartMaterial.GetDouble(setPartNumber, setAlternateKey,
                                                               setPartVersion, setPartState,
                                                               setDetailNumber, "StockLength");
                    break;
                }

            if (-1 == setConvertUnit)
                {
                return (dblThickness);
                }
            int intUnit = tablePartMaterial.GetInteger(setPartNumber, setAlternateKey,
                                                       setPartVersion, setPartState,
                                                       setDetailNumber, "Unit");

            if (setConvertUnit != intUnit)
                {
                // Whichever column was read, the factor is the horizontal linear one, including
                // for the StockLength values of shapes 1 and 7.
                double dblConvert = unitConv.GetUnitConvert(intUnit, setConvertUnit,
                                                            Constants.kUnitHoriLinear);
                dblThickness *= dblConvert;
                }
            return (dblThickness);
            }

        //=============================================================================
        public double GetStockDensity(string setPartNumber, string setAlternateKey,
                                      int setPartVersion, int setPartState, int setDetailNumber,
                                      int setConvertUnit)
            {
            // Density is read for every shape from the material row.
            double dblStockDensity = tablePartMaterial.GetDouble(setPartNumber, setAlternateKey,
                                                                 setPartVersion, setPartState,
                                                                 setDetailNumber, "StockDensity");

            if (-1 == setConvertUnit)
                {
                return (dblStockDensity);
                }

            int intUnit = tablePartMaterial.GetInteger(setPartNumber, setAlternateKey,
                                                       setPartVersion, setPartState,
                                                       setDetailNumber, "Unit");

            // Conversion needs two tests to pass. The requested unit must differ from the row's
            // Unit, and the helper's UnitType property must also differ from that Unit. If either
            // matches, the stored density is returned unscaled.
            if (setConvertUnit != intUnit)
                {
                int intUnitType = tablePartMaterial.UnitType;
                if (intUnitType != intUnit)
                    {
                    // The factor is looked up under the density category, not a linear or load
                    // one.
                    double dblConvert = unitConv.GetUnitConvert(intUnit, setConvertUnit,
                                                                Constants.kUnitDensity);
                    dblStockDensity *= dblConvert;
                    }
                }
            return (dblStockDensity);
            }

        /// <summary>
        /// Returns the stored StockSpecificGravity with no unit step, for any value of
        /// setConvertUnit.
        /// </summary>
        public double GetStockSpecificGravity(string setPartNumber, string setAlternateKey,
                                              int setPartVersion, int setPartState, int setDetailNumber,
                                              int setConvertUnit)
            {
            double dblStockSpecificGravity = tablePartMaterial.GetDouble(setPartNumber, setAlternateKey,
                                                                 setPartVersion, setPartState,
                                                                 setDetailNumber, "StockSpecificGravity");
            return (dblStockSpecificGravity);
            }

        //=============================================================================
        public double GetPartCrossSectionalArea(string setPartNumber, string setAlternateKey,
                                                int setPartVersion, int setPartState, int setDetailNumber,
                                                int setConvertUnit)
            {
            // Although its name starts with Part, cross-sectional area is read from the material
            // row, not from the dimension helper that GetPartWeight, GetPartVolume and
            // GetPartSurfaceArea use.
            double dblArea = tablePartMaterial.GetDouble(setPartNumber, setAlternateKey,
                                                         setPartVersion, setPartState,
                                                         setDetailNumber, "PartCrossSectionalArea");

            if (-1 == setConvertUnit)
                {
                return (dblArea);
                }

            int intUnit = tablePartMaterial.GetInteger(setPartNumber, setAlternateKey,
                                                       setPartVersion, setPartState,
                                                       setDetailNumber, "Unit");

            if (setConvertUnit != intUnit)
                {
                // Area is scaled under the area category, so the factor is the one UnitConversion
                // gives for areas rather than for lengths.
                double dblConvert = unitConv.GetUnitConvert(intUnit, setConvertUnit,
                                                            Constants.kUnitArea);
                dblArea *= dblConvert;
                }
            return (dblArea);
            }

        //=============================================================================
        public double GetPartWeight(string setPartNumber, string setAlternateKey,
                                    int setPartVersion, int setPartState, int setDetailNumber,
                                    int setConvertUnit)
            {
            // Part weight comes from the dimension helper, while its unit code comes from the
            // material row for the same detail.
            double dblWeight = tablePartMaterialDimension.GetDouble(setPartNumber, setAlternateKey,
                                                                    setPartVersion, setPartState,
                                                                    setDetailNumber, "PartWeight");

            if (-1 == setConvertUnit)
                {
                return (dblWeight);
                }

            int intUnit = tablePartMaterial.GetInteger(setPartNumber, setAlternateKey,
                                                       setPartVersion, setPartState,
                                                       setDetailNumber, "Unit");

            if (setConvertUnit != intUnit)
                {
                // Scaled under the load category, the same as GetStockWeight.
                double dblConvert = unitConv.GetUnitConvert(intUnit, setConvertUnit,
                                                            Constants.kUnitLoad);
                dblWeight *= dblConvert;
                }
            return (dblWeight);
            }

        //=============================================================================
        public double GetPartWeightNet(string setPartNumber, string setAlternateKey,
                                       int setPartVersion, int setPartState, int setDetailNumber,
                                       int setConvertUnit)
            {
            // Follows the GetPartWeight pattern for the PartWeightNet column of the dimension
            // helper. PartUpdate reads a column of the same name from the part table through
            // TablePart instead, which is a separate read.
            double dblWeight = tablePartMaterialDimension.GetDouble(setPartNumber, setAlternateKey,
                                                                    setPartVersion, setPartState,
                                                                    setDetailNumber, "PartWeightNet");

            if (-1 == setConvertUnit)
                {
                return (dblWeight);
                }

            int intUnit = tablePartMaterial.GetInteger(setPartNumber, setAlternateKey,
                                                       setPartVersion, setPartState,
                                                       setDetailNumber, "Unit");

            if (setConvertUnit != intUnit)
                {
                double dblConvert = unitConv.GetUnitConvert(intUnit, setConvertUnit,
                                                            Constants.kUnitLoad);
                dblWeight *= dblConvert;
                }
            return (dblWeight);
            }

        //=============================================================================
        public double GetPartVolume(string setPartNumber, string setAlternateKey,
                                    int setPartVersion, int setPartState, int setDetailNumber,
                                    int setConvertUnit)
            {
            // Volume is read from the dimension helper and, when converted, scaled under the
            // volume category.
            double dblVolume = tablePartMaterialDimension.GetDouble(setPartNumber, setAlternateKey,
                                                                    setPartVersion, setPartState,
                                                                    setDetailNumber, "Volume");

            if (-1 == setConvertUnit)
                {
                return (dblVolume);
                }

            int intUnit = tablePartMaterial.GetInteger(setPartNumber, setAlternateKey,
                                                       setPartVersion, setPartState,
                                                       setDetailNumber, "Unit");

            if (setConvertUnit != intUnit)
                {
                double dblConvert = unitConv.GetUnitConvert(intUnit, setConvertUnit,
                                                            Constants.kUnitVolume);
                dblVolume *= dblConvert;
                }
            return (dblVolume);
            }

        //=============================================================================
        public double GetPartSurfaceArea(string setPartNumber, string setAlternateKey,
                                         int setPartVersion, int setPartState, int setDetailNumber,
                                         int setConvertUnit)
            {
            // Surface area is read from the dimension helper and converted under the same area
            // category as GetPartCrossSectionalArea.
            double dblArea = tablePartMaterialDimension.GetDouble(setPartNumber, setAlternateKey,
                                                                  setPartVersion, setPartState,
                                                                  setDetailNumber, "SurfaceArea");

            if (-1 == setConvertUnit)
                {
                return (dblArea);
                }

            int intUnit = tablePartMaterial.GetInteger(setPartNumber, setAlternateKey,
                                                       setPartVersion, setPartState,
                                                       setDetailNumber, "Unit");
            if (setConvertUnit != intUnit)
                {
                double dblConvert = unitConv.GetUnitConvert(intUnit, setConvertUnit,
                                                            Constants.kUnitArea);
                dblArea *= dblConvert;
                }
            return (dblArea);
            }

        //=============================================================================
        public double GetPartsPerStock(string setPartNumber, string setAlternateKey,
                                       int setPartVersion, int setPartState, int setDetailNumber,
                                       int setConvertUnit)
            {
            // The parts-per-stock value is returned as stored; no unit lookup is made for any
            // setConvertUnit.
            double dblPartStock = tablePartMaterialDimension.GetDouble(setPartNumber, setAlternateKey,
                                                                       setPartVersion, setPartState,
                                                                       setDetailNumber, "PartsPerStock");

            return (dblPartStock);
            }
        }
    }
