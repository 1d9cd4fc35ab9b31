namespace JalviNor
{
    /// <summary>
    /// Fixed numbers for every time and cost figure in a part price estimate, each per lot and per
    /// piece. Constants start at 1 because slot 0 of the name list holds "Not defined", so a figure
    /// number of zero never names a real figure. The highest number used is 68, for
    /// ToolChangeTime_LearningCurve. The learning-curve variants, service, SGA and profit figures
    /// sit at 58 to 68, above the main sequence. Numbers are not assigned in declaration order, so
    /// a new figure has to take a number that is not already in use. Its name also has to go at
    /// that same position in the name list. VariableCount is 100, which is more than the 69 names
    /// in the list. Code that sizes storage from VariableCount therefore has room for numbers the
    /// lookup has no name for.
    /// </summary>
    public static class PartCalcConstant
    {
        /// <summary>
        /// variable count.
        /// </summary>
        public const int VariableCount = 100;

        #region Variable
        /// <summary>
        /// setup time.
        /// </summary>
        public const int SetupTime = 1;

        /// <summary>
        /// setup time per piece.
        /// </summary>
        public const int SetupTimePiece = 2;

        /// <summary>
        /// setup cost.
        /// </summary>
        public const int SetupCost = 3;

        /// <summary>
        /// setup cost per piece.
        /// </summary>
        public const int SetupCostPiece = 4;

        /// <summary>
        /// labor time.
        /// </summary>
        public const int LaborTime = 5;

        /// <summary>
        /// labor time per piece.
        /// </summary>
        public const int LaborTimePiece = 6;

        /// <summary>
        /// labor cost.
        /// </summary>
        public const int LaborCost = 7;

        /// <summary>
        /// labor cost per piece.
        /// </summary>
        public const int LaborCostPiece = 8;

        /// <summary>
        /// burden time.
        /// </summary>
        public const int BurdenTime = 9;

        /// <summary>
        /// burden time per piece.
        /// </summary>
        public const int BurdenTimePiece = 10;

        /// <summary>
        /// burden cost.
        /// </summary>
        public const int BurdenCost = 11;

        /// <summary>
        /// burden cost per piece.
        /// </summary>
        public const int BurdenCostPiece = 12;

        /// <summary>
        /// manufacturing time.
        /// </summary>
        public const int ManufacturingTime = 13;

        /// <summary>
        /// manufacturing time per piece.
        /// </summary>
        public const int ManufacturingTimePiece = 14;

        /// <summary>
        /// manufacturing cost.
        /// </summary>
        public const int ManufacturingCost = 15;

        /// <summary>
        /// manufacturing cost per piece.
        /// </summary>
        public const int ManufacturingCostPiece = 16;

        /// <summary>
        /// manufacturing time with learning curve.
        /// </summary>
        public const int ManufacturingTime_LearningCurve = 64;

        /// <summary>
        /// standard time.
        /// </summary>
        public const int StandardTime = 17;

        /// <summary>
        /// standard time per piece.
        /// </summary>
        public const int StandardTimePiece = 18;

        /// <summary>
        /// standard cost.
        /// </summary>
        public const int StandardCost = 19;

        /// <summary>
        /// standard cost per piece.
        /// </summary>
        public const int StandardCostPiece = 20;

        /// <summary>
        /// standard time with learning curve.
        /// </summary>
        public const int StandardTime_LearningCurve = 65;

        /// <summary>
        /// allowance time.
        /// </summary>
        public const int AllowanceTime = 21;

        /// <summary>
        /// allowance time per piece.
        /// </summary>
        public const int AllowanceTimePiece = 22;

        /// <summary>
        /// allowance cost.
        /// </summary>
        public const int AllowanceCost = 23;

        /// <summary>
        /// allowance cost per piece.
        /// </summary>
        public const int AllowanceCostPiece = 24;

        /// <summary>
        /// fixture cost.
        /// </summary>
        public const int FixtureCost = 25;

        /// <summary>
        /// fixture cost per piece.
        /// </summary>
        public const int FixtureCostPiece = 26;

        /// <summary>
        /// gage cost.
        /// </summary>
        public const int GageCost = 27;

        /// <summary>
        /// gage cost per piece.
        /// </summary>
        public const int GageCostPiece = 28;

        /// <summary>
        /// material handling time.
        /// </summary>
        public const int MatHandlingTime = 29;

        /// <summary>
        /// material handling time per piece.
        /// </summary>
        public const int MatHandlingTimePiece = 30;

        /// <summary>
        /// material handling cost.
        /// </summary>
        public const int MatHandlingCost = 31;

        /// <summary>
        /// material handling cost per piece.
        /// </summary>
        public const int MatHandlingCostPiece = 32;

        /// <summary>
        /// material handling time with learning curve.
        /// </summary>
        public const int MatHandlingTime_LearningCurve = 66;

        /// <summary>
        /// gage frequency time.
        /// </summary>
        public const int GageFrequencyTime = 33;

        /// <summary>
        /// gage frequency time per piece.
        /// </summary>
        public const int GageFrequencyTimePiece = 34;

        /// <summary>
        /// gage frequency cost.
        /// </summary>
        public const int GageFrequencyCost = 35;

        /// <summary>
        /// gage frequency cost per piece.
        /// </summary>
        public const int GageFrequencyCostPiece = 36;

        /// <summary>
        /// gage frequency time with learning curve.
        /// </summary>
        public const int GageFrequencyTime_LearningCurve = 67;

        /// <summary>
        /// purchased cost.
        /// </summary>
        public const int PurchasedCost = 37;

        /// <summary>
        /// purchased cost per piece.
        /// </summary>
        public const int PurchasedCostPiece = 38;

        /// <summary>
        /// material cost.
        /// </summary>
        public const int MaterialCost = 39;

        /// <summary>
        /// material cost per piece.
        /// </summary>
        public const int MaterialCostPiece = 40;

        /// <summary>
        /// service cost.
        /// </summary>
        public const int ServiceCost = 60;

        /// <summary>
        /// service cost per piece.
        /// </summary>
        public const int ServiceCostPiece = 61;

        /// <summary>
        /// tools count.
        /// </summary>
        public const int ToolCount = 41;

        /// <summary>
        /// cutting tool cost.
        /// </summary>
        public const int CuttingToolCost = 42;

        /// <summary>
        /// cutting tool cost per piece.
        /// </summary>
        public const int CuttingToolCostPiece = 43;

        /// <summary>
        /// tool change time.
        /// </summary>
        public const int ToolChangeTime = 44;

        /// <summary>
        /// tool change time per piece.
        /// </summary>
        public const int ToolChangeTimePiece = 45;

        /// <summary>
        /// tool change cost.
        /// </summary>
        public const int ToolChangeCost = 46;

        /// <summary>
        /// tool change cost per piece.
        /// </summary>
        public const int ToolChangeCostPiece = 47;

        /// <summary>
        /// tool change time with learning curve.
        /// </summary>
        public const int ToolChangeTime_LearningCurve = 68;

        /// <summary>
        /// other cost.
        /// </summary>
        public const int OtherCost = 48;

        /// <summary>
        /// other cost per piece.
        /// </summary>
        public const int OtherCostPiece = 49;

        /// <summary>
        /// sales commission.
        /// </summary>
        public const int SalesCommission = 50;

        /// <summary>
        /// sales commission per piece.
        /// </summary>
        public const int SalesCommissionPiece = 51;

        /// <summary>
        /// part markup cost.
        /// </summary>
        public const int PartMarkupCost = 52;

        /// <summary>
        /// part markup cost per piece.
        /// </summary>
        public const int PartMarkupCostPiece = 53;

        /// <summary>
        /// SGA.
        /// </summary>
        public const int SGA = 58;

        /// <summary>
        /// SGA per piece.
        /// </summary>
        public const int SGAPiece = 62;

        /// <summary>
        /// Profit.
        /// </summary>
        public const int Profit = 59;

        /// <summary>
        /// Profit per piece.
        /// </summary>
        public const int ProfitPiece = 63;

        /// <summary>
        /// total time.
        /// </summary>
        public const int TotalTime = 54;

        /// <summary>
        /// total time per piece.
        /// </summary>
        public const int TotalTimePiece = 55;

        /// <summary>
        /// total cost.
        /// </summary>
        public const int TotalCost = 56;

        /// <summary>
        /// total cost per piece.
        /// </summary>
        public const int TotalCostPiece = 57;
        #endregion Variable

        /// <summary>
        /// variable names.
        /// </summary>
        private static readonly string[] NameList = { "Not defined", "setupTime", "setupTimePiece", "setupCost", "setupCostPiece", "laborTime", "laborTimePiece", "laborCost", "laborCostPiece", "burdenTime",
            "burdenTimePiece", "burdenCost", "burdenCostPiece", "manuTime", "manuTimePiece", "manuCost", "manuCostPiece", "standardTime", "standardTimePiece", "standardCost",
            "standardCostPiece", "allowanceTime", "allowanceTimePiece", "allowanceCost", "allowanceCostPiece", "fixtureCost", "fixtureCostPiece", "gageCost", "gageCostPiece", "matHandleTime",
            "matHandleTimePiece", "matHandleCost", "matHandleCostPiece", "gageFrequencyTime", "gageFrequencyTimePiece", "gageFrequencyCost", "gageFrequencyCostPiece", "purchasedCost", "purchasedCostPiece", "materialCost",
            "materialCostPiece", "toolCount", "cutToolCost", "cutToolCostPiece", "toolChangeTime", "toolChangeTimePiece", "toolChangeCost", "toolChangeCostPiece", "otherCost", "otherCostPiece",
            "salesCommission", "salesCommissionPiece", "partMarkupCost", "partMarkupCostPiece", "totalTime", "totalTimePiece", "totalCost", "totalCostPiece", "SGA", "profit",
            "serviceCost", "serviceCostPiece", "SGAPiece", "profitPiece", "manuTime_L", "standardTime_L", "matHandleTime_L", "gageFrequencyTime_L", "toolChangeTime_L" };

        /// <summary>
        /// get variable name.
        /// </summary>
        /// <param name="value">variable index.</param>
        /// <returns>variable name.</returns>
        public static string GetName(int value)
        {
            // The lookup is purely by position in the name list, so the name returned is whatever
            // string sits at that index. The list holds 69 entries, so valid indexes run from 0 to
            // 68. Any negative number, or any number from 69 up to VariableCount and beyond, falls
            // outside the list.
            if (value < 0 || value >= NameList.Length)
            {
                // Out-of-range numbers give an empty string rather than throwing an exception.
                // Callers building formula text therefore have to treat an empty name as "no
                // variable" themselves. For example, GetName(-1) and GetName(99) both return an
                // empty string.
                return string.Empty;
            }
            // Index 0 returns the "Not defined" placeholder, not an empty string. An unset figure
            // number of zero therefore still produces visible text, and callers cannot rely on an
            // empty result to detect it.
            return NameList[value];
        }
    }
}
