/*
 * Computes stock weight, part weight, pieces per stock and price for one material and shape,
 * holding every input and result as properties on one object. SetMaterial stores the material data
 * and passes the shape to SetShape, which picks the labels, visibility flags and unit strings for
 * the stock inputs from Shape and StockUnit. CalculateStock derives the cross-sectional area and
 * then the weight. CalculatePart derives length, area, volume, gross weight, pieces per stock,
 * leftover and utilization, each step reading what the step before it wrote. CalculatePrice reads
 * PartPerStock, StockWeight and PartWeightGross, so it belongs after the other two; all unit
 * factors come from one shared UnitConversion.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace JalviNor
{
    public class MaterialCalculate
    {
        /// <summary>
        /// One converter serves every calculation step. Each call passes StockUnit and/or PartUnit
        /// plus a numeric code, and the result is used purely as a multiplier.
        /// </summary>
        private readonly UnitConversion unitConversion = new UnitConversion();
        #region "Set"

        public string Material { get; private set; }
        public string SpeedFeed { get; private set; }
        /// <summary>
        /// Density feeds the weight formulas and the back-calculated area of the profile shapes. A
        /// value of zero or less makes CalculateStock_Weight stop with a message box and leave
        /// StockWeight at 0.
        /// </summary>
        public double Density { get; private set; }
        public bool IsCustom { get; private set; }

        /// <summary>
        /// A StockUnit of 0 selects the metric labels and branches; any other value selects the
        /// inch/foot labels. The area and weight conversions test for exactly 1, so any other
        /// nonzero value gets inch labels but skips those branches.
        /// </summary>
        public int StockUnit { get; set; }
        public int PartUnit { get; set; }
        public int Shape { get; set; }
        /// <summary>
        /// What each StockDim means depends on Shape, as SetShape labels them. For Round_Tube, for
        /// example, Dim1 is the diameter and Dim2 the wall; for the plate shapes, Dim1 is the
        /// thickness.
        /// </summary>
        public double StockDim1 { get; set; }
        public double StockDim2 { get; set; }
        public double StockDim3 { get; set; }
        /// <summary>
        /// StockLeftover is subtracted from the converted stock length before dividing by the part
        /// length in CalculatePart_PerStock, with no conversion of its own.
        /// </summary>
        public double StockLength { get; set; }
        public double StockLeftover { get; set; }

        public double StockArea { get; set; }
        /// <summary>
        /// StockCrossSectionalArea and StockWeight are overwritten by CalculateStock.
        /// StockWeightPerLength is an input, used only by Angle, C_Shape, T_Bar and I_Beam.
        /// </summary>
        public double StockCrossSectionalArea { get; set; }
        public double StockWeight { get; set; }
        public double StockWeightPerLength { get; set; }
        public double StockWeightPerSquare { get; set; }

        /// <summary>
        /// The Show, Label and Unit properties are written only by SetShape. Reading them is
        /// meaningful only after SetMaterial or SetShape has run for the current Shape and
        /// StockUnit.
        /// </summary>
        public bool ShowStockLength { get; private set; }
        public bool ShowStockLeftover { get; private set; }
        public bool ShowStockWeight { get; private set; }
        public bool ShowStockWeightPer { get; private set; }
        public bool ShowStockCrossSectionArea { get; private set; }
        public string LabelStockDim1 { get; private set; }
        public string LabelStockDim2 { get; private set; }
        public string LabelStockDim3 { get; private set; }
        public string LabelStockLength { get; private set; }
        public string LabelStockLeftover { get; private set; }
        public string LabelStockWeight { get; private set; }
        public string LabelStockWeightPer { get; private set; }
        public string LabelDensity { get; private set; }
        public string LabelStockCrossSectionArea { get; private set; }

        /// <summary>
        /// UnitStockLength, UnitStockWeight, UnitStockWeightPer and UnitStockCrossSectionArea are
        /// assigned only when their Show flag is true. After switching to a shape that hides a
        /// field, that unit keeps the string from the earlier shape.
        /// </summary>
        public string UnitStockDim1 { get; private set; }
        public string UnitStockDim2 { get; private set; }
        public string UnitStockDim3 { get; private set; }
        public string UnitStockLength { get; private set; }
        public string UnitStockLeftover { get; private set; }
        public string UnitStockWeight { get; private set; }
        public string UnitStockWeightPer { get; private set; }
        public string UnitDensity { get; private set; }
        public string UnitStockCrossSectionArea { get; private set; }

        /// <summary>
        /// PartDim1 + PartDim2 form the part length. PartDim3 + PartDim4 form the cut width for
        /// Key_Stock, Rectangular_Plate and Slot. For the Undefined, Custom, Assembly and Unknown
        /// shapes, PartDim1 alone is taken as the gross weight.
        /// </summary>
        public double PartDim1 { get; set; }
        public double PartDim2 { get; set; }
        public double PartDim3 { get; set; }
        public double PartDim4 { get; set; }
        public double PartDim5 { get; set; }
        public double PartDim6 { get; set; }
        public double PartDim7 { get; set; }
        public double PartDim8 { get; set; }

        /// <summary>
        /// PartPerBlank divides the gross weight for Key_Stock, Rectangular_Plate and Slot.
        /// CalculatePart raises any value of zero or less to 1 before that division.
        /// </summary>
        public int PartPerBlank { get; set; }
        public double PartStockRemaining { get; set; }
        public double PartUtilization { get; set; }

        /// <summary>
        /// These are outputs of CalculatePart, which resets all of them to zero before
        /// recalculating, so a step that does not apply to a shape leaves 0.
        /// </summary>
        public double PartLength { get; private set; }
        public double PartCrossSectionalArea { get; private set; }
        public double PartVolume { get; private set; }
        public double PartWeightGross { get; private set; }
        public double PartWeightNet { get; private set; }
        public double PartPerStock { get; private set; }
        // Price
        public string VendorNumber { get; private set; }
        /// <summary>
        /// The price-break bounds and VendorNumber are copied from the MaterialCalculatePrice
        /// lookup at the end of CalculatePrice.
        /// </summary>
        public double PriceBreak_Min { get; private set; }
        public double PriceBreak_Max { get; private set; }

        /// <summary>
        /// CalculatePrice always writes 2 to both measures and 0 to BuyPrice and
        /// SellPriceMeasureMarkup, replacing whatever was there before.
        /// </summary>
        public int BuyPriceMeasure { get; private set; }
        public double BuyPrice { get; private set; }
        public int SellPriceMeasure { get; private set; }
        public double SellPriceMeasureMarkup { get; private set; }

        /// <summary>
        /// Plant and Quantity are also assigned by CalculatePrice from its arguments; Quantity
        /// drives both StockNeeded and TotalPrice.
        /// </summary>
        public string Plant { get; set; }
        public double Quantity { get; set; }
        public bool UseEntireStock { get; set; }

        /// <summary>
        /// PricePer comes from the lookup. PricePerPiece is PartWeightGross times PricePer, and
        /// TotalPrice is that value times Quantity.
        /// </summary>
        public double PricePer { get; private set; }
        public double StockNeeded { get; private set; }
        public double StockNeededWeight { get; private set; }
        public double PricePerPiece { get; private set; }
        public double TotalPrice { get; private set; }
        #endregion

        #region "Set Material and Shape"

        /// <summary>
        /// All five values are stored before validation, so a failed call still leaves the new,
        /// empty material and shape on the object. A null or empty material sets ErrorCatch.Message
        /// and returns false without calling SetShape, so the labels from the earlier shape remain.
        /// </summary>
        public bool SetMaterial(string setMaterial, bool setIsCustom, int setShape, string setSpeedFeed, double setDensity)
        {
            Material = setMaterial;
            IsCustom = setIsCustom;
            Shape = setShape;
            SpeedFeed = setSpeedFeed;
            Density = setDensity;

            if (string.IsNullOrEmpty(Material))
            {
                ErrorCatch.Message = Localized.ItemDontHaveTable;
                return false;
            }

            SetShape(setShape);

            return true;
        }

        /// <summary>
        /// The dimension labels and all five Show flags are cleared first, so a shape with fewer
        /// inputs does not inherit labels from the previous shape. The unit strings are computed
        /// from StockUnit at call time, so SetShape must be called again after StockUnit changes.
        /// </summary>
        public void SetShape(int setShape)
        {
            Shape = setShape;

            LabelStockDim1 = string.Empty;
            LabelStockDim2 = string.Empty;
            LabelStockDim3 = string.Empty;
            ShowStockLength = false;
            ShowStockWeight = false;
            ShowStockLeftover = false;
            ShowStockWeightPer = false;
            ShowStockCrossSectionArea = false;

            // Shapes with no case, including Undefined, Unknown, Other and any unlisted value,
            // keep every dimension label empty and every flag false. C_Shape, T_Bar and I_Beam use
            // Dim3 for a weight entry rather than a length.
            switch (Shape)
            {
                case (int)Shapes.Angle:
                    LabelStockDim1 = Localized.Height;
                    LabelStockDim2 = Localized.Width;
                    LabelStockDim3 = Localized.Depth;
                    ShowStockLength = true;
                    ShowStockLeftover = true;
                    ShowStockWeight = true;
                    ShowStockWeightPer = true;
                    ShowStockCrossSectionArea = true;
                    break;
                case (int)Shapes.C_Shape:
                    LabelStockDim1 = Localized.Size;
                    LabelStockDim2 = Localized.FlangeWidth;
                    LabelStockDim3 = Localized.EnterWeight;
                    ShowStockLength = true;
                    ShowStockLeftover = true;
                    ShowStockWeightPer = true;
                    ShowStockCrossSectionArea = true;
                    ShowStockWeight = true;
                    break;
                // The machining bar shapes get only a size label and show no length, weight or
                // area fields.
                case (int)Shapes.Square_Bar_Machining:
                case (int)Shapes.Round_Bar_Machining:
                    LabelStockDim1 = Localized.StockSize;
                    break;
                // Key_Stock shows its cross-sectional area but no length or weight.
                // CalculateStock_Weight has no case for it either, so its StockWeight stays 0.
                case (int)Shapes.Key_Stock:
                    LabelStockDim1 = Localized.Width;
                    LabelStockDim2 = Localized.Depth;
                    ShowStockCrossSectionArea = true;
                    break;
                case (int)Shapes.Square_Plate:
                case (int)Shapes.Square_Plate_Plasma:
                    LabelStockDim1 = Localized.Thickness;
                    ShowStockLength = true;
                    ShowStockWeight = true;
                    break;
                case (int)Shapes.Hexagonal_Bar:
                    LabelStockDim1 = Localized.SizeMtrl;
                    ShowStockLength = true;
                    ShowStockLeftover = true;
                    ShowStockCrossSectionArea = true;
                    ShowStockWeight = true;
                    break;
                case (int)Shapes.Hexagonal_Tube:
                    LabelStockDim1 = Localized.SizeMtrl;
                    LabelStockDim2 = Localized.Wall;
                    ShowStockLength = true;
                    ShowStockLeftover = true;
                    ShowStockCrossSectionArea = true;
                    ShowStockWeight = true;
                    break;
                case (int)Shapes.T_Bar:
                    LabelStockDim1 = Localized.Height;
                    LabelStockDim2 = Localized.FlangeWidth;
                    LabelStockDim3 = Localized.EnterWeight;
                    ShowStockLength = true;
                    ShowStockLeftover = true;
                    ShowStockWeightPer = true;
                    ShowStockCrossSectionArea = true;
                    ShowStockWeight = true;
                    break;
                case (int)Shapes.Rectangular_Plate:
                case (int)Shapes.Slot:
                    LabelStockDim1 = Localized.Width;
                    LabelStockDim2 = Localized.Depth;
                    ShowStockLength = true;
                    ShowStockCrossSectionArea = true;
                    ShowStockWeight = true;
                    break;
                case (int)Shapes.Rectangular_Bar:
                    LabelStockDim1 = Localized.Width;
                    LabelStockDim2 = Localized.Height;
                    ShowStockLength = true;
                    ShowStockLeftover = true;
                    ShowStockCrossSectionArea = true;
                    ShowStockWeight = true;
                    break;
                case (int)Shapes.Rectangular_Tube:
                    LabelStockDim1 = Localized.Width;
                    LabelStockDim2 = Localized.Height;
                    LabelStockDim3 = Localized.Wall;
                    ShowStockLength = true;
                    ShowStockLeftover = true;
                    ShowStockCrossSectionArea = true;
                    ShowStockWeight = true;
                    break;
                case (int)Shapes.Round_Bar:
                    LabelStockDim1 = Localized.Diameter;
                    ShowStockLength = true;
                    ShowStockLeftover = true;
                    ShowStockCrossSectionArea = true;
                    ShowStockWeight = true;
                    break;
                case (int)Shapes.Round_Tube:
                    LabelStockDim1 = Localized.Diameter;
                    LabelStockDim2 = Localized.Wall;
                    ShowStockLength = true;
                    ShowStockLeftover = true;
                    ShowStockCrossSectionArea = true;
                    ShowStockWeight = true;
                    break;
                case (int)Shapes.Square_Bar:
                    LabelStockDim1 = Localized.SizeMtrl;
                    ShowStockLength = true;
                    ShowStockLeftover = true;
                    ShowStockCrossSectionArea = true;
                    ShowStockWeight = true;
                    break;
                case (int)Shapes.Square_Tube:
                    LabelStockDim1 = Localized.SizeMtrl;
                    LabelStockDim2 = Localized.Wall;
                    ShowStockLength = true;
                    ShowStockLeftover = true;
                    ShowStockCrossSectionArea = true;
                    ShowStockWeight = true;
                    break;
                case (int)Shapes.I_Beam:
                    LabelStockDim1 = Localized.FlangeWidth;
                    LabelStockDim2 = Localized.WebHeight;
                    LabelStockDim3 = Localized.WeightPerLength;
                    ShowStockLength = true;
                    ShowStockLeftover = true;
                    ShowStockWeightPer = true;
                    ShowStockCrossSectionArea = true;
                    ShowStockWeight = true;
                    break;
                case (int)Shapes.Undefined:
                    break;
                case (int)Shapes.Unknown:
                    break;
                case (int)Shapes.Other:
                    break;
            }
            // These labels are set for every shape, including shapes whose matching fields are
            // hidden.
            LabelStockLength = Localized.Length;
            LabelStockWeightPer = Localized.StockWeightPer;
            LabelDensity = Localized.EnterDensity;
            LabelStockWeight = Localized.StockWeight;
            LabelStockCrossSectionArea = Localized.StockCrossSectionArea;
            LabelStockLeftover = Localized.StockRemaining;

            // The dimension, density and leftover units depend only on StockUnit: 0 gives the
            // millimetre and metric strings, and any other value gives the inch strings.
            if (StockUnit == 0)
                UnitStockDim1 = Localized.UnitLengthMm;
            else
                UnitStockDim1 = Localized.UnitLengthIn;
            if (StockUnit == 0)
                UnitStockDim2 = Localized.UnitLengthMm;
            else
                UnitStockDim2 = Localized.UnitLengthIn;
            if (StockUnit == 0)
                UnitStockDim3 = Localized.UnitLengthMm;
            else
                UnitStockDim3 = Localized.UnitLengthIn;

            if (StockUnit == 0)
                UnitDensity = Localized.UnitDensityMetric;
            else
                UnitDensity = Localized.UnitDensityInch;

            // Slot takes its length in mm/in rather than m/ft. This matches CalculateStock_Weight,
            // which uses Slot's StockLength without dividing by the FeetC factor.
            if (ShowStockLength)
            {
                if (Shape != (int)Shapes.Slot)
                {
                    if (StockUnit == 0)
                        UnitStockLength = Localized.UnitLengthM;
                    else
                        UnitStockLength = Localized.UnitLengthFt;
                }
                else
                {
                    if (StockUnit == 0)
                        UnitStockLength = Localized.UnitLengthMm;
                    else
                        UnitStockLength = Localized.UnitLengthIn;
                }
            }

            if (ShowStockWeight)
            {
                if (StockUnit == 0)
                    UnitStockWeight = Localized.UnitWeightKg;
                else
                    UnitStockWeight = Localized.UnitWeightLb;
            }

            if (ShowStockWeightPer)
            {
                if (StockUnit == 0)
                    UnitStockWeightPer = Localized.UnitWeightPerMtrMetric;
                else
                    UnitStockWeightPer = Localized.UnitWeightPerFtInch;
            }

            if (ShowStockCrossSectionArea)
            {
                if (StockUnit == 0)
                    UnitStockCrossSectionArea = Localized.UnitAreaMetric;
                else
                    UnitStockCrossSectionArea = Localized.UnitAreaInch;
            }

            if (StockUnit == 0)
                UnitStockLeftover = Localized.UnitLengthMm;
            else
                UnitStockLeftover = Localized.UnitLengthIn;
        }
        #endregion

        #region "Calculate"

        /// <summary>
        /// Area is computed before weight because most weight formulas multiply
        /// StockCrossSectionalArea. Both results are zeroed first, so a shape that has no formula
        /// ends at 0 rather than keeping old values.
        /// </summary>
        public void CalculateStock()
        {
            StockCrossSectionalArea = 0;
            StockWeight = 0;
            CalculateStock_CrossSectionalArea();
            CalculateStock_Weight();
        }

        /// <summary>
        /// The order matters because each step reads what the one before it wrote. Volume needs the
        /// area and the length, gross weight needs the volume, leftover needs PartPerStock, and
        /// utilization needs gross weight, PartPerStock and StockWeight. Part area and utilization
        /// also read stock results, so CalculateStock should have run first. PartPerBlank is raised
        /// to at least 1 because gross weight is divided by it.
        /// </summary>
        public void CalculatePart()
        {
            if (PartPerBlank <= 0)
                PartPerBlank = 1;

            PartLength = 0;
            PartCrossSectionalArea = 0;
            PartVolume = 0;
            PartWeightGross = 0;
            PartWeightNet = 0;
            PartPerStock = 0;
            PartStockRemaining = 0;
            PartUtilization = 0;

            CalculatePart_Length();
            CalculatePart_CrossSectionalArea();
            CalculatePart_Volume();
            CalculatePart_WeightGross();
            CalculatePart_PerStock();
            CalculatePart_StockRemaining();
            CalculatePart_Utilization();
        }

        /// <summary>
        /// Depends on PartPerStock, StockWeight and PartWeightGross from earlier calculations.
        /// Example: a gross weight of 2.5 and a PricePer of 4.0 give a PricePerPiece of 10; with a
        /// Quantity of 20 the TotalPrice is 200.
        /// </summary>
        public void CalculatePrice(string setPlant, double setQuantity)
        {
            Plant = setPlant;
            Quantity = setQuantity;
            UseEntireStock = false;

            StockNeeded = 0;
            StockNeededWeight = 0;

            //calculate

            CalculatePrice_StockNeeded();
            // Runs after CalculatePrice_StockNeeded because it multiplies the StockNeeded value
            // that step produces.
            CalculatePrice_StockNeededWeight();

            //update

            var materialCalculatePrice = new MaterialCalculatePrice();
            // The lookup object is filled from this instance before GetPricePer runs, and its four
            // results are copied back afterwards.
            materialCalculatePrice.Material = Material;
            materialCalculatePrice.Plant = Plant;
            materialCalculatePrice.Quantity = Quantity;
            materialCalculatePrice.Shape = Shape;
            materialCalculatePrice.StockWeight = StockWeight;
            materialCalculatePrice.StockUnit = StockUnit;
            materialCalculatePrice.GetPricePer();
            PricePer = materialCalculatePrice.PricePer;
            VendorNumber = materialCalculatePrice.VendorNumber;
            PriceBreak_Min = materialCalculatePrice.PriceBreak_Min;
            PriceBreak_Max = materialCalculatePrice.PriceBreak_Max;

            BuyPriceMeasure = 2;
            SellPriceMeasure = 2;
            BuyPrice = 0;
            SellPriceMeasureMarkup = 0;

            // Price is based on the gross part weight, so material lost in cutting is included in
            // each piece's price.
            PricePerPiece = PartWeightGross * PricePer;
            TotalPrice = PricePerPiece * Quantity;
        }
        #endregion

        #region "Detail"
        #region "Stock"

        /// <summary>
        /// The three factors depend only on StockUnit, using codes 7, 17 and 28. The density check
        /// comes before the shape switch, so Angle, C_Shape, T_Bar and I_Beam also need a positive
        /// density, even though their formula does not use it.
        /// </summary>
        private void CalculateStock_Weight()
        {
            StockWeight = 0;

            double LengthC = unitConversion.GetMeasureConvert(StockUnit, 7);
            double FeetC = unitConversion.GetMeasureConvert(StockUnit, 17);
            double VolumeC = unitConversion.GetMeasureConvert(StockUnit, 28);

            if (Density <= 0)
            {
                var r = MessageBoxEx.Show(Localized.NeedToEnterDensityToCalculateWeight);
                return;
            }

            // Shapes with no case, such as Key_Stock and the machining bars, leave StockWeight at
            // 0.
            switch (Shape)
            {
                // Slot uses StockLength directly, because its length is entered in mm/in; the
                // other shapes below divide their length by FeetC.
                case (int)Shapes.Slot:
                    StockWeight = StockCrossSectionalArea * StockLength * VolumeC * Density * LengthC;
                    break;

                case (int)Shapes.Hexagonal_Tube:
                case (int)Shapes.Hexagonal_Bar:
                case (int)Shapes.Rectangular_Plate:
                case (int)Shapes.Rectangular_Tube:
                case (int)Shapes.Rectangular_Bar:
                case (int)Shapes.Round_Tube:
                case (int)Shapes.Round_Bar:
                case (int)Shapes.Square_Tube:
                case (int)Shapes.Square_Bar:
                    // Weight is the area times the converted length, the code-28 volume factor,
                    // the density and the code-7 factor.
                    StockWeight = StockCrossSectionalArea * (StockLength / FeetC) * VolumeC * Density * LengthC;
                    break;

                case (int)Shapes.Square_Plate:
                case (int)Shapes.Square_Plate_Plasma:
                    //This weight is what vendors base thier pricing off of so this is the calculation needed
                    StockWeight = StockCrossSectionalArea * (StockLength / FeetC * VolumeC) * Density * LengthC;
                    break;

                case (int)Shapes.Angle:
                case (int)Shapes.C_Shape:
                case (int)Shapes.T_Bar:
                case (int)Shapes.I_Beam:
                    // The profile shapes use the entered weight per length directly. For example,
                    // 3.0 per unit length over a StockLength of 20 gives 60.
                    StockWeight = StockWeightPerLength * StockLength;
                    break;
            }
        }

        /// <summary>
        /// Gives the solid metal area of the section from the stock dimensions. For the plate
        /// shapes it stores just the thickness (Dim1), so the plate weight formula multiplies that
        /// thickness by the length factors.
        /// </summary>
        private void CalculateStock_CrossSectionalArea()
        {
            StockCrossSectionalArea = 0;

            switch (Shape)
            {
                case (int)Shapes.Key_Stock:
                case (int)Shapes.Rectangular_Plate:
                case (int)Shapes.Rectangular_Bar:
                case (int)Shapes.Slot:
                    StockCrossSectionalArea = StockDim1 * StockDim2;
                    break;

                case (int)Shapes.Square_Plate:
                case (int)Shapes.Square_Plate_Plasma:
                    StockCrossSectionalArea = StockDim1;
                    break;

                case (int)Shapes.Hexagonal_Tube:
                    // This is the hex ring area 2·√3·t·(s − t) for a size across flats s and a
                    // wall t. For example, s = 20 and t = 2 give about 124.7.
                    StockCrossSectionalArea = Math.Sqrt(3) * 2 * StockDim2 * (StockDim1 - StockDim2);
                    break;

                case (int)Shapes.Hexagonal_Bar:
                    // Hexagon area from the size across flats: √3/2·s². For example, s = 20 gives
                    // about 346.4.
                    StockCrossSectionalArea = Math.Sqrt(3) * StockDim1 * StockDim1 / 2;
                    break;

                case (int)Shapes.Rectangular_Tube:
                    // Outer area minus inner area, simplified to 2t(W + H − 2t). For example, W =
                    // 40, H = 20 and t = 2 give 224, the same as 800 − 576.
                    StockCrossSectionalArea = 2 * StockDim3 * (StockDim2 + StockDim1 - 2 * StockDim3);
                    break;

                case (int)Shapes.Round_Tube:
                    // Ring area π·w·(D − w). For example, D = 50 and w = 5 give π·5·45, about
                    // 706.9.
                    StockCrossSectionalArea = Math.PI * StockDim2 * (StockDim1 - StockDim2);
                    break;

                case (int)Shapes.Round_Bar:
                    StockCrossSectionalArea = Math.PI / 4 * StockDim1 * StockDim1;
                    break;

                case (int)Shapes.Square_Tube:
                    // Outer area minus inner area, simplified to 4t(S − t). For example, S = 30
                    // and t = 3 give 324, the same as 900 − 576.
                    StockCrossSectionalArea = 4 * StockDim2 * (StockDim1 - StockDim2);
                    break;

                case (int)Shapes.Square_Bar:
                    StockCrossSectionalArea = StockDim1 * StockDim1;
                    break;

                case (int)Shapes.Angle:
                case (int)Shapes.C_Shape:
                case (int)Shapes.T_Bar:
                case (int)Shapes.I_Beam:
                    // Area is back-derived from weight per length and density. Without a positive
                    // value for both, it stays 0. Example: with StockUnit 0, a weight per length
                    // of 6 and a Density of 0.5 give 6 / 6 = 1.
                    if (StockWeightPerLength > 0)
                    {
                        if (Density > 0)
                        {
                            if (StockUnit == 0)
                                StockCrossSectionalArea = StockWeightPerLength / (12 * Density);
                            else
                                StockCrossSectionalArea = StockWeightPerLength / (0.1 * Density);
                        }
                    }
                    break;
            }

            // The code-52 factor is applied only when StockUnit is exactly 1 and the shape is not
            // a plate; in every other case the area is kept as computed.
            if (Shape != (int)Shapes.Square_Plate_Plasma && Shape != (int)Shapes.Square_Plate)
            {
                if (StockUnit == 1)
                {
                    double X = unitConversion.Convert(52);
                    StockCrossSectionalArea = StockCrossSectionalArea * X;
                }
            }
        }
        #endregion

        #region "Part"
        /// <summary>
        /// Both branches give the same sum. Shapes with no case, such as Custom, Assembly and the
        /// machining bars, keep the PartLength of 0 set by CalculatePart, which later makes
        /// PartVolume 0 and PartPerStock 0.
        /// </summary>
        private void CalculatePart_Length()
        {
            switch (Shape)
            {
                case (int)Shapes.Angle:
                case (int)Shapes.C_Shape:
                case (int)Shapes.Hexagonal_Tube:
                case (int)Shapes.Hexagonal_Bar:
                case (int)Shapes.Square_Plate:
                case (int)Shapes.T_Bar:
                case (int)Shapes.Rectangular_Tube:
                case (int)Shapes.Rectangular_Bar:
                case (int)Shapes.Round_Tube:
                case (int)Shapes.Round_Bar:
                case (int)Shapes.Square_Tube:
                case (int)Shapes.Square_Bar:
                case (int)Shapes.I_Beam:
                case (int)Shapes.Square_Plate_Plasma:
                    PartLength = PartDim1 + PartDim2;
                    break;
                case (int)Shapes.Key_Stock:
                case (int)Shapes.Rectangular_Plate:
                case (int)Shapes.Slot:
                    PartLength = PartDim1 + PartDim2;
                    break;
            }
        }
        /// <summary>
        /// The three factors convert from stock units to part units, using codes 9, 8 and 7.
        /// Key_Stock, Rectangular_Plate and Slot build the area from the cut width times the stock
        /// depth (Dim2). The other standard shapes scale the stock area already computed. Custom,
        /// Assembly, the machining bars, Unknown and Other are skipped, so they reach the fallback
        /// below and end at 0.
        /// </summary>
        private void CalculatePart_CrossSectionalArea()
        {
            //calculated in stock units
            double MeasureConvert = unitConversion.GetUnitConvert(StockUnit, PartUnit, 9);
            double MeasureConvertSquared = unitConversion.GetUnitConvert(StockUnit, PartUnit, 8);
            double MeasureConvertCubed = unitConversion.GetUnitConvert(StockUnit, PartUnit, 7);

            if (Shape == (int)Shapes.Key_Stock || Shape == (int)Shapes.Rectangular_Plate || Shape == (int)Shapes.Slot)
            {
                double dim3 = PartDim3 + PartDim4;
                PartCrossSectionalArea = dim3 * (StockDim2 * MeasureConvertCubed);

                double factor = unitConversion.GetMeasureConvert(PartUnit, 52);
                PartCrossSectionalArea = PartCrossSectionalArea * factor;
            }
            else if (Shape != (int)Shapes.Custom && Shape != (int)Shapes.Assembly
                && Shape != (int)Shapes.Square_Bar_Machining && Shape != (int)Shapes.Round_Bar_Machining
                && Shape != (int)Shapes.Unknown && Shape != (int)Shapes.Other)
            {
                PartCrossSectionalArea = StockCrossSectionalArea * MeasureConvertSquared;
            }

            //recalculate for custom shapes or custom stock units
            if (PartCrossSectionalArea.Equals(0))
            {
                switch (Shape)
                {
                    case (int)Shapes.Hexagonal_Bar:
                        PartCrossSectionalArea = Math.Sqrt(3) * StockDim1 * StockDim1 / 2 * MeasureConvert;
                        break;
                    case (int)Shapes.Hexagonal_Tube:
                        PartCrossSectionalArea = Math.Sqrt(3) * 2 * StockDim2 * (StockDim1 - StockDim2) * MeasureConvert;
                        break;
                    case (int)Shapes.Rectangular_Bar:
                        PartCrossSectionalArea = StockDim2 * StockDim1 * MeasureConvert;
                        break;
                    case (int)Shapes.Rectangular_Tube:
                        PartCrossSectionalArea = 2 * StockDim3 * (StockDim2 + StockDim1 - 2 * StockDim3) * MeasureConvert;
                        break;
                    case (int)Shapes.Round_Bar:
                        PartCrossSectionalArea = Math.PI / 4 * StockDim1 * StockDim1 * MeasureConvert;
                        break;
                    case (int)Shapes.Round_Tube:
                        PartCrossSectionalArea = Math.PI * StockDim2 * (StockDim1 - StockDim2) * MeasureConvert;
                        break;
                    case (int)Shapes.Square_Bar:
                        PartCrossSectionalArea = StockDim1 * StockDim1 * MeasureConvert;
                        break;
                    case (int)Shapes.Square_Tube:
                        PartCrossSectionalArea = 4 * StockDim1 * (StockDim1 - StockDim2) * MeasureConvert;
                        break;
                    case (int)Shapes.Square_Plate:
                    case (int)Shapes.Square_Plate_Plasma:
                        PartCrossSectionalArea = StockDim1 * MeasureConvertSquared;
                        break;

                    default:
                        PartCrossSectionalArea = 0;
                        break;
                }

                // The plates already used the squared factor, so only the other shapes get the
                // code-52 factor, taken from PartUnit.
                if (Shape != (int)Shapes.Square_Plate && Shape != (int)Shapes.Square_Plate_Plasma)
                {
                    double units = unitConversion.GetMeasureConvert(PartUnit, 52);
                    PartCrossSectionalArea = PartCrossSectionalArea * units;
                }
            }
        }

        /// <summary>
        /// Volume is area times length, scaled by the code-28 factor for PartUnit. When the area is
        /// zero or negative, PartVolume keeps its reset value of 0. For example, an area of 100 and
        /// a length of 250 with a factor of 1 give 25000.
        /// </summary>
        private void CalculatePart_Volume()
        {
            double measureConvert = unitConversion.GetMeasureConvert(PartUnit, 28);
            //volume and cross sectional area should always use the measurement system of the stock it will be cut from
            if (PartCrossSectionalArea > 0)
                PartVolume = PartCrossSectionalArea * (PartLength * measureConvert);
        }
        private void CalculatePart_WeightGross()
        {
            double LengthC = unitConversion.GetMeasureConvert(PartUnit, 17);
            double SquareConvert = unitConversion.GetUnitConvert(PartUnit, StockUnit, 5);
            double CubedConvert = unitConversion.GetUnitConvert(StockUnit, PartUnit, 13);

            switch (Shape)
            {
                case (int)Shapes.Angle:
                case (int)Shapes.C_Shape:
                case (int)Shapes.T_Bar:
                case (int)Shapes.I_Beam:
                    // The profile shapes weigh the length times the weight per length. When the
                    // part and stock units differ, the result is recomputed with the extra code-5
                    // factor.
                    PartWeightGross = PartLength * LengthC * (StockWeightPerLength * CubedConvert);
                    if (PartUnit != StockUnit)
                        PartWeightGross = PartLength * LengthC * (StockWeightPerLength * CubedConvert * SquareConvert);
                    break;
                case (int)Shapes.Undefined:
                case (int)Shapes.Custom:
                case (int)Shapes.Assembly:
                case (int)Shapes.Unknown:
                    // For these shapes the user enters the weight directly in PartDim1.
                    PartWeightGross = PartDim1;
                    break;
                case (int)Shapes.Key_Stock:
                case (int)Shapes.Rectangular_Plate:
                case (int)Shapes.Slot:
                    // The density is scaled from stock units to part units. For StockUnit 1, a
                    // volume factor is added; when PartUnit is also 0, that factor is taken from
                    // StockUnit instead and overrides the previous one. Example: a volume of 12, a
                    // converted density of 0.25 and a PartPerBlank of 3 give a gross weight of 1.
                    double VolumeU = unitConversion.GetMeasureConvert(PartUnit, 7);
                    double BackUpConvert = unitConversion.GetUnitConvert(StockUnit, PartUnit, 11);
                    double ConvertedSlotDensity = Density * BackUpConvert;
                    if (StockUnit == 1)
                    {
                        ConvertedSlotDensity = Density * VolumeU * BackUpConvert;
                    }
                    if (StockUnit == 1)
                    {
                        if (PartUnit == 0)
                        {
                            double SlotVolumeU = unitConversion.GetMeasureConvert(StockUnit, 7);
                            ConvertedSlotDensity = Density * SlotVolumeU * BackUpConvert;
                        }
                    }

                    PartWeightGross = PartVolume * ConvertedSlotDensity / PartPerBlank;
                    break;

                case (int)Shapes.Hexagonal_Tube:
                case (int)Shapes.Hexagonal_Bar:
                case (int)Shapes.Square_Plate:
                case (int)Shapes.Square_Tube:
                case (int)Shapes.Square_Bar:
                case (int)Shapes.Square_Plate_Plasma:
                // Any shape not handled above, including unlisted ones, uses volume times
                // converted density. When StockUnit is 1, the code-7 stock volume factor is also
                // applied.
                default:
                    double VolumeCo = unitConversion.GetMeasureConvert(StockUnit, 7);
                    double FeetBUC = unitConversion.GetUnitConvert(StockUnit, PartUnit, 11);
                    double ConvertedDensity = Density * FeetBUC;
                    PartWeightGross = PartVolume * ConvertedDensity;

                    if (StockUnit == 1)
                    {
                        PartWeightGross = PartVolume * ConvertedDensity * VolumeCo;
                    }

                    break;
            }
        }

        /// <summary>
        /// The stock length is converted into part-length units (codes 13 and 5), except Slot,
        /// which uses the single code-7 factor. Example: a converted length of 6000 with a leftover
        /// of 100 and a part length of 250 gives 5900 / 250 = 23.6.
        /// </summary>
        private void CalculatePart_PerStock()
        {
            //pieces per stock = (stock length - stock remainder) / part length
            double convertPartToStock = unitConversion.GetMeasureConvert(PartUnit, 13);
            double cvrt = unitConversion.GetUnitConvert(StockUnit, PartUnit, 5);
            double cvrt2 = unitConversion.GetUnitConvert(StockUnit, PartUnit, 7);
            double fixCalc = StockLength * cvrt * convertPartToStock;
            if (Shape == (int)Shapes.Slot)
                fixCalc = StockLength * cvrt2;

            double piecesPerStock = (fixCalc - StockLeftover) / PartLength;
            // A zero part length gives NaN or infinity, which is counted as zero
            // pieces. Floor keeps only whole pieces: 9.8 becomes 9.
            PartPerStock = double.IsNaN(piecesPerStock) || double.IsInfinity(piecesPerStock) ? 0 : Math.Floor(piecesPerStock);
        }
        /// <summary>
        /// The whole pieces are subtracted from the converted stock length. For example, 6000 − 23
        /// × 250 leaves 250. A PartPerStock of 0 leaves the full converted length.
        /// </summary>
        private void CalculatePart_StockRemaining()
        {
            double convertStockLength = unitConversion.GetMeasureConvert(StockUnit, 13);
            double convertPartLength = unitConversion.GetUnitConvert(PartUnit, StockUnit, 7);

            PartStockRemaining = StockLength * convertStockLength - (PartPerStock * (PartLength * convertPartLength));
        }
        /// <summary>
        /// Utilization is the net weight of all pieces from one stock, divided by the converted
        /// stock weight, as a percentage. Example: a net weight of 2 × 23 pieces = 46 against a
        /// stock weight of 50 gives 92. A net weight above gross, or a StockWeight of 0, leaves the
        /// value at 0.
        /// </summary>
        private void CalculatePart_Utilization()
        {
            // An unset (zero) net weight falls back to gross, which makes utilization use gross
            // weight. CalculatePart resets it to zero, so it follows the current gross weight.
            if (PartWeightNet.Equals(0))
                PartWeightNet = PartWeightGross;

            if (PartWeightNet > PartWeightGross)
            {
                ErrorCatch.ShowMessageBox(Localized.PartWeightNetShouldNotBeGreaterThanPartWeightGross, "", MessageBoxIcon.Information);
                return;
            }

            if (PartWeightNet > 0)
            {
                double partWeightTotal = PartWeightNet * PartPerStock;
                double convertStockWeight = unitConversion.GetUnitConvert(StockUnit, PartUnit, 13);

                if (StockWeight > 0)
                    PartUtilization = partWeightTotal / (StockWeight * convertStockWeight) * 100;
            }
        }
        #endregion

        #region "Price"
        /// <summary>
        /// Either input being zero or negative leaves StockNeeded at 0. The result stays fractional
        /// unless UseEntireStock rounds it up; for example, 50 / 23 ≈ 2.17, which rounds up to 3.
        /// </summary>
        private void CalculatePrice_StockNeeded()
        {
            if (Quantity <= 0 || PartPerStock <= 0)
                return;

            StockNeeded = Quantity / PartPerStock;

            if (UseEntireStock)
                StockNeeded = Math.Ceiling(StockNeeded);
        }

        /// <summary>
        /// Uses the fractional StockNeeded as it stands. For example, 2.17 × a StockWeight of 50
        /// gives about 108.7; when either value is not positive, the result stays 0.
        /// </summary>
        private void CalculatePrice_StockNeededWeight()
        {
            if (StockNeeded <= 0 || StockWeight <= 0)
                return;

            StockNeededWeight = StockNeeded * StockWeight;
        }
        #endregion
        #endregion
    }
}
